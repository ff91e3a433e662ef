/*
 * Turns one block of plain resume text into database fields and either reports a matching active
 * row in ZPResumeInfo or inserts a new one. Both Flag20Info overloads search the text for a fixed
 * set of headings and field labels and record each result as a FlagItem holding a position and a
 * label, all in one list. A field's value is the text between its own label and the nearest later
 * position in that list, found by scanning the list for the smallest larger index. The extracted
 * email, or strN, sex and birth date, or the subject are then checked against active rows; a match
 * fills the SameResume fields and ends the call. Otherwise the values are concatenated into an
 * insert that returns the new identity, and follow-up writes add the work-experience text and copy
 * the raw text into ZPResumeInfo_3, with regex helpers filling in work years and phone when labels
 * are missing.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
#region "ADD2008/7/25"
#endregion

namespace PribeTor
{
	/// <summary>
	/// Each Flag20Info call builds its own label list and data-access objects, so the only state
	/// kept between calls is the pair of duplicate fields below. Both overloads return true when a
	/// matching active row is found and also when a new row is inserted, so a caller must read
	/// SameResume to tell the two outcomes apart.
	/// </summary>
	public class chinaHrResumeAnalyNew
	{
		#region "判断是否是同一简历"
		/// <summary>
		/// Set to true by either overload just before it returns on a duplicate hit. No shown code
		/// sets it back to false, so on an instance that is reused the value from the last
		/// duplicate stays visible after later calls that insert a new row.
		/// </summary>
		public bool SameResume=false;
		/// <summary>
		/// Holds the ID of the matched ZPResumeInfo row, taken from the ExecuteScalar result and
		/// converted with int.Parse. It is written together with SameResume and only on the
		/// duplicate paths, so it carries meaning only while SameResume is true.
		/// </summary>
		public int SameResumeID=0;

		/// <summary>
		/// 提取工作年限
		/// </summary>
		private string GetnianxianJob(string getTxt)
		{
   
			// Returns a work-years text found by three regular expressions tried in turn, or an
			// empty string when none matches. Both overloads reach it only after their label
			// lookup and their fixed phrase list have produced nothing.
			ClearHtml cHtml=new ClearHtml();
			string strReturn="";
			// First pattern: one or two Chinese numerals or digits followed by 年工作经验. The whole
			// match is returned unchanged, so text containing 3年工作经验 yields 3年工作经验 with the
			// trailing words included.
			string strRuleJobYear="[一二三四五六七八九十0-9]{1,2}年工作经验";
			System.Text.RegularExpressions.Regex rJobYear=new System.Text.RegularExpressions.Regex(strRuleJobYear);
			System.Text.RegularExpressions.Match mch=rJobYear.Match(getTxt);
			System.Text.RegularExpressions.GroupCollection mchList = mch.Groups;
			// Group 0 of a failed match has an empty Value, so a miss shows up as an empty string
			// rather than null, and the Trim test below moves on to the next pattern.
			strReturn=mchList[0].Value;
			if(strReturn.Trim()=="")
			{
				// Second pattern: the 工作年限 label, an optional half-width or full-width colon, one
				// or two numerals and an optional 年. Text such as 工作年限：5年 matches as a whole.
				strRuleJobYear="工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
				rJobYear=new System.Text.RegularExpressions.Regex(strRuleJobYear);
				mch=rJobYear.Match(getTxt);
				mchList = mch.Groups;
				strReturn=mchList[0].Value;
				if(strReturn.Trim()!="")
				{
					// Removing the label and both colon forms leaves only the number part, so
					// 工作年限：5年 becomes 5年. This branch returns at once and never reaches the
					// graduation pattern.
					strReturn=strReturn.Replace("工作年限","").Replace(":","").Replace("：","");
					return strReturn;
				}
				// Last pattern: four digits, 年, one or two digits and 月毕业. When it matches, that
				// graduation text itself becomes the work-years value; when it fails, the empty
				// Value of group 0 is returned.
				strRuleJobYear="[0-9]{4}年[0-9]{1,2}月毕业";
				rJobYear=new System.Text.RegularExpressions.Regex(strRuleJobYear);
				mch=rJobYear.Match(getTxt);
				mchList = mch.Groups;
				strReturn=mchList[0].Value;
			}
			return strReturn;
		}

		/// <summary>
		/// 提取51job电话
		/// </summary>
		private string Getphone51job(string getTxt)
		{
			// Returns the first run of 11 or 12 consecutive digits in the text, or an empty
			// string. It serves as the final fallback for the phone field when nothing could be
			// cut out by label.
			ClearHtml cHtml=new ClearHtml();
			string strReturn="";
			// The pattern is greedy and unanchored, so longer runs are cut: in abc1234567890123
			// the match is the first 12 digits, 123456789012, while a run of only 10 digits gives
			// no match at all.
			string strRuleJobYear="[0-9]{11,12}";
			System.Text.RegularExpressions.Regex rJobYear=new System.Text.RegularExpressions.Regex(strRuleJobYear);
			System.Text.RegularExpressions.Match mch=rJobYear.Match(getTxt);
			System.Text.RegularExpressions.GroupCollection mchList = mch.Groups;
			strReturn=mchList[0].Value;
			return strReturn;
		}

        /// <summary>
        /// 取得startIndex之后最近的标记位置，没有则返回1000000
        /// </summary>
        private int GetNextFlagIndex(System.Collections.ArrayList RelationFlag, int startIndex)
        {
            // Returns the smallest recorded label position strictly greater than startIndex, or
            // the sentinel 1000000 when no label lies after it. Flags recorded with a negative
            // position never qualify because every caller passes a positive start. Example: flags
            // at 10, 25 and 40 with startIndex 20 give 25, so a value read from position 20 stops
            // at 25. The loop checks every item, so the list needs no sorting.
            int Findminindex = 1000000;
            foreach (FlagItem TempFindItem in RelationFlag)
            {
                if (TempFindItem.Index > startIndex && TempFindItem.Index < Findminindex)
                {
                    Findminindex = TempFindItem.Index;
                }
            }
            return Findminindex;
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal: null becomes an empty string and each
        /// single quote is doubled, so it's is written as it''s. It adds no surrounding quotes; the
        /// callers place those around the result themselves.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses one resume text and either reports an existing active row or inserts a new one.
        /// getUser goes to CreUser, getSubject to the subject column and to the fallback duplicate
        /// query, and getDate to RDate, with an empty getDate replaced by the current time. The
        /// whole body runs inside one try, so any exception ends the call with false; true means
        /// either a duplicate was found or the insert returned an identity.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate)
        {
            // Assigned only inside the insert block near the end; the duplicate paths return true
            // directly without touching it.
            bool result;
            try
            {
                GetBaseInfo myGetInfo = new GetBaseInfo();
                ClearHtml cHtml = new ClearHtml();
                string strValues = "";
                string sqlValues = "";
                // Holds one FlagItem per label search, including searches that failed and so carry
                // a negative position. Every extraction below cuts from a label to the nearest
                // later position in this list, so adding a label here can shorten the value of
                // whichever field precedes it in the text.
                System.Collections.ArrayList RelationFlag = new System.Collections.ArrayList();
                // Section headings. Their positions act as stop points for field values that come
                // before them, and 工作经验 also marks where the work-experience text written to F1
                // begins.
                string strBase = "基本资料";
                string strZWP = "自我评价";
                string strGZJL = "工作经验";
                string strXMJY = "项目经验";
                string strJYBJ = "教育背景";
                string strZS = "证书";
                string strYZ = "语言及方言";
                string strZYJN = "职业技能与特长";
                string strPXJJ = "培训经历";
                int indexJB = -1;
                int indexZP = -1;
                int indexGZ = -1;
                int indexXM = -1;
                int indexJY = -1;
                int indexZS = -1;
                int indexYZ = -1;
                int indexZYPX = -1;
                int indexPXJJ = -1;
                // GetMatchIndex results are used as positions in getTxt; the checks further down
                // read -1 as absent and require a position above 0 before cutting a value.
                indexJB = myGetInfo.GetMatchIndex(strBase, getTxt);
                RelationFlag.Add(new FlagItem(indexJB, strBase));
                indexZP = myGetInfo.GetMatchIndex(strZWP, getTxt);
                RelationFlag.Add(new FlagItem(indexZP, strZWP));
                indexXM = myGetInfo.GetMatchIndex(strXMJY, getTxt);
                RelationFlag.Add(new FlagItem(indexXM, strXMJY));
                // When 教育背景 is not found, 教育经历 is searched instead and strJYBJ is renamed to it,
                // so one education flag is recorded under whichever label was searched last.
                indexJY = myGetInfo.GetMatchIndex(strJYBJ, getTxt);
                if (indexJY < 0)
                {
                    strJYBJ = "教育经历";
                    indexJY = myGetInfo.GetMatchIndex(strJYBJ, getTxt);
                    RelationFlag.Add(new FlagItem(indexJY, strJYBJ));
                }
                else
                {
                    RelationFlag.Add(new FlagItem(indexJY, strJYBJ));
                }
                indexZS = myGetInfo.GetMatchIndex(strZS, getTxt);
                RelationFlag.Add(new FlagItem(indexZS, strZS));
                // When the education heading was found, the language heading is searched only from
                // that point onward, so an earlier occurrence of the same words is not recorded as
                // a stop point.
                if (indexJY > 0)
                {
                    indexYZ = getTxt.IndexOf(strYZ, indexJY);
                    RelationFlag.Add(new FlagItem(indexYZ, strYZ));
                }
                else if (indexGZ > 0)
                {
                    indexYZ = getTxt.IndexOf(strYZ, indexGZ);
                    RelationFlag.Add(new FlagItem(indexYZ, strYZ));
                }
                else
                {
                    indexYZ = myGetInfo.GetMatchIndex(strYZ, getTxt);
                    RelationFlag.Add(new FlagItem(indexYZ, strYZ));
                }

                // The last occurrence of this heading is recorded via LastIndexOf, whereas the
                // other headings go through GetMatchIndex.
                indexZYPX = getTxt.LastIndexOf(strZYJN);
                RelationFlag.Add(new FlagItem(indexZYPX, strZYJN));
                indexPXJJ = myGetInfo.GetMatchIndex(strPXJJ, getTxt);
                RelationFlag.Add(new FlagItem(indexPXJJ, strPXJJ));
                // When 基本资料 exists, 工作经验 is searched only from that heading onward, skipping any
                // earlier occurrence. indexGZ later decides where the work-experience text for F1
                // starts.
                if (indexJB > 0)
                {
                    indexGZ = getTxt.IndexOf(strGZJL, indexJB);
                    RelationFlag.Add(new FlagItem(indexGZ, strGZJL));
                }
                else
                {
                    indexGZ = myGetInfo.GetMatchIndex(strGZJL, getTxt);
                    RelationFlag.Add(new FlagItem(indexGZ, strGZJL));
                }
                // Field labels searched below. A value is the text between one of these labels and
                // the next recorded label, so a label word that happens to appear inside another
                // field's value ends that value early. strMemo starts as the 基本概况 label but is
                // reused further down to hold the education text.
                string strName = "姓名";
                string strSex = "性别";
                string strCurrentLocation = "现居住城市";
                string strJobYear = "工作年限";
                string strRegLocation = "户口所在地";
                string strSalaryYear = "目前年薪";
                string strAddress = "通讯地址";
                string strFinishSchoolDate = "毕业时间";
                string strTelephone1 = "家庭电话";
                string strTelephone2 = "手机";
                string strTelephone3 = "个人主页";
                string strTelephone4 = "公司电话";
                string strMemo = "基本概况";
                string strIDcard = "证件号";
                string strFinishSchool = "毕业学校";
                string strXueLi1 = "学历";
                string strXueLi3 = "联系电话";
                string strUsedJobType = "工作类型";
                string strUsedDegree = "教育程度";
                string strUsedJobStatus = "职业近况";
                string strUsedSalaryYear = "薪水情况";
                string strUsedJobSiteWorkPlace = "期望工作地点";
                string strUsedJobSiteHangYe = "期望行业";
                string strUsedJobSiteSpecialtySkill = "职业专长";
                string strUsedEmail = "电子邮箱";
                string strUsedPhone = "电话";
                string strUsedWantWorkStatus = "求职状态";
                string strUsedWantWorkforceTime = "到岗所需时间";
                string strUsedBirthday = "出生日期";
                string strUsedWorkYear = "工作经验";
                string strUsedCenterThinking = "政治面貌";
                string strUsedZU = "民族";
                string strUsedJobSiteEduction = "教育概况";
                string strUsedRzhOfficeMajor = "教育经历";
                string strUsedZPSiteEmail = "电子邮件";
                string strIndustry_expAll = "特长技能";
                string strUsedHopeIndustry = "希望行业";
                string strUsedHopePlace = "目标地点";
                string strUsedHopeSalary = "期望工资";
                string strUsedHopeFunction = "目标职能";
                string strUsedZPSiteExceptSalary = "期望薪金";
                string strUsedZPSiteSpecialtySkill = "技术特长";
                string strUsedWorkedExperience = "工作经历";
                string strUsedCountry = "国籍";
                string strUsedMarried = "婚姻状况";
                string strUsedMarried_Other = "婚否";
                string strUsedHeight = "身高";
                string strUsedHopeFunction_Other = "希望职能";
                // These labels include a trailing full-width colon, so values cut after them
                // already start past the colon.
                string strInd = "所属行业：";
                string strCom = "公司简介：";
                string strLocate = "工作地点：";
                string strProp = "工作性质：";
                string strCat = "职位类别：";
                string strLevel = "职位级别：";
                string strResp = "职责和业绩：";

                // 姓名 and 性别 are located with plain IndexOf, first occurrence, rather than
                // GetMatchIndex; in this method both serve only as stop points for neighbouring
                // fields.
                int indexName = getTxt.IndexOf(strName);
                RelationFlag.Add(new FlagItem(indexName, strName));
                int indexSex = getTxt.IndexOf(strSex);
                RelationFlag.Add(new FlagItem(indexSex, strSex));
                int indexCurrentLocation = myGetInfo.GetMatchIndex(strCurrentLocation, getTxt);
                RelationFlag.Add(new FlagItem(indexCurrentLocation, strCurrentLocation));
                // 工作年限 is both a stop point for other fields and the start of the work-years value
                // read later.
                int indexJobYear = myGetInfo.GetMatchIndex(strJobYear, getTxt);
                RelationFlag.Add(new FlagItem(indexJobYear, strJobYear));
                int indexRegLocation = myGetInfo.GetMatchIndex(strRegLocation, getTxt);
                RelationFlag.Add(new FlagItem(indexRegLocation, strRegLocation));
                int indexSalaryYear = myGetInfo.GetMatchIndex(strSalaryYear, getTxt);
                RelationFlag.Add(new FlagItem(indexSalaryYear, strSalaryYear));
                int indexAddress = myGetInfo.GetMatchIndex(strAddress, getTxt);
                RelationFlag.Add(new FlagItem(indexAddress, strAddress));
                int indexFinishSchoolDate = myGetInfo.GetMatchIndex(strFinishSchoolDate, getTxt);
                RelationFlag.Add(new FlagItem(indexFinishSchoolDate, strFinishSchoolDate));
                int indexTelephone2 = myGetInfo.GetMatchIndex(strTelephone2, getTxt);
                RelationFlag.Add(new FlagItem(indexTelephone2, strTelephone2));
                int indexTelephone1 = myGetInfo.GetMatchIndex(strTelephone1, getTxt);
                RelationFlag.Add(new FlagItem(indexTelephone1, strTelephone1));
                int indexTelephone3 = myGetInfo.GetMatchIndex(strTelephone3, getTxt);
                RelationFlag.Add(new FlagItem(indexTelephone3, strTelephone3));
                int indexTelephone4 = myGetInfo.GetMatchIndex(strTelephone4, getTxt);
                RelationFlag.Add(new FlagItem(indexTelephone4, strTelephone4));
                int indexMemo = myGetInfo.GetMatchIndex(strMemo, getTxt);
                RelationFlag.Add(new FlagItem(indexMemo, strMemo));
                int indexIDcard = myGetInfo.GetMatchIndex(strIDcard, getTxt);
                RelationFlag.Add(new FlagItem(indexIDcard, strIDcard));
                int indexFinishSchool = myGetInfo.GetMatchIndex(strFinishSchool, getTxt);
                RelationFlag.Add(new FlagItem(indexFinishSchool, strFinishSchool));
                int indexXueLi1 = myGetInfo.GetMatchIndex(strXueLi1, getTxt);
                RelationFlag.Add(new FlagItem(indexXueLi1, strXueLi1));
                int indexXueLi3 = myGetInfo.GetMatchIndex(strXueLi3, getTxt);
                RelationFlag.Add(new FlagItem(indexXueLi3, strXueLi3));
                int indexUsedJobType = myGetInfo.GetMatchIndex(strUsedJobType, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedJobType, strUsedJobType));
                int indexUsedDegree = myGetInfo.GetMatchIndex(strUsedDegree, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedDegree, strUsedDegree));
                int indexUsedJobStatus = myGetInfo.GetMatchIndex(strUsedJobStatus, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedJobStatus, strUsedJobStatus));
                int indexUsedSalaryYear = myGetInfo.GetMatchIndex(strUsedSalaryYear, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedSalaryYear, strUsedSalaryYear));
                int indexUsedJobSiteWorkPlace = myGetInfo.GetMatchIndex(strUsedJobSiteWorkPlace, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedJobSiteWorkPlace, strUsedJobSiteWorkPlace));
                int indexUsedJobSiteHangYe = myGetInfo.GetMatchIndex(strUsedJobSiteHangYe, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedJobSiteHangYe, strUsedJobSiteHangYe));
                int indexUsedJobSiteSpecialtySkill = myGetInfo.GetMatchIndex(strUsedJobSiteSpecialtySkill, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedJobSiteSpecialtySkill, strUsedJobSiteSpecialtySkill));
                int indexUsedEmail = myGetInfo.GetMatchIndex(strUsedEmail, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedEmail, strUsedEmail));
                int indexUsedPhone = myGetInfo.GetMatchIndex(strUsedPhone, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedPhone, strUsedPhone));
                int indexUsedWantWorkStatus = myGetInfo.GetMatchIndex(strUsedWantWorkStatus, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedWantWorkStatus, strUsedWantWorkStatus));
                int indexUsedWantWorkforceTime = myGetInfo.GetMatchIndex(strUsedWantWorkforceTime, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedWantWorkforceTime, strUsedWantWorkforceTime));
                int indexUsedBirthday = myGetInfo.GetMatchIndex(strUsedBirthday, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedBirthday, strUsedBirthday));
                int indexUsedCenterThinking = myGetInfo.GetMatchIndex(strUsedCenterThinking, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedCenterThinking, strUsedCenterThinking));
                int indexUsedZU = myGetInfo.GetMatchIndex(strUsedZU, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedZU, strUsedZU));
                int indexUsedJobSiteEduction = myGetInfo.GetMatchIndex(strUsedJobSiteEduction, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedJobSiteEduction, strUsedJobSiteEduction));
                int indexUsedRzhOfficeMajor = myGetInfo.GetMatchIndex(strUsedRzhOfficeMajor, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedRzhOfficeMajor, strUsedRzhOfficeMajor));
                int indexUsedZPSiteEmail = myGetInfo.GetMatchIndex(strUsedZPSiteEmail, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedZPSiteEmail, strUsedZPSiteEmail));
                int indexIndustry_expAll = myGetInfo.GetMatchIndex(strIndustry_expAll, getTxt);
                RelationFlag.Add(new FlagItem(indexIndustry_expAll, strIndustry_expAll));
                int indexUsedHopeIndustry = myGetInfo.GetMatchIndex(strUsedHopeIndustry, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedHopeIndustry, strUsedHopeIndustry));
                int indexUsedHopePlace = myGetInfo.GetMatchIndex(strUsedHopePlace, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedHopePlace, strUsedHopePlace));
                int indexUsedHopeSalary = myGetInfo.GetMatchIndex(strUsedHopeSalary, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedHopeSalary, strUsedHopeSalary));
                int indexUsedHopeFunction = myGetInfo.GetMatchIndex(strUsedHopeFunction, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedHopeFunction, strUsedHopeFunction));
                int indexUsedZPSiteExceptSalary = myGetInfo.GetMatchIndex(strUsedZPSiteExceptSalary, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedZPSiteExceptSalary, strUsedZPSiteExceptSalary));
                int indexUsedZPSiteSpecialtySkill = myGetInfo.GetMatchIndex(strUsedZPSiteSpecialtySkill, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedZPSiteSpecialtySkill, strUsedZPSiteSpecialtySkill));
                int indexUsedWorkedExperience = myGetInfo.GetMatchIndex(strUsedWorkedExperience, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedWorkedExperience, strUsedWorkedExperience));
                int indexUsedCountry = myGetInfo.GetMatchIndex(strUsedCountry, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedCountry, strUsedCountry));
                int indexUsedMarried = myGetInfo.GetMatchIndex(strUsedMarried, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedMarried, strUsedMarried));
                int indexUsedMarried_Other = myGetInfo.GetMatchIndex(strUsedMarried_Other, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedMarried_Other, strUsedMarried_Other));
                int indexUsedHeight = myGetInfo.GetMatchIndex(strUsedHeight, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedHeight, strUsedHeight));
                int indexUsedHopeFunction_Other = myGetInfo.GetMatchIndex(strUsedHopeFunction_Other, getTxt);
                RelationFlag.Add(new FlagItem(indexUsedHopeFunction_Other, strUsedHopeFunction_Other));
                int indexUsed_Ind = myGetInfo.GetMatchIndex(strInd, getTxt);
                RelationFlag.Add(new FlagItem(indexUsed_Ind, strInd));
                int indexUsed_Com = myGetInfo.GetMatchIndex(strCom, getTxt);
                RelationFlag.Add(new FlagItem(indexUsed_Com, strCom));
                int indexUsed_Locate = myGetInfo.GetMatchIndex(strLocate, getTxt);
                RelationFlag.Add(new FlagItem(indexUsed_Locate, strLocate));
                int indexUsed_Prop = myGetInfo.GetMatchIndex(strProp, getTxt);
                RelationFlag.Add(new FlagItem(indexUsed_Prop, strProp));
                int indexUsed_Cat = myGetInfo.GetMatchIndex(strCat, getTxt);
                RelationFlag.Add(new FlagItem(indexUsed_Cat, strCat));
                int indexUsed_Level = myGetInfo.GetMatchIndex(strLevel, getTxt);
                RelationFlag.Add(new FlagItem(indexUsed_Level, strLevel));
                int indexUsed_Resp = myGetInfo.GetMatchIndex(strResp, getTxt);
                RelationFlag.Add(new FlagItem(indexUsed_Resp, strResp));

                // A second 工作经验 flag is recorded: searched from 求职状态 onward when that label
                // exists, otherwise at the last occurrence in the text. The list may therefore
                // hold two flags with this label at different positions, each acting as a separate
                // stop point.
                int indexUsedWorkYear = -1;
                if (indexUsedWantWorkStatus > 0)
                {
                    indexUsedWorkYear = getTxt.IndexOf(strUsedWorkYear, indexUsedWantWorkStatus);
                    RelationFlag.Add(new FlagItem(indexUsedWorkYear, strUsedWorkYear));
                }
                else
                {
                    indexUsedWorkYear = getTxt.LastIndexOf(strUsedWorkYear);
                    RelationFlag.Add(new FlagItem(indexUsedWorkYear, strUsedWorkYear));
                }
                // Sex is decided from the positions of 男 and 女. When only one of them occurs, at a
                // position above 0, it wins; text with 男 at 50 and no 女 gives 男.
                string strMan = "男";
                string strWoman = "女";
                int iMan = myGetInfo.GetMatchIndex(strMan, getTxt);
                int iWoman = myGetInfo.GetMatchIndex(strWoman, getTxt);
                string strX = "";
                if (iMan > 0 && iWoman == -1)
                {
                    strX = strMan;
                    indexSex = iMan - strSex.Length;
                }
                else if (iWoman > 0 && iMan == -1)
                {
                    strX = strWoman;
                    indexSex = iWoman - strSex.Length;
                }
                else if (iMan != -1 && iWoman != -1 && iMan < iWoman)
                {
                    // When both characters occur, the one that appears first wins: 男 at 80 and 女
                    // at 120 give 男.
                    strX = "男";
                }
                else if (iMan != -1 && iWoman != -1 && iWoman < iMan)
                {
                    strX = "女";
                }
                else if (myGetInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    // If neither character settled the case, the honorifics 先生 and then 小姐 are
                    // tried; when none of these rules applies strX stays empty and is left out of
                    // the duplicate query.
                    strX = "男";
                }
                else if (myGetInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strX = "女";
                }
                string strN = "";
                // strN is the three characters immediately before the 简历编号 label, read only when
                // at least four characters precede it, and any lowercase p among them is removed.
                // For XABC简历编号 the label sits at 4, Substring(1, 3) gives ABC, and strN is ABC.
                int indexhh = getTxt.IndexOf("简历编号");
                if (indexhh > 3)
                {
                    strN = getTxt.Substring(indexhh - 3, 3);
                    strN = strN.Replace("p", "");
                }
                string strBorn = "";
                string strCheckDate = "";
                //'1、根据出生日期来确定年龄。
                if (indexUsedBirthday > 0)
                {
                    // The birth-date value runs from the 出生日期 label to the nearest later recorded
                    // label of any kind.
                    int Findminindex = 1000000;
                    foreach (FlagItem TempFindItem in RelationFlag)
                    {
                        if (TempFindItem.Index > indexUsedBirthday)
                        {
                            if (TempFindItem.Index < Findminindex)
                            {
                                Findminindex = TempFindItem.Index;
                                string strFind = TempFindItem.Value;
                            }
                        }
                    }
                    // The guard lets a real boundary through and blocks the 1000000 sentinel on
                    // text of ordinary length. Example: label at 100, four characters long, and
                    // next flag at 118 give a length of 14, so Substring(104, 14) is taken and
                    // both colon forms are removed.
                    if (getTxt.Length > Findminindex - indexUsedBirthday - strUsedBirthday.Length)
                    {
                        strCheckDate = getTxt.Substring(indexUsedBirthday + strUsedBirthday.Length, Findminindex - indexUsedBirthday - strUsedBirthday.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    // Without the label, the birth date comes from getBirthForOther applied to the
                    // whole text.
                    strCheckDate = myGetInfo.getBirthForOther(getTxt);
                }
                // A value longer than 20 characters is cut to its first 10; values of 11 to 20
                // characters are kept whole.
                if (strCheckDate.Length > 20)
                {
                    strCheckDate = strCheckDate.Substring(0, 10);
                }
                string getEmailValue = "";
                // When 简历编号 lies past position 0, the email search covers only the text from that
                // label to the end; otherwise getEmail scans the whole text.
                if (indexhh > 0)
                {
                    getEmailValue = myGetInfo.getEmail(getTxt.Substring(indexhh, getTxt.Length - indexhh));
                }
                else
                {
                    getEmailValue = myGetInfo.getEmail(getTxt);
                }
                if (getEmailValue != "")
                {
                    getEmailValue = getEmailValue.ToLower();
                    if (getEmailValue.IndexOf("电子邮件") >= 0)
                    {
                        int indexEmail1 = getEmailValue.IndexOf("电子邮件");
                        getEmailValue = getEmailValue.Substring(indexEmail1 + 4, getEmailValue.Length - indexEmail1 - 4);
                    }
                    else if (getEmailValue.IndexOf("e-mail") >= 0)
                    {
                        int indexEmail1 = getEmailValue.IndexOf("e-mail");
                        getEmailValue = getEmailValue.Substring(indexEmail1 + 6, getEmailValue.Length - indexEmail1 - 6);
                    }
                }
                // da serves the duplicate and industry lookups and the later F1 update; the insert
                // and the ZPResumeInfo_3 row go through daInsert.
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";
                // Duplicate detection. A non-empty email decides on its own: the query matches any
                // row whose active column is 1 or NULL and whose A0122 equals the email. Only when
                // the email is empty are strN, sex and birth date used.
                if (getEmailValue.Trim() != "")
                {
                    sql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmailValue.Replace("'", "''") + "'";
                    object objEmailIsExist = da.ExecuteScalar(sql);
                    // A non-null scalar counts as a match: the returned ID is recorded and the
                    // method ends with true before any further parsing or writing, so nothing is
                    // inserted.
                    if (objEmailIsExist != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(objEmailIsExist.ToString());
                        return true;
                    }

                }
                else
                {
                    // With strN, strX and the birth date all present, a row must match on A0101,
                    // A0102 and A0103 together.
                    if (strN.Trim() != "" && strX.Trim() != "" && strCheckDate.Trim() != "")
                    {
                        sql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(strN) + "' and A0102='" + SqlText(strX) + "' and A0103='" + SqlText(strCheckDate) + "'";
                        object objEmailIsExist = da.ExecuteScalar(sql);
                        if (objEmailIsExist != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(objEmailIsExist.ToString());
                            return true;
                        }
                    }
                    else
                    {
                        // When any of the three is missing, the subject line becomes the anchor
                        // and each non-empty value narrows it. With only strX set the query
                        // filters on subject and A0102; with none set, any active row with the
                        // same subject counts as a duplicate.
                        sql = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(getSubject) + "' ";
                        if (strN != "")
                        {
                            sql = sql + " and A0101='" + SqlText(strN) + "'";
                        }
                        if (strX != "")
                        {
                            sql = sql + " and A0102='" + SqlText(strX) + "'";
                        }
                        if (strCheckDate != "")
                        {
                            sql = sql + " and A0103='" + SqlText(strCheckDate) + "'";
                        }
                        object objEmailIsExist = da.ExecuteScalar(sql);
                        if (objEmailIsExist != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(objEmailIsExist.ToString());
                            return true;
                        }
                    }
                }
                //现居住城市
                string strCurrentLocationValue = "";
                // 现居住城市 value: the nearest later flag is the stop point, skipping flags labelled
                // 地址. Without a later flag the guard leaves the value empty for text shorter than
                // the sentinel.
                if (indexCurrentLocation > 0)
                {
                    int FindminindexLocation = 1000000;
                    foreach (FlagItem TempFindItemLocation in RelationFlag)
                    {
                        if (TempFindItemLocation.Index > indexCurrentLocation && TempFindItemLocation.Index < FindminindexLocation && TempFindItemLocation.Value != "地址")
                        {
                            FindminindexLocation = TempFindItemLocation.Index;
                        }
                    }
                    if (getTxt.Length > FindminindexLocation - indexCurrentLocation - strCurrentLocation.Length)
                    {
                        strCurrentLocationValue = getTxt.Substring(indexCurrentLocation + strCurrentLocation.Length, FindminindexLocation - indexCurrentLocation - strCurrentLocation.Length).Replace("：", "").Replace(":", "");
                    }
                }
                string strMarriage = "";
                // Marriage status is 未婚 when that word occurs past position 0, else 已婚 when that
                // occurs, otherwise empty. 未婚 is tested first, so text containing both gives 未婚.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strMarriage = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strMarriage = "已婚";
                }

                //工作年限
                string strJobYearValue = "";
                // Work years by label: the text between 工作年限 and the nearest later flag, with
                // colons removed. A missing later flag leaves the value empty here, which sends
                // control on to the phrase list.
                if (indexJobYear > 0)
                {
                    int Findminindex1 = 1000000;
                    foreach (FlagItem TempFindItem1 in RelationFlag)
                    {
                        if (TempFindItem1.Index > indexJobYear)
                        {
                            if (TempFindItem1.Index < Findminindex1)
                            {
                                Findminindex1 = TempFindItem1.Index;
                                string strFind = TempFindItem1.Value;
                            }
                        }
                    }
                    if (Findminindex1 != 1000000)
                    {
                        strJobYearValue = getTxt.Substring(indexJobYear + strJobYear.Length, Findminindex1 - indexJobYear - strJobYear.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value longer than 10 characters keeps only its first 9.
                    if (strJobYearValue.Length > 10)
                    {
                        strJobYearValue = strJobYearValue.Substring(0, 9);
                    }
                }
                // Fixed phrases tried when the label gave nothing. The first phrase in list order
                // that occurs past position 0 is taken, so the order settles overlaps.
                if (strJobYearValue.Trim() == "")
                {
                    string gj0 = "在读学生";
                    string gj2 = "应届毕业生";
                    string gj3 = "一年以上";
                    string gj4 = "二年以上";
                    string gj5 = "三年以上";
                    string gj6 = "五年以上";
                    string gj7 = "八年以上";
                    string gj8 = "十年以上";
                    string gj9 = "一年半";
                    string gj10 = "一年";
                    string gj11 = "二年半";
                    string gj12 = "二年";
                    string gj13 = "三年半";
                    string gj14 = "三年";
                    string gj15 = "四年半";
                    string gj16 = "四年";
                    string gj17 = "五年半";
                    string gj18 = "五年";
                    string gj19 = "半年";
                    string gj20 = "1年以上";
                    string gj21 = "2年以上";
                    string gj22 = "3年以上";
                    string[] iG1 ={ gj0, gj2, gj3, gj4, gj5, gj6, gj7, gj8,
                    gj9, gj10, gj11, gj12, gj13, gj14, gj15, gj16,
                    gj17, gj18, gj19, gj20, gj21, gj22};
                    // 一年半 is listed before 一年, so text with 一年半 yields 一年半 even though 一年 also
                    // matches inside it; 一年以上 sits earlier in the list still and is chosen
                    // whenever it occurs.
                    for (int iCount = 0; iCount < iG1.Length; iCount++)
                    {
                        if (myGetInfo.GetMatchIndex(iG1[iCount].ToString(), getTxt) > 0)
                        {
                            strJobYearValue = iG1[iCount].Trim().ToString();
                            break;
                        }
                    }
                }
                // If neither the label nor the phrase list produced a value, GetnianxianJob's
                // regex chain is used, which can return graduation text or an empty string.
                if (strJobYearValue.Trim() == "")
                {
                    strJobYearValue = GetnianxianJob(getTxt);
                }
                string strSalaryYearValue = "";
                // Current annual salary: the text from 目前年薪 to the nearest later flag. As with the
                // birth date, the length guard rejects the sentinel on text of ordinary length and
                // leaves the value empty.
                if (indexSalaryYear > 0)
                {
                    int Findminindex2 = 1000000;
                    foreach (FlagItem TempFindItem2 in RelationFlag)
                    {
                        if (TempFindItem2.Index > indexSalaryYear)
                        {
                            if (TempFindItem2.Index < Findminindex2)
                            {
                                Findminindex2 = TempFindItem2.Index;
                                string strFind = TempFindItem2.Value;
                            }
                        }
                    }
                    if (Findminindex2 - indexSalaryYear - strSalaryYear.Length < getTxt.Length)
                    {
                        strSalaryYearValue = getTxt.Substring(indexSalaryYear + strSalaryYear.Length, Findminindex2 - indexSalaryYear - strSalaryYear.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // strMemo now holds education text, taken after 教育概况 when that label is present,
                // otherwise after 教育经历. It fills A0110 and feeds the degree lookup below.
                strMemo = "";
                if (indexUsedJobSiteEduction > 0)
                {
                    int Findminindex3 = 1000000;
                    foreach (FlagItem TempFindItem3 in RelationFlag)
                    {
                        if (TempFindItem3.Index > indexUsedJobSiteEduction)
                        {
                            // Flags labelled 专业 or 毕业院校 are not used as stop points for this
                            // field.
                            if (TempFindItem3.Index < Findminindex3 && TempFindItem3.Value != "专业" && TempFindItem3.Value != "毕业院校")
                            {
                                Findminindex3 = TempFindItem3.Index;
                                string strFind = TempFindItem3.Value;
                            }
                        }
                    }
                    // A real boundary passes this guard. With the sentinel the guard fails on
                    // ordinary text and the else branch takes the rest of the text instead.
                    if (Findminindex3 - indexUsedJobSiteEduction - strUsedJobSiteEduction.Length < getTxt.Length)
                    {
                        strMemo = getTxt.Substring(indexUsedJobSiteEduction + strUsedJobSiteEduction.Length, Findminindex3 - indexUsedJobSiteEduction - strUsedJobSiteEduction.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (Findminindex3 == 1000000)
                    {
                        // Without any later flag, the remainder of the text is used, with single
                        // quotes doubled and cut to 400 characters.
                        strMemo = getTxt.Substring(indexUsedJobSiteEduction + strUsedJobSiteEduction.Length, getTxt.Length - indexUsedJobSiteEduction - strUsedJobSiteEduction.Length).Replace("'", "''");
                        if (strMemo.Length > 400)
                        {
                            strMemo = strMemo.Substring(0, 400);
                        }
                    }
                }
                else if (indexUsedRzhOfficeMajor > 0)
                {
                    // Same extraction from the 教育经历 label when 教育概况 is absent; here only flags
                    // labelled 专业 are skipped as stop points.
                    int Findminindex3 = 1000000;
                    foreach (FlagItem TempFindItem3 in RelationFlag)
                    {
                        if (TempFindItem3.Index > indexUsedRzhOfficeMajor)
                        {
                            if (TempFindItem3.Index < Findminindex3 && TempFindItem3.Value != "专业")
                            {
                                Findminindex3 = TempFindItem3.Index;
                                string strFind = TempFindItem3.Value;
                            }
                        }
                    }
                    if (Findminindex3 - indexUsedRzhOfficeMajor - strUsedRzhOfficeMajor.Length < getTxt.Length)
                    {
                        strMemo = getTxt.Substring(indexUsedRzhOfficeMajor + strUsedRzhOfficeMajor.Length, Findminindex3 - indexUsedRzhOfficeMajor - strUsedRzhOfficeMajor.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (Findminindex3 == 1000000)
                    {
                        strMemo = getTxt.Substring(indexUsedRzhOfficeMajor + strUsedRzhOfficeMajor.Length, getTxt.Length - indexUsedRzhOfficeMajor - strUsedRzhOfficeMajor.Length).Replace("'", "''");
                        if (strMemo.Length > 400)
                        {
                            strMemo = strMemo.Substring(0, 400);
                        }
                    }

                }
                // strMemo is concatenated into the insert without SqlText, so its single quotes
                // are doubled here instead.
                strMemo = strMemo.Replace("'", "''");
                string strXueLi = "";
                // The degree is read from the education text first, since that narrower text is
                // less likely to contain unrelated degree words.
                if (strMemo.Trim() != "")
                {
                    strXueLi = myGetInfo.getXueLiWgx2(strMemo);
                }
                // If the education text gave an empty string or 未填写, the degree is read from the
                // whole text.
                if (strXueLi == "" || strXueLi == "未填写")
                {
                    strXueLi = myGetInfo.getXueLiWgx2(getTxt);
                }
                string strTelephone = "";
                string strWanted_Time = "";
                DateTime dt = DateTime.Now;
                // Current time in yyyy-MM-dd HH:mm:ss form; it fills A0117.
                string strB601 = dt.ToString("yyyy-MM-dd HH:mm:ss");//更新日期       
                // Phone from the 手机 label. With no later flag the guard fails on ordinary text and
                // the else branch takes everything to the end of the text; the length cap further
                // down trims that result.
                if (indexTelephone2 > 0)
                {
                    int Findminindex4 = 1000000;
                    foreach (FlagItem TempFindItem4 in RelationFlag)
                    {
                        if (TempFindItem4.Index > indexTelephone2)
                        {
                            // Flags labelled 电话 are not used as the boundary of the 手机 value.
                            if (TempFindItem4.Index < Findminindex4 && TempFindItem4.Value != strUsedPhone)
                            {
                                Findminindex4 = TempFindItem4.Index;
                                string strFind = TempFindItem4.Value;
                            }
                        }
                    }
                    if (Findminindex4 - indexTelephone2 - strTelephone2.Length < getTxt.Length)
                    {
                        strTelephone = getTxt.Substring(indexTelephone2 + strTelephone2.Length, Findminindex4 - indexTelephone2 - strTelephone2.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (Findminindex4 == 1000000)
                    {
                        strTelephone = getTxt.Substring(indexTelephone2 + strTelephone2.Length, getTxt.Length - indexTelephone2 - strTelephone2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Fallback used only when 手机, 家庭电话 and 公司电话 were all not found: 联系电话 is tried
                // first, then 电话, then the digit-run search.
                if (indexTelephone2 == -1 && indexTelephone1 == -1 && indexTelephone4 == -1)
                {
                    if (indexXueLi3 > 0)
                    {
                        int Findminindex4 = 1000000;
                        foreach (FlagItem TempFindItem4 in RelationFlag)
                        {
                            if (TempFindItem4.Index > indexXueLi3 && TempFindItem4.Index < Findminindex4 && TempFindItem4.Value != strUsedPhone)
                            {
                                Findminindex4 = TempFindItem4.Index;
                                string strFind = TempFindItem4.Value;
                            }
                        }
                        // Without a usable boundary, exactly 11 characters after the label are
                        // taken and colons are removed after the cut, so 联系电话：12345678901 yields
                        // the first 10 digits.
                        if (Findminindex4 == 1000000 || Findminindex4 - indexXueLi3 - strXueLi3.Length > getTxt.Length)
                        {
                            strTelephone = getTxt.Substring(indexXueLi3 + strXueLi3.Length, 11).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strTelephone = getTxt.Substring(indexXueLi3 + strXueLi3.Length, Findminindex4 - indexXueLi3 - strXueLi3.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indexUsedPhone > 0)
                    {
                        // Same steps with the 电话 label; this branch skips no flag labels when
                        // looking for the boundary.
                        int Findminindex4 = 1000000;
                        foreach (FlagItem TempFindItem4 in RelationFlag)
                        {
                            if (TempFindItem4.Index > indexUsedPhone && TempFindItem4.Index < Findminindex4)
                            {
                                Findminindex4 = TempFindItem4.Index;
                                string strFind = TempFindItem4.Value;
                            }
                        }
                        if (Findminindex4 == 1000000 || Findminindex4 - indexUsedPhone - strUsedPhone.Length > getTxt.Length)
                        {
                            strTelephone = getTxt.Substring(indexUsedPhone + strUsedPhone.Length, 11).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strTelephone = getTxt.Substring(indexUsedPhone + strUsedPhone.Length, Findminindex4 - indexUsedPhone - strUsedPhone.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // If the labels gave nothing, the first 11- or 12-digit run anywhere in the
                    // text is used.
                    if (strTelephone.Trim() == "")
                    {
                        strTelephone = Getphone51job(getTxt);
                    }
                }
                // The two optional parts of the pattern remove each character outside the range
                // 0x00-0xFF and each ASCII letter, while digits, spaces and punctuation such as -
                // remain. For Tel 12-34号 the result is a space followed by 12-34.
                strTelephone = System.Text.RegularExpressions.Regex.Replace(strTelephone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                // A result longer than 20 characters keeps its first 18; 19 or 20 characters are
                // kept whole.
                if (strTelephone.Length > 20)
                {
                    strTelephone = strTelephone.Substring(0, 18);
                }
                string strPostcode = "";
                // The 户口所在地 value, stored in A0111. With no later flag it stays empty.
                if (indexRegLocation > 0)
                {
                    int Findminindex5 = 1000000;
                    foreach (FlagItem TempFindItem5 in RelationFlag)
                    {
                        if (TempFindItem5.Index > indexRegLocation && TempFindItem5.Index < Findminindex5)
                        {
                            Findminindex5 = TempFindItem5.Index;
                            string strFind = TempFindItem5.Value;
                        }
                    }
                    if (Findminindex5 != 1000000)
                    {
                        strPostcode = getTxt.Substring(indexRegLocation + strRegLocation.Length, Findminindex5 - indexRegLocation - strRegLocation.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value over 50 characters is reduced to its first 3.
                    if (strPostcode.Length > 50)
                    {
                        strPostcode = strPostcode.Substring(0, 3);
                    }
                }
                // strValues holds 14 quoted values in the order of A0101, A0102, A0103, A0112,
                // A0109, A0110, A0122, A0116, A0117, A0118, A0104, A0111, A0125 and A0124 in the
                // field list below; a change to either list must be mirrored in the other.
                strValues = strValues + "'" + SqlText(strN) + "','" + SqlText(strX) + "','" + SqlText(strCheckDate) + "','" + SqlText(strCurrentLocationValue) + "','" + SqlText(strSalaryYearValue) + "'";
                // strMemo, strWanted_Time and strB601 go in without SqlText: strMemo's quotes were
                // doubled above and the timestamp contains no quotes.
                strValues = strValues + ",'" + strMemo + "','" + SqlText(getEmailValue) + "','" + strWanted_Time + "','" + strB601 + "','" + SqlText(strTelephone) + "'";
                strValues = strValues + ",'" + SqlText(strJobYearValue) + "','" + SqlText(strPostcode) + "','" + strBorn + "','" + SqlText(strXueLi) + "'";

                //求职意向
                string newBackString = "";
                // Job-intention values. newBackString is empty at insert time and is written as
                // A0201; the update after the insert sets its derived value.
                string strHopeIndustry = "";
                string strHopePlace = "";
                string strHopeSalary = "";
                string strHopeFunction = "";
                string strIndustryCode = "";
                // When 所属行业： occurs, industry, place and category come from the colon-suffixed
                // label group; otherwise the 希望/目标 labels and their alternatives are used.
                if (indexUsed_Ind > 0)
                {
                    int FindminindexInd = GetNextFlagIndex(RelationFlag, indexUsed_Ind);
                    if (FindminindexInd != 1000000)
                    {
                        strHopeIndustry = getTxt.Substring(indexUsed_Ind + strInd.Length, FindminindexInd - indexUsed_Ind - strInd.Length).Replace("：", "").Replace(":", "").Replace("|", "").Trim();
                    }
                    if (strHopeIndustry != "")
                    {
                        // The industry code is the bm0000 of a bm_a0203_Find row whose mc0000 text
                        // occurs inside the extracted industry; with an extracted industry of
                        // 计算机软件 and a row whose mc0000 is 软件, that row matches.
                        sql = "select bm0000 from bm_a0203_Find where '" + SqlText(strHopeIndustry) + "' like '%'+mc0000+'%'";
                        object objIndustry = da.ExecuteScalar(sql);
                        // Both DBNull and null leave strIndustryCode empty.
                        if (!System.Convert.IsDBNull(objIndustry) && objIndustry != null)
                        {
                            strIndustryCode = objIndustry.ToString();
                        }
                    }
                    if (indexUsed_Locate > 0)
                    {
                        int FindminindexLocate = GetNextFlagIndex(RelationFlag, indexUsed_Locate);
                        if (FindminindexLocate != 1000000)
                        {
                            strHopePlace = getTxt.Substring(indexUsed_Locate + strLocate.Length, FindminindexLocate - indexUsed_Locate - strLocate.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                        }
                    }
                    if (indexUsed_Cat > 0)
                    {
                        int FindminindexCat = GetNextFlagIndex(RelationFlag, indexUsed_Cat);
                        if (FindminindexCat != 1000000)
                        {
                            strHopeFunction = getTxt.Substring(indexUsed_Cat + strCat.Length, FindminindexCat - indexUsed_Cat - strCat.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                        }
                    }
                }
                else
                {
                    // 寻求职位 stands in for 目标职能 when the latter is absent. Both labels are four
                    // characters long, so the strUsedHopeFunction.Length offset below still lands
                    // right after whichever label was found.
                    if (indexUsedHopeFunction < 0)
                    {
                        indexUsedHopeFunction = myGetInfo.GetMatchIndex("寻求职位", getTxt);
                    }
                    if (indexUsedHopeIndustry > 0)
                    {
                        int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedHopeIndustry);
                        if (FindminindexHope != 1000000)
                        {
                            strHopeIndustry = getTxt.Substring(indexUsedHopeIndustry + strUsedHopeIndustry.Length, FindminindexHope - indexUsedHopeIndustry - strUsedHopeIndustry.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (indexUsedHopePlace > 0)
                    {
                        int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedHopePlace);
                        if (FindminindexHope != 1000000)
                        {
                            strHopePlace = getTxt.Substring(indexUsedHopePlace + strUsedHopePlace.Length, FindminindexHope - indexUsedHopePlace - strUsedHopePlace.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // The function value uses the length guard rather than the sentinel test, so
                    // with no later flag it stays empty on text of ordinary length.
                    if (indexUsedHopeFunction > 0)
                    {
                        int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedHopeFunction);
                        if (FindminindexHope - indexUsedHopeFunction - strUsedHopeFunction.Length < getTxt.Length)
                        {
                            strHopeFunction = getTxt.Substring(indexUsedHopeFunction + strUsedHopeFunction.Length, FindminindexHope - indexUsedHopeFunction - strUsedHopeFunction.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Alternatives are read only when the primary label is missing: 期望行业 for
                    // industry, 期望工作地点 for place, and 职业近况 for function when neither 目标职能 nor 寻求职位
                    // was found.
                    if (indexUsedHopeIndustry < 0 && indexUsedJobSiteHangYe > 0)
                    {
                        int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedJobSiteHangYe);
                        if (FindminindexHope != 1000000)
                        {
                            strHopeIndustry = getTxt.Substring(indexUsedJobSiteHangYe + strUsedJobSiteHangYe.Length, FindminindexHope - indexUsedJobSiteHangYe - strUsedJobSiteHangYe.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (indexUsedHopePlace < 0 && indexUsedJobSiteWorkPlace > 0)
                    {
                        int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedJobSiteWorkPlace);
                        if (FindminindexHope != 1000000)
                        {
                            strHopePlace = getTxt.Substring(indexUsedJobSiteWorkPlace + strUsedJobSiteWorkPlace.Length, FindminindexHope - indexUsedJobSiteWorkPlace - strUsedJobSiteWorkPlace.Length).Replace("：", "").Replace(":", "");
                            // A place taken from 期望工作地点 is cut to 10 characters.
                            if (strHopePlace.Length > 10)
                            {
                                strHopePlace = strHopePlace.Substring(0, 10);
                            }
                        }
                    }
                    if (indexUsedHopeFunction < 0 && indexUsedJobStatus > 0)
                    {
                        int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedJobStatus);
                        if (FindminindexHope != 1000000)
                        {
                            strHopeFunction = getTxt.Substring(indexUsedJobStatus + strUsedJobStatus.Length, FindminindexHope - indexUsedJobStatus - strUsedJobStatus.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Expected salary comes from 期望工资 when present; the block below runs only when
                // that label is missing.
                if (indexUsedHopeSalary > 0)
                {
                    int FindminindexSalary = GetNextFlagIndex(RelationFlag, indexUsedHopeSalary);
                    if (FindminindexSalary != 1000000)
                    {
                        strHopeSalary = getTxt.Substring(indexUsedHopeSalary + strUsedHopeSalary.Length, FindminindexSalary - indexUsedHopeSalary - strUsedHopeSalary.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Without 期望工资, 薪水情况 is tried and then 期望薪金, each cut at the next flag under the
                // length guard.
                if (indexUsedHopeSalary < 0)
                {
                    if (indexUsedSalaryYear > 0)
                    {
                        int FindminindexSalary = GetNextFlagIndex(RelationFlag, indexUsedSalaryYear);
                        if (FindminindexSalary - indexUsedSalaryYear - strUsedSalaryYear.Length < getTxt.Length)
                        {
                            strHopeSalary = getTxt.Substring(indexUsedSalaryYear + strUsedSalaryYear.Length, FindminindexSalary - indexUsedSalaryYear - strUsedSalaryYear.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indexUsedZPSiteExceptSalary > 0)
                    {
                        int FindminindexSalary = GetNextFlagIndex(RelationFlag, indexUsedZPSiteExceptSalary);
                        if (FindminindexSalary - indexUsedZPSiteExceptSalary - strUsedZPSiteExceptSalary.Length < getTxt.Length)
                        {
                            strHopeSalary = getTxt.Substring(indexUsedZPSiteExceptSalary + strUsedZPSiteExceptSalary.Length, FindminindexSalary - indexUsedZPSiteExceptSalary - strUsedZPSiteExceptSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                // A separate data-access object for the insert; the outcome of this try block
                // becomes the method's result.
                LsDataAccess.TDataAccess daInsert = new LsDataAccess.TDataAccess();
                try
                {
                    string strProUser = "";
                    strProUser = getUser;
                    // RDate is the current time when getDate is empty; otherwise getDate is parsed
                    // with Convert.ToDateTime and reformatted, and an unparsable value throws into
                    // the catch below, giving false.
                    if (getDate == "")
                    {
                        DateTime dt1 = DateTime.Now;
                        getDate = dt1.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        DateTime dt1 = System.Convert.ToDateTime(getDate);
                        getDate = dt1.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // sqlValues: A0201 to A0205, then strValues, then CreUser, subject, RDate,
                    // A0105 and A02031. getDate and strMarriage are appended without SqlText; one
                    // is a reformatted date and the other one of two fixed words or empty.
                    sqlValues = "";
                    sqlValues = sqlValues + "'" + SqlText(newBackString) + "','" + SqlText(strHopePlace) + "'";
                    sqlValues = sqlValues + ",'" + SqlText(strHopeIndustry) + "','" + SqlText(strHopeFunction) + "','" + SqlText(strHopeSalary) + "'";
                    sqlValues = sqlValues + "," + strValues + ",'" + SqlText(strProUser) + "','" + SqlText(getSubject) + "','" + getDate + "','" + strMarriage + "','" + SqlText(strIndustryCode) + "' ";
                    string SQLFields = "";
                    // 24 columns, matching the 24 values above position by position.
                    SQLFields = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    SQLFields = SQLFields + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,A02031 ";
                    string inSert = "";
                    inSert = "insert into ZPResumeInfo(" + SQLFields + ")values(" + sqlValues + ")";
                    // The identity query runs in the same batch as the insert, so the scalar
                    // returned is the new row's ID.
                    inSert += "; select @@IDentity";  //sql执行时，此语句返回id.
                    object intResult = daInsert.ExecuteScalar(inSert);
                    if (intResult != null)
                    {
                        // result is set before the follow-up writes, so a failure in them still
                        // returns true with the main row in place.
                        result = true;
                        try
                        {
                            string strSQLTemp = "";
                            string strB800 = "";
                            string strB8802 = "";
                            // GetF2's result goes to column F2; one longer than 20 characters is
                            // cut to 8.
                            strB8802 = myGetInfo.GetF2(getTxt);
                            if (strB8802.Length > 20)
                            {
                                strB8802 = strB8802.Substring(0, 8);
                            }
                            // Work-experience text for F1: from 工作经验, or from 工作经历 when that
                            // heading is absent, to the nearest later flag, skipping flags
                            // labelled 现居住城市. Quotes are doubled in every case.
                            if (indexGZ > 0)
                            {
                                int Findminindex6 = 1000000;
                                foreach (FlagItem TempFindItem6 in RelationFlag)
                                {
                                    if (TempFindItem6.Index > indexGZ && TempFindItem6.Index < Findminindex6 && TempFindItem6.Value != strCurrentLocation)
                                    {
                                        Findminindex6 = TempFindItem6.Index;
                                        string strFind = TempFindItem6.Value;
                                    }
                                }
                                // A bounded cut needs both a real boundary and a passing length
                                // guard; the sentinel case falls through to the tail branch.
                                if (Findminindex6 != 1000000 && Findminindex6 - indexGZ - strGZJL.Length < getTxt.Length)
                                {
                                    strB800 = getTxt.Substring(indexGZ + strGZJL.Length, Findminindex6 - indexGZ - strGZJL.Length).Replace("'", "''");
                                }
                                else if (Findminindex6 == 1000000)
                                {
                                    // With no later flag, the text from the heading to the end is
                                    // used, capped at 800 characters.
                                    strB800 = getTxt.Substring(indexGZ + strGZJL.Length, getTxt.Length - indexGZ - strGZJL.Length).Replace("'", "''");
                                    if (strB800.Length > 800)
                                    {
                                        strB800 = strB800.Substring(0, 800);
                                    }
                                }
                            }
                            else if (indexUsedWorkedExperience > 0)
                            {
                                int Findminindex6 = 1000000;
                                foreach (FlagItem TempFindItem6 in RelationFlag)
                                {
                                    if (TempFindItem6.Index > indexUsedWorkedExperience && TempFindItem6.Index < Findminindex6 && TempFindItem6.Value != strCurrentLocation)
                                    {
                                        Findminindex6 = TempFindItem6.Index;
                                        string strFind = TempFindItem6.Value;
                                    }
                                }
                                if (Findminindex6 != 1000000 && Findminindex6 - indexUsedWorkedExperience - strUsedWorkedExperience.Length < getTxt.Length)
                                {
                                    strB800 = getTxt.Substring(indexUsedWorkedExperience + strUsedWorkedExperience.Length, Findminindex6 - indexUsedWorkedExperience - strUsedWorkedExperience.Length).Replace("'", "''");
                                }
                                else if (Findminindex6 == 1000000)
                                {
                                    strB800 = getTxt.Substring(indexUsedWorkedExperience + strUsedWorkedExperience.Length, getTxt.Length - indexUsedWorkedExperience - strUsedWorkedExperience.Length).Replace("'", "''");
                                    if (strB800.Length > 800)
                                    {
                                        strB800 = strB800.Substring(0, 800);
                                    }
                                }
                            }
                            string strAddInf = "";
                            strAddInf = "附加信息";
                            int indexAddInf = myGetInfo.GetMatchIndex(strAddInf, getTxt);
                            RelationFlag.Add(new FlagItem(indexAddInf, strAddInf));
                            // The begin-work value comes from GetBeginWorkYearForBZ only for
                            // non-blank work text; otherwise A0201 is updated to an empty string.
                            if (strB800.Trim() != "")
                            {
                                newBackString = myGetInfo.GetBeginWorkYearForBZ(strB800);
                            }
                            // The update writes the new ID into A0125 over the empty strBorn
                            // inserted earlier, sets A0201 and F2 by concatenation, and passes the
                            // work text as the @strF2 parameter.
                            strSQLTemp = "update ZPResumeInfo set A0125='" + intResult.ToString() + "',A0201='" + SqlText(newBackString) + "',F1=@strF2,F2='" + SqlText(strB8802) + "' where ID=" + intResult.ToString();
                            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSQLTemp);
                            // The parameter is typed SqlDbType.Text; single quotes in its value
                            // are replaced by ’ before it is sent.
                            System.Data.SqlClient.SqlParameter MyParameter = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                            MyParameter.Value = strB800.Replace("'", "’");
                            da.ExecuteNonQuery(cmd);
                            // ZPResumeInfo_3 receives the raw text followed by strN, the email and
                            // the phone, each preceded by $$$ and closed by a final $$$, keyed by
                            // the new ID. The raw text has its quotes doubled; the three extracted
                            // values have quotes replaced by ’.
                            strSQLTemp = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + intResult.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + strN.Replace("'", "’") + "$$$" + getEmailValue.Replace("'", "’") + "$$$" + strTelephone.Replace("'", "’") + "$$$')";
                            daInsert.ExecuteNonQuery(strSQLTemp);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    else
                    {
                        // A null identity scalar counts as a failed insert.
                        result = false;
                    }
                }
                catch
                {
                    // Any exception from the date parse or the insert ends here with false.
                    result = false;
                }
                return result;

            }
            catch (System.Exception)
            {
                // Exceptions raised before the insert block, such as from a duplicate lookup or an
                // extraction, are caught here and reported as false.
                return false;
            }        
        }



        //新加一个参数
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date, string strA0101)
        {
            // Same parsing and storage as the other overload, with MessageID and ResumeName
            // written to the MessageID and A0123 columns. There is no outer try here, so an
            // exception raised before the insert block, such as from the duplicate lookup, reaches
            // the caller instead of producing false. The Date argument is parsed without an empty
            // check, so an empty value throws inside the insert try and yields false.
            bool result;
            GetBaseInfo myGetInfo = new GetBaseInfo();
            ClearHtml cHtml = new ClearHtml();
            string strValues = "";
            string sqlValues = "";
            string SQLFields = "";
            // The label list is built with the same labels in the same order as in the other
            // overload, so field boundaries agree between the two.
            System.Collections.ArrayList RelationFlag = new System.Collections.ArrayList();
            string strBase = "基本资料";
            string strZWP = "自我评价";
            string strGZJL = "工作经验";
            string strXMJY = "项目经验";
            string strJYBJ = "教育背景";
            string strZS = "证书";
            string strYZ = "语言及方言";
            string strZYJN = "职业技能与特长";
            string strPXJJ = "培训经历";
            int indexJB = -1;
            int indexZP = -1;
            int indexGZ = -1;
            int indexXM = -1;
            int indexJY = -1;
            int indexZS = -1;
            int indexYZ = -1;
            int indexZYPX = -1;
            int indexPXJJ = -1;
            indexJB = myGetInfo.GetMatchIndex(strBase, getTxt);
            RelationFlag.Add(new FlagItem(indexJB, strBase));
            indexZP = myGetInfo.GetMatchIndex(strZWP, getTxt);
            RelationFlag.Add(new FlagItem(indexZP, strZWP));
            indexXM = myGetInfo.GetMatchIndex(strXMJY, getTxt);
            RelationFlag.Add(new FlagItem(indexXM, strXMJY));

            // 教育经历 replaces 教育背景 as the heading when the latter is not found.
            indexJY = myGetInfo.GetMatchIndex(strJYBJ, getTxt);
            if (indexJY < 0)
            {
                strJYBJ = "教育经历";
                indexJY = myGetInfo.GetMatchIndex(strJYBJ, getTxt);
                RelationFlag.Add(new FlagItem(indexJY, strJYBJ));
            }
            else
            {
                RelationFlag.Add(new FlagItem(indexJY, strJYBJ));
            }
            indexZS = myGetInfo.GetMatchIndex(strZS, getTxt);
            RelationFlag.Add(new FlagItem(indexZS, strZS));

            // The education heading, when found, anchors the language-heading search so earlier
            // occurrences are skipped.
            if (indexJY > 0)
            {
                indexYZ = getTxt.IndexOf(strYZ, indexJY);
                RelationFlag.Add(new FlagItem(indexYZ, strYZ));
            }
            else if (indexGZ > 0)
            {
                indexYZ = getTxt.IndexOf(strYZ, indexGZ);
                RelationFlag.Add(new FlagItem(indexYZ, strYZ));
            }
            else
            {
                indexYZ = myGetInfo.GetMatchIndex(strYZ, getTxt);
                RelationFlag.Add(new FlagItem(indexYZ, strYZ));
            }

            indexZYPX = getTxt.LastIndexOf(strZYJN);
            RelationFlag.Add(new FlagItem(indexZYPX, strZYJN));
            indexPXJJ = myGetInfo.GetMatchIndex(strPXJJ, getTxt);
            RelationFlag.Add(new FlagItem(indexPXJJ, strPXJJ));
            // 工作经验 is searched only from 基本资料 onward when that heading exists; indexGZ later
            // anchors the F1 text.
            if (indexJB > 0)
            {
                indexGZ = getTxt.IndexOf(strGZJL, indexJB);
                RelationFlag.Add(new FlagItem(indexGZ, strGZJL));
            }
            else
            {
                indexGZ = myGetInfo.GetMatchIndex(strGZJL, getTxt);
                RelationFlag.Add(new FlagItem(indexGZ, strGZJL));
            }
            // Same field labels as the other overload; changing one set without the other makes
            // the two paths cut fields differently.
            string strName = "姓名";
            string strSex = "性别";
            string strCurrentLocation = "现居住城市";
            string strJobYear = "工作年限";
            string strRegLocation = "户口所在地";
            string strSalaryYear = "目前年薪";
            string strAddress = "通讯地址";
            string strFinishSchoolDate = "毕业时间";
            string strTelephone1 = "家庭电话";
            string strTelephone2 = "手机";
            string strTelephone3 = "个人主页";
            string strTelephone4 = "公司电话";
            string strMemo = "基本概况";
            string strIDcard = "证件号";
            string strFinishSchool = "毕业学校";
            string strXueLi1 = "学历";
            string strXueLi3 = "联系电话";
            string strUsedJobType = "工作类型";
            string strUsedDegree = "教育程度";
            string strUsedJobStatus = "职业近况";
            string strUsedSalaryYear = "薪水情况";
            string strUsedJobSiteWorkPlace = "期望工作地点";
            string strUsedJobSiteHangYe = "期望行业";
            string strUsedJobSiteSpecialtySkill = "职业专长";
            string strUsedEmail = "电子邮箱";
            string strUsedPhone = "电话";
            string strUsedWantWorkStatus = "求职状态";
            string strUsedWantWorkforceTime = "到岗所需时间";
            string strUsedBirthday = "出生日期";
            string strUsedWorkYear = "工作经验";
            string strUsedCenterThinking = "政治面貌";
            string strUsedZU = "民族";
            string strUsedJobSiteEduction = "教育概况";
            string strUsedRzhOfficeMajor = "教育经历";
            string strUsedZPSiteEmail = "电子邮件";
            string strIndustry_expAll = "特长技能";
            string strUsedHopeIndustry = "希望行业";
            string strUsedHopePlace = "目标地点";
            string strUsedHopeSalary = "期望工资";
            string strUsedHopeFunction = "目标职能";
            string strUsedZPSiteExceptSalary = "期望薪金";
            string strUsedZPSiteSpecialtySkill = "技术特长";
            string strUsedWorkedExperience = "工作经历";
            string strUsedCountry = "国籍";
            string strUsedMarried = "婚姻状况";
            string strUsedMarried_Other = "婚否";
            string strUsedHeight = "身高";
            string strUsedHopeFunction_Other = "希望职能";
            string strInd = "所属行业：";
            string strCom = "公司简介：";
            string strLocate = "工作地点：";
            string strProp = "工作性质：";
            string strCat = "职位类别：";
            string strLevel = "职位级别：";
            string strResp = "职责和业绩：";

            // First occurrences of 姓名 and 性别 are recorded as stop points only.
            int indexName = getTxt.IndexOf(strName);
            RelationFlag.Add(new FlagItem(indexName, strName));
            int indexSex = getTxt.IndexOf(strSex);
            RelationFlag.Add(new FlagItem(indexSex, strSex));
            int indexCurrentLocation = myGetInfo.GetMatchIndex(strCurrentLocation, getTxt);
            RelationFlag.Add(new FlagItem(indexCurrentLocation, strCurrentLocation));
            int indexJobYear = myGetInfo.GetMatchIndex(strJobYear, getTxt);
            RelationFlag.Add(new FlagItem(indexJobYear, strJobYear));
            int indexRegLocation = myGetInfo.GetMatchIndex(strRegLocation, getTxt);
            RelationFlag.Add(new FlagItem(indexRegLocation, strRegLocation));
            int indexSalaryYear = myGetInfo.GetMatchIndex(strSalaryYear, getTxt);
            RelationFlag.Add(new FlagItem(indexSalaryYear, strSalaryYear));
            int indexAddress = myGetInfo.GetMatchIndex(strAddress, getTxt);
            RelationFlag.Add(new FlagItem(indexAddress, strAddress));
            int indexFinishSchoolDate = myGetInfo.GetMatchIndex(strFinishSchoolDate, getTxt);
            RelationFlag.Add(new FlagItem(indexFinishSchoolDate, strFinishSchoolDate));
            int indexTelephone2 = myGetInfo.GetMatchIndex(strTelephone2, getTxt);
            RelationFlag.Add(new FlagItem(indexTelephone2, strTelephone2));
            int indexTelephone1 = myGetInfo.GetMatchIndex(strTelephone1, getTxt);
            RelationFlag.Add(new FlagItem(indexTelephone1, strTelephone1));
            int indexTelephone3 = myGetInfo.GetMatchIndex(strTelephone3, getTxt);
            RelationFlag.Add(new FlagItem(indexTelephone3, strTelephone3));
            int indexTelephone4 = myGetInfo.GetMatchIndex(strTelephone4, getTxt);
            RelationFlag.Add(new FlagItem(indexTelephone4, strTelephone4));
            int indexMemo = myGetInfo.GetMatchIndex(strMemo, getTxt);
            RelationFlag.Add(new FlagItem(indexMemo, strMemo));
            int indexIDcard = myGetInfo.GetMatchIndex(strIDcard, getTxt);
            RelationFlag.Add(new FlagItem(indexIDcard, strIDcard));
            int indexFinishSchool = myGetInfo.GetMatchIndex(strFinishSchool, getTxt);
            RelationFlag.Add(new FlagItem(indexFinishSchool, strFinishSchool));
            int indexXueLi1 = myGetInfo.GetMatchIndex(strXueLi1, getTxt);
            RelationFlag.Add(new FlagItem(indexXueLi1, strXueLi1));
            int indexXueLi3 = myGetInfo.GetMatchIndex(strXueLi3, getTxt);
            RelationFlag.Add(new FlagItem(indexXueLi3, strXueLi3));
            int indexUsedJobType = myGetInfo.GetMatchIndex(strUsedJobType, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedJobType, strUsedJobType));
            int indexUsedDegree = myGetInfo.GetMatchIndex(strUsedDegree, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedDegree, strUsedDegree));
            int indexUsedJobStatus = myGetInfo.GetMatchIndex(strUsedJobStatus, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedJobStatus, strUsedJobStatus));
            int indexUsedSalaryYear = myGetInfo.GetMatchIndex(strUsedSalaryYear, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedSalaryYear, strUsedSalaryYear));
            int indexUsedJobSiteWorkPlace = myGetInfo.GetMatchIndex(strUsedJobSiteWorkPlace, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedJobSiteWorkPlace, strUsedJobSiteWorkPlace));
            int indexUsedJobSiteHangYe = myGetInfo.GetMatchIndex(strUsedJobSiteHangYe, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedJobSiteHangYe, strUsedJobSiteHangYe));
            int indexUsedJobSiteSpecialtySkill = myGetInfo.GetMatchIndex(strUsedJobSiteSpecialtySkill, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedJobSiteSpecialtySkill, strUsedJobSiteSpecialtySkill));
            int indexUsedEmail = myGetInfo.GetMatchIndex(strUsedEmail, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedEmail, strUsedEmail));
            int indexUsedPhone = myGetInfo.GetMatchIndex(strUsedPhone, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedPhone, strUsedPhone));
            int indexUsedWantWorkStatus = myGetInfo.GetMatchIndex(strUsedWantWorkStatus, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedWantWorkStatus, strUsedWantWorkStatus));
            int indexUsedWantWorkforceTime = myGetInfo.GetMatchIndex(strUsedWantWorkforceTime, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedWantWorkforceTime, strUsedWantWorkforceTime));
            int indexUsedBirthday = myGetInfo.GetMatchIndex(strUsedBirthday, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedBirthday, strUsedBirthday));
            int indexUsedCenterThinking = myGetInfo.GetMatchIndex(strUsedCenterThinking, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedCenterThinking, strUsedCenterThinking));
            int indexUsedZU = myGetInfo.GetMatchIndex(strUsedZU, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedZU, strUsedZU));
            int indexUsedJobSiteEduction = myGetInfo.GetMatchIndex(strUsedJobSiteEduction, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedJobSiteEduction, strUsedJobSiteEduction));
            int indexUsedRzhOfficeMajor = myGetInfo.GetMatchIndex(strUsedRzhOfficeMajor, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedRzhOfficeMajor, strUsedRzhOfficeMajor));
            int indexUsedZPSiteEmail = myGetInfo.GetMatchIndex(strUsedZPSiteEmail, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedZPSiteEmail, strUsedZPSiteEmail));
            int indexIndustry_expAll = myGetInfo.GetMatchIndex(strIndustry_expAll, getTxt);
            RelationFlag.Add(new FlagItem(indexIndustry_expAll, strIndustry_expAll));
            int indexUsedHopeIndustry = myGetInfo.GetMatchIndex(strUsedHopeIndustry, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedHopeIndustry, strUsedHopeIndustry));
            int indexUsedHopePlace = myGetInfo.GetMatchIndex(strUsedHopePlace, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedHopePlace, strUsedHopePlace));
            int indexUsedHopeSalary = myGetInfo.GetMatchIndex(strUsedHopeSalary, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedHopeSalary, strUsedHopeSalary));
            int indexUsedHopeFunction = myGetInfo.GetMatchIndex(strUsedHopeFunction, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedHopeFunction, strUsedHopeFunction));
            int indexUsedZPSiteExceptSalary = myGetInfo.GetMatchIndex(strUsedZPSiteExceptSalary, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedZPSiteExceptSalary, strUsedZPSiteExceptSalary));
            int indexUsedZPSiteSpecialtySkill = myGetInfo.GetMatchIndex(strUsedZPSiteSpecialtySkill, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedZPSiteSpecialtySkill, strUsedZPSiteSpecialtySkill));
            int indexUsedWorkedExperience = myGetInfo.GetMatchIndex(strUsedWorkedExperience, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedWorkedExperience, strUsedWorkedExperience));
            int indexUsedCountry = myGetInfo.GetMatchIndex(strUsedCountry, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedCountry, strUsedCountry));
            int indexUsedMarried = myGetInfo.GetMatchIndex(strUsedMarried, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedMarried, strUsedMarried));
            int indexUsedMarried_Other = myGetInfo.GetMatchIndex(strUsedMarried_Other, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedMarried_Other, strUsedMarried_Other));
            int indexUsedHeight = myGetInfo.GetMatchIndex(strUsedHeight, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedHeight, strUsedHeight));
            int indexUsedHopeFunction_Other = myGetInfo.GetMatchIndex(strUsedHopeFunction_Other, getTxt);
            RelationFlag.Add(new FlagItem(indexUsedHopeFunction_Other, strUsedHopeFunction_Other));
            int indexUsed_Ind = myGetInfo.GetMatchIndex(strInd, getTxt);
            RelationFlag.Add(new FlagItem(indexUsed_Ind, strInd));
            int indexUsed_Com = myGetInfo.GetMatchIndex(strCom, getTxt);
            RelationFlag.Add(new FlagItem(indexUsed_Com, strCom));
            int indexUsed_Locate = myGetInfo.GetMatchIndex(strLocate, getTxt);
            RelationFlag.Add(new FlagItem(indexUsed_Locate, strLocate));
            int indexUsed_Prop = myGetInfo.GetMatchIndex(strProp, getTxt);
            RelationFlag.Add(new FlagItem(indexUsed_Prop, strProp));
            int indexUsed_Cat = myGetInfo.GetMatchIndex(strCat, getTxt);
            RelationFlag.Add(new FlagItem(indexUsed_Cat, strCat));
            int indexUsed_Level = myGetInfo.GetMatchIndex(strLevel, getTxt);
            RelationFlag.Add(new FlagItem(indexUsed_Level, strLevel));
            int indexUsed_Resp = myGetInfo.GetMatchIndex(strResp, getTxt);
            RelationFlag.Add(new FlagItem(indexUsed_Resp, strResp));
            // Second 工作经验 flag, placed after 求职状态 when that label exists, otherwise at the last
            // occurrence.
            int indexUsedWorkYear = -1;
            if (indexUsedWantWorkStatus > 0)
            {
                indexUsedWorkYear = getTxt.IndexOf(strUsedWorkYear, indexUsedWantWorkStatus);
                RelationFlag.Add(new FlagItem(indexUsedWorkYear, strUsedWorkYear));
            }
            else
            {
                indexUsedWorkYear = getTxt.LastIndexOf(strUsedWorkYear);
                RelationFlag.Add(new FlagItem(indexUsedWorkYear, strUsedWorkYear));
            }
            // Sex decision in the same order of rules: a lone 男 or 女 wins, then the earlier of the
            // two, then 先生 or 小姐.
            string strMan = "男";
            string strWoman = "女";
            int iMan = myGetInfo.GetMatchIndex(strMan, getTxt);
            int iWoman = myGetInfo.GetMatchIndex(strWoman, getTxt);
            string strX = "";
            if (iMan > 0 && iWoman == -1)
            {
                strX = strMan;
                indexSex = iMan - strSex.Length;
            }
            else if (iWoman > 0 && iMan == -1)
            {
                strX = strWoman;
                indexSex = iWoman - strSex.Length;
            }
            else if (iMan != -1 && iWoman != -1 && iMan < iWoman)
            {
                strX = "男";
            }
            else if (iMan != -1 && iWoman != -1 && iWoman < iMan)
            {
                strX = "女";
            }
            else if (myGetInfo.GetMatchIndex("先生", getTxt) > 0)
            {
                strX = "男";
            }
            else if (myGetInfo.GetMatchIndex("小姐", getTxt) > 0)
            {
                strX = "女";
            }
            string strN = "";
            // strN is checked against the subject: the three characters before 简历编号 are kept only
            // if the subject contains them, otherwise the two characters before the label are
            // used. For XABC简历编号 with a subject lacking ABC, strN becomes BC. When the label sits
            // at position 2 the first two characters are taken, and no p is removed in this
            // overload.
            int indexhh = getTxt.IndexOf("简历编号");
            if (indexhh > 3)
            {
                strN = getTxt.Substring(indexhh - 3, 3);
                if (subject.IndexOf(strN) < 0)
                {
                    strN = getTxt.Substring(indexhh - 2, 2);
                }
            }
            else if (indexhh == 2)
            {
                strN = getTxt.Substring(0, 2);
            }
            string strBorn = "";
            //现居住城市
            string strCurrentLocationValue = "";
            // The city of residence is extracted here before the birth date; the order has no
            // effect because each extraction only reads getTxt and the flag list.
            if (indexCurrentLocation > 0)
            {
                int FindminindexLocation = 1000000;
                foreach (FlagItem TempFindItemLocation in RelationFlag)
                {
                    if (TempFindItemLocation.Index > indexCurrentLocation && TempFindItemLocation.Index < FindminindexLocation && TempFindItemLocation.Value != "地址")
                    {
                        FindminindexLocation = TempFindItemLocation.Index;
                    }
                }
                if (getTxt.Length > FindminindexLocation - indexCurrentLocation - strCurrentLocation.Length)
                {
                    strCurrentLocationValue = getTxt.Substring(indexCurrentLocation + strCurrentLocation.Length, FindminindexLocation - indexCurrentLocation - strCurrentLocation.Length).Replace("：", "").Replace(":", "");
                }
            }
            string strCheckDate = "";
            //'1、根据出生日期来确定年龄。
            if (indexUsedBirthday > 0)
            {
                // Birth date from the label to the nearest later flag, or from getBirthForOther
                // when the label is absent; values over 20 characters are cut to 10.
                int Findminindex = 1000000;
                foreach (FlagItem TempFindItem in RelationFlag)
                {
                    if (TempFindItem.Index > indexUsedBirthday)
                    {
                        if (TempFindItem.Index < Findminindex)
                        {
                            Findminindex = TempFindItem.Index;
                            string strFind = TempFindItem.Value;
                        }
                    }
                }
                if (getTxt.Length > Findminindex - indexUsedBirthday - strUsedBirthday.Length)
                {
                    strCheckDate = getTxt.Substring(indexUsedBirthday + strUsedBirthday.Length, Findminindex - indexUsedBirthday - strUsedBirthday.Length).Replace("：", "").Replace(":", "");
                }
            }
            else
            {
                strCheckDate = myGetInfo.getBirthForOther(getTxt);
            }
            if (strCheckDate.Length > 20)
            {
                strCheckDate = strCheckDate.Substring(0, 10);
            }
            string getEmailValue = "";
            // The email is searched from 简历编号 onward when that label lies past position 0.
            if (indexhh > 0)
            {
                getEmailValue = myGetInfo.getEmail(getTxt.Substring(indexhh, getTxt.Length - indexhh));
            }
            else
            {
                getEmailValue = myGetInfo.getEmail(getTxt);
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql = "";
            // In this overload the duplicate lookup runs before the email is lower-cased and its
            // prefix removed, so A0122 is compared with the value exactly as getEmail returned it.
            if (getEmailValue.Trim() != "")
            {
                sql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmailValue.Replace("'", "''") + "'";
                object objEmailIsExist = da.ExecuteScalar(sql);
                if (objEmailIsExist != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(objEmailIsExist.ToString());
                    return true;
                }

            }
            else
            {
                // The three-field and subject-based matches follow the same rules as the other
                // overload, with the subject argument in place of getSubject.
                if (strN.Trim() != "" && strX.Trim() != "" && strCheckDate.Trim() != "")
                {
                    sql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(strN) + "' and A0102='" + SqlText(strX) + "' and A0103='" + SqlText(strCheckDate) + "'";
                    object objEmailIsExist = da.ExecuteScalar(sql);
                    if (objEmailIsExist != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(objEmailIsExist.ToString());
                        return true;
                    }
                }
                else
                {
                    sql = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(subject) + "' ";
                    if (strN != "")
                    {
                        sql = sql + " and A0101='" + SqlText(strN) + "'";
                    }
                    if (strX != "")
                    {
                        sql = sql + " and A0102='" + SqlText(strX) + "'";
                    }
                    if (strCheckDate != "")
                    {
                        sql = sql + " and A0103='" + SqlText(strCheckDate) + "'";
                    }
                    object objEmailIsExist = da.ExecuteScalar(sql);
                    if (objEmailIsExist != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(objEmailIsExist.ToString());
                        return true;
                    }
                }
            }
            // Marriage status: 未婚 is tested before 已婚, each only when found past position 0.
            string strMarriage = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                strMarriage = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                strMarriage = "已婚";
            }
            // The email is cleaned here, after the duplicate check; the cleaned form is what gets
            // inserted into A0122 and copied into ZPResumeInfo_3.
            if (getEmailValue != "")
            {
                getEmailValue = getEmailValue.ToLower();
                if (getEmailValue.IndexOf("电子邮件") >= 0)
                {
                    int indexEmail1 = getEmailValue.IndexOf("电子邮件");
                    getEmailValue = getEmailValue.Substring(indexEmail1 + 4, getEmailValue.Length - indexEmail1 - 4);
                }
                else if (getEmailValue.IndexOf("e-mail") >= 0)
                {
                    int indexEmail1 = getEmailValue.IndexOf("e-mail");
                    getEmailValue = getEmailValue.Substring(indexEmail1 + 6, getEmailValue.Length - indexEmail1 - 6);
                }
            }

            string strJobYearValue = "";
            // Work years: the label value, then the phrase list, then GetnianxianJob, each tried
            // only while the value is still blank.
            if (strJobYearValue.Trim() == "" && indexJobYear > 0)
            {
                int Findminindex1 = 1000000;
                foreach (FlagItem TempFindItem1 in RelationFlag)
                {
                    if (TempFindItem1.Index > indexJobYear)
                    {
                        if (TempFindItem1.Index < Findminindex1)
                        {
                            Findminindex1 = TempFindItem1.Index;
                            string strFind = TempFindItem1.Value;
                        }
                    }
                }
                if (Findminindex1 != 1000000)
                {
                    strJobYearValue = getTxt.Substring(indexJobYear + strJobYear.Length, Findminindex1 - indexJobYear - strJobYear.Length).Replace("：", "").Replace(":", "");
                }
                if (strJobYearValue.Length > 10)
                {
                    strJobYearValue = strJobYearValue.Substring(0, 9);
                }
            }
            if (strJobYearValue.Trim() == "")
            {

                string gj0 = "在读学生";
                string gj2 = "应届毕业生";
                string gj3 = "一年以上";
                string gj4 = "二年以上";
                string gj5 = "三年以上";
                string gj6 = "五年以上";
                string gj7 = "八年以上";
                string gj8 = "十年以上";
                string gj9 = "一年半";
                string gj10 = "一年";
                string gj11 = "二年半";
                string gj12 = "二年";
                string gj13 = "三年半";
                string gj14 = "三年";
                string gj15 = "四年半";
                string gj16 = "四年";
                string gj17 = "五年半";
                string gj18 = "五年";
                string gj19 = "半年";
                string gj20 = "1年以上";
                string gj21 = "2年以上";
                string gj22 = "3年以上";
                string[] iG1 ={ gj0, gj2, gj3, gj4, gj5, gj6, gj7, gj8,
                    gj9, gj10, gj11, gj12, gj13, gj14, gj15, gj16,
                    gj17, gj18, gj19, gj20, gj21, gj22};
                // The first listed phrase found past position 0 wins, so list order settles
                // overlaps such as 一年半 against 一年.
                for (int iCount = 0; iCount < iG1.Length; iCount++)
                {
                    if (myGetInfo.GetMatchIndex(iG1[iCount].ToString(), getTxt) > 0)
                    {
                        strJobYearValue = iG1[iCount].Trim().ToString();
                        break;
                    }
                }
            }
            if (strJobYearValue.Trim() == "")
            {
                strJobYearValue = GetnianxianJob(getTxt);
            }
            string strSalaryYearValue = "";
            // Current salary, cut at the next flag; the length guard leaves it empty when no flag
            // follows.
            if (indexSalaryYear > 0)
            {
                int Findminindex2 = 1000000;
                foreach (FlagItem TempFindItem2 in RelationFlag)
                {
                    if (TempFindItem2.Index > indexSalaryYear)
                    {
                        if (TempFindItem2.Index < Findminindex2)
                        {
                            Findminindex2 = TempFindItem2.Index;
                            string strFind = TempFindItem2.Value;
                        }
                    }
                }
                if (Findminindex2 - indexSalaryYear - strSalaryYear.Length < getTxt.Length)
                {
                    strSalaryYearValue = getTxt.Substring(indexSalaryYear + strSalaryYear.Length, Findminindex2 - indexSalaryYear - strSalaryYear.Length).Replace("：", "").Replace(":", "");
                }
            }
            // Education text for A0110, from 教育概况 or else 教育经历, with the same skipped labels and
            // the 400-character cap on the tail case.
            strMemo = "";
            if (indexUsedJobSiteEduction > 0)
            {
                int Findminindex3 = 1000000;
                foreach (FlagItem TempFindItem3 in RelationFlag)
                {
                    if (TempFindItem3.Index > indexUsedJobSiteEduction)
                    {
                        if (TempFindItem3.Index < Findminindex3 && TempFindItem3.Value != "专业" && TempFindItem3.Value != "毕业院校")
                        {
                            Findminindex3 = TempFindItem3.Index;
                            string strFind = TempFindItem3.Value;
                        }
                    }
                }
                if (Findminindex3 - indexUsedJobSiteEduction - strUsedJobSiteEduction.Length < getTxt.Length)
                {
                    strMemo = getTxt.Substring(indexUsedJobSiteEduction + strUsedJobSiteEduction.Length, Findminindex3 - indexUsedJobSiteEduction - strUsedJobSiteEduction.Length).Replace("：", "").Replace(":", "");
                }
                else if (Findminindex3 == 1000000)
                {
                    strMemo = getTxt.Substring(indexUsedJobSiteEduction + strUsedJobSiteEduction.Length, getTxt.Length - indexUsedJobSiteEduction - strUsedJobSiteEduction.Length).Replace("'", "''");
                    if (strMemo.Length > 400)
                    {
                        strMemo = strMemo.Substring(0, 400);
                    }
                }
            }
            else if (indexUsedRzhOfficeMajor > 0)
            {
                int Findminindex3 = 1000000;
                foreach (FlagItem TempFindItem3 in RelationFlag)
                {
                    if (TempFindItem3.Index > indexUsedRzhOfficeMajor)
                    {
                        if (TempFindItem3.Index < Findminindex3 && TempFindItem3.Value != "专业")
                        {
                            Findminindex3 = TempFindItem3.Index;
                            string strFind = TempFindItem3.Value;
                        }
                    }
                }
                if (Findminindex3 - indexUsedRzhOfficeMajor - strUsedRzhOfficeMajor.Length < getTxt.Length)
                {
                    strMemo = getTxt.Substring(indexUsedRzhOfficeMajor + strUsedRzhOfficeMajor.Length, Findminindex3 - indexUsedRzhOfficeMajor - strUsedRzhOfficeMajor.Length).Replace("：", "").Replace(":", "");
                }
                else if (Findminindex3 == 1000000)
                {
                    strMemo = getTxt.Substring(indexUsedRzhOfficeMajor + strUsedRzhOfficeMajor.Length, getTxt.Length - indexUsedRzhOfficeMajor - strUsedRzhOfficeMajor.Length).Replace("'", "''");
                    if (strMemo.Length > 400)
                    {
                        strMemo = strMemo.Substring(0, 400);
                    }
                }

            }
            // Quotes are doubled because strMemo is later concatenated into the insert without
            // SqlText.
            strMemo = strMemo.Replace("'", "''");
            string strXueLi = "";
            if (strMemo.Trim() != "")
            {
                strXueLi = myGetInfo.getXueLiWgx2(strMemo);
            }
            // Whole-text fallback for the degree when the education text gives nothing or 未填写.
            if (strXueLi == "" || strXueLi == "未填写")
            {
                strXueLi = myGetInfo.getXueLiWgx2(getTxt);
            }
            string strTelephone = "";
            string strWanted_Time = "";

            DateTime dt = DateTime.Now;
            string strB601 = dt.ToString("yyyy-MM-dd HH:mm:ss");//更新日期       
            // Phone extraction as in the other overload: 手机 first, then 联系电话, 电话 and the digit-run
            // search only when 手机, 家庭电话 and 公司电话 are all absent.
            if (indexTelephone2 > 0)
            {
                int Findminindex4 = 1000000;
                foreach (FlagItem TempFindItem4 in RelationFlag)
                {
                    if (TempFindItem4.Index > indexTelephone2)
                    {
                        if (TempFindItem4.Index < Findminindex4 && TempFindItem4.Value != strUsedPhone)
                        {
                            Findminindex4 = TempFindItem4.Index;
                            string strFind = TempFindItem4.Value;
                        }
                    }
                }
                if (Findminindex4 - indexTelephone2 - strTelephone2.Length < getTxt.Length)
                {
                    strTelephone = getTxt.Substring(indexTelephone2 + strTelephone2.Length, Findminindex4 - indexTelephone2 - strTelephone2.Length).Replace("：", "").Replace(":", "");
                }
                else if (Findminindex4 == 1000000)
                {
                    strTelephone = getTxt.Substring(indexTelephone2 + strTelephone2.Length, getTxt.Length - indexTelephone2 - strTelephone2.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (indexTelephone2 == -1 && indexTelephone1 == -1 && indexTelephone4 == -1)
            {
                if (indexXueLi3 > 0)
                {
                    int Findminindex4 = 1000000;
                    foreach (FlagItem TempFindItem4 in RelationFlag)
                    {
                        if (TempFindItem4.Index > indexXueLi3 && TempFindItem4.Index < Findminindex4 && TempFindItem4.Value != strUsedPhone)
                        {
                            Findminindex4 = TempFindItem4.Index;
                            string strFind = TempFindItem4.Value;
                        }
                    }
                    // An unbounded 联系电话 value is the next 11 characters; Substring throws if fewer
                    // remain, and without an outer try that exception reaches the caller.
                    if (Findminindex4 == 1000000 || Findminindex4 - indexXueLi3 - strXueLi3.Length > getTxt.Length)
                    {
                        strTelephone = getTxt.Substring(indexXueLi3 + strXueLi3.Length, 11).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strTelephone = getTxt.Substring(indexXueLi3 + strXueLi3.Length, Findminindex4 - indexXueLi3 - strXueLi3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexUsedPhone > 0)
                {
                    int Findminindex4 = 1000000;
                    foreach (FlagItem TempFindItem4 in RelationFlag)
                    {
                        if (TempFindItem4.Index > indexUsedPhone && TempFindItem4.Index < Findminindex4)
                        {
                            Findminindex4 = TempFindItem4.Index;
                            string strFind = TempFindItem4.Value;
                        }
                    }
                    if (Findminindex4 == 1000000 || Findminindex4 - indexUsedPhone - strUsedPhone.Length > getTxt.Length)
                    {
                        strTelephone = getTxt.Substring(indexUsedPhone + strUsedPhone.Length, 11).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strTelephone = getTxt.Substring(indexUsedPhone + strUsedPhone.Length, Findminindex4 - indexUsedPhone - strUsedPhone.Length).Replace("：", "").Replace(":", "");

                    }
                }
                if (strTelephone.Trim() == "")
                {
                    strTelephone = Getphone51job(getTxt);
                }
            }
            // Strips characters outside 0x00-0xFF and ASCII letters, then caps the result: one
            // over 20 characters keeps 18.
            strTelephone = System.Text.RegularExpressions.Regex.Replace(strTelephone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
            if (strTelephone.Length > 20)
            {
                strTelephone = strTelephone.Substring(0, 18);
            }
            string strPostcode = "";
            // Value after 户口所在地, stored in A0111; empty without a later flag, reduced to 3
            // characters when longer than 50.
            if (indexRegLocation > 0)
            {
                int Findminindex5 = 1000000;
                foreach (FlagItem TempFindItem5 in RelationFlag)
                {
                    if (TempFindItem5.Index > indexRegLocation && TempFindItem5.Index < Findminindex5)
                    {
                        Findminindex5 = TempFindItem5.Index;
                        string strFind = TempFindItem5.Value;
                    }
                }
                if (Findminindex5 != 1000000)
                {
                    strPostcode = getTxt.Substring(indexRegLocation + strRegLocation.Length, Findminindex5 - indexRegLocation - strRegLocation.Length).Replace("：", "").Replace(":", "");
                }
                if (strPostcode.Length > 50)
                {
                    strPostcode = strPostcode.Substring(0, 3);
                }
            }
            // The same 14 values in the same order as the other overload; they fill A0101 through
            // A0124 in the field list below.
            strValues = strValues + "'" + SqlText(strN) + "','" + SqlText(strX) + "','" + SqlText(strCheckDate) + "','" + SqlText(strCurrentLocationValue) + "','" + SqlText(strSalaryYearValue) + "'";
            strValues = strValues + ",'" + strMemo + "','" + SqlText(getEmailValue) + "','" + strWanted_Time + "','" + strB601 + "','" + SqlText(strTelephone) + "'";
            strValues = strValues + ",'" + SqlText(strJobYearValue) + "','" + SqlText(strPostcode) + "','" + strBorn + "','" + SqlText(strXueLi) + "'";

            //求职意向
            string newBackString = "";
            string strHopeIndustry = "";
            string strHopePlace = "";
            string strHopeSalary = "";
            string strHopeFunction = "";
            string strIndustryCode = "";
            // Job intention: the 所属行业：, 工作地点： and 职位类别： group when 所属行业： exists, otherwise the
            // 希望/目标 labels with their alternatives.
            if (indexUsed_Ind > 0)
            {
                int FindminindexInd = GetNextFlagIndex(RelationFlag, indexUsed_Ind);
                if (FindminindexInd != 1000000)
                {
                    strHopeIndustry = getTxt.Substring(indexUsed_Ind + strInd.Length, FindminindexInd - indexUsed_Ind - strInd.Length).Replace("：", "").Replace(":", "").Replace("|", "").Trim();
                }
                if (strHopeIndustry != "")
                {
                    // The industry code is looked up by containment: a row matches when its mc0000
                    // occurs inside the extracted industry text.
                    sql = "select bm0000 from bm_a0203_Find where '" + SqlText(strHopeIndustry) + "' like '%'+mc0000+'%'";
                    object objIndustry = da.ExecuteScalar(sql);
                    if (!System.Convert.IsDBNull(objIndustry) && objIndustry != null)
                    {
                        strIndustryCode = objIndustry.ToString();
                    }
                }
                if (indexUsed_Locate > 0)
                {
                    int FindminindexLocate = GetNextFlagIndex(RelationFlag, indexUsed_Locate);
                    if (FindminindexLocate != 1000000)
                    {
                        strHopePlace = getTxt.Substring(indexUsed_Locate + strLocate.Length, FindminindexLocate - indexUsed_Locate - strLocate.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                    }
                }
                if (indexUsed_Cat > 0)
                {
                    int FindminindexCat = GetNextFlagIndex(RelationFlag, indexUsed_Cat);
                    if (FindminindexCat != 1000000)
                    {
                        strHopeFunction = getTxt.Substring(indexUsed_Cat + strCat.Length, FindminindexCat - indexUsed_Cat - strCat.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                    }
                }
            }
            else
            {
                // 寻求职位 replaces a missing 目标职能; the equal label lengths keep the offset correct.
                if (indexUsedHopeFunction < 0)
                {
                    indexUsedHopeFunction = myGetInfo.GetMatchIndex("寻求职位", getTxt);
                }
                if (indexUsedHopeIndustry > 0)
                {
                    int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedHopeIndustry);
                    if (FindminindexHope != 1000000)
                    {
                        strHopeIndustry = getTxt.Substring(indexUsedHopeIndustry + strUsedHopeIndustry.Length, FindminindexHope - indexUsedHopeIndustry - strUsedHopeIndustry.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (indexUsedHopePlace > 0)
                {
                    int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedHopePlace);
                    if (FindminindexHope != 1000000)
                    {
                        strHopePlace = getTxt.Substring(indexUsedHopePlace + strUsedHopePlace.Length, FindminindexHope - indexUsedHopePlace - strUsedHopePlace.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (indexUsedHopeFunction > 0)
                {
                    int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedHopeFunction);
                    if (FindminindexHope - indexUsedHopeFunction - strUsedHopeFunction.Length < getTxt.Length)
                    {
                        strHopeFunction = getTxt.Substring(indexUsedHopeFunction + strUsedHopeFunction.Length, FindminindexHope - indexUsedHopeFunction - strUsedHopeFunction.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (indexUsedHopeIndustry < 0 && indexUsedJobSiteHangYe > 0)
                {
                    int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedJobSiteHangYe);
                    if (FindminindexHope != 1000000)
                    {
                        strHopeIndustry = getTxt.Substring(indexUsedJobSiteHangYe + strUsedJobSiteHangYe.Length, FindminindexHope - indexUsedJobSiteHangYe - strUsedJobSiteHangYe.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (indexUsedHopePlace < 0 && indexUsedJobSiteWorkPlace > 0)
                {
                    int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedJobSiteWorkPlace);
                    if (FindminindexHope != 1000000)
                    {
                        strHopePlace = getTxt.Substring(indexUsedJobSiteWorkPlace + strUsedJobSiteWorkPlace.Length, FindminindexHope - indexUsedJobSiteWorkPlace - strUsedJobSiteWorkPlace.Length).Replace("：", "").Replace(":", "");
                        if (strHopePlace.Length > 10)
                        {
                            strHopePlace = strHopePlace.Substring(0, 10);
                        }
                    }
                }
                if (indexUsedHopeFunction < 0 && indexUsedJobStatus > 0)
                {
                    int FindminindexHope = GetNextFlagIndex(RelationFlag, indexUsedJobStatus);
                    if (FindminindexHope != 1000000)
                    {
                        strHopeFunction = getTxt.Substring(indexUsedJobStatus + strUsedJobStatus.Length, FindminindexHope - indexUsedJobStatus - strUsedJobStatus.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            // Expected salary: 期望工资, else 薪水情况, else 期望薪金.
            if (indexUsedHopeSalary > 0)
            {
                int FindminindexSalary = GetNextFlagIndex(RelationFlag, indexUsedHopeSalary);
                if (FindminindexSalary != 1000000)
                {
                    strHopeSalary = getTxt.Substring(indexUsedHopeSalary + strUsedHopeSalary.Length, FindminindexSalary - indexUsedHopeSalary - strUsedHopeSalary.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (indexUsedHopeSalary < 0)
            {
                if (indexUsedSalaryYear > 0)
                {
                    int FindminindexSalary = GetNextFlagIndex(RelationFlag, indexUsedSalaryYear);
                    if (FindminindexSalary - indexUsedSalaryYear - strUsedSalaryYear.Length < getTxt.Length)
                    {
                        strHopeSalary = getTxt.Substring(indexUsedSalaryYear + strUsedSalaryYear.Length, FindminindexSalary - indexUsedSalaryYear - strUsedSalaryYear.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexUsedZPSiteExceptSalary > 0)
                {
                    int FindminindexSalary = GetNextFlagIndex(RelationFlag, indexUsedZPSiteExceptSalary);
                    if (FindminindexSalary - indexUsedZPSiteExceptSalary - strUsedZPSiteExceptSalary.Length < getTxt.Length)
                    {
                        strHopeSalary = getTxt.Substring(indexUsedZPSiteExceptSalary + strUsedZPSiteExceptSalary.Length, FindminindexSalary - indexUsedZPSiteExceptSalary - strUsedZPSiteExceptSalary.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            LsDataAccess.TDataAccess daInsert = new LsDataAccess.TDataAccess();
            try
            {
                string strProUser = "";
                // getUser becomes CreUser.
                strProUser = getUser;
                sqlValues = "";
                sqlValues = sqlValues + "'" + SqlText(newBackString) + "','" + SqlText(strHopePlace) + "'";
                sqlValues = sqlValues + ",'" + SqlText(strHopeIndustry) + "','" + SqlText(strHopeFunction) + "','" + SqlText(strHopeSalary) + "'";
                // Here sqlValues ends with CreUser; MessageID, ResumeName, subject, Date, marriage
                // and industry code are appended in the insert statement itself.
                sqlValues = sqlValues + "," + strValues + ",'" + SqlText(strProUser) + "'";
                SQLFields = "";
                SQLFields = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                // 26 columns: the 20 covered by sqlValues, then MessageID, A0123, subject, RDate,
                // A0105 and A02031 for the six values added in the statement.
                SQLFields = SQLFields + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105,A02031 ";
                // An empty or unparsable Date throws here, inside the try, and the method returns
                // false.
                Date = System.Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss");
                string inSert = "";
                inSert = "insert into ZPResumeInfo(" + SQLFields + ")values(" + sqlValues + ",'" + SqlText(MessageID) + "','" + SqlText(ResumeName) + "','" + SqlText(subject) + "','" + Date + "'"
                        + ",'" + strMarriage + "','" + SqlText(strIndustryCode) + "')";
                // The batch returns the new row's ID through @@IDentity.
                inSert += "; select @@IDentity";  //sql执行时，此语句返回id.
                object intResult = daInsert.ExecuteScalar(inSert);
                if (intResult != null)
                {
                    // Once the row exists the result is true, whatever happens in the follow-up
                    // writes.
                    result = true;
                    try
                    {
                        string strSQLTemp = "";
                        string strB800 = "";
                        string strB8802 = "";
                        // F2 value from GetF2, cut to 8 characters when longer than 20.
                        strB8802 = myGetInfo.GetF2(getTxt);
                        if (strB8802.Length > 20)
                        {
                            strB8802 = strB8802.Substring(0, 8);
                        }
                        // F1 text: after 工作经验, else after 工作经历, bounded by the next flag other
                        // than 现居住城市, or the tail capped at 800 characters.
                        if (indexGZ > 0)
                        {
                            int Findminindex6 = 1000000;
                            foreach (FlagItem TempFindItem6 in RelationFlag)
                            {
                                if (TempFindItem6.Index > indexGZ && TempFindItem6.Index < Findminindex6 && TempFindItem6.Value != strCurrentLocation)
                                {
                                    Findminindex6 = TempFindItem6.Index;
                                    string strFind = TempFindItem6.Value;
                                }
                            }
                            if (Findminindex6 != 1000000 && Findminindex6 - indexGZ - strGZJL.Length < getTxt.Length)
                            {
                                strB800 = getTxt.Substring(indexGZ + strGZJL.Length, Findminindex6 - indexGZ - strGZJL.Length).Replace("'", "''");
                            }
                            else if (Findminindex6 == 1000000)
                            {
                                strB800 = getTxt.Substring(indexGZ + strGZJL.Length, getTxt.Length - indexGZ - strGZJL.Length).Replace("'", "''");
                                if (strB800.Length > 800)
                                {
                                    strB800 = strB800.Substring(0, 800);
                                }
                            }
                        }
                        else if (indexUsedWorkedExperience > 0)
                        {
                            int Findminindex6 = 1000000;
                            foreach (FlagItem TempFindItem6 in RelationFlag)
                            {
                                if (TempFindItem6.Index > indexUsedWorkedExperience && TempFindItem6.Index < Findminindex6 && TempFindItem6.Value != strCurrentLocation)
                                {
                                    Findminindex6 = TempFindItem6.Index;
                                    string strFind = TempFindItem6.Value;
                                }
                            }
                            if (Findminindex6 != 1000000 && Findminindex6 - indexUsedWorkedExperience - strUsedWorkedExperience.Length < getTxt.Length)
                            {
                                strB800 = getTxt.Substring(indexUsedWorkedExperience + strUsedWorkedExperience.Length, Findminindex6 - indexUsedWorkedExperience - strUsedWorkedExperience.Length).Replace("'", "''");
                            }
                            else if (Findminindex6 == 1000000)
                            {
                                strB800 = getTxt.Substring(indexUsedWorkedExperience + strUsedWorkedExperience.Length, getTxt.Length - indexUsedWorkedExperience - strUsedWorkedExperience.Length).Replace("'", "''");
                                if (strB800.Length > 800)
                                {
                                    strB800 = strB800.Substring(0, 800);
                                }
                            }
                        }
                        string strAddInf = "";
                        strAddInf = "附加信息";
                        int indexAddInf = myGetInfo.GetMatchIndex(strAddInf, getTxt);
                        RelationFlag.Add(new FlagItem(indexAddInf, strAddInf));
                        // The begin-work value is derived only from non-blank work text.
                        if (strB800.Trim() != "")
                        {
                            newBackString = myGetInfo.GetBeginWorkYearForBZ(strB800);
                        }
                        // A0125 is set to the new ID and A0201 to the begin-work value, and F1 is
                        // passed as a parameter; F2 and the ID are concatenated into the
                        // statement.
                        strSQLTemp = "update ZPResumeInfo set A0125='" + intResult.ToString() + "',A0201='" + SqlText(newBackString) + "',F1=@strF2,F2='" + SqlText(strB8802) + "' where ID=" + intResult.ToString();
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSQLTemp);
                        System.Data.SqlClient.SqlParameter MyParameter = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                        MyParameter.Value = strB800.Replace("'", "’");
                        da.ExecuteNonQuery(cmd);
                        // The raw text and the extracted strN, email and phone are stored in
                        // ZPResumeInfo_3, separated by $$$.
                        strSQLTemp = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + intResult.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + strN.Replace("'", "’") + "$$$" + getEmailValue.Replace("'", "’") + "$$$" + strTelephone.Replace("'", "’") + "$$$')";
                        daInsert.ExecuteNonQuery(strSQLTemp);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                else
                {
                    // A null identity means nothing was inserted.
                    result = false;
                }
            }
            catch
            {
                // Failures of the date parse or the insert return false; failures in the follow-up
                // writes were already swallowed above.
                result = false;
            }
            // true here means a row was inserted; a duplicate hit returned true earlier and set
            // SameResume.
            return result;
        }
	}

		#endregion
}
