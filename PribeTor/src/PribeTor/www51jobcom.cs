/*
 * Turns one plain-text résumé into a new ZPResumeInfo row plus work, education and project rows.
 * Flag20Info first records where each known Chinese label occurs in the text as FlagItem entries
 * in one list. It then reads most fields as the text between a label and the nearest recorded
 * label after it, falling back to regex patterns and GetBaseInfo helpers. The phone, e-mail, name,
 * sex and birthday it finds drive an optional duplicate lookup that can end the call early,
 * setting SameResume and SameResumeID. Otherwise it inserts the main row, takes the new ID from
 * the same batch, and uses that ID for follow-up updates and for the child rows built by
 * FlagFoxmailResumeAnanly.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace PribeTor
{
    public partial class www51jobcom
    {
        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling each single quote; null becomes
        /// an empty string. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses getTxt, the plain text of one résumé, and either reports a matching stored résumé
        /// or stores a new one. getSubject goes to the subject column and is also used to check
        /// name candidates and as the last duplicate key; getUser becomes CreUser; getDate, or the
        /// current time when empty, becomes RDate; sourceHtml feeds Get51jobA0206 and the analyzer.
        /// Returns true when blSameCV finds a match or when the insert returns an ID, and false
        /// when the insert returns no ID or an exception occurs before the insert completes.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate, string sourceHtml, bool blSameCV)
        {
            // Result flag; stays false unless the main insert returns an identity value or the
            // duplicate check returns early.
            bool bl = false;
            // An exception thrown before the insert block, for example from a Substring whose
            // computed length is negative, lands in the outer catch and makes the method return
            // false with nothing written.
            try
            {
                // getBase supplies GetMatchIndex, the label finder used for most labels; every
                // result is treated as absent when negative, and many tests below demand a
                // position above zero, so a label at the very start of the text fails those tests.
                GetBaseInfo getBase = new GetBaseInfo();
                ClearHtml clear = new ClearHtml();
                // ss collects the middle part of the VALUES list and sr the full list; their order
                // has to match the column list in s2 exactly.
                string ss = "";
                string sr = "";
                // AL holds one FlagItem per label search, misses included with index -1. Every
                // field read later looks for the smallest Index in AL that is greater than its own
                // label's index, so any label recorded here can end another label's value; entries
                // at -1 never qualify because a found position is never below 0.
                System.Collections.ArrayList AL = new System.Collections.ArrayList();
                // Section headings. Their positions mainly serve as boundaries in AL; the work
                // heading is also the start of the work text copied after the insert.
                string sqiuzhiPos = "求职意向";
                string sselfPos = "自我评价";//自我评价
                string sworkPos = "工作经验";//工作经验
                //项目经验：
                string strproject = "项目经验";
                string sschoolPos = "教育经历";//教育经历
                string educationInfo = "证书";//证书
                string languagePos = "语言能力";//语言能力
                string itPos = "IT技能";
                string trainPos = "培训经历";

                // Every position starts at -1, the same value used for a label that is not found.
                int qiuzhiPos_Index = -1;
                int selfPos_Index = -1;
                int workPos_Index = -1;
                int projectPos_Index = -1;
                int schoolPos_Index = -1;
                int educationInfo_pos = -1;
                int languagePos_Index = -1;
                int itPos_Index = -1;
                int trainPos_Index = -1;

                // Each search result is added to AL at once, found or not; the order of entries in
                // AL does not matter because every boundary scan looks at all of them.
                qiuzhiPos_Index = getBase.GetMatchIndex(sqiuzhiPos, getTxt);
                AL.Add(new FlagItem(qiuzhiPos_Index, sqiuzhiPos));
                selfPos_Index = getBase.GetMatchIndex(sselfPos, getTxt);
                AL.Add(new FlagItem(selfPos_Index, sselfPos));
                projectPos_Index = getBase.GetMatchIndex(strproject, getTxt);
                AL.Add(new FlagItem(projectPos_Index, strproject));
                // When 教育经历 is absent, the heading 教育背景 is tried instead and recorded under that
                // name.
                schoolPos_Index = getBase.GetMatchIndex(sschoolPos, getTxt);
                if (schoolPos_Index < 0)
                {
                    sschoolPos = "教育背景";
                    schoolPos_Index = getBase.GetMatchIndex(sschoolPos, getTxt);
                    AL.Add(new FlagItem(schoolPos_Index, sschoolPos));
                }
                else
                {
                    AL.Add(new FlagItem(schoolPos_Index, sschoolPos));
                }
                // 证书 is recorded only as a boundary for other values.
                educationInfo_pos = getBase.GetMatchIndex(educationInfo, getTxt);
                AL.Add(new FlagItem(educationInfo_pos, educationInfo));
                // The language heading is searched only from the education heading onward, so an
                // earlier mention of 语言能力 is not taken as the section start.
                if (schoolPos_Index > 0)
                {
                    languagePos_Index = getTxt.IndexOf(languagePos, schoolPos_Index);
                    AL.Add(new FlagItem(languagePos_Index, languagePos));
                }
                else if (workPos_Index > 0)
                {
                    languagePos_Index = getTxt.IndexOf(languagePos, workPos_Index);
                    AL.Add(new FlagItem(languagePos_Index, languagePos));
                }
                else
                {
                    languagePos_Index = getBase.GetMatchIndex(languagePos, getTxt);
                    AL.Add(new FlagItem(languagePos_Index, languagePos));
                }

                // LastIndexOf takes the last IT技能 occurrence, so a mention in an earlier section
                // does not become the boundary.
                itPos_Index = getTxt.LastIndexOf(itPos);
                AL.Add(new FlagItem(itPos_Index, itPos));
                trainPos_Index = getBase.GetMatchIndex(trainPos, getTxt);
                AL.Add(new FlagItem(trainPos_Index, trainPos));
                // 工作经验 is searched from the 求职意向 heading onward when that heading is past position
                // 0, otherwise through GetMatchIndex over the whole text; the work-detail copy
                // after the insert starts from the position set here.
                if (qiuzhiPos_Index > 0)
                {
                    workPos_Index = getTxt.IndexOf(sworkPos, qiuzhiPos_Index);
                    AL.Add(new FlagItem(workPos_Index, sworkPos));
                }
                else
                {
                    workPos_Index = getBase.GetMatchIndex(sworkPos, getTxt);
                    AL.Add(new FlagItem(workPos_Index, sworkPos));
                }

                // Field labels. Those ending in a full-width colon only match the labelled form,
                // so words such as 学校 or 职位 in running text without a colon do not become
                // boundaries.
                string Surname = "姓名";
                string Sex = "性别";
                string HomeAdd = "居住地";
                string BeginWorkYear = "工作年限";
                string Hukou = "户口";
                string nianxin = "目前年薪";
                string Address = "地址";
                string Code = "邮编";
                string FamilyPhone = "家庭电话";
                string MyPhoneNum = "移动电话";
                string myHome = "个人主页";
                string workCompanyPhone = "公司电话";
                string IdentityType = "证件类型";
                string IdentityCardNum = "证件号";
                string schoolName = "毕业学校";
                string studyLevel = "学历";
                string zhaopinPhone = "联系电话";
                string Job_Type = "工作类型";

                string strEducation = "教育程度";
                string jobTitle = "期望职位";
                string jobSalary = "期望薪资";
                string jobAddress = "期望工作地点";
                string jobIndu = "期望行业";
                string jobSpec = "职业专长";
                string jobEmail = "电子邮箱";
                string jobType = "求职意向";
                string countYear = "到岗所需时间";
                string birthDay = "出生日期";
                string beginWork = "工作经验";

                string strCT1 = "政治面貌";
                string strNationality = "民族";
                string educationoption = "教育背景";
                string educationChk = "教育经历";
                string myEmail = "电子邮件";
                string itSpec = "特长技能";
                string hopeIndu = "希望行业";
                string hopeAddress = "目标地点";
                string hopeSalary = "期望工资";
                string hopeSpec = "目标职能";
                string hopeSalaryta = "期望薪金";
                string itSpec2 = "技术特长";
                string workInfo = "工作经历";

                string Nationality = "国籍";
                string strCT06 = "婚姻状况";
                string strCT08 = "婚否";
                string strCT05 = "身高";
                string hopeJobQT = "希望职能";
                string strMyPhone2 = "手机";
                string baseInfo = "简历个人信息";

                string strCompany = "职位：";
                string zuigaoxueli = "最高学历";
                string strCompany2 = "]公司：";
                string strCompany3 = "公司：";
                string strCV09_2b = "所属行业：";
                string strCV09_2b_2 = "行业：";
                string strStudyLevel = "学历：";
                string strSchool = "学校：";
                string strCV09_2a = "学校行业：";
                string strHopeSalary2b = "期望月薪：";
                string strHopeSalary3 = "期望薪水";
                string strzhuanye = "专业：";
                string strCV09_2a_stmetype2 = "电话：";

                // 姓名 and 性别 use plain IndexOf, the first occurrence, while most other labels go
                // through GetMatchIndex.
                int SurnamePos_Index = getTxt.IndexOf(Surname);
                AL.Add(new FlagItem(SurnamePos_Index, Surname));
                int sexPos_Index = getTxt.IndexOf(Sex);
                AL.Add(new FlagItem(sexPos_Index, Sex));
                // From here on every field label also goes into AL, so field labels bound section
                // text and section headings bound field values alike.
                int homePos_Index = getBase.GetMatchIndex(HomeAdd, getTxt);
                AL.Add(new FlagItem(homePos_Index, HomeAdd));
                int yearPos_Index = getBase.GetMatchIndex(BeginWorkYear, getTxt);
                AL.Add(new FlagItem(yearPos_Index, BeginWorkYear));
                int huKou_Index = getBase.GetMatchIndex(Hukou, getTxt);
                AL.Add(new FlagItem(huKou_Index, Hukou));
                int nianxinPos_Index = getBase.GetMatchIndex(nianxin, getTxt);
                AL.Add(new FlagItem(nianxinPos_Index, nianxin));
                int addressPos_Index = getBase.GetMatchIndex(Address, getTxt);
                AL.Add(new FlagItem(addressPos_Index, Address));
                int codePos_Index = getBase.GetMatchIndex(Code, getTxt);
                AL.Add(new FlagItem(codePos_Index, Code));
                int myPhonePos_Index = getBase.GetMatchIndex(MyPhoneNum, getTxt);
                AL.Add(new FlagItem(myPhonePos_Index, MyPhoneNum));
                int familyPhonePos_Index = getBase.GetMatchIndex(FamilyPhone, getTxt);
                AL.Add(new FlagItem(familyPhonePos_Index, FamilyPhone));
                int myHomePos_Index = getBase.GetMatchIndex(myHome, getTxt);
                AL.Add(new FlagItem(myHomePos_Index, myHome));
                int workCompanyPhonePos_Index = getBase.GetMatchIndex(workCompanyPhone, getTxt);
                AL.Add(new FlagItem(workCompanyPhonePos_Index, workCompanyPhone));
                int IdentityTypePos_Index = getBase.GetMatchIndex(IdentityType, getTxt);
                AL.Add(new FlagItem(IdentityTypePos_Index, IdentityType));
                int IdentityCardNumPos_Index = getBase.GetMatchIndex(IdentityCardNum, getTxt);
                AL.Add(new FlagItem(IdentityCardNumPos_Index, IdentityCardNum));
                int schoolNamePos_Index = getBase.GetMatchIndex(schoolName, getTxt);
                AL.Add(new FlagItem(schoolNamePos_Index, schoolName));
                int studyLevelPos_Index = getBase.GetMatchIndex(studyLevel, getTxt);
                AL.Add(new FlagItem(studyLevelPos_Index, studyLevel));
                int zhaopinPhonePos_Index = getBase.GetMatchIndex(zhaopinPhone, getTxt);
                AL.Add(new FlagItem(zhaopinPhonePos_Index, zhaopinPhone));
                int Job_TypePos_Index = getBase.GetMatchIndex(Job_Type, getTxt);
                AL.Add(new FlagItem(Job_TypePos_Index, Job_Type));
                int EducationPos_Index = getBase.GetMatchIndex(strEducation, getTxt);
                AL.Add(new FlagItem(EducationPos_Index, strEducation));
                int jobTitlePos_Index = getBase.GetMatchIndex(jobTitle, getTxt);
                AL.Add(new FlagItem(jobTitlePos_Index, jobTitle));
                int jobSalaryPos_Index = getBase.GetMatchIndex(jobSalary, getTxt);
                AL.Add(new FlagItem(jobSalaryPos_Index, jobSalary));
                int jobAddressPos_Index = getBase.GetMatchIndex(jobAddress, getTxt);
                AL.Add(new FlagItem(jobAddressPos_Index, jobAddress));
                int jobInduPos_Index = getBase.GetMatchIndex(jobIndu, getTxt);
                AL.Add(new FlagItem(jobInduPos_Index, jobIndu));
                int jobSpecPos_Index = getBase.GetMatchIndex(jobSpec, getTxt);
                AL.Add(new FlagItem(jobSpecPos_Index, jobSpec));
                int jobEmailPos_Index = getBase.GetMatchIndex(jobEmail, getTxt);
                AL.Add(new FlagItem(jobEmailPos_Index, jobEmail));
                int jobTypePos_Index = getBase.GetMatchIndex(jobType, getTxt);
                AL.Add(new FlagItem(jobTypePos_Index, jobType));
                int countYearPos_Index = getBase.GetMatchIndex(countYear, getTxt);
                AL.Add(new FlagItem(countYearPos_Index, countYear));
                int birthDayPos_Index = getBase.GetMatchIndex(birthDay, getTxt);
                AL.Add(new FlagItem(birthDayPos_Index, birthDay));
                int strCT1Pos_Index = getBase.GetMatchIndex(strCT1, getTxt);
                AL.Add(new FlagItem(strCT1Pos_Index, strCT1));
                int NationalityPos_Index = getBase.GetMatchIndex(strNationality, getTxt);
                AL.Add(new FlagItem(NationalityPos_Index, strNationality));
                int educationoptionPos_Index = getBase.GetMatchIndex(educationoption, getTxt);
                AL.Add(new FlagItem(educationoptionPos_Index, educationoption));
                int educationChkPos_Index = getBase.GetMatchIndex(educationChk, getTxt);
                AL.Add(new FlagItem(educationChkPos_Index, educationChk));
                int myEmailPos_Index = getBase.GetMatchIndex(myEmail, getTxt);
                AL.Add(new FlagItem(myEmailPos_Index, myEmail));
                int itSpecPos_Index = getBase.GetMatchIndex(itSpec, getTxt);
                AL.Add(new FlagItem(itSpecPos_Index, itSpec));
                int hopeIndePos_Index = getBase.GetMatchIndex(hopeIndu, getTxt);
                AL.Add(new FlagItem(hopeIndePos_Index, hopeIndu));
                int hopeAddressPos_Index = getBase.GetMatchIndex(hopeAddress, getTxt);
                AL.Add(new FlagItem(hopeAddressPos_Index, hopeAddress));
                int hopeSalaryPos_Index = getBase.GetMatchIndex(hopeSalary, getTxt);
                AL.Add(new FlagItem(hopeSalaryPos_Index, hopeSalary));
                int hopeSpecPos_Index = getBase.GetMatchIndex(hopeSpec, getTxt);
                AL.Add(new FlagItem(hopeSpecPos_Index, hopeSpec));
                int hopeSalaryta_Index = getBase.GetMatchIndex(hopeSalaryta, getTxt);
                AL.Add(new FlagItem(hopeSalaryta_Index, hopeSalaryta));
                int itSpec2Pos_Index = getBase.GetMatchIndex(itSpec2, getTxt);
                AL.Add(new FlagItem(itSpec2Pos_Index, itSpec2));
                int workInfoPos_Index = getBase.GetMatchIndex(workInfo, getTxt);
                AL.Add(new FlagItem(workInfoPos_Index, workInfo));
                int NationalityPos2_Index = getBase.GetMatchIndex(Nationality, getTxt);
                AL.Add(new FlagItem(NationalityPos2_Index, Nationality));
                int strCT06Pos_Index = getBase.GetMatchIndex(strCT06, getTxt);
                AL.Add(new FlagItem(strCT06Pos_Index, strCT06));
                int strCT08Pos_Index = getBase.GetMatchIndex(strCT08, getTxt);
                AL.Add(new FlagItem(strCT08Pos_Index, strCT08));
                int strCT05Pos_Index = getBase.GetMatchIndex(strCT05, getTxt);
                AL.Add(new FlagItem(strCT05Pos_Index, strCT05));
                int hopeJobQTPos_Index = getBase.GetMatchIndex(hopeJobQT, getTxt);
                AL.Add(new FlagItem(hopeJobQTPos_Index, hopeJobQT));
                int strMyPhone2Pos_Index = getBase.GetMatchIndex(strMyPhone2, getTxt);
                AL.Add(new FlagItem(strMyPhone2Pos_Index, strMyPhone2));
                int baseInfoPos_Index = getBase.GetMatchIndex(baseInfo, getTxt);
                AL.Add(new FlagItem(baseInfoPos_Index, baseInfo));
                // LastIndexOf picks the last 职位：, which the title extraction further down reads
                // from.
                int aldProInfo_Index = getTxt.LastIndexOf(strCompany);
                AL.Add(new FlagItem(aldProInfo_Index, strCompany));
                int strZuigaoxueliPos_Index = getBase.GetMatchIndex(zuigaoxueli, getTxt);
                AL.Add(new FlagItem(strZuigaoxueliPos_Index, zuigaoxueli));
                // ]公司： is looked for first; the plain 公司： label is registered only when it is
                // missing, and then at its last occurrence.
                int posInfo2_Index = getBase.GetMatchIndex(strCompany2, getTxt);
                AL.Add(new FlagItem(posInfo2_Index, strCompany2));
                int company3_Index = -1;
                if (posInfo2_Index < 0)
                {
                    company3_Index = getTxt.LastIndexOf(strCompany3);
                    AL.Add(new FlagItem(company3_Index, strCompany3));
                }
                int strCV09_2b_2_Index = getBase.GetMatchIndex(strCV09_2b, getTxt);
                AL.Add(new FlagItem(strCV09_2b_2_Index, strCV09_2b));
                int ss_sstudyLevel_Index = getBase.GetMatchIndex(strStudyLevel, getTxt);
                AL.Add(new FlagItem(ss_sstudyLevel_Index, strStudyLevel));
                int strSchoolPos_Index = getBase.GetMatchIndex(strSchool, getTxt);
                AL.Add(new FlagItem(strSchoolPos_Index, strSchool));
                int strCV09_2a_Index = getBase.GetMatchIndex(strCV09_2a, getTxt);
                AL.Add(new FlagItem(strCV09_2a_Index, strCV09_2a));
                int strHopeSalary2b_Index = getBase.GetMatchIndex(strHopeSalary2b, getTxt);
                AL.Add(new FlagItem(strHopeSalary2b_Index, strHopeSalary2b));
                int strHopeSalary3_Index = getBase.GetMatchIndex(strHopeSalary3, getTxt);
                AL.Add(new FlagItem(strHopeSalary3_Index, strHopeSalary3));
                int strzhuanyePos_Index = getBase.GetMatchIndex(strzhuanye, getTxt);
                AL.Add(new FlagItem(strzhuanyePos_Index, strzhuanye));
                int strCV09_2a_stmetype2_Index = getBase.GetMatchIndex(strCV09_2a_stmetype2, getTxt);
                AL.Add(new FlagItem(strCV09_2a_stmetype2_Index, strCV09_2a_stmetype2));
                int strCV09_2b_Index = -1;
                // 行业： is registered only when neither 所属行业： nor 学校行业： was found; both of those end
                // with 行业：.
                if (strCV09_2b_2_Index < 0 && strCV09_2a_Index < 0)
                {
                    strCV09_2b_Index = getBase.GetMatchIndex(strCV09_2b_2, getTxt);
                    AL.Add(new FlagItem(strCV09_2b_Index, strCV09_2b_2));
                }
                // The same 工作经验 text as the work heading is registered again: after 求职意向 when that
                // heading is past position 0, otherwise at its last occurrence, so AL can hold two
                // positions for this label.
                int strjobJTispec_Index = -1;
                if (jobTypePos_Index > 0)
                {
                    strjobJTispec_Index = getTxt.IndexOf(beginWork, jobTypePos_Index);
                    AL.Add(new FlagItem(strjobJTispec_Index, beginWork));
                }
                else
                {
                    strjobJTispec_Index = getTxt.LastIndexOf(beginWork);
                    AL.Add(new FlagItem(strjobJTispec_Index, beginWork));
                }

                // Sex is decided from where 男 and 女 first occur in the text.
                string strMen = "男";
                string strWonmen = "女";
                int men_int = getBase.GetMatchIndex(strMen, getTxt);
                int women_int = getBase.GetMatchIndex(strWonmen, getTxt);
                string ssex = "";
                // 先生/女士 is five characters long, which is the +5 offset below; skipping it keeps
                // the 女 inside that phrase from being counted.
                int hozname_int = getBase.GetMatchIndex("先生/女士", getTxt);
                if (hozname_int > 0)
                {
                    if (getTxt.Length > hozname_int + 5)
                    {
                        // Both searches run on the substring after the phrase, so men_int and
                        // women_int become offsets into that substring; they are only compared
                        // with each other and with -1 and 0 below.
                        men_int = getBase.GetMatchIndex(strMen, getTxt.Substring(hozname_int + 5, getTxt.Length - hozname_int - 5));
                        women_int = getBase.GetMatchIndex(strWonmen, getTxt.Substring(hozname_int + 5, getTxt.Length - hozname_int - 5));
                    }
                }
                // Only 男 found past position 0 gives 男; only 女 gives 女; both found gives whichever
                // comes first; otherwise 先生 anywhere past position 0 gives 男 and then 小姐 gives 女.
                // A hit at position 0 with the other missing reaches the 先生/小姐 fallback. Example:
                // 男 at 40 and 女 at 12 give 女.
                if (men_int > 0 && women_int == -1)
                {
                    ssex = strMen;
                    sexPos_Index = men_int - Sex.Length;
                }
                else if (women_int > 0 && men_int == -1)
                {
                    ssex = strWonmen;
                    sexPos_Index = women_int - Sex.Length;
                }
                else if (men_int != -1 && women_int != -1 && men_int < women_int)
                {
                    ssex = "男";
                }
                else if (men_int != -1 && women_int != -1 && men_int > women_int)
                {
                    ssex = "女";
                }
                else
                {
                    if (getBase.GetMatchIndex("先生", getTxt) > 0)
                    {
                        ssex = "男";
                    }
                    else if (getBase.GetMatchIndex("小姐", getTxt) > 0)
                    {
                        ssex = "女";
                    }
                }

                Regex r = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                Match m = r.Match(getTxt);

                GroupCollection groups = m.Groups;

                // sname is built by a chain of attempts; each later block runs only while sname is
                // still blank, so the first block that yields text wins and the order of the
                // blocks decides which pattern has priority.
                string sname = "";

                // Label route: the name is the text after 姓名 up to the nearest later label in AL,
                // with colons removed. Example: 姓名 at 10 and the next label at 15 give
                // Substring(12, 3).
                if (SurnamePos_Index >= 0)
                {
                    // 1000000 stands for no later label; every boundary scan in this method uses
                    // the same sentinel.
                    int Suramepos_min = 1000000;
                    string valsurname = "";
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > SurnamePos_Index && flag.Index < Suramepos_min)
                        {
                            Suramepos_min = flag.Index;
                            // valsurname remembers which label ended the name; the length rules
                            // just below depend on it.
                            valsurname = flag.Value;
                        }
                    }
                    // With no later label the minimum stays 1000000, this length test fails for
                    // any shorter text, and the name stays empty for the fallbacks.
                    if (getTxt.Length > Suramepos_min - SurnamePos_Index - Surname.Length)
                    {
                        sname = getTxt.Substring(SurnamePos_Index + Surname.Length, Suramepos_min - SurnamePos_Index - Surname.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value longer than three characters is cut to three unless the boundary was
                    // 性别. When the boundary is 性别 but the value runs past 30 characters, the regex
                    // for 姓名, two or three Chinese characters, 性别 and 男 or 女 is used instead, and
                    // the part between 姓名 and 性别 is kept.
                    if (sname.Length > 3 && valsurname != "性别")
                    {
                        sname = sname.Substring(0, 3);
                    }
                    else if (valsurname == "性别" && sname.Length > 30)
                    {
                        r = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        m = r.Match(getTxt);
                        groups = m.Groups;
                        sname = groups[0].Value;
                        if (sname.Trim() != "")
                        {
                            sname = sname.Substring(0, sname.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                // Header route: the name is what lies between 简历个人信息, six characters long, and
                // 工作年限. Example: header at 0 and 工作年限 at 9 give Substring(6, 3); a span over 20
                // characters keeps only its first three.
                if (sname.Trim() == "")
                {
                    if (baseInfoPos_Index > 0 && yearPos_Index > 0 && yearPos_Index > baseInfoPos_Index + 6)
                    {
                        sname = getTxt.Substring(baseInfoPos_Index + 6, yearPos_Index - 6 - baseInfoPos_Index);
                        if (sname.Length > 20)
                        {
                            sname = sname.Substring(0, 3);
                        }
                    }
                }
                // Pattern route over a summary of the form name plus experience, then |sex|. The
                // first regex needs six or seven Chinese characters before 工作经验, so the name
                // arrives glued to a spelled-out experience phrase and has to be cut back.
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    string ssex_str = groups[0].Value;
                    if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                    {
                        // Three characters are tried first and kept if they occur in getSubject;
                        // otherwise two; failing both, three are kept unless the third is one of
                        // the numerals 一 to 八, which is dropped. Example: a match starting with
                        // two name characters then 三, neither form present in the subject, ends as
                        // the two name characters.
                        sname = ssex_str.Substring(0, 3);
                        if (getSubject.IndexOf(sname) < 0)
                        {
                            sname = ssex_str.Substring(0, 2);
                            if (getSubject.IndexOf(sname) < 0)
                            {
                                sname = ssex_str.Substring(0, 3);
                                string slast_name = sname.Substring(2, 1);
                                if (slast_name == "一" || slast_name == "二" || slast_name == "三" || slast_name == "四" || slast_name == "五" || slast_name == "六" || slast_name == "七" || slast_name == "八")
                                {
                                    sname = sname.Substring(0, 2);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Numeric experience form such as name followed by 3-5年工作经验|男|: the first
                        // three characters are taken and digits removed, so a two-character name
                        // followed by a digit ends as those two characters.
                        r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        groups = m.Groups;
                        ssex_str = groups[0].Value;
                        if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                        {
                            sname = ssex_str.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        }
                        else
                        {
                            // Same idea with nine or ten characters, commas and colons allowed,
                            // before 工作经验; the subject check chooses three or two characters, and
                            // three are kept when neither occurs.
                            r = new Regex("[\u4e00-\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                            m = r.Match(getTxt);
                            groups = m.Groups;
                            ssex_str = groups[0].Value;
                            if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                            {
                                sname = ssex_str.Substring(0, 3);
                                if (getSubject.IndexOf(sname) < 0)
                                {
                                    sname = ssex_str.Substring(0, 2);
                                    if (getSubject.IndexOf(sname) < 0)
                                    {
                                        sname = ssex_str.Substring(0, 3);
                                    }
                                }
                            }
                            else
                            {
                                // Header form 简历个人信息 + name + 工作年限：; both fixed parts are stripped
                                // to leave the name.
                                r = new Regex("简历个人信息[\u4e00-\u9fa5]{2,3}工作年限：");
                                m = r.Match(getTxt);
                                groups = m.Groups;
                                sname = groups[0].Value;
                                if (sname.Trim() != "")
                                {
                                    sname = sname.Replace("简历个人信息", "").Replace("工作年限：", "");
                                }

                                if (sname.Trim() == "")
                                {
                                    // Graduate form name followed by 应届毕业生|男| or 应届毕业生|女|;
                                    // removing the fixed tail leaves the name.
                                    r = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    m = r.Match(getTxt);
                                    groups = m.Groups;
                                    ssex_str = groups[0].Value;
                                    if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                                    {
                                        sname = ssex_str.Replace("应届毕业生|男|", "").Replace("应届毕业生|女|", "");
                                    }
                                }
                            }
                        }
                    }
                }
                // Second pass with the same kinds of pattern in a different order and without the
                // subject check, ending with a form where the name is everything before 标签：.
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    string ssex_str = groups[0].Value;
                    if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                    {
                        sname = ssex_str.Substring(0, 3);
                    }
                    else
                    {
                        r = new Regex("[\u4e00-\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        groups = m.Groups;
                        ssex_str = groups[0].Value;
                        if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                        {
                            sname = ssex_str.Substring(0, 3);
                        }
                        else
                        {
                            r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|");
                            m = r.Match(getTxt);
                            groups = m.Groups;
                            ssex_str = groups[0].Value;
                            if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                            {
                                sname = ssex_str.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                r = new Regex("简历个人信息[\u4e00-\u9fa5]{2,3}工作年限：");
                                m = r.Match(getTxt);
                                groups = m.Groups;
                                sname = groups[0].Value;
                                if (sname.Trim() != "")
                                {
                                    sname = sname.Replace("简历个人信息", "").Replace("工作年限：", "");
                                }

                                if (sname.Trim() == "")
                                {
                                    r = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    m = r.Match(getTxt);
                                    groups = m.Groups;
                                    ssex_str = groups[0].Value;
                                    if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                                    {
                                        sname = ssex_str.Replace("应届毕业生|男|", "").Replace("应届毕业生|女|", "");
                                    }
                                    else
                                    {
                                        r = new Regex("[\u4e00-\u9fa5]{2,3}标签：[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|");
                                        m = r.Match(getTxt);
                                        groups = m.Groups;
                                        ssex_str = groups[0].Value;
                                        if (ssex_str.Trim() != "" && ssex_str.Length > 5)
                                        {
                                            int iposi_1 = ssex_str.IndexOf("标签：");
                                            sname = ssex_str.Substring(0, iposi_1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Form %name|sex|NN岁|: the text before the first | with % removed is the name.
                // Example: % followed by three name characters and |女|28岁| yields the three
                // characters.
                if (sname.Trim() == "")
                {
                    r = new Regex("\\%[\u4e00-\u9fa5]{2,3}\\|[男,女]{1}\\|[0-9]{2}岁\\|");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "" && sname.Length > 5)
                    {
                        int iname = sname.IndexOf("|");
                        if (iname > 0)
                        {
                            sname = sname.Substring(0, iname).Replace("%", "");
                        }
                    }
                }
                // Same as the previous block, but the age is followed by ( and four digits instead
                // of |.
                if (sname.Trim() == "")
                {
                    r = new Regex("\\%[\u4e00-\u9fa5]{2,3}\\|[男,女]{1}\\|[0-9]{2}岁\\([0-9]{4}");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "" && sname.Length > 5)
                    {
                        int iname = sname.IndexOf("|");
                        if (iname > 0)
                        {
                            sname = sname.Substring(0, iname).Replace("%", "");
                        }
                    }
                }
                // Forms with N年以上工作经验 or N年工作经验: the first three characters with digits removed,
                // which leaves two characters when the name has only two.
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "" && sname.Length > 5)
                    {
                        sname = sname.Substring(0, 3).Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|[男,女]+\\|");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "" && sname.Length > 5)
                    {
                        sname = sname.Substring(0, 3).Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                // Forms where the name sits right before 标签： followed by years of experience or
                // 应届毕业生; the name is everything before 标签：.
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}标签：[0-9]{1,2}年工作经验");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "")
                    {
                        sname = sname.Substring(0, sname.IndexOf("标签："));
                    }
                }
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}标签：[0-9]{1,2}年以上工作经验");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "")
                    {
                        sname = sname.Substring(0, sname.IndexOf("标签："));
                    }
                }

                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}标签：应届毕业生");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "")
                    {
                        sname = sname.Substring(0, sname.IndexOf("标签："));
                    }
                }
                // Each regex takes up to three Chinese characters immediately before the marker,
                // because the leftmost start that can still reach the marker is at most three
                // characters back; only the marker text is removed.
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}流程状态：标签：ID");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value.Replace("流程状态：标签：ID", "");
                }
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}流程状态：");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value.Replace("流程状态：", "");
                }
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}匹配度：");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value.Replace("匹配度：", "");
                }
                // Student form: name followed by 在读学生|.
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}在读学生\\|");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    if (groups[0].Value.Trim() != "")
                    {
                        sname = groups[0].Value.Replace("在读学生|", "");
                    }
                }
                // Looser form without the sex part: 年工作经验| is removed and then every digit, so a
                // two-character name followed by 3年工作经验| ends as the two characters.
                if (sname.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    if (groups[0].Value.Trim() != "")
                    {
                        sname = groups[0].Value.Replace("年工作经验|", "");
                        sname = sname.Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                if (sname.Trim() == "")
                {
                    // The greedy .+ runs to the last 标签：, so the cut at the first 标签： is what
                    // limits the name; 流程状态： is then removed, and a result over 20 characters
                    // keeps three.
                    r = new Regex("流程状态：[\u4e00-\u9fa5]{2,3}.+标签：");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    sname = groups[0].Value;
                    if (sname.Trim() != "")
                    {
                        int i_index = sname.IndexOf("标签：");
                        if (i_index > 0)
                        {
                            sname = sname.Substring(0, i_index);
                            sname = sname.Replace("流程状态：", "");
                            if (sname.Length > 20)
                            {
                                sname = sname.Substring(0, 3);
                            }
                        }
                    }
                }
                // A three-character result whose first character GetBaseInfo.IsExistsSurname does
                // not accept loses that character, leaving the last two.
                if (sname.Length == 3 && !GetBaseInfo.IsExistsSurname(sname.Substring(0, 1)))
                {
                    sname = sname.Substring(1, sname.Length - 1);
                }
                // strA0125 stays empty and is inserted as A0125; the follow-up update then
                // overwrites A0125 with the new row ID.
                string strA0125 = "";
                string birthday = "";

                // Birthday by label: text after 出生日期 up to the nearest later label, colons
                // removed. Without the label, getBirthFor51job and then getBirthForOther are
                // asked.
                if (birthDayPos_Index > 0)
                {
                    int birthday_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > birthDayPos_Index && flag.Index < birthday_min)
                        {
                            birthday_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    // Same length guard as the name: with no later label the birthday stays empty.
                    if (getTxt.Length > birthday_min - birthDayPos_Index - birthDay.Length)
                    {
                        birthday = getTxt.Substring(birthDayPos_Index + birthDay.Length, birthday_min - birthDayPos_Index - birthDay.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    birthday = getBase.getBirthFor51job(getTxt);
                    if (birthday.Trim() == "")
                    {
                        birthday = getBase.getBirthForOther(getTxt);
                    }
                }
                // A birthday over 20 characters keeps only its first ten.
                if (birthday.Length > 20)
                {
                    birthday = birthday.Substring(0, 10);
                }
                // Age fallbacks, all inside a try so a failed parse keeps whatever birthday
                // already holds. The pattern |sex|NN岁| gives the current year minus NN as a year
                // only. Example: |女|28岁| gives the current year minus 28.
                if (birthday.Trim() == "")
                {
                    try
                    {
                        r = new Regex("\\|[男女]{1}\\|[0-9]{2}岁\\|");
                        m = r.Match(getTxt);
                        groups = m.Groups;
                        birthday = groups[0].Value.Replace("|", "").Replace("男", "").Replace("女", "").Replace("岁", "");
                        if (birthday.Trim() != "")
                        {
                            DateTime nowtime = DateTime.Now;
                            birthday = Convert.ToString(nowtime.Year - int.Parse(birthday));
                        }
                        if (birthday.Trim() == "")
                        {
                            // Same with |NN岁| alone, converted only when IsNum accepts the digits.
                            r = new Regex("\\|[0-9]{2}岁\\|");
                            m = r.Match(getTxt);
                            groups = m.Groups;
                            birthday = groups[0].Value;
                            if (birthday.Trim() != "")
                            {
                                birthday = birthday.Replace("|", "").Replace("岁", "");
                                if (GetBaseInfo.IsNum(birthday))
                                {
                                    DateTime nowtime = DateTime.Now;
                                    birthday = Convert.ToString(nowtime.Year - int.Parse(birthday));
                                }
                            }
                        }
                        if (birthday.Trim() == "")
                        {
                            try
                            {
                                // For |NN岁( followed by four digits, the last four characters, the
                                // digits in parentheses, become the birthday.
                                r = new Regex("\\|[0-9]{2}岁\\([0-9]{4}");
                                m = r.Match(getTxt);
                                groups = m.Groups;
                                birthday = groups[0].Value;
                                if (birthday.Trim() != "")
                                {
                                    birthday = birthday.Substring(birthday.Length - 4, 4);
                                }
                            }
                            catch (Exception exp)
                            {
                            }
                        }
                    }

                    catch (Exception exp)
                    {

                    }
                }
                // E-mail: getEmailFor51job over the whole text first; otherwise getEmail over the
                // text from 姓名 onward, or from 工作年限 onward when the 简历个人信息 header layout was
                // found, or over all of it.
                string strEmail = "";
                strEmail = getBase.getEmailFor51job(getTxt);
                if (strEmail == "")
                {
                    if (SurnamePos_Index > 0)
                    {
                        strEmail = getBase.getEmail(getTxt.Substring(SurnamePos_Index, getTxt.Length - SurnamePos_Index));
                    }
                    else
                    {
                        if (baseInfoPos_Index > 0 && yearPos_Index > 0 && yearPos_Index > baseInfoPos_Index + 6)
                        {
                            strEmail = getBase.getEmail(getTxt.Substring(yearPos_Index, getTxt.Length - yearPos_Index));
                        }
                        else
                        {
                            strEmail = getBase.getEmail(getTxt);
                        }
                    }
                }
                if (strEmail != "")
                {
                    strEmail = strEmail.ToLower().Replace(".comd", ".com").Replace(".cnd", ".cn");
                    if (strEmail.IndexOf("电子邮件") >= 0)
                    {
                        int iorg = strEmail.IndexOf("电子邮件");
                        strEmail = strEmail.Substring(iorg + 4, strEmail.Length - iorg - 4);
                    }
                    else if (strEmail.IndexOf("email") >= 0)
                    {
                        int iorg = strEmail.IndexOf("email");
                        strEmail = strEmail.Substring(iorg + 5, strEmail.Length - iorg - 5);
                    }
                    else if (strEmail.IndexOf("e-mail") >= 0)
                    {
                        int iorg = strEmail.IndexOf("e-mail");
                        strEmail = strEmail.Substring(iorg + 6, strEmail.Length - iorg - 6);
                    }
                }

                // An address over 40 characters is passed through getEmail again without its last
                // character when the position seven past its first dot lies inside the string,
                // which always holds when there is no dot.
                if (strEmail != "" && strEmail.Length > 40)
                {
                    int i_1 = strEmail.IndexOf(".") + 7;
                    if (i_1 < strEmail.Length)
                    {
                        strEmail = getBase.getEmail(strEmail.Substring(0, strEmail.Length - 1));
                    }
                }

                // g_Data runs the duplicate lookups and the follow-up statements after the insert;
                // the insert itself goes through g_Data_2.
                LsDataAccess.TDataAccess g_Data = new LsDataAccess.TDataAccess();
                string ssql = "";
                string strphone = "";
                // Phone from GetphoneZhaoPin1, then Getphone51job. This early value only serves to
                // strip a phone glued to the start of the e-mail; it is cleared and computed again
                // further down.
                strphone = GetphoneZhaoPin1(getTxt);
                if (strphone.Trim() == "")
                {
                    strphone = Getphone51job(getTxt);
                }

                if (strphone.Trim() != "" && strEmail.Trim() != "" && strEmail.IndexOf(strphone) == 0 && strEmail.IndexOf(strphone + "@") < 0)
                {
                    strEmail = strEmail.Replace(strphone, "");
                }

                string Hukou_1 = "";

                // Residence: text after 居住地 up to the next label, where an entry recorded as 地址
                // cannot end it, so 地址 right after the label, as in 居住地址, does not cut the value
                // to nothing.
                if (homePos_Index > 0)
                {
                    int a0111_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > homePos_Index && flag.Index < a0111_min && flag.Value != "地址")
                        {
                            a0111_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (getTxt.Length > a0111_min - homePos_Index - HomeAdd.Length)
                    {
                        Hukou_1 = getTxt.Substring(homePos_Index + HomeAdd.Length, a0111_min - homePos_Index - HomeAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A residence over ten characters keeps its first two; an empty one falls back to
                // |现居住 followed by two Chinese characters.
                if (Hukou_1.Length > 10)
                {
                    Hukou_1 = Hukou_1.Substring(0, 2);
                }
                if (Hukou_1.Trim() == "")
                {
                    r = new Regex("\\|现居住[\u4e00-\u9fa5]{2}");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    Hukou_1 = groups[0].Value;
                    if (Hukou_1.Trim() != "")
                    {
                        Hukou_1 = Hukou_1.Replace("|现居住", "");
                    }
                }

                string am_26 = "";
                // 未婚 is checked before 已婚, and a match at position 0 is ignored.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    am_26 = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    am_26 = "已婚";
                }

                string am_27 = "";

                if (am_27.Trim() == "")
                {
                    // Years of work: the text after 工作年限 up to the next label, read only when a
                    // later label exists, and cut to nine characters when over ten.
                    if (yearPos_Index > 0)
                    {
                        int a27_min = 1000000;
                        foreach (FlagItem flag in AL)
                        {
                            if (flag.Index > yearPos_Index && flag.Index < a27_min)
                            {
                                a27_min = flag.Index;
                                string valbirthday = flag.Value;
                            }
                        }
                        if (a27_min != 1000000)
                            am_27 = getTxt.Substring(yearPos_Index + BeginWorkYear.Length, a27_min - yearPos_Index - BeginWorkYear.Length).Replace("：", "").Replace(":", "");
                        if (am_27.Length > 10)
                        {
                            am_27 = am_27.Substring(0, 9);
                        }

                    }
                }
                // Fallback phrase list, tested in array order with the first hit winning, so
                // longer phrases such as 一年半 come before 一年 and 五年以上 before 五年; each has to be
                // found past position 0.
                if (am_27.Trim() == "")
                {
                    string s_11 = "在读学生";
                    string s_21 = "应届毕业生";
                    string s_31 = "一年以上";
                    string s_41 = "二年以上";
                    string s_51 = "三年以上";
                    string s_61 = "五年以上";
                    string s_71 = "八年以上";
                    string s_81 = "十年以上";
                    string s_91 = "一年半";
                    string s_92 = "一年";
                    string s_101 = "二年半";
                    string s_102 = "二年";
                    string s_111 = "三年半";
                    string s_112 = "三年";
                    string s_121 = "四年半";
                    string s_122 = "四年";
                    string s_131 = "五年半";
                    string s_132 = "五年";
                    string s_14 = "半年";
                    string s_15 = "1年以上";
                    string s_16 = "2年以上";
                    string s_17 = "3年以上";
                    string[] sss = { s_11, s_21, s_31, s_41, s_51, s_61, s_71, s_81, s_91, s_92, s_101, s_102, s_111, s_112, s_121, s_122, s_131, s_132, s_14, s_15, s_16, s_17 };
                    foreach (string s222 in sss)
                    {
                        if (getBase.GetMatchIndex(s222.ToString(), getTxt) > 0)
                        {
                            am_27 = s222.Trim().ToString();
                            break;
                        }
                    }
                }
                // GetnianxianJob is the last source for the years of work.
                if (am_27.Trim() == "")
                {
                    am_27 = GetnianxianJob(getTxt);
                }
                string amount = "";
                string F2 = "";
                // Current pay: text after 目前年薪 up to the next label, at most nine characters.
                if (nianxinPos_Index > 0)
                {
                    int nianxin_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > nianxinPos_Index && flag.Index < nianxin_min)
                        {
                            nianxin_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    // The guard compares the span length with the text length, so while the
                    // sentinel is in place the span is skipped for ordinary text and amount stays
                    // empty.
                    if (nianxin_min - nianxinPos_Index - nianxin.Length < getTxt.Length)
                    {
                        amount = getTxt.Substring(nianxinPos_Index + nianxin.Length, nianxin_min - nianxinPos_Index - nianxin.Length).Replace("：", "").Replace(":", "");
                        if (amount.Length > 9)
                        {
                            amount = amount.Substring(0, 9);
                        }
                    }

                }

                // Fallback 目前年收入：N万元 gives N × 10000 as text, for example 12 gives 120000; a value
                // too large for int makes int.Parse throw and the outer catch returns false.
                if (amount.Trim() == "")
                {
                    r = new Regex("目前年收入\\：[0-9]+万元");
                    m = r.Match(getTxt);
                    groups = m.Groups;
                    amount = groups[0].Value;
                    if (amount.Trim() != "")
                    {
                        amount = amount.Replace("目前年收入：", "").Replace("万元", "");
                        if (GetBaseInfo.IsNum(amount))
                        {
                            amount = Convert.ToString((int.Parse(amount) * 10000));
                        }
                    }
                }

                F2 = "";
                // Education text: after 教育背景 when found past position 0, else after 教育经历. Entries
                // with value 专业 or 毕业院校, or 专业 alone for the second heading, are not taken as the
                // end.
                if (educationoptionPos_Index > 0)
                {
                    int educationoption_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > educationoptionPos_Index && flag.Index < educationoption_min && flag.Value != "专业" && flag.Value != "毕业院校")
                        {
                            educationoption_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    // The first test fails with the sentinel for ordinary text, which is what lets
                    // the else branch take the rest of the text, capped at 400 characters.
                    if (educationoption_min - educationoptionPos_Index - educationoption.Length < getTxt.Length)
                    {
                        F2 = getTxt.Substring(educationoptionPos_Index + educationoption.Length, educationoption_min - educationoptionPos_Index - educationoption.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (educationoption_min == 1000000)
                    {
                        F2 = getTxt.Substring(educationoptionPos_Index + educationoption.Length, getTxt.Length - educationoptionPos_Index - educationoption.Length).Replace("'", "''");
                        if (F2.Length > 400)
                        {
                            F2 = F2.Substring(0, 400);
                        }
                    }

                }
                else if (educationChkPos_Index > 0)
                {
                    int educationChk_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > educationChkPos_Index && flag.Index < educationChk_min && flag.Value != "专业")
                        {
                            educationChk_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (educationChk_min - educationChkPos_Index - educationChk.Length < getTxt.Length)
                    {
                        F2 = getTxt.Substring(educationChkPos_Index + educationChk.Length, educationChk_min - educationChkPos_Index - educationChk.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (educationChk_min == 1000000)
                    {
                        F2 = getTxt.Substring(educationChkPos_Index + educationChk.Length, getTxt.Length - educationChkPos_Index - educationChk.Length).Replace("'", "''");
                        if (F2.Length > 400)
                        {
                            F2 = F2.Substring(0, 400);
                        }
                    }

                }
                // Quotes are doubled here because the values list takes F2 without SqlText.
                F2 = F2.Replace("'", "''");
                // Degree: getXueLiWgx2 over the education text, then over the whole text when that
                // gives nothing or 未填写.
                string sxueli = "";
                if (F2.Trim() != "")
                {
                    sxueli = getBase.getXueLiWgx2(F2);
                }
                if (sxueli == "" || sxueli == "未填写")
                {
                    sxueli = getBase.getXueLiWgx2(getTxt);
                }

                string strF4 = "";
                // Latest title from the last 职位：. With no following label, 11 characters are
                // taken. If fewer than 11 remain, the rest of the text is taken.
                if (aldProInfo_Index > 0)
                {
                    int w_index_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > aldProInfo_Index && flag.Index < w_index_min)
                        {
                            w_index_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (w_index_min == 1000000 || w_index_min - aldProInfo_Index - strCompany.Length > getTxt.Length)
                    {
                        strF4 = getTxt.Substring(aldProInfo_Index + strCompany.Length, Math.Min(11, getTxt.Length - aldProInfo_Index - strCompany.Length)).Replace("：", "").Replace(":", "").Replace("'", "''");
                    }
                    else
                    {
                        strF4 = getTxt.Substring(aldProInfo_Index + strCompany.Length, w_index_min - aldProInfo_Index - strCompany.Length).Replace("：", "").Replace(":", "").Replace("'", "''");
                    }

                }
                // A title longer than 140 characters is cut to 138.
                if (strF4.Length > 140)
                {
                    strF4 = strF4.Substring(0, 138);
                }
                // Company: text after ]公司： or, when that is absent, after the last 公司：, up to the
                // next label or else at most 11 characters.
                string F3 = "";
                if (posInfo2_Index > 0)
                {
                    int w_index_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > posInfo2_Index && flag.Index < w_index_min)
                        {
                            w_index_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (w_index_min == 1000000 || w_index_min - posInfo2_Index - strCompany2.Length > getTxt.Length)
                    {
                        F3 = getTxt.Substring(posInfo2_Index + strCompany2.Length, Math.Min(11, getTxt.Length - posInfo2_Index - strCompany2.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        F3 = getTxt.Substring(posInfo2_Index + strCompany2.Length, w_index_min - posInfo2_Index - strCompany2.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (company3_Index > 0)
                {
                    int w_index_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > company3_Index && flag.Index < w_index_min)
                        {
                            w_index_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (w_index_min == 1000000 || w_index_min - company3_Index - strCompany3.Length > getTxt.Length)
                    {
                        F3 = getTxt.Substring(company3_Index + strCompany3.Length, Math.Min(11, getTxt.Length - company3_Index - strCompany3.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        F3 = getTxt.Substring(company3_Index + strCompany3.Length, w_index_min - company3_Index - strCompany3.Length).Replace("：", "").Replace(":", "");
                    }

                }
                // A company over 40 characters keeps 38, and everything from 行业 onward is cut off
                // when 行业 appears past position 0.
                if (F3.Length > 40)
                {
                    F3 = F3.Substring(0, 38);
                }
                if (F3 != "" && F3.IndexOf("行业") > 0)
                {
                    F3 = F3.Substring(0, F3.IndexOf("行业"));
                }
                // The phone is computed again from scratch, so the earlier value has no effect
                // from here on.
                strphone = "";
                string A0116 = "";

                DateTime dateNow = DateTime.Now;
                string lastDate = dateNow.ToString("yyyy-MM-dd HH:mm:ss");
                strphone = GetphoneZhaoPin1(getTxt);
                if (strphone.Trim() == "")
                {
                    strphone = Getphone51job(getTxt);
                }
                // Label fallback after 移动电话: labels containing 电话 past their first character, such
                // as 家庭电话 or 公司电话, cannot end it, while 电话： (电话 at index 0) still can.
                if (myPhonePos_Index > 0 && strphone.Trim() == "")
                {
                    int E_index_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > myPhonePos_Index && flag.Index < E_index_min && flag.Value.IndexOf("电话") <= 0)
                        {
                            E_index_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    // The span has to be non-empty; with no later label the rest of the text is
                    // taken instead.
                    if (E_index_min - myPhonePos_Index - MyPhoneNum.Length > 0 && E_index_min - myPhonePos_Index - MyPhoneNum.Length < getTxt.Length)
                    {
                        strphone = getTxt.Substring(myPhonePos_Index + MyPhoneNum.Length, E_index_min - myPhonePos_Index - MyPhoneNum.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (E_index_min == 1000000)
                    {
                        strphone = getTxt.Substring(myPhonePos_Index + MyPhoneNum.Length, getTxt.Length - myPhonePos_Index - MyPhoneNum.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Last phone source, used only when none of 移动电话, 家庭电话 or 公司电话 exists: the text
                // after 手机 up to the next label.
                if (myPhonePos_Index == -1 && familyPhonePos_Index == -1 && workCompanyPhonePos_Index == -1 && strphone == "" && strMyPhone2Pos_Index > 0)
                {
                    int E_index_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > strMyPhone2Pos_Index && flag.Index < E_index_min)
                        {
                            E_index_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (E_index_min == 1000000 || E_index_min - strMyPhone2Pos_Index - strMyPhone2.Length > getTxt.Length)
                    {
                        // Leading colons are trimmed before counting, so 手机 followed by a colon
                        // still yields up to 11 characters of what follows.
                        string strPhoneTail = getTxt.Substring(strMyPhone2Pos_Index + strMyPhone2.Length).TrimStart('：', ':');
                        strphone = strPhoneTail.Substring(0, Math.Min(11, strPhoneTail.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strphone = getTxt.Substring(strMyPhone2Pos_Index + strMyPhone2.Length, E_index_min - strMyPhone2Pos_Index - strMyPhone2.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Job-seeking status text in front of the address is removed together with
                // everything before it; the offsets 7, 9 and 8 are the lengths of the three
                // phrases.
                if (strEmail.Trim() != "")
                {
                    if (strEmail.IndexOf("目前正在找工作") >= 0)
                    {
                        try
                        {
                            int a_of_index = strEmail.IndexOf("目前正在找工作");
                            strEmail = strEmail.Substring(a_of_index + 7, strEmail.Length - a_of_index - 7);
                        }
                        catch (Exception exp_expre)
                        {
                            
                        }
                    }
                    else if (strEmail.IndexOf("观望有好机会会考虑") >= 0)
                    {
                        try
                        {
                            int a_of_index = strEmail.IndexOf("观望有好机会会考虑");
                            strEmail = strEmail.Substring(a_of_index + 9, strEmail.Length - a_of_index - 9);
                        }
                        catch (Exception exp_expre)
                        {
                            
                        }
                    }
                    else if (strEmail.IndexOf("我目前不想换工作") >= 0)
                    {
                        try
                        {
                            int a_of_index = strEmail.IndexOf("我目前不想换工作");
                            strEmail = strEmail.Substring(a_of_index + 8, strEmail.Length - a_of_index - 8);
                        }
                        catch (Exception exp_expre)
                        {
                        }
                    }
                    // The same label stripping as before runs again on the shortened value.
                    if (strEmail != "")
                    {
                        strEmail = strEmail.ToLower();
                        if (strEmail.IndexOf("电子邮件") >= 0)
                        {
                            int iorg = strEmail.IndexOf("电子邮件");
                            strEmail = strEmail.Substring(iorg + 4, strEmail.Length - iorg - 4);
                        }
                        else if (strEmail.IndexOf("email") >= 0)
                        {
                            int iorg = strEmail.IndexOf("email");
                            strEmail = strEmail.Substring(iorg + 5, strEmail.Length - iorg - 5);
                        }
                        else if (strEmail.IndexOf("e-mail") >= 0)
                        {
                            int iorg = strEmail.IndexOf("e-mail");
                            strEmail = strEmail.Substring(iorg + 6, strEmail.Length - iorg - 6);
                        }
                    }
                    // An address over 80 characters is replaced by getEmailFor51job output, and
                    // cleared when that is still over 80.
                    if (strEmail.Length > 80)
                    {
                        strEmail = getBase.getEmailFor51job(getTxt);
                        if (strEmail.Length > 80)
                        {
                            strEmail = "";
                        }
                    }
                }
                // Removes every character outside \x00–\xff, such as full-width and Chinese text,
                // and every ASCII letter, keeping digits, spaces and punctuation. Example: 电话
                // 123-456a becomes a space followed by 123-456.
                strphone = System.Text.RegularExpressions.Regex.Replace(strphone, "[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");

                if (strphone.Trim() != "" && strEmail.Trim() != "")
                {
                    if (strEmail.IndexOf(strphone) == 0 && strEmail.IndexOf(strphone + "@") < 0)
                    {
                        strEmail = strEmail.Replace(strphone, "");
                    }
                    else
                    {
                        strEmail = strEmail.Replace(strphone.Trim() + strphone.Trim() + "@", strphone + "@");
                    }
                }
                // Removes the name immediately followed by the phone from the e-mail.
                if (strphone.Trim() != "" && strEmail.Trim() != "" && sname.Trim() != "")
                {
                    strEmail = strEmail.Replace(sname.Trim() + strphone.Trim(), "");
                }

                // Phones over 20 characters keep 18.
                if (strphone.Length > 20)
                {
                    strphone = strphone.Substring(0, 18);
                }
                // Repeats the leading-phone strip after the truncation above, since strphone may
                // have changed.
                if (strphone.Trim() != "" && strEmail.Trim() != "" && strEmail.IndexOf(strphone) == 0 && strEmail.IndexOf(strphone + "@") < 0)
                {
                    strEmail = strEmail.Replace(strphone, "");
                }

                #region MyRegion

                // Duplicate check against active rows, where a null active counts as 1. Exactly
                // one key is tried, in this order: phone against A0118, else e-mail against A0122,
                // else name, sex and birthday against A0101, A0102 and A0103, else the subject. A
                // phone with no match does not fall through to the e-mail. A match returns true
                // without inserting.
                if (blSameCV)
                {
                    if (strphone.Trim() != "")
                    {
                        ssql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + strphone.Replace("'", "''") + "'";
                        object objsister = g_Data.ExecuteScalar(ssql);
                        if (objsister != null)
                        {
                            SameResume = true;
                            // int.Parse takes the ID from the first row ExecuteScalar returns.
                            SameResumeID = int.Parse(objsister.ToString());
                            return true;
                        }
                    }
                    else if (strEmail.Trim() != "")
                    {
                        ssql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strEmail.Replace("'", "''") + "'";
                        object objsister = g_Data.ExecuteScalar(ssql);
                        if (objsister != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(objsister.ToString());
                            return true;
                        }
                    }
                    else if (sname.Trim() != "" && ssex.Trim() != "" && birthday.Trim() != "")
                    {
                        // All three values are non-empty when this branch is reached.
                        ssql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(sname) + "' and A0102='" + SqlText(ssex) + "' and A0103='" + SqlText(birthday) + "'";
                        object objsister = g_Data.ExecuteScalar(ssql);
                        if (objsister != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(objsister.ToString());
                            return true;
                        }
                    }
                    else
                    {
                        // The subject is always part of this last query; name, sex and birthday
                        // are added only when non-empty, so with all three empty only the subject
                        // is compared.
                        ssql = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(getSubject) + "' ";
                        if (sname != "")
                        {
                            ssql = ssql + " and A0101='" + SqlText(sname) + "'";
                        }
                        if (ssex != "")
                        {
                            ssql = ssql + " and A0102='" + SqlText(ssex) + "'";
                        }
                        if (birthday != "")
                        {
                            ssql = ssql + " and A0103='" + SqlText(birthday) + "'";
                        }
                        object objsister_1 = g_Data.ExecuteScalar(ssql);
                        if (objsister_1 != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(objsister_1.ToString());
                            return true;
                        }
                    }
                }

                #endregion

                string sHukou = "";
                // Household registration: text after 户口 up to the next label, read only when a
                // later label exists; over 50 characters keeps only three.
                if (huKou_Index > 0)
                {
                    int a0124_min = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > huKou_Index && flag.Index < a0124_min)
                        {
                            a0124_min = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (a0124_min != 1000000)
                        sHukou = getTxt.Substring(huKou_Index + Hukou.Length, a0124_min - huKou_Index - Hukou.Length).Replace("：", "").Replace(":", "");
                    if (sHukou.Length > 50)
                    {
                        sHukou = sHukou.Substring(0, 3);
                    }
                }
                // Middle of the VALUES list: 14 values that map onto A0101 through A0124 of s2 in
                // order; lastDate, the current time, goes to A0117 and the empty A0116 string to
                // A0116.
                ss = "'" + SqlText(sname) + "','" + SqlText(ssex) + "','" + SqlText(birthday) + "','" + SqlText(Hukou_1) + "','" + SqlText(amount) + "'";
                ss = ss + ",'" + F2 + "','" + SqlText(strEmail) + "','" + SqlText(A0116) + "','" + lastDate + "','" + SqlText(strphone) + "'";
                ss = ss + ",'" + SqlText(am_27) + "','" + SqlText(sHukou) + "','" + SqlText(strA0125) + "','" + SqlText(sxueli) + "'";
                string strWorkYear = "";
                string Subject_Sub1 = "";
                string strPCX_F5 = "";

                // When 目标职能 is absent, 寻求职位 is looked for; both are four characters, so the
                // hopeSpec.Length offset used later still lands right after whichever label was
                // found.
                if (hopeSpecPos_Index < 0)
                {
                    hopeSpecPos_Index = getBase.GetMatchIndex("寻求职位", getTxt);
                }
                string workStr = "";
                string City = "";
                string jobTypeStr = "";
                // Job function: when 所属行业： sits past position 50 and more than 50 characters
                // follow it, a 38-character window starting at the label goes to GetA0203, which
                // returns a position and sets sJobFunc. Text after the function becomes
                // Subject_Sub1 and, if no title was found, the title; otherwise the whole window
                // is used for all three.
                if (strCV09_2b_2_Index > 50)
                {
                    try
                    {
                        if (getTxt.Length > strCV09_2b_2_Index + 50)
                        {
                            string sJobFunc = "";
                            // The 38-character window fits because the text extends more than 50
                            // characters past this position.
                            string sSubJobFun_Test = getTxt.Substring(strCV09_2b_2_Index, 38);
                            int iorg1 = GetA0203(sSubJobFun_Test, ref sJobFunc);
                            // A returned position of 0 or less, or past the window, sends control
                            // to the else branch.
                            if (iorg1 > 0 && iorg1 < sSubJobFun_Test.Length)
                            {
                                strPCX_F5 = sJobFunc;
                                Subject_Sub1 = sSubJobFun_Test.Substring(iorg1 + sJobFunc.Length, sSubJobFun_Test.Length - iorg1 - sJobFunc.Length);
                                if (strF4.Trim() == "")
                                {
                                    strF4 = Subject_Sub1;
                                }
                            }
                            else
                            {
                                strPCX_F5 = sSubJobFun_Test;
                                Subject_Sub1 = sSubJobFun_Test;
                                if (strF4.Trim() == "")
                                {
                                    strF4 = sSubJobFun_Test;
                                }
                            }
                            // The title is cut to what follows the first 部 when 部 appears past
                            // position 0 and is not the last character.
                            if (strF4.Trim() != "")
                            {
                                int i_tof = strF4.IndexOf("部");
                                if (i_tof > 0 && i_tof + 1 < strF4.Length)
                                {
                                    strF4 = strF4.Substring(i_tof + 1, strF4.Length - i_tof - 1);
                                }
                            }
                            // Looks up a row whose mc0000 text occurs inside the function name;
                            // bm0000 of the first row returned becomes jobTypeStr.
                            if (sJobFunc != "")
                            {
                                ssql = "select bm0000 from bm_a0203_Find where '" + SqlText(sJobFunc) + "' like '%'+mc0000+'%'";
                                object objAfter = g_Data.ExecuteScalar(ssql);
                                if (!(Convert.IsDBNull(objAfter)) && objAfter != null)
                                {
                                    jobTypeStr = objAfter.ToString();
                                }
                            }


                        }
                    }
                    catch (Exception exp_expre)
                    {
                    }
                }
                else
                {
                    // Without the 所属行业： window: industry from 希望行业 and intended function from 目标职能
                    // or 寻求职位, each up to the next label, read only when a later label exists and
                    // the span is non-empty.
                    if (hopeIndePos_Index > 0)
                    {
                        int i_dMin = 1000000;
                        foreach (FlagItem flag in AL)
                        {
                            if (flag.Index > hopeIndePos_Index && flag.Index < i_dMin)
                            {
                                i_dMin = flag.Index;
                                string valbirthday = flag.Value;
                            }
                        }
                        if (i_dMin != 1000000 && i_dMin - hopeIndePos_Index - hopeIndu.Length < getTxt.Length && i_dMin - hopeIndePos_Index - hopeIndu.Length > 0)
                        {
                            strPCX_F5 = getTxt.Substring(hopeIndePos_Index + hopeIndu.Length, i_dMin - hopeIndePos_Index - hopeIndu.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (hopeSpecPos_Index > 0)
                    {
                        int i_hpos = 1000000;
                        foreach (FlagItem flag in AL)
                        {
                            if (flag.Index > hopeSpecPos_Index && flag.Index < i_hpos)
                            {
                                i_hpos = flag.Index;
                                string valbirthday = flag.Value;
                            }
                        }
                        if (i_hpos != 1000000 && i_hpos - hopeSpecPos_Index - hopeSpec.Length < getTxt.Length && i_hpos - hopeSpecPos_Index - hopeSpec.Length > 0)
                        {
                            Subject_Sub1 = getTxt.Substring(hopeSpecPos_Index + hopeSpec.Length, i_hpos - hopeSpecPos_Index - hopeSpec.Length).Replace("：", "").Replace(":", "");
                            // Subject_Sub1 is capped at 400 characters.
                            if (Subject_Sub1.Length > 400)
                            {
                                Subject_Sub1 = Subject_Sub1.Substring(0, 400);
                            }
                        }
                    }
                    // Same code lookup as above, using the industry text.
                    if (strPCX_F5 != "")
                    {
                        ssql = "select bm0000 from bm_a0203_Find where '" + SqlText(strPCX_F5) + "' like '%'+mc0000+'%'";
                        object objAfter = g_Data.ExecuteScalar(ssql);
                        if (!(Convert.IsDBNull(objAfter)) && objAfter != null)
                        {
                            jobTypeStr = objAfter.ToString();
                        }
                    }
                    // 期望职位 is used for Subject_Sub1 only when neither 目标职能 nor 寻求职位 was found.
                    if (hopeSpecPos_Index < 0 && jobTitlePos_Index > 0)
                    {
                        int i_jMin = 1000000;
                        foreach (FlagItem flag in AL)
                        {
                            if (flag.Index > jobTitlePos_Index && flag.Index < i_jMin)
                            {
                                i_jMin = flag.Index;
                                string valbirthday = flag.Value;
                            }
                        }
                        if (i_jMin != 1000000 && i_jMin - jobTitlePos_Index - jobTitle.Length > 0 && getTxt.Length > jobTitlePos_Index + jobTitle.Length)
                        {
                            Subject_Sub1 = getTxt.Substring(jobTitlePos_Index + jobTitle.Length, i_jMin - jobTitlePos_Index - jobTitle.Length).Replace("：", "").Replace(":", "");
                            if (Subject_Sub1.Length > 400)
                            {
                                Subject_Sub1 = Subject_Sub1.Substring(0, 400);
                            }
                        }
                    }
                }
                // Desired city: 目标地点, or 期望工作地点 when 目标地点 is absent; read only when a later label
                // exists and capped at ten characters.
                if (hopeAddressPos_Index > 0)
                {
                    int i_FMin = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > hopeAddressPos_Index && flag.Index < i_FMin)
                        {
                            i_FMin = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (i_FMin != 1000000)
                    {
                        City = getTxt.Substring(hopeAddressPos_Index + hopeAddress.Length, i_FMin - hopeAddressPos_Index - hopeAddress.Length).Replace("：", "").Replace(":", "");
                        if (City.Length > 10)
                        {
                            City = City.Substring(0, 10);
                        }
                    }
                }
                // Desired pay: 期望工资; when it is absent, 期望薪资, and failing that 期望薪金. Capped at 12
                // characters further down.
                if (hopeSalaryPos_Index > 0)
                {
                    int i_gMin = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > hopeSalaryPos_Index && flag.Index < i_gMin)
                        {
                            i_gMin = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (i_gMin != 1000000 && i_gMin - hopeSalaryPos_Index - hopeSalary.Length < getTxt.Length && i_gMin - hopeSalaryPos_Index - hopeSalary.Length > 0)
                    {
                        workStr = getTxt.Substring(hopeSalaryPos_Index + hopeSalary.Length, i_gMin - hopeSalaryPos_Index - hopeSalary.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (hopeAddressPos_Index < 0 && jobAddressPos_Index > 0)
                {
                    int i_hMin = 1000000;
                    foreach (FlagItem flag in AL)
                    {
                        if (flag.Index > jobAddressPos_Index && flag.Index < i_hMin)
                        {
                            i_hMin = flag.Index;
                            string valbirthday = flag.Value;
                        }
                    }
                    if (i_hMin != 1000000)
                    {
                        City = getTxt.Substring(jobAddressPos_Index + jobAddress.Length, i_hMin - jobAddressPos_Index - jobAddress.Length).Replace("：", "").Replace(":", "");
                        if (City.Length > 10)
                        {
                            City = City.Substring(0, 10);
                        }
                    }
                }
                if (hopeSalaryPos_Index < 0)
                {
                    if (jobSalaryPos_Index > 0)
                    {
                        int i_iMin = 1000000;
                        foreach (FlagItem flag in AL)
                        {
                            if (flag.Index > jobSalaryPos_Index && flag.Index < i_iMin)
                            {
                                i_iMin = flag.Index;
                                string valbirthday = flag.Value;
                            }
                        }
                        // There is no separate sentinel test here; the length test alone skips the
                        // read for ordinary text when no later label exists.
                        if (i_iMin - jobSalaryPos_Index - jobSalary.Length < getTxt.Length && i_iMin - jobSalaryPos_Index - jobSalary.Length > 0)
                        {
                            workStr = getTxt.Substring(jobSalaryPos_Index + jobSalary.Length, i_iMin - jobSalaryPos_Index - jobSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (hopeSalaryta_Index > 0)
                    {
                        int i_jMin = 1000000;
                        foreach (FlagItem flag in AL)
                        {
                            if (flag.Index > hopeSalaryta_Index && flag.Index < i_jMin)
                            {
                                i_jMin = flag.Index;
                                string valbirthday = flag.Value;
                            }
                        }
                        if (i_jMin - hopeSalaryta_Index - hopeSalaryta.Length < getTxt.Length && i_jMin - hopeSalaryta_Index - hopeSalaryta.Length > 0)
                        {
                            workStr = getTxt.Substring(hopeSalaryta_Index + hopeSalaryta.Length, i_jMin - hopeSalaryta_Index - hopeSalaryta.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                string A0509 = "";
                string A015 = "";
                // Get51jobA0206 reads sourceHtml and fills A015, written to A0209 by the follow-up
                // update, and A0509.
                Get51jobA0206(sourceHtml, ref A015, ref A0509);
                // A0509 replaces the title when the title contains 2 after its first character.
                if (A0509 != "" && strF4.IndexOf("2") > 0)
                {
                    strF4 = A0509;
                }
                // The title is cut right after the first 总监, else 经理, else 师, else 助理, each only
                // when found past position 0. Example: 高级工程师兼组长 becomes 高级工程师.
                if (strF4.Trim() != "")
                {
                    int i_2 = strF4.IndexOf("总监");
                    if (i_2 > 0 && i_2 < strF4.Length)
                    {
                        strF4 = strF4.Substring(0, i_2) + "总监";
                    }
                    else
                    {
                        i_2 = strF4.IndexOf("经理");
                        if (i_2 > 0 && i_2 < strF4.Length)
                        {
                            strF4 = strF4.Substring(0, i_2) + "经理";
                        }
                        else
                        {
                            i_2 = strF4.IndexOf("师");
                            if (i_2 > 0 && i_2 < strF4.Length)
                            {
                                strF4 = strF4.Substring(0, i_2) + "师";
                            }
                            else
                            {
                                i_2 = strF4.IndexOf("助理");
                                if (i_2 > 0 && i_2 < strF4.Length)
                                {
                                    strF4 = strF4.Substring(0, i_2) + "助理";
                                }
                            }
                        }
                    }
                }
                // A title over 30 characters keeps ten.
                if (strF4.Length > 30)
                {
                    strF4 = strF4.Substring(0, 10);
                }
                strF4 = strF4.Replace("strA0206", "");
                if (workStr.Length > 12)
                {
                    workStr = workStr.Substring(0, 12);
                }
                // Second TDataAccess instance, used for the insert and for the ZPResumeInfo_3 row.
                LsDataAccess.TDataAccess g_Data_2 = new LsDataAccess.TDataAccess();
                // A failure in here, such as an unparsable getDate or a failing insert, only sets
                // the result to false.
                try
                {
                    string A0199 = "";
                    A0199 = getUser;
                    // getDate is normalised to yyyy-MM-dd HH:mm:ss; Convert.ToDateTime throws on
                    // text it cannot parse.
                    if (getDate == "")
                    {
                        DateTime nowtime = DateTime.Now;
                        getDate = nowtime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        DateTime nowtime = Convert.ToDateTime(getDate);
                        getDate = nowtime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    sr = "";
                    // sr lists values in the same order as s2: five job fields, the 14 values of
                    // ss, then CreUser, subject, RDate, A0105, A0206, F4 and A02031, 26 in all.
                    sr = sr + "'" + SqlText(strWorkYear) + "','" + SqlText(City) + "'";
                    sr = sr + ",'" + SqlText(strPCX_F5) + "','" + SqlText(Subject_Sub1) + "','" + SqlText(workStr) + "'";
                    sr = sr + "," + ss + ",'" + SqlText(A0199) + "','" + SqlText(getSubject) + "','" + getDate + "','"
                        + SqlText(am_26) + "','" + SqlText(strF4) + "','" + SqlText(F3) + "','" + SqlText(jobTypeStr) + "' ";

                    string s2 = "";

                    // s2 names the 26 target columns; adding a column means adding its value at
                    // the same place in sr.
                    s2 = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    s2 = s2 + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,A0206,F4,A02031 ";
                    ssql = "";
                    ssql = "insert into ZPResumeInfo(";
                    ssql = ssql + s2;
                    ssql = ssql + ")values(";
                    ssql = ssql + sr + ")";
                    // select @@IDentity in the same batch makes ExecuteScalar return the new row's
                    // identity value, which every later statement uses as the résumé ID.
                    ssql += "; select @@IDentity";

                    object objRes = g_Data_2.ExecuteScalar(ssql);
                    if (objRes != null)
                    {
                        bl = true;

                        // Follow-up work: any exception here is swallowed, so the result stays
                        // true once the insert has returned an ID.
                        try
                        {
                            string ssql3 = "";
                            string sWorkDetail = "";
                            string strF2 = "";
                            // GetF2 output over 20 characters keeps eight.
                            strF2 = getBase.GetF2(getTxt);
                            if (strF2.Length > 20)
                            {
                                strF2 = strF2.Substring(0, 8);
                            }

                            // Work detail: text after the 工作经验 heading, or after 工作经历 when that
                            // heading is not past position 0, up to the next label, with 居住地 and
                            // 所属行业： not taken as the end; with no later label the rest of the
                            // text, capped at 800 characters.
                            if (workPos_Index > 0)
                            {
                                int w_index_min = 1000000;
                                foreach (FlagItem flag in AL)
                                {
                                    if (flag.Index > workPos_Index && flag.Index < w_index_min && flag.Value != HomeAdd && flag.Value != strCV09_2b)
                                    {
                                        w_index_min = flag.Index;
                                        string valbirthday = flag.Value;
                                    }
                                }
                                if (w_index_min != 1000000 && w_index_min - workPos_Index - sworkPos.Length < getTxt.Length)
                                {
                                    sWorkDetail = getTxt.Substring(workPos_Index + sworkPos.Length, w_index_min - workPos_Index - sworkPos.Length).Replace("'", "''");
                                }
                                else if (w_index_min == 1000000)
                                {
                                    sWorkDetail = getTxt.Substring(workPos_Index + sworkPos.Length, getTxt.Length - workPos_Index - sworkPos.Length).Replace("'", "''");
                                    if (sWorkDetail.Length > 800)
                                    {
                                        sWorkDetail = sWorkDetail.Substring(0, 800);
                                    }
                                }
                            }
                            else if (workInfoPos_Index > 0)
                            {
                                int w_index_min = 1000000;
                                foreach (FlagItem flag in AL)
                                {
                                    if (flag.Index > workInfoPos_Index && flag.Index < w_index_min && flag.Value != HomeAdd && flag.Value != strCV09_2b)
                                    {
                                        w_index_min = flag.Index;
                                        string valbirthday = flag.Value;
                                    }
                                }
                                if (w_index_min != 1000000 && w_index_min - workInfoPos_Index - workInfo.Length < getTxt.Length)
                                {
                                    sWorkDetail = getTxt.Substring(workInfoPos_Index + workInfo.Length, w_index_min - workInfoPos_Index - workInfo.Length).Replace("'", "''");
                                }
                                else if (w_index_min == 1000000)
                                {
                                    sWorkDetail = getTxt.Substring(workInfoPos_Index + workInfo.Length, getTxt.Length - workInfoPos_Index - workInfo.Length).Replace("'", "''");
                                    if (sWorkDetail.Length > 800)
                                    {
                                        sWorkDetail = sWorkDetail.Substring(0, 800);
                                    }
                                }
                            }
                            string P0218 = "附加信息";
                            int P0218_pos = getBase.GetMatchIndex(P0218, getTxt);
                            AL.Add(new FlagItem(P0218_pos, P0218));

                            // From the work detail come the starting year, via
                            // GetBeginWorkYearForBZ, and, when no company was found, the company
                            // via GetF4.
                            if (sWorkDetail.Trim() != "")
                            {
                                strWorkYear = getBase.GetBeginWorkYearForBZ(sWorkDetail);
                                if (F3 == "")
                                {
                                    F3 = getBase.GetF4(sWorkDetail);
                                }
                            }

                            // Sets A0125 to the new ID and A0209 to A015. Column F2 receives
                            // strF2, the GetF2 result, while F1 receives the work detail through
                            // the @strF2 parameter.
                            ssql3 = "update ZPResumeInfo set F4='" + F3.Replace("'", "''") + "',A0209='" + A015.Replace("'", "''")
                                + "',A0125='" + objRes.ToString() + "',A0201='" + SqlText(strWorkYear) + "',F1=@strF2,F2='" + SqlText(strF2)
                                + "' where ID=" + objRes.ToString();
                            // Only F1 is passed as a parameter, typed SqlDbType.Text, with
                            // straight quotes in the detail turned into ’; the other values are
                            // quoted into the statement.
                            SqlCommand cmd = new SqlCommand(ssql3);
                            SqlParameter param = cmd.Parameters.Add("@strF2", SqlDbType.Text);
                            param.Value = sWorkDetail.Replace("'", "’");
                            g_Data.ExecuteNonQuery(cmd);

                            // Stores the full text plus name, e-mail and phone, each followed by
                            // $$$, in ZPResumeInfo_3 under the new ID.
                            ssql3 = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + objRes.ToString() + ",'"
                                + getTxt.Replace("'", "''") + "$$$" + sname.Replace("'", "’") + "$$$"
                                + strEmail.Replace("'", "’") + "$$$" + strphone.Replace("'", "’") + "$$$')";
                            g_Data_2.ExecuteNonQuery(ssql3);
                        }
                        catch (Exception exp3)
                        {

                        }

                        #region 其它信息
                        try
                        {
                            // A second parse of the HTML and text whose lists and properties fill
                            // child tables and override several columns of the new row; the int it
                            // returns is mapped to a CV source by GetBaseInfo.GetCVSource.
                            FlagFoxmailResumeAnanly anaO = new FlagFoxmailResumeAnanly();
                            int iRes = anaO.AnanlyResumeForNewWWW(sourceHtml, getTxt, getUser.ToString(), getSubject, true, true);

                            string strCVSource = GetBaseInfo.GetCVSource(iRes);
                            string sTemp = "";
                            string firmWordTitle = "";
                            if ((!(anaO.alWork == null)) && (anaO.alWork.Count > 0))
                            {
                                string s_workSql = "";
                                // All work rows are concatenated into one batch executed once; a
                                // failure while building one entry skips only that entry.
                                foreach (TWork tw in anaO.alWork)
                                {
                                    try
                                    {
                                        int isCur = 0;
                                        // Dates are normalised: /, ., 年 and 月 become -, and 至 is
                                        // dropped, so a value shaped like YYYY年MM月 becomes
                                        // YYYY-MM-. An end value starting with - and longer than
                                        // three characters loses that dash first.
                                        string strBegin = tw.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        string strEnd = tw.strEnd;
                                        if (strEnd.IndexOf("-") == 0 && strEnd.Length > 3)
                                        {
                                            strEnd = strEnd.Substring(1, strEnd.Length - 1);
                                        }
                                        strEnd = strEnd.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        // An original end containing 至 or 今 marks the job as
                                        // current: the end is cleared and IsCur set to 1.
                                        if (tw.strEnd.IndexOf("至") >= 0 || tw.strEnd.IndexOf("今") >= 0)
                                        {
                                            strEnd = "";
                                            isCur = 1;
                                        }
                                        // HTML character references: &#160; is removed, &#x20;
                                        // becomes a space, and any other &# prefix is dropped.
                                        string strTitle = tw.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string strDetail = tw.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string sCompany = tw.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        // The first entry's company and title are kept to
                                        // overwrite F4 and A0206 in the update further down.
                                        if (sTemp.Trim() == "")
                                        {
                                            sTemp = sCompany;
                                        }
                                        if (firmWordTitle.Trim() == "")
                                        {
                                            firmWordTitle = strTitle;
                                        }

                                        // Begin and end go through SqlText; company, title and
                                        // detail have their quotes doubled directly.
                                        s_workSql = s_workSql + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" +
                                        objRes.ToString() + ",'" +
                                        SqlText(strBegin) + "','" +
                                        SqlText(strEnd) + "','" +
                                        sCompany.Replace("'", "''") + "','" +
                                        strTitle.Replace("'", "''") + "','" +
                                        strDetail.Replace("'", "''") + "'," +
                                        isCur + ") ";
                                    }
                                    catch (Exception exp)
                                    {
                                    }
                                }
                                // The batch runs only when at least one entry was built.
                                if (s_workSql.Trim() != "")
                                {
                                    g_Data.ExecuteNonQuery(s_workSql);
                                }
                            }
                            string school = "";
                            string Major = "";
                            try
                            {
                                string s_schoolSql = "";
                                if ((!(anaO.alEducation == null)) && (anaO.alEducation.Count > 0))
                                {
                                    foreach (TWork tw in anaO.alEducation)
                                    {
                                        // School and major come from the first entry, then from
                                        // any later entry whose title is 大专 or 本科, so the last
                                        // such entry wins.
                                        if (school == "")
                                        {
                                            school = tw.strCompany;
                                            Major = tw.strDept;
                                        }
                                        else
                                        {
                                            if (tw.strTitle == "大专" || tw.strTitle == "本科")
                                            {
                                                school = tw.strCompany;
                                                Major = tw.strDept;
                                            }
                                        }
                                        // Education rows keep begin and end as given, unlike work
                                        // rows, and store the department in F1 and the title in
                                        // F2.
                                        s_schoolSql = s_schoolSql + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (" +
                                        objRes.ToString() + ",'" +
                                        SqlText(tw.strBegin) + "','" +
                                        SqlText(tw.strEnd) + "','" +
                                        tw.strCompany.Replace("'", "''") + "','" +
                                        tw.strDept.Replace("'", "''") + "','" +
                                        tw.strTitle.Replace("'", "''") + "','" +
                                        tw.strDetail.Replace("'", "''") + "')";

                                    }
                                    if (s_schoolSql != "")
                                    {
                                        g_Data.ExecuteNonQuery(s_schoolSql);
                                    }
                                }
                            }
                            catch (Exception expS)
                            {
                            }
                            try
                            {
                                string s_projectsql = "";
                                if ((!(anaO.alProject == null)) && (anaO.alProject.Count > 0))
                                {
                                    foreach (TWork tw in anaO.alProject)
                                    {
                                        string strBegin = "";
                                        if (tw.strBegin != null)
                                        {
                                            strBegin = tw.strBegin;
                                        }
                                        string strEnd = "";
                                        if (tw.strEnd != null)
                                        {
                                            strEnd = tw.strEnd;
                                        }
                                        // A project counts as current when its end is blank.
                                        int iscur = 0;
                                        if (strEnd.Trim() == "")
                                        {
                                            iscur = 1;
                                        }
                                        else
                                        {
                                            iscur = 0;
                                        }
                                        string sCompany = "";
                                        if (tw.strCompany != null)
                                        {
                                            sCompany = tw.strCompany;
                                            // Company over 98 characters keeps 90; a title whose
                                            // trimmed length is over 100 keeps 90; a detail whose
                                            // trimmed length is over 3900 keeps 3800.
                                            if (sCompany.Length > 98)
                                            {
                                                sCompany = sCompany.Substring(0, 90);
                                            }
                                        }
                                        string strTitle = "";
                                        if (tw.strTitle != null)
                                        {
                                            strTitle = tw.strTitle;
                                            if (strTitle.Trim().Length > 100)
                                            {
                                                strTitle = strTitle.Substring(0, 90);
                                            }
                                        }
                                        string strDetail = "";
                                        if (tw.strDetail != null)
                                        {
                                            strDetail = tw.strDetail;
                                            if (strDetail.Trim().Length > 3900)
                                            {
                                                strDetail = strDetail.Substring(0, 3800);
                                            }
                                        }
                                        // Entries with neither detail nor company are skipped.
                                        if (strDetail.Trim() != "" || sCompany.Trim() != "")
                                        {
                                            s_projectsql = s_projectsql + " insert into ZPResumeProject (IsCur,ResumeID,YearB,YearE,Project,Title,detail) values (" +
                                            iscur + "," +
                                            objRes.ToString() + ",'" +
                                            SqlText(strBegin) + "','" +
                                            SqlText(strEnd) + "','" +
                                            sCompany.Replace("'", "''") + "','" +
                                            strTitle.Replace("'", "''") + "','" +
                                            strDetail.Replace("'", "''") + "')";
                                        }
                                    }
                                    if (s_projectsql != "")
                                    {
                                        g_Data.ExecuteNonQuery(s_projectsql);
                                    }

                                }
                            }
                            catch (Exception expT)
                            {
                            }

                            try
                            {
                                // The digits after ID： become MessageID of the new row.
                                r = new Regex("ID：[0-9]+");
                                m = r.Match(getTxt);
                                groups = m.Groups;
                                string messID = groups[0].Value;
                                if (messID != "")
                                {
                                    ssql = "update zpresumeinfo set MessageID='" + messID.Replace("ID：", "") + "' where id=" + objRes.ToString();
                                    g_Data.ExecuteNonQuery(ssql);
                                }
                            }
                            catch (Exception exp)
                            {
                            }

                            string s_3 = "";
                            // One update built from the analyzer: language and PX1 are always set;
                            // F4, A0206, A0101, A0112 (through FormatCity), A0122, A0103 and
                            // CVSource only when non-empty, replacing what the insert wrote.
                            string sLanguage = anaO.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            string sPX1 = anaO.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            s_3 = "update zpresumeinfo set A0110='" + sLanguage.Replace("'", "''") + "',PX1='" + sPX1.Replace("'", "''") + "'";
                            if (sTemp.Trim() != "")
                            {
                                s_3 = s_3 + ",F4='" + sTemp.Replace("'", "''") + "'";
                            }
                            if (firmWordTitle.Trim() != "")
                            {
                                s_3 = s_3 + ",A0206='" + firmWordTitle.Replace("'", "''") + "'";
                            }
                            if (anaO.Pusernamejob.Trim() != "")
                            {
                                s_3 = s_3 + ",A0101='" + anaO.Pusernamejob.Replace("'", "''") + "'";
                            }
                            if (anaO.PjuzhuAdd.Trim() != "")
                            {
                                s_3 = s_3 + ",A0112='" + getBase.FormatCity(anaO.PjuzhuAdd).Replace("'", "''") + "'";
                            }
                            if (anaO.Pemail.Trim() != "")
                            {
                                s_3 = s_3 + ",A0122='" + anaO.Pemail.Replace("'", "''") + "'";
                            }
                            if (anaO.PbirthDay.Trim() != "")
                            {
                                s_3 = s_3 + ",A0103='" + anaO.PbirthDay.Replace("'", "''") + "'";
                            }
                            if (strCVSource.Trim() != "")
                            {
                                s_3 = s_3 + ",CVSource='" + SqlText(strCVSource) + "'";
                            }
                            // Every statement in this region is scoped to the new row by its ID.
                            s_3 = s_3 + " where id=" + objRes.ToString();

                            g_Data.ExecuteNonQuery(s_3);

                            // School and Major are written only when both are present.
                            if (school.Trim() != "" && Major.Trim() != "")
                            {
                                s_3 = "update zpresumeinfo set School='" + school.Replace("'", "''") + "',Major='" + Major.Replace("'", "''") + "' where ID=" + objRes.ToString();
                                g_Data.ExecuteNonQuery(s_3);
                            }
                        }
                        catch { }
                        #endregion

                    }
                    else
                    {
                        // The insert returned no ID, so nothing else is written and false is
                        // returned.
                        bl = false;
                    }
                }
                catch { bl = false; }
            }
            catch (Exception exp)
            {
                // Reached for exceptions raised before the insert block; nothing has been written
                // at that point.
                return false;
            }
            // True once the insert returned an ID, even when later follow-up statements failed.
            return bl;
        }
    }
}
