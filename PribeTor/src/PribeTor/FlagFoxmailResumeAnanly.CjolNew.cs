/*
 * Pulls a candidate's fields out of one résumé, given both as raw HTML (sourceHtml) and as its
 * plain text (getTxt), and stores them in this class's members such as Pusernamejob, PbirthDay,
 * PF4, PA0206, PA0110 and the job list alWork. FlagFoxmailInfoForNewCJ first records where each of
 * a long list of Chinese and English field labels sits in the text, as FlagItem entries in one
 * list. Most fields are then read as the text between a label and the nearest later entry in that
 * list. Work history is cut into TWork records using headings found in the HTML, and helpers on
 * GetBaseInfo, ClearHtml and this partial class supply fallbacks.
 */
using System;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// foxmail提取算法
        /// </summary>
        /// <param name="sourceHtml"></param>
        /// <param name="getTxt"></param>
        /// <param name="getUser"></param>
        /// <param name="fromFlag"></param>
        /// <returns></returns>
        public bool FlagFoxmailInfoForNewCJ(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            // Everything runs inside this try. An exception that no inner catch handles ends the
            // method with false, and any members assigned before that point keep the values they
            // were given. The inner try blocks around the work history, education, project, phone
            // and title steps swallow their own errors, so a failure there only leaves that field
            // empty or unchanged.
            try
            {
                // g provides GetMatchIndex, which every label search below goes through, and most
                // of the fallback extractors (getName, getEmail, getXueLi, GetA0112 and others).
                // ch is used only through parsehtml, applied to HTML fragments taken from
                // sourceHtml before their text is kept.
                GetBaseInfo g = new GetBaseInfo();
                ClearHtml ch = new ClearHtml();

                // alFlag holds one FlagItem(Index, Value) per label search. A field's value is
                // usually the text from the end of its label to the smallest Index in this list
                // that is greater than the label's own start, so every entry added here also acts
                // as a possible end for every other field. Entries whose Index is negative can
                // never end a field, because a field's start is always at least zero.
                ArrayList alFlag = new ArrayList();
                // Label texts searched for in getTxt. Several are contained in others, for example
                // 电话 inside 家庭电话, 户口 inside 户口所在地, 专业 inside 学历以及专业 and 公司： inside 所在公司：. Because
                // every found label is also a boundary, some slices below skip particular labels
                // as ends so the shorter label inside the longer one does not cut the value to
                // nothing.
                string strUserName = "姓名";
                string strSex = "性别";
                string strAdd = "居住地";
                string strTotalYear = "工作年限";
                string strHuKou = "户口";
                string strNianXin = "目前年薪";
                string strAdd2 = "地址";
                string strYouBian = "邮编";
                string strTel = "家庭电话";
                string strMobile = "移动电话";
                string strUrl = "个人主页";
                string strOfficeTel = "公司电话";
                string strCallPage = "传呼机";
                string strCerType = "证件类型";
                string strCerID = "证件号";
                string strXinXindAdd = "毕业学校";
                string strDiploma = "学历";
                string strPhone = "联系电话";
                string strAge = "年龄";
                string strJobType = "工作类型";
                string strEducationLevel = "教育程度";
                string strQiWangJob = "期望职位";
                string strQiWangNianXin = "期望薪资";
                string strQiWangAdd = "期望工作地点";
                string strQiWangTrade = "期望行业";
                string strJobBenifit = "职业专长";
                string strEmail = "电子邮箱";
                string strTel1 = "电话";
                string strQiuZiYiXiang = "求职意向";
                string strAdvanceToPost = "到岗所需时间";
                string strBirthDay = "出生日期";
                string strAdd3 = "现住址";
                string strProfession = "专业";
                string strBirthDay2 = "出生年月";
                string strBirthDay3 = "出身年月";
                string strApp = "工作经验";
                string strSchoolAndProfession = "学历以及专业";
                string strEmail2 = "E-mail";
                string strAdd4 = "原籍";
                string strFaceState = "政治面貌";
                string strMZ = "民族";
                string strSchool = "毕业院校";
                string strSelfGrade = "自我评价";
                string strEducaption = "教育背景";
                string strEducaption2 = "教育经历";
                string strPorject = "项目经验";
                string strLanguage = "语言能力";
                string strMobile2 = "手机";
                string strEmail3 = "Email";
                string strEmail4 = "IT技能";
                string strEmail5 = "电子邮件";
                string strSkill = "特长技能";
                string strAdd5 = "籍贯";
                string strTrade = "希望行业";
                string strAdd6 = "目标地点";
                string strNianXin1 = "期望工资";
                string strWorkType = "目标职能";
                string strNianXin2 = "期望薪金";
                string strLanguageLevel = "英语水平";
                string strSkillBenifit = "技术特长";
                string strWorkHistory = "工作经历";
                string strBirthAdd = "出生地";
                string strTel2 = "宿舍电话";
                string strAdd7 = "户口所在地";
                string strQiWangAdd2 = "期望工作地区";
                string strCompany = "目前单位";
                string strSelfValue = "个人评价";
                string strEducation3 = "培训经历";
                string strProjectHistory = "项目经历";
                string strNation = "国籍";
                string strQQ = "QQ";
                string strQiWangWork = "期望从事职业";
                string strEducation4 = "教育培训";
                string strLanguageLevel2 = "语言水平";
                string strJobState = "目前状况";
                string strTime = "到岗时间";
                string strMarry = "婚姻状况";
                string strQiWangNianXin2 = "期望年薪";
                string strJuZhudi = "家庭地址";
                string strFuJiaInfo = "附加信息";
                string strQiWangTrade2 = "期望从事行业";
                string strQiWangNianXin3 = "期望月薪";
                string strSex1 = "性別";
                string strHeight = "身高";
                string strCompanyType = "公司性质";
                string strJobType2 = "工作性质";
                string strQiWangNianXin4 = "期望薪水";
                string strIdCard = "身份证号";
                string strQiWangNianXin5 = "薪酬要求";
                string strJobType3 = "目前从事工作情况";
                string strJobHistory = "工作简历";
                string strSkillAbility = "个人技能及特长";
                string strStudyHistory = "学习简历";
                string strLanguageLevel3 = "外语及水平";
                string strJobType4 = "目前从事岗位";
                string strNongLi = "户籍所在地";
                string strJobTime = "从事现岗位时间";
                // From here on most labels carry a full-width colon, so they only match where the
                // label is written with '：' directly after it.
                string strCompanyName = "公司名称：";
                string strTitle = "所任职位：";
                string strNianXin3 = "目前薪金：";
                string strQiWangTitle = "职业发展意向：";
                string strQiWangAdd3 = "期望地点：";
                string strQiWangNianXin6 = "期望月薪：";
                string strQiWangAdd4 = "所在地：";
                string strPublicinfom = "个人信息";
                string strQiWangTrade3 = "所属行业";
                string strTitle1 = "职位：";
                string strTitle2 = "目前岗位：";
                string strNyX = "目前薪资：";
                string strCompany1 = "公司：";
                string strCompany2 = "行业：";
                string strCompany3 = "]公司：";
                string strCompanyName1 = "所在公司：";
                string strCompanyDescrabe = "工作描叙：";
                string strCompanyTitle = "工作职位：";
                string strLastWork = "最近工作";
                string strCompanyTitle1 = "推荐职位：";
                // These two labels are English. Go by how they are used below: wy120
                // (CurrentWorkingPlace:) feeds the address sAdd, and wy121 (DateofBirth：) feeds
                // the birth value sBirth; neither is related to a company description.
                string strJobAdd = "CurrentWorkingPlace:";
                string strCompanyDescrabe3 = "DateofBirth：";
                string strUserName8 = "中文名：";
                string strBbXueXiao = "学校：";
                string strBaoGao = "汇报对象";
                string strEducation23 = "教育培训";
                // wy2 is the position of the first date range in the text: a year starting with 1
                // or 2, optional 年 . / - or ．, optional month and 月, one to three separators from
                // the set -～至—~－, then a second year and month in the same form. It is not added
                // to alFlag; it only narrows the search for the 工作经历 heading further down.
                int wy2 = g.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                // GetMatchIndex is given regular-expression patterns elsewhere in this method (for
                // example 工作经历[0-9]{4}), so its first argument is treated as a pattern. Each
                // result is kept twice: in a wyN variable, used as the start of that field, and in
                // alFlag, used as an end for the other fields.
                int wy1 = g.GetMatchIndex(strUserName, getTxt);
                alFlag.Add(new FlagItem(wy1, strUserName));

                int wy3 = g.GetMatchIndex(strSex, getTxt);
                alFlag.Add(new FlagItem(wy3, strSex));

                int wy4 = g.GetMatchIndex(strAdd, getTxt);
                alFlag.Add(new FlagItem(wy4, strAdd));

                int wy5 = g.GetMatchIndex(strTotalYear, getTxt);
                alFlag.Add(new FlagItem(wy5, strTotalYear));

                int wy6 = g.GetMatchIndex(strHuKou, getTxt);
                alFlag.Add(new FlagItem(wy6, strHuKou));

                int wy7 = g.GetMatchIndex(strNianXin, getTxt);
                alFlag.Add(new FlagItem(wy7, strNianXin));

                int wy8 = g.GetMatchIndex(strAdd2, getTxt);
                alFlag.Add(new FlagItem(wy8, strAdd2));

                int wy9 = g.GetMatchIndex(strYouBian, getTxt);
                alFlag.Add(new FlagItem(wy9, strYouBian));

                // The mobile label is searched before 家庭电话. The order in which entries are added
                // to alFlag does not matter for boundaries, because a field's end is chosen by the
                // smallest greater Index, not by list position.
                int wy11 = g.GetMatchIndex(strMobile, getTxt);
                alFlag.Add(new FlagItem(wy11, strMobile));

                int wy10 = g.GetMatchIndex(strTel, getTxt);
                alFlag.Add(new FlagItem(wy10, strTel));

                int wy12 = g.GetMatchIndex(strUrl, getTxt);
                alFlag.Add(new FlagItem(wy12, strUrl));

                int wy13 = g.GetMatchIndex(strOfficeTel, getTxt);
                alFlag.Add(new FlagItem(wy13, strOfficeTel));

                int wy14 = g.GetMatchIndex(strCallPage, getTxt);
                alFlag.Add(new FlagItem(wy14, strCallPage));

                int wy15 = g.GetMatchIndex(strCerType, getTxt);
                alFlag.Add(new FlagItem(wy15, strCerType));

                int wy16 = g.GetMatchIndex(strCerID, getTxt);
                alFlag.Add(new FlagItem(wy16, strCerID));

                int wy17 = g.GetMatchIndex(strXinXindAdd, getTxt);
                alFlag.Add(new FlagItem(wy17, strXinXindAdd));

                int wy18 = g.GetMatchIndex(strDiploma, getTxt);
                alFlag.Add(new FlagItem(wy18, strDiploma));

                int wy19 = g.GetMatchIndex(strPhone, getTxt);
                alFlag.Add(new FlagItem(wy19, strPhone));

                int wy20 = g.GetMatchIndex(strAge, getTxt);
                alFlag.Add(new FlagItem(wy20, strAge));

                int wy21 = g.GetMatchIndex(strJobType, getTxt);
                alFlag.Add(new FlagItem(wy21, strJobType));

                int wy22 = g.GetMatchIndex(strEducationLevel, getTxt);
                alFlag.Add(new FlagItem(wy22, strEducationLevel));

                int wy23 = g.GetMatchIndex(strQiWangJob, getTxt);
                alFlag.Add(new FlagItem(wy23, strQiWangJob));

                int wy24 = g.GetMatchIndex(strQiWangNianXin, getTxt);
                alFlag.Add(new FlagItem(wy24, strQiWangNianXin));

                int wy25 = g.GetMatchIndex(strQiWangAdd, getTxt);
                alFlag.Add(new FlagItem(wy25, strQiWangAdd));

                int wy26 = g.GetMatchIndex(strQiWangTrade, getTxt);
                alFlag.Add(new FlagItem(wy26, strQiWangTrade));

                int wy27 = g.GetMatchIndex(strJobBenifit, getTxt);
                alFlag.Add(new FlagItem(wy27, strJobBenifit));

                int wy28 = g.GetMatchIndex(strEmail, getTxt);
                alFlag.Add(new FlagItem(wy28, strEmail));

                // 电话 on its own also occurs inside 家庭电话, 移动电话, 公司电话, 联系电话 and 宿舍电话, so wy29 can
                // point into one of those labels; the home-phone slice further down skips 电话 as an
                // end for this reason.
                int wy29 = g.GetMatchIndex(strTel1, getTxt);
                alFlag.Add(new FlagItem(wy29, strTel1));

                int wy30 = g.GetMatchIndex(strQiuZiYiXiang, getTxt);
                alFlag.Add(new FlagItem(wy30, strQiuZiYiXiang));

                int wy31 = g.GetMatchIndex(strAdvanceToPost, getTxt);
                alFlag.Add(new FlagItem(wy31, strAdvanceToPost));

                int wy32 = g.GetMatchIndex(strBirthDay, getTxt);
                alFlag.Add(new FlagItem(wy32, strBirthDay));

                int wy33 = g.GetMatchIndex(strAdd3, getTxt);
                alFlag.Add(new FlagItem(wy33, strAdd3));

                int wy34 = g.GetMatchIndex(strProfession, getTxt);
                alFlag.Add(new FlagItem(wy34, strProfession));

                int wy35 = g.GetMatchIndex(strBirthDay2, getTxt);
                alFlag.Add(new FlagItem(wy35, strBirthDay2));

                int wy36 = g.GetMatchIndex(strBirthDay3, getTxt);
                alFlag.Add(new FlagItem(wy36, strBirthDay3));

                // 工作经验 is found with LastIndexOf, so wy37 is its last occurrence in the text
                // rather than the first. It is used later as a start for the years-of-work value
                // and for the work-history text, each time with 所属行业 excluded as an end.
                int wy37 = getTxt.LastIndexOf(strApp);
                alFlag.Add(new FlagItem(wy37, strApp));

                int wy38 = g.GetMatchIndex(strSchoolAndProfession, getTxt);
                alFlag.Add(new FlagItem(wy38, strSchoolAndProfession));

                int wy39 = g.GetMatchIndex(strEmail2, getTxt);
                alFlag.Add(new FlagItem(wy39, strEmail2));

                int wy40 = g.GetMatchIndex(strAdd4, getTxt);
                alFlag.Add(new FlagItem(wy40, strAdd4));

                int wy41 = g.GetMatchIndex(strFaceState, getTxt);
                alFlag.Add(new FlagItem(wy41, strFaceState));

                int wy42 = g.GetMatchIndex(strMZ, getTxt);
                alFlag.Add(new FlagItem(wy42, strMZ));

                int wy43 = g.GetMatchIndex(strSchool, getTxt);
                alFlag.Add(new FlagItem(wy43, strSchool));

                int wy44 = g.GetMatchIndex(strSelfGrade, getTxt);
                alFlag.Add(new FlagItem(wy44, strSelfGrade));

                int wy45 = g.GetMatchIndex(strEducaption, getTxt);
                alFlag.Add(new FlagItem(wy45, strEducaption));

                int wy46 = g.GetMatchIndex(strEducaption2, getTxt);
                alFlag.Add(new FlagItem(wy46, strEducaption2));

                int wy47 = g.GetMatchIndex(strPorject, getTxt);
                alFlag.Add(new FlagItem(wy47, strPorject));

                int wy48 = g.GetMatchIndex(strLanguage, getTxt);
                alFlag.Add(new FlagItem(wy48, strLanguage));

                int wy49 = g.GetMatchIndex(strMobile2, getTxt);
                alFlag.Add(new FlagItem(wy49, strMobile2));

                // The email label is found by IndexOf on a lower-cased copy of the text, so Email,
                // EMAIL and email all count. The entry is still stored with the text Email, which
                // only matters where code compares FlagItem.Value.
                int wy50 = getTxt.ToLower().IndexOf("email");
                alFlag.Add(new FlagItem(wy50, strEmail3));

                // Same lower-cased search for IT技能, so it also matches it技能 or It技能; the entry is
                // stored under strEmail4, whose text is IT技能.
                int wy100 = getTxt.ToLower().IndexOf("it技能");
                alFlag.Add(new FlagItem(wy100, strEmail4));

                int wy51 = g.GetMatchIndex(strEmail5, getTxt);
                alFlag.Add(new FlagItem(wy51, strEmail5));

                int wy52 = g.GetMatchIndex(strSkill, getTxt);
                alFlag.Add(new FlagItem(wy52, strSkill));

                int wy53 = g.GetMatchIndex(strAdd5, getTxt);
                alFlag.Add(new FlagItem(wy53, strAdd5));

                int wy54 = g.GetMatchIndex(strTrade, getTxt);
                alFlag.Add(new FlagItem(wy54, strTrade));

                int wy55 = g.GetMatchIndex(strAdd6, getTxt);
                alFlag.Add(new FlagItem(wy55, strAdd6));

                int wy56 = g.GetMatchIndex(strNianXin1, getTxt);
                alFlag.Add(new FlagItem(wy56, strNianXin1));

                int wy57 = g.GetMatchIndex(strWorkType, getTxt);
                alFlag.Add(new FlagItem(wy57, strWorkType));

                int wy58 = g.GetMatchIndex(strNianXin2, getTxt);
                alFlag.Add(new FlagItem(wy58, strNianXin2));

                int wy59 = g.GetMatchIndex(strLanguageLevel, getTxt);
                alFlag.Add(new FlagItem(wy59, strLanguageLevel));

                int wy60 = g.GetMatchIndex(strSkillBenifit, getTxt);
                alFlag.Add(new FlagItem(wy60, strSkillBenifit));

                // wy61 prefers the last 工作经历 that comes before the first date range, i.e. the
                // heading nearest to the first dated entry. Example: with 工作经历 at 40 and 300 and
                // the first range at 320, Substring(0, 320).LastIndexOf gives 300. When there is
                // no range (wy2 not above 0) or no heading before it, wy61 is still -1 and the
                // plain GetMatchIndex result is used instead.
                int wy61 = -1;
                if (wy2 > 0)
                {
                    wy61 = getTxt.Substring(0, wy2).LastIndexOf(strWorkHistory);
                }
                if (wy61 == -1)
                {
                    wy61 = g.GetMatchIndex(strWorkHistory, getTxt);
                }
                alFlag.Add(new FlagItem(wy61, strWorkHistory));

                int wy62 = g.GetMatchIndex(strBirthAdd, getTxt);
                alFlag.Add(new FlagItem(wy62, strBirthAdd));

                int wy63 = g.GetMatchIndex(strTel2, getTxt);
                alFlag.Add(new FlagItem(wy63, strTel2));

                int wy64 = g.GetMatchIndex(strAdd7, getTxt);
                alFlag.Add(new FlagItem(wy64, strAdd7));

                int wy65 = g.GetMatchIndex(strQiWangAdd2, getTxt);
                alFlag.Add(new FlagItem(wy65, strQiWangAdd2));

                int wy66 = g.GetMatchIndex(strCompany, getTxt);
                alFlag.Add(new FlagItem(wy66, strCompany));

                int wy67 = g.GetMatchIndex(strSelfValue, getTxt);
                alFlag.Add(new FlagItem(wy67, strSelfValue));

                int wy68 = g.GetMatchIndex(strEducation3, getTxt);
                alFlag.Add(new FlagItem(wy68, strEducation3));

                int wy69 = g.GetMatchIndex(strProjectHistory, getTxt);
                alFlag.Add(new FlagItem(wy69, strProjectHistory));

                int wy70 = g.GetMatchIndex(strNation, getTxt);
                alFlag.Add(new FlagItem(wy70, strNation));

                int wy71 = g.GetMatchIndex(strQQ, getTxt);
                alFlag.Add(new FlagItem(wy71, strQQ));

                int wy72 = g.GetMatchIndex(strQiWangWork, getTxt);
                alFlag.Add(new FlagItem(wy72, strQiWangWork));

                int wy73 = g.GetMatchIndex(strEducation4, getTxt);
                alFlag.Add(new FlagItem(wy73, strEducation4));

                int wy74 = g.GetMatchIndex(strLanguageLevel2, getTxt);
                alFlag.Add(new FlagItem(wy74, strLanguageLevel2));

                int wy75 = g.GetMatchIndex(strJobState, getTxt);
                alFlag.Add(new FlagItem(wy75, strJobState));

                int wy76 = g.GetMatchIndex(strTime, getTxt);
                alFlag.Add(new FlagItem(wy76, strTime));

                int wy77 = g.GetMatchIndex(strMarry, getTxt);
                alFlag.Add(new FlagItem(wy77, strMarry));

                int wy78 = g.GetMatchIndex(strQiWangNianXin2, getTxt);
                alFlag.Add(new FlagItem(wy78, strQiWangNianXin2));

                int wy79 = g.GetMatchIndex(strJuZhudi, getTxt);
                alFlag.Add(new FlagItem(wy79, strJuZhudi));

                int wy80 = g.GetMatchIndex(strFuJiaInfo, getTxt);
                alFlag.Add(new FlagItem(wy80, strFuJiaInfo));

                int wy81 = g.GetMatchIndex(strQiWangTrade2, getTxt);
                alFlag.Add(new FlagItem(wy81, strQiWangTrade2));

                int wy82 = g.GetMatchIndex(strQiWangNianXin3, getTxt);
                alFlag.Add(new FlagItem(wy82, strQiWangNianXin3));


                // 性別 is the traditional-character form of the sex label, searched separately so
                // texts using it are bounded as well.
                int wy83 = g.GetMatchIndex(strSex1, getTxt);
                alFlag.Add(new FlagItem(wy83, strSex1));

                int wy84 = g.GetMatchIndex(strHeight, getTxt);
                alFlag.Add(new FlagItem(wy84, strHeight));


                int wy85 = g.GetMatchIndex(strCompanyType, getTxt);
                alFlag.Add(new FlagItem(wy85, strCompanyType));

                int wy86 = g.GetMatchIndex(strJobType2, getTxt);
                alFlag.Add(new FlagItem(wy86, strJobType2));

                int wy87 = g.GetMatchIndex(strQiWangNianXin4, getTxt);
                alFlag.Add(new FlagItem(wy87, strQiWangNianXin4));

                int wy97 = g.GetMatchIndex(strIdCard, getTxt);
                alFlag.Add(new FlagItem(wy97, strIdCard));

                int wy88 = g.GetMatchIndex(strQiWangNianXin5, getTxt);
                alFlag.Add(new FlagItem(wy88, strQiWangNianXin5));

                int wy89 = g.GetMatchIndex(strJobType3, getTxt);
                alFlag.Add(new FlagItem(wy89, strJobType3));

                int wy90 = g.GetMatchIndex(strJobHistory, getTxt);
                alFlag.Add(new FlagItem(wy90, strJobHistory));

                int wy91 = g.GetMatchIndex(strSkillAbility, getTxt);
                alFlag.Add(new FlagItem(wy91, strSkillAbility));

                int wy92 = g.GetMatchIndex(strStudyHistory, getTxt);
                alFlag.Add(new FlagItem(wy92, strStudyHistory));

                int wy93 = g.GetMatchIndex(strLanguageLevel3, getTxt);
                alFlag.Add(new FlagItem(wy93, strLanguageLevel3));

                int wy94 = g.GetMatchIndex(strJobType4, getTxt);
                alFlag.Add(new FlagItem(wy94, strJobType4));

                int wy95 = g.GetMatchIndex(strNongLi, getTxt);
                alFlag.Add(new FlagItem(wy95, strNongLi));

                int wy96 = g.GetMatchIndex(strJobTime, getTxt);
                alFlag.Add(new FlagItem(wy96, strJobTime));


                int wy101 = g.GetMatchIndex(strCompanyName, getTxt);
                alFlag.Add(new FlagItem(wy101, strCompanyName));

                int wy102 = g.GetMatchIndex(strTitle, getTxt);
                alFlag.Add(new FlagItem(wy102, strTitle));

                int wy103 = g.GetMatchIndex(strNianXin3, getTxt);
                alFlag.Add(new FlagItem(wy103, strNianXin3));

                int wy104 = g.GetMatchIndex(strQiWangTitle, getTxt);
                alFlag.Add(new FlagItem(wy104, strQiWangTitle));

                int wy105 = g.GetMatchIndex(strQiWangAdd3, getTxt);
                alFlag.Add(new FlagItem(wy105, strQiWangAdd3));

                int wy106 = g.GetMatchIndex(strQiWangNianXin6, getTxt);
                alFlag.Add(new FlagItem(wy106, strQiWangNianXin6));

                int wy107 = g.GetMatchIndex(strQiWangAdd4, getTxt);
                alFlag.Add(new FlagItem(wy107, strQiWangAdd4));

                int wy108 = g.GetMatchIndex(strPublicinfom, getTxt);
                alFlag.Add(new FlagItem(wy108, strPublicinfom));

                int wy109 = g.GetMatchIndex(strQiWangTrade3, getTxt);
                alFlag.Add(new FlagItem(wy109, strQiWangTrade3));

                int wy111 = g.GetMatchIndex(strTitle2, getTxt);
                alFlag.Add(new FlagItem(wy111, strTitle2));

                int wy112 = g.GetMatchIndex(strNyX, getTxt);
                alFlag.Add(new FlagItem(wy112, strNyX));

                int wy113 = g.GetMatchIndex(strCompany1, getTxt);
                alFlag.Add(new FlagItem(wy113, strCompany1));

                // 职位： also occurs inside 所任职位：, 工作职位： and 推荐职位：, so when 公司： exists the search
                // first looks for 职位： only in the text after it. GetMatchIndex then returns a
                // position in that tail, so wy113 is added back to make it a position in getTxt.
                // Example: 公司： at 100 and 职位： 20 characters into the tail gives wy110 = 120.
                int wy110 = 0;
                if (wy113 > 0 && wy113 < getTxt.Length)
                {
                    wy110 = g.GetMatchIndex(strTitle1, getTxt.Substring(wy113, getTxt.Length - wy113));
                    if (wy110 > 0)
                    {
                        wy110 = wy110 + wy113;
                    }
                    alFlag.Add(new FlagItem(wy110, strTitle1));
                }
                // Runs when 公司： is missing, or 职位： was not found after it. A second FlagItem for
                // 职位： may then join the first one in alFlag, which only adds another boundary
                // entry.
                if (wy110 <= 0)
                {
                    wy110 = g.GetMatchIndex(strTitle1, getTxt);
                    alFlag.Add(new FlagItem(wy110, strTitle1));
                }

                int wy128 = g.GetMatchIndex(strCompany2, getTxt);
                alFlag.Add(new FlagItem(wy128, strCompany2));

                int wy114 = g.GetMatchIndex(strCompany3, getTxt);
                alFlag.Add(new FlagItem(wy114, strCompany3));

                int wy115 = g.GetMatchIndex(strCompanyName1, getTxt);
                alFlag.Add(new FlagItem(wy115, strCompanyName1));

                int wy116 = g.GetMatchIndex(strCompanyDescrabe, getTxt);
                alFlag.Add(new FlagItem(wy116, strCompanyDescrabe));

                int wy117 = g.GetMatchIndex(strCompanyTitle, getTxt);
                alFlag.Add(new FlagItem(wy117, strCompanyTitle));

                int wy118 = g.GetMatchIndex(strLastWork, getTxt);
                alFlag.Add(new FlagItem(wy118, strLastWork));

                int wy119 = g.GetMatchIndex(strCompanyTitle1, getTxt);
                alFlag.Add(new FlagItem(wy119, strCompanyTitle1));

                int wy120 = g.GetMatchIndex(strJobAdd, getTxt);
                alFlag.Add(new FlagItem(wy120, strJobAdd));

                int wy121 = g.GetMatchIndex(strCompanyDescrabe3, getTxt);
                alFlag.Add(new FlagItem(wy121, strCompanyDescrabe3));

                int wy122 = g.GetMatchIndex(strUserName8, getTxt);
                alFlag.Add(new FlagItem(wy122, strUserName8));

                int wy123 = g.GetMatchIndex(strBbXueXiao, getTxt);
                alFlag.Add(new FlagItem(wy123, strBbXueXiao));

                int wy124 = g.GetMatchIndex(strBaoGao, getTxt);
                alFlag.Add(new FlagItem(wy124, strBaoGao));

                int wy125 = g.GetMatchIndex(strEducation23, getTxt);
                alFlag.Add(new FlagItem(wy125, strEducation23));
                // Sex is the first of 男 / 女 found anywhere in the text. 先生 / 小姐 are used only when
                // neither character appears.
                string sXb1 = "男";
                string sXb2 = "女";
                int wy126 = g.GetMatchIndex(sXb1, getTxt);
                int wy127 = g.GetMatchIndex(sXb2, getTxt);
                string sXb = "";
                // A position above zero counts as found, so a 男 or 女 at index 0 is ignored.
                // Example: 男 at 30 and 女 at 80 gives 男; 女 at 80 with no 男 gives 女. Moving wy3 to
                // two characters before the matched character changes only the local variable;
                // alFlag keeps the value stored earlier.
                if (wy126 > 0 && (wy127 <= 0 || wy126 < wy127))
                {
                    sXb = sXb1;
                    wy3 = wy126 - strSex.Length;
                }
                else if (wy127 > 0)
                {
                    sXb = sXb2;
                    wy3 = wy127 - strSex.Length;
                }
                else if (g.GetMatchIndex("先生", getTxt) > 0)
                {
                    sXb = "男";
                }
                else if (g.GetMatchIndex("小姐", getTxt) > 0)
                {
                    sXb = "女";
                }


                // rx, rtm and gc are reused by every regular-expression step below. Each step
                // reads gc[0].Value, which is an empty string when Match fails, and some read
                // gc[0].Index, which is 0 for a failed match, so a found-test must check the value
                // or require an index above zero.
                Regex rx = null;
                Match rtm = null;
                GroupCollection gc = null;
                string sWorkHistory = "";
                string sWorkText = "";
                try
                {
                    // alWorkInfo collects one heading per job, taken from the HTML in document
                    // order. Its entries later decide where the plain-text work history is cut:
                    // each chunk runs from one heading up to the next one.
                    ArrayList alWorkInfo = new ArrayList();
                    string strWorkInfo = sourceHtml;
                    //工作内容
                    int gznrBegin = strWorkInfo.IndexOf("工作经历");
                    // The HTML is cut to the span from the first 工作经历 to an end marker. Markers
                    // are tried in a fixed order (工作经历详细介绍, 教育背景, 技能专长, 培训经历, 证书, 自我评价) and the
                    // first one that exists anywhere is used, even if another marker appears
                    // earlier in the HTML.
                    int gznrEnd = strWorkInfo.IndexOf("工作经历详细介绍");
                    if (gznrEnd < 0)
                    {
                        gznrEnd = strWorkInfo.IndexOf("教育背景");
                    }
                    if (gznrEnd < 0)
                    {
                        gznrEnd = strWorkInfo.IndexOf("技能专长");
                    }
                    if (gznrEnd < 0)
                    {
                        gznrEnd = strWorkInfo.IndexOf("培训经历");
                    }
                    if (gznrEnd < 0)
                    {
                        gznrEnd = strWorkInfo.IndexOf("证书");
                    }
                    if (gznrEnd < 0)
                    {
                        gznrEnd = strWorkInfo.IndexOf("自我评价");
                    }
                    // Both ends must be found in order, and a start at index 0 counts as missing.
                    // Otherwise strWorkInfo stays as the full HTML and headings are collected from
                    // all of it.
                    if (gznrBegin > 0 && gznrEnd > gznrBegin)
                    {
                        strWorkInfo = strWorkInfo.Substring(gznrBegin, gznrEnd - gznrBegin);
                    }
                    // j1 caps the heading scan at 40 passes. Each pass takes the first bold span
                    // (font-weight:bold">…</span>) or, when no bold span is left, the first
                    // <strong>…</strong>, stores its text and then drops everything before the
                    // closing tag, so the next pass sees only later headings.
                    int j1 = 0;
                    while (true)
                    {
                        try
                        {
                            j1++;
                            if (j1 > 40)
                            {
                                break;
                            }
                            string strWork1 = "font-weight:bold\">";
                            int wi1 = strWorkInfo.IndexOf(strWork1);

                            // An opening marker at index 0 is not taken. After the first cut,
                            // strWorkInfo always starts with the closing tag, so later openings
                            // cannot be at index 0 anyway.
                            if (wi1 > 0)
                            {
                                int wi2 = strWorkInfo.IndexOf("</span>", wi1 + strWork1.Length);
                                if (wi2 > 0 && wi2 > wi1)
                                {
                                    // Example: for …font-weight:bold">ABC公司</span>…, the value
                                    // runs from just after the marker to the start of </span>, so
                                    // ABC公司 is stored, trimmed, and the text restarts at </span>.
                                    // A bold marker with no closing </span> after it ends the scan
                                    // without trying <strong>.
                                    alWorkInfo.Add(strWorkInfo.Substring(wi1 + strWork1.Length, wi2 - wi1 - strWork1.Length).Trim());
                                    strWorkInfo = strWorkInfo.Substring(wi2, strWorkInfo.Length - wi2);
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            string strWork11 = "<strong>";
                            int wi11 = strWorkInfo.IndexOf(strWork11);
                            if (wi11 > 0)
                            {
                                int wi22 = strWorkInfo.IndexOf("</strong>", wi11 + strWork11.Length);
                                if (wi22 > 0 && wi22 > wi11)
                                {
                                    string string1 = strWorkInfo.Substring(wi11 + strWork11.Length, wi22 - wi11 - strWork11.Length).Trim();
                                    // Text inside <strong> can contain further tags, so it goes
                                    // through ch.parsehtml before being stored; bold-span text is
                                    // stored as it stands.
                                    alWorkInfo.Add(ch.parsehtml(string1));
                                    strWorkInfo = strWorkInfo.Substring(wi22, strWorkInfo.Length - wi22);
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            break;
                        }
                        catch (Exception ex)
                        {
                            // Any exception during the scan stops it; the headings already
                            // collected are kept and used.
                            break;
                        }
                    }

                    // gzjyBegin is where the work history starts in the plain text. With headings
                    // available, the search is for 工作经历 directly followed by the first heading,
                    // which picks the 工作经历 that opens the job list over earlier mentions. The
                    // heading is placed into a pattern, so its '*' characters are escaped first.
                    int gzjyBegin = g.GetMatchIndex("工作经历", getTxt);
                    if (alWorkInfo.Count > 0)
                    {
                        gzjyBegin = g.GetMatchIndex("工作经历" + alWorkInfo[0].ToString().Replace("*", "\\*"), getTxt);
                    }
                    // While the start is still negative, further patterns are tried: 工作经历 with a
                    // four-digit year, then 工作经验WorkingExperience (only if the previous try gave
                    // below 1), then 工作经历： with a year, then 工作经历 followed by any text and a year,
                    // and finally any year followed by -至今.
                    if (gzjyBegin < 0)
                    {
                        gzjyBegin = g.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        if (gzjyBegin < 1)
                        {
                            gzjyBegin = g.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    if (gzjyBegin < 0)
                    {
                        gzjyBegin = g.GetMatchIndex("工作经历：[0-9]{4}", getTxt);
                        if (gzjyBegin < 1)
                        {
                            gzjyBegin = g.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }
                    if (gzjyBegin < 0)
                    {
                        gzjyBegin = g.GetMatchIndex("[0-9]{4}\\-至今", getTxt);
                    }
                    // gzjyBegin2 is the preferred end of the job list: a detailed work section, or
                    // a project section in one of four layouts. The project patterns are tried
                    // only when 工作经历详细介绍 is absent.
                    int gzjyBegin2 = g.GetMatchIndex("工作经历详细介绍", getTxt);
                    if (gzjyBegin2 < 0)
                    {
                        gzjyBegin2 = g.GetMatchIndex("项目经验ProjectExperience", getTxt);
                        if (gzjyBegin2 < 0)
                        {
                            gzjyBegin2 = g.GetMatchIndex("项目经验.-.", getTxt);
                        }
                        if (gzjyBegin2 < 0)
                        {
                            gzjyBegin2 = g.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                        }
                        if (gzjyBegin2 < 0)
                        {
                            gzjyBegin2 = g.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                        }
                    }
                    // gzjyEnd, the education heading, is the next end candidate after gzjyBegin2.
                    // 教育背景 is tried first, then 教育经历 with a year, then any 教育经历, then the forms
                    // with ：, 及培训 and 培训： followed by a year.
                    int gzjyEnd = g.GetMatchIndex("教育背景", getTxt);
                    if (gzjyEnd < 0)
                    {
                        gzjyEnd = g.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (gzjyEnd < 0)
                        {
                            gzjyEnd = g.GetMatchIndex("教育经历", getTxt);
                        }
                    }
                    if (gzjyEnd < 0)
                    {
                        gzjyEnd = g.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                        if (gzjyEnd < 0)
                        {
                            gzjyEnd = g.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                        if (gzjyEnd < 0)
                        {
                            gzjyEnd = g.GetMatchIndex("教育培训：[0-9]{4}", getTxt);
                        }
                    }
                    // jn (语言能力) and zwpj (自我评价) are the last end candidates, used only when they
                    // lie after the start.
                    int jn = g.GetMatchIndex("语言能力", getTxt);
                    int zwpj = g.GetMatchIndex("自我评价", getTxt);
                    // The history starts 4 characters after gzjyBegin, the length of 工作经历, and
                    // ends at the first usable end in this order: gzjyBegin2, gzjyEnd, 语言能力, 自我评价,
                    // else the end of the text when more than 10 characters follow the start.
                    // Example: start 100 and gzjyBegin2 500 give Substring(104, 396). Each test
                    // needs the end more than 4 characters past the start so the length is
                    // positive.
                    if (gzjyBegin > 0 && gzjyBegin2 > 0 && gzjyBegin2 - gzjyBegin - 4 > 0)
                    {
                        sWorkHistory = getTxt.Substring(gzjyBegin + 4, gzjyBegin2 - gzjyBegin - 4);
                    }
                    else if (gzjyBegin > 0 && gzjyEnd > 0 && gzjyEnd - gzjyBegin - 4 > 0)
                    {
                        sWorkHistory = getTxt.Substring(gzjyBegin + 4, gzjyEnd - gzjyBegin - 4);
                    }
                    else if (gzjyBegin > 0 && jn > 0 & jn > gzjyBegin && jn - gzjyBegin - 4 > 0)
                    {
                        sWorkHistory = getTxt.Substring(gzjyBegin + 4, jn - gzjyBegin - 4);
                    }
                    else if (gzjyBegin > 0 && zwpj > 0 & zwpj > gzjyBegin && zwpj - gzjyBegin - 4 > 0)
                    {
                        sWorkHistory = getTxt.Substring(gzjyBegin + 4, zwpj - gzjyBegin - 4);
                    }
                    else if (gzjyBegin > 0 && getTxt.Length > gzjyBegin + 10)
                    {
                        sWorkHistory = getTxt.Substring(gzjyBegin + 4, getTxt.Length - gzjyBegin - 4);
                    }
                    // After trimming, a leading full-width or ASCII colon left over from the
                    // heading is dropped.
                    if (sWorkHistory.Trim() != "")
                    {
                        sWorkHistory = sWorkHistory.Trim();
                        if (sWorkHistory.Trim().IndexOf("：") == 0 || sWorkHistory.Trim().IndexOf(":") == 0)
                        {
                            sWorkHistory = sWorkHistory.Substring(1, sWorkHistory.Length - 1);
                        }
                    }
                    // sWorkText keeps the full history text for later fallbacks, while
                    // sWorkHistory is consumed chunk by chunk below. alWork is replaced with a new
                    // list on every call, so it only holds jobs from this résumé.
                    sWorkText = sWorkHistory;
                    alWork = new ArrayList();
                    // jw counts chunks and stops after 20. It also indexes alWorkInfo: after the
                    // increment, alWorkInfo[jw] is the heading of the next job, whose position
                    // ends the current chunk.
                    int jw = 0;
                    while (true)
                    {
                        try
                        {
                            if (sWorkHistory.Trim() == "")
                            {
                                break;
                            }
                            jw++;
                            if (jw > 20)
                            {
                                break;
                            }
                            ArrayList alContext = new ArrayList();
                            TWork tw = new TWork();
                            int hhh = 0;
                            // hhh of -1 or 0 makes the chunk the whole remaining text and ends the
                            // loop after this pass. That happens with a single heading, on the
                            // last heading (jw equals the count), with no headings (hhh stays 0),
                            // when the next heading is not in the text, or when it sits at index
                            // 0. Example: three headings give cuts at alWorkInfo[1] on pass 1, at
                            // alWorkInfo[2] on pass 2, and the rest of the text on pass 3.
                            if (alWorkInfo.Count == 1)
                            {
                                hhh = -1;
                            }
                            else if (jw == alWorkInfo.Count)
                            {
                                hhh = -1;
                            }
                            else if (alWorkInfo.Count > jw)
                            {
                                hhh = sWorkHistory.IndexOf(alWorkInfo[jw].ToString());
                            }
                            // sTxt is this job's text; sWorkHistory keeps everything from the next
                            // heading on, so the next pass starts with that heading.
                            string sTxt = "";
                            if (hhh > 0)
                            {
                                sTxt = sWorkHistory.Substring(0, hhh);
                                sWorkHistory = sWorkHistory.Substring(hhh, sWorkHistory.Length - hhh);
                            }
                            else
                            {
                                sTxt = sWorkHistory;
                                sWorkHistory = "";
                            }
                            // An open-ended range is looked for first, in six layouts tried in
                            // turn: year/month至今, year-month-至今, year-month～至今, year-month--至今,
                            // year-month—至今 and year-month–至今. The hyphen, full-width tilde, em
                            // dash and en dash are different characters, so each needs its own
                            // pattern. Only the first match in the chunk is used.
                            rx = new Regex("[0-9]{4}\\/[0-9]{1,2}至今");
                            rtm = rx.Match(sTxt);
                            gc = rtm.Groups;
                            if (gc[0].Value == "")
                            {
                                rx = new Regex("[0-9]{4}\\-[0-9]{1,2}\\-至今");
                                rtm = rx.Match(sTxt);
                                gc = rtm.Groups;
                                if (gc[0].Value == "")
                                {
                                    rx = new Regex("[0-9]{4}\\-[0-9]{1,2}～至今");
                                    rtm = rx.Match(sTxt);
                                    gc = rtm.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        rx = new Regex("[0-9]{4}\\-[0-9]{1,2}\\-\\-至今");
                                        rtm = rx.Match(sTxt);
                                        gc = rtm.Groups;
                                        if (gc[0].Value == "")
                                        {
                                            rx = new Regex("[0-9]{4}\\-[0-9]{1,2}—至今");
                                            rtm = rx.Match(sTxt);
                                            gc = rtm.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                rx = new Regex("[0-9]{4}\\-[0-9]{1,2}–至今");
                                                rtm = rx.Match(sTxt);
                                                gc = rtm.Groups;
                                            }
                                        }
                                    }
                                }
                            }
                            // stt and gis describe the matched date range: gis is its start in
                            // sTxt and stt has the same length, so gis + stt.Length is where the
                            // text after the range begins. Both stay at "" and 0 when no range is
                            // found.
                            string stt = "";
                            int gis = 0;
                            // With no open-ended range, closed ranges are tried:
                            // year/month至year/month, then year-month followed by year-month joined
                            // by -, --, ～, – or —.
                            if (gc[0].Value == "")
                            {
                                rx = new Regex("[0-9]{4}\\/[0-9]{1,2}至[0-9]{4}\\/[0-9]{1,2}");
                                rtm = rx.Match(sTxt);
                                gc = rtm.Groups;
                                if (gc[0].Value == "")
                                {
                                    rx = new Regex("[0-9]{4}\\-[0-9]{1,2}\\-[0-9]{4}\\-[0-9]{1,2}");
                                    rtm = rx.Match(sTxt);
                                    gc = rtm.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        rx = new Regex("[0-9]{4}\\-[0-9]{1,2}\\-\\-[0-9]{4}\\-[0-9]{1,2}");
                                        rtm = rx.Match(sTxt);
                                        gc = rtm.Groups;
                                        if (gc[0].Value == "")
                                        {
                                            rx = new Regex("[0-9]{4}\\-[0-9]{1,2}～[0-9]{4}\\-[0-9]{1,2}");
                                            rtm = rx.Match(sTxt);
                                            gc = rtm.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                rx = new Regex("[0-9]{4}\\-[0-9]{1,2}–[0-9]{4}\\-[0-9]{1,2}");
                                                rtm = rx.Match(sTxt);
                                                gc = rtm.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    rx = new Regex("[0-9]{4}\\-[0-9]{1,2}—[0-9]{4}\\-[0-9]{1,2}");
                                                    rtm = rx.Match(sTxt);
                                                    gc = rtm.Groups;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (gc[0].Value != "")
                                {
                                    // zhi is where the range is split into begin and end. In a
                                    // year/month至year/month match none of the dash forms occur, so
                                    // zhi lands on 至 at position 6 or 7 depending on the month
                                    // digits; strBegin is the part before it and strEnd the rest
                                    // with ~ removed and then 至 removed.
                                    int zhi = gc[0].Value.IndexOf("~");
                                    if (zhi < 0)
                                    {
                                        zhi = gc[0].Value.IndexOf("—");
                                    }
                                    if (zhi < 0)
                                    {
                                        zhi = gc[0].Value.IndexOf("–");
                                    }
                                    if (zhi < 0)
                                    {
                                        zhi = gc[0].Value.IndexOf("～");
                                    }
                                    if (zhi < 0)
                                    {
                                        zhi = gc[0].Value.IndexOf("-");
                                    }
                                    // 至 is used as the split point only when the match does not
                                    // contain 至今, so the 今 part is never separated from 至.
                                    if (zhi < 0 && gc[0].Value.IndexOf("至今") < 0)
                                    {
                                        zhi = gc[0].Value.IndexOf("至");
                                    }
                                    tw.strBegin = gc[0].Value.Substring(0, zhi);
                                    tw.strEnd = gc[0].Value.Substring(zhi, gc[0].Value.Length - zhi).Replace("~", "");
                                    if (tw.strEnd.Trim() != "")
                                    {
                                        if (tw.strEnd.IndexOf("至今") < 0)
                                        {
                                            tw.strEnd = tw.strEnd.Replace("至", "");
                                        }
                                    }
                                    // Only stt's length is used for slicing; it also becomes the
                                    // Value of the date FlagItem in alContext, which marks the
                                    // range's start as a boundary for the fields read below.
                                    stt = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
                                    gis = gc[0].Index;
                                    alContext.Add(new FlagItem(gis, stt));
                                }
                            }
                            else
                            {
                                // For an open-ended range the split search tries ~, –, —, ～, 至 and
                                // then -. In a year-month-至今 match it stops on 至, so strBegin
                                // keeps the dash before it. strEnd is set to 至今 directly, and both
                                // stay unset when zhi is not above 0.
                                int zhi = gc[0].Value.IndexOf("~");
                                if (zhi < 0)
                                {
                                    zhi = gc[0].Value.IndexOf("–");
                                }
                                if (zhi < 0)
                                {
                                    zhi = gc[0].Value.IndexOf("—");
                                }
                                if (zhi < 0)
                                {
                                    zhi = gc[0].Value.IndexOf("～");
                                }
                                if (zhi < 0)
                                {
                                    zhi = gc[0].Value.IndexOf("至");
                                }
                                if (zhi < 0)
                                {
                                    zhi = gc[0].Value.IndexOf("-");
                                }
                                if (zhi > 0)
                                {
                                    tw.strBegin = gc[0].Value.Substring(0, zhi);
                                    tw.strEnd = "至今";
                                }
                                // Same as the closed case: stt matches the range's length and the
                                // range's start is recorded in alContext.
                                stt = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
                                gis = gc[0].Index;
                                alContext.Add(new FlagItem(gis, stt));
                            }

                            //去除重复工作经验
                            try
                            {
                                // A chunk whose begin and end both equal those of a job already in
                                // alWork is treated as a continuation of that job. Its text is
                                // appended to the earlier job's strDetail, and that job is moved
                                // to the end of alWork. The current tw is still processed below
                                // and may be added as well.
                                if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                                {
                                    // alWork is changed while indexing it. The RemoveAt then Add
                                    // moves the merged item to the end, and the loop stops there,
                                    // so it is not visited again.
                                    for (int i = 0; i < alWork.Count; i++)
                                    {
                                        TWork tf = (TWork)alWork[i];

                                        if (tf.strBegin == tw.strBegin && tf.strEnd == tw.strEnd)
                                        {
                                            alWork.RemoveAt(i);
                                            // Each Replace puts \r\n before or after a known label
                                            // so each labelled part starts on its own line; 。, ；
                                            // and ; also end lines. The list matches the one used
                                            // for new jobs further down, except that some labels
                                            // here get the break after the label instead of before
                                            // it.
                                            tf.strDetail = tf.strDetail + sTxt.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            // If the earlier job still has no title, one is taken
                                            // from the first run of letters or Chinese characters
                                            // directly followed by year.month in its detail, with
                                            // the date and 未填写 removed. Example: a detail
                                            // containing 销售经理 followed by a year.month value gives
                                            // 销售经理. A non-empty result from GetWorkInfoTitleIndex
                                            // then replaces it.
                                            if (tf.strTitle.Trim() == "" && tf.strDetail.Trim() != "")
                                            {
                                                rx = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                rtm = rx.Match(tf.strDetail.Trim());
                                                gc = rtm.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    tf.strTitle = gc[0].Value;
                                                    rx = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    rtm = rx.Match(tf.strTitle.Trim());
                                                    gc = rtm.Groups;
                                                    if (gc[0].Value.Trim() != "")
                                                    {
                                                        tf.strTitle = tf.strTitle.Replace(gc[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (tf.strTitle.Trim() != "")
                                                        {
                                                            string sx1 = "";
                                                            GetWorkInfoTitleIndex(tf.strTitle, ref sx1);
                                                            if (sx1.Trim() != "")
                                                            {
                                                                tf.strTitle = sx1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Remove-then-Add moves the merged job to the end; the
                                            // break stops the loop there.
                                            alWork.Add(tf);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            //工作经验描述
                            string ss2 = "公司介绍：";
                            // alContext collects, within this chunk, the positions of labels that
                            // can follow the company and title line, plus the date range added
                            // above. As with alFlag, a field read from the chunk ends at the
                            // nearest later position in this list.
                            int ab = sTxt.IndexOf(ss2);
                            alContext.Add(new FlagItem(ab, ss2));

                            string ss3 = "所属行业：";
                            int bc = sTxt.IndexOf(ss3);
                            alContext.Add(new FlagItem(bc, ss3));

                            string ss4 = "公司性质：";
                            int cd = sTxt.IndexOf(ss4);
                            alContext.Add(new FlagItem(cd, ss4));

                            string ss5 = "公司规模：";
                            int de = sTxt.IndexOf(ss5);
                            alContext.Add(new FlagItem(de, ss5));

                            string ss6 = "职位类别：";
                            int ef = sTxt.IndexOf(ss6);
                            alContext.Add(new FlagItem(ef, ss6));

                            string ss7 = "汇报对象：";
                            int fg = sTxt.IndexOf(ss7);
                            alContext.Add(new FlagItem(fg, ss7));

                            string ss8 = "下属人数：";
                            int gh = sTxt.IndexOf(ss8);
                            alContext.Add(new FlagItem(gh, ss8));

                            string ss9 = "职位月薪（税前）：";
                            int hi = sTxt.IndexOf(ss9);
                            alContext.Add(new FlagItem(hi, ss9));

                            string ss10 = "工作地点：";
                            int ij = sTxt.IndexOf(ss10);
                            alContext.Add(new FlagItem(ij, ss10));

                            string ss11 = "职责描述：";
                            int jk = sTxt.IndexOf(ss11);
                            alContext.Add(new FlagItem(jk, ss11));

                            string ss12 = "工作业绩及成果：";
                            int kl = sTxt.IndexOf(ss12);
                            alContext.Add(new FlagItem(kl, ss12));

                            string ss13 = "月薪：";
                            int lm = sTxt.IndexOf(ss13);
                            alContext.Add(new FlagItem(lm, ss13));

                            string ss14 = "企业性质：";
                            int mn = sTxt.IndexOf(ss14);
                            alContext.Add(new FlagItem(mn, ss14));

                            string ss444 = "工作描述：";
                            int m44 = sTxt.IndexOf(ss444);
                            alContext.Add(new FlagItem(m44, ss444));

                            string ss454 = "公司描述：";
                            int m45 = sTxt.IndexOf(ss454);
                            alContext.Add(new FlagItem(m45, ss454));

                            string ss466 = "公司行业：";
                            int m46 = sTxt.IndexOf(ss466);
                            alContext.Add(new FlagItem(m46, ss466));


                            string ss477 = "工作职责：";
                            int m47 = sTxt.IndexOf(ss477);
                            alContext.Add(new FlagItem(m47, ss477));

                            string ss488 = "职务：";
                            int m48 = sTxt.IndexOf(ss488);
                            // 担任职务： contains 职务：, so when the longer label is present after index
                            // 0 it replaces the shorter one and m48 points at its start; the title
                            // read below then skips the whole longer label.
                            if (sTxt.IndexOf("担任职务：") > 0)
                            {
                                ss488 = "担任职务：";
                                m48 = sTxt.IndexOf(ss488);
                            }
                            alContext.Add(new FlagItem(m48, ss488));

                            string ss499 = "职位：";
                            int m49 = sTxt.IndexOf(ss499);
                            alContext.Add(new FlagItem(m49, ss499));
                            // 规模: with an ASCII colon is added only when 公司规模： was not found, as
                            // another boundary for the company line.
                            if (de < 0)
                            {
                                string ss4991 = "规模:";
                                int m499 = sTxt.IndexOf(ss4991);
                                alContext.Add(new FlagItem(m499, ss4991));
                            }

                            // 部门： is added when it lies after index 0; otherwise 部门: with an ASCII
                            // colon is searched and added whatever its result, so a negative index
                            // may be added, which never acts as a boundary.
                            string ss50 = "部门：";
                            int m50 = sTxt.IndexOf(ss50);
                            if (m50 > 0)
                            {
                                alContext.Add(new FlagItem(m50, ss50));
                            }
                            else
                            {
                                ss50 = "部门:";
                                m50 = sTxt.IndexOf(ss50);
                                alContext.Add(new FlagItem(m50, ss50));
                            }


                            // 简介： and 主要职责： are the last boundaries; adding more labels to
                            // alContext can only shorten the company, title and city values read
                            // below.
                            string ss51 = "简介：";
                            int m51 = sTxt.IndexOf(ss51);
                            alContext.Add(new FlagItem(m51, ss51));

                            string ss52 = "主要职责：";
                            int m52 = sTxt.IndexOf(ss52);
                            alContext.Add(new FlagItem(m52, ss52));

                            // The company line is the text from the end of the date range to the
                            // nearest later label in alContext, with colons and 公司名称 removed. When
                            // no label follows, zd stays at 1000000, the length test fails for any
                            // chunk shorter than that, and nothing is read.
                            if (gis >= 0)
                            {
                                int zd = 1000000;
                                foreach (FlagItem f in alContext)
                                {

                                    if (f.Index > gis && f.Index < zd)
                                    {
                                        zd = f.Index;
                                    }
                                }
                                if (zd - gis - stt.Length < sTxt.Length)
                                {
                                    string fss = sTxt.Substring(gis + stt.Length, zd - gis - stt.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    // The line is read as company|title. Example: ABC公司|销售经理（2年）
                                    // gives company ABC公司; the rest, 销售经理（2年）, is cut before its
                                    // last （ to 销售经理, and since no further '|' remains that
                                    // becomes the title. With a further '|', only the part after
                                    // it is the title. Without any '|' after index 0, neither
                                    // field is set here.
                                    int sa = fss.IndexOf("|");
                                    if (sa > 0)
                                    {
                                        tw.strCompany = fss.Substring(0, sa);
                                        fss = fss.Substring(sa + 1, fss.Length - sa - 1);
                                        sa = fss.LastIndexOf("（");
                                        if (sa > 0)
                                        {
                                            fss = fss.Substring(0, sa);
                                            sa = fss.IndexOf("|");
                                            if (sa > 0)
                                            {
                                                tw.strTitle = fss.Substring(sa + 1, fss.Length - sa - 1);
                                            }
                                            else
                                            {
                                                tw.strTitle = fss;
                                            }
                                        }
                                        else
                                        {
                                            tw.strTitle = fss;
                                        }
                                    }
                                    // When a company was found but no title, three patterns are
                                    // tried on the whole chunk: letters or Chinese characters
                                    // directly before a number and 元/月 (the amount is then
                                    // removed, with 未填写); text between '|' and |月薪：; text after 公司
                                    // and before |月薪：. Example: 销售经理8000元/月 gives 销售经理.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                                    {
                                        rx = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                        rtm = rx.Match(sTxt);
                                        gc = rtm.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            tw.strTitle = gc[0].Value;
                                            rx = new Regex("[0-9]+元\\/月");
                                            rtm = rx.Match(sTxt);
                                            gc = rtm.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                tw.strTitle = tw.strTitle.Replace(gc[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            rx = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                            rtm = rx.Match(sTxt);
                                            gc = rtm.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                tw.strTitle = gc[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                rx = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                rtm = rx.Match(sTxt);
                                                gc = rtm.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    tw.strTitle = gc[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //城市
                            if (cd >= 0)
                            {
                                // strCity is read from the text after 公司性质： up to the next label
                                // in alContext, with colons and '|' removed. cd at index 0 still
                                // counts here, unlike most checks above.
                                int znt = 1000000;
                                foreach (FlagItem f in alContext)
                                {

                                    if (f.Index > cd && f.Index < znt)
                                    {
                                        znt = f.Index;
                                    }
                                }
                                if (znt - cd - ss4.Length < sTxt.Length)
                                {
                                    tw.strCity = sTxt.Substring(cd + ss4.Length, znt - cd - ss4.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }

                            // The detail is everything in the chunk after the company name's first
                            // occurrence, which must be after index 0. Line breaks go before each
                            // known label, and 。, ； and ; end lines.
                            if (tw.strCompany.Trim() != "")
                            {
                                int gs = sTxt.IndexOf(tw.strCompany);
                                if (gs > 0)
                                {
                                    tw.strDetail = sTxt.Substring(gs + tw.strCompany.Length, sTxt.Length - gs - tw.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // A ） within the first ten characters (but not at 0) is taken
                                    // as the end of a leading bracket, such as a duration after
                                    // the company, and everything up to and including it is
                                    // dropped.
                                    int i111 = tw.strDetail.IndexOf("）");
                                    if (i111 > 0 && i111 < 10)
                                    {
                                        tw.strDetail = tw.strDetail.Substring(i111 + 1, tw.strDetail.Length - i111 - 1);
                                    }
                                }
                            }
                            // Jobs with neither a company nor a title skip this block and go to
                            // the branch below, which rebuilds them from the HTML heading.
                            if (tw.strCompany.Trim() != "" || tw.strTitle.Trim() != "")
                            {
                                // '|' is removed from the title, the company goes through
                                // GetBaseInfo.FormatCompanyName, and any copy of the title inside
                                // the company is removed. Example: company ABC公司销售经理 with title
                                // 销售经理 becomes ABC公司.
                                tw.strTitle = tw.strTitle.Trim().Replace("|", "");
                                tw.strCompany = GetBaseInfo.FormatCompanyName(tw.strCompany.Trim());
                                if (tw.strTitle.Trim() != "")
                                {
                                    tw.strCompany = tw.strCompany.Trim().Replace(tw.strTitle, "");

                                }
                                // When there is still no title, it is read from 职务： (or 担任职务：)
                                // first and from 职位： only when the former is absent. The value
                                // runs to the next label in alContext and must be longer than
                                // zero.
                                if (tw.strTitle.Trim() == "")
                                {


                                    try
                                    {
                                        if (m48 >= 0)
                                        {
                                            int znt = 1000000;
                                            foreach (FlagItem f in alContext)
                                            {

                                                if (f.Index > m48 && f.Index < znt && f.Value != "任职")
                                                {
                                                    znt = f.Index;
                                                }
                                            }
                                            if (znt - m48 - ss488.Length < sTxt.Length && znt - m48 - ss488.Length > 0)
                                            {
                                                tw.strTitle = sTxt.Substring(m48 + ss488.Length, znt - m48 - ss488.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (m49 >= 0)
                                        {
                                            int znt = 1000000;
                                            foreach (FlagItem f in alContext)
                                            {

                                                if (f.Index > m49 && f.Index < znt)
                                                {
                                                    znt = f.Index;
                                                }
                                            }
                                            if (znt - m49 - ss499.Length < sTxt.Length && znt - m49 - ss499.Length > 0)
                                            {
                                                tw.strTitle = sTxt.Substring(m49 + ss499.Length, znt - m49 - ss499.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }


                                        // A title longer than 30 characters is replaced by
                                        // GetWorkInfoTitleIndex's result, or cut to its first 10
                                        // characters when that result is blank.
                                        if (tw.strTitle.Trim() != "" && tw.strTitle.Length > 30)
                                        {
                                            string s444 = "";
                                            GetWorkInfoTitleIndex(tw.strTitle, ref s444);
                                            if (s444.Trim() != "")
                                            {
                                                tw.strTitle = s444;
                                            }
                                            else
                                            {
                                                tw.strTitle = tw.strTitle.Substring(0, 10);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                try
                                {
                                    // （ followed by a number and 年, or by a number and 个月, marks a
                                    // duration in the company text. The company keeps the text
                                    // before it, and any text after the last ） becomes the title.
                                    // Example: ABC公司（3年）销售经理 gives company ABC公司 and title 销售经理;
                                    // ABC公司（3年） changes only the company.
                                    rx = new Regex("（[0-9]+年");
                                    rtm = rx.Match(tw.strCompany);
                                    gc = rtm.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        string sss = tw.strCompany.Substring(0, gc[0].Index);
                                        int zz1 = tw.strCompany.LastIndexOf("）");
                                        if (zz1 > 0)
                                        {
                                            if (tw.strCompany.Length - zz1 - 1 > 0)
                                            {
                                                tw.strTitle = tw.strCompany.Substring(zz1 + 1, tw.strCompany.Length - zz1 - 1);
                                            }
                                        }
                                        tw.strCompany = sss;
                                    }
                                    else
                                    {
                                        rx = new Regex("（[0-9]+个月");
                                        rtm = rx.Match(tw.strCompany);
                                        gc = rtm.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            string sss = tw.strCompany.Substring(0, gc[0].Index);
                                            int zz1 = tw.strCompany.LastIndexOf("）");
                                            if (zz1 > 0)
                                            {
                                                if (tw.strCompany.Length - zz1 - 1 > 0)
                                                {
                                                    tw.strTitle = tw.strCompany.Substring(zz1 + 1, tw.strCompany.Length - zz1 - 1);
                                                }
                                            }
                                            tw.strCompany = sss;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    // When TitleCityIndex reports a position above zero in the
                                    // title, company and title are swapped: the old company
                                    // becomes the title, and the title's tail from that position,
                                    // cut before any '[', becomes the company.
                                    if (TitleCityIndex(tw.strTitle) > 0)
                                    {
                                        string s33 = tw.strTitle;
                                        int x1 = TitleCityIndex(tw.strTitle);
                                        s33 = s33.Substring(x1, s33.Length - x1);
                                        tw.strTitle = tw.strCompany;
                                        x1 = s33.IndexOf("[");
                                        if (x1 > 0)
                                        {
                                            s33 = s33.Substring(0, x1);
                                        }
                                        tw.strCompany = s33;
                                    }
                                    else if (tw.strTitle.Trim() == "" && TitleCityIndex(tw.strCompany) > 0)
                                    {
                                        // With no title but a position above zero in the company,
                                        // the part before that position becomes the title only if
                                        // the remainder is longer than it, and only if ss1, filled
                                        // by TitleCityIndex, does not appear in the company inside
                                        // ( ), （ ） or [ ].
                                        string ss1 = "";
                                        int x1 = TitleCityIndex(tw.strCompany, ref ss1);
                                        string string1 = "";
                                        string string2 = "";
                                        string1 = tw.strCompany.Substring(0, x1);
                                        string2 = tw.strCompany.Replace(string1, "");
                                        if (string2.Length > string1.Length)
                                        {
                                            if (tw.strCompany.IndexOf("(" + ss1 + ")") < 0 && tw.strCompany.IndexOf("（" + ss1 + "）") < 0 && tw.strCompany.IndexOf("[" + ss1 + "]") < 0)
                                            {
                                                tw.strTitle = tw.strCompany.Substring(0, x1);
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                        }
                                    }
                                    // Still no title: a fixed list of job words is searched in the
                                    // company. The first word found after index 0 becomes the
                                    // title and every copy of it is removed from the company.
                                    // Longer words come before the shorter ones they contain (副总经理
                                    // before 总经理, 副总工程师 before 总工程师 before 工程师, 副总裁 before 总裁, 副总监
                                    // before 总监, 高级经理 before 经理), so the longer form is taken
                                    // whole.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                                    {
                                        if (tw.strCompany.IndexOf("集团副总裁") > 0)
                                        {
                                            tw.strTitle = "集团副总裁";
                                            tw.strCompany = tw.strCompany.Replace("集团副总裁", "");
                                        }
                                        else if (tw.strCompany.IndexOf("副总经理") > 0)
                                        {
                                            tw.strTitle = "副总经理";
                                            tw.strCompany = tw.strCompany.Replace("副总经理", "");
                                        }
                                        else if (tw.strCompany.IndexOf("财务副总监") > 0)
                                        {
                                            tw.strTitle = "财务副总监";
                                            tw.strCompany = tw.strCompany.Replace("财务副总监", "");
                                        }
                                        else if (tw.strCompany.IndexOf("首席财务官") > 0)
                                        {
                                            tw.strTitle = "首席财务官";
                                            tw.strCompany = tw.strCompany.Replace("首席财务官", "");
                                        }
                                        else if (tw.strCompany.IndexOf("执行董事") > 0)
                                        {
                                            tw.strTitle = "执行董事";
                                            tw.strCompany = tw.strCompany.Replace("执行董事", "");
                                        }
                                        else if (tw.strCompany.IndexOf("院长") > 0)
                                        {
                                            tw.strTitle = "院长";
                                            tw.strCompany = tw.strCompany.Replace("院长", "");
                                        }
                                        else if (tw.strCompany.IndexOf("总经理") > 0)
                                        {
                                            tw.strTitle = "总经理";
                                            tw.strCompany = tw.strCompany.Replace("总经理", "");
                                        }
                                        else if (tw.strCompany.IndexOf("部长") > 0)
                                        {
                                            tw.strTitle = "部长";
                                            tw.strCompany = tw.strCompany.Replace("部长", "");
                                        }
                                        else if (tw.strCompany.IndexOf("副总工程师") > 0)
                                        {
                                            tw.strTitle = "副总工程师";
                                            tw.strCompany = tw.strCompany.Replace("副总工程师", "");
                                        }
                                        else if (tw.strCompany.IndexOf("总工程师") > 0)
                                        {
                                            tw.strTitle = "总工程师";
                                            tw.strCompany = tw.strCompany.Replace("总工程师", "");
                                        }
                                        else if (tw.strCompany.IndexOf("工程师") > 0)
                                        {
                                            tw.strTitle = "工程师";
                                            tw.strCompany = tw.strCompany.Replace("工程师", "");
                                        }
                                        else if (tw.strCompany.IndexOf("副总裁") > 0)
                                        {
                                            tw.strTitle = "副总裁";
                                            tw.strCompany = tw.strCompany.Replace("副总裁", "");
                                        }
                                        else if (tw.strCompany.IndexOf("总裁") > 0)
                                        {
                                            tw.strTitle = "总裁";
                                            tw.strCompany = tw.strCompany.Replace("总裁", "");
                                        }
                                        else if (tw.strCompany.IndexOf("副总监") > 0)
                                        {
                                            tw.strTitle = "副总监";
                                            tw.strCompany = tw.strCompany.Replace("副总监", "");

                                        }
                                        else if (tw.strCompany.IndexOf("总监") > 0)
                                        {
                                            tw.strTitle = "总监";
                                            tw.strCompany = tw.strCompany.Replace("总监", "");

                                        }
                                        else if (tw.strCompany.IndexOf("高级经理") > 0)
                                        {
                                            tw.strTitle = "高级经理";
                                            tw.strCompany = tw.strCompany.Replace("高级经理", "");

                                        }
                                        else if (tw.strCompany.IndexOf("经理") > 0)
                                        {
                                            tw.strTitle = "经理";
                                            tw.strCompany = tw.strCompany.Replace("经理", "");
                                        }
                                        // If no job word matched, text after 有限公司 is taken as the
                                        // title. Example: ABC有限公司销售 gives title 销售 and company
                                        // ABC有限公司. 有限公司 must be after index 0 with at least one
                                        // more character in the string.
                                        if (tw.strTitle.Trim() == "")
                                        {
                                            int c1 = tw.strCompany.IndexOf("有限公司");
                                            if (c1 > 0 && tw.strCompany.Length > c1 + 1)
                                            {
                                                tw.strTitle = tw.strCompany.Substring(c1, tw.strCompany.Length - c1).Replace("有限公司", "");
                                                if (tw.strTitle.Trim() != "")
                                                {
                                                    tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");

                                                }
                                            }

                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                }

                                if (tw.strDetail.Trim() != "")
                                {
                                    // Numbered items 1、, （1）, 1。 and the label 工作职责及业绩： start new
                                    // lines, and double breaks are collapsed twice. Example: four
                                    // \r\n in a row become two after the first pass and one after
                                    // the second; three become two and then one.
                                    // FormatCompanyDetail then finishes the text.
                                    tw.strDetail = tw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                }
                                // Jobs are added in chunk order, except merged duplicates, which
                                // were moved to the end above.
                                alWork.Add(tw);
                            }
                            else if (tw.strCompany.Trim() == "" && tw.strTitle.Trim() == "" && tw.strDetail == "" && sTxt.Trim() != "")
                            {
                                try
                                {

                                    // Fallback for a chunk where no company, title or detail was
                                    // found: the job is rebuilt from its HTML heading and the text
                                    // before the date range.
                                    string nd4 = "";
                                    // alWorkInfo[jw - 1] is the heading that opened this chunk.
                                    // With no headings the index is out of range; the catch then
                                    // leaves this job out.
                                    tw.strCompany = alWorkInfo[jw - 1].ToString();
                                    if (gis >= 0 && tw.strCompany.Trim() != "")
                                    {
                                        // nd4 is the chunk text before the date range with the
                                        // company removed. It is read as dept|title|: with two
                                        // different bars, the part before the first is strDept and
                                        // the part between them is strTitle. Example: 销售部|经理|
                                        // gives strDept 销售部 and strTitle 经理.
                                        nd4 = sTxt.Substring(0, gis).Replace(tw.strCompany, "");
                                        int sk1 = nd4.IndexOf("|");
                                        int sk2 = nd4.LastIndexOf("|");

                                        if (sk2 > 0 && sk2 > sk1)
                                        {
                                            tw.strDept = nd4.Substring(0, sk1);
                                            tw.strTitle = nd4.Substring(sk1 + 1, sk2 - sk1 - 1);
                                            if (tw.strEnd != "")
                                            {
                                                // The detail is everything after the first
                                                // occurrence of strEnd in the chunk, which must be
                                                // after index 0, with the same label line breaks as
                                                // above.
                                                int sf1 = sTxt.IndexOf(tw.strEnd);
                                                if (sf1 > 0)
                                                {
                                                    tw.strDetail = sTxt.Substring(sf1 + tw.strEnd.Length, sTxt.Length - sf1 - tw.strEnd.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                }
                                            }

                                        }
                                        else if (sk1 > 0 && sk1 == sk2 && sk1 < nd4.Length - 1)
                                        {
                                            // One bar that is not the last character is read as
                                            // dept|title: 销售部|经理 gives the same result as the
                                            // two-bar form.
                                            tw.strDept = nd4.Substring(0, sk1);
                                            tw.strTitle = nd4.Substring(sk1 + 1, nd4.Length - sk1 - 1);
                                            if (tw.strEnd != "")
                                            {
                                                int sf1 = sTxt.IndexOf(tw.strEnd);
                                                if (sf1 > 0)
                                                {
                                                    tw.strDetail = sTxt.Substring(sf1 + tw.strEnd.Length, sTxt.Length - sf1 - tw.strEnd.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // Without a usable bar the whole of nd4 becomes the
                                            // title and strDept stays unset.
                                            tw.strTitle = nd4;
                                            if (tw.strEnd != "")
                                            {
                                                int sf1 = sTxt.IndexOf(tw.strEnd);
                                                if (sf1 > 0)
                                                {
                                                    tw.strDetail = sTxt.Substring(sf1 + tw.strEnd.Length, sTxt.Length - sf1 - tw.strEnd.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                }
                                            }
                                        }
                                    }
                                    // Such a rebuilt job is added only when both company and title
                                    // are set; its detail gets the same numbering breaks and
                                    // FormatCompanyDetail pass as above.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() != "")
                                    {
                                        if (tw.strDetail.Trim() != "")
                                        {
                                            tw.strDetail = tw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                            tw.strDetail = FormatCompanyDetail(tw.strDetail);

                                        }

                                        alWork.Add(tw);
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }

                            // An empty sWorkHistory means this pass took the last chunk.
                            if (sWorkHistory == "")
                            {
                                break;
                            }


                        }
                        catch (Exception ex)
                        {
                            // An exception in a pass ends the whole job loop; jobs already in
                            // alWork are kept.
                            break;
                        }
                    }

                }
                catch (Exception ex)
                {

                }

                //教育背景
                string sEducation = "";
                try
                {
                    // The education text is taken from 教育背景 (wy45) first, then 教育经历 (wy46), then
                    // 教育培训 (wy125). Each of these labels is 4 characters, so start + length − 4 is
                    // the label's own start; the label is included in the slice and then removed
                    // by Replace.
                    if (wy45 > 0)
                    {
                        // The end is the nearest later entry in alFlag; txt2 remembers which label
                        // that was, and stays empty when none follows.
                        int gzjyEnd2 = 1000000;
                        string txt2 = "";
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wy45 && f.Index < gzjyEnd2)
                            {
                                gzjyEnd2 = f.Index;
                                txt2 = f.Value;
                            }
                        }
                        if (gzjyEnd2 - wy45 - strEducaption.Length < getTxt.Length)
                        {
                            // Example: 教育背景 at 1500 and the next label at 1800 give
                            // Substring(1500, 300), from which 教育经历 and 教育背景 are removed.
                            sEducation = getTxt.Substring(wy45 + strEducaption.Length - 4, gzjyEnd2 - wy45 - strEducaption.Length + 4).Replace("教育经历", "").Replace("教育背景", "");
                            // 是否统招：是 and 是否统招：否 end a line, then 专业：, 学历： and 是否统招： get a leading
                            // tab, so 是否统招：是 ends up as \t是否统招：是\r\n.
                            sEducation = sEducation.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            sEducation = sEducation.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            this.PA0110 = sEducation;
                        }
                        else if (gzjyEnd2 == 1000000 && txt2 == "" && getTxt.Length > wy45)
                        {
                            // Reached when no label follows 教育背景: the 1000000 end fails the length
                            // test for a text shorter than that, so the education text runs to the
                            // end. Example: a 2000-character text with 教育背景 at 1500 takes the last
                            // 500 characters.
                            sEducation = getTxt.Substring(wy45, (getTxt.Length - wy45)).Replace("教育经历", "").Replace("教育背景", "");
                            sEducation = sEducation.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            sEducation = sEducation.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            this.PA0110 = sEducation;
                        }
                    }
                    else if (wy46 > 0)
                    {
                        // Same slicing for 教育经历 when 教育背景 was not found; there is no rest-of-text
                        // branch here, so without a later label nothing is stored.
                        int gzjyEnd2 = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wy46 && f.Index < gzjyEnd2)
                            {
                                gzjyEnd2 = f.Index;
                            }
                        }
                        if (gzjyEnd2 - wy46 - strEducaption2.Length < getTxt.Length)
                        {
                            sEducation = getTxt.Substring(wy46 + strEducaption2.Length - 4, gzjyEnd2 - wy46 - strEducaption2.Length + 4).Replace("教育经历", "");
                            sEducation = sEducation.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            sEducation = sEducation.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            this.PA0110 = sEducation;
                        }
                    }
                    else if (wy125 > 0)
                    {
                        // Same again for 教育培训, used only when neither earlier label was found.
                        int gzjyEnd2 = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wy125 && f.Index < gzjyEnd2)
                            {
                                gzjyEnd2 = f.Index;
                            }
                        }
                        if (gzjyEnd2 - wy125 - strEducation23.Length < getTxt.Length)
                        {
                            sEducation = getTxt.Substring(wy125 + strEducation23.Length - 4, gzjyEnd2 - wy125 - strEducation23.Length + 4).Replace("教育培训", "");
                            sEducation = sEducation.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");

                            sEducation = sEducation.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            this.PA0110 = sEducation;

                        }
                    }
                    // GetEducationalExperience is called on the whole text whichever branch above
                    // ran, or none.
                    GetEducationalExperience(getTxt, 0);
                }
                catch (Exception ex)
                {

                }
                //项目经历
                string sX = "";
                try
                {
                    // The project text starts at 项目经验 and ends at the nearest later label in
                    // alFlag, skipping labels such as 手机 and 公司： that can occur inside project
                    // descriptions; the other excluded values are project field labels.
                    if (wy47 > 0)
                    {
                        int gzjyEnd2 = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wy47 && f.Index < gzjyEnd2 && f.Value != "手机" && f.Value != "公司：" && f.Value != "项目职务：" && f.Value != "所在公司：" && f.Value != "项目简介：" && f.Value != "项目职责：" && f.Value != "项目业绩：" && f.Value != "职务：")
                            {
                                gzjyEnd2 = f.Index;
                            }
                        }
                        if (gzjyEnd2 - wy47 - strPorject.Length < getTxt.Length)
                        {
                            // 项目经验 is 4 characters, so the slice again starts on the label itself.
                            // 项目简介：, 项目职责：, 项目职务： and 所在公司： start new lines, 工作任务： ends one, and 。
                            // and ； end lines. The result goes to PPX1.
                            sX = getTxt.Substring(wy47 + strPorject.Length - 4, gzjyEnd2 - wy47 - strPorject.Length + 4).Replace("项目经历", "");
                            sX = sX.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            PPX1 = sX;
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                string sName = "";
                string sBirth = "";
                // Name from 姓名: the text up to the nearest later label, colons removed. Example:
                // 姓名：张三性别：男 with 姓名 at 0 and 性别 at 5 gives Substring(2, 3) = ：张三, then 张三. Unlike
                // most checks, wy1 at index 0 counts here.
                if (wy1 >= 0)
                {
                    int wz1 = 1000000;
                    string txt2 = "";
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy1 && f.Index < wz1)
                        {
                            wz1 = f.Index;
                            txt2 = f.Value;
                        }
                    }
                    if (wz1 - wy1 - strUserName.Length < getTxt.Length)
                    {
                        sName = getTxt.Substring(wy1 + strUserName.Length, wz1 - wy1 - strUserName.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value starting with CandidateName is cut before 推荐日期, which must come
                    // after index 0, and the English label is removed.
                    if (sName.IndexOf("CandidateName") == 0)
                    {
                        if (sName.IndexOf("推荐日期") > 0)
                        {
                            sName = sName.Substring(0, sName.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                        }
                    }
                    // Unless the next label is 性别, the name is capped at 3 characters. When it is
                    // 性别 and the slice is over 30 characters, the name is re-read from the pattern
                    // 姓名, optional ：, two or three Chinese characters, 性别, optional ：, 男 or 女,
                    // keeping the part before 性别.
                    if (sName.Length > 3 && txt2 != "性别")
                    {
                        sName = sName.Substring(0, 3);
                    }
                    else if (txt2 == "性别" && sName.Length > 30)
                    {
                        rx = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        rtm = rx.Match(getTxt);
                        gc = rtm.Groups;
                        sName = gc[0].Value;
                        if (sName.Trim() != "")
                        {
                            sName = sName.Substring(0, sName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (wy122 > 0)
                {
                    // Name from 中文名： when 姓名 is absent: the slice must be longer than zero and is
                    // capped at 3 characters.
                    int wz1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy122 && f.Index < wz1)
                        {
                            wz1 = f.Index;
                        }
                    }
                    if (wz1 - wy122 - strUserName8.Length < getTxt.Length && wz1 - wy122 - strUserName8.Length > 0)
                    {
                        sName = getTxt.Substring(wy122 + strUserName8.Length, wz1 - wy122 - strUserName8.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (sName.Trim().Length > 3)
                    {
                        sName = sName.Substring(0, 3);
                    }
                }
                else if (wy108 >= 0 && wy5 > 0 && wy5 > wy108 + 6)
                {
                    // Used when neither name label exists but 个人信息 comes more than 6 characters
                    // before 工作年限: the name is what lies between, starting 6 characters after
                    // 个人信息's start (its 4 characters plus 2 more). Over 20 characters, only the
                    // first 3 are kept.
                    sName = getTxt.Substring(wy108 + 6, wy5 - 6 - wy108);
                    if (sName.Length > 20)
                    {
                        sName = sName.Substring(0, 3);
                    }
                }
                else
                {
                    // Last branch: the name is looked for in an H1 or H2 element that contains a
                    // span, in upper- or lower-case tag forms, then in an H1 tag with a style
                    // attribute.
                    string sName1 = "";
                    rx = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    rtm = rx.Match(sourceHtml);
                    gc = rtm.Groups;
                    sName1 = gc[0].Value;
                    if (sName1.Trim() == "")
                    {
                        rx = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        rtm = rx.Match(sourceHtml);
                        gc = rtm.Groups;
                        sName1 = gc[0].Value;
                        if (sName1.Trim() == "")
                        {
                            rx = new Regex("<H1 style=.*|<h1 style=.*");
                            rtm = rx.Match(sourceHtml);
                            gc = rtm.Groups;
                            sName1 = gc[0].Value;
                        }
                    }
                    // The matched markup goes through parsehtml, carriage returns are removed, the
                    // text is upper-cased and any remaining <SPAN is removed. A result longer than
                    // 20 characters is rejected.
                    sName1 = ch.parsehtml(sName1);
                    sName1 = Regex.Replace(sName1, "\\r", "");
                    sName1 = sName1.ToUpper().Replace("<SPAN", "");
                    if (sName1.Trim().Length > 20)
                    {
                        sName1 = "";
                    }
                    // Otherwise the text is searched for a name directly followed by
                    // (男,30岁)-style, (…)(女,25岁)-style or （男30岁）-style brackets; the name is the
                    // part before the first bracket.
                    if (sName1.Trim() == "")
                    {
                        rx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                        rtm = rx.Match(getTxt);
                        gc = rtm.Groups;
                        sName1 = gc[0].Value;
                        if (sName1.Trim() != "")
                        {
                            sName1 = sName1.Substring(0, sName1.IndexOf("("));

                        }
                        else
                        {
                            rx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                            rtm = rx.Match(getTxt);
                            gc = rtm.Groups;
                            sName1 = gc[0].Value;
                            if (sName1.Trim() != "")
                            {
                                sName1 = sName1.Substring(0, sName1.IndexOf("("));
                            }
                            else
                            {
                                rx = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                rtm = rx.Match(getTxt);
                                gc = rtm.Groups;
                                sName1 = gc[0].Value;
                                if (sName1.Trim() != "")
                                {
                                    sName1 = sName1.Substring(0, sName1.IndexOf("（"));

                                }
                            }
                        }
                        // A birth date is read from N岁 followed by a date in full-width brackets,
                        // keeping only the date inside the brackets.
                        rx = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        rtm = rx.Match(getTxt);
                        gc = rtm.Groups;
                        sBirth = gc[0].Value;
                        if (sBirth.Trim() != "")
                        {
                            int fs1 = sBirth.IndexOf("（");
                            sBirth = sBirth.Substring(fs1 + 1, sBirth.Length - fs1 - 1).Replace("）", "");
                        }
                        // With no birth label and no bracketed date, a two-digit age is turned
                        // into a year. Example: 30岁 becomes the current year minus 30. The match
                        // must be exactly 3 characters long for this to happen.
                        if (wy32 < 0 && wy35 < 0 && wy36 < 0 && sBirth.Trim() == "")
                        {
                            rx = new Regex("[1-9]{1}[0-9]{1}岁");
                            rtm = rx.Match(getTxt);
                            gc = rtm.Groups;
                            sBirth = gc[0].Value;
                            if (sBirth.Length == 3)
                            {
                                sBirth = sBirth.Replace("岁", "");
                                if (GetBaseInfo.IsNum(sBirth))
                                {
                                    DateTime dtTime = new DateTime();
                                    dtTime = Convert.ToDateTime(System.DateTime.Now);
                                    sBirth = Convert.ToString(dtTime.Year - int.Parse(sBirth));
                                }
                            }
                        }
                    }
                    // Whatever this branch found, even an empty string, becomes sName; every
                    // fallback below runs only while sName is blank.
                    sName = sName1;

                }

                // Five job-status phrases in ASCII parentheses before 简历编号 are tried in turn, each
                // taking the two or three Chinese characters directly before the bracket as the
                // name.
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(离职,正在找工作\\)简历编号");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("(离职,正在找工作)简历编号", "");
                    }
                }
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(在职,正在找工作\\)简历编号");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("(在职,正在找工作)简历编号", "");
                    }
                }
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(在职,急寻新机会\\)简历编号");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("(在职,急寻新机会)简历编号", "");
                    }
                }
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(在职,暂不找工作\\)简历编号");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("(在职,暂不找工作)简历编号", "");
                    }
                }
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(在职,观望新机会\\)简历编号");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("(在职,观望新机会)简历编号", "");
                    }
                }
                if (sName.Trim() == "")
                {
                    // The name directly before 简历编号： with a full-width colon.
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("简历编号：", "");
                    }
                }
                // The three characters before any 简历编号, which needs at least three characters
                // ahead of it; the letter p is removed from them.
                if (sName.Trim() == "")
                {
                    int tt1 = getTxt.IndexOf("简历编号");
                    if (tt1 >= 3)
                    {
                        sName = getTxt.Substring(tt1 - 3, 3);
                        sName = sName.Replace("p", "");
                    }
                }
                // Names directly before a work-experience summary followed by |男| or |女|. The
                // class [男,女] also accepts a comma. The name is taken as the first 3 characters of
                // the match.
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    string ss11 = gc[0].Value;
                    if (ss11.Trim() != "" && ss11.Length > 5)
                    {
                        sName = ss11.Substring(0, 3);
                    }
                    else
                    {
                        rx = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        rtm = rx.Match(getTxt);
                        gc = rtm.Groups;
                        ss11 = gc[0].Value;
                        if (ss11.Trim() != "" && ss11.Length > 5)
                        {
                            sName = ss11.Substring(0, 3);
                        }
                        else
                        {
                            rx = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                            rtm = rx.Match(getTxt);
                            gc = rtm.Groups;
                            ss11 = gc[0].Value;
                            if (ss11.Trim() != "" && ss11.Length > 5)
                            {
                                // Here the name may be two characters followed by a digit, so
                                // digits 1 to 9 are stripped from the first 3 characters. Example:
                                // 张三3-5年工作经验| gives 张三3 and then 张三.
                                sName = ss11.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                rx = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                rtm = rx.Match(getTxt);
                                gc = rtm.Groups;
                                ss11 = gc[0].Value;
                                if (ss11.Trim() != "" && ss11.Length > 5)
                                {
                                    sName = ss11.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    rtm = rx.Match(getTxt);
                                    gc = rtm.Groups;
                                    ss11 = gc[0].Value;
                                    if (ss11.Trim() != "" && ss11.Length > 5)
                                    {
                                        sName = ss11.Substring(0, 3);
                                    }
                                    else
                                    {
                                        rx = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                        rtm = rx.Match(getTxt);
                                        gc = rtm.Groups;
                                        ss11 = gc[0].Value;
                                        if (ss11.Trim() != "" && ss11.Length > 5)
                                        {
                                            sName = ss11.Substring(0, 3);
                                        }
                                        else
                                        {
                                            rx = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                            rtm = rx.Match(getTxt);
                                            gc = rtm.Groups;
                                            ss11 = gc[0].Value;
                                            if (ss11.Trim() != "" && ss11.Length > 5)
                                            {
                                                sName = ss11.Substring(0, 3);
                                            }
                                            else
                                            {
                                                // Last pattern in this chain: a name between % and
                                                // 流程状态：, with both removed.
                                                rx = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                rtm = rx.Match(getTxt);
                                                gc = rtm.Groups;
                                                sName = gc[0].Value;
                                                sName = sName.Replace("流程状态：", "").Replace("%", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A two-character name directly before a range like 3-5年工作经验|; the first 2
                // characters are kept when the match is longer than 4.
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim().Length > 4)
                    {
                        sName = sName.Substring(0, 2);
                    }
                }
                // A name directly before 男 or 女 and 目前公司：. The last 男, or else the last 女, marks
                // where the name ends.
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Length > 4)
                    {
                        int gs1 = sName.LastIndexOf("男");
                        if (gs1 > 0)
                        {
                            sName = sName.Substring(0, gs1);
                        }
                        else
                        {
                            gs1 = sName.LastIndexOf("女");
                            if (gs1 > 0)
                            {
                                sName = sName.Substring(0, gs1);
                            }
                        }
                    }
                }
                // A digit, the name, then 流程状态：标签：ID:; the label text and all digits are removed.
                if (sName.Trim() == "")
                {
                    rx = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                // GetBaseInfo.getName is given both the HTML and the text when all patterns above
                // failed.
                if (sName.Trim() == "")
                {
                    sName = g.getName(sourceHtml, getTxt);
                }
                // A name before 男/女, an age and a year-month in brackets; the name is the part
                // before the sex character.
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        int cx = sName.IndexOf("男");
                        if (cx > 0)
                        {
                            sName = sName.Substring(0, cx);
                        }
                        else
                        {
                            cx = sName.IndexOf("女");
                            if (cx > 0)
                            {
                                sName = sName.Substring(0, cx);
                            }
                        }
                    }
                }
                // 名： followed by two or three Chinese characters. The class is greedy, so 名：张三性别
                // matches 名：张三性; removing 名： and 性 leaves 张三. Without that, a name before 性别: with
                // an ASCII colon is tried.
                if (sName.Trim() == "")
                {
                    rx = new Regex("名：[\\u4e00-\\u9fa5]{2,3}");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        sName = sName.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        rx = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                        rtm = rx.Match(getTxt);
                        gc = rtm.Groups;
                        sName = gc[0].Value;
                        if (sName.Trim() != "")
                        {
                            sName = sName.Replace("性别:", "");
                        }
                    }
                }
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        // Three characters are kept; when the third is 男 or 女 the name had only
                        // two.
                        sName = sName.Trim().Substring(0, 3);
                        if (sName.Substring(2, 1) == "男" || sName.Substring(2, 1) == "女")
                        {
                            sName = sName.Substring(0, 2);
                        }
                    }
                }
                if (sName.Trim() == "")
                {
                    rx = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sName = gc[0].Value;
                    if (sName.Trim() != "")
                    {
                        // The first 1 is the start of the mobile number, so the text before it,
                        // minus 手机：, is the name.
                        int xx1 = sName.IndexOf("1");
                        if (xx1 > 0)
                        {
                            sName = sName.Substring(0, xx1).Replace("手机：", "");
                        }
                    }
                }

                // A found name goes through FormatName. If nothing was found, GetNameIndex fills
                // sName by reference as the final attempt.
                if (sName.Trim() != "")
                {
                    sName = FormatName(sName.Trim());
                }
                if (sName.Trim() == "")
                {
                    GetNameIndex(getTxt, ref sName, "");
                }
                // PPYDM is derived from the final name by GetBaseInfo.Convert with false as its
                // second argument.
                if (sName.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(sName, false);
                }

                string sPYDM = "";
                string sAdd = "";
                // Address from 居住地, then 家庭地址, then CurrentWorkingPlace:, then 现住址. 地址 is not an
                // end for the first three because it can sit inside the label itself (居住地址, 家庭地址)
                // and would cut the value to nothing.
                if (wy4 > 0)
                {
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy4 && f.Index < wx1 && f.Value != "地址")
                        {
                            wx1 = f.Index;
                        }
                    }
                    // The slice must also be longer than zero here; the 家庭地址 branch below has no
                    // such check.
                    if (wx1 - wy4 - strAdd.Length < getTxt.Length && wx1 - wy4 - strAdd.Length > 0)
                    {
                        sAdd = getTxt.Substring(wy4 + strAdd.Length, wx1 - wy4 - strAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy79 > 0)
                {
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy79 && f.Index < wx1 && f.Value != "地址")
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (wx1 - wy79 - strJuZhudi.Length < getTxt.Length)
                    {
                        sAdd = getTxt.Substring(wy79 + strJuZhudi.Length, wx1 - wy79 - strJuZhudi.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy120 > 0)
                {
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy120 && f.Index < wx1 && f.Value != "地址")
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (wx1 - wy120 - strJobAdd.Length < getTxt.Length && wx1 - wy120 - strJobAdd.Length > 0)
                    {
                        sAdd = getTxt.Substring(wy120 + strJobAdd.Length, wx1 - wy120 - strJobAdd.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (wy33 > 0)
                {
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy33 && f.Index < wx1)
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (wx1 - wy33 - strAdd3.Length < getTxt.Length)
                    {
                        sAdd = getTxt.Substring(wy33 + strAdd3.Length, wx1 - wy33 - strAdd3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (sAdd.Trim() == "")
                {
                    // If no address was read, the two characters after 现居住于 are taken.
                    string ss1 = "现居住于";
                    int gi = g.GetMatchIndex(ss1, getTxt);
                    if (gi > 0)
                    {
                        sAdd = getTxt.Substring(gi + ss1.Length, 2).Trim();
                    }
                }
                // Empty or longer than 20 characters: GetA0112 on the whole text replaces the
                // value.
                if (sAdd.Trim() == "" || sAdd.Length > 20)
                {
                    sAdd = g.GetA0112(getTxt);
                }
                // Dashes and the province names listed are removed, then only the first 2
                // characters are kept. Example: 福建省厦门市 becomes 厦门市 and then 厦门.
                if (sAdd.Length > 2)
                {
                    sAdd = sAdd.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "");
                    if (sAdd.Length > 2)
                    {
                        sAdd = sAdd.Substring(0, 2);
                    }
                }
                // Birth from DateofBirth： first; a value longer than 15 characters is cut to its
                // first 4. This replaces any birth value found while reading the name.
                if (wy121 > 0)
                {
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy121 && f.Index < wx1)
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (wx1 - wy121 - strCompanyDescrabe3.Length < getTxt.Length && wx1 - wy121 - strCompanyDescrabe3.Length > 0)
                    {
                        sBirth = getTxt.Substring(wy121 + strCompanyDescrabe3.Length, wx1 - wy121 - strCompanyDescrabe3.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (sBirth.Length > 15)
                    {
                        sBirth = sBirth.Substring(0, 4);
                    }
                }
                else if (wy32 > 0)
                {
                    // 出生日期: when more than 12 characters lie before the next label, only the 10
                    // after the label are taken; colons are removed afterwards, so the result can
                    // be shorter than 10.
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy32 && f.Index < wx1)
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (getTxt.Length > wx1 - wy32 - strBirthDay.Length)
                    {
                        if (wx1 - wy32 - strBirthDay.Length > 12)
                        {
                            sBirth = getTxt.Substring(wy32 + strBirthDay.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            sBirth = getTxt.Substring(wy32 + strBirthDay.Length, wx1 - wy32 - strBirthDay.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (wy35 > 0)
                {
                    // Same rule for 出生年月 and, below, for 出身年月.
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy35 && f.Index < wx1)
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (getTxt.Length > wx1 - wy35 - strBirthDay2.Length)
                    {
                        if (wx1 - wy35 - strBirthDay2.Length > 12)
                        {
                            sBirth = getTxt.Substring(wy35 + strBirthDay2.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            sBirth = getTxt.Substring(wy35 + strBirthDay2.Length, wx1 - wy35 - strBirthDay2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (wy36 > 0)
                {
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy36 && f.Index < wx1)
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (getTxt.Length > wx1 - wy36 - strBirthDay3.Length)
                    {
                        if (wx1 - wy36 - strBirthDay3.Length > 12)
                        {
                            sBirth = getTxt.Substring(wy36 + strBirthDay3.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            sBirth = getTxt.Substring(wy36 + strBirthDay3.Length, wx1 - wy36 - strBirthDay3.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (wy20 > 0)
                {
                    // With only 年龄 present, the first 年龄 followed by two digits gives those two
                    // digits; failing that, the slice up to the next label is used.
                    rx = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    sBirth = gc[0].Value;
                    if (sBirth.Trim() != "")
                    {
                        sBirth = sBirth.Substring(sBirth.Length - 2, 2);
                    }
                    else
                    {
                        int wx1 = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wy20 && f.Index < wx1)
                            {
                                wx1 = f.Index;
                            }
                        }
                        if (getTxt.Length > wx1 - wy20 - strAge.Length)
                        {
                            sBirth = getTxt.Substring(wy20 + strAge.Length, wx1 - wy20 - strAge.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Still empty: getBirthForZhiLian on the whole text.
                if (sBirth.Trim() == "")
                {
                    sBirth = g.getBirthForZhiLian(getTxt).ToString();
                }
                // 工作 is removed and the value trimmed. A two-digit numeric value is read as an age
                // and turned into a birth year: 28 becomes the current year minus 28.
                sBirth = sBirth.Trim().Replace("工作", "");
                if (sBirth.Length == 2 && GetBaseInfo.IsNum(sBirth))
                {
                    DateTime dtTime = new DateTime();
                    dtTime = Convert.ToDateTime(System.DateTime.Now);
                    sBirth = Convert.ToString(dtTime.Year - int.Parse(sBirth));
                }
                string sfwh = "";
                // 未婚 is checked first, so a text containing both gives 未婚. A match at index 0 does
                // not count.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    sfwh = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    sfwh = "已婚";
                }
                // After lower-casing, a leading label is dropped by cutting after its first
                // occurrence: 4 characters for 电子邮件, 5 for email and 6 for e-mail. e-mail does not
                // contain email, so the last test is reached only for that spelling.
                string sEmail = g.getEmail(getTxt).ToString();
                if (sEmail != "")
                {
                    sEmail = sEmail.ToLower();
                    if (sEmail.IndexOf("电子邮件") >= 0)
                    {
                        int wx1 = sEmail.IndexOf("电子邮件");
                        sEmail = sEmail.Substring(wx1 + 4, sEmail.Length - wx1 - 4);
                    }
                    else if (sEmail.IndexOf("email") >= 0)
                    {
                        int wx1 = sEmail.IndexOf("email");
                        sEmail = sEmail.Substring(wx1 + 5, sEmail.Length - wx1 - 5);
                    }
                    else if (sEmail.IndexOf("e-mail") >= 0)
                    {
                        int wx1 = sEmail.IndexOf("e-mail");
                        sEmail = sEmail.Substring(wx1 + 6, sEmail.Length - wx1 - 6);
                    }
                }
                // A value longer than 80 characters is replaced by getEmailFor51job; if that is
                // also over 80 characters the email is left empty.
                if (sEmail.Length > 80)
                {
                    sEmail = g.getEmailFor51job(getTxt);
                    if (sEmail.Length > 80)
                    {
                        sEmail = "";
                    }
                }
                string stxt = "";
                // Years of work come from GetnianxianJob first; the keyword list is used only when
                // that returns an empty string.
                stxt = GetnianxianJob(getTxt);
                if (stxt == "")
                {
                    string wsort1 = "在读学生";
                    string wsort2 = "应届毕业生";
                    string wsort3 = "一年以上";
                    string wsort4 = "二年以上";
                    string wsort5 = "三年以上";
                    string wsort6 = "五年以上";
                    string wsort7 = "八年以上";
                    string wsort8 = "十年以上";
                    string wsort9 = "一年半";
                    string wsort10 = "一年";
                    string wsort11 = "二年半";
                    string wsort12 = "二年";
                    string wsort13 = "三年半";
                    string wsort14 = "三年";
                    string wsort15 = "四年半";
                    string wsort16 = "四年";
                    string wsort17 = "五年半";
                    string wsort18 = "五年";
                    string wsort19 = "半年";
                    string wsort20 = "1年工作经验";
                    string wsort21 = "2年工作经验";
                    string wsort22 = "3年工作经验";
                    string wsort23 = "4年工作经验";
                    string wsort24 = "5年工作经验";
                    string wsort25 = "6年工作经验";
                    string wsort26 = "7年工作经验";
                    string wsort27 = "8年工作经验";
                    string wsort28 = "9年工作经验";
                    string wsort29 = "10年工作经验";
                    // Keywords are tried in array order and the first found after index 0 wins.
                    // Longer phrases come before the phrases they contain: 一年以上 and 一年半 before 一年,
                    // 二年半 before 二年, 三年半 before 三年, and so on, so 一年半 is not reported as 一年.
                    string[] ws1 = new string[29];
                    ws1[0] = wsort1;
                    ws1[1] = wsort2;
                    ws1[2] = wsort3;
                    ws1[3] = wsort4;
                    ws1[4] = wsort5;
                    ws1[5] = wsort6;
                    ws1[6] = wsort7;
                    ws1[7] = wsort8;
                    ws1[8] = wsort9;
                    ws1[9] = wsort10;
                    ws1[10] = wsort11;
                    ws1[11] = wsort12;
                    ws1[12] = wsort13;
                    ws1[13] = wsort14;
                    ws1[14] = wsort15;
                    ws1[15] = wsort16;
                    ws1[16] = wsort17;
                    ws1[17] = wsort18;
                    ws1[18] = wsort19;
                    ws1[19] = wsort20;
                    ws1[20] = wsort21;
                    ws1[21] = wsort22;
                    ws1[22] = wsort23;
                    ws1[23] = wsort24;
                    ws1[24] = wsort25;
                    ws1[25] = wsort26;
                    ws1[26] = wsort27;
                    ws1[27] = wsort28;
                    ws1[28] = wsort29;
                    foreach (string strName in ws1)
                    {
                        if (g.GetMatchIndex(strName, getTxt) > 0)
                        {
                            stxt = strName.Trim().ToString();
                            break;
                        }
                    }
                }
                // Still empty: the slice after 工作年限, or else the slice after the last 工作经验 when
                // 自我评价 follows it, with 所属行业 not ending that slice. A result over 15 characters is
                // dropped.
                if (stxt.Trim() == "")
                {
                    stxt = "";
                    if (wy5 > 0)
                    {
                        int wx1 = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wy5 && f.Index < wx1)
                            {
                                wx1 = f.Index;
                            }
                        }
                        if (getTxt.Length > wx1 - wy5 - strTotalYear.Length)
                        {
                            stxt = getTxt.Substring(wy5 + strTotalYear.Length, wx1 - wy5 - strTotalYear.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (wy37 > 0 && wy44 > wy37)
                    {
                        int wx1 = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Value != "所属行业" && f.Index > wy37 && f.Index < wx1)
                            {
                                wx1 = f.Index;
                            }
                        }
                        if (getTxt.Length > wx1 - wy37 - strApp.Length)
                        {
                            stxt = getTxt.Substring(wy37 + strApp.Length, wx1 - wy37 - strApp.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (stxt.Length > 15)
                    {
                        stxt = "";
                    }
                }
                // sPay and sPay2 start as two single-quote characters. They become empty only when
                // 目前年薪 is absent; when the label is present, sPay2 keeps the quotes and sPay takes
                // the slice after the label.
                string sPay = "''";
                string sPay2 = "''";
                if (wy7 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy7 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy7 - strNianXin.Length)
                    {
                        sPay = getTxt.Substring(wy7 + strNianXin.Length, wsao - wy7 - strNianXin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    sPay = "";
                    sPay2 = "";
                }
                string sPhomr = "";
                string sRtm = "";
                string sWorkPhone = "";
                try
                {
                    // Phone: GetphoneZhaoPin1 first, then Getphone51job on the text from the 姓名
                    // label onward, then on the whole text.
                    sPhomr = GetphoneZhaoPin1(getTxt);
                    if (sPhomr.Trim() == "")
                    {
                        if (wy1 > 0)
                        {
                            sPhomr = Getphone51job(getTxt.Substring(wy1, getTxt.Length - wy1));
                        }
                        if (sPhomr.Trim() == "")
                        {
                            sPhomr = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                // Home phone from 家庭电话 to the next label. 电话 is skipped as an end, since it can
                // point inside 家庭电话 itself and would cut the value to nothing.
                if (wy10 > 0)
                {
                    int wx1 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy10 && f.Index < wx1 && f.Value != "电话")
                        {
                            wx1 = f.Index;
                        }
                    }
                    if (getTxt.Length > wx1 - wy10 - strTel.Length && wx1 - wy10 - strTel.Length > 0)
                    {
                        sRtm = getTxt.Substring(wy10 + strTel.Length, wx1 - wy10 - strTel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (wy13 > 0)
                {
                    // Up to 16 characters after "公司电话" are taken, fewer when the text ends
                    // sooner.
                    sWorkPhone = getTxt.Substring(wy13 + strOfficeTel.Length, Math.Min(16, getTxt.Length - wy13 - strOfficeTel.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    sWorkPhone = "";
                }
                // Each character outside the 0x00–0xFF range and each ASCII letter is removed,
                // keeping digits and ASCII punctuation. Example: Tel：12345 becomes 12345.
                sPhomr = Regex.Replace(sPhomr, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                // When the email starts with the phone number and its local part is longer than 15
                // characters, the number is removed from it and .coml is changed to .com.
                if (sEmail.Trim() != "" && sPhomr.Trim() != "" && sEmail.IndexOf(sPhomr) == 0)
                {
                    int wsm = sEmail.IndexOf("@");
                    if (wsm > 0 && sEmail.Substring(0, wsm).Length > 15)
                    {
                        sEmail = sEmail.Replace(sPhomr, "").Replace(".coml", ".com");
                    }
                }
                else if (sEmail.Trim() != "" && sPhomr.Trim() != "" && sEmail.IndexOf(sPhomr) > 0)
                {
                    // When the phone number appears inside the email after the start and before @,
                    // the email is cut to start at the number and the number is then removed.
                    int swm = sEmail.IndexOf(sPhomr);
                    if (swm > 0 && sEmail.Length > swm && sEmail.IndexOf("@") > swm + sPhomr.Length)
                    {
                        sEmail = sEmail.Substring(swm, sEmail.Length - swm).Replace(sPhomr.Trim(), "");
                    }
                }
                string sHukou = "";
                // Hukou labels are tried in order: 户口所在地 (with 户口 not an end, since it sits inside
                // that label), 户口, 原籍, 籍贯, 出生地, 户籍所在地.
                if (wy64 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy64 && f.Index < wsao && f.Value != "户口")
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy64 - strAdd7.Length && wsao - wy64 - strAdd7.Length > 0)
                    {
                        sHukou = getTxt.Substring(wy64 + strAdd7.Length, wsao - wy64 - strAdd7.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy6 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy6 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy6 - strHuKou.Length)
                    {
                        sHukou = getTxt.Substring(wy6 + strHuKou.Length, wsao - wy6 - strHuKou.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy40 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy40 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy40 - strAdd4.Length)
                    {
                        sHukou = getTxt.Substring(wy40 + strAdd4.Length, wsao - wy40 - strAdd4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy53 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy53 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy53 - strAdd5.Length)
                    {
                        // For 籍贯, a slice longer than 20 characters is replaced by the 3
                        // characters after the label.
                        if (wsao - wy53 - strAdd5.Length > 20)
                        {
                            sHukou = getTxt.Substring(wy53 + strAdd5.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            sHukou = getTxt.Substring(wy53 + strAdd5.Length, wsao - wy53 - strAdd5.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (wy62 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy62 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy62 - strBirthAdd.Length)
                    {
                        sHukou = getTxt.Substring(wy62 + strBirthAdd.Length, wsao - wy62 - strBirthAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy95 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy95 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy95 - strNongLi.Length && wsao - wy95 - strNongLi.Length > 0)
                    {
                        sHukou = getTxt.Substring(wy95 + strNongLi.Length, wsao - wy95 - strNongLi.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A hukou value longer than 20 characters is cut to its first 2 characters.
                if (sHukou.Length > 20)
                {
                    sHukou = sHukou.Substring(0, 2);
                }
                if (sHukou.Trim() == "")
                {
                    // Still empty: the two characters after 户口： are taken.
                    string ss1 = "户口：";
                    int gi = g.GetMatchIndex(ss1, getTxt);
                    if (gi > 0)
                    {
                        sHukou = getTxt.Substring(gi + ss1.Length, 2).Trim();
                    }
                }
                string sxl = "";
                string sEduKey = "教育经历";
                // Education level comes from getXueLi with 教育经历 as the key. 未填写 counts as missing,
                // and the labelled slices below are used then.
                sxl = g.getXueLi(getTxt, sEduKey);
                if (sxl == "未填写" || sxl == "")
                {
                    if (wy18 > 0)
                    {
                        int wts = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wy18 && f.Index < wts)
                            {
                                wts = f.Index;
                            }
                        }
                        // The 学历 slice must be shorter than 20 characters to be used.
                        if (wts - wy18 - strDiploma.Length < getTxt.Length && wts - wy18 - strDiploma.Length < 20)
                        {
                            sxl = getTxt.Substring(wy18 + strDiploma.Length, wts - wy18 - strDiploma.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (wy38 > 0)
                    {
                        int wts = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            // 专业 is not an end here because 学历以及专业 contains it 4 characters in,
                            // which would end the slice before any value.
                            if (f.Index > wy38 && f.Index < wts && f.Value != strProfession)
                            {
                                wts = f.Index;
                            }
                        }
                        if (getTxt.Length > wts - wy38 - strSchoolAndProfession.Length && wts - wy38 - strSchoolAndProfession.Length < 20)
                        {
                            sxl = getTxt.Substring(wy38 + strSchoolAndProfession.Length, wts - wy38 - strSchoolAndProfession.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // If the labelled slices gave nothing, getXueLi is called again with the same key.
                if (sxl.Trim() == "")
                {

                    string ss1 = "教育经历";
                    sxl = g.getXueLi(getTxt, ss1);
                }
                string sBeginWorkYear = "";
                // 寻求职位 stands in for 目标职能 when that label is missing. Both are 4 characters, so
                // the slice below, which uses strWorkType.Length, still starts right after the
                // label. 寻求职位 is not in alFlag and does not end other fields.
                if (wy57 < 0)
                {
                    wy57 = g.GetMatchIndex("寻求职位", getTxt);
                }
                string sqwhy = "";
                string sqwgzdd = "";
                string sqwxz = "";
                string sqzhinen = "";
                // Desired industry comes from 希望行业 or 期望从事行业, desired location from 目标地点, desired
                // salary from 期望工资 or 期望年薪, and desired function from 目标职能 or 目前从事岗位. The blocks
                // after these fill the same values from other labels when the first choices are
                // missing.
                if (wy54 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy54 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy54 - strTrade.Length && wsao - wy54 - strTrade.Length > 0)
                    {
                        sqwhy = getTxt.Substring(wy54 + strTrade.Length, wsao - wy54 - strTrade.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy81 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy81 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy81 - strQiWangTrade2.Length && wsao - wy81 - strQiWangTrade2.Length > 0)
                    {
                        sqwhy = getTxt.Substring(wy81 + strQiWangTrade2.Length, wsao - wy81 - strQiWangTrade2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (wy55 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy55 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy55 - strAdd6.Length && wsao - wy55 - strAdd6.Length > 0)
                    {
                        sqwgzdd = getTxt.Substring(wy55 + strAdd6.Length, wsao - wy55 - strAdd6.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (wy56 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy56 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy56 - strNianXin1.Length && wsao - wy56 - strNianXin1.Length > 0)
                    {
                        sqwxz = getTxt.Substring(wy56 + strNianXin1.Length, wsao - wy56 - strNianXin1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy78 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy78 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy78 - strQiWangNianXin2.Length && wsao - wy78 - strQiWangNianXin2.Length > 0)
                    {
                        // A 期望年薪 value gets 年薪 appended so the amount keeps its unit.
                        sqwxz = getTxt.Substring(wy78 + strQiWangNianXin2.Length, wsao - wy78 - strQiWangNianXin2.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                if (wy57 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy57 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    // A 目标职能 slice longer than 100 characters is replaced by the first 99
                    // characters after the label.
                    if (wsao - wy57 - strWorkType.Length < getTxt.Length)
                    {
                        if (wsao - wy57 - strWorkType.Length > 100)
                        {
                            sqzhinen = getTxt.Substring(wy57 + strWorkType.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            sqzhinen = getTxt.Substring(wy57 + strWorkType.Length, wsao - wy57 - strWorkType.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (wy94 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy94 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy94 - strJobType4.Length && wsao - wy94 - strJobType4.Length > 0)
                    {
                        sqzhinen = getTxt.Substring(wy94 + strJobType4.Length, wsao - wy94 - strJobType4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 期望行业 is used only when 希望行业 is absent, and it then replaces any 期望从事行业 value.
                if (wy54 < 0 && wy26 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy26 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (getTxt.Length > wsao - wy26 - strQiWangTrade.Length && wsao - wy26 - strQiWangTrade.Length > 0)
                    {
                        sqwhy = getTxt.Substring(wy26 + strQiWangTrade.Length, wsao - wy26 - strQiWangTrade.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Without 目标地点, 期望工作地点 is used, or else 期望工作地区.
                if (wy55 < 0)
                {
                    if (wy25 > 0)
                    {
                        int wsao = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            if (f.Index > wy25 && f.Index < wsao)
                            {
                                wsao = f.Index;
                            }
                        }
                        if (getTxt.Length > wsao - wy25 - strQiWangAdd.Length && wsao - wy25 - strQiWangAdd.Length > 0)
                        {
                            sqwgzdd = getTxt.Substring(wy25 + strQiWangAdd.Length, wsao - wy25 - strQiWangAdd.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (wy65 > 0)
                    {
                        int wsao = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            if (f.Index > wy65 && f.Index < wsao)
                            {
                                wsao = f.Index;
                            }
                        }
                        if (wsao - wy65 - strQiWangAdd2.Length < getTxt.Length)
                        {
                            sqwgzdd = getTxt.Substring(wy65 + strQiWangAdd2.Length, wsao - wy65 - strQiWangAdd2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // These salary labels depend only on 期望工资 being absent, so a value from 期望薪资, 期望薪金
                // or 期望月薪 replaces one read from 期望年薪 above.
                if (wy56 < 0)
                {
                    if (wy24 > 0)
                    {
                        int wsao = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            if (f.Index > wy24 && f.Index < wsao)
                            {
                                wsao = f.Index;
                            }
                        }
                        if (getTxt.Length > wsao - wy24 - strQiWangNianXin.Length && wsao - wy24 - strQiWangNianXin.Length > 0)
                        {
                            sqwxz = getTxt.Substring(wy24 + strQiWangNianXin.Length, wsao - wy24 - strQiWangNianXin.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (wy58 > 0)
                    {
                        int wsao = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            if (f.Index > wy58 && f.Index < wsao)
                            {
                                wsao = f.Index;
                            }
                        }
                        if (getTxt.Length > wsao - wy58 - strNianXin2.Length)
                        {
                            sqwxz = getTxt.Substring(wy58 + strNianXin2.Length, wsao - wy58 - strNianXin2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (wy82 > 0)
                    {
                        int wsao = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            if (f.Index > wy82 && f.Index < wsao)
                            {
                                wsao = f.Index;
                            }
                        }
                        if (getTxt.Length > wsao - wy82 - strQiWangNianXin3.Length)
                        {
                            sqwxz = getTxt.Substring(wy82 + strQiWangNianXin3.Length, wsao - wy82 - strQiWangNianXin3.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // wy57 is still negative only when neither 目标职能 nor 寻求职位 was found; 期望职位 or 期望从事职业
                // then supplies the function.
                if (wy57 < 0)
                {
                    if (wy23 > 0)
                    {
                        int wsao = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            if (f.Index > wy23 && f.Index < wsao)
                            {
                                wsao = f.Index;
                            }
                        }
                        if (getTxt.Length > wsao - wy23 - strQiWangJob.Length && wsao - wy23 - strQiWangJob.Length > 0)
                        {
                            sqzhinen = getTxt.Substring(wy23 + strQiWangJob.Length, wsao - wy23 - strQiWangJob.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (wy72 > 0)
                    {
                        int wsao = 1000000;
                        foreach (FlagItem f in alFlag)
                        {

                            if (f.Index > wy72 && f.Index < wsao)
                            {
                                wsao = f.Index;
                            }
                        }
                        if (getTxt.Length > wsao - wy72 - strQiWangWork.Length)
                        {
                            sqzhinen = getTxt.Substring(wy72 + strQiWangWork.Length, wsao - wy72 - strQiWangWork.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // sEducationInfo prefers 教育经历 over 教育背景, the reverse of the PA0110 order above; it
                // goes to PF1.
                string sEducationInfo = "";
                string sworkhistory = "";
                if (wy46 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy46 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy46 - strEducaption2.Length < getTxt.Length)
                    {
                        sEducationInfo = getTxt.Substring(wy46 + strEducaption2.Length, wsao - wy46 - strEducaption2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy45 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy45 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy45 - strEducaption.Length < getTxt.Length)
                    {
                        sEducationInfo = getTxt.Substring(wy45 + strEducaption.Length, wsao - wy45 - strEducaption.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy73 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy73 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy73 - strEducation4.Length < getTxt.Length && wsao - wy73 - strEducation4.Length > 0)
                    {
                        sEducationInfo = getTxt.Substring(wy73 + strEducation4.Length, wsao - wy73 - strEducation4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy92 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy92 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy92 - strStudyHistory.Length < getTxt.Length)
                    {
                        sEducationInfo = getTxt.Substring(wy92 + strStudyHistory.Length, wsao - wy92 - strStudyHistory.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The work-history text prefers the heading chosen by the date-range search
                // (wy61), then the last 工作经验 (skipping 所属行业 as an end), then 工作简历; it goes to PF2.
                if (wy61 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {

                        if (f.Index > wy61 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy61 - strWorkHistory.Length < getTxt.Length)
                    {
                        sworkhistory = getTxt.Substring(wy61 + strWorkHistory.Length, wsao - wy61 - strWorkHistory.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy37 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy37 && f.Index < wsao && f.Value != "所属行业")
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy37 - strApp.Length < getTxt.Length)
                    {
                        sworkhistory = getTxt.Substring(wy37 + strApp.Length, wsao - wy37 - strApp.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy90 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy90 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy90 - strJobHistory.Length < getTxt.Length)
                    {
                        sworkhistory = getTxt.Substring(wy90 + strJobHistory.Length, wsao - wy90 - strJobHistory.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Language ability from 语言能力, then 语言水平, then 外语及水平.
                string sLaguage = "";
                if (wy48 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy48 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy48 - strLanguage.Length < getTxt.Length)
                    {
                        sLaguage = getTxt.Substring(wy48 + strLanguage.Length, wsao - wy48 - strLanguage.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy74 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy74 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy74 - strLanguageLevel2.Length < getTxt.Length)
                    {
                        sLaguage = getTxt.Substring(wy74 + strLanguageLevel2.Length, wsao - wy74 - strLanguageLevel2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy93 > 0)
                {
                    int wsao = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy93 && f.Index < wsao)
                        {
                            wsao = f.Index;
                        }
                    }
                    if (wsao - wy93 - strLanguageLevel3.Length < getTxt.Length)
                    {
                        sLaguage = getTxt.Substring(wy93 + strLanguageLevel3.Length, wsao - wy93 - strLanguageLevel3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                string sLaborEW = "";
                // PA0206, the current title, is filled by reference from the HTML, first by
                // Get51jobA0206 and then by GetZhaopinA0206 when blank. Only when both leave it
                // empty do the labels 目前岗位：, 所任职位： and 职位： apply.
                Get51jobA0206(sourceHtml, ref sLaborEW, ref this.PA0206);
                if (this.PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref sLaborEW, ref this.PA0206, "");
                }
                if (PA0206 == "" && wy111 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy111 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    // sao2 must differ from 1000000, so a title is taken only when some label
                    // follows it; 最高 is removed from the value.
                    if (sao2 != 1000000 && sao2 - wy111 - strTitle2.Length > 0)
                    {
                        this.PA0206 = getTxt.Substring(wy111 + strTitle2.Length, sao2 - wy111 - strTitle2.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && wy102 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy102 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 != 1000000 && sao2 - wy102 - strTitle.Length > 0)
                    {
                        this.PA0206 = getTxt.Substring(wy102 + strTitle.Length, sao2 - wy102 - strTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && wy110 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy110 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 != 1000000 && sao2 - wy110 - strTitle1.Length > 0)
                    {
                        this.PA0206 = getTxt.Substring(wy110 + strTitle1.Length, sao2 - wy110 - strTitle1.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        // For 职位：, text from 最近工作 onward is cut away when that label appears after
                        // index 0.
                        if (this.PA0206.IndexOf("最近工作") > 0)
                        {
                            this.PA0206 = this.PA0206.Substring(0, this.PA0206.IndexOf("最近工作"));
                        }
                    }
                    this.PA0206 = this.PA0206.Replace("最高", "");
                }
                // A title longer than 150 characters is cut to its first 149.
                if (this.PA0206.Length > 150)
                {
                    this.PA0206 = PA0206.Substring(0, 149);
                }
                // WorkBegin1 and WorkEnd1 are set by reference here; the fromFlag 4 and 2 blocks
                // at the end can overwrite them.
                GetWorkBeginEndDateForCJOL(getTxt, ref this.WorkBegin1, ref this.WorkEnd1);
                // With no work-history text, the slice after 简历 is used. 简历 is added to alFlag
                // first, so it also becomes an end for every field read later in this method.
                if (sworkhistory.Trim() == "")
                {
                    string ssa2 = "简历";
                    int wt1 = g.GetMatchIndex(ssa2, getTxt);
                    alFlag.Add(new FlagItem(wt1, ssa2));
                    if (wt1 > 0)
                    {
                        int gzjyEnd2 = 1000000;
                        foreach (FlagItem f in alFlag)
                        {
                            if (f.Index > wt1 && f.Index < gzjyEnd2)
                            {
                                gzjyEnd2 = f.Index;
                            }
                        }
                        if (gzjyEnd2 - wt1 - ssa2.Length < getTxt.Length)
                        {
                            sworkhistory = getTxt.Substring(wt1 + ssa2.Length, gzjyEnd2 - wt1 - ssa2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (sworkhistory.Trim() != "")
                {
                    // The begin-work year comes from the work-history text and is stored in
                    // PjobXingzhi.
                    sBeginWorkYear = g.GetBeginWorkYearForBZ(sworkhistory);
                }
                // Each single quote in these texts is doubled before storing; PF3 comes from GetF2
                // on the whole text.
                this.PF1 = sEducationInfo.Replace("'", "''");
                this.PF2 = sworkhistory.Replace("'", "''");
                PF3 = g.GetF2(getTxt);
                Pusernamejob = sName;
                PjobuseSex = sXb;
                // A birth value longer than 15 characters is cut to its first 12.
                if (sBirth.Length > 15)
                {
                    sBirth = sBirth.Substring(0, 12);
                }
                PbirthDay = sBirth;
                // An empty address falls back to GetA0112ChinaHr, then to GetA0112.
                if (sAdd.Trim() == "")
                {
                    sAdd = g.GetA0112ChinaHr(getTxt);
                }
                if (sAdd.Trim() == "")
                {
                    sAdd = g.GetA0112(getTxt);
                }
                PjuzhuAdd = sAdd;
                // Current company: the first present of these labels. "公司：" is skipped as a
                // boundary after "所在公司：" and after "]公司：", since both contain it.
                if (wy115 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy115 && f.Index < sao2 && f.Value != strCompany1)
                        {
                            sao2 = f.Index;
                        }
                    }
                    // sao2 must differ from 1000000, so a company label that runs to the end of
                    // the text gives nothing here and is left to the fallbacks below.
                    if (sao2 != 1000000 && sao2 - wy115 - strCompanyName1.Length > 0)
                    {
                        PF4 = getTxt.Substring(wy115 + strCompanyName1.Length, sao2 - wy115 - strCompanyName1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy101 > 0)
                {
                    // 公司名称： is used when 所在公司： is missing; 公司： is not excluded as an end here
                    // since 公司名称： does not contain it.
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy101 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 != 1000000 && sao2 - wy101 - strCompanyName.Length > 0)
                    {
                        PF4 = getTxt.Substring(wy101 + strCompanyName.Length, sao2 - wy101 - strCompanyName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy114 > 0)
                {
                    // ]公司： comes before the plain 公司： label, and like 所在公司： it skips 公司： as an
                    // end.
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy114 && f.Index < sao2 && f.Value != strCompany1)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 != 1000000 && sao2 - wy114 - strCompany3.Length > 0)
                    {
                        PF4 = getTxt.Substring(wy114 + strCompany3.Length, sao2 - wy114 - strCompany3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wy113 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy113 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 != 1000000 && sao2 - wy113 - strCompany1.Length > 0)
                    {
                        PF4 = getTxt.Substring(wy113 + strCompany1.Length, sao2 - wy113 - strCompany1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // With no labelled company: GetF4ForChinaHR on the work text, then
                // GetWorkInfoTitleIndex fills PA0206 if the title is still blank, then GetF4 on
                // the whole text.
                if (PF4 == "")
                {
                    GetBaseInfo gs4 = new GetBaseInfo();
                    if (sWorkText != "")
                    {
                        PF4 = gs4.GetF4ForChinaHR(sWorkText);
                    }
                    if (PA0206.Trim() == "")
                    {
                        GetWorkInfoTitleIndex(sWorkText, ref PA0206);
                    }
                    if (PF4 == "")
                    {
                        PF4 = gs4.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            // Then the company is looked for directly after an open-ended range.
                            // Ten layouts are tried, differing in the date format (年月, year.month,
                            // year/month) and the dash (-, --, –, —, ——).
                            rx = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                            rtm = rx.Match(getTxt);
                            gc = rtm.Groups;
                            if (gc[0].Value == "")
                            {
                                rx = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                rtm = rx.Match(getTxt);
                                gc = rtm.Groups;
                                if (gc[0].Value == "")
                                {
                                    rx = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                    rtm = rx.Match(getTxt);
                                    gc = rtm.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        rx = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                        rtm = rx.Match(getTxt);
                                        gc = rtm.Groups;
                                        if (gc[0].Value == "")
                                        {
                                            rx = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                            rtm = rx.Match(getTxt);
                                            gc = rtm.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                rx = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                rtm = rx.Match(getTxt);
                                                gc = rtm.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    rx = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    rtm = rx.Match(getTxt);
                                                    gc = rtm.Groups;
                                                    if (gc[0].Value == "")
                                                    {
                                                        rx = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        rtm = rx.Match(getTxt);
                                                        gc = rtm.Groups;
                                                        if (gc[0].Value == "")
                                                        {
                                                            rx = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            rtm = rx.Match(getTxt);
                                                            gc = rtm.Groups;
                                                            if (gc[0].Value == "")
                                                            {
                                                                rx = new Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                rtm = rx.Match(getTxt);
                                                                gc = rtm.Groups;
                                                                if (gc[0].Value == "")
                                                                {
                                                                    rx = new Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                    rtm = rx.Match(getTxt);
                                                                    gc = rtm.Groups;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (gc[0].Value != "")
                            {
                                // The company is the text after 至今 in the match. Example: a match
                                // ending in --至今ABC公司 gives ABC公司; the character class stops at
                                // the first digit, space or punctuation.
                                string sf1 = gc[0].Value;
                                int fs1 = sf1.IndexOf("至今");
                                if (fs1 > 0)
                                {
                                    PF4 = sf1.Substring(fs1, sf1.Length - fs1).Replace("至今", "");
                                }
                            }
                            // Last fallback: GetF4ForChinaHR on the whole text.
                            if (PF4.Trim() == "")
                            {
                                PF4 = gs4.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }
                // When no address was found at all, 所在地： is used; a value longer than 5 characters
                // is cut to its first 4.
                if (PjuzhuAdd.Trim() == "" && wy107 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy107 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 - wy107 - strQiWangAdd4.Length < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(wy107 + strQiWangAdd4.Length, sao2 - wy107 - strQiWangAdd4.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // Current pay is capped at 19 characters when over 20; an empty value falls back
                // to GetNianXinW.
                if (sPay.Length > 20)
                {
                    sPay = sPay.Substring(0, 19);
                }
                if (sPay == "")
                {
                    sPay = g.GetNianXinW(getTxt);
                }
                PnianxinJob = sPay;
                // With still no pay, 目前薪金： and then 目前薪资： are tried; the 目前薪资： value is cut to its
                // first 2 characters.
                if (PnianxinJob.Trim() == "" && wy103 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy103 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 - wy103 - strNianXin3.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(wy103 + strNianXin3.Length, sao2 - wy103 - strNianXin3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && wy112 > 0)
                {
                    int sao2 = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy112 && f.Index < sao2)
                        {
                            sao2 = f.Index;
                        }
                    }
                    if (sao2 - wy112 - strNyX.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(wy112 + strNyX.Length, sao2 - wy112 - strNyX.Length).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                // PbizhongJob gets sPay2, which is either two single quotes or empty, as set
                // above.
                PbizhongJob = sPay2;
                this.Pemail = sEmail;
                this.Phomephone51job = sRtm;
                Pworkphone51job = sWorkPhone;
                // The mobile is capped at 19 characters when over 20, and single quotes are
                // doubled.
                if (sPhomr.Length > 20)
                {
                    sPhomr = sPhomr.Substring(0, 19);
                }
                Pphone51job = sPhomr.Replace("'", "''");
                PnianxianJob = stxt;
                PhukouAdd = sHukou;
                PnamePYDM = sPYDM;
                Pxueli = sxl;
                // The begin-work year goes into PjobXingzhi.
                PjobXingzhi = sBeginWorkYear;
                // Desired location is capped at 99 characters when over 100; if empty, 期望地点： is
                // tried.
                if (sqwgzdd.Length > 100)
                {
                    sqwgzdd = sqwgzdd.Substring(0, 99);
                }
                PqiwangWorkAddress = sqwgzdd;
                if (PqiwangWorkAddress.Trim() == "" && wy105 > 0)
                {
                    int iasp = 1000000;
                    foreach (FlagItem f in alFlag)
                    {
                        if (f.Index > wy105 && f.Index < iasp)
                        {
                            iasp = f.Index;
                        }
                    }
                    if (iasp - wy105 - strQiWangAdd3.Length < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(wy105 + strQiWangAdd3.Length, iasp - wy105 - strQiWangAdd3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = sqwhy;
                PqiwangZhineng = sqzhinen;
                // Desired salary is capped at 19 characters when over 20.
                if (sqwxz.Length > 20)
                {
                    sqwxz = sqwxz.Substring(0, 19);
                }
                PqiwangGZ = sqwxz;
                PA0105 = sfwh;
                // fromFlag selects a source layout. Layout 4 reads "工作经历" followed by a date range
                // and splits it at the first '-'. The range may start with a year or with a month,
                // as in "工作经历08/2003-09/2005".
                if (fromFlag == 4)
                {
                    rx = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    string txtvs = gc[0].Value;
                    if (txtvs.Trim() != "")
                    {
                        txtvs = txtvs.Replace("工作经历", "").Replace("：", "");
                        int i222 = txtvs.IndexOf("-");
                        if (i222 > 0)
                        {
                            WorkBegin1 = txtvs.Substring(0, i222);
                            WorkEnd1 = txtvs.Substring(i222 + 1, txtvs.Length - i222 - 1);
                        }
                    }
                    else
                    {
                        // The second pattern does not require a four-digit year right after the
                        // label, so ranges that start with a month also match.
                        rx = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        rtm = rx.Match(getTxt);
                        gc = rtm.Groups;
                        txtvs = gc[0].Value;
                        if (txtvs.Trim() != "")
                        {
                            txtvs = txtvs.Replace("工作经历", "").Replace("：", "");
                            int i222 = txtvs.IndexOf("-");
                            if (i222 > 0)
                            {
                                WorkBegin1 = txtvs.Substring(0, i222);
                                WorkEnd1 = txtvs.Substring(i222 + 1, txtvs.Length - i222 - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    // Layout 2: 工作经验 followed by a range and ： gives WorkBegin1 and WorkEnd1,
                    // split at the first --.
                    int wjyInr = 0;
                    int wjyAdd = 0;
                    int wjyEnd = 0;
                    rx = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    // gc[0].Index is 0 when the match fails, so wjyInr > 0 also serves as the
                    // found test; the same holds for wjyAdd and wjyEnd.
                    wjyInr = gc[0].Index;
                    string txt2 = gc[0].Value;
                    if (txt2.Trim() != "")
                    {
                        txt2 = txt2.Replace("工作经验", "");
                        int xh = txt2.IndexOf("--");
                        if (xh > 0)
                        {
                            WorkBegin1 = txt2.Substring(0, xh);
                            WorkEnd1 = txt2.Substring(xh + 2, txt2.Length - xh - 2);
                        }
                    }
                    rx = new Regex("项目经验[0-9\\/\\-至今]{2,30}：");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    wjyAdd = gc[0].Index;
                    rx = new Regex("教育经历[0-9\\/]{5}");
                    rtm = rx.Match(getTxt);
                    gc = rtm.Groups;
                    wjyEnd = gc[0].Index;
                    // The text from 工作经验 up to 项目经验, or else up to 教育经历 followed by five digits or
                    // slashes, is put into sEducationInfo; PF1 was already set from that variable
                    // above.
                    if (wjyInr > 0)
                    {
                        sEducationInfo = "";
                        if (wjyAdd > wjyInr)
                        {
                            sEducationInfo = getTxt.Substring(wjyInr, wjyAdd - wjyInr);
                        }
                        else if (wjyEnd > wjyInr)
                        {
                            sEducationInfo = getTxt.Substring(wjyInr, wjyEnd - wjyInr);
                        }
                    }
                }
                // Reached only when no exception escaped; true does not mean every field was
                // found.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception not caught by an inner block ends here with false.
                return false;
            }

        }


    }
}
