/*
 * Turns the plain text of one job-site resume into a row of the ZPResumeInfo table, plus related
 * rows in other tables. Each Flag20Info variant works the same way. It records where many Chinese
 * section and field labels sit in the text, and cuts each field from the end of its own label to
 * the nearest later label. Regex patterns cover names, birth dates, phones and emails that have no
 * label. Before inserting, it looks for an existing active resume. After the insert returns the
 * new identity, best-effort updates and child-row inserts add the work text and, in the variants
 * given raw HTML, work history, education history and a source tag.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace PribeTor
{
    /// <summary>
	/// www前程无忧的分析类
	/// </summary>
	public class www51jobcomNew
    {
        #region  变量定义
        /// <summary>
        /// Set to true only by a duplicate hit in one of the Flag20Info variants. Nothing in the
        /// class sets it back to false, so it keeps its value across later calls on the same
        /// instance.
        /// </summary>
        public bool SameResume;
        /// <summary>
        /// ID of the existing active ZPResumeInfo row that matched. It is parsed from the scalar
        /// result of the duplicate query and written together with SameResume, just before the
        /// early return.
        /// </summary>
        public int SameResumeID;
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and maps
        /// null to an empty string. For example, O'Neil becomes O''Neil. Inside a quoted literal,
        /// two quotes read back as one, so the stored value is O'Neil again.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 工作年限
        /// <summary>
        /// Finds how long the person has worked by trying three patterns in order and returning the
        /// first hit. It returns an empty string when none match. The Flag20Info variants call it
        /// only as the last fallback for the work-years field.
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {
            new ClearHtml();
            // Accepts one or two characters drawn from the Chinese numerals 一 to 十 and the digits
            // 0–9. So 十年工作经验, 3年工作经验 and 10年工作经验 all match, and the whole phrase is returned.
            string strYear = Regex.Match(getTxt, "[一二三四五六七八九十0-9]{1,2}年工作经验").Value;
            if (strYear.Trim() == "")
            {
                // Second try: the 工作年限 label, an optional half- or full-width colon, one or two
                // numerals, and an optional 年.
                strYear = Regex.Match(getTxt, "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}").Value;
                if (strYear.Trim() != "")
                {
                    // Only the label and the colons are removed. So 工作年限：5年 gives 5年, and 工作年限3
                    // gives 3.
                    strYear = strYear.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }
                else
                {
                    // Last try returns a whole graduation phrase of the form YYYY年M月毕业. The caller
                    // then stores a graduation date rather than a count of years.
                    strYear = Regex.Match(getTxt, "[0-9]{4}年[0-9]{1,2}月毕业").Value;
                }
            }
            return strYear;
        }
        #endregion

        #region 电话
        /// <summary>
        /// Returns the first run of 11 or 12 ASCII digits anywhere in the text, or an empty string.
        /// Because the quantifier is greedy, a longer run yields its first 12 digits. Any long
        /// number can therefore be returned, not only a phone number.
        /// </summary>
        private string Getphone51job(string getTxt)
        {
            new ClearHtml();
            return Regex.Match(getTxt, "[0-9]{11,12}").Value;
        }

        /// <summary>
        /// Returns an 11-digit number only when it is directly followed by 手机 in half- or
        /// full-width brackets. The number must start with 1 and have a second digit from 3 to 9.
        /// For example, 13000000000（手机） gives 13000000000 once the brackets and label are stripped.
        /// Without a match, the Replace calls run on an empty string and return empty.
        /// </summary>
        private string GetphoneZhaoPin1(string getTxt)
        {
            new ClearHtml();
            string strPhone = Regex.Match(getTxt, "1[3456789]{1}[0-9]{9}[\\(（]{1}手机[\\)）]{1}").Value;
            strPhone = strPhone.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
            return strPhone;
        }
        #endregion

        #region 当前公司和职位
        /// <summary>
        /// Reads two adjacent &lt;strong&gt; elements from raw HTML and returns their texts through
        /// str1 and str2. Flag20Info1 passes its company and job-title variables in that order.
        /// Both refs are left unchanged when the pattern is absent, or when any step throws,
        /// because the exception is swallowed.
        /// </summary>
        public void Get51jobA0206(string sourceHtml, ref string str1, ref string str2)
        {
            try
            {
                // Deleting ordinary spaces, ideographic spaces, U+E5E5, &nbsp; and CR/LF/tab first
                // matters for the pattern below. Two <strong> elements separated only by
                // whitespace in the markup then become directly adjacent, which the pattern
                // requires.
                sourceHtml = Regex.Replace(sourceHtml, " ", "");
                sourceHtml = Regex.Replace(sourceHtml, "\u3000", "");
                sourceHtml = Regex.Replace(sourceHtml, "\uE5E5", "");
                sourceHtml = Regex.Replace(sourceHtml, "&nbsp;", "");
                sourceHtml = Regex.Replace(sourceHtml, "\\r", "");
                sourceHtml = Regex.Replace(sourceHtml, "\\n", "");
                sourceHtml = Regex.Replace(sourceHtml, "\\t", "");
                // Lowercasing lets the lowercase tags in the pattern match uppercase markup. It
                // also lowercases any Latin letters in the returned company and title.
                sourceHtml = sourceHtml.ToLower();
                // Each block must hold 2 to 50 characters drawn from CJK ideographs, ASCII letters
                // and digits, and a small set of punctuation: brackets, slash, hyphen, dot,
                // colons, tilde, the enumeration comma and the full-width comma. Only the first
                // such pair in the page is used.
                string strMatch = Regex.Match(sourceHtml, "<strong>[\\]~:：0-9a-zA-Z\\u4e00-\\u9fa5\\（\\）\\-\\/、.\\(\\)，]{2,50}</strong><strong>[\\]~:：0-9a-zA-Z\\u4e00-\\u9fa5\\（\\）\\-\\/、.\\(\\)，]{2,50}</strong>").Value;
                if (strMatch.Trim() != "")
                {
                    // The first </strong> splits the pair. For
                    // <strong>abc</strong><strong>dev</strong>, iEnd is 11, so str1 gets abc and
                    // str2 gets dev once the tag text is removed. iEnd is always positive on a
                    // match, because the match begins with the 8-character <strong>.
                    int iEnd = strMatch.IndexOf("</strong>");
                    if (iEnd > 0)
                    {
                        str1 = strMatch.Substring(0, iEnd).Replace("</strong>", "").Replace("<strong>", "");
                        str2 = strMatch.Substring(iEnd, strMatch.Length - iEnd).Replace("</strong>", "").Replace("<strong>", "");
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 分析简历
        /// <summary>
        /// Parses one resume text and stores it. Returns true when a row is inserted or a duplicate
        /// is found, and false when the insert returns nothing or any step up to the insert throws.
        /// blSameCV turns the duplicate check on or off. sourceHtml is read only by the second
        /// analyser that runs after the insert.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate, string strA0101, string sourceHtml, bool blSameCV)
        {
            bool flag = false;
            try
            {
                // info supplies the label search (GetMatchIndex) and the specialised extractors
                // used throughout. al collects FlagItem entries, each pairing a label's position
                // with its text. Every field below ends at the nearest entry after its own label,
                // so adding a label to al can shorten other fields.
                GetBaseInfo info = new GetBaseInfo();
                new ClearHtml();
                string strBase = "";
                string strColumn = "";
                ArrayList al = new ArrayList();

                #region 获取标识 存在al中
                // Section headings are located first. A heading that is not found is still added,
                // with its negative index. The boundary searches below accept only indices greater
                // than a non-negative start, so such entries are never chosen as boundaries.
                string strIntent = "求职意向";
                string strSelf = "自我评价";
                string strWork = "工作经验";
                string strProject = "项目经验";
                string strEdu = "教育经历";
                string strCert = "证书";
                string strLang = "语言能力";
                string strIT = "IT技能";
                string strTrain = "培训经历";
                int iWork = -1;
                int iLang = -1;
                // Results of GetMatchIndex are compared with -1 and with 0 in different places.
                // Position 0 therefore counts as found in some checks (>= 0 or != -1) and as
                // missing in the many checks written as > 0.
                int iIntent = info.GetMatchIndex(strIntent, getTxt);
                al.Add(new FlagItem(iIntent, strIntent));
                int iSelf = info.GetMatchIndex(strSelf, getTxt);
                al.Add(new FlagItem(iSelf, strSelf));
                int iProject = info.GetMatchIndex(strProject, getTxt);
                al.Add(new FlagItem(iProject, strProject));
                int iEdu = info.GetMatchIndex(strEdu, getTxt);
                // When 教育经历 is not found, 教育背景 is searched instead, and strEdu keeps whichever
                // text was searched. Only one of the two is added here. Both are added again later
                // as field labels.
                if (iEdu < 0)
                {
                    strEdu = "教育背景";
                    iEdu = info.GetMatchIndex(strEdu, getTxt);
                    al.Add(new FlagItem(iEdu, strEdu));
                }
                else
                {
                    al.Add(new FlagItem(iEdu, strEdu));
                }
                int iCert = info.GetMatchIndex(strCert, getTxt);
                al.Add(new FlagItem(iCert, strCert));
                // When the education heading sits past position 0, 语言能力 is searched only after it.
                // An earlier occurrence therefore does not become a boundary.
                if (iEdu > 0)
                {
                    iLang = getTxt.IndexOf(strLang, iEdu);
                    al.Add(new FlagItem(iLang, strLang));
                }
                else if (iWork > 0)
                {
                    iLang = getTxt.IndexOf(strLang, iWork);
                    al.Add(new FlagItem(iLang, strLang));
                }
                else
                {
                    iLang = info.GetMatchIndex(strLang, getTxt);
                    al.Add(new FlagItem(iLang, strLang));
                }
                // LastIndexOf is used for IT技能, unlike the other headings, so only its final
                // occurrence becomes a boundary.
                int iIT = getTxt.LastIndexOf(strIT);
                al.Add(new FlagItem(iIT, strIT));
                int iTrain = info.GetMatchIndex(strTrain, getTxt);
                al.Add(new FlagItem(iTrain, strTrain));
                // 工作经验 is searched from the job-intent heading onward when that heading sits past
                // position 0. A summary phrase like 3年工作经验 earlier in the text is then not taken
                // as the start of the work section. Otherwise the label search runs over the whole
                // text.
                if (iIntent > 0)
                {
                    iWork = getTxt.IndexOf(strWork, iIntent);
                    al.Add(new FlagItem(iWork, strWork));
                }
                else
                {
                    iWork = info.GetMatchIndex(strWork, getTxt);
                    al.Add(new FlagItem(iWork, strWork));
                }
                #endregion

                #region 获取位置 存在al中
                // Field labels follow, and several repeat text already added: 求职意向, 教育背景, 教育经历,
                // and 期望薪水 twice. 工作经验 is added again below as strExperience. The repeats do no
                // harm, because a boundary search only looks for the smallest index above its
                // start.
                string strName = "姓名";
                string strSex = "性别";
                string strLive = "居住地";
                string strWorkYears = "工作年限";
                string strHuKou = "户口";
                string strSalary = "目前年薪";
                string strAddress = "地址";
                string strPostCode = "邮编";
                string strHomeTel = "家庭电话";
                string strMobile = "手机";
                string strHomePage = "个人主页";
                string strOfficeTel = "公司电话";
                string strIdType = "证件类型";
                string strIdNo = "证件号";
                string strSchool = "毕业学校";
                string strDegree = "学历";
                string strContactTel = "联系电话";
                string strJobType = "工作类型";
                string strEduLevel = "教育程度";
                string strWantJob = "期望职位";
                string strWantSalary = "期望薪水";
                string strWantPlace = "期望工作地点";
                string strWantTrade = "期望行业";
                string strSpecialty = "职业专长";
                string strMailBox = "电子邮箱";
                string strIntent2 = "求职意向";
                string strArrive = "到岗所需时间";
                string strBirth = "出生日期";
                string strExperience = "工作经验";
                string strPolitics = "政治面貌";
                string strNation = "民族";
                string strEduBack = "教育背景";
                string strEduHistory = "教育经历";
                string strEmail = "电子邮件";
                string strSkill = "特长技能";
                string strHopeTrade = "希望行业";
                string strTargetPlace = "目标地点";
                string strWantPay = "期望工资";
                string strTargetFunc = "目标职能";
                string strWantWage = "期望薪金";
                string strTech = "技术特长";
                string strWorkHistory = "工作经历";
                string strCountry = "国籍";
                string strMarriage = "婚姻状况";
                string strMarried = "婚否";
                string strHeight = "身高";
                string strHopeFunc = "希望职能";
                // 期望月薪：, 公司： and 职位： include a full-width colon. They match only the labelled
                // form, and their Length values count the colon, so the cut field starts after it.
                string strMonthPay = "期望月薪：";
                string strEasy = "简历个人信息";
                string strWantSalary2 = "期望薪水";
                string strCompany = "公司：";
                string strPosition = "职位：";
                string strTopDegree = "最高学历";
                // 姓名 and 性别 use plain IndexOf instead of GetMatchIndex, so the first literal
                // occurrence is used. iName is also the start point of the email search further
                // down.
                int iName = getTxt.IndexOf(strName);
                al.Add(new FlagItem(iName, strName));
                int iSex = getTxt.IndexOf(strSex);
                al.Add(new FlagItem(iSex, strSex));
                int iLive = info.GetMatchIndex(strLive, getTxt);
                al.Add(new FlagItem(iLive, strLive));
                int iWorkYears = info.GetMatchIndex(strWorkYears, getTxt);
                al.Add(new FlagItem(iWorkYears, strWorkYears));
                int iHuKou = info.GetMatchIndex(strHuKou, getTxt);
                al.Add(new FlagItem(iHuKou, strHuKou));
                int iSalary = info.GetMatchIndex(strSalary, getTxt);
                al.Add(new FlagItem(iSalary, strSalary));
                int iAddress = info.GetMatchIndex(strAddress, getTxt);
                al.Add(new FlagItem(iAddress, strAddress));
                int iPostCode = info.GetMatchIndex(strPostCode, getTxt);
                al.Add(new FlagItem(iPostCode, strPostCode));
                int iMobile = info.GetMatchIndex(strMobile, getTxt);
                al.Add(new FlagItem(iMobile, strMobile));
                int iHomeTel = info.GetMatchIndex(strHomeTel, getTxt);
                al.Add(new FlagItem(iHomeTel, strHomeTel));
                int iHomePage = info.GetMatchIndex(strHomePage, getTxt);
                al.Add(new FlagItem(iHomePage, strHomePage));
                int iOfficeTel = info.GetMatchIndex(strOfficeTel, getTxt);
                al.Add(new FlagItem(iOfficeTel, strOfficeTel));
                int iIdType = info.GetMatchIndex(strIdType, getTxt);
                al.Add(new FlagItem(iIdType, strIdType));
                int iIdNo = info.GetMatchIndex(strIdNo, getTxt);
                al.Add(new FlagItem(iIdNo, strIdNo));
                int iSchool = info.GetMatchIndex(strSchool, getTxt);
                al.Add(new FlagItem(iSchool, strSchool));
                int iDegree = info.GetMatchIndex(strDegree, getTxt);
                al.Add(new FlagItem(iDegree, strDegree));
                int iContactTel = info.GetMatchIndex(strContactTel, getTxt);
                al.Add(new FlagItem(iContactTel, strContactTel));
                int iJobType = info.GetMatchIndex(strJobType, getTxt);
                al.Add(new FlagItem(iJobType, strJobType));
                int iEduLevel = info.GetMatchIndex(strEduLevel, getTxt);
                al.Add(new FlagItem(iEduLevel, strEduLevel));
                int iWantJob = info.GetMatchIndex(strWantJob, getTxt);
                al.Add(new FlagItem(iWantJob, strWantJob));
                int iWantSalary = info.GetMatchIndex(strWantSalary, getTxt);
                al.Add(new FlagItem(iWantSalary, strWantSalary));
                int iWantPlace = info.GetMatchIndex(strWantPlace, getTxt);
                al.Add(new FlagItem(iWantPlace, strWantPlace));
                int iWantTrade = info.GetMatchIndex(strWantTrade, getTxt);
                al.Add(new FlagItem(iWantTrade, strWantTrade));
                int iSpecialty = info.GetMatchIndex(strSpecialty, getTxt);
                al.Add(new FlagItem(iSpecialty, strSpecialty));
                int iMailBox = info.GetMatchIndex(strMailBox, getTxt);
                al.Add(new FlagItem(iMailBox, strMailBox));
                int iIntent2 = info.GetMatchIndex(strIntent2, getTxt);
                al.Add(new FlagItem(iIntent2, strIntent2));
                int iArrive = info.GetMatchIndex(strArrive, getTxt);
                al.Add(new FlagItem(iArrive, strArrive));
                int iBirth = info.GetMatchIndex(strBirth, getTxt);
                al.Add(new FlagItem(iBirth, strBirth));
                int iPolitics = info.GetMatchIndex(strPolitics, getTxt);
                al.Add(new FlagItem(iPolitics, strPolitics));
                int iNation = info.GetMatchIndex(strNation, getTxt);
                al.Add(new FlagItem(iNation, strNation));
                int iEduBack = info.GetMatchIndex(strEduBack, getTxt);
                al.Add(new FlagItem(iEduBack, strEduBack));
                int iEduHistory = info.GetMatchIndex(strEduHistory, getTxt);
                al.Add(new FlagItem(iEduHistory, strEduHistory));
                int iEmail = info.GetMatchIndex(strEmail, getTxt);
                al.Add(new FlagItem(iEmail, strEmail));
                int iSkill = info.GetMatchIndex(strSkill, getTxt);
                al.Add(new FlagItem(iSkill, strSkill));
                int iHopeTrade = info.GetMatchIndex(strHopeTrade, getTxt);
                al.Add(new FlagItem(iHopeTrade, strHopeTrade));
                int iTargetPlace = info.GetMatchIndex(strTargetPlace, getTxt);
                al.Add(new FlagItem(iTargetPlace, strTargetPlace));
                int iWantPay = info.GetMatchIndex(strWantPay, getTxt);
                al.Add(new FlagItem(iWantPay, strWantPay));
                int iTargetFunc = info.GetMatchIndex(strTargetFunc, getTxt);
                al.Add(new FlagItem(iTargetFunc, strTargetFunc));
                int iWantWage = info.GetMatchIndex(strWantWage, getTxt);
                al.Add(new FlagItem(iWantWage, strWantWage));
                int iTech = info.GetMatchIndex(strTech, getTxt);
                al.Add(new FlagItem(iTech, strTech));
                int iWorkHistory = info.GetMatchIndex(strWorkHistory, getTxt);
                al.Add(new FlagItem(iWorkHistory, strWorkHistory));
                int iCountry = info.GetMatchIndex(strCountry, getTxt);
                al.Add(new FlagItem(iCountry, strCountry));
                int iMarriage = info.GetMatchIndex(strMarriage, getTxt);
                al.Add(new FlagItem(iMarriage, strMarriage));
                int iMarried = info.GetMatchIndex(strMarried, getTxt);
                al.Add(new FlagItem(iMarried, strMarried));
                int iHeight = info.GetMatchIndex(strHeight, getTxt);
                al.Add(new FlagItem(iHeight, strHeight));
                int iHopeFunc = info.GetMatchIndex(strHopeFunc, getTxt);
                al.Add(new FlagItem(iHopeFunc, strHopeFunc));
                int iMonthPay = info.GetMatchIndex(strMonthPay, getTxt);
                al.Add(new FlagItem(iMonthPay, strMonthPay));
                int iEasy = info.GetMatchIndex(strEasy, getTxt);
                al.Add(new FlagItem(iEasy, strEasy));
                int iWantSalary2 = info.GetMatchIndex(strWantSalary2, getTxt);
                al.Add(new FlagItem(iWantSalary2, strWantSalary2));
                int iCompany = info.GetMatchIndex(strCompany, getTxt);
                al.Add(new FlagItem(iCompany, strCompany));
                int iPosition = info.GetMatchIndex(strPosition, getTxt);
                al.Add(new FlagItem(iPosition, strPosition));
                int iTopDegree = info.GetMatchIndex(strTopDegree, getTxt);
                al.Add(new FlagItem(iTopDegree, strTopDegree));
                #endregion

                #region 取工作经验为几年以上
                // The experience label is searched after the job-intent label when that label sits
                // past position 0. Otherwise its last occurrence is used. The entry only serves as
                // a boundary for other fields.
                int iExperience = -1;
                if (iIntent2 > 0)
                {
                    iExperience = getTxt.IndexOf(strExperience, iIntent2);
                    al.Add(new FlagItem(iExperience, strExperience));
                }
                else
                {
                    iExperience = getTxt.LastIndexOf(strExperience);
                    al.Add(new FlagItem(iExperience, strExperience));
                }
                #endregion

                #region 取性别
                // Sex comes from where 男 and 女 appear. A lone character past position 0 wins. When
                // both appear, the earlier one wins: 男 at 40 and 女 at 120 gives 男. Otherwise the
                // honorifics 先生 and 小姐 are tried. A character found only at index 0 falls through
                // to them, and getSex stays empty if neither honorific appears.
                string strMan = "男";
                string strWoman = "女";
                int iMan = info.GetMatchIndex(strMan, getTxt);
                int iWoman = info.GetMatchIndex(strWoman, getTxt);
                string getSex = "";
                if (iMan > 0 && iWoman == -1)
                {
                    getSex = strMan;
                    iSex = iMan - strSex.Length;
                }
                else if (iWoman > 0 && iMan == -1)
                {
                    getSex = strWoman;
                    iSex = iWoman - strSex.Length;
                }
                else if (iMan != -1 && iWoman != -1 && iMan < iWoman)
                {
                    getSex = "男";
                }
                else if (iMan != -1 && iWoman != -1 && iWoman < iMan)
                {
                    getSex = "女";
                }
                else if (info.GetMatchIndex("先生", getTxt) > 0)
                {
                    getSex = "男";
                }
                else if (info.GetMatchIndex("小姐", getTxt) > 0)
                {
                    getSex = "女";
                }
                #endregion

                #region 取姓名
                // The first name source is the text between 姓名 and the nearest later label, with
                // colons removed. iNext starts at the 1000000 sentinel. If no later label exists,
                // the computed length is close to a million, the length guard fails for any normal
                // text, and empName stays empty.
                string empName = "";
                if (iName >= 0)
                {
                    int iNext = 1000000;
                    string strNext = "";
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iName && item.Index < iNext)
                        {
                            iNext = item.Index;
                            strNext = item.Value;
                        }
                    }
                    // Worked example: in 姓名：甲乙性别：男, 姓名 is at 0 and 性别 at 5. The cut starts at 2
                    // with length 5 − 0 − 2 = 3, giving ：甲乙, which becomes 甲乙 after colon removal.
                    if (getTxt.Length > iNext - iName - strName.Length)
                    {
                        empName = getTxt.Substring(iName + strName.Length, iNext - iName - strName.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value longer than three characters is cut to three, unless the next label
                    // is 性别. When the next label is 性别 and the value runs past 30 characters, the
                    // pattern 姓名[：]X性别[：][男女], with X two or three ideographs, is used instead. A
                    // value of 4 to 30 characters before 性别 is kept whole.
                    if (empName.Length > 3 && strNext != "性别")
                    {
                        empName = empName.Substring(0, 3);
                    }
                    else if (strNext == "性别" && empName.Length > 30)
                    {
                        empName = Regex.Match(getTxt, "姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}").Value;
                        if (empName.Trim() != "")
                        {
                            empName = empName.Substring(0, empName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                // Fallback: the text between 简历个人信息 and 工作年限. The constant 6 is the length of
                // 简历个人信息. With that label at 10 and 工作年限 at 19, the name is the three characters
                // at positions 16 to 18. A result over 20 characters is cut to three.
                if (empName.Trim() == "" && iEasy > 0 && iWorkYears > 0 && iWorkYears > iEasy + 6)
                {
                    empName = getTxt.Substring(iEasy + 6, iWorkYears - 6 - iEasy);
                    if (empName.Length > 20)
                    {
                        empName = empName.Substring(0, 3);
                    }
                }
                // Summary-line patterns shaped like <name and years>工作经验|男| come next. The
                // bracketed sex class also accepts commas. The first three characters are taken.
                // Two are used instead only when getSubject contains the two-character prefix but
                // not the three-character one.
                if (empName.Trim() == "")
                {
                    string strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|").Value;
                    if (strMatch.Trim() != "" && strMatch.Length > 5)
                    {
                        empName = strMatch.Substring(0, 3);
                        if (getSubject.IndexOf(empName) < 0)
                        {
                            empName = strMatch.Substring(0, 2);
                            if (getSubject.IndexOf(empName) < 0)
                            {
                                empName = strMatch.Substring(0, 3);
                            }
                        }
                    }
                    else
                    {
                        // Second summary shape: 9 or 10 characters, which may include commas and
                        // full-width colons, before 工作经验|. The same choice between three and two
                        // characters is made against getSubject.
                        strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|").Value;
                        if (strMatch.Trim() != "" && strMatch.Length > 5)
                        {
                            empName = strMatch.Substring(0, 3);
                            if (getSubject.IndexOf(empName) < 0)
                            {
                                empName = strMatch.Substring(0, 2);
                                if (getSubject.IndexOf(empName) < 0)
                                {
                                    empName = strMatch.Substring(0, 3);
                                }
                            }
                        }
                        else
                        {
                            // Third shape: two or three ideographs between 简历个人信息 and 工作年限：, with
                            // both labels removed. If that is also empty, a graduate line
                            // <name>应届毕业生|男| is tried, with the same subject check.
                            empName = Regex.Match(getTxt, "简历个人信息[\\u4e00-\\u9fa5]{2,3}工作年限：").Value;
                            if (empName.Trim() != "")
                            {
                                empName = empName.Replace("简历个人信息", "").Replace("工作年限：", "");
                            }
                            if (empName.Trim() == "")
                            {
                                strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|").Value;
                                if (strMatch.Trim() != "" && strMatch.Length > 5)
                                {
                                    empName = strMatch.Substring(0, 3);
                                    if (getSubject.IndexOf(empName) < 0)
                                    {
                                        empName = strMatch.Substring(0, 2);
                                        if (getSubject.IndexOf(empName) < 0)
                                        {
                                            empName = strMatch.Substring(0, 3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Name directly before a year range such as 3-5年工作经验|. Only the first two
                // ideographs are kept, so a three-character name is shortened here. The length
                // test always passes on a match, whose minimum is 2 + 1 + 1 + 1 + 5 + 1 = 11
                // characters.
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|").Value;
                    if (empName.Trim().Length > 4)
                    {
                        empName = empName.Substring(0, 2);
                    }
                }
                // Name before a 标签： tag followed by a year range and sex. For example,
                // 甲乙标签：3-5年工作经验|女| gives 甲乙. The previous pattern skips this text, because the
                // full-width colon before the digits is outside the ideograph range.
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}标签：[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|").Value;
                    if (empName.Trim() != "" && empName.Length > 5)
                    {
                        int iTag = empName.IndexOf("标签：");
                        empName = empName.Substring(0, iTag);
                    }
                }
                // Last name fallback: two or three ideographs directly before (ID:<5 to 20
                // digits>), with the ID part removed.
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}\\(ID:[0-9]{5,20}\\)").Value;
                    if (empName.Trim() != "")
                    {
                        empName = Regex.Replace(empName, "\\(ID:[0-9]{5,20}\\)", "");
                    }
                }
                #endregion

                #region 取出生日期
                // getYear stays empty and fills column A0125 in the insert. The update after the
                // insert sets that column to the new row's ID.
                string getYear = "";
                // First birth source is the summary line 工作经验|男|28岁（YYYY年M月D日. Everything after
                // the full-width bracket is kept, giving YYYY年M月D日. On a match the bracket index
                // is always positive, so the test only separates a match from no match.
                string getBirth = Regex.Match(getTxt, "工作经验\\|[男,女]+\\|[0-9]{2}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日").Value;
                int iBracket = getBirth.IndexOf("（");
                if (iBracket > 0)
                {
                    getBirth = getBirth.Substring(iBracket + 1, getBirth.Length - iBracket - 1);
                }
                else
                {
                    // The same summary line without the day, giving YYYY年M月.
                    getBirth = Regex.Match(getTxt, "工作经验\\|[男,女]+\\|[0-9]{2}岁（[0-9]{4}年[0-9]{1,2}月").Value;
                    iBracket = getBirth.IndexOf("（");
                    if (iBracket > 0)
                    {
                        getBirth = getBirth.Substring(iBracket + 1, getBirth.Length - iBracket - 1);
                    }
                }
                // If neither summary form is present, the value between 出生日期 and the next label is
                // used when that label sits past position 0. Otherwise info.getBirthForOther
                // searches the whole text.
                if (getBirth == "")
                {
                    if (iBirth > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem item in al)
                        {
                            if (item.Index > iBirth && item.Index < iNext)
                            {
                                iNext = item.Index;
                            }
                        }
                        if (getTxt.Length > iNext - iBirth - strBirth.Length)
                        {
                            getBirth = getTxt.Substring(iBirth + strBirth.Length, iNext - iBirth - strBirth.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        getBirth = info.getBirthForOther(getTxt);
                    }
                }
                // A value over 20 characters is reduced to its first 10.
                if (getBirth.Length > 20)
                {
                    getBirth = getBirth.Substring(0, 10);
                }
                // Age-only fallbacks. |28岁| becomes the current year minus 28, so getBirth holds
                // only a four-digit year. Failing that, |28岁(YYYY keeps the four digits after the
                // half-width bracket. Both patterns require exactly two age digits, so int.Parse
                // gets a value from 00 to 99.
                if (getBirth.Trim() == "")
                {
                    try
                    {
                        getBirth = Regex.Match(getTxt, "\\|[0-9]{2}岁\\|").Value;
                        if (getBirth.Trim() != "")
                        {
                            int iAge = int.Parse(getBirth.Trim().Replace("|", "").Replace("岁", ""));
                            getBirth = Convert.ToString(DateTime.Now.Year - iAge);
                        }
                        if (getBirth.Trim() == "")
                        {
                            try
                            {
                                getBirth = Regex.Match(getTxt, "\\|[0-9]{2}岁\\([0-9]{4}").Value;
                                if (getBirth.Trim() != "")
                                {
                                    getBirth = getBirth.Substring(getBirth.Length - 4, 4);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion

                #region 取邮箱
                // The email search starts at 姓名 when that label sits past position 0, so an
                // address that appears before it is not considered. Otherwise the whole text is
                // searched.
                string getEmail = "";
                if (iName > 0)
                {
                    getEmail = info.getEmail(getTxt.Substring(iName, getTxt.Length - iName));
                }
                else
                {
                    getEmail = info.getEmail(getTxt);
                }
                if (getEmail != "")
                {
                    getEmail = getEmail.ToLower();
                    if (getEmail.IndexOf("电子邮件") >= 0)
                    {
                        int iPos = getEmail.IndexOf("电子邮件");
                        getEmail = getEmail.Substring(iPos + 4, getEmail.Length - iPos - 4);
                    }
                    else if (getEmail.IndexOf("email") >= 0)
                    {
                        int iPos = getEmail.IndexOf("email");
                        getEmail = getEmail.Substring(iPos + 5, getEmail.Length - iPos - 5);
                    }
                    else if (getEmail.IndexOf("e-mail") >= 0)
                    {
                        int iPos = getEmail.IndexOf("e-mail");
                        getEmail = getEmail.Substring(iPos + 6, getEmail.Length - iPos - 6);
                    }
                }
                #endregion

                #region 判断重复
                // Runs only when blSameCV is true, using the strongest key available. That is the
                // email alone, else name, sex and birth together, else the subject plus whichever
                // of those three are non-empty. Rows whose active column is NULL count as active
                // through isnull(active,1)=1. A non-null result is parsed as the existing ID, and
                // the method returns true without inserting.
                LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
                if (blSameCV)
                {
                    if (getEmail.Trim() != "")
                    {
                        string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmail.Replace("'", "''") + "'";
                        object oSame = td.ExecuteScalar(sqlSame);
                        if (oSame != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(oSame.ToString());
                            return true;
                        }
                    }
                    else if (empName.Trim() != "" && getSex.Trim() != "" && getBirth.Trim() != "")
                    {
                        string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(empName) + "' and A0102='" + SqlText(getSex) + "' and A0103='" + SqlText(getBirth) + "'";
                        object oSame = td.ExecuteScalar(sqlSame);
                        if (oSame != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(oSame.ToString());
                            return true;
                        }
                    }
                    else
                    {
                        // This last form always includes the subject. Two resumes with the same
                        // subject and no other known field therefore count as the same resume.
                        string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(getSubject) + "' ";
                        if (empName != "")
                        {
                            sqlSame = sqlSame + " and A0101='" + SqlText(empName) + "'";
                        }
                        if (getSex != "")
                        {
                            sqlSame = sqlSame + " and A0102='" + SqlText(getSex) + "'";
                        }
                        if (getBirth != "")
                        {
                            sqlSame = sqlSame + " and A0103='" + SqlText(getBirth) + "'";
                        }
                        object oSame = td.ExecuteScalar(sqlSame);
                        if (oSame != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(oSame.ToString());
                            return true;
                        }
                    }
                }
                #endregion

                #region 取个人信息
                // Residence text runs to the next label other than 地址. In 居住地址, 地址 starts two
                // characters after 居住地, inside the label, and using it would give a length of −1.
                // A value longer than three characters is then cut to its first two, so 上海市浦东
                // becomes 上海.
                string getLive = "";
                if (iLive > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iLive && item.Index < iNext && item.Value != "地址")
                        {
                            iNext = item.Index;
                        }
                    }
                    if (getTxt.Length > iNext - iLive - strLive.Length)
                    {
                        getLive = getTxt.Substring(iLive + strLive.Length, iNext - iLive - strLive.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (getLive.Length > 3)
                {
                    getLive = getLive.Substring(0, 2);
                }
                // Marital status is a plain search. 未婚 wins when both words appear, and a match at
                // position 0 is ignored because the test is > 0.
                string getMarry = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    getMarry = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    getMarry = "已婚";
                }
                // Work years is the value between 工作年限 and the next label. It is skipped when no
                // later label exists, and cut to 9 characters when longer than 10.
                string getNowjob = "";
                if (iWorkYears > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWorkYears && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getNowjob = getTxt.Substring(iWorkYears + strWorkYears.Length, iNext - iWorkYears - strWorkYears.Length).Replace("：", "").Replace(":", "");
                    }
                    if (getNowjob.Length > 10)
                    {
                        getNowjob = getNowjob.Substring(0, 9);
                    }
                }
                // Keyword fallback; the first phrase in list order that occurs anywhere wins.
                // Longer phrases come before their prefixes (一年以上, then 一年半, then 一年), so a text
                // saying 一年以上 is stored as 一年以上, not as 一年.
                if (getNowjob.Trim() == "")
                {
                    string[] values = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上",
                        "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年以上", "2年以上", "3年以上" };
                    foreach (string strValue in values)
                    {
                        if (info.GetMatchIndex(strValue, getTxt) > 0)
                        {
                            getNowjob = strValue.Trim();
                            break;
                        }
                    }
                }
                // Last resort is GetnianxianJob, which can return a graduation phrase instead of a
                // number of years.
                if (getNowjob.Trim() == "")
                {
                    getNowjob = GetnianxianJob(getTxt);
                }

                // Current annual salary is the text between 目前年薪 and the next label, cut to nine
                // characters. When no label follows, the guard compares a length near one million
                // with the text length, so nothing is cut and getSalary stays empty.
                string getSalary = "";
                if (iSalary > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iSalary && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iSalary - strSalary.Length < getTxt.Length)
                    {
                        getSalary = getTxt.Substring(iSalary + strSalary.Length, iNext - iSalary - strSalary.Length).Replace("：", "").Replace(":", "");
                        if (getSalary.Length > 9)
                        {
                            getSalary = getSalary.Substring(0, 9);
                        }
                    }
                }
                // Education text, from 教育背景 or else 教育经历, becomes column A0110. With a later
                // label, it is the text up to that label with colons removed. With none, it is the
                // rest of the text, quotes doubled and capped at 400 characters.
                string studyJobName = "";
                if (iEduBack > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iEduBack && item.Index < iNext && item.Value != "专业" && item.Value != "毕业院校")
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iEduBack - strEduBack.Length < getTxt.Length)
                    {
                        studyJobName = getTxt.Substring(iEduBack + strEduBack.Length, iNext - iEduBack - strEduBack.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        studyJobName = getTxt.Substring(iEduBack + strEduBack.Length, getTxt.Length - iEduBack - strEduBack.Length).Replace("'", "''");
                        if (studyJobName.Length > 400)
                        {
                            studyJobName = studyJobName.Substring(0, 400);
                        }
                    }
                }
                else if (iEduHistory > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iEduHistory && item.Index < iNext && item.Value != "专业")
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iEduHistory - strEduHistory.Length < getTxt.Length)
                    {
                        studyJobName = getTxt.Substring(iEduHistory + strEduHistory.Length, iNext - iEduHistory - strEduHistory.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        studyJobName = getTxt.Substring(iEduHistory + strEduHistory.Length, getTxt.Length - iEduHistory - strEduHistory.Length).Replace("'", "''");
                        if (studyJobName.Length > 400)
                        {
                            studyJobName = studyJobName.Substring(0, 400);
                        }
                    }
                }
                // Quotes are doubled here on every path, because studyJobName goes into the insert
                // without SqlText.
                studyJobName = studyJobName.Replace("'", "''");
                // The education level is taken from the education text when there is any. An empty
                // result, or 未填写 from that attempt, leads to a second try on the whole resume.
                string getXueLiWgx = "";
                if (studyJobName.Trim() != "")
                {
                    getXueLiWgx = info.getXueLiWgx2(studyJobName);
                }
                if (getXueLiWgx == "" || getXueLiWgx == "未填写")
                {
                    getXueLiWgx = info.getXueLiWgx2(getTxt);
                }

                // Phone priority: a mobile tagged (手机), then the first 11–12 digit run, then the
                // text after the 手机 label. empId2 stays empty and fills A0116. strA0112 holds the
                // current local time and, by its position in the insert, goes into column A0117.
                string getPhone = "";
                string empId2 = "";
                string strA0112 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                getPhone = GetphoneZhaoPin1(getTxt);
                if (getPhone.Trim() == "")
                {
                    getPhone = Getphone51job(getTxt);
                }
                if (iMobile > 0 && getPhone.Trim() == "")
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iMobile && item.Index < iNext && item.Value != "电话")
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iMobile - strMobile.Length < getTxt.Length)
                    {
                        getPhone = getTxt.Substring(iMobile + strMobile.Length, iNext - iMobile - strMobile.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        getPhone = getTxt.Substring(iMobile + strMobile.Length, getTxt.Length - iMobile - strMobile.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The replacement deletes every character outside U+0000–U+00FF and every ASCII
                // letter, keeping digits, punctuation and spaces. So Tel:130-0000-0000 becomes
                // :130-0000-0000. A result over 20 characters is then cut to 18.
                getPhone = Regex.Replace(getPhone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                if (getPhone.Length > 20)
                {
                    getPhone = getPhone.Substring(0, 18);
                }

                // Household registration is the text between 户口 and the next label. It is skipped
                // when no later label exists, and reduced to its first three characters when
                // longer than 50.
                string getHuKou = "";
                if (iHuKou > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iHuKou && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getHuKou = getTxt.Substring(iHuKou + strHuKou.Length, iNext - iHuKou - strHuKou.Length).Replace("：", "").Replace(":", "");
                    }
                    if (getHuKou.Length > 50)
                    {
                        getHuKou = getHuKou.Substring(0, 3);
                    }
                }
                #endregion

                #region 获取的值链接
                // strBase holds 14 quoted values in the order of columns A0101 to A0124 in the
                // insert below. The order is name, sex, birth, residence, salary, education text,
                // email, empId2, timestamp, phone, work years, household registration, getYear and
                // education level. Moving a value here needs the same move in the column list.
                strBase = "'" + SqlText(empName) + "','" + SqlText(getSex) + "','" + SqlText(getBirth) + "','" + SqlText(getLive) + "','" + SqlText(getSalary) + "'";
                strBase = strBase + ",'" + studyJobName + "','" + SqlText(getEmail) + "','" + empId2 + "','" + strA0112 + "','" + SqlText(getPhone) + "'";
                strBase = strBase + ",'" + SqlText(getNowjob) + "','" + SqlText(getHuKou) + "','" + getYear + "','" + SqlText(getXueLiWgx) + "'";
                #endregion

                #region 其他信息截取
                // getBeginYear stays empty for the insert and is worked out from the work text
                // afterwards. 寻求职位 is used as the target-function label when 目标职能 is missing. Both
                // labels are four characters, so the cut below still starts right after the label.
                // 寻求职位 is not added to al, so it never ends another field.
                string getBeginYear = "";
                if (iTargetFunc < 0)
                {
                    iTargetFunc = info.GetMatchIndex("寻求职位", getTxt);
                }
                // Trade, place, pay and function come from the primary labels 希望行业, 目标地点, 期望工资 and
                // 目标职能. The secondary labels 期望行业, 期望工作地点, 期望薪水 or 期望薪金, and 期望职位 are used only
                // when the primary index is negative. A primary label at position 0 therefore
                // yields neither.
                string getTrade = "";
                string getPlace = "";
                string getPay = "";
                string getFunc = "";
                if (iHopeTrade > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iHopeTrade && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getTrade = getTxt.Substring(iHopeTrade + strHopeTrade.Length, iNext - iHopeTrade - strHopeTrade.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iTargetPlace > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iTargetPlace && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getPlace = getTxt.Substring(iTargetPlace + strTargetPlace.Length, iNext - iTargetPlace - strTargetPlace.Length).Replace("：", "").Replace(":", "");
                        if (getPlace.Length > 10)
                        {
                            getPlace = getPlace.Substring(0, 10);
                        }
                    }
                }
                if (iWantPay > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantPay && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    // Pay is cut only when a later label exists and leaves a positive length.
                    if (iNext != 1000000 && iNext - iWantPay - strWantPay.Length > 0)
                    {
                        getPay = getTxt.Substring(iWantPay + strWantPay.Length, iNext - iWantPay - strWantPay.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iTargetFunc > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iTargetFunc && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    // The function text needs a positive length shorter than the text, which also
                    // rules out the sentinel case.
                    if (iNext - iTargetFunc - strTargetFunc.Length > 0 && iNext - iTargetFunc - strTargetFunc.Length < getTxt.Length)
                    {
                        getFunc = getTxt.Substring(iTargetFunc + strTargetFunc.Length, iNext - iTargetFunc - strTargetFunc.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iHopeTrade < 0 && iWantTrade > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantTrade && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iWantTrade - strWantTrade.Length > 0)
                    {
                        getTrade = getTxt.Substring(iWantTrade + strWantTrade.Length, iNext - iWantTrade - strWantTrade.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iTargetPlace < 0 && iWantPlace > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantPlace && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iWantPlace - strWantPlace.Length > 0 && iNext - iWantPlace - strWantPlace.Length < getTxt.Length)
                    {
                        getPlace = getTxt.Substring(iWantPlace + strWantPlace.Length, iNext - iWantPlace - strWantPlace.Length).Replace("：", "").Replace(":", "");
                        if (getPlace.Length > 10)
                        {
                            getPlace = getPlace.Substring(0, 10);
                        }
                    }
                }
                // Among the pay fallbacks, 期望薪水 is tried before 期望薪金. Only one of them runs.
                if (iWantPay < 0)
                {
                    if (iWantSalary > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem item in al)
                        {
                            if (item.Index > iWantSalary && item.Index < iNext)
                            {
                                iNext = item.Index;
                            }
                        }
                        if (iNext - iWantSalary - strWantSalary.Length > 0 && iNext - iWantSalary - strWantSalary.Length < getTxt.Length)
                        {
                            getPay = getTxt.Substring(iWantSalary + strWantSalary.Length, iNext - iWantSalary - strWantSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iWantWage > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem item in al)
                        {
                            if (item.Index > iWantWage && item.Index < iNext)
                            {
                                iNext = item.Index;
                            }
                        }
                        if (iNext - iWantWage - strWantWage.Length > 0 && iNext - iWantWage - strWantWage.Length < getTxt.Length)
                        {
                            getPay = getTxt.Substring(iWantWage + strWantWage.Length, iNext - iWantWage - strWantWage.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (iTargetFunc < 0 && iWantJob > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantJob && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getFunc = getTxt.Substring(iWantJob + strWantJob.Length, iNext - iWantJob - strWantJob.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // strF4 is empty at insert time and filled by the update after it. The job title
                // is read only when both 职位： and 最高学历 were found. When no later label exists, it
                // is the 11 characters after 职位：, and a text ending sooner throws into the outer
                // catch, which returns false.
                string strF4 = "";
                string getJobName = "";
                if (iPosition > 0 && iTopDegree > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iPosition && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext == 1000000 || iNext - iPosition - strPosition.Length > getTxt.Length)
                    {
                        getJobName = getTxt.Substring(iPosition + strPosition.Length, 11).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        getJobName = getTxt.Substring(iPosition + strPosition.Length, iNext - iPosition - strPosition.Length).Replace("：", "").Replace(":", "");
                    }
                }
                #endregion

                #region 向表中插入数据
                // dataAccess runs the insert and the archive insert, and td, created earlier, runs
                // the other statements. The insert is a single batch ending in select @@IDentity,
                // so its scalar result is the new row ID.
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                try
                {
                    string strUser = getUser;
                    // An empty getDate means now. Otherwise it is parsed with Convert.ToDateTime
                    // and reformatted; a date it cannot parse throws into the catch below, giving
                    // false with nothing inserted.
                    if (getDate == "")
                    {
                        getDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        getDate = Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // The first five values fill A0201 to A0205: begin year, place, trade,
                    // function and pay. strBase follows. Then user, subject, date, marital status,
                    // strF4 and job title fill CreUser, subject, RDate, A0105, F4 and A0206.
                    strColumn = "'" + SqlText(getBeginYear) + "','" + SqlText(getPlace) + "'";
                    strColumn = strColumn + ",'" + SqlText(getTrade) + "','" + SqlText(getFunc) + "','" + SqlText(getPay) + "'";
                    strColumn = strColumn + "," + strBase + ",'" + SqlText(strUser) + "','" + SqlText(getSubject) + "','" + getDate + "','" + getMarry + "','" + SqlText(strF4) + "','" + SqlText(getJobName) + "' ";

                    string strins = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strins += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206";
                    strins = "insert into ZPResumeInfo(" + strins + ")values(" + strColumn + ")";
                    strins += "; select @@IDentity";
                    object rid = dataAccess.ExecuteScalar(strins);
                    // From here flag is true. Each later step sits in its own try with an empty
                    // catch, so a failed update or child insert leaves the inserted row in place
                    // and the method still returns true.
                    if (rid != null)
                    {
                        flag = true;
                        try
                        {
                            string strWorkText = "";
                            // GetF2's result goes into F2, shortened to eight characters when
                            // longer than twenty.
                            string strF = info.GetF2(getTxt);
                            if (strF.Length > 20)
                            {
                                strF = strF.Substring(0, 8);
                            }
                            // The work section is cut from 工作经验, or else 工作经历, to the next label
                            // other than 居住地, with quotes doubled. When no later label exists, it
                            // is the rest of the text, capped at 800 characters.
                            if (iWork > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem item in al)
                                {
                                    if (item.Index > iWork && item.Index < iNext && item.Value != strLive)
                                    {
                                        iNext = item.Index;
                                    }
                                }
                                if (iNext != 1000000 && iNext - iWork - strWork.Length < getTxt.Length)
                                {
                                    strWorkText = getTxt.Substring(iWork + strWork.Length, iNext - iWork - strWork.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strWorkText = getTxt.Substring(iWork + strWork.Length, getTxt.Length - iWork - strWork.Length).Replace("'", "''");
                                    if (strWorkText.Length > 800)
                                    {
                                        strWorkText = strWorkText.Substring(0, 800);
                                    }
                                }
                            }
                            else if (iWorkHistory > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem item in al)
                                {
                                    if (item.Index > iWorkHistory && item.Index < iNext && item.Value != strLive)
                                    {
                                        iNext = item.Index;
                                    }
                                }
                                if (iNext != 1000000 && iNext - iWorkHistory - strWorkHistory.Length < getTxt.Length)
                                {
                                    strWorkText = getTxt.Substring(iWorkHistory + strWorkHistory.Length, iNext - iWorkHistory - strWorkHistory.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strWorkText = getTxt.Substring(iWorkHistory + strWorkHistory.Length, getTxt.Length - iWorkHistory - strWorkHistory.Length).Replace("'", "''");
                                    if (strWorkText.Length > 800)
                                    {
                                        strWorkText = strWorkText.Substring(0, 800);
                                    }
                                }
                            }
                            string strOther = "附加信息";
                            int iOther = info.GetMatchIndex(strOther, getTxt);
                            al.Add(new FlagItem(iOther, strOther));
                            if (strWorkText.Trim() != "")
                            {
                                // The begin-work year and F4 come from the work text only. With no
                                // work text both stay empty, and the update writes empty strings.
                                getBeginYear = info.GetBeginWorkYearForBZ(strWorkText);
                                strF4 = info.GetF4(strWorkText);
                            }
                            // The update fills F4, sets A0125 to the row's own ID, and writes the
                            // begin year and F2. The work text goes into F1 through the text
                            // parameter @strF2, with straight single quotes changed to ’.
                            string strUpdate = "update ZPResumeInfo set F4='" + strF4.Replace("'", "''") + "',A0125='" + rid.ToString() +
                                "',A0201='" + SqlText(getBeginYear) + "',F1=@strF2,F2='" + SqlText(strF) + "' where ID=" + rid.ToString();
                            SqlCommand inSQL = new SqlCommand(strUpdate);
                            SqlParameter inSQLF = inSQL.Parameters.Add("@strF2", SqlDbType.Text);
                            inSQLF.Value = strWorkText.Replace("'", "’");
                            td.ExecuteNonQuery(inSQL);

                            strUpdate = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + rid.ToString() + ",'" + getTxt.Replace("'", "''")
                                + "$$$" + empName.Replace("'", "’") + "$$$" + getEmail.Replace("'", "’") + "$$$" + getPhone.Replace("'", "’") + "$$$')";
                            dataAccess.ExecuteNonQuery(strUpdate);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            // A second analyser parses the raw HTML and the text again.
                            // GetBaseInfo.GetCVSource turns its return code into a CV source
                            // label, and its work and education lists fill the child tables.
                            FlagFoxmailResumeAnanly foxmail = new FlagFoxmailResumeAnanly();
                            int iSource = foxmail.AnanlyResumeForNewWWW(sourceHtml, getTxt, getUser.ToString(), getSubject, true, true);
                            string strCVSource = GetBaseInfo.GetCVSource(iSource);
                            string firstCompany = "";
                            string firstTitle = "";
                            if (foxmail.alWork != null && foxmail.alWork.Count > 0)
                            {
                                string strWorkSql = "";
                                foreach (TWork work in foxmail.alWork)
                                {
                                    try
                                    {
                                        int isCur = 0;
                                        // Dates are normalised by turning /, ., 年 and 月 into
                                        // hyphens and dropping 至, so YYYY年M月 becomes YYYY-M-.
                                        string strBegin = work.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        string strEnd = work.strEnd;
                                        // A leading hyphen on an end date longer than three
                                        // characters is removed first, so -YYYY.MM becomes
                                        // YYYY-MM.
                                        if (strEnd.IndexOf("-") == 0 && strEnd.Length > 3)
                                        {
                                            strEnd = strEnd.Substring(1, strEnd.Length - 1);
                                        }
                                        strEnd = strEnd.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        // The original end date is tested, not the normalised one.
                                        // If it contains 至 or 今, YearE is written empty and IsCur
                                        // is 1.
                                        if (work.strEnd.IndexOf("至") >= 0 || work.strEnd.IndexOf("今") >= 0)
                                        {
                                            strEnd = "";
                                            isCur = 1;
                                        }
                                        // Entity leftovers are cleaned: &#160; is removed, &#x20;
                                        // becomes a space, and any remaining &# is removed.
                                        string strTitle = work.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string strDetail = work.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string strWorkCompany = work.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        // firstCompany and firstTitle keep the first non-blank
                                        // company and title seen, which may come from different
                                        // entries. The final update writes them over F4 and A0206
                                        // on the main row.
                                        if (firstCompany.Trim() == "")
                                        {
                                            firstCompany = strWorkCompany;
                                        }
                                        if (firstTitle.Trim() == "")
                                        {
                                            firstTitle = strTitle;
                                        }
                                        // All work rows go into one batch. An entry that throws
                                        // while its statement is built is skipped, and the batch
                                        // runs only if at least one statement was built.
                                        strWorkSql = strWorkSql + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" + rid.ToString()
                                            + ",'" + SqlText(strBegin) + "','" + SqlText(strEnd) + "','" + strWorkCompany.Replace("'", "''") + "','" + strTitle.Replace("'", "''")
                                            + "','" + strDetail.Replace("'", "''") + "'," + isCur.ToString() + ") ";
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (strWorkSql.Trim() != "")
                                {
                                    td.ExecuteNonQuery(strWorkSql);
                                }
                            }
                            string getSchool = "";
                            string getMajor = "";
                            try
                            {
                                string strEduSql = "";
                                // The school and major for the main row come from the first
                                // education entry. Each later entry titled 大专 or 本科 replaces them,
                                // so the last such entry wins. Every entry is also inserted into
                                // zpresumeedu in one batch.
                                if (foxmail.alEducation != null && foxmail.alEducation.Count > 0)
                                {
                                    foreach (TWork edu in foxmail.alEducation)
                                    {
                                        if (getSchool == "")
                                        {
                                            getSchool = edu.strCompany;
                                            getMajor = edu.strDept;
                                        }
                                        else if (edu.strTitle == "大专" || edu.strTitle == "本科")
                                        {
                                            getSchool = edu.strCompany;
                                            getMajor = edu.strDept;
                                        }
                                        strEduSql = strEduSql + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (" + rid.ToString()
                                            + ",'" + SqlText(edu.strBegin) + "','" + SqlText(edu.strEnd) + "','" + edu.strCompany.Replace("'", "''") + "','" + edu.strDept.Replace("'", "''")
                                            + "','" + edu.strTitle.Replace("'", "''") + "','" + edu.strDetail.Replace("'", "''") + "')";
                                    }
                                    if (strEduSql != "")
                                    {
                                        td.ExecuteNonQuery(strEduSql);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // The final update always overwrites A0110 and PX1 with the analyser's
                            // values. It overwrites F4, A0206, A0101 (name), A0112 (residence, via
                            // FormatCity), A0122 (email) and CVSource only where the second pass
                            // produced non-blank values. Where it did, these replace the
                            // first-pass values.
                            string strA0110 = foxmail.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            string strPX1 = foxmail.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            string strInfo = "update zpresumeinfo set A0110='" + strA0110.Replace("'", "''") + "',PX1='" + strPX1.Replace("'", "''") + "'";
                            if (firstCompany.Trim() != "")
                            {
                                strInfo = strInfo + ",F4='" + firstCompany.Replace("'", "''") + "'";
                            }
                            if (firstTitle.Trim() != "")
                            {
                                strInfo = strInfo + ",A0206='" + firstTitle.Replace("'", "''") + "'";
                            }
                            if (foxmail.Pusernamejob.Trim() != "")
                            {
                                strInfo = strInfo + ",A0101='" + foxmail.Pusernamejob.Replace("'", "''") + "'";
                            }
                            if (foxmail.PjuzhuAdd.Trim() != "")
                            {
                                strInfo = strInfo + ",A0112='" + info.FormatCity(foxmail.PjuzhuAdd).Replace("'", "''") + "'";
                            }
                            if (foxmail.Pemail.Trim() != "")
                            {
                                strInfo = strInfo + ",A0122='" + foxmail.Pemail.Replace("'", "''") + "'";
                            }
                            if (strCVSource.Trim() != "")
                            {
                                strInfo = strInfo + ",CVSource='" + SqlText(strCVSource) + "'";
                            }
                            strInfo = strInfo + " where id=" + rid.ToString();
                            td.ExecuteNonQuery(strInfo);
                            // School and Major are written only when both are non-blank.
                            if (getSchool.Trim() != "" && getMajor.Trim() != "")
                            {
                                strInfo = "update zpresumeinfo set School='" + getSchool.Replace("'", "''") + "',Major='" + getMajor.Replace("'", "''") + "' where ID=" + rid.ToString();
                                td.ExecuteNonQuery(strInfo);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // A null scalar means no ID came back. The method returns false and none
                        // of the follow-up steps run.
                        flag = false;
                    }
                }
                catch
                {
                    flag = false;
                }
                #endregion
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Same flow as the first Flag20Info, with these changes. The duplicate check always runs,
        /// after phone extraction. More name patterns are tried, a dedicated email extractor comes
        /// first, a leading phone number is removed from the email, and the title comes first from
        /// the raw HTML through Get51jobA0206. Returns true on insert or duplicate, and false when
        /// the insert returns nothing or any step up to the insert throws.
        /// </summary>
        public bool Flag20Info1(string getTxt, string getUser, string getSubject, string getDate, string strA0101, string sourceHtml)
        {
            bool flag = false;
            try
            {
                // As in the first variant, info and al are shared by every extraction step below,
                // and the order of al entries does not matter because each boundary search scans
                // the whole list.
                GetBaseInfo info = new GetBaseInfo();
                new ClearHtml();
                string strBase = "";
                string strColumn = "";
                ArrayList al = new ArrayList();

                #region 获取标识 存在al中
                // Heading positions are gathered exactly as in the first variant. Every boundary
                // search in this method depends on the entries added in this region and the next.
                string strIntent = "求职意向";
                string strSelf = "自我评价";
                string strWork = "工作经验";
                string strProject = "项目经验";
                string strEdu = "教育经历";
                string strCert = "证书";
                string strLang = "语言能力";
                string strIT = "IT技能";
                string strTrain = "培训经历";
                int iWork = -1;
                int iLang = -1;
                int iIntent = info.GetMatchIndex(strIntent, getTxt);
                al.Add(new FlagItem(iIntent, strIntent));
                int iSelf = info.GetMatchIndex(strSelf, getTxt);
                al.Add(new FlagItem(iSelf, strSelf));
                int iProject = info.GetMatchIndex(strProject, getTxt);
                al.Add(new FlagItem(iProject, strProject));
                int iEdu = info.GetMatchIndex(strEdu, getTxt);
                if (iEdu < 0)
                {
                    strEdu = "教育背景";
                    iEdu = info.GetMatchIndex(strEdu, getTxt);
                    al.Add(new FlagItem(iEdu, strEdu));
                }
                else
                {
                    al.Add(new FlagItem(iEdu, strEdu));
                }
                int iCert = info.GetMatchIndex(strCert, getTxt);
                al.Add(new FlagItem(iCert, strCert));
                if (iEdu > 0)
                {
                    iLang = getTxt.IndexOf(strLang, iEdu);
                    al.Add(new FlagItem(iLang, strLang));
                }
                else if (iWork > 0)
                {
                    iLang = getTxt.IndexOf(strLang, iWork);
                    al.Add(new FlagItem(iLang, strLang));
                }
                else
                {
                    iLang = info.GetMatchIndex(strLang, getTxt);
                    al.Add(new FlagItem(iLang, strLang));
                }
                int iIT = getTxt.LastIndexOf(strIT);
                al.Add(new FlagItem(iIT, strIT));
                int iTrain = info.GetMatchIndex(strTrain, getTxt);
                al.Add(new FlagItem(iTrain, strTrain));
                // The work heading is searched after the job-intent heading when that heading sits
                // past position 0. An earlier 工作经验 inside a summary phrase then does not start the
                // work section.
                if (iIntent > 0)
                {
                    iWork = getTxt.IndexOf(strWork, iIntent);
                    al.Add(new FlagItem(iWork, strWork));
                }
                else
                {
                    iWork = info.GetMatchIndex(strWork, getTxt);
                    al.Add(new FlagItem(iWork, strWork));
                }
                #endregion

                #region 获取位置 存在al中
                // Same field labels as the first variant. A label that never occurs still enters
                // al, with a negative index, and is ignored by the boundary searches.
                string strName = "姓名";
                string strSex = "性别";
                string strLive = "居住地";
                string strWorkYears = "工作年限";
                string strHuKou = "户口";
                string strSalary = "目前年薪";
                string strAddress = "地址";
                string strPostCode = "邮编";
                string strHomeTel = "家庭电话";
                string strMobile = "手机";
                string strHomePage = "个人主页";
                string strOfficeTel = "公司电话";
                string strIdType = "证件类型";
                string strIdNo = "证件号";
                string strSchool = "毕业学校";
                string strDegree = "学历";
                string strContactTel = "联系电话";
                string strJobType = "工作类型";
                string strEduLevel = "教育程度";
                string strWantJob = "期望职位";
                string strWantSalary = "期望薪水";
                string strWantPlace = "期望工作地点";
                string strWantTrade = "期望行业";
                string strSpecialty = "职业专长";
                string strMailBox = "电子邮箱";
                string strIntent2 = "求职意向";
                string strArrive = "到岗所需时间";
                string strBirth = "出生日期";
                string strExperience = "工作经验";
                string strPolitics = "政治面貌";
                string strNation = "民族";
                string strEduBack = "教育背景";
                string strEduHistory = "教育经历";
                string strEmail = "电子邮件";
                string strSkill = "特长技能";
                string strHopeTrade = "希望行业";
                string strTargetPlace = "目标地点";
                string strWantPay = "期望工资";
                string strTargetFunc = "目标职能";
                string strWantWage = "期望薪金";
                string strTech = "技术特长";
                string strWorkHistory = "工作经历";
                string strCountry = "国籍";
                string strMarriage = "婚姻状况";
                string strMarried = "婚否";
                string strHeight = "身高";
                string strHopeFunc = "希望职能";
                string strMonthPay = "期望月薪：";
                string strEasy = "简历个人信息";
                string strWantSalary2 = "期望薪水";
                string strCompany = "公司：";
                string strPosition = "职位：";
                string strTopDegree = "最高学历";
                int iName = getTxt.IndexOf(strName);
                al.Add(new FlagItem(iName, strName));
                int iSex = getTxt.IndexOf(strSex);
                al.Add(new FlagItem(iSex, strSex));
                int iLive = info.GetMatchIndex(strLive, getTxt);
                al.Add(new FlagItem(iLive, strLive));
                int iWorkYears = info.GetMatchIndex(strWorkYears, getTxt);
                al.Add(new FlagItem(iWorkYears, strWorkYears));
                int iHuKou = info.GetMatchIndex(strHuKou, getTxt);
                al.Add(new FlagItem(iHuKou, strHuKou));
                int iSalary = info.GetMatchIndex(strSalary, getTxt);
                al.Add(new FlagItem(iSalary, strSalary));
                int iAddress = info.GetMatchIndex(strAddress, getTxt);
                al.Add(new FlagItem(iAddress, strAddress));
                int iPostCode = info.GetMatchIndex(strPostCode, getTxt);
                al.Add(new FlagItem(iPostCode, strPostCode));
                int iMobile = info.GetMatchIndex(strMobile, getTxt);
                al.Add(new FlagItem(iMobile, strMobile));
                int iHomeTel = info.GetMatchIndex(strHomeTel, getTxt);
                al.Add(new FlagItem(iHomeTel, strHomeTel));
                int iHomePage = info.GetMatchIndex(strHomePage, getTxt);
                al.Add(new FlagItem(iHomePage, strHomePage));
                int iOfficeTel = info.GetMatchIndex(strOfficeTel, getTxt);
                al.Add(new FlagItem(iOfficeTel, strOfficeTel));
                int iIdType = info.GetMatchIndex(strIdType, getTxt);
                al.Add(new FlagItem(iIdType, strIdType));
                int iIdNo = info.GetMatchIndex(strIdNo, getTxt);
                al.Add(new FlagItem(iIdNo, strIdNo));
                int iSchool = info.GetMatchIndex(strSchool, getTxt);
                al.Add(new FlagItem(iSchool, strSchool));
                int iDegree = info.GetMatchIndex(strDegree, getTxt);
                al.Add(new FlagItem(iDegree, strDegree));
                int iContactTel = info.GetMatchIndex(strContactTel, getTxt);
                al.Add(new FlagItem(iContactTel, strContactTel));
                int iJobType = info.GetMatchIndex(strJobType, getTxt);
                al.Add(new FlagItem(iJobType, strJobType));
                int iEduLevel = info.GetMatchIndex(strEduLevel, getTxt);
                al.Add(new FlagItem(iEduLevel, strEduLevel));
                int iWantJob = info.GetMatchIndex(strWantJob, getTxt);
                al.Add(new FlagItem(iWantJob, strWantJob));
                int iWantSalary = info.GetMatchIndex(strWantSalary, getTxt);
                al.Add(new FlagItem(iWantSalary, strWantSalary));
                int iWantPlace = info.GetMatchIndex(strWantPlace, getTxt);
                al.Add(new FlagItem(iWantPlace, strWantPlace));
                int iWantTrade = info.GetMatchIndex(strWantTrade, getTxt);
                al.Add(new FlagItem(iWantTrade, strWantTrade));
                int iSpecialty = info.GetMatchIndex(strSpecialty, getTxt);
                al.Add(new FlagItem(iSpecialty, strSpecialty));
                int iMailBox = info.GetMatchIndex(strMailBox, getTxt);
                al.Add(new FlagItem(iMailBox, strMailBox));
                int iIntent2 = info.GetMatchIndex(strIntent2, getTxt);
                al.Add(new FlagItem(iIntent2, strIntent2));
                int iArrive = info.GetMatchIndex(strArrive, getTxt);
                al.Add(new FlagItem(iArrive, strArrive));
                int iBirth = info.GetMatchIndex(strBirth, getTxt);
                al.Add(new FlagItem(iBirth, strBirth));
                int iPolitics = info.GetMatchIndex(strPolitics, getTxt);
                al.Add(new FlagItem(iPolitics, strPolitics));
                int iNation = info.GetMatchIndex(strNation, getTxt);
                al.Add(new FlagItem(iNation, strNation));
                int iEduBack = info.GetMatchIndex(strEduBack, getTxt);
                al.Add(new FlagItem(iEduBack, strEduBack));
                int iEduHistory = info.GetMatchIndex(strEduHistory, getTxt);
                al.Add(new FlagItem(iEduHistory, strEduHistory));
                int iEmail = info.GetMatchIndex(strEmail, getTxt);
                al.Add(new FlagItem(iEmail, strEmail));
                int iSkill = info.GetMatchIndex(strSkill, getTxt);
                al.Add(new FlagItem(iSkill, strSkill));
                int iHopeTrade = info.GetMatchIndex(strHopeTrade, getTxt);
                al.Add(new FlagItem(iHopeTrade, strHopeTrade));
                int iTargetPlace = info.GetMatchIndex(strTargetPlace, getTxt);
                al.Add(new FlagItem(iTargetPlace, strTargetPlace));
                int iWantPay = info.GetMatchIndex(strWantPay, getTxt);
                al.Add(new FlagItem(iWantPay, strWantPay));
                int iTargetFunc = info.GetMatchIndex(strTargetFunc, getTxt);
                al.Add(new FlagItem(iTargetFunc, strTargetFunc));
                int iWantWage = info.GetMatchIndex(strWantWage, getTxt);
                al.Add(new FlagItem(iWantWage, strWantWage));
                int iTech = info.GetMatchIndex(strTech, getTxt);
                al.Add(new FlagItem(iTech, strTech));
                int iWorkHistory = info.GetMatchIndex(strWorkHistory, getTxt);
                al.Add(new FlagItem(iWorkHistory, strWorkHistory));
                int iCountry = info.GetMatchIndex(strCountry, getTxt);
                al.Add(new FlagItem(iCountry, strCountry));
                int iMarriage = info.GetMatchIndex(strMarriage, getTxt);
                al.Add(new FlagItem(iMarriage, strMarriage));
                int iMarried = info.GetMatchIndex(strMarried, getTxt);
                al.Add(new FlagItem(iMarried, strMarried));
                int iHeight = info.GetMatchIndex(strHeight, getTxt);
                al.Add(new FlagItem(iHeight, strHeight));
                int iHopeFunc = info.GetMatchIndex(strHopeFunc, getTxt);
                al.Add(new FlagItem(iHopeFunc, strHopeFunc));
                int iMonthPay = info.GetMatchIndex(strMonthPay, getTxt);
                al.Add(new FlagItem(iMonthPay, strMonthPay));
                int iEasy = info.GetMatchIndex(strEasy, getTxt);
                al.Add(new FlagItem(iEasy, strEasy));
                int iWantSalary2 = info.GetMatchIndex(strWantSalary2, getTxt);
                al.Add(new FlagItem(iWantSalary2, strWantSalary2));
                int iCompany = info.GetMatchIndex(strCompany, getTxt);
                al.Add(new FlagItem(iCompany, strCompany));
                int iPosition = info.GetMatchIndex(strPosition, getTxt);
                al.Add(new FlagItem(iPosition, strPosition));
                int iTopDegree = info.GetMatchIndex(strTopDegree, getTxt);
                al.Add(new FlagItem(iTopDegree, strTopDegree));
                #endregion

                #region 取工作经验为几年以上
                // The 工作经验 entry is placed the same way as in the first variant: after the
                // job-intent label, else at its last occurrence.
                int iExperience = -1;
                if (iIntent2 > 0)
                {
                    iExperience = getTxt.IndexOf(strExperience, iIntent2);
                    al.Add(new FlagItem(iExperience, strExperience));
                }
                else
                {
                    iExperience = getTxt.LastIndexOf(strExperience);
                    al.Add(new FlagItem(iExperience, strExperience));
                }
                #endregion

                #region 取性别
                // Same sex rule: a lone 男 or 女 past position 0, else the earlier of the two, else
                // the honorifics.
                string strMan = "男";
                string strWoman = "女";
                int iMan = info.GetMatchIndex(strMan, getTxt);
                int iWoman = info.GetMatchIndex(strWoman, getTxt);
                string getSex = "";
                if (iMan > 0 && iWoman == -1)
                {
                    getSex = strMan;
                    iSex = iMan - strSex.Length;
                }
                else if (iWoman > 0 && iMan == -1)
                {
                    getSex = strWoman;
                    iSex = iWoman - strSex.Length;
                }
                else if (iMan != -1 && iWoman != -1 && iMan < iWoman)
                {
                    getSex = "男";
                }
                else if (iMan != -1 && iWoman != -1 && iWoman < iMan)
                {
                    getSex = "女";
                }
                else if (info.GetMatchIndex("先生", getTxt) > 0)
                {
                    getSex = "男";
                }
                else if (info.GetMatchIndex("小姐", getTxt) > 0)
                {
                    getSex = "女";
                }
                #endregion

                #region 取姓名
                // Name extraction repeats the first variant's steps: the label, the 简历个人信息 span,
                // and the summary lines. It then continues through a longer chain of patterns.
                // Each step runs only while empName is blank, so the earliest matching step
                // decides.
                string empName = "";
                if (iName >= 0)
                {
                    int iNext = 1000000;
                    string strNext = "";
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iName && item.Index < iNext)
                        {
                            iNext = item.Index;
                            strNext = item.Value;
                        }
                    }
                    // Example: 姓名 at 100 and the nearest later label, 性别, at 106 give the four
                    // characters from 102. So ：甲乙丙 becomes 甲乙丙 after colon removal.
                    if (getTxt.Length > iNext - iName - strName.Length)
                    {
                        empName = getTxt.Substring(iName + strName.Length, iNext - iName - strName.Length).Replace("：", "").Replace(":", "");
                    }
                    if (empName.Length > 3 && strNext != "性别")
                    {
                        empName = empName.Substring(0, 3);
                    }
                    else if (strNext == "性别" && empName.Length > 30)
                    {
                        empName = Regex.Match(getTxt, "姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}").Value;
                        if (empName.Trim() != "")
                        {
                            empName = empName.Substring(0, empName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                if (empName.Trim() == "" && iEasy > 0 && iWorkYears > 0 && iWorkYears > iEasy + 6)
                {
                    empName = getTxt.Substring(iEasy + 6, iWorkYears - 6 - iEasy);
                    if (empName.Length > 20)
                    {
                        empName = empName.Substring(0, 3);
                    }
                }
                if (empName.Trim() == "")
                {
                    string strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|").Value;
                    if (strMatch.Trim() != "" && strMatch.Length > 5)
                    {
                        empName = strMatch.Substring(0, 3);
                        if (getSubject.IndexOf(empName) < 0)
                        {
                            empName = strMatch.Substring(0, 2);
                            if (getSubject.IndexOf(empName) < 0)
                            {
                                empName = strMatch.Substring(0, 3);
                            }
                        }
                    }
                    else
                    {
                        strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|").Value;
                        if (strMatch.Trim() != "" && strMatch.Length > 5)
                        {
                            empName = strMatch.Substring(0, 3);
                            if (getSubject.IndexOf(empName) < 0)
                            {
                                empName = strMatch.Substring(0, 2);
                                if (getSubject.IndexOf(empName) < 0)
                                {
                                    empName = strMatch.Substring(0, 3);
                                }
                            }
                        }
                        else
                        {
                            empName = Regex.Match(getTxt, "简历个人信息[\\u4e00-\\u9fa5]{2,3}工作年限：").Value;
                            if (empName.Trim() != "")
                            {
                                empName = empName.Replace("简历个人信息", "").Replace("工作年限：", "");
                            }
                            if (empName.Trim() == "")
                            {
                                strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|").Value;
                                if (strMatch.Trim() != "" && strMatch.Length > 5)
                                {
                                    empName = strMatch.Substring(0, 3);
                                    if (getSubject.IndexOf(empName) < 0)
                                    {
                                        empName = strMatch.Substring(0, 2);
                                        if (getSubject.IndexOf(empName) < 0)
                                        {
                                            empName = strMatch.Substring(0, 3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Second chain. A name before a range like 3-5年工作经验|男| is taken as its first three
                // characters with the digits 1 to 9 removed, so 甲乙3 becomes 甲乙. A graduate line
                // loses its 应届毕业生|男| or 应届毕业生|女| suffix, and a 标签： line keeps what comes before
                // the tag.
                if (empName.Trim() == "")
                {
                    string strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|").Value;
                    if (strMatch.Trim() != "" && strMatch.Length > 5)
                    {
                        empName = strMatch.Substring(0, 3);
                    }
                    else
                    {
                        strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|").Value;
                        if (strMatch.Trim() != "" && strMatch.Length > 5)
                        {
                            empName = strMatch.Substring(0, 3);
                        }
                        else
                        {
                            strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|").Value;
                            if (strMatch.Trim() != "" && strMatch.Length > 5)
                            {
                                empName = strMatch.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "")
                                    .Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                empName = Regex.Match(getTxt, "简历个人信息[\\u4e00-\\u9fa5]{2,3}工作年限：").Value;
                                if (empName.Trim() != "")
                                {
                                    empName = empName.Replace("简历个人信息", "").Replace("工作年限：", "");
                                }
                                if (empName.Trim() == "")
                                {
                                    strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|").Value;
                                    if (strMatch.Trim() != "" && strMatch.Length > 5)
                                    {
                                        empName = strMatch.Replace("应届毕业生|男|", "").Replace("应届毕业生|女|", "");
                                    }
                                    else
                                    {
                                        strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}标签：[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|").Value;
                                        if (strMatch.Trim() != "" && strMatch.Length > 5)
                                        {
                                            int iTag = strMatch.IndexOf("标签：");
                                            empName = strMatch.Substring(0, iTag);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (empName.Trim() == "")
                {
                    // Pattern %<name>|男|28岁|: the text before the first | is kept with % removed,
                    // so %甲乙|男|28岁| gives 甲乙.
                    empName = Regex.Match(getTxt, "\\%[\\u4e00-\\u9fa5]{2,3}\\|[男,女]{1}\\|[0-9]{2}岁\\|").Value;
                    if (empName.Trim() != "" && empName.Length > 5)
                    {
                        int iBar = empName.IndexOf("|");
                        if (iBar > 0)
                        {
                            empName = empName.Substring(0, iBar).Replace("%", "");
                        }
                    }
                }
                if (empName.Trim() == "")
                {
                    // Same as the previous pattern, but the age is followed by (YYYY instead of a
                    // closing bar.
                    empName = Regex.Match(getTxt, "\\%[\\u4e00-\\u9fa5]{2,3}\\|[男,女]{1}\\|[0-9]{2}岁\\([0-9]{4}").Value;
                    if (empName.Trim() != "" && empName.Length > 5)
                    {
                        int iBar = empName.IndexOf("|");
                        if (iBar > 0)
                        {
                            empName = empName.Substring(0, iBar).Replace("%", "");
                        }
                    }
                }
                if (empName.Trim() == "")
                {
                    // Name before N年以上工作经验|. The first three characters are taken and every digit
                    // is removed, so 甲乙5 becomes 甲乙 and a three-ideograph name stays whole.
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|").Value;
                    if (empName.Trim() != "" && empName.Length > 5)
                    {
                        empName = empName.Substring(0, 3).Replace("0", "").Replace("1", "").Replace("2", "")
                            .Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "")
                            .Replace("8", "").Replace("9", "");
                    }
                }
                // Names directly before 流程状态：标签：ID, 流程状态： or 匹配度： are taken with the marker
                // removed. The same three patterns are tried again after the 标签： and ID forms
                // below.
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID").Value.Replace("流程状态：标签：ID", "");
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}流程状态：").Value.Replace("流程状态：", "");
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}匹配度：").Value.Replace("匹配度：", "");
                }
                // Name before 标签： followed by N年工作经验, cut at the tag. The next two blocks do the
                // same for N年以上工作经验 and 应届毕业生.
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}标签：[0-9]{1,2}年工作经验").Value;
                    if (empName.Trim() != "")
                    {
                        empName = empName.Substring(0, empName.IndexOf("标签："));
                    }
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}标签：[0-9]{1,2}年以上工作经验").Value;
                    if (empName.Trim() != "")
                    {
                        empName = empName.Substring(0, empName.IndexOf("标签："));
                    }
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}标签：应届毕业生").Value;
                    if (empName.Trim() != "")
                    {
                        empName = empName.Substring(0, empName.IndexOf("标签："));
                    }
                }
                // Year-range form without a tag. Two or three ideographs are allowed here, but
                // only the first two are kept, and the match is always longer than four
                // characters.
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|").Value;
                    if (empName.Trim().Length > 4)
                    {
                        empName = empName.Substring(0, 2);
                    }
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}标签：[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|").Value;
                    if (empName.Trim() != "" && empName.Length > 5)
                    {
                        int iTag = empName.IndexOf("标签：");
                        empName = empName.Substring(0, iTag);
                    }
                }
                // The (ID:<digits>) form, with the ID part removed, as in the first variant.
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}\\(ID:[0-9]{5,20}\\)").Value;
                    if (empName.Trim() != "")
                    {
                        empName = Regex.Replace(empName, "\\(ID:[0-9]{5,20}\\)", "");
                    }
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID").Value.Replace("流程状态：标签：ID", "");
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}流程状态：").Value.Replace("流程状态：", "");
                }
                if (empName.Trim() == "")
                {
                    empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}匹配度：").Value.Replace("匹配度：", "");
                }

                //格式化姓名
                if (empName.Trim().Length == 3)
                {
                    // Names of exactly three characters after trimming go through
                    // GetBaseInfo.FromatName and are trimmed again. Shorter or longer names are
                    // stored as found.
                    empName = GetBaseInfo.FromatName(empName).Trim();
                }
                #endregion

                #region 取出生日期
                string getYear = "";
                // Birth starts from the same summary line as the first variant, taking the text
                // after the full-width bracket with or without the day.
                string getBirth = Regex.Match(getTxt, "工作经验\\|[男,女]+\\|[0-9]{2}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日").Value;
                int iBracket = getBirth.IndexOf("（");
                if (iBracket > 0)
                {
                    getBirth = getBirth.Substring(iBracket + 1, getBirth.Length - iBracket - 1);
                }
                else
                {
                    getBirth = Regex.Match(getTxt, "工作经验\\|[男,女]+\\|[0-9]{2}岁（[0-9]{4}年[0-9]{1,2}月").Value;
                    iBracket = getBirth.IndexOf("（");
                    if (iBracket > 0)
                    {
                        getBirth = getBirth.Substring(iBracket + 1, getBirth.Length - iBracket - 1);
                    }
                }
                // Without a summary match, the 出生日期 label value or info.getBirthForOther is used,
                // as in the first variant.
                if (getBirth == "")
                {
                    if (iBirth > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem item in al)
                        {
                            if (item.Index > iBirth && item.Index < iNext)
                            {
                                iNext = item.Index;
                            }
                        }
                        if (getTxt.Length > iNext - iBirth - strBirth.Length)
                        {
                            getBirth = getTxt.Substring(iBirth + strBirth.Length, iNext - iBirth - strBirth.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        getBirth = info.getBirthForOther(getTxt);
                    }
                }
                // Age-only fallbacks as in the first variant. A value found this way is a bare
                // year: |30岁| gives the current year minus 30, and |30岁(YYYY gives YYYY.
                if (getBirth.Trim() == "")
                {
                    try
                    {
                        getBirth = Regex.Match(getTxt, "\\|[0-9]{2}岁\\|").Value;
                        if (getBirth.Trim() != "")
                        {
                            int iAge = int.Parse(getBirth.Trim().Replace("|", "").Replace("岁", ""));
                            getBirth = Convert.ToString(DateTime.Now.Year - iAge);
                        }
                        if (getBirth.Trim() == "")
                        {
                            try
                            {
                                getBirth = Regex.Match(getTxt, "\\|[0-9]{2}岁\\([0-9]{4}").Value;
                                if (getBirth.Trim() != "")
                                {
                                    getBirth = getBirth.Substring(getBirth.Length - 4, 4);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The 20-character trim comes after the fallbacks here, and again keeps the first
                // 10 characters.
                if (getBirth.Length > 20)
                {
                    getBirth = getBirth.Substring(0, 10);
                }
                #endregion

                #region 取邮箱
                // getEmailFor51job is tried first. The generic getEmail search, from 姓名 onward
                // when that label sits past position 0, runs only when it returns blank.
                string getEmail = info.getEmailFor51job(getTxt);
                if (getEmail.Trim() == "")
                {
                    if (iName > 0)
                    {
                        getEmail = info.getEmail(getTxt.Substring(iName, getTxt.Length - iName));
                    }
                    else
                    {
                        getEmail = info.getEmail(getTxt);
                    }
                }
                if (getEmail != "")
                {
                    getEmail = getEmail.ToLower();
                    if (getEmail.IndexOf("电子邮件") >= 0)
                    {
                        int iPos = getEmail.IndexOf("电子邮件");
                        getEmail = getEmail.Substring(iPos + 4, getEmail.Length - iPos - 4);
                    }
                    else if (getEmail.IndexOf("email") >= 0)
                    {
                        int iPos = getEmail.IndexOf("email");
                        getEmail = getEmail.Substring(iPos + 5, getEmail.Length - iPos - 5);
                    }
                    else if (getEmail.IndexOf("e-mail") >= 0)
                    {
                        int iPos = getEmail.IndexOf("e-mail");
                        getEmail = getEmail.Substring(iPos + 6, getEmail.Length - iPos - 6);
                    }
                }
                #endregion

                LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
                string Card = GetphoneZhaoPin1(getTxt);
                if (Card.Trim() == "")
                {
                    Card = Getphone51job(getTxt);
                }
                if (Card.Trim() != "" && getEmail.Trim() != "" && getEmail.IndexOf(Card) == 0 && getEmail.IndexOf(Card + "@") < 0)
                {
                    getEmail = getEmail.Replace(Card, "");
                }

                #region 取个人信息
                string getLive = "";
                if (iLive > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iLive && item.Index < iNext && item.Value != "地址")
                        {
                            iNext = item.Index;
                        }
                    }
                    // Here the residence cut also needs a positive length, so a later label that
                    // starts inside 居住地 leaves getLive empty and no exception is thrown.
                    if (getTxt.Length > iNext - iLive - strLive.Length && iNext - iLive - strLive.Length > 0)
                    {
                        getLive = getTxt.Substring(iLive + strLive.Length, iNext - iLive - strLive.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (getLive.Length > 3)
                {
                    getLive = getLive.Substring(0, 2);
                }
                string getMarry = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    getMarry = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    getMarry = "已婚";
                }
                // Work years use the same label cut, keyword list and GetnianxianJob fallback as
                // the first variant.
                string getNowjob = "";
                if (iWorkYears > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWorkYears && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getNowjob = getTxt.Substring(iWorkYears + strWorkYears.Length, iNext - iWorkYears - strWorkYears.Length).Replace("：", "").Replace(":", "");
                    }
                    if (getNowjob.Length > 10)
                    {
                        getNowjob = getNowjob.Substring(0, 9);
                    }
                }
                if (getNowjob.Trim() == "")
                {
                    string[] values = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上",
                        "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年以上", "2年以上", "3年以上" };
                    foreach (string strValue in values)
                    {
                        if (info.GetMatchIndex(strValue, getTxt) > 0)
                        {
                            getNowjob = strValue.Trim();
                            break;
                        }
                    }
                }
                if (getNowjob.Trim() == "")
                {
                    getNowjob = GetnianxianJob(getTxt);
                }

                string getSalary = "";
                if (iSalary > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iSalary && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iSalary - strSalary.Length < getTxt.Length)
                    {
                        getSalary = getTxt.Substring(iSalary + strSalary.Length, iNext - iSalary - strSalary.Length).Replace("：", "").Replace(":", "");
                        if (getSalary.Length > 9)
                        {
                            getSalary = getSalary.Substring(0, 9);
                        }
                    }
                }
                // Education text and level are built as in the first variant. The final quote
                // doubling covers the insert, which takes studyJobName without SqlText.
                string studyJobName = "";
                if (iEduBack > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iEduBack && item.Index < iNext && item.Value != "专业" && item.Value != "毕业院校")
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iEduBack - strEduBack.Length < getTxt.Length)
                    {
                        studyJobName = getTxt.Substring(iEduBack + strEduBack.Length, iNext - iEduBack - strEduBack.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        studyJobName = getTxt.Substring(iEduBack + strEduBack.Length, getTxt.Length - iEduBack - strEduBack.Length).Replace("'", "''");
                        if (studyJobName.Length > 400)
                        {
                            studyJobName = studyJobName.Substring(0, 400);
                        }
                    }
                }
                else if (iEduHistory > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iEduHistory && item.Index < iNext && item.Value != "专业")
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iEduHistory - strEduHistory.Length < getTxt.Length)
                    {
                        studyJobName = getTxt.Substring(iEduHistory + strEduHistory.Length, iNext - iEduHistory - strEduHistory.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        studyJobName = getTxt.Substring(iEduHistory + strEduHistory.Length, getTxt.Length - iEduHistory - strEduHistory.Length).Replace("'", "''");
                        if (studyJobName.Length > 400)
                        {
                            studyJobName = studyJobName.Substring(0, 400);
                        }
                    }
                }
                studyJobName = studyJobName.Replace("'", "''");
                string getXueLiWgx = "";
                if (studyJobName.Trim() != "")
                {
                    getXueLiWgx = info.getXueLiWgx2(studyJobName);
                }
                if (getXueLiWgx == "" || getXueLiWgx == "未填写")
                {
                    getXueLiWgx = info.getXueLiWgx2(getTxt);
                }

                string getPhone = "";
                string empId2 = "";
                string strA0112 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Phone priority is the same as in the first variant: tagged mobile, then the
                // digit run, then the 手机 label.
                getPhone = GetphoneZhaoPin1(getTxt);
                if (getPhone.Trim() == "")
                {
                    getPhone = Getphone51job(getTxt);
                }
                if (iMobile > 0 && getPhone.Trim() == "")
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iMobile && item.Index < iNext && item.Value != "电话")
                        {
                            iNext = item.Index;
                        }
                    }
                    // The label-based phone here also needs a positive length.
                    if (iNext - iMobile - strMobile.Length > 0 && iNext - iMobile - strMobile.Length < getTxt.Length)
                    {
                        getPhone = getTxt.Substring(iMobile + strMobile.Length, iNext - iMobile - strMobile.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        getPhone = getTxt.Substring(iMobile + strMobile.Length, getTxt.Length - iMobile - strMobile.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Only characters outside U+0000–U+00FF and ASCII letters are removed. Unlike the
                // first variant, this one has no 18-character cap.
                getPhone = Regex.Replace(getPhone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                // A second prefix check runs with the final phone value, which may come from the
                // 手机 label rather than from the digit patterns used for Card.
                if (getPhone.Trim() != "" && getEmail.Trim() != "" && getEmail.IndexOf(getPhone) == 0 && getEmail.IndexOf(getPhone + "@") < 0)
                {
                    getEmail = getEmail.Replace(getPhone, "");
                }
                #endregion

                #region 判断重复
                // The duplicate check always runs here, with the same email, name-sex-birth and
                // subject keys as the first variant. A match returns true before household
                // registration or any later field is read.
                if (getEmail.Trim() != "")
                {
                    string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmail.Replace("'", "''") + "'";
                    object oSame = td.ExecuteScalar(sqlSame);
                    if (oSame != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(oSame.ToString());
                        return true;
                    }
                }
                else if (empName.Trim() != "" && getSex.Trim() != "" && getBirth.Trim() != "")
                {
                    string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(empName) + "' and A0102='" + SqlText(getSex) + "' and A0103='" + SqlText(getBirth) + "'";
                    object oSame = td.ExecuteScalar(sqlSame);
                    if (oSame != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(oSame.ToString());
                        return true;
                    }
                }
                else
                {
                    string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(getSubject) + "' ";
                    if (empName != "")
                    {
                        sqlSame = sqlSame + " and A0101='" + SqlText(empName) + "'";
                    }
                    if (getSex != "")
                    {
                        sqlSame = sqlSame + " and A0102='" + SqlText(getSex) + "'";
                    }
                    if (getBirth != "")
                    {
                        sqlSame = sqlSame + " and A0103='" + SqlText(getBirth) + "'";
                    }
                    object oSame = td.ExecuteScalar(sqlSame);
                    if (oSame != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(oSame.ToString());
                        return true;
                    }
                }
                #endregion

                // Household registration is the text up to the next label, reduced to three
                // characters when longer than 50.
                string getHuKou = "";
                if (iHuKou > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iHuKou && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getHuKou = getTxt.Substring(iHuKou + strHuKou.Length, iNext - iHuKou - strHuKou.Length).Replace("：", "").Replace(":", "");
                    }
                    if (getHuKou.Length > 50)
                    {
                        getHuKou = getHuKou.Substring(0, 3);
                    }
                }

                #region 获取的值链接
                // Same 14-value order as the first variant. getEmail has already lost any leading
                // phone number.
                strBase = "'" + SqlText(empName) + "','" + SqlText(getSex) + "','" + SqlText(getBirth) + "','" + SqlText(getLive) + "','" + SqlText(getSalary) + "'";
                strBase = strBase + ",'" + studyJobName + "','" + SqlText(getEmail) + "','" + empId2 + "','" + strA0112 + "','" + SqlText(getPhone) + "'";
                strBase = strBase + ",'" + SqlText(getNowjob) + "','" + SqlText(getHuKou) + "','" + getYear + "','" + SqlText(getXueLiWgx) + "'";
                #endregion

                #region 其他信息截取
                // The expected trade, place, pay and function rules match the first variant,
                // including 寻求职位 for a missing 目标职能.
                string getBeginYear = "";
                if (iTargetFunc < 0)
                {
                    iTargetFunc = info.GetMatchIndex("寻求职位", getTxt);
                }
                string getTrade = "";
                string getPlace = "";
                string getPay = "";
                string getFunc = "";
                if (iHopeTrade > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iHopeTrade && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getTrade = getTxt.Substring(iHopeTrade + strHopeTrade.Length, iNext - iHopeTrade - strHopeTrade.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iTargetPlace > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iTargetPlace && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000)
                    {
                        getPlace = getTxt.Substring(iTargetPlace + strTargetPlace.Length, iNext - iTargetPlace - strTargetPlace.Length).Replace("：", "").Replace(":", "");
                        if (getPlace.Length > 10)
                        {
                            getPlace = getPlace.Substring(0, 10);
                        }
                    }
                }
                if (iWantPay > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantPay && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iWantPay - strWantPay.Length > 0)
                    {
                        getPay = getTxt.Substring(iWantPay + strWantPay.Length, iNext - iWantPay - strWantPay.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iTargetFunc > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iTargetFunc && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iTargetFunc - strTargetFunc.Length > 0 && iNext - iTargetFunc - strTargetFunc.Length < getTxt.Length)
                    {
                        getFunc = getTxt.Substring(iTargetFunc + strTargetFunc.Length, iNext - iTargetFunc - strTargetFunc.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iHopeTrade < 0 && iWantTrade > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantTrade && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iWantTrade - strWantTrade.Length > 0)
                    {
                        getTrade = getTxt.Substring(iWantTrade + strWantTrade.Length, iNext - iWantTrade - strWantTrade.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iTargetPlace < 0 && iWantPlace > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantPlace && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iWantPlace - strWantPlace.Length > 0 && iNext - iWantPlace - strWantPlace.Length < getTxt.Length)
                    {
                        getPlace = getTxt.Substring(iWantPlace + strWantPlace.Length, iNext - iWantPlace - strWantPlace.Length).Replace("：", "").Replace(":", "");
                        if (getPlace.Length > 10)
                        {
                            getPlace = getPlace.Substring(0, 10);
                        }
                    }
                }
                if (iWantPay < 0)
                {
                    if (iWantSalary > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem item in al)
                        {
                            if (item.Index > iWantSalary && item.Index < iNext)
                            {
                                iNext = item.Index;
                            }
                        }
                        if (iNext - iWantSalary - strWantSalary.Length > 0 && iNext - iWantSalary - strWantSalary.Length < getTxt.Length)
                        {
                            getPay = getTxt.Substring(iWantSalary + strWantSalary.Length, iNext - iWantSalary - strWantSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iWantWage > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem item in al)
                        {
                            if (item.Index > iWantWage && item.Index < iNext)
                            {
                                iNext = item.Index;
                            }
                        }
                        if (iNext - iWantWage - strWantWage.Length > 0 && iNext - iWantWage - strWantWage.Length < getTxt.Length)
                        {
                            getPay = getTxt.Substring(iWantWage + strWantWage.Length, iNext - iWantWage - strWantWage.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (iTargetFunc < 0 && iWantJob > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantJob && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    // Unlike the first variant, this 期望职位 cut also needs a positive length.
                    if (iNext != 1000000 && iNext - iWantJob - strWantJob.Length > 0)
                    {
                        getFunc = getTxt.Substring(iWantJob + strWantJob.Length, iNext - iWantJob - strWantJob.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string strF4 = "";
                string getJobName = "";
                string getCompanyName = "";
                // getJobName starts as the second <strong> text from the raw HTML, lowercased by
                // Get51jobA0206.
                Get51jobA0206(sourceHtml, ref getCompanyName, ref getJobName);
                // The title after 职位： replaces the HTML title only when the HTML gave one and both
                // 职位： and 最高学历 were found. When the cut runs to the 11-character default and the
                // text ends sooner, it throws into the outer catch.
                if (iPosition > 0 && iTopDegree > 0 && getJobName != "")
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iPosition && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext == 1000000 || iNext - iPosition - strPosition.Length > getTxt.Length)
                    {
                        getJobName = getTxt.Substring(iPosition + strPosition.Length, 11).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        getJobName = getTxt.Substring(iPosition + strPosition.Length, iNext - iPosition - strPosition.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // With no title from either source, the pattern 职位：<2 to 18 ideographs or
                // slashes>最高学历 is tried, and both labels are removed.
                if (getJobName == "")
                {
                    getJobName = Regex.Match(getTxt, "职位：[\\u4e00-\\u9fa5\\/]{2,18}最高学历").Value;
                    if (getJobName.Trim() != "")
                    {
                        getJobName = getJobName.Replace("职位：", "").Replace("最高学历", "");
                    }
                }
                // A title over 30 characters is cut to 10, and the expected pay to 12, before the
                // insert is built.
                if (getJobName.Length > 30)
                {
                    getJobName = getJobName.Substring(0, 10);
                }
                if (getPay.Length > 12)
                {
                    getPay = getPay.Substring(0, 12);
                }
                #endregion

                #region 向表中插入数据
                // The insert, column order and date handling match the first variant exactly.
                // strF4 and getBeginYear are still empty here.
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                try
                {
                    string strUser = getUser;
                    if (getDate == "")
                    {
                        getDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        getDate = Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    strColumn = "'" + SqlText(getBeginYear) + "','" + SqlText(getPlace) + "'";
                    strColumn = strColumn + ",'" + SqlText(getTrade) + "','" + SqlText(getFunc) + "','" + SqlText(getPay) + "'";
                    strColumn = strColumn + "," + strBase + ",'" + SqlText(strUser) + "','" + SqlText(getSubject) + "','" + getDate + "','" + getMarry + "','" + SqlText(strF4) + "','" + SqlText(getJobName) + "' ";

                    string strins = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strins += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206";
                    strins = "insert into ZPResumeInfo(" + strins + ")values(" + strColumn + ")";
                    strins += "; select @@IDentity";
                    object rid = dataAccess.ExecuteScalar(strins);
                    // A non-null identity sets flag to true. The later steps cannot change that,
                    // because each one swallows its own exceptions.
                    if (rid != null)
                    {
                        flag = true;
                        try
                        {
                            string strWorkText = "";
                            string strF = info.GetF2(getTxt);
                            if (strF.Length > 20)
                            {
                                strF = strF.Substring(0, 8);
                            }
                            // The work text is built as in the first variant: from 工作经验 or 工作经历 to
                            // the next label other than 居住地, or the rest of the text capped at 800
                            // characters.
                            if (iWork > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem item in al)
                                {
                                    if (item.Index > iWork && item.Index < iNext && item.Value != strLive)
                                    {
                                        iNext = item.Index;
                                    }
                                }
                                if (iNext != 1000000 && iNext - iWork - strWork.Length < getTxt.Length)
                                {
                                    strWorkText = getTxt.Substring(iWork + strWork.Length, iNext - iWork - strWork.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strWorkText = getTxt.Substring(iWork + strWork.Length, getTxt.Length - iWork - strWork.Length).Replace("'", "''");
                                    if (strWorkText.Length > 800)
                                    {
                                        strWorkText = strWorkText.Substring(0, 800);
                                    }
                                }
                            }
                            else if (iWorkHistory > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem item in al)
                                {
                                    if (item.Index > iWorkHistory && item.Index < iNext && item.Value != strLive)
                                    {
                                        iNext = item.Index;
                                    }
                                }
                                if (iNext != 1000000 && iNext - iWorkHistory - strWorkHistory.Length < getTxt.Length)
                                {
                                    strWorkText = getTxt.Substring(iWorkHistory + strWorkHistory.Length, iNext - iWorkHistory - strWorkHistory.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strWorkText = getTxt.Substring(iWorkHistory + strWorkHistory.Length, getTxt.Length - iWorkHistory - strWorkHistory.Length).Replace("'", "''");
                                    if (strWorkText.Length > 800)
                                    {
                                        strWorkText = strWorkText.Substring(0, 800);
                                    }
                                }
                            }
                            string strOther = "附加信息";
                            int iOther = info.GetMatchIndex(strOther, getTxt);
                            al.Add(new FlagItem(iOther, strOther));
                            if (strWorkText.Trim() != "")
                            {
                                getBeginYear = info.GetBeginWorkYearForBZ(strWorkText);
                                strF4 = info.GetF4(strWorkText);
                            }
                            // The same post-insert update as in the first variant, with the work
                            // text passed as a parameter.
                            string strUpdate = "update ZPResumeInfo set F4='" + strF4.Replace("'", "''") + "',A0125='" + rid.ToString() +
                                "',A0201='" + SqlText(getBeginYear) + "',F1=@strF2,F2='" + SqlText(strF) + "' where ID=" + rid.ToString();
                            SqlCommand inSQL = new SqlCommand(strUpdate);
                            SqlParameter inSQLF = inSQL.Parameters.Add("@strF2", SqlDbType.Text);
                            inSQLF.Value = strWorkText.Replace("'", "’");
                            td.ExecuteNonQuery(inSQL);

                            // The archive row uses the email after any phone number was removed.
                            strUpdate = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + rid.ToString() + ",'" + getTxt.Replace("'", "''")
                                + "$$$" + empName.Replace("'", "’") + "$$$" + getEmail.Replace("'", "’") + "$$$" + getPhone.Replace("'", "’") + "$$$')";
                            dataAccess.ExecuteNonQuery(strUpdate);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            // The second analyser runs with both of its flags set to true. Its
                            // work list, education list and personal fields update the row exactly
                            // as in the first variant.
                            FlagFoxmailResumeAnanly foxmail = new FlagFoxmailResumeAnanly();
                            int iSource = foxmail.AnanlyResumeForNewWWW(sourceHtml, getTxt, getUser.ToString(), getSubject, true, true);
                            string strCVSource = GetBaseInfo.GetCVSource(iSource);
                            string firstCompany = "";
                            string firstTitle = "";
                            if (foxmail.alWork != null && foxmail.alWork.Count > 0)
                            {
                                string strWorkSql = "";
                                foreach (TWork work in foxmail.alWork)
                                {
                                    try
                                    {
                                        int isCur = 0;
                                        // Begin and end dates are normalised as in the first
                                        // variant. An original end containing 至 or 今 marks the
                                        // current job.
                                        string strBegin = work.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        string strEnd = work.strEnd;
                                        if (strEnd.IndexOf("-") == 0 && strEnd.Length > 3)
                                        {
                                            strEnd = strEnd.Substring(1, strEnd.Length - 1);
                                        }
                                        strEnd = strEnd.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        if (work.strEnd.IndexOf("至") >= 0 || work.strEnd.IndexOf("今") >= 0)
                                        {
                                            strEnd = "";
                                            isCur = 1;
                                        }
                                        string strTitle = work.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string strDetail = work.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string strWorkCompany = work.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        if (firstCompany.Trim() == "")
                                        {
                                            firstCompany = strWorkCompany;
                                        }
                                        if (firstTitle.Trim() == "")
                                        {
                                            firstTitle = strTitle;
                                        }
                                        strWorkSql = strWorkSql + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" + rid.ToString()
                                            + ",'" + SqlText(strBegin) + "','" + SqlText(strEnd) + "','" + strWorkCompany.Replace("'", "''") + "','" + strTitle.Replace("'", "''")
                                            + "','" + strDetail.Replace("'", "''") + "'," + isCur.ToString() + ") ";
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (strWorkSql.Trim() != "")
                                {
                                    td.ExecuteNonQuery(strWorkSql);
                                }
                            }
                            string getSchool = "";
                            string getMajor = "";
                            try
                            {
                                string strEduSql = "";
                                if (foxmail.alEducation != null && foxmail.alEducation.Count > 0)
                                {
                                    foreach (TWork edu in foxmail.alEducation)
                                    {
                                        // The last education entry titled 大专 or 本科 sets School and
                                        // Major. Without any such entry, the first entry does.
                                        if (getSchool == "")
                                        {
                                            getSchool = edu.strCompany;
                                            getMajor = edu.strDept;
                                        }
                                        else if (edu.strTitle == "大专" || edu.strTitle == "本科")
                                        {
                                            getSchool = edu.strCompany;
                                            getMajor = edu.strDept;
                                        }
                                        strEduSql = strEduSql + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (" + rid.ToString()
                                            + ",'" + SqlText(edu.strBegin) + "','" + SqlText(edu.strEnd) + "','" + edu.strCompany.Replace("'", "''") + "','" + edu.strDept.Replace("'", "''")
                                            + "','" + edu.strTitle.Replace("'", "''") + "','" + edu.strDetail.Replace("'", "''") + "')";
                                    }
                                    if (strEduSql != "")
                                    {
                                        td.ExecuteNonQuery(strEduSql);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // Non-blank values from the second pass overwrite the name, residence,
                            // email, company, title and source columns. A0110 and PX1 are always
                            // overwritten.
                            string strA0110 = foxmail.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            string strPX1 = foxmail.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            string strInfo = "update zpresumeinfo set A0110='" + strA0110.Replace("'", "''") + "',PX1='" + strPX1.Replace("'", "''") + "'";
                            if (firstCompany.Trim() != "")
                            {
                                strInfo = strInfo + ",F4='" + firstCompany.Replace("'", "''") + "'";
                            }
                            if (firstTitle.Trim() != "")
                            {
                                strInfo = strInfo + ",A0206='" + firstTitle.Replace("'", "''") + "'";
                            }
                            if (foxmail.Pusernamejob.Trim() != "")
                            {
                                strInfo = strInfo + ",A0101='" + foxmail.Pusernamejob.Replace("'", "''") + "'";
                            }
                            if (foxmail.PjuzhuAdd.Trim() != "")
                            {
                                strInfo = strInfo + ",A0112='" + info.FormatCity(foxmail.PjuzhuAdd).Replace("'", "''") + "'";
                            }
                            if (foxmail.Pemail.Trim() != "")
                            {
                                strInfo = strInfo + ",A0122='" + foxmail.Pemail.Replace("'", "''") + "'";
                            }
                            if (strCVSource.Trim() != "")
                            {
                                strInfo = strInfo + ",CVSource='" + SqlText(strCVSource) + "'";
                            }
                            strInfo = strInfo + " where id=" + rid.ToString();
                            td.ExecuteNonQuery(strInfo);
                            if (getSchool.Trim() != "" && getMajor.Trim() != "")
                            {
                                strInfo = "update zpresumeinfo set School='" + getSchool.Replace("'", "''") + "',Major='" + getMajor.Replace("'", "''") + "' where ID=" + rid.ToString();
                                td.ExecuteNonQuery(strInfo);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                }
                catch
                {
                    flag = false;
                }
                #endregion
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Variant keyed by a message ID, with no HTML pass and no duplicate switch. There is no
        /// try around the extraction, so an exception before the insert reaches the caller. It
        /// stores MessageID, ResumeName as A0123, subject, the parsed Date and marital status, then
        /// runs the work-text update and the archive insert.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date, string strA0101)
        {
            bool flag = false;
            GetBaseInfo info = new GetBaseInfo();
            new ClearHtml();
            string strBase = "";
            string strColumn = "";
            ArrayList al = new ArrayList();

            #region 获取标识 存在al中
            // Section headings are gathered as in the other variants.
            string strIntent = "求职意向";
            string strSelf = "自我评价";
            string strWork = "工作经验";
            string strProject = "项目经验";
            string strEdu = "教育经历";
            string strCert = "证书";
            string strLang = "语言能力";
            string strIT = "IT技能";
            string strTrain = "培训经历";
            int iWork = -1;
            int iLang = -1;
            int iIntent = info.GetMatchIndex(strIntent, getTxt);
            al.Add(new FlagItem(iIntent, strIntent));
            int iSelf = info.GetMatchIndex(strSelf, getTxt);
            al.Add(new FlagItem(iSelf, strSelf));
            int iProject = info.GetMatchIndex(strProject, getTxt);
            al.Add(new FlagItem(iProject, strProject));
            int iEdu = info.GetMatchIndex(strEdu, getTxt);
            if (iEdu < 0)
            {
                strEdu = "教育背景";
                iEdu = info.GetMatchIndex(strEdu, getTxt);
                al.Add(new FlagItem(iEdu, strEdu));
            }
            else
            {
                al.Add(new FlagItem(iEdu, strEdu));
            }
            int iCert = info.GetMatchIndex(strCert, getTxt);
            al.Add(new FlagItem(iCert, strCert));
            if (iEdu > 0)
            {
                iLang = getTxt.IndexOf(strLang, iEdu);
                al.Add(new FlagItem(iLang, strLang));
            }
            else if (iWork > 0)
            {
                iLang = getTxt.IndexOf(strLang, iWork);
                al.Add(new FlagItem(iLang, strLang));
            }
            else
            {
                iLang = info.GetMatchIndex(strLang, getTxt);
                al.Add(new FlagItem(iLang, strLang));
            }
            int iIT = getTxt.LastIndexOf(strIT);
            al.Add(new FlagItem(iIT, strIT));
            int iTrain = info.GetMatchIndex(strTrain, getTxt);
            al.Add(new FlagItem(iTrain, strTrain));
            if (iIntent > 0)
            {
                iWork = getTxt.IndexOf(strWork, iIntent);
                al.Add(new FlagItem(iWork, strWork));
            }
            else
            {
                iWork = info.GetMatchIndex(strWork, getTxt);
                al.Add(new FlagItem(iWork, strWork));
            }
            #endregion

            #region 获取位置 存在al中
            // A shorter label set than the other variants. Without 公司：, 职位：, 最高学历 and the second
            // 期望薪水, fields can run further before they hit a boundary.
            string strName = "姓名";
            string strSex = "性别";
            string strLive = "居住地";
            string strWorkYears = "工作年限";
            string strHuKou = "户口";
            string strSalary = "目前年薪";
            string strAddress = "地址";
            string strPostCode = "邮编";
            string strHomeTel = "家庭电话";
            string strMobile = "手机";
            string strHomePage = "个人主页";
            string strOfficeTel = "公司电话";
            string strIdType = "证件类型";
            string strIdNo = "证件号";
            string strSchool = "毕业学校";
            string strDegree = "学历";
            string strContactTel = "联系电话";
            string strJobType = "工作类型";
            string strEduLevel = "教育程度";
            string strWantJob = "期望职位";
            string strWantSalary = "期望薪水";
            string strWantPlace = "期望工作地点";
            string strWantTrade = "期望行业";
            string strSpecialty = "职业专长";
            string strMailBox = "电子邮箱";
            string strIntent2 = "求职意向";
            string strArrive = "到岗所需时间";
            string strBirth = "出生日期";
            string strExperience = "工作经验";
            string strPolitics = "政治面貌";
            string strNation = "民族";
            string strEduBack = "教育背景";
            string strEduHistory = "教育经历";
            string strEmail = "电子邮件";
            string strSkill = "特长技能";
            string strHopeTrade = "希望行业";
            string strTargetPlace = "目标地点";
            string strWantPay = "期望工资";
            string strTargetFunc = "目标职能";
            string strWantWage = "期望薪金";
            string strTech = "技术特长";
            string strWorkHistory = "工作经历";
            string strCountry = "国籍";
            string strMarriage = "婚姻状况";
            string strMarried = "婚否";
            string strHeight = "身高";
            string strHopeFunc = "希望职能";
            string strMonthPay = "期望月薪：";
            string strEasy = "简历个人信息";
            int iName = getTxt.IndexOf(strName);
            al.Add(new FlagItem(iName, strName));
            int iSex = getTxt.IndexOf(strSex);
            al.Add(new FlagItem(iSex, strSex));
            int iLive = info.GetMatchIndex(strLive, getTxt);
            al.Add(new FlagItem(iLive, strLive));
            int iWorkYears = info.GetMatchIndex(strWorkYears, getTxt);
            al.Add(new FlagItem(iWorkYears, strWorkYears));
            int iHuKou = info.GetMatchIndex(strHuKou, getTxt);
            al.Add(new FlagItem(iHuKou, strHuKou));
            int iSalary = info.GetMatchIndex(strSalary, getTxt);
            al.Add(new FlagItem(iSalary, strSalary));
            int iAddress = info.GetMatchIndex(strAddress, getTxt);
            al.Add(new FlagItem(iAddress, strAddress));
            int iPostCode = info.GetMatchIndex(strPostCode, getTxt);
            al.Add(new FlagItem(iPostCode, strPostCode));
            int iMobile = info.GetMatchIndex(strMobile, getTxt);
            al.Add(new FlagItem(iMobile, strMobile));
            int iHomeTel = info.GetMatchIndex(strHomeTel, getTxt);
            al.Add(new FlagItem(iHomeTel, strHomeTel));
            int iHomePage = info.GetMatchIndex(strHomePage, getTxt);
            al.Add(new FlagItem(iHomePage, strHomePage));
            int iOfficeTel = info.GetMatchIndex(strOfficeTel, getTxt);
            al.Add(new FlagItem(iOfficeTel, strOfficeTel));
            int iIdType = info.GetMatchIndex(strIdType, getTxt);
            al.Add(new FlagItem(iIdType, strIdType));
            int iIdNo = info.GetMatchIndex(strIdNo, getTxt);
            al.Add(new FlagItem(iIdNo, strIdNo));
            int iSchool = info.GetMatchIndex(strSchool, getTxt);
            al.Add(new FlagItem(iSchool, strSchool));
            int iDegree = info.GetMatchIndex(strDegree, getTxt);
            al.Add(new FlagItem(iDegree, strDegree));
            int iContactTel = info.GetMatchIndex(strContactTel, getTxt);
            al.Add(new FlagItem(iContactTel, strContactTel));
            int iJobType = info.GetMatchIndex(strJobType, getTxt);
            al.Add(new FlagItem(iJobType, strJobType));
            int iEduLevel = info.GetMatchIndex(strEduLevel, getTxt);
            al.Add(new FlagItem(iEduLevel, strEduLevel));
            int iWantJob = info.GetMatchIndex(strWantJob, getTxt);
            al.Add(new FlagItem(iWantJob, strWantJob));
            int iWantSalary = info.GetMatchIndex(strWantSalary, getTxt);
            al.Add(new FlagItem(iWantSalary, strWantSalary));
            int iWantPlace = info.GetMatchIndex(strWantPlace, getTxt);
            al.Add(new FlagItem(iWantPlace, strWantPlace));
            int iWantTrade = info.GetMatchIndex(strWantTrade, getTxt);
            al.Add(new FlagItem(iWantTrade, strWantTrade));
            int iSpecialty = info.GetMatchIndex(strSpecialty, getTxt);
            al.Add(new FlagItem(iSpecialty, strSpecialty));
            int iMailBox = info.GetMatchIndex(strMailBox, getTxt);
            al.Add(new FlagItem(iMailBox, strMailBox));
            int iIntent2 = info.GetMatchIndex(strIntent2, getTxt);
            al.Add(new FlagItem(iIntent2, strIntent2));
            int iArrive = info.GetMatchIndex(strArrive, getTxt);
            al.Add(new FlagItem(iArrive, strArrive));
            int iBirth = info.GetMatchIndex(strBirth, getTxt);
            al.Add(new FlagItem(iBirth, strBirth));
            int iPolitics = info.GetMatchIndex(strPolitics, getTxt);
            al.Add(new FlagItem(iPolitics, strPolitics));
            int iNation = info.GetMatchIndex(strNation, getTxt);
            al.Add(new FlagItem(iNation, strNation));
            int iEduBack = info.GetMatchIndex(strEduBack, getTxt);
            al.Add(new FlagItem(iEduBack, strEduBack));
            int iEduHistory = info.GetMatchIndex(strEduHistory, getTxt);
            al.Add(new FlagItem(iEduHistory, strEduHistory));
            int iEmail = info.GetMatchIndex(strEmail, getTxt);
            al.Add(new FlagItem(iEmail, strEmail));
            int iSkill = info.GetMatchIndex(strSkill, getTxt);
            al.Add(new FlagItem(iSkill, strSkill));
            int iHopeTrade = info.GetMatchIndex(strHopeTrade, getTxt);
            al.Add(new FlagItem(iHopeTrade, strHopeTrade));
            int iTargetPlace = info.GetMatchIndex(strTargetPlace, getTxt);
            al.Add(new FlagItem(iTargetPlace, strTargetPlace));
            int iWantPay = info.GetMatchIndex(strWantPay, getTxt);
            al.Add(new FlagItem(iWantPay, strWantPay));
            int iTargetFunc = info.GetMatchIndex(strTargetFunc, getTxt);
            al.Add(new FlagItem(iTargetFunc, strTargetFunc));
            int iWantWage = info.GetMatchIndex(strWantWage, getTxt);
            al.Add(new FlagItem(iWantWage, strWantWage));
            int iTech = info.GetMatchIndex(strTech, getTxt);
            al.Add(new FlagItem(iTech, strTech));
            int iWorkHistory = info.GetMatchIndex(strWorkHistory, getTxt);
            al.Add(new FlagItem(iWorkHistory, strWorkHistory));
            int iCountry = info.GetMatchIndex(strCountry, getTxt);
            al.Add(new FlagItem(iCountry, strCountry));
            int iMarriage = info.GetMatchIndex(strMarriage, getTxt);
            al.Add(new FlagItem(iMarriage, strMarriage));
            int iMarried = info.GetMatchIndex(strMarried, getTxt);
            al.Add(new FlagItem(iMarried, strMarried));
            int iHeight = info.GetMatchIndex(strHeight, getTxt);
            al.Add(new FlagItem(iHeight, strHeight));
            int iHopeFunc = info.GetMatchIndex(strHopeFunc, getTxt);
            al.Add(new FlagItem(iHopeFunc, strHopeFunc));
            int iMonthPay = info.GetMatchIndex(strMonthPay, getTxt);
            al.Add(new FlagItem(iMonthPay, strMonthPay));
            int iEasy = info.GetMatchIndex(strEasy, getTxt);
            al.Add(new FlagItem(iEasy, strEasy));
            #endregion

            #region 取工作经验为几年以上
            int iExperience = -1;
            if (iIntent2 > 0)
            {
                iExperience = getTxt.IndexOf(strExperience, iIntent2);
                al.Add(new FlagItem(iExperience, strExperience));
            }
            else
            {
                iExperience = getTxt.LastIndexOf(strExperience);
                al.Add(new FlagItem(iExperience, strExperience));
            }
            #endregion

            #region 取性别
            // Same sex rule as the other variants.
            string strMan = "男";
            string strWoman = "女";
            int iMan = info.GetMatchIndex(strMan, getTxt);
            int iWoman = info.GetMatchIndex(strWoman, getTxt);
            string getSex = "";
            if (iMan > 0 && iWoman == -1)
            {
                getSex = strMan;
                iSex = iMan - strSex.Length;
            }
            else if (iWoman > 0 && iMan == -1)
            {
                getSex = strWoman;
                iSex = iWoman - strSex.Length;
            }
            else if (iMan != -1 && iWoman != -1 && iMan < iWoman)
            {
                getSex = "男";
            }
            else if (iMan != -1 && iWoman != -1 && iWoman < iMan)
            {
                getSex = "女";
            }
            else if (info.GetMatchIndex("先生", getTxt) > 0)
            {
                getSex = "男";
            }
            else if (info.GetMatchIndex("小姐", getTxt) > 0)
            {
                getSex = "女";
            }
            #endregion

            #region 取姓名
            // Only one name route runs: the 姓名 label when present, else the 简历个人信息 to 工作年限 span,
            // else the summary-line patterns. The (ID:...) form is the only fallback after
            // whichever route ran.
            string empName = "";
            if (iName >= 0)
            {
                int iNext = 1000000;
                string strNext = "";
                foreach (FlagItem item in al)
                {
                    if (item.Index > iName && item.Index < iNext)
                    {
                        iNext = item.Index;
                        strNext = item.Value;
                    }
                }
                if (getTxt.Length > iNext - iName - strName.Length)
                {
                    empName = getTxt.Substring(iName + strName.Length, iNext - iName - strName.Length).Replace("：", "").Replace(":", "");
                }
                if (empName.Length > 3 && strNext != "性别")
                {
                    empName = empName.Substring(0, 3);
                }
                else if (strNext == "性别" && empName.Length > 30)
                {
                    empName = Regex.Match(getTxt, "姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}").Value;
                    if (empName.Trim() != "")
                    {
                        empName = empName.Substring(0, empName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                    }
                }
            }
            else if (iEasy > 0 && iWorkYears > 0 && iWorkYears > iEasy + 6)
            {
                empName = getTxt.Substring(iEasy + 6, iWorkYears - 6 - iEasy);
                if (empName.Length > 20)
                {
                    empName = empName.Substring(0, 3);
                }
            }
            else
            {
                // The summary-line checks compare against the subject argument, keeping two
                // characters only when the subject contains them but not the three-character
                // prefix.
                string strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|").Value;
                if (strMatch.Trim() != "" && strMatch.Length > 5)
                {
                    empName = strMatch.Substring(0, 3);
                    if (subject.IndexOf(empName) < 0)
                    {
                        empName = strMatch.Substring(0, 2);
                        if (subject.IndexOf(empName) < 0)
                        {
                            empName = strMatch.Substring(0, 3);
                        }
                    }
                }
                else
                {
                    strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|").Value;
                    if (strMatch.Trim() != "" && strMatch.Length > 5)
                    {
                        empName = strMatch.Substring(0, 3);
                        if (subject.IndexOf(empName) < 0)
                        {
                            empName = strMatch.Substring(0, 2);
                            if (subject.IndexOf(empName) < 0)
                            {
                                empName = strMatch.Substring(0, 3);
                            }
                        }
                    }
                    else
                    {
                        empName = Regex.Match(getTxt, "简历个人信息[\\u4e00-\\u9fa5]{2,3}工作年限：").Value;
                        if (empName.Trim() != "")
                        {
                            empName = empName.Replace("简历个人信息", "").Replace("工作年限：", "");
                        }
                        if (empName.Trim() == "")
                        {
                            strMatch = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|").Value;
                            if (strMatch.Trim() != "" && strMatch.Length > 5)
                            {
                                empName = strMatch.Substring(0, 3);
                                if (subject.IndexOf(empName) < 0)
                                {
                                    empName = strMatch.Substring(0, 2);
                                    if (subject.IndexOf(empName) < 0)
                                    {
                                        empName = strMatch.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (empName.Trim() == "")
            {
                empName = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}\\(ID:[0-9]{5,20}\\)").Value;
                if (empName.Trim() != "")
                {
                    empName = Regex.Replace(empName, "\\(ID:[0-9]{5,20}\\)", "");
                }
            }
            #endregion

            // getLive is not shortened in this variant, so the full text up to the next label
            // other than 地址 is stored.
            string getYear = "";
            string getLive = "";
            if (iLive > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iLive && item.Index < iNext && item.Value != "地址")
                    {
                        iNext = item.Index;
                    }
                }
                if (getTxt.Length > iNext - iLive - strLive.Length)
                {
                    getLive = getTxt.Substring(iLive + strLive.Length, iNext - iLive - strLive.Length).Replace("：", "").Replace(":", "");
                }
            }

            #region 取出生日期
            // Birth comes only from the 出生日期 label or getBirthForOther, cut to ten characters when
            // longer than twenty. No summary-line or age patterns are used.
            string getBirth = "";
            if (iBirth > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iBirth && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (getTxt.Length > iNext - iBirth - strBirth.Length)
                {
                    getBirth = getTxt.Substring(iBirth + strBirth.Length, iNext - iBirth - strBirth.Length).Replace("：", "").Replace(":", "");
                }
            }
            else
            {
                getBirth = info.getBirthForOther(getTxt);
            }
            if (getBirth.Length > 20)
            {
                getBirth = getBirth.Substring(0, 10);
            }
            #endregion

            // The phone comes only from the text after 手机, cleaned of characters outside
            // U+0000–U+00FF and of ASCII letters, and cut to 18 when longer than 20.
            string getPhone = "";
            string empId2 = "";
            string strA0112 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (iMobile > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iMobile && item.Index < iNext && item.Value != "电话")
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext - iMobile - strMobile.Length < getTxt.Length)
                {
                    getPhone = getTxt.Substring(iMobile + strMobile.Length, iNext - iMobile - strMobile.Length).Replace("：", "").Replace(":", "");
                }
                else if (iNext == 1000000)
                {
                    getPhone = getTxt.Substring(iMobile + strMobile.Length, getTxt.Length - iMobile - strMobile.Length).Replace("：", "").Replace(":", "");
                }
            }
            getPhone = Regex.Replace(getPhone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
            if (getPhone.Length > 20)
            {
                getPhone = getPhone.Substring(0, 18);
            }

            #region 判断重复
            // Duplicate check without the email key: name, sex and birth together, else the
            // subject plus whichever of those are known. Email is extracted only after this point.
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            if (empName.Trim() != "" && getSex.Trim() != "" && getBirth.Trim() != "")
            {
                string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(empName) + "' and A0102='" + SqlText(getSex) + "' and A0103='" + SqlText(getBirth) + "'";
                object oSame = td.ExecuteScalar(sqlSame);
                if (oSame != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(oSame.ToString());
                    return true;
                }
            }
            else
            {
                string sqlSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(subject) + "' ";
                if (empName != "")
                {
                    sqlSame = sqlSame + " and A0101='" + SqlText(empName) + "'";
                }
                if (getSex != "")
                {
                    sqlSame = sqlSame + " and A0102='" + SqlText(getSex) + "'";
                }
                if (getBirth != "")
                {
                    sqlSame = sqlSame + " and A0103='" + SqlText(getBirth) + "'";
                }
                object oSame = td.ExecuteScalar(sqlSame);
                if (oSame != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(oSame.ToString());
                    return true;
                }
            }
            #endregion

            #region 取个人信息
            string getMarry = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                getMarry = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                getMarry = "已婚";
            }
            // Email extraction and label stripping work as in the first variant. The value is used
            // only for the insert and the archive row.
            string getEmail = "";
            if (iName > 0)
            {
                getEmail = info.getEmail(getTxt.Substring(iName, getTxt.Length - iName));
            }
            else
            {
                getEmail = info.getEmail(getTxt);
            }
            if (getEmail != "")
            {
                getEmail = getEmail.ToLower();
                if (getEmail.IndexOf("电子邮件") >= 0)
                {
                    int iPos = getEmail.IndexOf("电子邮件");
                    getEmail = getEmail.Substring(iPos + 4, getEmail.Length - iPos - 4);
                }
                else if (getEmail.IndexOf("email") >= 0)
                {
                    int iPos = getEmail.IndexOf("email");
                    getEmail = getEmail.Substring(iPos + 5, getEmail.Length - iPos - 5);
                }
                else if (getEmail.IndexOf("e-mail") >= 0)
                {
                    int iPos = getEmail.IndexOf("e-mail");
                    getEmail = getEmail.Substring(iPos + 6, getEmail.Length - iPos - 6);
                }
            }
            // Work years, salary, education and household registration follow the first variant's
            // rules.
            string getNowjob = "";
            if (iWorkYears > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iWorkYears && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000)
                {
                    getNowjob = getTxt.Substring(iWorkYears + strWorkYears.Length, iNext - iWorkYears - strWorkYears.Length).Replace("：", "").Replace(":", "");
                }
                if (getNowjob.Length > 10)
                {
                    getNowjob = getNowjob.Substring(0, 9);
                }
            }
            if (getNowjob.Trim() == "")
            {
                string[] values = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上",
                    "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年以上", "2年以上", "3年以上" };
                foreach (string strValue in values)
                {
                    if (info.GetMatchIndex(strValue, getTxt) > 0)
                    {
                        getNowjob = strValue.Trim();
                        break;
                    }
                }
            }
            if (getNowjob.Trim() == "")
            {
                getNowjob = GetnianxianJob(getTxt);
            }

            string getSalary = "";
            if (iSalary > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iSalary && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext - iSalary - strSalary.Length < getTxt.Length)
                {
                    getSalary = getTxt.Substring(iSalary + strSalary.Length, iNext - iSalary - strSalary.Length).Replace("：", "").Replace(":", "");
                    if (getSalary.Length > 9)
                    {
                        getSalary = getSalary.Substring(0, 9);
                    }
                }
            }
            string studyJobName = "";
            if (iEduBack > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iEduBack && item.Index < iNext && item.Value != "专业" && item.Value != "毕业院校")
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext - iEduBack - strEduBack.Length < getTxt.Length)
                {
                    studyJobName = getTxt.Substring(iEduBack + strEduBack.Length, iNext - iEduBack - strEduBack.Length).Replace("：", "").Replace(":", "");
                }
                else if (iNext == 1000000)
                {
                    studyJobName = getTxt.Substring(iEduBack + strEduBack.Length, getTxt.Length - iEduBack - strEduBack.Length).Replace("'", "''");
                    if (studyJobName.Length > 400)
                    {
                        studyJobName = studyJobName.Substring(0, 400);
                    }
                }
            }
            else if (iEduHistory > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iEduHistory && item.Index < iNext && item.Value != "专业")
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext - iEduHistory - strEduHistory.Length < getTxt.Length)
                {
                    studyJobName = getTxt.Substring(iEduHistory + strEduHistory.Length, iNext - iEduHistory - strEduHistory.Length).Replace("：", "").Replace(":", "");
                }
                else if (iNext == 1000000)
                {
                    studyJobName = getTxt.Substring(iEduHistory + strEduHistory.Length, getTxt.Length - iEduHistory - strEduHistory.Length).Replace("'", "''");
                    if (studyJobName.Length > 400)
                    {
                        studyJobName = studyJobName.Substring(0, 400);
                    }
                }
            }
            studyJobName = studyJobName.Replace("'", "''");
            string getXueLiWgx = "";
            if (studyJobName.Trim() != "")
            {
                getXueLiWgx = info.getXueLiWgx2(studyJobName);
            }
            if (getXueLiWgx == "" || getXueLiWgx == "未填写")
            {
                getXueLiWgx = info.getXueLiWgx2(getTxt);
            }
            string getHuKou = "";
            if (iHuKou > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iHuKou && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000)
                {
                    getHuKou = getTxt.Substring(iHuKou + strHuKou.Length, iNext - iHuKou - strHuKou.Length).Replace("：", "").Replace(":", "");
                }
                if (getHuKou.Length > 50)
                {
                    getHuKou = getHuKou.Substring(0, 3);
                }
            }
            #endregion

            #region 获取的值链接
            // Same 14-value order as the other variants. Nothing here changes after the insert
            // except through the update below.
            strBase = "'" + SqlText(empName) + "','" + SqlText(getSex) + "','" + SqlText(getBirth) + "','" + SqlText(getLive) + "','" + SqlText(getSalary) + "'";
            strBase = strBase + ",'" + studyJobName + "','" + SqlText(getEmail) + "','" + empId2 + "','" + strA0112 + "','" + SqlText(getPhone) + "'";
            strBase = strBase + ",'" + SqlText(getNowjob) + "','" + SqlText(getHuKou) + "','" + getYear + "','" + SqlText(getXueLiWgx) + "'";
            #endregion

            #region 其他信息截取
            // The trade, place, pay and function rules match the other variants. Here the primary
            // 期望工资 cut has no positive-length test, and the secondary place cut has no upper
            // bound.
            string getBeginYear = "";
            if (iTargetFunc < 0)
            {
                iTargetFunc = info.GetMatchIndex("寻求职位", getTxt);
            }
            string getTrade = "";
            string getPlace = "";
            string getPay = "";
            string getFunc = "";
            if (iHopeTrade > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iHopeTrade && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000)
                {
                    getTrade = getTxt.Substring(iHopeTrade + strHopeTrade.Length, iNext - iHopeTrade - strHopeTrade.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (iTargetPlace > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iTargetPlace && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000)
                {
                    getPlace = getTxt.Substring(iTargetPlace + strTargetPlace.Length, iNext - iTargetPlace - strTargetPlace.Length).Replace("：", "").Replace(":", "");
                    if (getPlace.Length > 10)
                    {
                        getPlace = getPlace.Substring(0, 10);
                    }
                }
            }
            if (iWantPay > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iWantPay && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000)
                {
                    getPay = getTxt.Substring(iWantPay + strWantPay.Length, iNext - iWantPay - strWantPay.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (iTargetFunc > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iTargetFunc && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext - iTargetFunc - strTargetFunc.Length > 0 && iNext - iTargetFunc - strTargetFunc.Length < getTxt.Length)
                {
                    getFunc = getTxt.Substring(iTargetFunc + strTargetFunc.Length, iNext - iTargetFunc - strTargetFunc.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (iHopeTrade < 0 && iWantTrade > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iWantTrade && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000 && iNext - iWantTrade - strWantTrade.Length > 0)
                {
                    getTrade = getTxt.Substring(iWantTrade + strWantTrade.Length, iNext - iWantTrade - strWantTrade.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (iTargetPlace < 0 && iWantPlace > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iWantPlace && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000 && iNext - iWantPlace - strWantPlace.Length > 0)
                {
                    getPlace = getTxt.Substring(iWantPlace + strWantPlace.Length, iNext - iWantPlace - strWantPlace.Length).Replace("：", "").Replace(":", "");
                    if (getPlace.Length > 10)
                    {
                        getPlace = getPlace.Substring(0, 10);
                    }
                }
            }
            if (iWantPay < 0)
            {
                if (iWantSalary > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantSalary && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iWantSalary - strWantSalary.Length > 0 && iNext - iWantSalary - strWantSalary.Length < getTxt.Length)
                    {
                        getPay = getTxt.Substring(iWantSalary + strWantSalary.Length, iNext - iWantSalary - strWantSalary.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iWantWage > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem item in al)
                    {
                        if (item.Index > iWantWage && item.Index < iNext)
                        {
                            iNext = item.Index;
                        }
                    }
                    if (iNext - iWantWage - strWantWage.Length > 0 && iNext - iWantWage - strWantWage.Length < getTxt.Length)
                    {
                        getPay = getTxt.Substring(iWantWage + strWantWage.Length, iNext - iWantWage - strWantWage.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            if (iTargetFunc < 0 && iWantJob > 0)
            {
                int iNext = 1000000;
                foreach (FlagItem item in al)
                {
                    if (item.Index > iWantJob && item.Index < iNext)
                    {
                        iNext = item.Index;
                    }
                }
                if (iNext != 1000000 && iNext - iWantJob - strWantJob.Length > 0)
                {
                    getFunc = getTxt.Substring(iWantJob + strWantJob.Length, iNext - iWantJob - strWantJob.Length).Replace("：", "").Replace(":", "");
                }
            }
            #endregion

            #region 向表中插入数据
            // Only this region is wrapped in a try, so failures during insert and update return
            // false instead of reaching the caller.
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            try
            {
                string strUser = getUser;
                // Here strColumn ends with the user. MessageID, ResumeName, subject, date and
                // marital status are appended in the insert for the columns MessageID, A0123,
                // subject, RDate and A0105.
                strColumn = "'" + SqlText(getBeginYear) + "','" + SqlText(getPlace) + "'";
                strColumn = strColumn + ",'" + SqlText(getTrade) + "','" + SqlText(getFunc) + "','" + SqlText(getPay) + "'";
                strColumn = strColumn + "," + strBase + ",'" + SqlText(strUser) + "'";

                string strins = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                strins += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";
                // Date is parsed with Convert.ToDateTime, so an empty or malformed Date throws
                // into the catch and the method returns false.
                strins = "insert into ZPResumeInfo(" + strins + ")values(" + strColumn + ",'" + SqlText(MessageID) + "','" + SqlText(ResumeName) + "','" + SqlText(subject)
                    + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + getMarry + "')";
                strins += "; select @@IDentity";
                object rid = dataAccess.ExecuteScalar(strins);
                // A non-null identity marks success. The work-text update and archive insert then
                // run inside their own try.
                if (rid != null)
                {
                    flag = true;
                    try
                    {
                        string strWorkText = "";
                        string strF = info.GetF2(getTxt);
                        if (strF.Length > 20)
                        {
                            strF = strF.Substring(0, 8);
                        }
                        if (iWork > 0)
                        {
                            int iNext = 1000000;
                            foreach (FlagItem item in al)
                            {
                                if (item.Index > iWork && item.Index < iNext && item.Value != strLive)
                                {
                                    iNext = item.Index;
                                }
                            }
                            if (iNext != 1000000 && iNext - iWork - strWork.Length < getTxt.Length)
                            {
                                strWorkText = getTxt.Substring(iWork + strWork.Length, iNext - iWork - strWork.Length).Replace("'", "''");
                            }
                            else if (iNext == 1000000)
                            {
                                strWorkText = getTxt.Substring(iWork + strWork.Length, getTxt.Length - iWork - strWork.Length).Replace("'", "''");
                                if (strWorkText.Length > 800)
                                {
                                    strWorkText = strWorkText.Substring(0, 800);
                                }
                            }
                        }
                        else if (iWorkHistory > 0)
                        {
                            int iNext = 1000000;
                            foreach (FlagItem item in al)
                            {
                                if (item.Index > iWorkHistory && item.Index < iNext && item.Value != strLive)
                                {
                                    iNext = item.Index;
                                }
                            }
                            if (iNext != 1000000 && iNext - iWorkHistory - strWorkHistory.Length < getTxt.Length)
                            {
                                strWorkText = getTxt.Substring(iWorkHistory + strWorkHistory.Length, iNext - iWorkHistory - strWorkHistory.Length).Replace("'", "''");
                            }
                            else if (iNext == 1000000)
                            {
                                strWorkText = getTxt.Substring(iWorkHistory + strWorkHistory.Length, getTxt.Length - iWorkHistory - strWorkHistory.Length).Replace("'", "''");
                                if (strWorkText.Length > 800)
                                {
                                    strWorkText = strWorkText.Substring(0, 800);
                                }
                            }
                        }
                        string strOther = "附加信息";
                        int iOther = info.GetMatchIndex(strOther, getTxt);
                        al.Add(new FlagItem(iOther, strOther));
                        // strF4 is local here and only the update writes it. The insert has no F4
                        // column in this variant.
                        string strF4 = "";
                        if (strWorkText.Trim() != "")
                        {
                            getBeginYear = info.GetBeginWorkYearForBZ(strWorkText);
                            strF4 = info.GetF4(strWorkText);
                        }
                        // Same update as the other variants: F4, A0125 set to the row ID, begin
                        // year, F2, and the parameterised work text in F1.
                        string strUpdate = "update ZPResumeInfo set F4='" + strF4.Replace("'", "''") + "',A0125='" + rid.ToString() +
                            "',A0201='" + SqlText(getBeginYear) + "',F1=@strF2,F2='" + SqlText(strF) + "' where ID=" + rid.ToString();
                        SqlCommand inSQL = new SqlCommand(strUpdate);
                        SqlParameter inSQLF = inSQL.Parameters.Add("@strF2", SqlDbType.Text);
                        inSQLF.Value = strWorkText.Replace("'", "’");
                        td.ExecuteNonQuery(inSQL);

                        strUpdate = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + rid.ToString() + ",'" + getTxt.Replace("'", "''")
                            + "$$$" + empName.Replace("'", "’") + "$$$" + getEmail.Replace("'", "’") + "$$$" + getPhone.Replace("'", "’") + "$$$')";
                        dataAccess.ExecuteNonQuery(strUpdate);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    flag = false;
                }
            }
            catch
            {
                flag = false;
            }
            #endregion
            return flag;
        }
        #endregion

        /// <summary>
        /// Does no setup. Each Flag20Info call creates its own helpers and data-access objects;
        /// only SameResume and SameResumeID live on the instance.
        /// </summary>
        public www51jobcomNew()
        {
        }
    }
}
