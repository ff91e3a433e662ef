/*
 * Parses one résumé into the class's result fields by searching getTxt for many Chinese field and
 * section labels and storing each label with its position as a FlagItem in list. A field's value
 * is the text between its label and the nearest later label, so every label found also limits the
 * fields before it. The work block is cut out separately and split into TWork records appended to
 * alWork, with bold titles from sourceHtml as extra entry breaks. Education, project, name,
 * birthday, residence, contact, salary and intention values follow, each through ordered
 * fallbacks. The method returns false only when an exception escapes its outer try.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// getTxt is the text every label and pattern is searched in, and sourceHtml is scanned
        /// only for HTML tags (bold titles and H1/H2 headings). fromFlag changes behaviour only at
        /// the very end, where the values 4 and 2 select a pattern that overwrites WorkBegin1 and
        /// WorkEnd1. Results are not returned; they are written into the class's instance fields,
        /// and the bool only reports whether the whole parse ran without an escaping exception.
        /// </summary>
        public bool FlagFoxmailInfoForveryeast(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            // The whole parse is wrapped so that an unexpected exception yields false instead of
            // propagating. Many inner steps also have their own catch blocks that swallow the
            // error and move on, so a step that fails usually just leaves its value empty and the
            // remaining fields are still filled.
            try
            {
                // gb supplies GetMatchIndex, the position search used for nearly every label. The
                // code also passes it regular expressions, and throughout the method a negative
                // result is treated as "not found". gb also provides most of the fallback
                // extractors called when a labelled value is missing.
                GetBaseInfo gb = new GetBaseInfo();
                // ch is used only once, to turn the H1/H2 heading markup into plain text during
                // the name search.
                ClearHtml ch = new ClearHtml();
                // list holds one FlagItem per label: Index is the label's position in getTxt and
                // Value is the label text. To read a field, the code scans list for the smallest
                // Index greater than the label's own position and takes the text in between. For
                // example, 姓名 at 10 with the nearest later label at 15 gives Substring(12, 3). The
                // scan starts from 1000000; if no later label exists the length exceeds the text,
                // and the guards skip the read.
                ArrayList list = new ArrayList();

                // Each label below is searched once and added to list with its position, even when
                // it is missing (a negative position). Because value reads look for the nearest
                // later Index among all items, adding or renaming a label here can shorten any
                // field that comes before it in the text. Items with a negative or zero Index
                // never become end points, since reads only accept positions after a label found
                // past position 0.
                const string name = "姓名";
                const string sex = "性别";
                // live, selfEval, eduHistory, project, skill, inCompany, birthEn and otherSkill
                // are variables, not constants, because fallback searches below replace them with
                // the spelling actually found. Later slices add their Length to skip the label, so
                // the variable must hold the spelling at that position.
                string live = "居住地";
                const string workyear = "工作年限";
                const string hukou = "户口";
                const string nowSalary = "目前年薪";
                const string address = "地址";
                const string zip = "邮编";
                const string homeTel = "家庭电话";
                const string mobile = "移动电话";
                const string homePage = "个人主页";
                const string companyTel = "公司电话";
                const string pager = "传呼机";
                const string idType = "证件类型";
                const string idNumber = "证件号";
                const string graduateSchool = "毕业学校";
                const string xueli = "学历";
                const string contactTel = "联系电话";
                const string year = "年龄";
                const string workType = "工作类型";
                const string edu = "教育程度";
                const string wantJob = "期望职位";
                const string wantSalary = "期望薪资";
                const string wantPlace = "期望工作地点";
                const string wantIndustry = "期望行业";
                const string speciality = "职业专长";
                const string email = "电子邮箱";
                const string tel = "电话";
                const string intent = "求职意向";
                const string arriveNeed = "到岗所需时间";
                const string birthDate = "出生日期";
                const string nowAddress = "现住址";
                const string major = "专业";
                const string brith = "出生年月";
                const string brith2 = "出身年月";
                const string workExp = "工作经验";
                const string eduMajor = "学历以及专业";
                const string email2 = "E-mail";
                const string origin = "原籍";
                const string political = "政治面貌";
                // Labels that carry a full-width colon, such as this one and those with ： further
                // down, only match the labelled form. Their length includes the colon, so the
                // slice that follows starts right after it.
                const string nation = "民族：";
                const string graduateCollege = "毕业院校";
                string selfEval = "自我评价";
                string eduHistory = "教育经历";
                const string eduBackground = "教育背景";
                string project = "项目经验";
                const string language = "语言能力";
                const string phone = "手机";
                const string emailEn = "Email";
                const string itSkill = "IT技能";
                const string email3 = "电子邮件";
                string skill = "特长技能";
                const string nativePlace = "籍贯";
                const string hopeIndustry = "希望行业";
                const string targetPlace = "目标地点";
                const string hopeWage = "期望工资";
                const string targetFunction = "目标职能";
                const string hopeSalary = "期望薪金";
                const string english = "英语水平";
                const string techSkill = "技术特长";
                const string workHistory = "工作经历";
                const string birthPlace = "出生地";
                const string dormTel = "宿舍电话";
                const string hkszd = "户口所在地";
                const string got_localcity = "期望工作地区";
                const string nowUnit = "目前单位";
                const string personalEval = "个人评价";
                const string training = "培训经历";
                const string projectHistory = "项目经历";
                const string nationality = "国籍";
                const string qq = "QQ";
                const string got_zw1 = "期望从事职业";
                const string eduTraining = "教育培训";
                const string languageLevel = "语言水平";
                const string nowStatus = "目前状况";
                const string arriveTime = "到岗时间";
                const string marriage = "婚姻状况";
                const string hopeYearSalary = "期望年薪";
                const string homeAddress = "家庭地址";
                const string extraInfo = "附加信息";
                const string got_work2 = "期望从事行业";
                const string hopeMonthSalary = "期望月薪";
                const string sexTraditional = "性別";
                const string height = "身高";
                const string companyNature = "公司性质";
                const string jobNature = "工作性质";
                const string hopePay = "期望薪水";
                const string idCard = "身份证号";
                const string salaryRequire = "薪酬要求";
                const string nowWork = "目前从事工作情况";
                const string workResume = "工作简历";
                const string skillSpeciality = "个人技能及特长";
                const string studyResume = "学习简历";
                const string foreignLanguage = "外语及水平";
                const string nowPost = "目前从事岗位";
                const string domicile = "户籍所在地";
                const string postTime = "从事现岗位时间";
                // This group of colon-terminated labels describes the latest job in summary
                // headers. Several of them are read later as PA0206, PF4 and pay values, and the
                // rest act only as end points.
                const string companyName = "公司名称：";
                const string holdPosition = "所任职位：";
                const string nowPay = "目前薪金：";
                const string careerIntent = "职业发展意向：";
                const string hopePlace = "期望地点：";
                const string hopeMonthly = "期望月薪：";
                const string location = "所在地：";
                const string personalInfo = "个人信息";
                const string industry = "所属行业";
                const string jobTitle = "职位：";
                const string nowJob = "目前岗位：";
                const string nowPay2 = "目前薪资：";
                const string company = "公司：";
                const string industry2 = "行业：";
                // ]公司： includes a leading closing bracket, so it only matches a company field
                // written after a bracketed item. Its length of four makes the later slice skip
                // the bracket, the label and the colon together.
                const string company2 = "]公司：";
                string inCompany = "所在公司：";
                const string workDescribe = "工作描叙：";
                const string workPosition = "工作职位：";
                const string recentWork = "最近工作";
                const string recommendJob = "推荐职位：";
                // This is an English-form label with a half-width colon. Its length of 20 is what
                // the residence slice skips when it is used.
                const string currentPlace = "CurrentWorkingPlace:";
                string birthEn = "DateofBirth：";
                const string chineseName = "中文名：";
                const string school = "学校：";
                const string reportTo = "汇报对象";
                const string eduTraining2 = "教育培训";
                string otherSkill = "其它技能";
                const string department = "部门：";
                const string viewContact = "查看简历联系方式";
                const string welfare = "薪酬福利";

                // datePos is the first year-to-year range in the text, such as YYYY年MM月-YYYY年MM月
                // or YYYY.MM～YYYY.MM, with the years starting with 1 or 2. The work-history label
                // search below uses it to choose the heading that lies right before the first
                // dated entry.
                int datePos = gb.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                // posName is kept in a variable because the name is read from it later. Unlike
                // most fields, the name read accepts position 0 (>= 0), so a résumé that begins
                // with 姓名 still yields a name.
                int posName = gb.GetMatchIndex(name, getTxt);
                list.Add(new FlagItem(posName, name));
                // The sex label is added only as an end point. Its presence is what lets the name
                // read stop right after a short name written as 姓名…性别.
                list.Add(new FlagItem(gb.GetMatchIndex(sex, getTxt), sex));

                // Up to nine residence labels are tried in order, and the first one present wins.
                // live then holds that spelling, so the later slice skips exactly its length. If
                // none is found, posLive stays negative and no residence is read from a label.
                int posLive = gb.GetMatchIndex(live, getTxt);
                if (posLive < 0)
                {
                    // Each nested level runs only when the previous spelling returned a negative
                    // position, so the order of these blocks sets the priority between the
                    // spellings.
                    live = "目前所在城市";
                    posLive = gb.GetMatchIndex(live, getTxt);
                    if (posLive < 0)
                    {
                        live = "现居：";
                        posLive = gb.GetMatchIndex(live, getTxt);
                        if (posLive < 0)
                        {
                            live = "家庭住址：";
                            posLive = gb.GetMatchIndex(live, getTxt);
                            if (posLive < 0)
                            {
                                live = "目前所在地：";
                                posLive = gb.GetMatchIndex(live, getTxt);
                                if (posLive < 0)
                                {
                                    live = "所在地：";
                                    posLive = gb.GetMatchIndex(live, getTxt);
                                    if (posLive < 0)
                                    {
                                        live = "工作地：";
                                        posLive = gb.GetMatchIndex(live, getTxt);
                                        if (posLive < 0)
                                        {
                                            live = "地址：";
                                            posLive = gb.GetMatchIndex(live, getTxt);
                                            if (posLive < 0)
                                            {
                                                live = "城市：";
                                                posLive = gb.GetMatchIndex(live, getTxt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The chosen residence label is added whatever the outcome, so it also bounds any
                // field that precedes it.
                list.Add(new FlagItem(posLive, live));

                // Labels whose values are read later keep their position in a pos variable. The
                // others are added inline and only serve as end markers for neighbouring fields.
                int posWorkYear = gb.GetMatchIndex(workyear, getTxt);
                list.Add(new FlagItem(posWorkYear, workyear));
                int posHukou = gb.GetMatchIndex(hukou, getTxt);
                list.Add(new FlagItem(posHukou, hukou));
                int posNowSalary = gb.GetMatchIndex(nowSalary, getTxt);
                list.Add(new FlagItem(posNowSalary, nowSalary));
                // Inline labels such as 地址 and 邮编 are never read as fields here. They only cut the
                // value of the label before them, and some of them, like 地址, are explicitly
                // ignored as end points where they would match inside a longer label.
                list.Add(new FlagItem(gb.GetMatchIndex(address, getTxt), address));
                list.Add(new FlagItem(gb.GetMatchIndex(zip, getTxt), zip));
                list.Add(new FlagItem(gb.GetMatchIndex(mobile, getTxt), mobile));
                int posHomeTel = gb.GetMatchIndex(homeTel, getTxt);
                list.Add(new FlagItem(posHomeTel, homeTel));
                list.Add(new FlagItem(gb.GetMatchIndex(homePage, getTxt), homePage));
                int posCompanyTel = gb.GetMatchIndex(companyTel, getTxt);
                list.Add(new FlagItem(posCompanyTel, companyTel));
                list.Add(new FlagItem(gb.GetMatchIndex(pager, getTxt), pager));
                list.Add(new FlagItem(gb.GetMatchIndex(idType, getTxt), idType));
                list.Add(new FlagItem(gb.GetMatchIndex(idNumber, getTxt), idNumber));
                list.Add(new FlagItem(gb.GetMatchIndex(graduateSchool, getTxt), graduateSchool));
                int posXueli = gb.GetMatchIndex(xueli, getTxt);
                list.Add(new FlagItem(posXueli, xueli));
                list.Add(new FlagItem(gb.GetMatchIndex(contactTel, getTxt), contactTel));
                int posYear = gb.GetMatchIndex(year, getTxt);
                list.Add(new FlagItem(posYear, year));
                list.Add(new FlagItem(gb.GetMatchIndex(workType, getTxt), workType));
                list.Add(new FlagItem(gb.GetMatchIndex(edu, getTxt), edu));
                int posWantJob = gb.GetMatchIndex(wantJob, getTxt);
                list.Add(new FlagItem(posWantJob, wantJob));
                int posWantSalary = gb.GetMatchIndex(wantSalary, getTxt);
                list.Add(new FlagItem(posWantSalary, wantSalary));
                int posWantPlace = gb.GetMatchIndex(wantPlace, getTxt);
                list.Add(new FlagItem(posWantPlace, wantPlace));
                int posWantIndustry = gb.GetMatchIndex(wantIndustry, getTxt);
                list.Add(new FlagItem(posWantIndustry, wantIndustry));
                list.Add(new FlagItem(gb.GetMatchIndex(speciality, getTxt), speciality));
                list.Add(new FlagItem(gb.GetMatchIndex(email, getTxt), email));
                // The short 电话 label also matches inside longer labels such as 家庭电话. GetMatchIndex
                // gives its first occurrence, which is why the home-phone read below refuses 电话 as
                // an end point.
                list.Add(new FlagItem(gb.GetMatchIndex(tel, getTxt), tel));
                list.Add(new FlagItem(gb.GetMatchIndex(intent, getTxt), intent));
                list.Add(new FlagItem(gb.GetMatchIndex(arriveNeed, getTxt), arriveNeed));
                int posBirthDate = gb.GetMatchIndex(birthDate, getTxt);
                list.Add(new FlagItem(posBirthDate, birthDate));
                int posNowAddress = gb.GetMatchIndex(nowAddress, getTxt);
                list.Add(new FlagItem(posNowAddress, nowAddress));
                int posBrith = gb.GetMatchIndex(brith, getTxt);
                list.Add(new FlagItem(posBrith, brith));
                int posBrith2 = gb.GetMatchIndex(brith2, getTxt);
                list.Add(new FlagItem(posBrith2, brith2));
                // Unlike the other labels, 工作经验 is located with LastIndexOf, so its position is
                // the final occurrence in the text. The work-years fallback and the work text read
                // below start from that last position.
                int posWorkExp = getTxt.LastIndexOf(workExp);
                list.Add(new FlagItem(posWorkExp, workExp));
                int posEduMajor = gb.GetMatchIndex(eduMajor, getTxt);
                list.Add(new FlagItem(posEduMajor, eduMajor));
                list.Add(new FlagItem(gb.GetMatchIndex(email2, getTxt), email2));
                int posOrigin = gb.GetMatchIndex(origin, getTxt);
                list.Add(new FlagItem(posOrigin, origin));
                list.Add(new FlagItem(gb.GetMatchIndex(political, getTxt), political));
                list.Add(new FlagItem(gb.GetMatchIndex(nation, getTxt), nation));
                list.Add(new FlagItem(gb.GetMatchIndex(graduateCollege, getTxt), graduateCollege));

                // If 自我评价 is missing, 自我描述 is tried, and selfEval keeps whichever spelling was
                // found so its length is correct later.
                int posSelf = gb.GetMatchIndex(selfEval, getTxt);
                if (posSelf < 0)
                {
                    selfEval = "自我描述";
                    posSelf = gb.GetMatchIndex(selfEval, getTxt);
                }
                list.Add(new FlagItem(posSelf, selfEval));

                // Three more education-history spellings are tried one after another. Each check
                // runs only while nothing has been found, so the first spelling present wins and
                // eduHistory keeps it for the education slice.
                int posEduHistory = gb.GetMatchIndex(eduHistory, getTxt);
                if (posEduHistory < 0)
                {
                    eduHistory = "教育/培训";
                    posEduHistory = gb.GetMatchIndex(eduHistory, getTxt);
                }
                if (posEduHistory < 0)
                {
                    eduHistory = "学历教育";
                    posEduHistory = gb.GetMatchIndex(eduHistory, getTxt);
                }
                if (posEduHistory < 0)
                {
                    eduHistory = "教育背景";
                    posEduHistory = gb.GetMatchIndex(eduHistory, getTxt);
                }
                list.Add(new FlagItem(posEduHistory, eduHistory));

                int posEduBackground = gb.GetMatchIndex(eduBackground, getTxt);
                list.Add(new FlagItem(posEduBackground, eduBackground));

                // The project heading falls back through four spellings, one of them with a
                // full-width colon. project keeps the spelling found, and its length (four or five
                // characters) decides where the project slice begins.
                int posProject = gb.GetMatchIndex(project, getTxt);
                if (posProject < 0)
                {
                    project = "项目经历：";
                    posProject = gb.GetMatchIndex(project, getTxt);
                    if (posProject < 0)
                    {
                        project = "项目经历";
                        posProject = gb.GetMatchIndex(project, getTxt);
                    }
                    if (posProject < 0)
                    {
                        project = "项目经验";
                        posProject = gb.GetMatchIndex(project, getTxt);
                    }
                    if (posProject < 0)
                    {
                        project = "项目背景";
                        posProject = gb.GetMatchIndex(project, getTxt);
                    }
                }
                list.Add(new FlagItem(posProject, project));

                list.Add(new FlagItem(gb.GetMatchIndex(language, getTxt), language));
                list.Add(new FlagItem(gb.GetMatchIndex(phone, getTxt), phone));
                // These two labels are found after lowercasing the text, so Email, EMAIL or IT技能
                // in any letter case match. The item stores the constant label, which is only used
                // as a name and never for its length here.
                list.Add(new FlagItem(getTxt.ToLower().IndexOf("email"), emailEn));
                list.Add(new FlagItem(getTxt.ToLower().IndexOf("it技能"), itSkill));
                list.Add(new FlagItem(gb.GetMatchIndex(email3, getTxt), email3));

                // If 特长技能 is missing, the reversed wording 技能特长 is tried, and skill keeps the
                // spelling found.
                int posSkill = gb.GetMatchIndex(skill, getTxt);
                if (posSkill < 0)
                {
                    skill = "技能特长";
                    posSkill = gb.GetMatchIndex(skill, getTxt);
                }
                list.Add(new FlagItem(posSkill, skill));

                int posNative = gb.GetMatchIndex(nativePlace, getTxt);
                list.Add(new FlagItem(posNative, nativePlace));
                int posHopeIndustry = gb.GetMatchIndex(hopeIndustry, getTxt);
                list.Add(new FlagItem(posHopeIndustry, hopeIndustry));
                int posTargetPlace = gb.GetMatchIndex(targetPlace, getTxt);
                list.Add(new FlagItem(posTargetPlace, targetPlace));
                int posHopeWage = gb.GetMatchIndex(hopeWage, getTxt);
                list.Add(new FlagItem(posHopeWage, hopeWage));
                int posTargetFunction = gb.GetMatchIndex(targetFunction, getTxt);
                list.Add(new FlagItem(posTargetFunction, targetFunction));
                int posHopeSalary = gb.GetMatchIndex(hopeSalary, getTxt);
                list.Add(new FlagItem(posHopeSalary, hopeSalary));
                list.Add(new FlagItem(gb.GetMatchIndex(english, getTxt), english));
                list.Add(new FlagItem(gb.GetMatchIndex(techSkill, getTxt), techSkill));

                // The code prefers the last 工作经历 heading that occurs before the first date range.
                // For example, with a date range at 200 and the heading at 50 and 400, the result
                // is 50 rather than the later mention. With no date range, or no heading before
                // it, the first occurrence from GetMatchIndex is used.
                int posWorkHistory = -1;
                if (datePos > 0)
                {
                    posWorkHistory = getTxt.Substring(0, datePos).LastIndexOf(workHistory);
                }
                if (posWorkHistory == -1)
                {
                    posWorkHistory = gb.GetMatchIndex(workHistory, getTxt);
                }
                list.Add(new FlagItem(posWorkHistory, workHistory));

                int posBirthPlace = gb.GetMatchIndex(birthPlace, getTxt);
                list.Add(new FlagItem(posBirthPlace, birthPlace));
                list.Add(new FlagItem(gb.GetMatchIndex(dormTel, getTxt), dormTel));
                // 户口所在地 is the first choice for the household registration read. Its position is
                // kept separately from the shorter 户口 label, which also matches at its start.
                int posHkszd = gb.GetMatchIndex(hkszd, getTxt);
                list.Add(new FlagItem(posHkszd, hkszd));
                int posLocalCity = gb.GetMatchIndex(got_localcity, getTxt);
                list.Add(new FlagItem(posLocalCity, got_localcity));
                list.Add(new FlagItem(gb.GetMatchIndex(nowUnit, getTxt), nowUnit));
                list.Add(new FlagItem(gb.GetMatchIndex(personalEval, getTxt), personalEval));
                list.Add(new FlagItem(gb.GetMatchIndex(training, getTxt), training));
                list.Add(new FlagItem(gb.GetMatchIndex(projectHistory, getTxt), projectHistory));
                list.Add(new FlagItem(gb.GetMatchIndex(nationality, getTxt), nationality));
                list.Add(new FlagItem(gb.GetMatchIndex(qq, getTxt), qq));
                int posGotZw1 = gb.GetMatchIndex(got_zw1, getTxt);
                list.Add(new FlagItem(posGotZw1, got_zw1));
                int posEduTraining = gb.GetMatchIndex(eduTraining, getTxt);
                list.Add(new FlagItem(posEduTraining, eduTraining));
                list.Add(new FlagItem(gb.GetMatchIndex(languageLevel, getTxt), languageLevel));
                list.Add(new FlagItem(gb.GetMatchIndex(nowStatus, getTxt), nowStatus));
                list.Add(new FlagItem(gb.GetMatchIndex(arriveTime, getTxt), arriveTime));
                list.Add(new FlagItem(gb.GetMatchIndex(marriage, getTxt), marriage));
                int posHopeYearSalary = gb.GetMatchIndex(hopeYearSalary, getTxt);
                list.Add(new FlagItem(posHopeYearSalary, hopeYearSalary));
                int posHomeAddress = gb.GetMatchIndex(homeAddress, getTxt);
                list.Add(new FlagItem(posHomeAddress, homeAddress));
                list.Add(new FlagItem(gb.GetMatchIndex(extraInfo, getTxt), extraInfo));
                int posGotWork2 = gb.GetMatchIndex(got_work2, getTxt);
                list.Add(new FlagItem(posGotWork2, got_work2));
                int posHopeMonthSalary = gb.GetMatchIndex(hopeMonthSalary, getTxt);
                list.Add(new FlagItem(posHopeMonthSalary, hopeMonthSalary));
                // This is the traditional-character spelling of the sex label. It is added only as
                // an end point, so names in such résumés stop before it.
                list.Add(new FlagItem(gb.GetMatchIndex(sexTraditional, getTxt), sexTraditional));
                list.Add(new FlagItem(gb.GetMatchIndex(height, getTxt), height));
                list.Add(new FlagItem(gb.GetMatchIndex(companyNature, getTxt), companyNature));
                list.Add(new FlagItem(gb.GetMatchIndex(jobNature, getTxt), jobNature));
                list.Add(new FlagItem(gb.GetMatchIndex(hopePay, getTxt), hopePay));
                list.Add(new FlagItem(gb.GetMatchIndex(idCard, getTxt), idCard));
                list.Add(new FlagItem(gb.GetMatchIndex(salaryRequire, getTxt), salaryRequire));
                list.Add(new FlagItem(gb.GetMatchIndex(nowWork, getTxt), nowWork));
                int posWorkResume = gb.GetMatchIndex(workResume, getTxt);
                list.Add(new FlagItem(posWorkResume, workResume));
                list.Add(new FlagItem(gb.GetMatchIndex(skillSpeciality, getTxt), skillSpeciality));
                int posStudyResume = gb.GetMatchIndex(studyResume, getTxt);
                list.Add(new FlagItem(posStudyResume, studyResume));
                list.Add(new FlagItem(gb.GetMatchIndex(foreignLanguage, getTxt), foreignLanguage));
                int posNowPost = gb.GetMatchIndex(nowPost, getTxt);
                list.Add(new FlagItem(posNowPost, nowPost));
                int posDomicile = gb.GetMatchIndex(domicile, getTxt);
                list.Add(new FlagItem(posDomicile, domicile));
                list.Add(new FlagItem(gb.GetMatchIndex(postTime, getTxt), postTime));
                int posCompanyName = gb.GetMatchIndex(companyName, getTxt);
                list.Add(new FlagItem(posCompanyName, companyName));
                int posHoldPosition = gb.GetMatchIndex(holdPosition, getTxt);
                list.Add(new FlagItem(posHoldPosition, holdPosition));
                int posNowPay = gb.GetMatchIndex(nowPay, getTxt);
                list.Add(new FlagItem(posNowPay, nowPay));
                list.Add(new FlagItem(gb.GetMatchIndex(careerIntent, getTxt), careerIntent));
                int posHopePlace = gb.GetMatchIndex(hopePlace, getTxt);
                list.Add(new FlagItem(posHopePlace, hopePlace));
                list.Add(new FlagItem(gb.GetMatchIndex(hopeMonthly, getTxt), hopeMonthly));
                int posLocation = gb.GetMatchIndex(location, getTxt);
                list.Add(new FlagItem(posLocation, location));
                // posPersonalInfo is used by the name search when no name label exists. The text
                // between this heading and 工作年限 is then read as the name.
                int posPersonalInfo = gb.GetMatchIndex(personalInfo, getTxt);
                list.Add(new FlagItem(posPersonalInfo, personalInfo));
                list.Add(new FlagItem(gb.GetMatchIndex(industry, getTxt), industry));
                int posNowJob = gb.GetMatchIndex(nowJob, getTxt);
                list.Add(new FlagItem(posNowJob, nowJob));
                int posNowPay2 = gb.GetMatchIndex(nowPay2, getTxt);
                list.Add(new FlagItem(posNowPay2, nowPay2));
                int posCompany = gb.GetMatchIndex(company, getTxt);
                list.Add(new FlagItem(posCompany, company));

                // 职位： is searched only in the text after 公司：, so it pairs with the company entry.
                // A hit is shifted back into full-text coordinates by adding posCompany: for
                // example, posCompany 120 and a relative hit at 8 give 128.
                int posJobTitle = 0;
                if (posCompany > 0 && posCompany < getTxt.Length)
                {
                    posJobTitle = gb.GetMatchIndex(jobTitle, getTxt.Substring(posCompany, getTxt.Length - posCompany));
                    if (posJobTitle > 0)
                    {
                        posJobTitle += posCompany;
                    }
                    list.Add(new FlagItem(posJobTitle, jobTitle));
                }
                // If that search found nothing, or no company label exists, the first occurrence
                // in the whole text is used and added as another item. A failed relative search
                // has already added a zero or negative item, which can never become an end point.
                if (posJobTitle <= 0)
                {
                    posJobTitle = gb.GetMatchIndex(jobTitle, getTxt);
                    list.Add(new FlagItem(posJobTitle, jobTitle));
                }

                list.Add(new FlagItem(gb.GetMatchIndex(industry2, getTxt), industry2));
                int posCompany2 = gb.GetMatchIndex(company2, getTxt);
                list.Add(new FlagItem(posCompany2, company2));

                // 所在公司： falls back to the shorter 公司：, and inCompany keeps the spelling that was
                // found.
                int posInCompany = gb.GetMatchIndex(inCompany, getTxt);
                if (posInCompany < 0)
                {
                    inCompany = "公司：";
                    posInCompany = gb.GetMatchIndex(inCompany, getTxt);
                }
                list.Add(new FlagItem(posInCompany, inCompany));

                list.Add(new FlagItem(gb.GetMatchIndex(workDescribe, getTxt), workDescribe));
                list.Add(new FlagItem(gb.GetMatchIndex(workPosition, getTxt), workPosition));
                list.Add(new FlagItem(gb.GetMatchIndex(recentWork, getTxt), recentWork));
                list.Add(new FlagItem(gb.GetMatchIndex(recommendJob, getTxt), recommendJob));
                int posCurrentPlace = gb.GetMatchIndex(currentPlace, getTxt);
                list.Add(new FlagItem(posCurrentPlace, currentPlace));

                // The English-form birth label falls back to 生日：. birthEn keeps the spelling
                // found, and that spelling is the first choice for the birthday later.
                int posBirthEn = gb.GetMatchIndex(birthEn, getTxt);
                if (posBirthEn < 0)
                {
                    birthEn = "生日：";
                    posBirthEn = gb.GetMatchIndex(birthEn, getTxt);
                }
                list.Add(new FlagItem(posBirthEn, birthEn));

                int posChineseName = gb.GetMatchIndex(chineseName, getTxt);
                list.Add(new FlagItem(posChineseName, chineseName));
                list.Add(new FlagItem(gb.GetMatchIndex(school, getTxt), school));
                list.Add(new FlagItem(gb.GetMatchIndex(reportTo, getTxt), reportTo));
                int posEduTraining2 = gb.GetMatchIndex(eduTraining2, getTxt);
                list.Add(new FlagItem(posEduTraining2, eduTraining2));

                // 其它技能 falls back to 其他：, which only adds another end point here.
                int posOtherSkill = gb.GetMatchIndex(otherSkill, getTxt);
                if (posOtherSkill < 0)
                {
                    otherSkill = "其他：";
                    posOtherSkill = gb.GetMatchIndex(otherSkill, getTxt);
                }
                list.Add(new FlagItem(posOtherSkill, otherSkill));

                list.Add(new FlagItem(gb.GetMatchIndex(department, getTxt), department));
                list.Add(new FlagItem(gb.GetMatchIndex(viewContact, getTxt), viewContact));
                list.Add(new FlagItem(gb.GetMatchIndex(welfare, getTxt), welfare));

                //获取性别
                const string male = "男";
                // Sex is decided by whichever of 男 and 女 appears first in the text, and a hit at
                // position 0 is ignored. For example, 男 at 40 and 女 at 90 give 男, while 女 at 12
                // with no 男 gives 女.
                const string female = "女";
                int posMale = gb.GetMatchIndex(male, getTxt);
                int posFemale = gb.GetMatchIndex(female, getTxt);
                string getsex = "";
                if (posMale > 0 && (posFemale <= 0 || posMale < posFemale))
                {
                    getsex = male;
                }
                else if (posFemale > 0)
                {
                    getsex = female;
                }
                else if (gb.GetMatchIndex("先生", getTxt) > 0)
                {
                    getsex = "男";
                }
                else if (gb.GetMatchIndex("小姐", getTxt) > 0)
                {
                    getsex = "女";
                }

                // gs is reused by almost every regular-expression step below, and each Regex.Match
                // overwrites it. A value taken from gs must therefore be read before the next
                // match call.
                GroupCollection gs = null;

                //网页中加粗的公司标题
                ArrayList strongList = new ArrayList();
                // strongList collects the text of bold <strong> elements in the HTML after its
                // first 工作经验. The entry splitter later uses these titles to decide where one job
                // ends and the next begins.
                string htmlRest = sourceHtml;
                int strongStart = htmlRest.IndexOf("工作经验");
                // Because the check is > 0, a 工作经验 at the very start of the HTML leaves strongList
                // empty.
                if (strongStart > 0)
                {
                    htmlRest = sourceHtml.Substring(strongStart, sourceHtml.Length - strongStart);
                    int strongCount = 0;
                    // Up to 40 matches are collected. The loop also stops at the first pass that
                    // finds no <strong> element or throws.
                    while (true)
                    {
                        try
                        {
                            strongCount++;
                            if (strongCount > 40)
                            {
                                break;
                            }
                            // .+ is greedy and . does not cross line breaks, so one match runs
                            // from a <strong> to the last </strong> on that same line.
                            gs = Regex.Match(htmlRest, "<strong>.+</strong>").Groups;
                            if (gs[0].Value.Trim() != "")
                            {
                                // The tags and &nbsp; are stripped. A blank title is not stored,
                                // but the scan still moves past it.
                                string strongText = gs[0].Value.Trim().Replace("<strong>", "").Replace("&nbsp;", "").Replace("</strong>", "");
                                if (strongText.Trim() != "")
                                {
                                    strongList.Add(strongText);
                                }
                                // The scan continues after the end of this match, at its Index
                                // plus its length, so the next Regex.Match only sees later HTML.
                                htmlRest = htmlRest.Substring(gs[0].Index + gs[0].Value.Length, htmlRest.Length - gs[0].Index - gs[0].Value.Length);
                            }
                            else
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }

                //工作经历
                string wk_part = "";
                // wk_part is the part of the work block not yet split. workAll keeps the whole
                // block for the later PF4 fallback, and firstCompany is filled only when the
                // residence has to be guessed from the first employer.
                string workAll = "";
                string firstCompany = "";
                try
                {
                    // skip is the number of heading characters dropped from the front of the
                    // block. The headings searched are four characters long. It becomes 0 when the
                    // block is located by a date instead of a heading, so that the date stays in
                    // the first entry.
                    int skip = 4;
                    // The start of the work block comes from a long cascade of heading forms,
                    // stopping at the first hit. Forms followed by a four-digit year are tried
                    // before bare headings, so a heading directly followed by a dated entry is
                    // preferred.
                    int workPos = gb.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (workPos < 0)
                    {
                        workPos = gb.GetMatchIndex("工作经验", getTxt);
                    }
                    if (workPos < 0)
                    {
                        workPos = gb.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        // Some inner fallbacks test < 1 instead of < 0. There a hit at position 0
                        // counts as a miss, and the next spelling is tried.
                        if (workPos < 1)
                        {
                            workPos = gb.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    if (workPos < 0)
                    {
                        workPos = gb.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                        if (workPos < 1)
                        {
                            workPos = gb.GetMatchIndex("工作经历[：★◆:]{1}.+[0-9]{4}", getTxt);
                        }
                        if (workPos < 1)
                        {
                            workPos = gb.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }
                    if (workPos < 0)
                    {
                        workPos = gb.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", getTxt);
                    }
                    if (workPos < 0)
                    {
                        // When no heading is found, the first open-ended range ending in 至今 marks
                        // the start. skip becomes 0, so the range itself opens the first entry.
                        workPos = gb.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                        if (workPos < 0)
                        {
                            workPos = gb.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                        }
                        if (workPos > 0)
                        {
                            skip = 0;
                        }
                    }
                    if (workPos < 0)
                    {
                        workPos = gb.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        if (workPos < 1)
                        {
                            workPos = gb.GetMatchIndex("工作经验（工作了", getTxt);
                        }
                        if (workPos < 1)
                        {
                            workPos = gb.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                        }
                        if (workPos < 1)
                        {
                            workPos = gb.GetMatchIndex("工作简历[0-9]{4}", getTxt);
                        }
                        if (workPos < 0)
                        {
                            workPos = gb.GetMatchIndex("职业履历", getTxt);
                        }
                    }

                    // The project heading is the first candidate for where the work block ends. As
                    // with the start, year-followed and colon-followed forms are tried before bare
                    // headings.
                    int projectPos = gb.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (projectPos < 0)
                    {
                        projectPos = gb.GetMatchIndex("项目经验ProjectExperience", getTxt);
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经验.-.", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经验[：:]{1}", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经历[：:]{1}", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经验", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目经历", getTxt);
                        }
                        if (projectPos < 0)
                        {
                            projectPos = gb.GetMatchIndex("项目背景", getTxt);
                        }
                    }

                    // The education heading is the second candidate end of the work block. Its
                    // forms are tried from year-followed headings to bare ones.
                    int eduPos = gb.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (eduPos < 0)
                    {
                        eduPos = gb.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                    if (eduPos < 0)
                    {
                        eduPos = gb.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (eduPos < 0)
                        {
                            eduPos = gb.GetMatchIndex("教育经历", getTxt);
                        }
                    }
                    if (eduPos < 0)
                    {
                        eduPos = gb.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                        if (eduPos < 0)
                        {
                            eduPos = gb.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                        if (eduPos < 0)
                        {
                            eduPos = gb.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                        }
                        if (eduPos < 0)
                        {
                            eduPos = gb.GetMatchIndex("教育情况", getTxt);
                        }
                        if (eduPos < 0)
                        {
                            eduPos = gb.GetMatchIndex("教育履历", getTxt);
                        }
                        if (eduPos < 0)
                        {
                            eduPos = gb.GetMatchIndex("教育背景.+[0-9]{4}", getTxt);
                        }
                        if (eduPos < 0)
                        {
                            eduPos = gb.GetMatchIndex("学历教育", getTxt);
                        }
                    }

                    // The language and self-evaluation headings are further end candidates.
                    // selfPos falls back to 其它技能 and then to a 技能证书 heading.
                    int languagePos = gb.GetMatchIndex("语言能力", getTxt);
                    int selfPos = gb.GetMatchIndex("自我评价", getTxt);
                    if (selfPos < 0)
                    {
                        selfPos = gb.GetMatchIndex("其它技能", getTxt);
                    }
                    if (selfPos < 0)
                    {
                        selfPos = gb.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                    }

                    // The work block runs from the heading (plus skip) to the first candidate end
                    // lying more than four characters after it, tried in the order project,
                    // education, language, self-evaluation. With none, it runs to the end of the
                    // text when more than ten characters remain. For example, workPos 100, skip 4
                    // and projectPos 300 give Substring(104, 196), which covers indexes 104 to
                    // 299.
                    if (workPos > 0 && projectPos > 0 && projectPos - workPos - 4 > 0)
                    {
                        wk_part = getTxt.Substring(workPos + skip, projectPos - workPos - skip);
                    }
                    else if (workPos > 0 && eduPos > 0 && eduPos - workPos - 4 > 0)
                    {
                        wk_part = getTxt.Substring(workPos + skip, eduPos - workPos - skip);
                    }
                    else if (workPos > 0 && languagePos > 0 && languagePos > workPos && languagePos - workPos - 4 > 0)
                    {
                        wk_part = getTxt.Substring(workPos + skip, languagePos - workPos - skip);
                    }
                    else if (workPos > 0 && selfPos > 0 && selfPos > workPos && selfPos - workPos - 4 > 0)
                    {
                        wk_part = getTxt.Substring(workPos + skip, selfPos - workPos - skip);
                    }
                    else if (workPos > 0 && getTxt.Length > workPos + 10)
                    {
                        wk_part = getTxt.Substring(workPos + skip, getTxt.Length - workPos - skip);
                    }
                    // When the text carries a summary such as （工作了3年2个月，做了2份工作）, that bracketed
                    // summary is removed from the block before splitting, so it never becomes part
                    // of the first entry.
                    if (wk_part.Trim() != "" && getTxt.IndexOf("工作经验（工作了") > 0)
                    {
                        wk_part = Regex.Replace(wk_part, "（工作了[0-9]{1,2}年[0-9]{1,2}个月，做了[0-9]{1,2}份工作）", "");
                    }
                    // workAll keeps the whole block for the PF4 fallback, because wk_part is
                    // consumed entry by entry in the loop.
                    workAll = wk_part;
                    // alWork is an instance field. It gets a fresh list on every call, and each
                    // accepted TWork is appended to it, so it holds only this résumé's jobs.
                    alWork = new ArrayList();

                    int loopCount = 0;
                    // Each pass cuts one entry (work_time) off the front of wk_part and turns it
                    // into a TWork. The loop ends when wk_part is empty, after 20 passes, or when
                    // any step throws.
                    while (workPos > 0 && wk_part.Length > 0)
                    {
                        try
                        {
                            loopCount++;
                            if (loopCount > 20)
                            {
                                break;
                            }
                            if (wk_part.Trim() != "")
                            {
                                wk_part = wk_part.Trim();
                                // One leading decoration character left over from the heading or a
                                // list is stripped: a colon, a star, a diamond, u, ü or 于.
                                if (wk_part.Trim().IndexOf("：") == 0 || wk_part.Trim().IndexOf(":") == 0 || wk_part.Trim().IndexOf("★") == 0 || wk_part.Trim().IndexOf("◆") == 0 || wk_part.Trim().IndexOf("u") == 0 || wk_part.Trim().IndexOf("ü") == 0 || wk_part.Trim().IndexOf("于") == 0)
                                {
                                    wk_part = wk_part.Substring(1, wk_part.Length - 1);
                                }
                                // Fixed prefixes are removed by their exact length. 在职时间： is five
                                // characters, so Substring(5) starts right after it. 时间/企业： is
                                // six, and 如下： is three.
                                if (wk_part.IndexOf("在职时间：") == 0)
                                {
                                    wk_part = wk_part.Substring(5, wk_part.Length - 5);
                                }
                                if (wk_part.IndexOf("时间/企业：") == 0)
                                {
                                    wk_part = wk_part.Substring(6, wk_part.Length - 6);
                                }
                                if (wk_part.IndexOf("如下：") == 0)
                                {
                                    wk_part = wk_part.Substring(3, wk_part.Length - 3);
                                }
                                if (wk_part.IndexOf("搜索同事") == 0)
                                {
                                    wk_part = wk_part.Substring(4, wk_part.Length - 4);
                                }
                                // List numbering such as 1., I., II., III. and 一、 is removed the
                                // same way, by its character count.
                                if (wk_part.IndexOf("1.") == 0)
                                {
                                    wk_part = wk_part.Substring(2, wk_part.Length - 2);
                                }
                                if (wk_part.IndexOf("I.") == 0)
                                {
                                    wk_part = wk_part.Substring(2, wk_part.Length - 2);
                                }
                                if (wk_part.IndexOf("II.") == 0)
                                {
                                    wk_part = wk_part.Substring(3, wk_part.Length - 3);
                                }
                                if (wk_part.IndexOf("III.") == 0)
                                {
                                    wk_part = wk_part.Substring(4, wk_part.Length - 4);
                                }
                                // （按时间倒序方式） is nine characters including its full-width brackets,
                                // hence Substring(9).
                                if (wk_part.IndexOf("（按时间倒序方式）") == 0)
                                {
                                    wk_part = wk_part.Substring(9, wk_part.Length - 9);
                                }
                                if (wk_part.IndexOf("一、") == 0)
                                {
                                    wk_part = wk_part.Substring(2, wk_part.Length - 2);
                                }
                            }

                            // linshi222 will hold the matched date text, worklist the labels found
                            // inside this entry with their positions, and tw the record being
                            // built.
                            string linshi222 = "";
                            ArrayList worklist = new ArrayList();
                            TWork tw = new TWork();
                            //先取出时间
                            string regexworktime = "[0-9]{4}年[0-9]{1,2}月\\-\\-";
                            string RegexWorkTimeStr = "";
                            int pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            if (pos > 0)
                            {
                                // If the double-dash form is found, a single-dash form that
                                // appears earlier replaces it, so the nearest date is used.
                                int pos2 = gb.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-", wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                                if (pos2 > 0 && pos2 < pos)
                                {
                                    regexworktime = "[0-9]{4}年[0-9]{1,2}月\\-";
                                    pos = pos2;
                                }
                            }
                            if (pos < 0)
                            {
                                // These are slash forms such as YYYY/MM--, then dotted forms such
                                // as YYYY.MM-.
                                regexworktime = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}\\.[0-9]{1,2}\\-";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                // After this search, regexworktime is set to the closed form
                                // YYYY-MM-YYYY-MM. That pattern, not the one just searched, is
                                // what the entry test and the next-date search below use.
                                regexworktime = "[0-9]{4}\\-[0-9]{1,2}\\-至今";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                                regexworktime = "[0-9]{4}\\-[0-9]{1,2}\\-[0-9]{4}\\-[0-9]{1,2}";
                            }
                            if (pos < 0)
                            {
                                // The separator classes accept ASCII and full-width dashes,
                                // tildes, dots and slashes, so the same range in different
                                // typography is still found.
                                regexworktime = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}年[0-9]{1,2}月\\-";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}年[0-9]{1,2}月–";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}年[0-9]{1,2}月至";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                // This is the year-only form with two or three dashes, such as
                                // YYYY年--.
                                regexworktime = "[0-9]{4}年[\\-]{2,3}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                // This covers six-digit forms such as YYYYMM-YYYYMM, and next,
                                // year-only ranges whose years start with 2.
                                regexworktime = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                // This covers ranges using 到 as the connector, then dotted ends
                                // joined by a slash or dash.
                                regexworktime = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}[\\.．]{1,2}[0-9]{1,2}[\\/\\-][0-9]{4}[\\.．]{1,2}[0-9]{1,2}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }
                            if (pos < 0)
                            {
                                regexworktime = "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~\\/]{1,2}";
                                pos = gb.GetMatchIndex(regexworktime, wk_part.Substring(1, wk_part.Length - 1), ref RegexWorkTimeStr);
                            }

                            // work_time becomes the current entry's text. prefixTime keeps any
                            // text that came before the entry's date; it is used as the company
                            // name when no company label is found.
                            string work_time = "";
                            string prefixTime = "";
                            if (pos > 0)
                            {
                                // Taking pos + 1 characters gives everything up to, but not
                                // including, the next entry's date, because pos was measured from
                                // index 1.
                                work_time = wk_part.Substring(0, pos + 1);
                                // If this text holds no date in the chosen form and does not start
                                // with two digits, it is not a dated entry but text lying before a
                                // date, such as a heading or a company name, and it is handled
                                // below. Otherwise it is a complete entry and wk_part moves on to
                                // the next date.
                                if (gb.GetMatchIndex(regexworktime, work_time) < 0 && !GetBaseInfo.IsNum(work_time.Substring(0, 2)))
                                {
                                    if (work_time.Trim() != "" && work_time.Length < 20)
                                    {
                                        // Short headings are dropped and the loop retries: text
                                        // containing 按时间, text starting with 一, or exactly 时间：.
                                        // continue still counts toward the 20-pass limit.
                                        if (work_time.IndexOf("按时间") >= 0 || work_time.IndexOf("一") == 0 || work_time == "时间：")
                                        {
                                            wk_part = wk_part.Replace(work_time, "");
                                            continue;
                                        }
                                    }
                                    try
                                    {
                                        // Otherwise the text is treated as a prefix. The code
                                        // looks at what follows it, starting at the date, and
                                        // finds where the entry after this one begins.
                                        if (work_time.Trim() != "" && wk_part.Length > work_time.Length)
                                        {
                                            string linshi001 = wk_part;
                                            linshi001 = linshi001.Substring(work_time.Length, linshi001.Length - work_time.Length);
                                            if (linshi001.Length > 10)
                                            {
                                                string linshi002 = "";
                                                // The next date is searched from ten characters into
                                                // the remainder, so the current entry's own date is
                                                // not found again. posk is relative to that offset,
                                                // so posk + 10 is this entry's length: posk 40 gives
                                                // an entry of the first 50 characters.
                                                int posk = gb.GetMatchIndex(regexworktime, linshi001.Substring(10, linshi001.Length - 10), ref linshi002);
                                                if (posk > 0 && linshi002.Trim() != "" && posk > 10)
                                                {
                                                    linshi001 = linshi001.Substring(0, posk + 10);
                                                    // The entry is taken to end at its last sentence
                                                    // mark or company-name label. Whatever follows that
                                                    // mark stays in wk_part in front of the next date,
                                                    // as the next entry's prefix.
                                                    ArrayList nulllist = new ArrayList();
                                                    nulllist.Add(".");
                                                    nulllist.Add("。");
                                                    nulllist.Add(";");
                                                    nulllist.Add("；");
                                                    nulllist.Add("!");
                                                    nulllist.Add("！");
                                                    nulllist.Add("/");
                                                    nulllist.Add("企业名称：");
                                                    nulllist.Add("公司名称：");
                                                    int pos8 = 0;
                                                    string tempstr = "";
                                                    // The code keeps the highest LastIndexOf over all
                                                    // markers and remembers which marker it was. If 。 is
                                                    // last at 30 and ； at 18, pos8 becomes 30 and
                                                    // tempstr is 。, so the entry keeps 31 characters.
                                                    foreach (string str in nulllist)
                                                    {
                                                        if (linshi001.LastIndexOf(str) > 0 && linshi001.LastIndexOf(str) > pos8)
                                                        {
                                                            pos8 = linshi001.LastIndexOf(str);
                                                            tempstr = str;
                                                        }
                                                    }
                                                    // When a marker has text after it, work_time becomes
                                                    // the prefix plus the entry up to and including the
                                                    // marker. That text is then removed from wk_part
                                                    // with Replace, which removes every occurrence of
                                                    // it.
                                                    if (pos8 != 9999999 && pos8 > 0 && linshi001.Length > pos8 + tempstr.Length)
                                                    {
                                                        prefixTime = work_time;
                                                        linshi001 = work_time + linshi001.Substring(0, pos8 + tempstr.Length);
                                                        work_time = linshi001;
                                                        wk_part = wk_part.Replace(work_time, "");
                                                        // If a bold title from the HTML appears later in
                                                        // what is left, the text before it is given to this
                                                        // entry and wk_part restarts at the title, so a bold
                                                        // company title opens the next entry. Only the first
                                                        // title found past position 0 is used.
                                                        foreach (string strongTitle in strongList)
                                                        {
                                                            try
                                                            {
                                                                int strongPos = wk_part.IndexOf(strongTitle);
                                                                if (strongPos > 0)
                                                                {
                                                                    work_time += wk_part.Substring(0, strongPos);
                                                                    wk_part = wk_part.Substring(strongPos, wk_part.Length - strongPos);
                                                                    break;
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With no marker, the rest of the block is one
                                                        // entry, and the loop will end after it.
                                                        work_time = wk_part;
                                                        wk_part = "";
                                                    }
                                                }
                                                else
                                                {
                                                    // With no later date, the prefix is kept and the
                                                    // whole remainder becomes this final entry.
                                                    prefixTime = work_time;
                                                    work_time = wk_part;
                                                    wk_part = "";
                                                }
                                            }
                                            else
                                            {
                                                // A remainder of ten characters or fewer is too
                                                // short to search for another date, so it becomes
                                                // the last entry.
                                                work_time = wk_part;
                                                wk_part = "";
                                            }
                                        }
                                        else
                                        {
                                            work_time = wk_part;
                                            wk_part = "";
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Any failure while splitting makes the rest of the block
                                        // a single entry and ends the loop after this pass.
                                        work_time = wk_part;
                                        wk_part = "";
                                    }
                                }
                                else
                                {
                                    // For a complete dated entry, wk_part now starts at the next
                                    // entry's date.
                                    wk_part = wk_part.Substring(pos + 1, wk_part.Length - pos - 1);
                                }
                            }
                            else
                            {
                                // When no date is found anywhere after the first character, the
                                // rest of the block is the last entry.
                                work_time = wk_part;
                                wk_part = "";
                            }

                            // quyang records which closed-range pattern matched: 1 for the generic
                            // form whose separators are ambiguous, 2 for the forms with a slash
                            // between the two ends, and 0 otherwise. The split into begin and end
                            // below depends on it.
                            int quyang = 0;
                            // The code first looks for an open range ending in 至今 or 现在, trying
                            // each typography in order; the first non-empty match wins. Its begin
                            // part becomes strBegin, and the end is always stored as 至今.
                            gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月\\-\\-至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}\\-至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\/[0-9]{1,2}\\-\\-至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\/[0-9]{1,2}\\-至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}–至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月\\-至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月–至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}—至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月–至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月—至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月——至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[\\-]{2,3}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[\\-]{1,2}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}~至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}~现在").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{6}[－～\\-—–~\\.]{1,2}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/．]{1,2}至今").Groups;

                            string linshiDIshi = "";
                            int WTIPos = 0;
                            // With no open range, closed ranges are tried, from the most specific
                            // forms to looser ones.
                            if (gs[0].Value == "")
                            {
                                gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[\\-]{2,3}[0-9]{4}年").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月").Groups;
                                if (gs[0].Value == "")
                                {
                                    // In this form the same characters can separate year, month
                                    // and the two ends, as in YYYY-MM-YYYY-MM. quyang = 1 tells
                                    // the split to find the end of the first month rather than the
                                    // first dash.
                                    gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\/\\.]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/\\.]{1,2}[0-9]{1,2}").Groups;
                                    if (gs[0].Value != "")
                                    {
                                        quyang = 1;
                                    }
                                }
                                // These are looser closed forms: years without months, 到 as the
                                // connector, six-digit dates, year-only ranges, and 至 between
                                // slash or dash dates.
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}").Groups;
                                if (gs[0].Value == "") gs = Regex.Match(work_time, "[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}").Groups;
                                // quyang is set to 2 before it is known whether these slash forms
                                // match. It only takes effect when gs holds a match.
                                if (gs[0].Value == "")
                                {
                                    gs = Regex.Match(work_time, "[0-9]{4}\\-[0-9]{1,2}\\/[0-9]{4}\\-[0-9]{1,2}").Groups;
                                    quyang = 2;
                                    if (gs[0].Value == "")
                                    {
                                        gs = Regex.Match(work_time, "[0-9]{4}[\\.．]{1,2}[0-9]{1,2}[\\/\\-][0-9]{4}[\\.．]{1,2}[0-9]{1,2}").Groups;
                                    }
                                }

                                if (gs[0].Value != "")
                                {
                                    // posdd is the index where the end date begins. It is the
                                    // first --, 到, dash or other separator in a fixed order, and 至
                                    // is used only when the range does not contain 至今.
                                    int posdd = gs[0].Value.IndexOf("--");
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("到");
                                    }
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("-");
                                        // For quyang 1, the month boundary comes from a pattern
                                        // matching year, separator, month and separator; its
                                        // length minus one is the separator before the end year.
                                        // For YYYY-MM-YYYY-MM the prefix YYYY-MM- has length 8,
                                        // giving posdd 7 instead of the first dash at 4.
                                        if (posdd > 0 && quyang == 1)
                                        {
                                            GroupCollection monthGroups = Regex.Match(gs[0].Value, "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}").Groups;
                                            if (monthGroups[0].Value != "")
                                            {
                                                posdd = monthGroups[0].Value.Length - 1;
                                            }
                                        }
                                    }
                                    if (posdd < 0)
                                    {
                                        // For 年/月 forms joined by other dash kinds, the same
                                        // length-minus-one rule finds the separator after 月.
                                        GroupCollection yearGroups = Regex.Match(gs[0].Value, "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}").Groups;
                                        if (yearGroups[0].Value != "")
                                        {
                                            posdd = yearGroups[0].Value.Length - 1;
                                        }
                                    }
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("—");
                                    }
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("–");
                                    }
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("~");
                                    }
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("～");
                                    }
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("－");
                                    }
                                    if (posdd < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("―");
                                    }
                                    if (posdd < 0 && gs[0].Value.IndexOf("至今") < 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("至");
                                    }

                                    // For slash forms with no dash, the slash is the split point.
                                    if (posdd < 0 && quyang == 2)
                                    {
                                        posdd = gs[0].Value.IndexOf("/");
                                    }
                                    // Begin is the text before posdd, and end is the text from
                                    // posdd on. For YYYY.MM-YYYY.MM (15 characters), posdd is 7,
                                    // so begin is YYYY.MM and end starts with the dash, which the
                                    // cleanup below removes.
                                    tw.strBegin = gs[0].Value.Substring(0, posdd);
                                    tw.strEnd = gs[0].Value.Substring(posdd, gs[0].Value.Length - posdd);
                                    // An end starting with 到 keeps everything after that
                                    // character. Other ends have every dash and tilde kind
                                    // removed.
                                    if (tw.strEnd.Length > 2 && tw.strEnd.Substring(0, 1) == "到")
                                    {
                                        tw.strEnd = tw.strEnd.Substring(1, tw.strEnd.Length - 1);
                                    }
                                    else
                                    {
                                        tw.strEnd = tw.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                    }
                                    // Separators the Replace does not cover, such as ― or －, are
                                    // dropped from the front when more than three characters
                                    // remain.
                                    if (tw.strEnd.Length > 3)
                                    {
                                        if (tw.strEnd.Substring(0, 1) == "―" || tw.strEnd.Substring(0, 1) == "－" || tw.strEnd.Substring(0, 1) == "～" || tw.strEnd.Substring(0, 1) == "~" || tw.strEnd.Substring(0, 1) == "–" || tw.strEnd.Substring(0, 1) == "—" || tw.strEnd.Substring(0, 1) == "-")
                                        {
                                            tw.strEnd = tw.strEnd.Substring(1, tw.strEnd.Length - 1);
                                        }
                                    }
                                    // For quyang 1 the end is rebuilt from the raw match so its
                                    // inner separator survives. For YYYY-MM-YYYY-MM, reading from
                                    // index 7 gives -YYYY-MM, and dropping the first character
                                    // leaves YYYY-MM; the generic cleanup would have produced
                                    // YYYYMM.
                                    if (quyang == 1)
                                    {
                                        tw.strEnd = gs[0].Value.Substring(posdd, gs[0].Value.Length - posdd);
                                        tw.strEnd = tw.strEnd.Substring(1, tw.strEnd.Length - 1);
                                    }
                                    else if (quyang == 2)
                                    {
                                        // For quyang 2 both ends are re-cut at the slash.
                                        // YYYY-MM/YYYY-MM gives YYYY-MM and YYYY-MM, keeping the
                                        // dashes inside each end.
                                        int slash = gs[0].Value.IndexOf("/");
                                        if (slash > 0)
                                        {
                                            tw.strBegin = gs[0].Value.Substring(0, slash);
                                            tw.strEnd = gs[0].Value.Substring(slash + 1, gs[0].Value.Length - slash - 1);
                                        }
                                    }
                                    // A remaining 至 is removed from closed ends, while an end
                                    // containing 至今 is left unchanged.
                                    if (tw.strEnd.Trim() != "" && tw.strEnd.IndexOf("至今") < 0)
                                    {
                                        tw.strEnd = tw.strEnd.Replace("至", "");
                                    }
                                    // linshiDIshi is a fixed literal cut to the length of the
                                    // matched range. What matters is that length, used to step
                                    // past the range when reading the text after it. The item
                                    // added to worklist makes the range itself an end point for
                                    // labels before it.
                                    linshiDIshi = "2011年04月--2011年04月----".Substring(0, gs[0].Value.Length);
                                    // WTIPos is the range's index inside work_time. It stays 0
                                    // when no range was matched.
                                    WTIPos = gs[0].Index;
                                    worklist.Add(new FlagItem(WTIPos, linshiDIshi));
                                }
                            }
                            else
                            {
                                // For an open range, the code splits at the first separator,
                                // preferring -至今 over an earlier dash inside the begin date, and
                                // stores 至今 as the end.
                                int posdd = gs[0].Value.IndexOf("--");
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("到");
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("-");
                                    // In YYYY-MM-至今 the first dash is inside the begin date, so
                                    // the dash before 至今 at index 7 is used, and begin becomes
                                    // YYYY-MM.
                                    if (posdd > 0 && gs[0].Value.IndexOf("-至今") > 0)
                                    {
                                        posdd = gs[0].Value.IndexOf("-至今");
                                    }
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("–");
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("—");
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("~");
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("～");
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("－");
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("―");
                                }
                                if (posdd < 0)
                                {
                                    posdd = gs[0].Value.IndexOf("至");
                                }
                                // The begin date is set only when a separator was found past
                                // position 0.
                                if (posdd > 0)
                                {
                                    tw.strBegin = gs[0].Value.Substring(0, posdd);
                                    tw.strEnd = "至今";
                                }
                                linshiDIshi = "2011年04月--至今-----".Substring(0, gs[0].Value.Length);
                                WTIPos = gs[0].Index;
                                worklist.Add(new FlagItem(WTIPos, linshiDIshi));
                            }

                            try
                            {
                                // linshi222 keeps the matched date text so it can later be removed
                                // from a short company name taken from beside the date.
                                if (!Convert.IsDBNull(gs[0].Value) && gs[0].Value != null)
                                {
                                    linshi222 = gs[0].Value;
                                }
                            }
                            catch (Exception)
                            {
                            }

                            //检测是否重复记录
                            try
                            {
                                // When an earlier entry has the same begin and end, this text is
                                // treated as more of that job. The earlier record is taken out,
                                // gets this text appended to its detail with line breaks around
                                // section labels, may get a title, and is added back at the end of
                                // alWork.
                                if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                                {
                                    for (int p = 0; p < alWork.Count; p++)
                                    {
                                        TWork tempwork = (TWork)alWork[p];
                                        if (tempwork.strBegin == tw.strBegin && tempwork.strEnd == tw.strEnd)
                                        {
                                            alWork.RemoveAt(p);
                                            tempwork.strDetail = tempwork.strDetail + work_time.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            // An empty title is guessed from the first run of
                                            // letters or CJK characters directly followed by a
                                            // YYYY.M date in the detail. The date and 未填写 are
                                            // removed, and GetWorkInfoTitleIndex may narrow what
                                            // is left.
                                            if (tempwork.strTitle.Trim() == "" && tempwork.strDetail.Trim() != "")
                                            {
                                                gs = Regex.Match(tempwork.strDetail.Trim(), "[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}").Groups;
                                                if (gs[0].Value != "")
                                                {
                                                    tempwork.strTitle = gs[0].Value;
                                                    gs = Regex.Match(tempwork.strTitle.Trim(), "[0-9]{4}\\.[0-9]{1,2}").Groups;
                                                    if (gs[0].Value.Trim() != "")
                                                    {
                                                        tempwork.strTitle = tempwork.strTitle.Replace(gs[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (tempwork.strTitle.Trim() != "")
                                                        {
                                                            string linhs0011 = "";
                                                            GetWorkInfoTitleIndex(tempwork.strTitle, ref linhs0011);
                                                            if (linhs0011.Trim() != "")
                                                            {
                                                                tempwork.strTitle = linhs0011;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            alWork.Add(tempwork);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            // The labels below are searched only inside this entry, each with a
                            // half-width or alternative spelling as fallback, and added to
                            // worklist with their positions. Like list for the whole résumé,
                            // worklist supplies the end point for every value read from the entry.
                            string strCompany = "公司介绍：";
                            int c1 = work_time.IndexOf(strCompany);
                            if (c1 < 0)
                            {
                                strCompany = "公司介绍:";
                                c1 = work_time.IndexOf(strCompany);
                            }
                            worklist.Add(new FlagItem(c1, strCompany));
                            const string stril = "所属行业：";
                            int ril = work_time.IndexOf(stril);
                            worklist.Add(new FlagItem(ril, stril));
                            const string strnature = "公司性质：";
                            int nature = work_time.IndexOf(strnature);
                            worklist.Add(new FlagItem(nature, strnature));
                            const string strscale = "公司规模：";
                            int scale = work_time.IndexOf(strscale);
                            worklist.Add(new FlagItem(scale, strscale));
                            const string strcategory = "职位类别：";
                            worklist.Add(new FlagItem(work_time.IndexOf(strcategory), strcategory));
                            const string strrep = "汇报对象：";
                            worklist.Add(new FlagItem(work_time.IndexOf(strrep), strrep));
                            const string strnum = "下属人数：";
                            worklist.Add(new FlagItem(work_time.IndexOf(strnum), strnum));
                            const string strsalary = "职位月薪（税前）：";
                            worklist.Add(new FlagItem(work_time.IndexOf(strsalary), strsalary));
                            const string strjob = "工作地点：";
                            worklist.Add(new FlagItem(work_time.IndexOf(strjob), strjob));
                            const string strpos = "职责描述：";
                            worklist.Add(new FlagItem(work_time.IndexOf(strpos), strpos));
                            const string strres = "工作业绩及成果：";
                            worklist.Add(new FlagItem(work_time.IndexOf(strres), strres));

                            // The salary label falls back through 月薪: and 收入：, and strsalary1
                            // keeps the spelling found.
                            string strsalary1 = "月薪：";
                            int salary1 = work_time.IndexOf(strsalary1);
                            if (salary1 < 0)
                            {
                                strsalary1 = "月薪:";
                                salary1 = work_time.IndexOf(strsalary1);
                                if (salary1 < 0)
                                {
                                    strsalary1 = "收入：";
                                    salary1 = work_time.IndexOf(strsalary1);
                                }
                            }
                            worklist.Add(new FlagItem(salary1, strsalary1));

                            string strnature2 = "企业性质：";
                            int nature2 = work_time.IndexOf(strnature2);
                            if (nature2 < 0)
                            {
                                strnature2 = "企业性质/规模：";
                                nature2 = work_time.IndexOf(strnature2);
                            }
                            worklist.Add(new FlagItem(nature2, strnature2));

                            string strwork = "工作描述：";
                            int work = work_time.IndexOf(strwork);
                            if (work < 0)
                            {
                                strwork = "工作描述:";
                                work = work_time.IndexOf(strwork);
                            }
                            worklist.Add(new FlagItem(work, strwork));

                            string strcom = "公司描述：";
                            int com = work_time.IndexOf(strcom);
                            if (com < 0)
                            {
                                strcom = "公司描述:";
                                com = work_time.IndexOf(strcom);
                            }
                            worklist.Add(new FlagItem(com, strcom));

                            // The bare 行业： label is tried only when neither 公司行业 spelling nor
                            // 所属行业： was found.
                            string strin = "公司行业：";
                            int aboutin = work_time.IndexOf(strin);
                            if (aboutin < 0)
                            {
                                strin = "公司行业:";
                                aboutin = work_time.IndexOf(strin);
                                if (aboutin < 0 && ril < 0)
                                {
                                    strin = "行业：";
                                    aboutin = work_time.IndexOf(strin);
                                }
                            }
                            worklist.Add(new FlagItem(aboutin, strin));

                            // The duty label falls back from 工作职责： to 工作职责和业绩： and then to the
                            // colon-less 工作职责.
                            string strde = "工作职责：";
                            int de = work_time.IndexOf(strde);
                            if (de < 0)
                            {
                                strde = "工作职责和业绩：";
                                de = work_time.IndexOf(strde);
                                if (de < 0)
                                {
                                    strde = "工作职责";
                                    de = work_time.IndexOf(strde);
                                }
                            }
                            worklist.Add(new FlagItem(de, strde));

                            // 担任职务： replaces 职务： when it occurs past position 0. 职务： is its tail,
                            // so ition then points at the longer label, and strposition.Length
                            // skips all of it.
                            string strposition = "职务：";
                            int ition = work_time.IndexOf(strposition);
                            if (work_time.IndexOf("担任职务：") > 0)
                            {
                                strposition = "担任职务：";
                                ition = work_time.IndexOf(strposition);
                            }
                            worklist.Add(new FlagItem(ition, strposition));

                            string strposition1 = "职位：";
                            int ition2 = work_time.IndexOf(strposition1);
                            if (ition2 < 0)
                            {
                                strposition1 = "职位:";
                                ition2 = work_time.IndexOf(strposition1);
                            }
                            worklist.Add(new FlagItem(ition2, strposition1));
                            // 规模: is added only when 公司规模： is absent, so the two never both bound
                            // the same text.
                            if (scale < 0)
                            {
                                const string strscale1 = "规模:";
                                worklist.Add(new FlagItem(work_time.IndexOf(strscale1), strscale1));
                            }

                            // Department labels are added only when found past position 0, except
                            // the last spelling, which is added either way.
                            string stryou = "所在部门：";
                            int day = work_time.IndexOf(stryou);
                            if (day > 0)
                            {
                                worklist.Add(new FlagItem(day, stryou));
                            }
                            else
                            {
                                stryou = "部门：";
                                day = work_time.IndexOf(stryou);
                                if (day > 0)
                                {
                                    worklist.Add(new FlagItem(day, stryou));
                                }
                                else
                                {
                                    stryou = "部门:";
                                    day = work_time.IndexOf(stryou);
                                    worklist.Add(new FlagItem(day, stryou));
                                }
                            }

                            string strprofile = "公司简介：";
                            int file = work_time.IndexOf(strprofile);
                            if (file < 0)
                            {
                                strprofile = "企业简介：";
                                file = work_time.IndexOf(strprofile);
                            }
                            if (file < 0)
                            {
                                strprofile = "简介：";
                                file = work_time.IndexOf(strprofile);
                            }
                            worklist.Add(new FlagItem(file, strprofile));

                            string strdescription = "主要职责：";
                            int description = work_time.IndexOf(strdescription);
                            if (description < 0)
                            {
                                strdescription = "主要职责:";
                                description = work_time.IndexOf(strdescription);
                            }
                            worklist.Add(new FlagItem(description, strdescription));

                            string strcontent = "工作内容：";
                            int content = work_time.IndexOf(strcontent);
                            if (content < 0)
                            {
                                strcontent = "工作内容:";
                                content = work_time.IndexOf(strcontent);
                            }
                            worklist.Add(new FlagItem(content, strcontent));

                            // The duty-content label falls back through five spellings, and strsum
                            // keeps the one found. Only its position is used, as an end point.
                            string strsum = "工作职责及内容：";
                            int sum = work_time.IndexOf(strsum);
                            if (sum < 0)
                            {
                                strsum = "工作职责及内容";
                                sum = work_time.IndexOf(strsum);
                                if (sum < 0)
                                {
                                    strsum = "具体内容：";
                                    sum = work_time.IndexOf(strsum);
                                }
                            }
                            if (sum < 0)
                            {
                                strsum = "主要承担工作：";
                                sum = work_time.IndexOf(strsum);
                            }
                            if (sum < 0)
                            {
                                strsum = "主要承担工作:";
                                sum = work_time.IndexOf(strsum);
                            }
                            if (sum < 0)
                            {
                                strsum = "岗位职责：";
                                sum = work_time.IndexOf(strsum);
                            }
                            worklist.Add(new FlagItem(sum, strsum));

                            const string ss = "历任：";
                            worklist.Add(new FlagItem(work_time.IndexOf(ss), ss));

                            // 任职： falls back to the bare 任职. The title read below ignores this
                            // item by its value, 任职.
                            string tt = "任职：";
                            int end1 = work_time.IndexOf(tt);
                            if (end1 < 0)
                            {
                                tt = "任职";
                                end1 = work_time.IndexOf(tt);
                            }
                            worklist.Add(new FlagItem(end1, tt));

                            // The short 职责 labels are used only when neither 主要职责 nor 工作职责 was
                            // found, since both of those contain 职责.
                            if (description < 0 && de < 0)
                            {
                                string sssssss = "职责：";
                                int end3 = work_time.IndexOf(sssssss);
                                if (end3 < 0)
                                {
                                    sssssss = "职责";
                                    end3 = work_time.IndexOf(sssssss);
                                }
                                worklist.Add(new FlagItem(end3, sssssss));
                            }

                            // The post label falls back from 任职岗位： through 岗位： and 职位名称： to 职能.
                            // sspot and spot feed the third title fallback below.
                            string sspot = "任职岗位：";
                            int spot = work_time.IndexOf(sspot);
                            if (spot < 0)
                            {
                                sspot = "岗位：";
                                spot = work_time.IndexOf(sspot);
                                if (spot < 0)
                                {
                                    sspot = "职位名称：";
                                    spot = work_time.IndexOf(sspot);
                                    if (spot < 0)
                                    {
                                        sspot = "职能";
                                        spot = work_time.IndexOf(sspot);
                                    }
                                }
                            }
                            worklist.Add(new FlagItem(spot, sspot));

                            string area = "所在地区：";
                            int areaPos = work_time.IndexOf(area);
                            if (areaPos < 0)
                            {
                                area = "所在地区:";
                                areaPos = work_time.IndexOf(area);
                            }
                            if (areaPos < 0)
                            {
                                area = "所在城市：";
                                areaPos = work_time.IndexOf(area);
                            }
                            if (areaPos < 0)
                            {
                                area = "负责区域：";
                                areaPos = work_time.IndexOf(area);
                            }
                            if (areaPos < 0)
                            {
                                area = "负责区域:";
                                areaPos = work_time.IndexOf(area);
                            }
                            worklist.Add(new FlagItem(areaPos, area));

                            // For the company-name label, when 公司名称 is found by pattern, com1 is
                            // set to the full-width spelling. Both colon forms are one character,
                            // so com1.Length is correct either way.
                            string com1 = "单位名称：";
                            int com11 = work_time.IndexOf(com1);
                            if (com11 < 0)
                            {
                                com1 = "单位名称:";
                                com11 = work_time.IndexOf(com1);
                            }
                            if (com11 < 0)
                            {
                                com1 = "公司名称：";
                                com11 = gb.GetMatchIndex("公司名称[：:]{1}", work_time);
                            }
                            if (com11 < 0)
                            {
                                com1 = "公司名称:";
                                com11 = work_time.IndexOf(com1);
                            }
                            if (com11 < 0)
                            {
                                com1 = "公司：";
                                com11 = gb.GetMatchIndex("公司[：:]{1}", work_time);
                            }
                            worklist.Add(new FlagItem(com11, com1));

                            string product = "主要产品：";
                            int product1 = work_time.IndexOf(product);
                            if (product1 < 0)
                            {
                                product = "主要产品:";
                                product1 = work_time.IndexOf(product);
                            }
                            worklist.Add(new FlagItem(product1, product));

                            const string ope = "汇报上级：";
                            worklist.Add(new FlagItem(work_time.IndexOf(ope), ope));

                            const string ope2 = "管理下级：";
                            worklist.Add(new FlagItem(work_time.IndexOf(ope2), ope2));

                            string ope3 = "直线上级：";
                            int ope31 = work_time.IndexOf(ope3);
                            if (ope31 < 0)
                            {
                                ope3 = "直接上级：";
                                ope31 = work_time.IndexOf(ope3);
                            }
                            worklist.Add(new FlagItem(ope31, ope3));

                            //得到公司名称
                            if (com11 >= 0)
                            {
                                // The company name is the text from the end of its label to the
                                // nearest later label in worklist, with colons and | removed. For
                                // example, 公司名称： at 5 and 所属行业： at 20 give Substring(10, 10). ip
                                // starts at 1000000; if no later label exists, the length exceeds
                                // work_time and nothing is taken.
                                int ip = 1000000;
                                foreach (FlagItem fi in worklist)
                                {
                                    if (fi.Index > com11 && fi.Index < ip)
                                    {
                                        ip = fi.Index;
                                    }
                                }
                                if (ip - com11 - com1.Length < work_time.Length)
                                {
                                    tw.strCompany = work_time.Substring(com11 + com1.Length, ip - com11 - com1.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // Without a labelled company, the text that came before the entry's
                            // date is used. GetWorkInfoTitleIndex pulls a title out of it, the
                            // title is removed, and the rest is the company, minus a trailing open
                            // bracket.
                            if (tw.strCompany.Trim() == "" && prefixTime.Trim() != "" && prefixTime.Length > 1)
                            {
                                GetWorkInfoTitleIndex(prefixTime, ref tw.strTitle);
                                if (tw.strTitle != "")
                                {
                                    prefixTime = prefixTime.Replace(tw.strTitle, "");
                                }
                                tw.strCompany = prefixTime;
                                if (tw.strCompany.Length > 1 && (tw.strCompany.Substring(tw.strCompany.Length - 1, 1) == "（" || tw.strCompany.Substring(tw.strCompany.Length - 1, 1) == "("))
                                {
                                    tw.strCompany = tw.strCompany.Substring(0, tw.strCompany.Length - 1);
                                }
                            }
                            else if (tw.strCompany.Trim() == "" && WTIPos >= 0)
                            {
                                int ip1 = 1000000;
                                foreach (FlagItem fi in worklist)
                                {
                                    if (fi.Index > WTIPos && fi.Index < ip1)
                                    {
                                        ip1 = fi.Index;
                                    }
                                }
                                if (ip1 - WTIPos - linshiDIshi.Length < work_time.Length)
                                {
                                    string companyPart = work_time.Substring(WTIPos + linshiDIshi.Length, ip1 - WTIPos - linshiDIshi.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    // In a pipe-separated line, the part before the first | is the
                                    // company, and the rest is searched for the title.
                                    int sep = companyPart.IndexOf("|");
                                    if (sep > 0)
                                    {
                                        tw.strCompany = companyPart.Substring(0, sep);
                                        companyPart = companyPart.Substring(sep + 1, companyPart.Length - sep - 1);
                                        sep = companyPart.LastIndexOf("（");
                                        // The title text is cut before its last （ unless it
                                        // contains one of the listed bracketed city names. After
                                        // the cut, the title is what follows the first remaining
                                        // |, or the whole text when none remains.
                                        if (sep > 0 && companyPart.IndexOf("（北京）") < 0 && companyPart.IndexOf("（上海）") < 0 && companyPart.IndexOf("（广州）") < 0 && companyPart.IndexOf("（深圳）") < 0 && companyPart.IndexOf("（杭州）") < 0 && companyPart.IndexOf("（成都）") < 0 && companyPart.IndexOf("（重庆）") < 0 && companyPart.IndexOf("（南京）") < 0 && companyPart.IndexOf("（苏州）") < 0 && companyPart.IndexOf("（厦门）") < 0 && companyPart.IndexOf("（大连）") < 0 && companyPart.IndexOf("（武汉）") < 0)
                                        {
                                            companyPart = companyPart.Substring(0, sep);
                                            sep = companyPart.IndexOf("|");
                                            if (sep > 0)
                                            {
                                                tw.strTitle = companyPart.Substring(sep + 1, companyPart.Length - sep - 1);
                                            }
                                            else
                                            {
                                                tw.strTitle = companyPart;
                                            }
                                        }
                                        else if (companyPart.IndexOf("|") > 0)
                                        {
                                            GetWorkInfoTitleIndex(companyPart, ref tw.strTitle);
                                            if (tw.strTitle.Trim() == "")
                                            {
                                                int peoplePos = companyPart.IndexOf("人|");
                                                if (peoplePos > 0 && peoplePos < companyPart.Length - 3)
                                                {
                                                    tw.strTitle = companyPart.Substring(peoplePos + 1, companyPart.Length - peoplePos - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                                }
                                                else
                                                {
                                                    tw.strTitle = companyPart;
                                                }
                                            }
                                        }
                                        else if (companyPart.Length >= 3 && companyPart.IndexOf("保密") == 0)
                                        {
                                            tw.strTitle = companyPart.Substring(2, companyPart.Length - 2);
                                        }
                                        else
                                        {
                                            tw.strTitle = companyPart;
                                        }
                                        // A title still containing a dash, 元/月 or | is recomputed
                                        // from the whole entry through GetWorkInfoTitleIndex.
                                        if (tw.strTitle.IndexOf("-") > 0 || tw.strTitle.IndexOf("元/月") > 0 || tw.strTitle.IndexOf("|") > 0)
                                        {
                                            GetWorkInfoTitleIndex(work_time, ref tw.strTitle);
                                        }
                                    }
                                    else if (companyPart.Length < 40)
                                    {
                                        if (linshi222.Trim() != "")
                                        {
                                            tw.strCompany = companyPart.Replace(linshi222, "");
                                        }
                                        if (tw.strCompany == "）" || tw.strCompany == ")")
                                        {
                                            tw.strCompany = "";
                                        }
                                    }
                                    // With a company but no title, the title is taken from words
                                    // directly before a monthly salary (…元/月), or between | and
                                    // |月薪：, or after 公司 and before |月薪：.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                                    {
                                        gs = Regex.Match(work_time, "[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月").Groups;
                                        if (gs[0].Value != "")
                                        {
                                            tw.strTitle = gs[0].Value;
                                            gs = Regex.Match(work_time, "[0-9]+元\\/月").Groups;
                                            if (gs[0].Value != "")
                                            {
                                                tw.strTitle = tw.strTitle.Replace(gs[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            gs = Regex.Match(work_time, "\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：").Groups;
                                            if (gs[0].Value != "")
                                            {
                                                tw.strTitle = gs[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                gs = Regex.Match(work_time, "公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：").Groups;
                                                if (gs[0].Value != "")
                                                {
                                                    tw.strTitle = gs[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //得到城市名称
                            if (nature >= 0)
                            {
                                // strCity is filled from the text after the 公司性质： label, bounded
                                // by the next label in the entry.
                                int r = 1000000;
                                foreach (FlagItem fi in worklist)
                                {
                                    if (fi.Index > nature && fi.Index < r)
                                    {
                                        r = fi.Index;
                                    }
                                }
                                if (r - nature - strnature.Length < work_time.Length)
                                {
                                    tw.strCity = work_time.Substring(nature + strnature.Length, r - nature - strnature.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }

                            //工作描叙
                            if (tw.strCompany.Trim() != "")
                            {
                                int cd = work_time.IndexOf(tw.strCompany);
                                if (cd > 0)
                                {
                                    tw.strDetail = work_time.Substring(cd + tw.strCompany.Length, work_time.Length - cd - tw.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // A closing bracket within the first ten characters ends a
                                    // short parenthetical that followed the company name, so the
                                    // detail restarts after it.
                                    cd = tw.strDetail.IndexOf("）");
                                    if (cd > 0 && cd < 10)
                                    {
                                        tw.strDetail = tw.strDetail.Substring(cd + 1, tw.strDetail.Length - cd - 1);
                                    }
                                }
                                else if (cd == 0 && work_time.Length > tw.strCompany.Length + 3)
                                {
                                    tw.strDetail = work_time.Substring(tw.strCompany.Length, work_time.Length - tw.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                }
                            }
                            // When there is still no detail, the text after the title is used
                            // instead.
                            if (tw.strTitle.Trim() != "" && tw.strDetail.Trim() == "")
                            {
                                int cd = work_time.IndexOf(tw.strTitle.Trim());
                                if (cd > 0 && work_time.Length - cd - tw.strTitle.Length > 0)
                                {
                                    tw.strDetail = work_time.Substring(cd + tw.strTitle.Length, work_time.Length - cd - tw.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                }
                            }

                            // An entry is kept through this path only with a company or a title.
                            // Otherwise the path further below tries to recover one from the raw
                            // text.
                            if (tw.strCompany.Trim() != "" || tw.strTitle.Trim() != "")
                            {
                                tw.strTitle = tw.strTitle.Trim().Replace("|", "");
                                tw.strCompany = GetBaseInfo.FormatCompanyName(tw.strCompany.Trim());
                                if (tw.strTitle.Trim() != "")
                                {
                                    // The title is removed from the company text, so a line that
                                    // holds both does not repeat it.
                                    tw.strCompany = tw.strCompany.Trim().Replace(tw.strTitle, "");
                                }
                                if (tw.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        //工作岗位
                                        if (ition >= 0)
                                        {
                                            int os = 1000000;
                                            foreach (FlagItem fll in worklist)
                                            {
                                                if (fll.Index > ition && fll.Index < os && fll.Value != "任职")
                                                {
                                                    os = fll.Index;
                                                }
                                            }
                                            // A length of zero or less, or one longer than the
                                            // entry, leaves the title unset.
                                            if (os - ition - strposition.Length < work_time.Length && os - ition - strposition.Length > 0)
                                            {
                                                tw.strTitle = work_time.Substring(ition + strposition.Length, os - ition - strposition.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (ition2 >= 0)
                                        {
                                            int os = 1000000;
                                            foreach (FlagItem fll in worklist)
                                            {
                                                if (fll.Index > ition2 && fll.Index < os)
                                                {
                                                    os = fll.Index;
                                                }
                                            }
                                            if (os - ition2 - strposition1.Length < work_time.Length && os - ition2 - strposition1.Length > 0)
                                            {
                                                tw.strTitle = work_time.Substring(ition2 + strposition1.Length, os - ition2 - strposition1.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (spot >= 0)
                                        {
                                            int os = 1000000;
                                            foreach (FlagItem fll in worklist)
                                            {
                                                if (fll.Index > spot && fll.Index < os)
                                                {
                                                    os = fll.Index;
                                                }
                                            }
                                            if (os - spot - sspot.Length < work_time.Length && os - spot - sspot.Length > 0)
                                            {
                                                tw.strTitle = work_time.Substring(spot + sspot.Length, os - spot - sspot.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        // Titles over 30 characters are narrowed by
                                        // GetWorkInfoTitleIndex, or else cut to their first 10
                                        // characters.
                                        if (tw.strTitle.Trim() != "" && tw.strTitle.Length > 30)
                                        {
                                            string linshi0000 = "";
                                            GetWorkInfoTitleIndex(tw.strTitle, ref linshi0000);
                                            if (linshi0000.Trim() != "")
                                            {
                                                tw.strTitle = linshi0000;
                                            }
                                            else
                                            {
                                                tw.strTitle = tw.strTitle.Substring(0, 10);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                //工作年限
                                try
                                {
                                    // A duration in full-width brackets, as in X（3年）Y, splits the
                                    // company: the text before （ stays the company, and the text
                                    // after the last ） becomes the title. The same is then tried
                                    // with a month count.
                                    gs = Regex.Match(tw.strCompany, "（[0-9]+年").Groups;
                                    if (gs[0].Value != "")
                                    {
                                        string noworkyear = tw.strCompany.Substring(0, gs[0].Index);
                                        int posa = tw.strCompany.LastIndexOf("）");
                                        if (posa > 0 && tw.strCompany.Length - posa - 1 > 0)
                                        {
                                            tw.strTitle = tw.strCompany.Substring(posa + 1, tw.strCompany.Length - posa - 1);
                                        }
                                        tw.strCompany = noworkyear;
                                    }
                                    else
                                    {
                                        gs = Regex.Match(tw.strCompany, "（[0-9]+个月").Groups;
                                        if (gs[0].Value != "")
                                        {
                                            string noworkyear = tw.strCompany.Substring(0, gs[0].Index);
                                            int posa = tw.strCompany.LastIndexOf("）");
                                            if (posa > 0 && tw.strCompany.Length - posa - 1 > 0)
                                            {
                                                tw.strTitle = tw.strCompany.Substring(posa + 1, tw.strCompany.Length - posa - 1);
                                            }
                                            tw.strCompany = noworkyear;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                try
                                {
                                    bool swapped = false;
                                    // A title that yields a positive TitleCityIndex and contains 年
                                    // or 月 holds company text, so title and company are exchanged.
                                    // The new company is cut from the last 部门 or 部 (when a
                                    // bracketed city is present) or from the city position, up to
                                    // any [.
                                    if (tw.strTitle.Trim() != "" && TitleCityIndex(tw.strTitle) > 0)
                                    {
                                        if (tw.strTitle.IndexOf("年") > 0 || tw.strTitle.IndexOf("月") > 0)
                                        {
                                            if (tw.strTitle.IndexOf("部") > 0 && (tw.strTitle.IndexOf("（北京）") > 0 || tw.strTitle.IndexOf("（上海）") > 0 || tw.strTitle.IndexOf("（广州）") > 0 || tw.strTitle.IndexOf("（深圳）") > 0 || tw.strTitle.IndexOf("（成都）") > 0 || tw.strTitle.IndexOf("（重庆）") > 0 || tw.strTitle.IndexOf("（南京）") > 0 || tw.strTitle.IndexOf("（厦门）") > 0 || tw.strTitle.IndexOf("（杭州）") > 0 || tw.strTitle.IndexOf("（南京）") > 0 || tw.strTitle.IndexOf("（苏州）") > 0 || tw.strTitle.IndexOf("（无锡）") > 0 || tw.strTitle.IndexOf("（大连）") > 0))
                                            {
                                                string linshi455 = tw.strTitle;
                                                int pos1211 = tw.strTitle.LastIndexOf("部门");
                                                if (pos1211 < 0)
                                                {
                                                    pos1211 = tw.strTitle.LastIndexOf("部");
                                                }
                                                linshi455 = linshi455.Substring(pos1211, linshi455.Length - pos1211);
                                                tw.strTitle = tw.strCompany;
                                                pos1211 = linshi455.IndexOf("[");
                                                if (pos1211 > 0)
                                                {
                                                    linshi455 = linshi455.Substring(0, pos1211);
                                                }
                                                if (linshi455.Length > 3 && linshi455.Substring(0, 1) == "部")
                                                {
                                                    linshi455 = linshi455.Substring(1, linshi455.Length - 1);
                                                }
                                                tw.strCompany = linshi455;
                                            }
                                            else
                                            {
                                                string linshi4511 = tw.strTitle;
                                                int num1 = TitleCityIndex(tw.strTitle);
                                                linshi4511 = linshi4511.Substring(num1, linshi4511.Length - num1);
                                                tw.strTitle = tw.strCompany;
                                                num1 = linshi4511.IndexOf("[");
                                                if (num1 > 0)
                                                {
                                                    linshi4511 = linshi4511.Substring(0, num1);
                                                }
                                                tw.strCompany = linshi4511;
                                            }
                                            swapped = true;
                                        }
                                    }

                                    // With no title, a company whose TitleCityIndex is positive
                                    // and whose leading text is shorter than the rest and lacks
                                    // 中国, 公司 and brackets has that leading text split off as the
                                    // title.
                                    if (!swapped && tw.strTitle.Trim() == "" && TitleCityIndex(tw.strCompany) > 0)
                                    {
                                        int posc = TitleCityIndex(tw.strCompany);
                                        string linshi118 = tw.strCompany.Substring(0, posc);
                                        string tpoe = tw.strCompany.Replace(linshi118, "");
                                        if (tpoe.Length > linshi118.Length && linshi118.IndexOf("中国") < 0 && linshi118.IndexOf("公司") < 0 && linshi118.IndexOf("(") < 0 && linshi118.IndexOf("（") < 0)
                                        {
                                            tw.strTitle = tw.strCompany.Substring(0, posc);
                                            tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                        }
                                    }

                                    // When there is still no title, GetWorkInfoTitleIndex is tried
                                    // on the company. GetCompanyLastName gives where the company's
                                    // final part starts, so only that part loses the title text.
                                    // If the company yields nothing, the whole entry is searched.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                                    {
                                        GetWorkInfoTitleIndex(tw.strCompany, ref tw.strTitle);
                                        if (tw.strTitle.Trim() != "")
                                        {
                                            string lin121 = "";
                                            int paps = GetCompanyLastName(tw.strCompany, ref lin121);
                                            if (paps > 0 && paps < tw.strCompany.Length - 1)
                                            {
                                                tw.strCompany = tw.strCompany.Substring(0, paps) + lin121.Replace(tw.strTitle, "");
                                            }
                                            else
                                            {
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                            if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() != "")
                                            {
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                        }
                                        else
                                        {
                                            GetWorkInfoTitleIndex(work_time, ref tw.strTitle);
                                            if (tw.strTitle.Trim() != "")
                                            {
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                        }
                                        if (tw.strTitle.Trim() == "")
                                        {
                                            int linshisssl = tw.strCompany.IndexOf("有限公司");
                                            if (linshisssl > 0 && tw.strCompany.Length > linshisssl + 1)
                                            {
                                                string linshispp = tw.strCompany.Substring(linshisssl, tw.strCompany.Length - linshisssl);
                                                if (linshispp.IndexOf("中国") < 0 && linshispp.IndexOf("公司") < 0)
                                                {
                                                    tw.strTitle = tw.strCompany.Substring(linshisssl, tw.strCompany.Length - linshisssl).Replace("有限公司", "");
                                                    if (tw.strTitle.Trim() != "")
                                                    {
                                                        tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // Commas of either width are removed from the title.
                                if (tw.strTitle.Trim() != "")
                                {
                                    tw.strTitle = tw.strTitle.Replace("，", "").Replace(",", "");
                                }
                                // Half-width parenthesised durations such as (3年), (3年2月) or (8个月)
                                // are removed from the company, along with commas and ～.
                                if (tw.strCompany.Trim() != "")
                                {
                                    tw.strCompany = Regex.Replace(tw.strCompany, @"\([0-9]{1,2}年[0-9]{0,1}月{0,1}\)", "");
                                    tw.strCompany = Regex.Replace(tw.strCompany, @"\([0-9]{1,2}个月{0,1}\)", "");
                                    tw.strCompany = Regex.Replace(tw.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}个月\)", "");
                                    tw.strCompany = Regex.Replace(tw.strCompany, @"\([0-9]{1,2}个月\)", "");
                                    tw.strCompany = tw.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                                }
                                // More line breaks go before reporting lines and numbered points
                                // such as 1、 and （1）. Doubled breaks are collapsed twice, so up to
                                // four breaks in a row shrink to one.
                                if (tw.strDetail.Trim() != "")
                                {
                                    tw.strDetail = tw.strDetail.Replace("汇报上级：", "\r\n汇报上级：").Replace("管理下级：", "\r\n管理下级：").Replace("本人职位：", "\r\n本人职位：").Replace("直接上级：", "\r\n直接上级：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("主要职责:", "\r\n主要职责:").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    // When 1., 2. and 3. all occur, each number from 1. to 16.
                                    // gets a line break before it.
                                    if (tw.strDetail.IndexOf("1.") >= 0 && tw.strDetail.IndexOf("2.") > 0 && tw.strDetail.IndexOf("3.") > 0)
                                    {
                                        tw.strDetail = tw.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        // Inserting breaks before single-digit numbers splits
                                        // two-digit ones: 12. becomes 1\r\n2. once 2. is handled.
                                        // These replacements join 11. to 19. back as \r\n11. to
                                        // \r\n19.
                                        tw.strDetail = tw.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                        // A lone 1 or 2 left on its own line is joined to the line
                                        // that follows it.
                                        tw.strDetail = tw.strDetail.Replace("\r\n1\r\n", "\r\n1").Replace("\r\n2\r\n", "\r\n2");
                                    }
                                    // The extra collapsing runs only when the detail holds no
                                    // YYYY.M date.
                                    gs = Regex.Match(tw.strDetail, "[0-9]{4}\\.[0-9]{1,2}").Groups;
                                    if (gs[0].Value == "")
                                    {
                                        tw.strDetail = tw.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                }
                                // If the last stored entry has the same dates, its empty company
                                // or title is filled from this one and this detail is appended to
                                // it. continue then skips storing a second record.
                                if (alWork.Count > 0 && tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                                {
                                    try
                                    {
                                        int c11 = alWork.Count - 1;
                                        TWork tempwork = (TWork)alWork[c11];
                                        if (tempwork.strBegin == tw.strBegin && tempwork.strEnd == tw.strEnd)
                                        {
                                            if (tempwork.strCompany == "" && tw.strCompany != "")
                                            {
                                                ((TWork)alWork[c11]).strCompany = tw.strCompany;
                                            }
                                            if (tempwork.strTitle == "" && tw.strTitle != "")
                                            {
                                                ((TWork)alWork[c11]).strTitle = tw.strTitle;
                                            }
                                            if (tw.strDetail != "")
                                            {
                                                ((TWork)alWork[c11]).strDetail = ((TWork)alWork[c11]).strDetail + tw.strDetail;
                                            }
                                            continue;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // Titles over 50 characters are replaced by what
                                // GetWorkInfoTitleIndex finds, when it finds anything.
                                if (tw.strTitle.Trim() != "" && tw.strTitle.Length > 50)
                                {
                                    string linshi770 = "";
                                    GetWorkInfoTitleIndex(tw.strTitle, ref linshi770);
                                    if (linshi770 != "")
                                    {
                                        tw.strTitle = linshi770;
                                    }
                                }
                                // The record passes through the class's own FormatCompanyName and
                                // FormatCompanyDetail before it is stored.
                                if (tw.strCompany.Trim() != "")
                                {
                                    tw.strCompany = FormatCompanyName(tw.strCompany.Trim());
                                }
                                if (tw.strDetail.Trim() != "")
                                {
                                    tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                }
                                alWork.Add(tw);
                            }
                            else if (tw.strCompany.Trim() == "" && tw.strTitle.Trim() == "" && tw.strDetail == "" && work_time.Trim() != "")
                            {
                                try
                                {
                                    //非公司
                                    string linshititle1 = "";
                                    int num1211 = GetWorkInfoTitleIndex(work_time, ref linshititle1);
                                    if (linshititle1.Trim() != "" && num1211 > 0)
                                    {
                                        tw.strTitle = linshititle1;
                                        tw.strCompany = work_time.Substring(0, num1211);
                                        // The company is cut at its first comma of either width or
                                        // at 搜索同事, and 至今 is removed.
                                        if (tw.strCompany.IndexOf("，") > 0)
                                        {
                                            int kh = tw.strCompany.IndexOf("，");
                                            tw.strCompany = tw.strCompany.Substring(0, kh).Replace("至今", "");
                                        }
                                        else if (tw.strCompany.IndexOf(",") > 0)
                                        {
                                            int kh = tw.strCompany.IndexOf(",");
                                            tw.strCompany = tw.strCompany.Substring(0, kh).Replace("至今", "");
                                        }
                                        else if (tw.strCompany.IndexOf("搜索同事") > 0)
                                        {
                                            int kh = tw.strCompany.IndexOf("搜索同事");
                                            tw.strCompany = tw.strCompany.Substring(0, kh).Replace("至今", "");
                                        }
                                        // The begin and end dates, dashes, colons and the words
                                        // 现在, 从事 and 在 are removed from the company.
                                        if (tw.strBegin.Trim() != "")
                                        {
                                            tw.strCompany = tw.strCompany.Replace(tw.strBegin.Trim(), "");
                                        }
                                        if (tw.strEnd.Trim() != "")
                                        {
                                            tw.strCompany = tw.strCompany.Replace(tw.strEnd.Trim(), "");
                                        }
                                        tw.strCompany = tw.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在", "");
                                        tw.strDetail = work_time.Substring(num1211 + linshititle1.Length, work_time.Length - num1211 - linshititle1.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        // The record is stored only when no stored entry has the
                                        // same non-empty begin and end dates.
                                        bool hasreplace = false;
                                        foreach (TWork tll in alWork)
                                        {
                                            if (tll.strBegin.Trim() != "" && tll.strEnd.Trim() != "" && tll.strBegin == tw.strBegin && tll.strEnd == tw.strEnd)
                                            {
                                                hasreplace = true;
                                            }
                                        }
                                        if (!hasreplace)
                                        {
                                            if (tw.strDetail.Trim() != "")
                                            {
                                                tw.strDetail = tw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                            }
                                            if (tw.strCompany != "")
                                            {
                                                tw.strCompany = Regex.Replace(tw.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}月\)", "");
                                                tw.strCompany = Regex.Replace(tw.strCompany, @"\([0-9]{1,2}月\)", "");
                                            }
                                            if (tw.strCompany.Trim() != "")
                                            {
                                                tw.strCompany = FormatCompanyName(tw.strCompany.Trim());
                                            }
                                            alWork.Add(tw);
                                        }
                                    }
                                    else if (work_time.Trim() != "" && tw.strBegin != "" && tw.strEnd != "")
                                    {
                                        string linshi011 = "";
                                        int posff = GetWorkInfoBigCompanyIndex(work_time, ref linshi011);
                                        if (linshi011.Trim() != "" && posff > 0)
                                        {
                                            tw.strCompany = linshi011;
                                            tw.strDetail = work_time.Substring(posff + linshi011.Length, work_time.Length - posff - linshi011.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            bool hasreplace = false;
                                            foreach (TWork tll in alWork)
                                            {
                                                if (tll.strBegin.Trim() != "" && tll.strEnd.Trim() != "" && tll.strBegin == tw.strBegin && tll.strEnd == tw.strEnd)
                                                {
                                                    hasreplace = true;
                                                }
                                            }
                                            if (!hasreplace)
                                            {
                                                if (tw.strDetail.Trim() != "")
                                                {
                                                    tw.strDetail = tw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                    tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                                }
                                                if (tw.strCompany.Trim() != "")
                                                {
                                                    tw.strCompany = FormatCompanyName(tw.strCompany.Trim());
                                                }
                                                alWork.Add(tw);
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // An empty wk_part means the last entry has just been cut, so the loop
                            // ends.
                            if (wk_part == "")
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception inside a pass stops the splitting, and the entries
                            // already stored remain in alWork.
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }

                //教育经历
                string taowen = "";
                // The education text runs from the first education heading present (history, then
                // background, then training) to the nearest later label. It is stored in PA0110.
                try
                {
                    if (posEduHistory > 0)
                    {
                        int d = 1000000;
                        string linshi27 = "";
                        foreach (FlagItem fi in list)
                        {
                            // Labels containing 学历, 学校名称 or 专业, and the 教育背景 heading, are not
                            // accepted as end points, since they appear inside the education block
                            // itself.
                            if (fi.Index > posEduHistory && fi.Index < d && fi.Value.IndexOf("学历") < 0 && fi.Value.IndexOf("学校名称") < 0 && fi.Value.IndexOf("专业") < 0 && fi.Value != "教育背景")
                            {
                                d = fi.Index;
                                linshi27 = fi.Value;
                            }
                        }
                        // When d is still 1000000 this test fails for any text shorter than about
                        // a million characters, which sends the no-later-label case to the branch
                        // that reads to the end.
                        if (d - posEduHistory - eduHistory.Length < getTxt.Length)
                        {
                            // The slice starts four characters before the heading's end, which for
                            // a four-character heading is the heading itself, and the heading
                            // words are then removed. For the five-character 教育/培训 it starts one
                            // character in, at 育/培训, which the cleanup after these branches
                            // strips.
                            taowen = getTxt.Substring(posEduHistory + eduHistory.Length - 4, d - posEduHistory - eduHistory.Length + 4).Replace("教育经历", "").Replace("教育背景", "").Replace("学历教育", "").Replace("背景：：", "");
                            // Text with ； or 。 gets line breaks after them. Otherwise fields get
                            // tab separators, and each degree word (高中, 大专, 本科, 硕士, 博士, 职高) ends a
                            // line.
                            if (taowen.IndexOf("；") > 0 || taowen.IndexOf("。") > 0)
                            {
                                taowen = taowen.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                taowen = taowen.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                taowen = taowen.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                taowen = taowen.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            PA0110 = taowen;
                        }
                        else if (d == 1000000 && linshi27 == "" && getTxt.Length > posEduHistory)
                        {
                            taowen = getTxt.Substring(posEduHistory, getTxt.Length - posEduHistory).Replace("教育经历", "").Replace("教育背景", "").Replace("学历教育", "");
                            if (taowen.IndexOf("；") > 0 || taowen.IndexOf("。") > 0)
                            {
                                taowen = taowen.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                taowen = taowen.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                taowen = taowen.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                taowen = taowen.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            PA0110 = taowen;
                        }
                    }
                    else if (posEduBackground > 0)
                    {
                        int d = 1000000;
                        string linshi27 = "";
                        foreach (FlagItem fi in list)
                        {
                            if (fi.Index > posEduBackground && fi.Index < d && fi.Value.IndexOf("学历") < 0 && fi.Value.IndexOf("学校名称") < 0 && fi.Value.IndexOf("专业") < 0)
                            {
                                d = fi.Index;
                                linshi27 = fi.Value;
                            }
                        }
                        if (d - posEduBackground - eduBackground.Length < getTxt.Length)
                        {
                            taowen = getTxt.Substring(posEduBackground + eduBackground.Length - 4, d - posEduBackground - eduBackground.Length + 4).Replace("教育背景", "");
                            if (taowen.IndexOf("；") > 0 || taowen.IndexOf("。") > 0)
                            {
                                taowen = taowen.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                taowen = taowen.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                taowen = taowen.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                if (taowen.Trim().Length > 3)
                                {
                                    if (taowen.Substring(0, 1) == "：" || taowen.Substring(0, 1) == ":")
                                    {
                                        taowen = taowen.Substring(1, taowen.Length - 1);
                                    }
                                }
                                taowen = taowen.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            PA0110 = taowen;
                        }
                        else if (d == 1000000 && linshi27 == "" && posEduBackground + 8 < getTxt.Length)
                        {
                            taowen = getTxt.Substring(posEduBackground + eduBackground.Length - 4, getTxt.Length - posEduBackground - eduBackground.Length + 4).Replace("教育背景", "");
                            if (taowen.IndexOf("；") > 0 || taowen.IndexOf("。") > 0)
                            {
                                taowen = taowen.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                taowen = taowen.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                taowen = taowen.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                if (taowen.Trim().Length > 3)
                                {
                                    if (taowen.Substring(0, 1) == "：" || taowen.Substring(0, 1) == ":")
                                    {
                                        taowen = taowen.Substring(1, taowen.Length - 1);
                                    }
                                }
                                taowen = taowen.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            PA0110 = taowen;
                        }
                    }
                    else if (posEduTraining2 > 0)
                    {
                        int d = 1000000;
                        string linshi27 = "";
                        foreach (FlagItem fi in list)
                        {
                            if (fi.Index > posEduTraining2 && fi.Index < d && fi.Value.IndexOf("学历") < 0 && fi.Value.IndexOf("学校名称") < 0 && fi.Value.IndexOf("专业") < 0)
                            {
                                d = fi.Index;
                                linshi27 = fi.Value;
                            }
                        }
                        if (d - posEduTraining2 - eduTraining2.Length < getTxt.Length)
                        {
                            taowen = getTxt.Substring(posEduTraining2 + eduTraining2.Length - 4, d - posEduTraining2 - eduTraining2.Length + 4).Replace("教育培训", "");
                            if (taowen.IndexOf("；") > 0 || taowen.IndexOf("。") > 0)
                            {
                                taowen = taowen.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                taowen = taowen.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                taowen = taowen.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                taowen = taowen.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            PA0110 = taowen;
                        }
                        else if (d == 1000000 && linshi27 == "" && posEduTraining2 + 8 < getTxt.Length)
                        {
                            taowen = getTxt.Substring(posEduTraining2 + eduTraining2.Length - 4, getTxt.Length - posEduTraining2 - eduTraining2.Length + 4).Replace("教育培训", "");
                            if (taowen.IndexOf("；") > 0 || taowen.IndexOf("。") > 0)
                            {
                                taowen = taowen.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                taowen = taowen.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                taowen = taowen.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                taowen = taowen.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            PA0110 = taowen;
                        }
                    }
                    // A leading colon of either width is dropped from the result.
                    if (PA0110.Trim() != "")
                    {
                        if (PA0110.Substring(0, 1) == ":" || PA0110.Substring(0, 1) == "：")
                        {
                            PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                        }
                        // This removes the 育/培训 remainder left when the heading was 教育/培训.
                        if (PA0110.Length > 5 && PA0110.Substring(0, 4) == "育/培训")
                        {
                            PA0110 = PA0110.Substring(4, PA0110.Length - 4);
                        }
                    }
                }
                catch (Exception)
                {
                }

                //项目经验
                try
                {
                    // The project text runs from the project heading to the nearest later label
                    // and is stored in PPX1. Labels that occur inside project entries (phone,
                    // company, role, duties and so on) are not accepted as end points.
                    if (posProject > 0)
                    {
                        int d = 1000000;
                        foreach (FlagItem fi in list)
                        {
                            if (fi.Index > posProject && fi.Index < d && fi.Value != "手机" && fi.Value != "公司：" && fi.Value != "项目职务：" && fi.Value != "所在公司：" && fi.Value != "项目简介：" && fi.Value != "项目职责：" && fi.Value != "项目业绩：" && fi.Value != "职务：")
                            {
                                d = fi.Index;
                            }
                        }
                        if (d - posProject - project.Length < getTxt.Length)
                        {
                            // As with education, the slice starts four characters before the
                            // heading's end. For the five-character 项目经历： it begins at 目经历：, which
                            // the second Replace removes. Line breaks are then put before project
                            // field labels and numbered points 1) to 8), and after sentence ends.
                            string my = getTxt.Substring(posProject + project.Length - 4, d - posProject - project.Length + 4).Replace("项目经历", "").Replace("目经历：", "");
                            my = my.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            my = my.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            PPX1 = my;
                        }
                        else if (d == 1000000 && getTxt.Length - posProject - 4 > 0)
                        {
                            string my = getTxt.Substring(posProject + 4, getTxt.Length - posProject - 4).Replace("项目经历", "").Replace("目经历：", "");
                            my = my.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            my = my.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            PPX1 = my;
                        }
                    }
                }
                catch (Exception)
                {
                }

                //姓名
                string userName = "";
                // The name is sought through a long chain of strategies. Each later one runs only
                // while userName is still blank.
                string birthday = "";
                if (posName >= 0)
                {
                    int next = 1000000;
                    string nextValue = "";
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posName && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                            nextValue = flagItem.Value;
                        }
                    }
                    // The name is read between 姓名 and the nearest later label. For 姓名：AB性别 with 姓名
                    // at 0 and 性别 at 5, Substring(2, 3) gives ：AB, and removing the colon leaves
                    // AB.
                    if (next - posName - name.Length < getTxt.Length)
                    {
                        userName = getTxt.Substring(posName + name.Length, next - posName - name.Length).Replace("：", "").Replace(":", "");
                    }
                    // In a header of the form CandidateName…推荐日期, the name lies between those two
                    // markers.
                    if (userName.IndexOf("CandidateName") == 0 && userName.IndexOf("推荐日期") > 0)
                    {
                        userName = userName.Substring(0, userName.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }
                    // If the next label is not 性别, only the first three characters are kept. A
                    // slice over 30 characters that does end at 性别 is re-read with a pattern of
                    // two or three CJK characters between 姓名 and 性别.
                    if (userName.Length > 3 && nextValue != "性别")
                    {
                        userName = userName.Substring(0, 3);
                    }
                    else if (nextValue == "性别" && userName.Length > 30)
                    {
                        gs = Regex.Match(getTxt, "姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}").Groups;
                        userName = gs[0].Value;
                        if (userName.Trim() != "")
                        {
                            userName = userName.Substring(0, userName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (posChineseName > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posChineseName && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posChineseName - chineseName.Length < getTxt.Length && next - posChineseName - chineseName.Length > 0)
                    {
                        userName = getTxt.Substring(posChineseName + chineseName.Length, next - posChineseName - chineseName.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (userName.Trim().Length > 3)
                    {
                        userName = userName.Substring(0, 3);
                    }
                }
                else if (posPersonalInfo >= 0 && posWorkYear > 0 && posWorkYear > posPersonalInfo + 6)
                {
                    userName = getTxt.Substring(posPersonalInfo + 6, posWorkYear - 6 - posPersonalInfo);
                    if (userName.Length > 20)
                    {
                        userName = userName.Substring(0, 3);
                    }
                }
                else
                {
                    // Otherwise the name comes from the first H1 or H2 heading in the HTML, up to
                    // a SPAN, with looser tag patterns as fallbacks.
                    string headName = "";
                    gs = Regex.Match(sourceHtml, "<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span").Groups;
                    headName = gs[0].Value;
                    if (headName.Trim() == "")
                    {
                        gs = Regex.Match(sourceHtml, "<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span").Groups;
                        headName = gs[0].Value;
                        if (headName.Trim() == "")
                        {
                            gs = Regex.Match(sourceHtml, "<H1 style=.*|<h1 style=.*").Groups;
                            headName = gs[0].Value;
                        }
                    }
                    // parsehtml turns the heading markup into text. Carriage returns and a
                    // left-over <SPAN are removed after upper-casing, which leaves CJK names
                    // unchanged, and results over 20 characters are rejected.
                    headName = ch.parsehtml(headName);
                    headName = Regex.Replace(headName, "\\r", "");
                    headName = headName.ToUpper().Replace("<SPAN", "");
                    if (headName.Trim().Length > 20)
                    {
                        headName = "";
                    }
                    if (headName.Trim() == "")
                    {
                        // These are text patterns: a two- or three-character name followed by sex
                        // and age in half- or full-width brackets. The name is everything before
                        // the first bracket.
                        gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)").Groups;
                        headName = gs[0].Value;
                        if (headName.Trim() != "")
                        {
                            headName = headName.Substring(0, headName.IndexOf("("));
                        }
                        else
                        {
                            gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)").Groups;
                            headName = gs[0].Value;
                            if (headName.Trim() != "")
                            {
                                headName = headName.Substring(0, headName.IndexOf("("));
                            }
                            else
                            {
                                gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）").Groups;
                                headName = gs[0].Value;
                                if (headName.Trim() != "")
                                {
                                    headName = headName.Substring(0, headName.IndexOf("（"));
                                }
                            }
                        }
                        // A birthday in the form NN岁（YYYY年M月D日） is read from inside the brackets.
                        gs = Regex.Match(getTxt, "[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）").Groups;
                        birthday = gs[0].Value;
                        if (birthday.Trim() != "")
                        {
                            int bracket = birthday.IndexOf("（");
                            birthday = birthday.Substring(bracket + 1, birthday.Length - bracket - 1).Replace("）", "");
                        }
                        // With no birth label and no full birthday, a two-digit age NN岁 becomes a
                        // year as the current year minus the age; for age 30 that is thirty years
                        // before the current year.
                        if (posBirthDate < 0 && posBrith < 0 && posBrith2 < 0 && birthday.Trim() == "")
                        {
                            gs = Regex.Match(getTxt, "[1-9]{1}[0-9]{1}岁").Groups;
                            birthday = gs[0].Value;
                            if (birthday.Length == 3)
                            {
                                birthday = birthday.Replace("岁", "");
                                if (GetBaseInfo.IsNum(birthday))
                                {
                                    birthday = Convert.ToString(DateTime.Now.Year - int.Parse(birthday));
                                }
                            }
                        }
                        if (birthday.Trim() == "")
                        {
                            // An age can also come from a sex|age|status| line with a
                            // one-character status, and it is converted the same way.
                            gs = Regex.Match(getTxt, "[男女]{1}\\|[0-9]{2}\\|[未已婚]\\|").Groups;
                            birthday = gs[0].Value;
                            if (birthday.Trim() != "")
                            {
                                birthday = birthday.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                                if (GetBaseInfo.IsNum(birthday))
                                {
                                    birthday = Convert.ToString(DateTime.Now.Year - int.Parse(birthday));
                                }
                            }
                        }
                    }
                    userName = headName;
                }
                // The following fallbacks each look for a name next to a fixed piece of page text,
                // such as 简历编号, a years-of-experience line or a status line.
                if (userName.Trim() == "")
                {
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}简历编号：").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("简历编号：", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // The three characters just before 简历编号 are taken, with p removed, when at
                    // least three characters precede it.
                    int numberPos = getTxt.IndexOf("简历编号");
                    if (numberPos >= 3)
                    {
                        userName = getTxt.Substring(numberPos - 3, 3);
                        userName = userName.Replace("p", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // In a six- or seven-character run before 工作经验|sex|, only the first three
                    // characters are taken as the name.
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|").Groups;
                    string nameLine = gs[0].Value;
                    if (nameLine.Trim() != "" && nameLine.Length > 5)
                    {
                        userName = nameLine.Substring(0, 3);
                    }
                    else
                    {
                        gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|").Groups;
                        nameLine = gs[0].Value;
                        if (nameLine.Trim() != "" && nameLine.Length > 5)
                        {
                            userName = nameLine.Substring(0, 3);
                        }
                        else
                        {
                            gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|").Groups;
                            nameLine = gs[0].Value;
                            if (nameLine.Trim() != "" && nameLine.Length > 5)
                            {
                                // Digits among the first three characters are removed, because the
                                // match can be a two-character name followed by the years figure.
                                userName = nameLine.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|").Groups;
                                nameLine = gs[0].Value;
                                if (nameLine.Trim() != "" && nameLine.Length > 5)
                                {
                                    userName = nameLine.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|").Groups;
                                    nameLine = gs[0].Value;
                                    if (nameLine.Trim() != "" && nameLine.Length > 5)
                                    {
                                        userName = nameLine.Substring(0, 3);
                                    }
                                    else
                                    {
                                        gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|").Groups;
                                        nameLine = gs[0].Value;
                                        if (nameLine.Trim() != "" && nameLine.Length > 5)
                                        {
                                            userName = nameLine.Substring(0, 3);
                                        }
                                        else
                                        {
                                            gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|").Groups;
                                            nameLine = gs[0].Value;
                                            if (nameLine.Trim() != "" && nameLine.Length > 5)
                                            {
                                                userName = nameLine.Substring(0, 3);
                                            }
                                            else
                                            {
                                                // The name can also come from between % and 流程状态：.
                                                gs = Regex.Match(getTxt, "\\%[\\u4e00-\\u9fa5]{2,3}流程状态：").Groups;
                                                userName = gs[0].Value;
                                                userName = userName.Replace("流程状态：", "").Replace("%", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A two-character name before a years range and 工作经验| keeps only its first two
                // characters.
                if (userName.Trim() == "")
                {
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim().Length > 4)
                    {
                        userName = userName.Substring(0, 2);
                    }
                }
                if (userName.Trim() == "")
                {
                    // For a name followed by sex and 目前公司：, the name ends at the last 男 or 女.
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：").Groups;
                    userName = gs[0].Value;
                    if (userName.Length > 4)
                    {
                        int sexPos = userName.LastIndexOf("男");
                        if (sexPos > 0)
                        {
                            userName = userName.Substring(0, sexPos);
                        }
                        else
                        {
                            sexPos = userName.LastIndexOf("女");
                            if (sexPos > 0)
                            {
                                userName = userName.Substring(0, sexPos);
                            }
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // In a digit, name and status-line pattern, the digits and the fixed text are
                    // removed.
                    gs = Regex.Match(getTxt, "[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                // GetBaseInfo.getName is tried on both the HTML and the text.
                if (userName.Trim() == "")
                {
                    userName = gb.getName(sourceHtml, getTxt);
                }
                if (userName.Trim() == "")
                {
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}简历编号：").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Substring(0, userName.IndexOf("简历编号："));
                    }
                    else if (userName.Trim() == "")
                    {
                        // For a name with （sex，age）, the text before the bracket is the name, and
                        // the age is stored as birthday; a two-digit age becomes a year at the
                        // end.
                        gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）").Groups;
                        userName = gs[0].Value;
                        if (userName.Trim() != "")
                        {
                            string nameAge = userName;
                            int bracket = nameAge.IndexOf("（");
                            if (bracket > 0)
                            {
                                userName = nameAge.Substring(0, bracket).Replace("出", "");
                                nameAge = nameAge.Substring(bracket + 1, nameAge.Length - bracket - 1);
                                birthday = nameAge.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                            }
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim() != "")
                    {
                        int sexPos = userName.IndexOf("男");
                        if (sexPos > 0)
                        {
                            userName = userName.Substring(0, sexPos);
                        }
                        else
                        {
                            sexPos = userName.IndexOf("女");
                            if (sexPos > 0)
                            {
                                userName = userName.Substring(0, sexPos);
                            }
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // This is a short form 名：followed by two or three characters, with 性 dropped,
                    // or the characters directly before 性别:.
                    gs = Regex.Match(getTxt, "名：[\\u4e00-\\u9fa5]{2,3}").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}性别\\:").Groups;
                        userName = gs[0].Value;
                        if (userName.Trim() != "")
                        {
                            userName = userName.Replace("性别:", "");
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // The code keeps three characters, then only two if the third is the sex
                    // character.
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Trim().Substring(0, 3);
                        if (userName.Substring(2, 1) == "男" || userName.Substring(2, 1) == "女")
                        {
                            userName = userName.Substring(0, 2);
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // For a name before 手机： and an eleven-digit number starting with 1, the cut is
                    // made at the first 1.
                    gs = Regex.Match(getTxt, "[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}").Groups;
                    userName = gs[0].Value;
                    if (userName.Trim() != "")
                    {
                        int onePos = userName.IndexOf("1");
                        if (onePos > 0)
                        {
                            userName = userName.Substring(0, onePos).Replace("手机：", "");
                        }
                    }
                }
                // FormatName normalises any name found. GetNameIndex is the last resort, searching
                // the text directly.
                if (userName.Trim() != "")
                {
                    userName = FormatName(userName.Trim());
                }
                if (userName.Trim() == "")
                {
                    GetNameIndex(getTxt, ref userName, "");
                }
                // PPYDM is derived from the name by GetBaseInfo.Convert, and it is assigned only
                // when a name exists.
                if (userName.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(userName, false);
                }

                //居住地址
                string namePYDM = "";
                string juzhu = "";
                // The residence is read after the residence label chosen earlier, or else after
                // 家庭地址, CurrentWorkingPlace: or 现住址, bounded by the nearest later label. The bare
                // 地址 is refused as an end point because it also matches inside 家庭地址.
                if (posLive > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posLive && flagItem.Index < next && flagItem.Value != "地址")
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posLive - live.Length < getTxt.Length && next - posLive - live.Length > 0)
                    {
                        juzhu = getTxt.Substring(posLive + live.Length, next - posLive - live.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posHomeAddress > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHomeAddress && flagItem.Index < next && flagItem.Value != "地址")
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posHomeAddress - homeAddress.Length < getTxt.Length && next - posHomeAddress - homeAddress.Length > 0)
                    {
                        juzhu = getTxt.Substring(posHomeAddress + homeAddress.Length, next - posHomeAddress - homeAddress.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posCurrentPlace > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posCurrentPlace && flagItem.Index < next && flagItem.Value != "地址")
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posCurrentPlace - currentPlace.Length < getTxt.Length && next - posCurrentPlace - currentPlace.Length > 0)
                    {
                        juzhu = getTxt.Substring(posCurrentPlace + currentPlace.Length, next - posCurrentPlace - currentPlace.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (posNowAddress > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posNowAddress && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posNowAddress - nowAddress.Length < getTxt.Length && next - posNowAddress - nowAddress.Length > 0)
                    {
                        juzhu = getTxt.Substring(posNowAddress + nowAddress.Length, next - posNowAddress - nowAddress.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (juzhu.Trim() == "")
                {
                    const string liveIn = "现居住于";
                    int liveInPos = gb.GetMatchIndex(liveIn, getTxt);
                    if (liveInPos > 0)
                    {
                        // After 现居住于, only the next two characters are taken.
                        juzhu = getTxt.Substring(liveInPos + liveIn.Length, 2).Trim();
                    }
                }
                // An empty value, or one over 20 characters, is replaced by GetA0112's result.
                if (juzhu.Trim() == "" || juzhu.Length > 20)
                {
                    juzhu = gb.GetA0112(getTxt);
                }
                // As a last resort, the city of the first stored job's company is used, through
                // GetCompanyCity.
                if (juzhu.Trim() == "" && alWork.Count > 0)
                {
                    firstCompany = ((TWork)alWork[0]).strCompany;
                    juzhu = GetCompanyCity(firstCompany);
                }
                // Dashes and some province names are removed, and the value is cut to two
                // characters: 广东省深圳市 loses the province, and 深圳市 becomes 深圳.
                if (juzhu.Length > 2)
                {
                    juzhu = juzhu.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (juzhu.Length > 2)
                    {
                        juzhu = juzhu.Substring(0, 2);
                    }
                }
                // A value of exactly 公司 is discarded.
                if (juzhu.Trim() == "公司")
                {
                    juzhu = "";
                }

                //出生日期
                if (posBirthEn > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posBirthEn && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posBirthEn - birthEn.Length < getTxt.Length && next - posBirthEn - birthEn.Length > 0)
                    {
                        birthday = getTxt.Substring(posBirthEn + birthEn.Length, next - posBirthEn - birthEn.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (birthday.Length > 15)
                    {
                        birthday = birthday.Substring(0, 4);
                    }
                }
                else if (posBirthDate > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posBirthDate && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posBirthDate - birthDate.Length)
                    {
                        // If more than 12 characters lie before the next label, only the 10
                        // characters after the label are taken.
                        if (next - posBirthDate - birthDate.Length > 12)
                        {
                            birthday = getTxt.Substring(posBirthDate + birthDate.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            birthday = getTxt.Substring(posBirthDate + birthDate.Length, next - posBirthDate - birthDate.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posBrith > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posBrith && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posBrith - brith.Length)
                    {
                        if (next - posBrith - brith.Length > 12)
                        {
                            birthday = getTxt.Substring(posBrith + brith.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            birthday = getTxt.Substring(posBrith + brith.Length, next - posBrith - brith.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posBrith2 > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posBrith2 && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posBrith2 - brith2.Length)
                    {
                        if (next - posBrith2 - brith2.Length > 12)
                        {
                            birthday = getTxt.Substring(posBrith2 + brith2.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            birthday = getTxt.Substring(posBrith2 + brith2.Length, next - posBrith2 - brith2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posYear > 0)
                {
                    // With only an age label, the two digits after 年龄 are taken as an age. The
                    // conversion to a year happens at the end.
                    gs = Regex.Match(getTxt, "年龄[：:]{0,1}[0-9]{2}").Groups;
                    birthday = gs[0].Value;
                    if (birthday.Trim() != "")
                    {
                        birthday = birthday.Substring(birthday.Length - 2, 2);
                    }
                    else
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posYear && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posYear - year.Length)
                        {
                            birthday = getTxt.Substring(posYear + year.Length, next - posYear - year.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Otherwise the age comes from a sex|age|status| line with a two-character status;
                // 男|30|已婚| gives the current year minus 30.
                if (birthday.Trim() == "")
                {
                    gs = Regex.Match(getTxt, "[男女]{1}\\|[0-9]{2}\\|[未已婚]{2}\\|").Groups;
                    birthday = gs[0].Value;
                    if (birthday.Trim() != "")
                    {
                        birthday = birthday.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                        if (GetBaseInfo.IsNum(birthday))
                        {
                            birthday = Convert.ToString(DateTime.Now.Year - int.Parse(birthday));
                        }
                    }
                }
                // Next, GetBaseInfo's birth-date text helper is tried.
                if (birthday.Trim() == "")
                {
                    birthday = gb.getBirthForZhiLian(getTxt).ToString();
                }
                // Words that leak in from the following text are removed. A bare two-digit result
                // is treated as an age and turned into a year.
                birthday = birthday.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
                if (birthday.Length == 2 && GetBaseInfo.IsNum(birthday))
                {
                    birthday = Convert.ToString(DateTime.Now.Year - int.Parse(birthday));
                }

                //婚姻
                string marry = "";
                // The marital status is 未婚 if that word occurs past position 0, else 已婚 if
                // present. 未婚 wins when both appear.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    marry = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    marry = "已婚";
                }

                //邮箱
                string mail = gb.getEmail(getTxt).ToString();
                if (mail != "")
                {
                    mail = mail.ToLower();
                    if (mail.IndexOf("电子邮件") >= 0)
                    {
                        int mailPos = mail.IndexOf("电子邮件");
                        mail = mail.Substring(mailPos + 4, mail.Length - mailPos - 4);
                    }
                    else if (mail.IndexOf("email") >= 0)
                    {
                        int mailPos = mail.IndexOf("email");
                        mail = mail.Substring(mailPos + 5, mail.Length - mailPos - 5);
                    }
                    else if (mail.IndexOf("e-mail") >= 0)
                    {
                        int mailPos = mail.IndexOf("e-mail");
                        mail = mail.Substring(mailPos + 6, mail.Length - mailPos - 6);
                    }
                    else if (mail.IndexOf("邮件") >= 0)
                    {
                        int mailPos = mail.IndexOf("邮件");
                        if (mailPos < mail.Length - 5)
                        {
                            mail = mail.Substring(mailPos + 2, mail.Length - mailPos - 2);
                        }
                    }
                }
                // Results over 80 characters are replaced by a second email helper, and dropped if
                // still too long.
                if (mail.Length > 80)
                {
                    mail = gb.getEmailFor51job(getTxt);
                    if (mail.Length > 80)
                    {
                        mail = "";
                    }
                }

                //工作年限
                string nianxian = GetnianxianJob(getTxt);
                if (nianxian == "")
                {
                    // The list is checked in order, and the first phrase found wins, so longer
                    // phrases come before the shorter ones they contain: 一年以上 and 一年半 are tried
                    // before 一年.
                    string[] yearWords = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年工作经验", "2年工作经验", "3年工作经验", "4年工作经验", "5年工作经验", "6年工作经验", "7年工作经验", "8年工作经验", "9年工作经验", "10年工作经验" };
                    for (int i = 0; i < yearWords.Length; i++)
                    {
                        if (gb.GetMatchIndex(yearWords[i], getTxt) > 0)
                        {
                            nianxian = yearWords[i].Trim();
                            break;
                        }
                    }
                }
                if (nianxian.Trim() == "")
                {
                    nianxian = "";
                    if (posWorkYear > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posWorkYear && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posWorkYear - workyear.Length)
                        {
                            nianxian = getTxt.Substring(posWorkYear + workyear.Length, next - posWorkYear - workyear.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posWorkExp > 0 && posSelf > posWorkExp)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Value != "所属行业" && flagItem.Index > posWorkExp && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posWorkExp - workExp.Length)
                        {
                            nianxian = getTxt.Substring(posWorkExp + workExp.Length, next - posWorkExp - workExp.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // More than 15 characters means the slice ran into other text, so it is
                    // discarded.
                    if (nianxian.Length > 15)
                    {
                        nianxian = "";
                    }
                }

                //目前年薪
                string nianxin = "''";
                string bizhong = "''";
                if (posNowSalary > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posNowSalary && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posNowSalary - nowSalary.Length)
                    {
                        nianxin = getTxt.Substring(posNowSalary + nowSalary.Length, next - posNowSalary - nowSalary.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    nianxin = "";
                    bizhong = "";
                }

                //电话
                string mobilePhone = "";
                string homePhone = "";
                string workPhone = "";
                try
                {
                    mobilePhone = GetphoneZhaoPin1(getTxt);
                    if (mobilePhone.Trim() == "")
                    {
                        if (posName > 0)
                        {
                            mobilePhone = Getphone51job(getTxt.Substring(posName, getTxt.Length - posName));
                        }
                        if (mobilePhone.Trim() == "")
                        {
                            mobilePhone = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception)
                {
                }
                if (posHomeTel > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        // 电话 is refused as an end point for the home phone because it also matches
                        // inside 家庭电话 itself.
                        if (flagItem.Index > posHomeTel && flagItem.Index < next && flagItem.Value != "电话")
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posHomeTel - homeTel.Length && next - posHomeTel - homeTel.Length > 0)
                    {
                        homePhone = getTxt.Substring(posHomeTel + homeTel.Length, next - posHomeTel - homeTel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The work phone is up to 16 characters after 公司电话, fewer near the end of the
                // text, trimmed and stripped of colons.
                if (posCompanyTel > 0)
                {
                    workPhone = getTxt.Substring(posCompanyTel + companyTel.Length, Math.Min(16, getTxt.Length - posCompanyTel - companyTel.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    workPhone = "";
                }
                // Every character outside the 0–255 range and every ASCII letter is removed, so
                // labels and CJK text around the number disappear while digits, dashes and spaces
                // stay.
                mobilePhone = Regex.Replace(mobilePhone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                mail = mail.Replace("目前正在找工作", "");
                try
                {
                    // When the email begins with the phone number run into it (but not as
                    // number@…), the first 11 characters are dropped if the address is longer than
                    // 13. A local part still over 15 characters then has the number removed.
                    if (mail.Trim() != "" && mobilePhone.Trim() != "" && mail.IndexOf(mobilePhone) == 0 && mail.IndexOf(mobilePhone + "@") != 0 && mail.IndexOf("@139.com") < 0)
                    {
                        if (mail.Length > 13)
                        {
                            mail = mail.Substring(11, mail.Length - 11);
                        }
                        int atPos = mail.IndexOf("@");
                        if (atPos > 0 && mail.Substring(0, atPos).Length > 15)
                        {
                            mail = mail.Replace(mobilePhone, "").Replace(".coml", ".com");
                        }
                    }
                    else if (mobilePhone.Trim() != "" && mail.Trim() != "" && mail.IndexOf(mobilePhone + "@") < 0 && mail.IndexOf(mobilePhone) > 0)
                    {
                        int phonePos = mail.IndexOf(mobilePhone);
                        if (mail.Length - phonePos - mobilePhone.Length > 0)
                        {
                            mail = mail.Substring(phonePos + mobilePhone.Length, mail.Length - phonePos - mobilePhone.Length);
                        }
                    }
                }
                catch (Exception)
                {
                }

                //户口
                string hukouAdd = "";
                if (posHkszd > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHkszd && flagItem.Index < next && flagItem.Value != "户口")
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posHkszd - hkszd.Length && next - posHkszd - hkszd.Length > 0)
                    {
                        hukouAdd = getTxt.Substring(posHkszd + hkszd.Length, next - posHkszd - hkszd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posHukou > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHukou && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posHukou - hukou.Length)
                    {
                        hukouAdd = getTxt.Substring(posHukou + hukou.Length, next - posHukou - hukou.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posOrigin > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posOrigin && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posOrigin - origin.Length)
                    {
                        hukouAdd = getTxt.Substring(posOrigin + origin.Length, next - posOrigin - origin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posNative > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posNative && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posNative - nativePlace.Length)
                    {
                        // If more than 20 characters separate 籍贯 from the next label, only the
                        // three characters after it are kept.
                        if (next - posNative - nativePlace.Length > 20)
                        {
                            hukouAdd = getTxt.Substring(posNative + nativePlace.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            hukouAdd = getTxt.Substring(posNative + nativePlace.Length, next - posNative - nativePlace.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posBirthPlace > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posBirthPlace && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posBirthPlace - birthPlace.Length)
                    {
                        hukouAdd = getTxt.Substring(posBirthPlace + birthPlace.Length, next - posBirthPlace - birthPlace.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posDomicile > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posDomicile && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posDomicile - domicile.Length && next - posDomicile - domicile.Length > 0)
                    {
                        hukouAdd = getTxt.Substring(posDomicile + domicile.Length, next - posDomicile - domicile.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Values over 20 characters are cut to two. An empty value falls back to the two
                // characters after 户口：.
                if (hukouAdd.Length > 20)
                {
                    hukouAdd = hukouAdd.Substring(0, 2);
                }
                if (hukouAdd.Trim() == "")
                {
                    const string hukouLabel = "户口：";
                    int hukouPos = gb.GetMatchIndex(hukouLabel, getTxt);
                    if (hukouPos > 0)
                    {
                        hukouAdd = getTxt.Substring(hukouPos + hukouLabel.Length, 2).Trim();
                    }
                }

                //学历
                string xueliText = gb.getXueLi(getTxt, "教育经历");
                if (xueliText == "未填写" || xueliText == "")
                {
                    if (posXueli > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posXueli && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (next - posXueli - xueli.Length < getTxt.Length && next - posXueli - xueli.Length < 20)
                        {
                            xueliText = getTxt.Substring(posXueli + xueli.Length, next - posXueli - xueli.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posEduMajor > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posEduMajor && flagItem.Index < next && flagItem.Value != major)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posEduMajor - eduMajor.Length && next - posEduMajor - eduMajor.Length < 20)
                        {
                            xueliText = getTxt.Substring(posEduMajor + eduMajor.Length, next - posEduMajor - eduMajor.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (xueliText.Trim() == "")
                {
                    xueliText = gb.getXueLi(getTxt, "教育经历");
                }

                //求职意向
                string jobXingzhi = "";
                // 寻求职位 is a fallback for 目标职能. Both are four characters long, so
                // targetFunction.Length still skips the label correctly.
                if (posTargetFunction < 0)
                {
                    posTargetFunction = gb.GetMatchIndex("寻求职位", getTxt);
                }
                string qiwangJob = "";
                string qiwangAddress = "";
                string qiwangGZ = "";
                string qiwangZhineng = "";
                // qiwangJob, qiwangAddress, qiwangGZ and qiwangZhineng are each read after the
                // first label present in their group, bounded by the nearest later label. The
                // primary labels are tried here and the alternatives further down.
                if (posHopeIndustry > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHopeIndustry && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posHopeIndustry - hopeIndustry.Length && next - posHopeIndustry - hopeIndustry.Length > 0)
                    {
                        qiwangJob = getTxt.Substring(posHopeIndustry + hopeIndustry.Length, next - posHopeIndustry - hopeIndustry.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posGotWork2 > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posGotWork2 && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posGotWork2 - got_work2.Length && next - posGotWork2 - got_work2.Length > 0)
                    {
                        qiwangJob = getTxt.Substring(posGotWork2 + got_work2.Length, next - posGotWork2 - got_work2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // qiwangAddress is read after 目标地点 when present; other place labels are tried only
                // when it is missing.
                if (posTargetPlace > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posTargetPlace && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posTargetPlace - targetPlace.Length && next - posTargetPlace - targetPlace.Length > 0)
                    {
                        qiwangAddress = getTxt.Substring(posTargetPlace + targetPlace.Length, next - posTargetPlace - targetPlace.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // qiwangGZ is read after 期望工资, else after 期望年薪.
                if (posHopeWage > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHopeWage && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posHopeWage - hopeWage.Length && next - posHopeWage - hopeWage.Length > 0)
                    {
                        qiwangGZ = getTxt.Substring(posHopeWage + hopeWage.Length, next - posHopeWage - hopeWage.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posHopeYearSalary > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHopeYearSalary && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posHopeYearSalary - hopeYearSalary.Length && next - posHopeYearSalary - hopeYearSalary.Length > 0)
                    {
                        // A value read from 期望年薪 gets 年薪 appended.
                        qiwangGZ = getTxt.Substring(posHopeYearSalary + hopeYearSalary.Length, next - posHopeYearSalary - hopeYearSalary.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                // qiwangZhineng is read after 目标职能 or its 寻求职位 fallback, else after 目前从事岗位.
                if (posTargetFunction > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posTargetFunction && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posTargetFunction - targetFunction.Length < getTxt.Length)
                    {
                        // A gap over 100 characters keeps only the first 99 characters after the
                        // label.
                        if (next - posTargetFunction - targetFunction.Length > 100)
                        {
                            qiwangZhineng = getTxt.Substring(posTargetFunction + targetFunction.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            qiwangZhineng = getTxt.Substring(posTargetFunction + targetFunction.Length, next - posTargetFunction - targetFunction.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posNowPost > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posNowPost && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posNowPost - nowPost.Length && next - posNowPost - nowPost.Length > 0)
                    {
                        qiwangZhineng = getTxt.Substring(posNowPost + nowPost.Length, next - posNowPost - nowPost.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 期望行业 is used only when 希望行业 is absent, and it overrides a value read from
                // 期望从事行业.
                if (posHopeIndustry < 0 && posWantIndustry > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posWantIndustry && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > next - posWantIndustry - wantIndustry.Length && next - posWantIndustry - wantIndustry.Length > 0)
                    {
                        qiwangJob = getTxt.Substring(posWantIndustry + wantIndustry.Length, next - posWantIndustry - wantIndustry.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The place falls back to 期望工作地点 and then 期望工作地区 only when 目标地点 is missing.
                if (posTargetPlace < 0)
                {
                    if (posWantPlace > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posWantPlace && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posWantPlace - wantPlace.Length && next - posWantPlace - wantPlace.Length > 0)
                        {
                            qiwangAddress = getTxt.Substring(posWantPlace + wantPlace.Length, next - posWantPlace - wantPlace.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posLocalCity > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posLocalCity && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (next - posLocalCity - got_localcity.Length < getTxt.Length)
                        {
                            qiwangAddress = getTxt.Substring(posLocalCity + got_localcity.Length, next - posLocalCity - got_localcity.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // The salary falls back to 期望薪资, 期望薪金 and 期望月薪 only when 期望工资 is missing.
                if (posHopeWage < 0)
                {
                    if (posWantSalary > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posWantSalary && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posWantSalary - wantSalary.Length && next - posWantSalary - wantSalary.Length > 0)
                        {
                            qiwangGZ = getTxt.Substring(posWantSalary + wantSalary.Length, next - posWantSalary - wantSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posHopeSalary > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posHopeSalary && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posHopeSalary - hopeSalary.Length)
                        {
                            qiwangGZ = getTxt.Substring(posHopeSalary + hopeSalary.Length, next - posHopeSalary - hopeSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posHopeMonthSalary > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posHopeMonthSalary && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posHopeMonthSalary - hopeMonthSalary.Length)
                        {
                            qiwangGZ = getTxt.Substring(posHopeMonthSalary + hopeMonthSalary.Length, next - posHopeMonthSalary - hopeMonthSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // The function falls back to 期望职位 and 期望从事职业 only when neither function label was
                // found.
                if (posTargetFunction < 0)
                {
                    if (posWantJob > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posWantJob && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posWantJob - wantJob.Length && next - posWantJob - wantJob.Length > 0)
                        {
                            qiwangZhineng = getTxt.Substring(posWantJob + wantJob.Length, next - posWantJob - wantJob.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posGotZw1 > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > posGotZw1 && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > next - posGotZw1 - got_zw1.Length)
                        {
                            qiwangZhineng = getTxt.Substring(posGotZw1 + got_zw1.Length, next - posGotZw1 - got_zw1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                //教育与工作文本
                string eduText = "";
                string workText = "";
                // eduText comes from the first heading present among 教育背景, the chosen
                // education-history heading, 教育培训 and 学习简历.
                if (posEduBackground > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posEduBackground && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posEduBackground - eduBackground.Length < getTxt.Length)
                    {
                        eduText = getTxt.Substring(posEduBackground + eduBackground.Length, next - posEduBackground - eduBackground.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posEduHistory > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posEduHistory && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posEduHistory - eduHistory.Length < getTxt.Length)
                    {
                        eduText = getTxt.Substring(posEduHistory + eduHistory.Length, next - posEduHistory - eduHistory.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posEduTraining > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posEduTraining && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posEduTraining - eduTraining.Length < getTxt.Length && next - posEduTraining - eduTraining.Length > 0)
                    {
                        eduText = getTxt.Substring(posEduTraining + eduTraining.Length, next - posEduTraining - eduTraining.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posStudyResume > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posStudyResume && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posStudyResume - studyResume.Length < getTxt.Length)
                    {
                        eduText = getTxt.Substring(posStudyResume + studyResume.Length, next - posStudyResume - studyResume.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // workText uses the 工作经历 position chosen near the first date, else the last 工作经验
                // (refusing 所属行业 as an end point), else 工作简历.
                if (posWorkHistory > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posWorkHistory && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posWorkHistory - workHistory.Length < getTxt.Length)
                    {
                        workText = getTxt.Substring(posWorkHistory + workHistory.Length, next - posWorkHistory - workHistory.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posWorkExp > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posWorkExp && flagItem.Index < next && flagItem.Value != "所属行业")
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posWorkExp - workExp.Length < getTxt.Length)
                    {
                        workText = getTxt.Substring(posWorkExp + workExp.Length, next - posWorkExp - workExp.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posWorkResume > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posWorkResume && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posWorkResume - workResume.Length < getTxt.Length)
                    {
                        workText = getTxt.Substring(posWorkResume + workResume.Length, next - posWorkResume - workResume.Length).Replace("：", "").Replace(":", "");
                    }
                }

                //目前职位
                string a0206Temp = "";
                Get51jobA0206(sourceHtml, ref a0206Temp, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref a0206Temp, ref PA0206, "");
                }
                if (PA0206 == "" && posNowJob > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posNowJob && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next != 1000000 && next - posNowJob - nowJob.Length > 0)
                    {
                        PA0206 = getTxt.Substring(posNowJob + nowJob.Length, next - posNowJob - nowJob.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && posHoldPosition > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHoldPosition && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next != 1000000 && next - posHoldPosition - holdPosition.Length > 0)
                    {
                        PA0206 = getTxt.Substring(posHoldPosition + holdPosition.Length, next - posHoldPosition - holdPosition.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && posJobTitle > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posJobTitle && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next != 1000000 && next - posJobTitle - jobTitle.Length > 0)
                    {
                        PA0206 = getTxt.Substring(posJobTitle + jobTitle.Length, next - posJobTitle - jobTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        // Text from a following 最近工作 heading onward is cut off.
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                // A value longer than 150 characters keeps its first 149.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                // A helper fills WorkBegin1 and WorkEnd1 from the text. The fromFlag branches at
                // the end may overwrite them.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                // If no work text was found, the text after the first 简历 is used. The label is
                // also appended to list, so it bounds every later read.
                if (workText.Trim() == "")
                {
                    const string resumeLabel = "简历";
                    int resumePos = gb.GetMatchIndex(resumeLabel, getTxt);
                    list.Add(new FlagItem(resumePos, resumeLabel));
                    if (resumePos > 0)
                    {
                        int next = 1000000;
                        foreach (FlagItem flagItem in list)
                        {
                            if (flagItem.Index > resumePos && flagItem.Index < next)
                            {
                                next = flagItem.Index;
                            }
                        }
                        if (next - resumePos - resumeLabel.Length < getTxt.Length)
                        {
                            workText = getTxt.Substring(resumePos + resumeLabel.Length, next - resumePos - resumeLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (workText.Trim() != "")
                {
                    // jobXingzhi is derived from the work text by GetBeginWorkYearForBZ.
                    jobXingzhi = gb.GetBeginWorkYearForBZ(workText);
                }
                // Single apostrophes are doubled, one ' becoming '', in PF1, PF2 and later the
                // phone number.
                PF1 = eduText.Replace("'", "''");
                PF2 = workText.Replace("'", "''");
                // PF3 comes straight from GetBaseInfo.GetF2 on the whole text.
                PF3 = gb.GetF2(getTxt);
                Pusernamejob = userName;
                PjobuseSex = getsex;
                // A birthday over 15 characters keeps its first 12.
                if (birthday.Length > 15)
                {
                    birthday = birthday.Substring(0, 12);
                }
                PbirthDay = birthday;
                // If the residence is still blank, two more GetBaseInfo helpers are tried in turn.
                if (juzhu.Trim() == "")
                {
                    juzhu = gb.GetA0112ChinaHr(getTxt);
                }
                if (juzhu.Trim() == "")
                {
                    juzhu = gb.GetA0112(getTxt);
                }
                PjuzhuAdd = juzhu;

                //最近公司
                if (posInCompany > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posInCompany && flagItem.Index < next && flagItem.Value != "公司：")
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next != 1000000 && next - posInCompany - inCompany.Length > 0)
                    {
                        PF4 = getTxt.Substring(posInCompany + inCompany.Length, next - posInCompany - inCompany.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posCompanyName > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posCompanyName && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next != 1000000 && next - posCompanyName - companyName.Length > 0)
                    {
                        PF4 = getTxt.Substring(posCompanyName + companyName.Length, next - posCompanyName - companyName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posCompany2 > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        // 公司： matches inside ]公司：, one character in, so it is refused here as
                        // well.
                        if (flagItem.Index > posCompany2 && flagItem.Index < next && flagItem.Value != company)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next != 1000000 && next - posCompany2 - company2.Length > 0)
                    {
                        PF4 = getTxt.Substring(posCompany2 + company2.Length, next - posCompany2 - company2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posCompany > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posCompany && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next != 1000000 && next - posCompany - company.Length > 0)
                    {
                        PF4 = getTxt.Substring(posCompany + company.Length, next - posCompany - company.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // With no labelled company, PF4 comes from helpers on the work block, then on the
                // whole text, then from the words right after an open range ending in 至今, and
                // finally from a helper on the whole text.
                if (PF4 == "")
                {
                    GetBaseInfo f4Info = new GetBaseInfo();
                    if (workAll != "")
                    {
                        PF4 = f4Info.GetF4ForChinaHR(workAll);
                    }
                    if (PF4 == "")
                    {
                        PF4 = f4Info.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            gs = Regex.Match(getTxt, "[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value == "") gs = Regex.Match(getTxt, "[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+").Groups;
                            if (gs[0].Value != "")
                            {
                                // The company is the text after 至今 in that match.
                                string nowWorkText = gs[0].Value;
                                int nowPos = nowWorkText.IndexOf("至今");
                                if (nowPos > 0)
                                {
                                    PF4 = nowWorkText.Substring(nowPos, nowWorkText.Length - nowPos).Replace("至今", "");
                                }
                            }
                            if (PF4.Trim() == "")
                            {
                                PF4 = f4Info.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }
                // If the residence is still blank, the text after 所在地： is used, cut to four
                // characters when longer than five.
                if (PjuzhuAdd.Trim() == "" && posLocation > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posLocation && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posLocation - location.Length < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(posLocation + location.Length, next - posLocation - location.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // A current salary over 20 characters keeps 19. An empty one comes from
                // GetNianXinW.
                if (nianxin.Length > 20)
                {
                    nianxin = nianxin.Substring(0, 19);
                }
                if (nianxin == "")
                {
                    nianxin = gb.GetNianXinW(getTxt);
                }
                PnianxinJob = nianxin;
                // The current pay then falls back to 目前薪金： and 目前薪资：, and the latter keeps only
                // two characters.
                if (PnianxinJob.Trim() == "" && posNowPay > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posNowPay && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posNowPay - nowPay.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(posNowPay + nowPay.Length, next - posNowPay - nowPay.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && posNowPay2 > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posNowPay2 && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posNowPay2 - nowPay2.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(posNowPay2 + nowPay2.Length, next - posNowPay2 - nowPay2.Length).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                // The collected values are written to the class's result fields from here on.
                // mobilePhone is cut to 19 characters when over 20.
                PbizhongJob = bizhong;
                Pemail = mail;
                Phomephone51job = homePhone;
                Pworkphone51job = workPhone;
                if (mobilePhone.Length > 20)
                {
                    mobilePhone = mobilePhone.Substring(0, 19);
                }
                Pphone51job = mobilePhone.Replace("'", "''");
                PnianxianJob = nianxian;
                PhukouAdd = hukouAdd;
                PnamePYDM = namePYDM;
                Pxueli = xueliText;
                PjobXingzhi = jobXingzhi;
                // An expected place over 100 characters keeps 99.
                if (qiwangAddress.Length > 100)
                {
                    qiwangAddress = qiwangAddress.Substring(0, 99);
                }
                PqiwangWorkAddress = qiwangAddress;
                // 期望地点： fills the expected place when nothing else did.
                if (PqiwangWorkAddress.Trim() == "" && posHopePlace > 0)
                {
                    int next = 1000000;
                    foreach (FlagItem flagItem in list)
                    {
                        if (flagItem.Index > posHopePlace && flagItem.Index < next)
                        {
                            next = flagItem.Index;
                        }
                    }
                    if (next - posHopePlace - hopePlace.Length < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(posHopePlace + hopePlace.Length, next - posHopePlace - hopePlace.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = qiwangJob;
                PqiwangZhineng = qiwangZhineng;
                // An expected salary over 20 characters keeps 19.
                if (qiwangGZ.Length > 20)
                {
                    qiwangGZ = qiwangGZ.Substring(0, 19);
                }
                PqiwangGZ = qiwangGZ;
                // PA0105 receives the marital status.
                PA0105 = marry;

                //工作起止时间
                if (fromFlag == 4)
                {
                    gs = Regex.Match(getTxt, "工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}").Groups;
                    string workSpan = gs[0].Value;
                    if (workSpan.Trim() != "")
                    {
                        workSpan = workSpan.Replace("工作经历", "").Replace("：", "");
                        int dash = workSpan.IndexOf("-");
                        if (dash > 0)
                        {
                            WorkBegin1 = workSpan.Substring(0, dash);
                            WorkEnd1 = workSpan.Substring(dash + 1, workSpan.Length - dash - 1);
                        }
                    }
                    else
                    {
                        // Without a leading four-digit year, the looser span form is tried and
                        // split the same way.
                        gs = Regex.Match(getTxt, "工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}").Groups;
                        workSpan = gs[0].Value;
                        if (workSpan.Trim() != "")
                        {
                            workSpan = workSpan.Replace("工作经历", "").Replace("：", "");
                            int dash = workSpan.IndexOf("-");
                            if (dash > 0)
                            {
                                WorkBegin1 = workSpan.Substring(0, dash);
                                WorkEnd1 = workSpan.Substring(dash + 1, workSpan.Length - dash - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    gs = Regex.Match(getTxt, "工作经验[0-9\\/\\-至今]{2,30}：").Groups;
                    string workSpan = gs[0].Value;
                    if (workSpan.Trim() != "")
                    {
                        workSpan = workSpan.Replace("工作经验", "");
                        int dash = workSpan.IndexOf("--");
                        if (dash > 0)
                        {
                            WorkBegin1 = workSpan.Substring(0, dash);
                            WorkEnd1 = workSpan.Substring(dash + 2, workSpan.Length - dash - 2);
                        }
                    }
                }

                // Reaching this point means every step completed or had its failure absorbed by an
                // inner catch.
                return true;
            }
            catch (Exception)
            {
                // Any exception not caught inside makes the method return false. Fields already
                // assigned keep their values.
                return false;
            }
        }
    }
}
