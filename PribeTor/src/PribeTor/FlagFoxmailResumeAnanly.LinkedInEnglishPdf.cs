/*
 * Extracts the fields of one résumé into the partial class's fields, reading both the markup
 * (sourceHtml) and its plain-text form (getTxt), and handles LinkedIn profile markup in detail. It
 * first records where a long list of Chinese and English labels occur in getTxt; most single
 * values are then read as the text between a label and the nearest later recorded label. Work
 * history is cut out of sourceHtml by cascades of start and end markers, split into entries and
 * parsed into TWork objects collected in alWork, and the education markup is passed to
 * GetEducationalExperienceForLinkedinEnglish. Name, address, age, phone, targets and the current
 * company each try a chain of sources in a fixed order and stop at the first non-empty result.
 * Most steps sit inside catch blocks that ignore errors.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Returns true once every step has run and false when an exception reaches the outer
        /// catch. The parsed values are not returned; they are written to the class's fields, among
        /// them alWork, PPX1, PPYDM, PA0206, PF1 to PF4, WorkBegin1, WorkEnd1 and the P-prefixed
        /// person fields. fromFlag only matters in the final block, for the values 4 and 2. Whether
        /// strFileName is blank chooses between two ways of reading phone numbers, and
        /// blAnanlyProject switches email and phone extraction on.
        /// </summary>
        public bool FlagFoxmailInfoForLinkedInNewForEnglishPDF(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName, bool blAnanlyProject)
        {
            // Set to true only by the last statement inside the try. A failure that no inner
            // handler catches therefore leaves it false, and any fields assigned before the
            // failure keep what was written to them.
            bool blRet = false;
            try
            {
                // c supplies the searches and fallback extractors used throughout, chiefly
                // GetMatchIndex; a negative result from it is treated as not found everywhere
                // below. p's parsehtml methods produce the text forms of markup pieces. Many
                // checks test for a position greater than 0 rather than 0 or more, so a label at
                // the very first character is handled as if it were absent.
                GetBaseInfo c = new GetBaseInfo();
                ClearHtml p = new ClearHtml();
                // Each \r\n pair in the markup becomes §, so later searches can match whole lines
                // such as §Experience§, §Education§ and §Activity§, or the start of a line such as
                // §January. Only full pairs are replaced and a lone \n stays. The regex dot does
                // not match \n, so a .+ in the patterns below cannot run across such a break.
                sourceHtml = sourceHtml.Replace("\r\n", "§");
                string strSqlInsert = "";
                string strJiben = "基本信息";
                string strYixiang = "求职意向";
                int nJiben = c.GetMatchIndex(strJiben, getTxt);
                if (nJiben < 0)
                {
                    nJiben = c.GetMatchIndex("个人信息", getTxt);
                }
                // alist pairs each label with its position in getTxt. To read the value after a
                // label, the code scans alist for the smallest Index greater than that label's
                // own, starting from a sentinel of 1000000, and takes the text from the end of the
                // label up to that position. Example: 姓名 at 10 and the nearest later label at 16
                // give the four characters at 12 to 15. If no later label exists the sentinel
                // stays, and the length check that guards each read skips it unless the text is
                // about a million characters long.
                ArrayList alist = new ArrayList();
                // Several labels are substrings of others: 地址 in 家庭地址, 电话 in 家庭电话, 户口 in 户口所在地, 专业
                // in 学历以及专业, and 公司： in 所在公司： and ]公司：. A shorter label can therefore be found
                // inside a longer one and would end that label's value at once. This is why
                // several reads below refuse one of these shorter labels as a boundary.
                string strName = "姓名";
                string strSex = "性别";
                string strJuzhu = "居住地";
                string strGongzuo = "工作年限";
                string strHukou = "户口";
                string strNianxin = "目前年薪";
                string strDizhi = "地址";
                string strYoubian = "邮编";
                string strJiatinTel = "家庭电话";
                string strTel = "移动电话";
                string strPersonPage = "个人主页";
                string strCompanyTel = "公司电话";
                string strChuanhuji = "传呼机";
                string strzhengjianleixing = "证件类型";
                string strzhengjianhao = "证件号";
                string strbiyexuexiao = "毕业学校";
                string strxueli = "学历";
                string strLianxidianhua = "联系电话";
                string strAge = "年龄";
                string strType = "工作类型";
                string strJiaoyu = "教育程度";
                string strYiXiangZhiwei = "期望职位";
                string strYiXiangWork = "期望薪资";
                string strYiXiangDiDian = "期望工作地点";
                string strYixiangHangye = "期望行业";
                string strZhiYesc = "职业专长";
                string strEmail = "电子邮箱";
                string strDianshuZhushou = "电话";
                string strQiuzhi = "求职意向";
                string strdaogangtime = "到岗所需时间";
                string strBirthDay = "出生日期";
                string strJuZhuAddress = "现住址";
                string strZhuangye = "专业";
                string strBirth = "出生年月";
                string strBirthNew = "出身年月";
                string strGongZuojinyan = "工作经验";
                string strZhuangyeAndxueli = "学历以及专业";
                string strEmailNew = "E-mail";
                string strYuanji = "原籍";
                string strZhzhiminmianmao = "政治面貌";
                string strMinzu = "民族";
                string strbiyeyuanxiao = "毕业院校";
                string strZPY = "自我评价";
                string strJiaoyuBegin = "教育背景";
                string strJiaoyujingli = "教育经历";
                string strXiangmujingyan = "项目经验";
                string strYuyanProject = "语言能力";
                string strShouji_jingying = "手机";
                string strEmail_Linked = "Email";
                string strJineng_linkedIn = "IT技能";
                string strEmail_ZhilianA = "电子邮件";
                string strTechAll = "特长技能";
                string strNative = "籍贯";
                string strHangYe = "希望行业";
                string strTargetAddress = "目标地点";
                string strWorkingYear = "期望工资";
                string strWorkingTarget = "目标职能";
                string strWorkingWage = "期望薪金";
                string strEnglish = "英语水平";
                string strSkill = "技术特长";
                string strWorkInfo = "工作经历";
                string strAddress1 = "出生地";
                string strCallPhone = "宿舍电话";
                string strJuWuAdd = "户口所在地";
                string strWorkAdd = "期望工作地区";
                string strCompany1 = "目前单位";
                string strAppraise = "个人评价";
                string strTrainInfo = "培训经历";
                string strProjectInfo = "项目经历";
                string strCasualty = "国籍";
                string strQQ = "QQ";
                string strWorkIntention = "期望从事职业";
                string strEducationTraining = "教育培训";
                string strLanguage = "语言水平";
                string strGoOn = "目前状况";
                string strEnableTime = "到岗时间";
                string strMarriage = "婚姻状况";
                string strWantWage = "期望年薪";
                string strHomeAdress = "家庭地址";
                string strAddInfo = "附加信息";
                string strIndustry = "期望从事行业";
                string strWageHope = "期望月薪";
                string strSexHK = "性別";
                string strHeight = "身高";
                string strComSign = "公司性质";
                string strWorkTo = "工作性质";
                string strWageMon = "期望薪水";
                string stridentity = "身份证号";
                string strWageReq = "薪酬要求";
                string strZhiYeInDefine = "目前从事工作情况";
                string strWorkPersonal = "工作简历";
                string strWorkEngin = "个人技能及特长";
                string strStudyPersonal = "学习简历";
                string strYuWaiSp = "外语及水平";
                string strNowIs = "目前从事岗位";
                string strNowAddress = "户籍所在地";
                string strPersonTime = "从事现岗位时间";
                // From here on many labels carry a trailing full-width colon and so only match
                // that form. The bare labels above match with or without a colon, which is why
                // values read after them have both ： and : stripped.
                string strCompanrNameCH = "公司名称：";
                string strMyStation = "所任职位：";
                string strWageNow = "目前薪金：";
                string strOccupation = "职业发展意向：";
                string strWantRegin = "期望地点：";
                string strMonWage = "期望月薪：";
                string strCompanyAdd = "所在地：";
                string strBasePerSon = "个人信息";
                string strCompanySell = "所属行业";
                string strMyStationCH = "职位：";
                string strNowZw = "目前岗位：";
                string strNowWage = "目前薪资：";
                string strCompanyEnglish = "公司：";
                string strCompany = "行业：";
                string strCompanyEnglish1 = "]公司：";
                string strCompanyNow3 = "所在公司：";
                string strWorkTitleOne = "工作描叙：";
                string strWorkTitle = "工作职位：";
                string strLastWork = "最近工作";
                string strTuijianTitle = "推荐职位：";
                // These two English labels match only exactly as written, with no spaces between
                // the words. CurrentWorkingPlace ends in an ASCII colon and DateofBirth in a
                // full-width one.
                string strNowWork = "CurrentWorkingPlace:";
                string strGirthday = "DateofBirth：";
                string strChineseName = "中文名：";
                string strSchool = "学校：";
                string strCompanyLinkedIn = "汇报对象";
                string strXueli = "教育培训";
                string strOtherSkill = "其它技能";

                // This is the position of the first date range in getTxt, such as 2015年3月-2018年6月
                // or 2015.03-2018.06. The pattern is a year starting with 1 or 2, an optional 年,
                // dot, slash or hyphen, an optional full-width ．, up to two month digits and an
                // optional 月. Then come one to three of - ～ 至 — ~ －, followed by a second date of
                // the same shape. The result limits the 工作经历 search further down.
                int strGongZuojinyan11 = c.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                // Every label below is recorded in this order, whether or not it was found. An
                // absent label carries a negative index and so never ends another value; a found
                // one ends whatever value precedes it.
                int NameIndex = c.GetMatchIndex(strName, getTxt);
                alist.Add(new FlagItem(NameIndex, strName));
                int SexIndex = c.GetMatchIndex(strSex, getTxt);
                alist.Add(new FlagItem(SexIndex, strSex));
                int juzhuIndex = c.GetMatchIndex(strJuzhu, getTxt);
                alist.Add(new FlagItem(juzhuIndex, strJuzhu));
                int gongzuoIndex = c.GetMatchIndex(strGongzuo, getTxt);
                alist.Add(new FlagItem(gongzuoIndex, strGongzuo));
                int hukouIndex = c.GetMatchIndex(strHukou, getTxt);
                alist.Add(new FlagItem(hukouIndex, strHukou));
                int nianxinIndex = c.GetMatchIndex(strNianxin, getTxt);
                alist.Add(new FlagItem(nianxinIndex, strNianxin));
                int addressIndex = c.GetMatchIndex(strDizhi, getTxt);
                alist.Add(new FlagItem(addressIndex, strDizhi));
                int youbianIndex = c.GetMatchIndex(strYoubian, getTxt);
                alist.Add(new FlagItem(youbianIndex, strYoubian));
                int telIndex = c.GetMatchIndex(strTel, getTxt);
                alist.Add(new FlagItem(telIndex, strTel));
                int jiatinTelIndex = c.GetMatchIndex(strJiatinTel, getTxt);
                alist.Add(new FlagItem(jiatinTelIndex, strJiatinTel));
                int personPageIndex = c.GetMatchIndex(strPersonPage, getTxt);
                alist.Add(new FlagItem(personPageIndex, strPersonPage));
                int companyTelIndex = c.GetMatchIndex(strCompanyTel, getTxt);
                alist.Add(new FlagItem(companyTelIndex, strCompanyTel));
                int chuanhuIndex = c.GetMatchIndex(strChuanhuji, getTxt);
                alist.Add(new FlagItem(chuanhuIndex, strChuanhuji));
                int zhengjianleixingIndex = c.GetMatchIndex(strzhengjianleixing, getTxt);
                alist.Add(new FlagItem(zhengjianleixingIndex, strzhengjianleixing));
                int zhengjianhaoIndex = c.GetMatchIndex(strzhengjianhao, getTxt);
                alist.Add(new FlagItem(zhengjianhaoIndex, strzhengjianhao));
                int biyexuexiaoIndex = c.GetMatchIndex(strbiyexuexiao, getTxt);
                alist.Add(new FlagItem(biyexuexiaoIndex, strbiyexuexiao));
                int xueliIndex = c.GetMatchIndex(strxueli, getTxt);
                alist.Add(new FlagItem(xueliIndex, strxueli));
                int lianxiTelIndex = c.GetMatchIndex(strLianxidianhua, getTxt);
                alist.Add(new FlagItem(lianxiTelIndex, strLianxidianhua));
                int ageIndex = c.GetMatchIndex(strAge, getTxt);
                alist.Add(new FlagItem(ageIndex, strAge));
                int workTypeIndex = c.GetMatchIndex(strType, getTxt);
                alist.Add(new FlagItem(workTypeIndex, strType));
                int jiaoyuIndex = c.GetMatchIndex(strJiaoyu, getTxt);
                alist.Add(new FlagItem(jiaoyuIndex, strJiaoyu));
                int YiXiangZhiwei = c.GetMatchIndex(strYiXiangZhiwei, getTxt);
                alist.Add(new FlagItem(YiXiangZhiwei, strYiXiangZhiwei));
                int YiXiangworkIndex = c.GetMatchIndex(strYiXiangWork, getTxt);
                alist.Add(new FlagItem(YiXiangworkIndex, strYiXiangWork));
                int YiXiangDiDianIndex = c.GetMatchIndex(strYiXiangDiDian, getTxt);
                alist.Add(new FlagItem(YiXiangDiDianIndex, strYiXiangDiDian));
                int YixiangHangyeIndex = c.GetMatchIndex(strYixiangHangye, getTxt);
                alist.Add(new FlagItem(YixiangHangyeIndex, strYixiangHangye));
                int ZhiYeScIndex = c.GetMatchIndex(strZhiYesc, getTxt);
                alist.Add(new FlagItem(ZhiYeScIndex, strZhiYesc));
                int EmailIndex = c.GetMatchIndex(strEmail, getTxt);
                alist.Add(new FlagItem(EmailIndex, strEmail));
                int dianshuzhushouIndex = c.GetMatchIndex(strDianshuZhushou, getTxt);
                alist.Add(new FlagItem(dianshuzhushouIndex, strDianshuZhushou));
                int yixiangIndex = c.GetMatchIndex(strQiuzhi, getTxt);
                alist.Add(new FlagItem(yixiangIndex, strQiuzhi));
                int daogangtimeIndex = c.GetMatchIndex(strdaogangtime, getTxt);
                alist.Add(new FlagItem(daogangtimeIndex, strdaogangtime));
                int birthDayIndex = c.GetMatchIndex(strBirthDay, getTxt);
                alist.Add(new FlagItem(birthDayIndex, strBirthDay));
                int juzhuAddressIndex = c.GetMatchIndex(strJuZhuAddress, getTxt);
                alist.Add(new FlagItem(juzhuAddressIndex, strJuZhuAddress));
                int zhuanyeIndex = c.GetMatchIndex(strZhuangye, getTxt);
                alist.Add(new FlagItem(zhuanyeIndex, strZhuangye));
                int BirthIndex = c.GetMatchIndex(strBirth, getTxt);
                alist.Add(new FlagItem(BirthIndex, strBirth));
                int BirthNewIndex = c.GetMatchIndex(strBirthNew, getTxt);
                alist.Add(new FlagItem(BirthNewIndex, strBirthNew));
                // Unlike the other labels, 工作经验 is located with LastIndexOf. When the words appear
                // several times, the final occurrence is the one that starts the work-years and
                // work-text reads and that ends other values.
                int gongzuojingyanIndex = getTxt.LastIndexOf(strGongZuojinyan);
                alist.Add(new FlagItem(gongzuojingyanIndex, strGongZuojinyan));
                int zhuanyeandxueliIndex = c.GetMatchIndex(strZhuangyeAndxueli, getTxt);
                alist.Add(new FlagItem(zhuanyeandxueliIndex, strZhuangyeAndxueli));
                int emailIndex = c.GetMatchIndex(strEmailNew, getTxt);
                alist.Add(new FlagItem(emailIndex, strEmailNew));
                int YuanjiIndex = c.GetMatchIndex(strYuanji, getTxt);
                alist.Add(new FlagItem(YuanjiIndex, strYuanji));
                int ZhengzhiIndex = c.GetMatchIndex(strZhzhiminmianmao, getTxt);
                alist.Add(new FlagItem(ZhengzhiIndex, strZhzhiminmianmao));
                int MinzuIndex = c.GetMatchIndex(strMinzu, getTxt);
                alist.Add(new FlagItem(MinzuIndex, strMinzu));
                int BiyeIndex = c.GetMatchIndex(strbiyeyuanxiao, getTxt);
                alist.Add(new FlagItem(BiyeIndex, strbiyeyuanxiao));
                int zipingIndex = c.GetMatchIndex(strZPY, getTxt);
                alist.Add(new FlagItem(zipingIndex, strZPY));
                int jiaoyubeijingIndex = c.GetMatchIndex(strJiaoyuBegin, getTxt);
                alist.Add(new FlagItem(jiaoyubeijingIndex, strJiaoyuBegin));
                int jiaoyujingliIndex = c.GetMatchIndex(strJiaoyujingli, getTxt);
                alist.Add(new FlagItem(jiaoyujingliIndex, strJiaoyujingli));
                int xiangmujingyanIndex = c.GetMatchIndex(strXiangmujingyan, getTxt);
                alist.Add(new FlagItem(xiangmujingyanIndex, strXiangmujingyan));
                int yuyanIndex = c.GetMatchIndex(strYuyanProject, getTxt);
                alist.Add(new FlagItem(yuyanIndex, strYuyanProject));
                int shoujiIndex = c.GetMatchIndex(strShouji_jingying, getTxt);
                alist.Add(new FlagItem(shoujiIndex, strShouji_jingying));
                // The whole text is lower-cased before this search, so Email, EMAIL and email all
                // count; the label is stored as Email. The IT技能 search below is lower-cased the
                // same way, so it also matches it技能.
                int emailIndex1 = getTxt.ToLower().IndexOf("email");
                alist.Add(new FlagItem(emailIndex1, strEmail_Linked));
                //IT技能
                int strTechIndex = getTxt.ToLower().IndexOf("it技能");
                alist.Add(new FlagItem(strTechIndex, strJineng_linkedIn));
                //电子邮件
                int emailZhilianAIndex = c.GetMatchIndex(strEmail_ZhilianA, getTxt);
                alist.Add(new FlagItem(emailZhilianAIndex, strEmail_ZhilianA));
                //特长技能 
                int techAll = c.GetMatchIndex(strTechAll, getTxt);
                alist.Add(new FlagItem(techAll, strTechAll));
                //籍贯
                int Nativeindex = c.GetMatchIndex(strNative, getTxt);
                alist.Add(new FlagItem(Nativeindex, strNative));
                //希望行业
                int HangYeIndex = c.GetMatchIndex(strHangYe, getTxt);
                alist.Add(new FlagItem(HangYeIndex, strHangYe));
                //目标地点
                int TargetAddNess = c.GetMatchIndex(strTargetAddress, getTxt);
                alist.Add(new FlagItem(TargetAddNess, strTargetAddress));
                //期望工资
                int WorkWageSet = c.GetMatchIndex(strWorkingYear, getTxt);
                alist.Add(new FlagItem(WorkWageSet, strWorkingYear));
                //目标职能
                int WorkTargetIndex = c.GetMatchIndex(strWorkingTarget, getTxt);
                alist.Add(new FlagItem(WorkTargetIndex, strWorkingTarget));
                //期望薪金
                int WorkWeigIndex = c.GetMatchIndex(strWorkingWage, getTxt);
                alist.Add(new FlagItem(WorkWeigIndex, strWorkingWage));
                //英语水平
                int EnglishIndex = c.GetMatchIndex(strEnglish, getTxt);
                alist.Add(new FlagItem(EnglishIndex, strEnglish));
                //技术特长
                int SkillIndex = c.GetMatchIndex(strSkill, getTxt);
                alist.Add(new FlagItem(SkillIndex, strSkill));
                //工作经历
                int WorkInfo2 = -1;
                // 工作经历 is taken as its last occurrence before the first date range, which is the
                // heading nearest the dated entries. If there is no date range, or the words do
                // not occur before it, the first occurrence anywhere is used. Example: the words
                // at 40 and at 300 with the first range at 320 give 300.
                if (strGongZuojinyan11 > 0)
                {
                    WorkInfo2 = getTxt.Substring(0, strGongZuojinyan11).LastIndexOf(strWorkInfo);
                }
                if (WorkInfo2 == -1)
                {
                    WorkInfo2 = c.GetMatchIndex(strWorkInfo, getTxt);
                }
                alist.Add(new FlagItem(WorkInfo2, strWorkInfo));
                //出生地
                int CasAddIndex = c.GetMatchIndex(strAddress1, getTxt);
                alist.Add(new FlagItem(CasAddIndex, strAddress1));
                //宿舍电话
                int CasTelIndex = c.GetMatchIndex(strCallPhone, getTxt);
                alist.Add(new FlagItem(CasTelIndex, strCallPhone));
                //户口所在地
                int HomeIndex = c.GetMatchIndex(strJuWuAdd, getTxt);
                alist.Add(new FlagItem(HomeIndex, strJuWuAdd));
                //期望工作地区
                int WorkAddIndex = c.GetMatchIndex(strWorkAdd, getTxt);
                alist.Add(new FlagItem(WorkAddIndex, strWorkAdd));
                //目前单位 
                int Company1Indx = c.GetMatchIndex(strCompany1, getTxt);
                alist.Add(new FlagItem(Company1Indx, strCompany1));
                //个人评价
                int AppIndex = c.GetMatchIndex(strAppraise, getTxt);
                alist.Add(new FlagItem(AppIndex, strAppraise));
                //培训经历
                int TrainIndex = c.GetMatchIndex(strTrainInfo, getTxt);
                alist.Add(new FlagItem(TrainIndex, strTrainInfo));
                //项目经历
                int ProjectIndex = c.GetMatchIndex(strProjectInfo, getTxt);
                alist.Add(new FlagItem(ProjectIndex, strProjectInfo));
                //国籍 
                int CasaltyIndex = c.GetMatchIndex(strCasualty, getTxt);
                alist.Add(new FlagItem(CasaltyIndex, strCasualty));
                //QQ 
                int QQIndex = c.GetMatchIndex(strQQ, getTxt);
                alist.Add(new FlagItem(QQIndex, strQQ));
                //期望从事职业
                int WorkIntenIndex = c.GetMatchIndex(strWorkIntention, getTxt);
                alist.Add(new FlagItem(WorkIntenIndex, strWorkIntention));
                //教育培训
                int EducatinIndex = c.GetMatchIndex(strEducationTraining, getTxt);
                alist.Add(new FlagItem(EducatinIndex, strEducationTraining));
                //语言水平
                int LanguageIndex = c.GetMatchIndex(strLanguage, getTxt);
                alist.Add(new FlagItem(LanguageIndex, strLanguage));
                //目前状况
                int GoOnIndex = c.GetMatchIndex(strGoOn, getTxt);
                alist.Add(new FlagItem(GoOnIndex, strGoOn));
                //到岗时间 
                int EnableIndex = c.GetMatchIndex(strEnableTime, getTxt);
                alist.Add(new FlagItem(EnableIndex, strEnableTime));
                //婚姻状况 
                int MarrageIndex = c.GetMatchIndex(strMarriage, getTxt);
                alist.Add(new FlagItem(MarrageIndex, strMarriage));
                //期望年薪 
                int WantWageIndex = c.GetMatchIndex(strWantWage, getTxt);
                alist.Add(new FlagItem(WantWageIndex, strWantWage));
                //家庭地址
                int HomeAdressIndex = c.GetMatchIndex(strHomeAdress, getTxt);
                alist.Add(new FlagItem(HomeAdressIndex, strHomeAdress));
                //附加信息
                int AddInfoIndex = c.GetMatchIndex(strAddInfo, getTxt);
                alist.Add(new FlagItem(AddInfoIndex, strAddInfo));
                //期望从事行业
                int IndustryIndex = c.GetMatchIndex(strIndustry, getTxt);
                alist.Add(new FlagItem(IndustryIndex, strIndustry));
                //期望月薪
                int WageHopeIndex = c.GetMatchIndex(strWageHope, getTxt);
                alist.Add(new FlagItem(WageHopeIndex, strWageHope));
                //性別
                int SexHKIndex = c.GetMatchIndex(strSexHK, getTxt);
                alist.Add(new FlagItem(SexHKIndex, strSexHK));
                //身高
                int HeightIndex = c.GetMatchIndex(strHeight, getTxt);
                alist.Add(new FlagItem(HeightIndex, strHeight));
                //公司性质 
                int ComSignIndex = c.GetMatchIndex(strComSign, getTxt);
                alist.Add(new FlagItem(ComSignIndex, strComSign));
                //工作性质
                int WorkToIndex = c.GetMatchIndex(strWorkTo, getTxt);
                alist.Add(new FlagItem(WorkToIndex, strWorkTo));
                //期望薪水
                int WeigMonIndex = c.GetMatchIndex(strWageMon, getTxt);
                alist.Add(new FlagItem(WeigMonIndex, strWageMon));
                //身份证号
                int IdentityIndex = c.GetMatchIndex(stridentity, getTxt);
                alist.Add(new FlagItem(IdentityIndex, stridentity));
                //薪酬要求
                int WageReqIndex = c.GetMatchIndex(strWageReq, getTxt);
                alist.Add(new FlagItem(WageReqIndex, strWageReq));
                //目前从事工作情况
                int ZhiYeInIndex = c.GetMatchIndex(strZhiYeInDefine, getTxt);
                alist.Add(new FlagItem(ZhiYeInIndex, strZhiYeInDefine));
                //工作简历
                int WorkPersonIndex = c.GetMatchIndex(strWorkPersonal, getTxt);
                alist.Add(new FlagItem(WorkPersonIndex, strWorkPersonal));
                //个人技能及特长 
                int WorkEnginIndex = c.GetMatchIndex(strWorkEngin, getTxt);
                alist.Add(new FlagItem(WorkEnginIndex, strWorkEngin));
                //学习简历
                int StudyPersonIndex = c.GetMatchIndex(strStudyPersonal, getTxt);
                alist.Add(new FlagItem(StudyPersonIndex, strStudyPersonal));
                //外语水平
                int YuwaiSpIndex = c.GetMatchIndex(strYuWaiSp, getTxt);
                alist.Add(new FlagItem(YuwaiSpIndex, strYuWaiSp));
                //目前岗位
                int strNowIsIndex = c.GetMatchIndex(strNowIs, getTxt);
                alist.Add(new FlagItem(strNowIsIndex, strNowIs));
                //户籍所在地
                int strNowAddressIndex = c.GetMatchIndex(strNowAddress, getTxt);
                alist.Add(new FlagItem(strNowAddressIndex, strNowAddress));
                //从事岗位时间
                int strPersonTImeIndex = c.GetMatchIndex(strPersonTime, getTxt);
                alist.Add(new FlagItem(strPersonTImeIndex, strPersonTime));
                //公司名称
                int strCompanyIndex = c.GetMatchIndex(strCompanrNameCH, getTxt);
                alist.Add(new FlagItem(strCompanyIndex, strCompanrNameCH));
                //所任职位
                int strStationIndex = c.GetMatchIndex(strMyStation, getTxt);
                alist.Add(new FlagItem(strStationIndex, strMyStation));
                //目前薪金
                int strWageNowIndex = c.GetMatchIndex(strWageNow, getTxt);
                alist.Add(new FlagItem(strWageNowIndex, strWageNow));
                //职业发展意
                int strzhiyefazhanIndex = c.GetMatchIndex(strOccupation, getTxt);
                alist.Add(new FlagItem(strzhiyefazhanIndex, strOccupation));
                //期望地点
                int strWantAddIndex = c.GetMatchIndex(strWantRegin, getTxt);
                alist.Add(new FlagItem(strWantAddIndex, strWantRegin));
                //期望月薪
                int strMonWageIndex = c.GetMatchIndex(strMonWage, getTxt);
                alist.Add(new FlagItem(strMonWageIndex, strMonWage));
                //所在地
                int strCompanyAddIndex = c.GetMatchIndex(strCompanyAdd, getTxt);
                alist.Add(new FlagItem(strCompanyAddIndex, strCompanyAdd));
                //个人信息
                int strBasePersonIndex = c.GetMatchIndex(strBasePerSon, getTxt);
                alist.Add(new FlagItem(strBasePersonIndex, strBasePerSon));
                //所属行业
                int strCompanySellIndex = c.GetMatchIndex(strCompanySell, getTxt);
                alist.Add(new FlagItem(strCompanySellIndex, strCompanySell));
                //目前岗位
                int strNowZwIndex = c.GetMatchIndex(strNowZw, getTxt);
                alist.Add(new FlagItem(strNowZwIndex, strNowZw));
                //目前薪资
                int strNowWageIndex = c.GetMatchIndex(strNowWage, getTxt);
                alist.Add(new FlagItem(strNowWageIndex, strNowWage));
                //公司
                int strCompanyIndexEnglish = c.GetMatchIndex(strCompanyEnglish, getTxt);
                alist.Add(new FlagItem(strCompanyIndexEnglish, strCompanyEnglish));
                //职位
                int strMyStationCHIndex = 0;
                // 职位： is looked for first in the text that begins at 公司：, so the title next to the
                // company line is preferred. A hit there is turned back into a getTxt position by
                // adding the tail's start: 公司： at 200 and 职位： 15 characters into the tail give
                // 215. The FlagItem is added here even when the tail search fails.
                if (strCompanyIndexEnglish > 0 && strCompanyIndexEnglish < getTxt.Length)
                {
                    strMyStationCHIndex = c.GetMatchIndex(strMyStationCH, getTxt.Substring(strCompanyIndexEnglish, getTxt.Length - strCompanyIndexEnglish));
                    if (strMyStationCHIndex > 0)
                    {
                        strMyStationCHIndex += strCompanyIndexEnglish;
                    }
                    alist.Add(new FlagItem(strMyStationCHIndex, strMyStationCH));
                }
                // If 公司： is absent, or the tail search gave 0 or less, the first 职位： in the whole
                // text is used. Another FlagItem for the same label is then appended.
                if (strMyStationCHIndex <= 0)
                {
                    strMyStationCHIndex = c.GetMatchIndex(strMyStationCH, getTxt);
                    alist.Add(new FlagItem(strMyStationCHIndex, strMyStationCH));
                }
                //行业
                int strCompanyIndexInDustry = c.GetMatchIndex(strCompany, getTxt);
                alist.Add(new FlagItem(strCompanyIndexInDustry, strCompany));
                //]公司：
                int strCompanyIndexEnglish1 = c.GetMatchIndex(strCompanyEnglish1, getTxt);
                alist.Add(new FlagItem(strCompanyIndexEnglish1, strCompanyEnglish1));
                //所在公司
                int strCompanyIndexNow3 = c.GetMatchIndex(strCompanyNow3, getTxt);
                alist.Add(new FlagItem(strCompanyIndexNow3, strCompanyNow3));
                //工作描叙
                int strWorkTitleOneIndex = c.GetMatchIndex(strWorkTitleOne, getTxt);
                alist.Add(new FlagItem(strWorkTitleOneIndex, strWorkTitleOne));

                //工作职位
                int strWorkTitleIndex = c.GetMatchIndex(strWorkTitle, getTxt);
                alist.Add(new FlagItem(strWorkTitleIndex, strWorkTitle));
                //最近工作
                int strlastWorkIndex = c.GetMatchIndex(strLastWork, getTxt);
                alist.Add(new FlagItem(strlastWorkIndex, strLastWork));
                //推荐职位
                int strTuijianTitleIndex = c.GetMatchIndex(strTuijianTitle, getTxt);
                alist.Add(new FlagItem(strTuijianTitleIndex, strTuijianTitle));
                //CurrentWorkingPlace:
                int strNowWorkIndex = c.GetMatchIndex(strNowWork, getTxt);
                alist.Add(new FlagItem(strNowWorkIndex, strNowWork));
                //DateofBirth：
                int strGirthdayIndex = c.GetMatchIndex(strGirthday, getTxt);
                alist.Add(new FlagItem(strGirthdayIndex, strGirthday));
                //中文名
                int strChineseNameIndex = c.GetMatchIndex(strChineseName, getTxt);
                alist.Add(new FlagItem(strChineseNameIndex, strChineseName));
                //学校
                int strSchoolIndex = c.GetMatchIndex(strSchool, getTxt);
                alist.Add(new FlagItem(strSchoolIndex, strSchool));
                //汇报对象
                int strCompanyLinkedInIndex = c.GetMatchIndex(strCompanyLinkedIn, getTxt);
                alist.Add(new FlagItem(strCompanyLinkedInIndex, strCompanyLinkedIn));
                //教育培训
                int strXueliIndex = c.GetMatchIndex(strXueli, getTxt);
                alist.Add(new FlagItem(strXueliIndex, strXueli));
                //其它技能
                int strOtherSkillIndex = c.GetMatchIndex(strOtherSkill, getTxt);
                alist.Add(new FlagItem(strOtherSkillIndex, strOtherSkill));

                string strMen = "男";
                string strW = "女";
                // These are the positions of the first 男 and the first 女 anywhere in getTxt. The
                // comparison below decides the gender by which of the two single characters
                // appears earlier.
                int strMenIndex = c.GetMatchIndex(strMen, getTxt);
                int strWIndex = c.GetMatchIndex(strW, getTxt);
                string strSexVal = "";
                // Only an index above 0 counts, so a 男 or 女 in the very first character is
                // ignored. Whichever of 男 and 女 comes first wins. 先生 and 小姐 are used
                // only when neither character appears.
                if (strMenIndex > 0 && (strWIndex <= 0 || strMenIndex < strWIndex))
                {
                    strSexVal = strMen;
                    // SexIndex is moved back by the label length of two characters, so 男 at 52
                    // gives 50.
                    SexIndex = strMenIndex - strSex.Length;
                }
                else if (strWIndex > 0)
                {
                    strSexVal = strW;
                    SexIndex = strWIndex - strSex.Length;
                }
                else if (c.GetMatchIndex("先生", getTxt) > 0)
                {
                    strSexVal = "男";
                }
                else if (c.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strSexVal = "女";
                }
                // One Regex, Match and GroupCollection slot is reused by every pattern test below.
                // Groups[0] is the whole match. When nothing matches, its Value is the empty
                // string and its Index is 0, which is why the tests compare Value with "" rather
                // than checking Index.
                Regex rJobNew = null;
                Match mJobNew = null;
                GroupCollection gcJobNew = null;

                p.parsehtmlEnglish1(sourceHtml);
                // strWorkSource becomes the work-history slice of sourceHtml and is consumed entry
                // by entry; strWorkSourceNew keeps the whole slice for the company fallback near
                // the end. strSourceWork is where the slice starts, strSourceEndWork the project
                // heading, strSourceWorkInfo the education heading and strSourceWork1 the earliest
                // trailing LinkedIn section. A value of -1 means not found.
                string strWorkSource = "";
                string strWorkSourceNew = "";
                int strSourceWork = -1;
                int strSourceEndWork = -1;
                int strSourceWorkInfo = -1;
                int strSourceWork1 = -1;
                // Any exception while locating or splitting the work history lands here and is
                // ignored, so the method still goes on to the name, contact and target fields.
                // Entries already added to alWork stay.
                try
                {
                    // rew is how many characters the slice skips after strSourceWork. It is 4 by
                    // default, which is the length of 工作经历 or 工作经验, and 12 for §Experience§. It is
                    // 0 when the start is a date. The value 9999 is a flag meaning that the raw
                    // markup is kept from the start on and the text clean-up below is skipped.
                    int rew = 4;
                    strSourceWork = -1;
                    // The first choice is the LinkedIn job-title heading class. If it matches, its
                    // position starts the slice and rew 9999 keeps the markup. The dot cannot
                    // match \n, but the former \r\n breaks are now §, so the greedy .+ can run on
                    // to the last </h3> reachable before a lone \n.
                    rJobNew = new Regex("class\\=\"Sans\\-17px\\-black\\-85\\%\\-semibold\"\\>.+\\<\\/h3\\>");
                    mJobNew = rJobNew.Match(sourceHtml);
                    gcJobNew = mJobNew.Groups;
                    if (gcJobNew[0].Value != "")
                    {
                        rew = 9999;
                        strSourceWork = gcJobNew[0].Index;
                    }
                    if (strSourceWork < 0)
                    {
                        // §Experience§ is the heading standing alone on its line. rew 12 is
                        // exactly its length (§, ten letters, §), so the slice begins just after
                        // it. rew only changes when the hit is past position 0.
                        strSourceWork = sourceHtml.IndexOf("§Experience§");
                        if (strSourceWork > 0) rew = 12;
                    }
                    if (strSourceWork < 0)
                    {
                        // When the visually-hidden Experience span is present, alt="" is appended
                        // after every ghost-company placeholder div. Entries without a company
                        // logo then also carry an alt= marker, which the entry splitter below cuts
                        // on. The replacement rewrites sourceHtml itself, so the later education,
                        // name and location searches see the altered markup too.
                        strSourceWork = sourceHtml.IndexOf("<span class=\"visually-hidden\"><!---->Experience<!----></span>");
                        if (strSourceWork > 0)
                        {
                            rew = 9999;
                            sourceHtml = sourceHtml.Replace("<div class=\"EntityPhoto-square-3-ghost-company ivm-view-attr__ghost-entity  \">", "<div class=\"EntityPhoto-square-3-ghost-company ivm-view-attr__ghost-entity  \">alt=\"\"");
                        }
                    }
                    if (strSourceWork < 0)
                    {
                        // This tries the Chinese heading followed directly by a year, such as
                        // 工作经历2015, and then the bilingual heading 工作经验WorkingExperience. The
                        // inner retry tests < 1, so a hit at position 0 is also searched again.
                        strSourceWork = c.GetMatchIndex("工作经历[0-9]{4}", sourceHtml);
                        if (strSourceWork < 1)
                        {
                            strSourceWork = c.GetMatchIndex("工作经验WorkingExperience", sourceHtml);
                        }
                    }
                    if (strSourceWork < 0)
                    {
                        // Next come 工作经历： followed by a year, and then 工作经历 followed by any text
                        // and a later year. GetMatchIndex is used with these as patterns, and only
                        // the start of the match is kept.
                        strSourceWork = c.GetMatchIndex("工作经历：[0-9]{4}", sourceHtml);
                        if (strSourceWork < 1)
                        {
                            strSourceWork = c.GetMatchIndex("工作经历.+[0-9]{4}", sourceHtml);
                        }
                    }
                    if (strSourceWork < 0)
                    {
                        // The next heading form tried is 工作履历, with an optional ASCII or
                        // full-width colon, followed by a year.
                        strSourceWork = c.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", sourceHtml);
                    }
                    if (strSourceWork < 0)
                    {
                        // With no heading found, the start is the first open-ended date. The first
                        // pattern is four digits, an optional dot, one or two digits from 0 to 8,
                        // one or two hyphens and 至今; the second is the plain yyyy-至今 form. rew 0
                        // keeps the date in the slice, so the date begins the first entry.
                        strSourceWork = c.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", sourceHtml);
                        if (strSourceWork < 0)
                        {
                            strSourceWork = c.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", sourceHtml);
                        }
                        if (strSourceWork > 0)
                        {
                            rew = 0;
                        }
                    }

                    if (strSourceWork < 0)
                    {
                        // These are the last Chinese forms: 工作经历, or else 工作经验, followed somewhere
                        // by a year.
                        strSourceWork = c.GetMatchIndex("工作经历.+[0-9]{4}", sourceHtml);
                        if (strSourceWork < 1)
                        {
                            strSourceWork = c.GetMatchIndex("工作经验.+[0-9]{4}", sourceHtml);
                        }
                    }
                    if (strSourceWork < 0)
                    {
                        // The English fallbacks, in order, are the Experience section heading
                        // closed by </h2>, the profile-section card heading class, and finally the
                        // first Experience anywhere. All three leave rew at 4, so four characters
                        // after the match are skipped.
                        strSourceWork = sourceHtml.IndexOf("Experience</h2>");
                    }
                    if (strSourceWork < 0)
                    {
                        strSourceWork = sourceHtml.IndexOf("pv-profile-section__card-heading");
                    }
                    if (strSourceWork < 0)
                    {
                        strSourceWork = c.GetMatchIndex("Experience", sourceHtml);
                    }

                    // The project heading ends the work slice when it is usable. It is tried as
                    // 项目经验 followed by a year, then by ProjectExperience, then by any character, a
                    // hyphen and any character. After that come 项目经验时间： followed by a year and
                    // 项目经历： followed by a year.
                    strSourceEndWork = c.GetMatchIndex("项目经验[0-9]{4}", sourceHtml);
                    if (strSourceEndWork < 0)
                    {
                        strSourceEndWork = c.GetMatchIndex("项目经验ProjectExperience", sourceHtml);
                        if (strSourceEndWork < 0)
                        {
                            strSourceEndWork = c.GetMatchIndex("项目经验.-.", sourceHtml);
                        }
                        if (strSourceEndWork < 0)
                        {
                            strSourceEndWork = c.GetMatchIndex("项目经验时间：[0-9]{4}", sourceHtml);
                        }
                        if (strSourceEndWork < 0)
                        {
                            strSourceEndWork = c.GetMatchIndex("项目经历：[0-9]{4}", sourceHtml);
                        }
                    }
                    strSourceWorkInfo = -1;
                    // The education start is first the LinkedIn Education heading with its class,
                    // whose match position is kept. If that fails, §Education§ standing alone on a
                    // line is used.
                    rJobNew = new Regex("Sans\\-21px\\-black\\-85\\%\"\\>Education\\<\\/h2\\>");
                    mJobNew = rJobNew.Match(sourceHtml);
                    gcJobNew = mJobNew.Groups;
                    if (gcJobNew[0].Value != "")
                    {
                        strSourceWorkInfo = gcJobNew[0].Index;
                    }
                    if (strSourceWorkInfo < 0)
                    {
                        strSourceWorkInfo = sourceHtml.IndexOf("§Education§");
                    }
                    if (strSourceWorkInfo < 0)
                    {
                        // Next is 教育经历 with a year right after it; if that fails, 教育经历 anywhere is
                        // used.
                        strSourceWorkInfo = c.GetMatchIndex("教育经历[0-9]{4}", sourceHtml);
                        if (strSourceWorkInfo < 0)
                        {
                            strSourceWorkInfo = c.GetMatchIndex("教育经历", sourceHtml);
                        }
                    }
                    if (strSourceWorkInfo < 0)
                    {
                        // This branch is reached only if 教育经历 is nowhere in the markup. It tries
                        // 教育及培训 and 教育培训：, each followed by a year, and then the last 教育背景. After
                        // that come the LinkedIn <!---->Education<!----> span and finally the last
                        // plain Education.
                        strSourceWorkInfo = c.GetMatchIndex("教育经历：[0-9]{4}", sourceHtml);
                        if (strSourceWorkInfo < 0)
                        {
                            strSourceWorkInfo = c.GetMatchIndex("教育及培训[0-9]{4}", sourceHtml);
                        }
                        if (strSourceWorkInfo < 0)
                        {
                            strSourceWorkInfo = c.GetMatchIndex("教育培训：[0-9]{4}", sourceHtml);
                        }
                        if (strSourceWorkInfo < 0)
                        {
                            strSourceWorkInfo = sourceHtml.LastIndexOf("教育背景");
                        }
                        if (strSourceWorkInfo < 0)
                        {
                            strSourceWorkInfo = sourceHtml.IndexOf("<!---->Education<!---->");
                        }
                        if (strSourceWorkInfo < 0)
                        {
                            strSourceWorkInfo = sourceHtml.LastIndexOf("Education");
                        }
                    }
                    // strSourceWork1 ends up as the earliest of §Activity§ and whichever of the
                    // Skills, Languages, Recommendations and Licenses & certifications spans are
                    // present. Each step keeps the current value unless the new marker exists and
                    // comes earlier, and it takes the new marker when nothing has been found yet.
                    // Example: Activity at 9000, Skills at 7000, Languages absent and
                    // Recommendations at 8000 give 7000.
                    strSourceWork1 = sourceHtml.IndexOf("§Activity§");

                    int StrSkill1 = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Skills<!----></span>");
                    if (strSourceWork1 > 0 && StrSkill1 > 0 && StrSkill1 < strSourceWork1) strSourceWork1 = StrSkill1;
                    if (strSourceWork1 < 0) strSourceWork1 = StrSkill1;

                    int StrLanguage1 = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Languages<!----></span>");
                    if (strSourceWork1 > 0 && StrLanguage1 > 0 && StrLanguage1 < strSourceWork1) strSourceWork1 = StrLanguage1;
                    if (strSourceWork1 < 0) strSourceWork1 = StrLanguage1;

                    int StrRecommend1 = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Recommendations<!----></span>");
                    if (strSourceWork1 > 0 && StrRecommend1 > 0 && StrRecommend1 < strSourceWork1) strSourceWork1 = StrRecommend1;
                    if (strSourceWork1 < 0) strSourceWork1 = StrRecommend1;

                    int StrCertificates1 = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Licenses &amp; certifications<!----></span>");
                    if (strSourceWork1 > 0 && StrCertificates1 > 0 && StrCertificates1 < strSourceWork1) strSourceWork1 = StrCertificates1;
                    if (strSourceWork1 < 0) strSourceWork1 = StrCertificates1;

                    // End1 is the last-resort end marker. It is the first of these markers found
                    // in the listed order, which is not necessarily the earliest one in the text.
                    int End1 = sourceHtml.IndexOf("Licenses & Certifications");
                    if (End1 < 0) End1 = sourceHtml.IndexOf("Skills & Endorsements");
                    if (End1 < 0) End1 = c.GetMatchIndex("个人成就", sourceHtml);
                    if (End1 < 0) End1 = c.GetMatchIndex("查看联系人", sourceHtml);
                    if (End1 < 0) End1 = c.GetMatchIndex("联系方式及个人信息", sourceHtml);
                    if (End1 < 0) End1 = c.GetMatchIndex("Featured Skills & Endorsements", sourceHtml);

                    // The slice ends at the first usable marker in this order: project heading,
                    // education heading, earliest trailing LinkedIn section, End1. A marker is
                    // usable when it was found and lies more than 4 characters after the start.
                    // Example: start 100 with rew 12, no project heading and education at 2000
                    // give Substring(112, 1888), which covers characters 112 to 1999.
                    if (strSourceWork > 0 && strSourceEndWork > 0 && strSourceEndWork - strSourceWork - 4 > 0)
                    {
                        // In flag mode the heading markup itself stays at the front of the slice.
                        if (rew == 9999)
                        {
                            strWorkSource = sourceHtml.Substring(strSourceWork, strSourceEndWork - strSourceWork);
                        }
                        else
                        {
                            strWorkSource = sourceHtml.Substring(strSourceWork + rew, strSourceEndWork - strSourceWork - rew);
                        }
                    }
                    else if (strSourceWork > 0 && strSourceWorkInfo > 0 && strSourceWorkInfo - strSourceWork - 4 > 0)
                    {
                        if (rew == 9999)
                        {
                            // In flag mode this slice alone starts 4 characters after the start;
                            // it stops at the education heading.
                            strWorkSource = sourceHtml.Substring(strSourceWork + 4, strSourceWorkInfo - strSourceWork - 4);
                        }
                        else
                        {
                            strWorkSource = sourceHtml.Substring(strSourceWork + rew, strSourceWorkInfo - strSourceWork - rew);
                        }
                    }
                    else if (strSourceWork > 0 && strSourceWork1 > 0 & strSourceWork1 > strSourceWork && strSourceWork1 - strSourceWork - 4 > 0)
                    {
                        if (rew == 9999)
                        {
                            strWorkSource = sourceHtml.Substring(strSourceWork, strSourceWork1 - strSourceWork);
                        }
                        else
                        {
                            strWorkSource = sourceHtml.Substring(strSourceWork + rew, strSourceWork1 - strSourceWork - rew);
                        }
                    }
                    else if (strSourceWork > 0 && End1 > 0 & End1 > strSourceWork && End1 - strSourceWork - 4 > 0)
                    {
                        if (rew == 9999)
                        {
                            strWorkSource = sourceHtml.Substring(strSourceWork, End1 - strSourceWork);
                        }
                        else
                        {
                            strWorkSource = sourceHtml.Substring(strSourceWork + rew, End1 - strSourceWork - rew);
                        }
                    }
                    else if (strSourceWork > 0 && sourceHtml.Length > strSourceWork + 5000)
                    {
                        strWorkSource = sourceHtml.Substring(strSourceWork + (rew == 9999 ? 0 : rew), sourceHtml.Length - strSourceWork - (rew == 9999 ? 0 : rew));
                    }

                    // Outside flag mode the slice is trimmed and one leading colon, full-width or
                    // ASCII, is dropped, such as the colon left after 工作经历：.
                    if (strWorkSource.Trim() != "" && rew != 9999)
                    {
                        strWorkSource = strWorkSource.Trim();
                        if (strWorkSource.Trim().IndexOf("：") == 0 || strWorkSource.Trim().IndexOf(":") == 0)
                        {
                            strWorkSource = strWorkSource.Substring(1, strWorkSource.Length - 1);
                        }
                        // Anything before the first alt= after position 0 is dropped. The slice
                        // then begins at the first logo or placeholder marker, which is what the
                        // splitter below cuts on.
                        int rr = strWorkSource.IndexOf("alt=");
                        if (rr > 0)
                        {
                            strWorkSource = strWorkSource.Substring(rr, strWorkSource.Length - rr);
                        }
                    }
                    else
                    {
                        rew = 4;
                    }
                    // This copy of the whole slice is taken before the loop consumes
                    // strWorkSource. It is used near the end as the source for the current-company
                    // fallback.
                    strWorkSourceNew = strWorkSource;
                    // alWork is a class field and is replaced on every call. Accepted TWork
                    // entries are appended in the order found, except that a merged entry is taken
                    // out and appended again.
                    alWork = new ArrayList();
                    int sx = 0;
                    // The loop runs while a start was found and text remains. A pass ends with
                    // continue after an entry is accepted, with the break at the bottom once the
                    // remainder is empty, or with an exception, which also ends the whole loop.
                    while (strSourceWork > 0 && strWorkSource.Length > 0)
                    {
                        try
                        {
                            // sx counts passes. The check after the increment stops the loop on
                            // the 21st pass, so at most 20 entries are cut from the slice.
                            sx++;
                            if (sx > 20)
                            {
                                break;
                            }
                            string strTimeWork = "";
                            ArrayList alJobOne = new ArrayList();
                            TWork twWork = new TWork();
                            // strFromTile holds the pattern that marks where the next entry
                            // starts. The patterns are tried in turn, and the first one found
                            // anywhere past offset 0 decides the cut, even if a later pattern
                            // would match earlier in the text.
                            string strFromTile = "Sans-17px-black-85%-semibold";

                            // The search runs on the slice minus its first character, so the
                            // marker that begins the current entry, at 0, is not found again. The
                            // position returned is relative to that shifted string, hence the +1
                            // used when cutting.
                            int fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            if (fromfalg < 0)
                            {
                                // alt= is tried next. Company logo images carry it, and so does
                                // the alt="" inserted earlier after placeholder logos.
                                strFromTile = "alt=";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                // This matches three §-separated runs of letters, CJK characters,
                                // digits and punctuation, directly followed by four digits: three
                                // consecutive lines, the last of which is immediately followed by
                                // a year. The next entry starts at the § in front of the first
                                // run.
                                strFromTile = "§[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*\\[\\]【】［］〈〉–\\\\]+§[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*\\[\\]【】［］〈〉–\\\\]+§[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*\\[\\]【】［］〈〉–\\\\]+[0-9]{4}";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                // Date forms follow in this order: yyyy/m--, yyyy/m-, yyyy年m月 with
                                // a hyphen, then with an en dash, then with any of ～ - — – ~.
                                // After those come yyyy.m with a dash, yyyy年m月至, two years
                                // starting with 2 joined by a dash, and yyyy年 with two or three
                                // hyphens.
                                strFromTile = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}年[0-9]{1,2}月\\-";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}年[0-9]{1,2}月–";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}年[0-9]{1,2}月至";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}年[\\-]{2,3}";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            if (fromfalg < 0)
                            {
                                strFromTile = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                fromfalg = c.GetMatchIndex(strFromTile, strWorkSource.Substring(1, strWorkSource.Length - 1));
                            }
                            string strtWork1 = "";
                            // A start found past offset 0 of the shifted string splits the slice:
                            // fromfalg + 1 characters become this entry and the rest is kept for
                            // the next pass. Example: the next alt= at position 50 of
                            // strWorkSource is found at 49 in the shifted string, so the entry is
                            // characters 0 to 49 and the remainder starts at 50.
                            if (fromfalg > 0)
                            {
                                strtWork1 = strWorkSource.Substring(0, fromfalg + 1);
                                strWorkSource = strWorkSource.Substring(fromfalg + 1, strWorkSource.Length - fromfalg - 1);

                            }
                            else
                            {
                                // If there is no further start, or it sits at offset 1, the whole
                                // remainder is the last entry. Clearing strWorkSource makes this
                                // the final pass.
                                strtWork1 = strWorkSource;
                                strWorkSource = "";
                            }
                            // ss keeps the raw markup of the entry for the regex steps that need
                            // tags or alt text. ss1 and us are its text form from
                            // parsehtmlHaveSpace1. ss1 is cut and edited as parsing goes on, while
                            // us stays as converted and is used to take details after a title or a
                            // label.
                            string ss = strtWork1;
                            // Each Replace pass deletes pairs of spaces from left to right, so a
                            // run of four spaces vanishes and a run of five leaves one after the
                            // first pass. The three passes join words that were separated only by
                            // an even number of spaces.
                            string ss1 = p.parsehtmlHaveSpace1(strtWork1).Replace("  ", "").Replace("  ", "").Replace("  ", "");
                            string us = p.parsehtmlHaveSpace1(strtWork1).Replace("  ", "").Replace("  ", "").Replace("  ", "");

                            #region 新LinkedIn的格式

                            {
                                try
                                {
                                    // The class fragment left in front of a job title is removed,
                                    // so the title read below starts with its text.
                                    ss1 = ss1.Replace("Sans-17px-black-85%-semibold\">","");
                                    // This handles the labelled LinkedIn layout. The title comes
                                    // before Company Name, the company lies between Company Name
                                    // and Dates Employed, the dates lie between Dates Employed and
                                    // Employment Duration, and the details follow. Example:
                                    // 'Engineer Company NameCoA Dates EmployedJan 2015 – Mar 2018
                                    // Employment Duration3 yrs' gives the title 'Engineer ', the
                                    // company 'CoA ' and the dates 'Jan 2015 – Mar 2018 '. Each
                                    // label must be found past position 0.
                                    int nJianzhi = ss1.IndexOf("Company Name");
                                    if (nJianzhi > 0)
                                    {
                                        twWork.strTitle = ss1.Substring(0, nJianzhi);
                                        int nGongsimingchen = ss1.IndexOf("Dates Employed");
                                        if (nGongsimingchen > 0)
                                        {
                                            // The company slice starts at the Company Name label
                                            // itself, which the Replace then removes.
                                            twWork.strCompany = ss1.Substring(nJianzhi, nGongsimingchen - nJianzhi).Replace("Company Name", "");
                                            int nRuzhirizhi = ss1.IndexOf("Employment Duration");
                                            if (nRuzhirizhi > 0)
                                            {
                                                // The dates are split at the first en dash, and each
                                                // side, such as 'Jan 2015 ' and ' Mar 2018 ', goes
                                                // through FormatEnglishYM. A range written with a
                                                // plain hyphen has no en dash, so it is not handled
                                                // in this block.
                                                string strWorkTime = ss1.Substring(nGongsimingchen, nRuzhirizhi - nGongsimingchen).Replace("Dates Employed", "");
                                                int nLizhiriqi = strWorkTime.IndexOf("–");
                                                if (nLizhiriqi > 0)
                                                {
                                                    twWork.strBegin = FormatEnglishYM(strWorkTime.Substring(0, nLizhiriqi));
                                                    twWork.strEnd = FormatEnglishYM(strWorkTime.Substring(nLizhiriqi + 1, strWorkTime.Length - nLizhiriqi - 1));
                                                    // The details run from Employment Duration to the
                                                    // end of the entry. The Replace chain drops
                                                    // ellipses, See more, &amp; and '<h3 class='. It
                                                    // pads Location and Employment Duration with spaces,
                                                    // adds a line break after 'City, China' and before
                                                    // '- ' bullets and ●, and then collapses doubled
                                                    // line breaks twice.
                                                    twWork.strDetail = ss1.Substring(nRuzhirizhi, ss1.Length - nRuzhirizhi).Replace("...", "").Replace("See more", "").Replace("City, China", "City, China\r\n").Replace("Location", " Location ").Replace("&amp;", " ").Replace("Employment Duration","Employment Duration ").Replace("- ", "\r\n- ").Replace("●", "\r\n●").Replace("<h3 class=", "").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                    // A line break is also added after a full stop
                                                    // directly followed by a capital A to G, so
                                                    // 'done.Built' becomes 'done.' and 'Built' on the
                                                    // next line. A sentence starting with H to Z stays
                                                    // joined.
                                                    twWork.strDetail = twWork.strDetail.Replace(".A", ".\r\nA").Replace(".B", ".\r\nB").Replace(".C", ".\r\nC").Replace(".D", ".\r\nD").Replace(".E", ".\r\nE").Replace(".F", ".\r\nF").Replace(".G", ".\r\nG");

                                                    // A title that still starts with alt= carries logo
                                                    // markup. Keeping only the text after its last >
                                                    // removes that markup, provided the > is not within
                                                    // the last two characters.
                                                    if (twWork.strTitle.Trim() != "" && twWork.strTitle.IndexOf("alt=") == 0)
                                                    {
                                                        nLizhiriqi = twWork.strTitle.LastIndexOf(">");
                                                        if (nLizhiriqi > 0 && nLizhiriqi < twWork.strTitle.Length - 2)
                                                        {
                                                            twWork.strTitle = twWork.strTitle.Substring(nLizhiriqi + 1, twWork.strTitle.Length - nLizhiriqi - 1);
                                                        }
                                                    }
                                                    if (twWork.strCompany.Trim() != "" && twWork.strTitle.Trim() != "")
                                                    {
                                                        // If both the company and the title are present, the
                                                        // details are cut at the first <img after position 0
                                                        // and the entry is accepted.
                                                        nLizhiriqi = twWork.strDetail.IndexOf("<img");
                                                        if (nLizhiriqi > 0 && nLizhiriqi < twWork.strDetail.Length - 2)
                                                        {
                                                            twWork.strDetail = twWork.strDetail.Substring(0, nLizhiriqi);
                                                        }
                                                        alWork.Add(twWork);
                                                    }
                                                    // Once the dates have been split at an en dash, this
                                                    // entry is finished whether or not it was accepted.
                                                    // continue goes back to the loop test, which ends
                                                    // the loop when no text remains.
                                                    continue;

                                                }
                                            }

                                        }
                                    }
                                }
                                catch(Exception ex1) { }

                                // This matches an open-ended English range such as 'Jan 2015 -
                                // Present'. The pattern is a capital letter, two characters that
                                // are letters or a hyphen, a space, a year, and then ' - Present'.
                                rJobNew = new Regex("[A-Z]{1}[A-Z-a-z]{2}\\ [0-9]{4}\\ \\-\\ Present");
                                mJobNew = rJobNew.Match(ss1);
                                gcJobNew = mJobNew.Groups;
                                string strTimeFrom = "";
                                int dsd = 0;
                                if (gcJobNew[0].Value == "")
                                {
                                    // If that fails, a closed range such as 'Sep 2014 - Sept 2016'
                                    // is tried, with three- or four-letter month words and a
                                    // spaced hyphen between the two dates.
                                    rJobNew = new Regex("[A-Z]{1}[a-z]{2,3}\\ [0-9]{4}\\ \\-\\ [A-Z]{1}[a-z]{2,3}\\ [0-9]{4}");
                                    mJobNew = rJobNew.Match(ss1);
                                    gcJobNew = mJobNew.Groups;
                                    if (gcJobNew[0].Value != "")
                                    {
                                        int na = gcJobNew[0].Value.IndexOf("-");
                                        if (na < 0) na = gcJobNew[0].Value.IndexOf("-");
                                        if (na < 0) na = gcJobNew[0].Value.IndexOf("—");
                                        if (na < 0) na = gcJobNew[0].Value.IndexOf("–");
                                        if (na < 0) na = gcJobNew[0].Value.IndexOf("~");
                                        if (na < 0) na = gcJobNew[0].Value.IndexOf("～");
                                        if (na < 0 && gcJobNew[0].Value.IndexOf("至今") < 0) na = gcJobNew[0].Value.IndexOf("至");
                                        // The begin is the text before the first hyphen, and the
                                        // end is the rest with every kind of dash removed; both go
                                        // through FormatEnglishYM. Example: 'Jan 2015 - Mar 2018'
                                        // splits at 9 into 'Jan 2015 ' and ' Mar 2018'.
                                        twWork.strBegin = gcJobNew[0].Value.Substring(0, na);
                                        twWork.strEnd = gcJobNew[0].Value.Substring(na, gcJobNew[0].Value.Length - na).Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                        if (twWork.strEnd.Trim() != "" && twWork.strEnd.IndexOf("至今") < 0)
                                        {
                                            twWork.strEnd = twWork.strEnd.Replace("至", "");
                                        }
                                        if (twWork.strBegin != "")
                                        {
                                            twWork.strBegin = FormatEnglishYM(twWork.strBegin);
                                        }
                                        if (twWork.strEnd != "")
                                        {
                                            twWork.strEnd = FormatEnglishYM(twWork.strEnd);
                                        }
                                    }
                                }
                                else
                                {
                                    // For the open range, the begin is the text before the first
                                    // hyphen, formatted, and the end is set to 至今, the value that
                                    // Present is mapped to elsewhere in this method.
                                    int na = gcJobNew[0].Value.IndexOf("--");
                                    if (na < 0) na = gcJobNew[0].Value.IndexOf("-");
                                    if (na < 0) na = gcJobNew[0].Value.IndexOf("–");
                                    if (na < 0) na = gcJobNew[0].Value.IndexOf("—");
                                    if (na < 0) na = gcJobNew[0].Value.IndexOf("~");
                                    if (na < 0) na = gcJobNew[0].Value.IndexOf("～");
                                    if (na < 0) na = gcJobNew[0].Value.IndexOf("至");
                                    if (na > 0)
                                    {
                                        twWork.strBegin = FormatEnglishYM(gcJobNew[0].Value.Substring(0, na));
                                        twWork.strEnd = "至今";
                                    }
                                }
                                try
                                {
                                    if (!Convert.IsDBNull(gcJobNew[0].Value))//如果不为空
                                    {
                                        if (gcJobNew[0].Value != null)//如果字符不为空
                                        {
                                            // strTimeWork keeps the raw matched range and stays
                                            // empty when no English range matched; it is later
                                            // removed from a short company string. dsd stays 0 and
                                            // strTimeFrom stays empty in this method, so the
                                            // label-span read further down measures from the start
                                            // of the entry.
                                            strTimeWork = gcJobNew[0].Value;
                                        }
                                    }
                                    // This handles a layout where a line starts with a full month
                                    // name. The months are tried from January to December and the
                                    // first one present wins, which is not always the earliest
                                    // month line in the entry. That line splits the entry: company
                                    // and title before it, dates after it.
                                    int nJobCom = ss1.IndexOf("§January");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§February");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§March");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§April");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§May");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§June");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§July");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§August");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§September");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§October");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§November");
                                    if (nJobCom < 0) nJobCom = ss1.IndexOf("§December");
                                    if (nJobCom > 0)
                                    {
                                        // The details are whatever follows the first ) after the
                                        // month line, that is, after a bracketed duration such as
                                        // (2 years 3 months).
                                        string strJobCom = ss1.Substring(nJobCom, ss1.Length - nJobCom);
                                        int na = strJobCom.IndexOf(")");
                                        if (na > 0)
                                        {
                                            twWork.strDetail = strJobCom.Substring(na + 1, strJobCom.Length - na - 1);
                                        }

                                        // The text before the month line ends in §title, and its
                                        // last § separates the title from the company. Example:
                                        // 'CoA§Engineer' gives the company CoA and the title
                                        // Engineer. A § at position 0 is not used.
                                        string strJobCompany = ss1.Substring(0, nJobCom);
                                        string strJobTime = ss1.Substring(nJobCom, ss1.Length - nJobCom);
                                        nJobCom = strJobCompany.LastIndexOf("§");
                                        if (nJobCom > 0)
                                        {
                                            twWork.strCompany = strJobCompany.Substring(0, nJobCom).Replace("§", "");
                                            twWork.strTitle = strJobCompany.Substring(nJobCom, strJobCompany.Length - nJobCom).Replace("§", "");
                                        }
                                        // The date text is cut at ( and split at the first hyphen,
                                        // which drops the space before the hyphen and the hyphen
                                        // and space after it. Example: '§January 2015 - Present '
                                        // has its hyphen at 14, so the begin is 'January 2015' and
                                        // the end 'Present', which becomes 至今. Other ends go
                                        // through FormatEnglishYMLinkedinPDF.
                                        nJobCom = strJobTime.IndexOf("(");
                                        if (nJobCom > 0)
                                        {
                                            strJobTime = strJobTime.Substring(0, nJobCom);
                                            nJobCom = strJobTime.IndexOf("-");
                                            if (nJobCom > 0)
                                            {
                                                twWork.strBegin = strJobTime.Substring(0, nJobCom - 1).Replace("§", "").Trim();
                                                twWork.strEnd = strJobTime.Substring(nJobCom + 2, strJobTime.Length - nJobCom - 2).Replace("§", "").Trim();
                                                if (twWork.strBegin.Trim() != "")
                                                {
                                                    twWork.strBegin = FormatEnglishYMLinkedinPDF(twWork.strBegin);
                                                }
                                                if (twWork.strEnd.Trim() == "Present")
                                                {
                                                    twWork.strEnd = "至今";
                                                }
                                                else if (twWork.strEnd.Trim() != "")
                                                {
                                                    twWork.strEnd = FormatEnglishYMLinkedinPDF(twWork.strEnd);
                                                }
                                            }
                                        }
                                        // Only a complete entry, with company, title and begin all
                                        // non-empty, is accepted here, and the § marks in its
                                        // details become line breaks. An incomplete entry falls
                                        // through to the steps below.
                                        if (twWork.strCompany.Trim() != "" && twWork.strTitle.Trim() != "" && twWork.strBegin.Trim() != "")
                                        {
                                            twWork.strDetail = twWork.strDetail.Replace("§","\r\n");
                                            alWork.Add(twWork);
                                            continue;
                                        }
                                    }
                                }
                                catch (Exception ex1) { }

                                try
                                {
                                    // When an earlier entry has the same begin and end, this
                                    // entry's text is treated as more of that entry. The earlier
                                    // entry is taken out, gets this text appended with line breaks
                                    // added around the Chinese sub-labels, and is appended again
                                    // at the end of alWork. Only the first match is merged, and
                                    // the current entry still goes through the steps below.
                                    if (twWork.strBegin.Trim() != "" && twWork.strEnd.Trim() != "")
                                    {
                                        for (int sa = 0; sa < alWork.Count; sa++)
                                        {
                                            TWork tWorkBefore = (TWork)alWork[sa];
                                            if  (tWorkBefore.strBegin == twWork.strBegin && tWorkBefore.strEnd == twWork.strEnd)
                                            {
                                                alWork.RemoveAt(sa);
                                                tWorkBefore.strDetail = tWorkBefore.strDetail + ss1.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                                // If the merged entry still has no title, a run of
                                                // letters ending in yyyy.m inside its details is
                                                // used as the title, minus the date and 未填写;
                                                // 'Engineer2015.3' gives 'Engineer'.
                                                // GetWorkInfoTitleIndex may then replace that with
                                                // the title it finds.
                                                if (tWorkBefore.strTitle.Trim() == "" && tWorkBefore.strDetail.Trim() != "")
                                                {
                                                    rJobNew = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                    mJobNew = rJobNew.Match(tWorkBefore.strDetail.Trim());
                                                    gcJobNew = mJobNew.Groups;
                                                    if (gcJobNew[0].Value != "")
                                                    {
                                                        tWorkBefore.strTitle = gcJobNew[0].Value;
                                                        rJobNew = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                        mJobNew = rJobNew.Match(tWorkBefore.strTitle.Trim());
                                                        gcJobNew = mJobNew.Groups;
                                                        if (gcJobNew[0].Value.Trim() != "")
                                                        {
                                                            tWorkBefore.strTitle = tWorkBefore.strTitle.Replace(gcJobNew[0].Value.Trim(), "").Replace("未填写", "");
                                                            if (tWorkBefore.strTitle.Trim() != "")
                                                            {
                                                                string strTitle = "";
                                                                GetWorkInfoTitleIndex(tWorkBefore.strTitle, ref strTitle);
                                                                if (strTitle.Trim() != "")
                                                                {
                                                                    tWorkBefore.strTitle = strTitle;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                alWork.Add(tWorkBefore);
                                                break;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex1) { }
                                //公司介绍：
                                string strCompanyIndex1 = "公司介绍：";
                                // alJobOne holds the positions, inside this entry's text, of the
                                // sub-labels a Chinese job block may use, found with plain
                                // IndexOf. Like alist, it supplies the boundaries when a value is
                                // read from one label to the next.
                                int nCompanyIndex1 = ss1.IndexOf(strCompanyIndex1);
                                alJobOne.Add(new FlagItem(nCompanyIndex1, strCompanyIndex1));
                                //所属行业：
                                string strHangyeIndex1 = "所属行业：";
                                int nhangyeIndex1 = ss1.IndexOf(strHangyeIndex1);
                                alJobOne.Add(new FlagItem(nhangyeIndex1, strHangyeIndex1));
                                //公司性质：
                                string strComSignIndex1 = "公司性质：";
                                int nComSignIndex1 = ss1.IndexOf(strComSignIndex1);
                                alJobOne.Add(new FlagItem(nComSignIndex1, strComSignIndex1));
                                //公司规模：
                                string strComMinIndex1 = "公司规模：";
                                int nComMinIndex1 = ss1.IndexOf(strComMinIndex1);
                                alJobOne.Add(new FlagItem(nComMinIndex1, strComMinIndex1));
                                //职位类别：
                                string strStationKindIndex1 = "职位类别：";
                                int nstationKindIndex1 = ss1.IndexOf(strStationKindIndex1);
                                alJobOne.Add(new FlagItem(nstationKindIndex1, strStationKindIndex1));
                                //汇报对象：
                                string strCommanOfIndex1 = "汇报对象：";
                                int nCommanOfIndex1 = ss1.IndexOf(strCommanOfIndex1);
                                alJobOne.Add(new FlagItem(nCommanOfIndex1, strCommanOfIndex1));
                                //下属人数：
                                string strXmanNumberIndex1 = "下属人数：";
                                int nXmanNumberIndex1 = ss1.IndexOf(strXmanNumberIndex1);
                                alJobOne.Add(new FlagItem(nXmanNumberIndex1, strXmanNumberIndex1));
                                //职位月薪（税前）：
                                string strWageIndex1 = "职位月薪（税前）：";
                                int nWageIndex1 = ss1.IndexOf(strWageIndex1);
                                alJobOne.Add(new FlagItem(nWageIndex1, strWageIndex1));
                                //工作地点：
                                string strWorkAddIndex1 = "工作地点：";
                                int nWorkAddIndex1 = ss1.IndexOf(strWorkAddIndex1);
                                alJobOne.Add(new FlagItem(nWorkAddIndex1, strWorkAddIndex1));
                                //职责描述：
                                string strWorkControlIndex1 = "职责描述：";
                                int nWorkControlIndex1 = ss1.IndexOf(strWorkControlIndex1);
                                alJobOne.Add(new FlagItem(nWorkControlIndex1, strWorkControlIndex1));
                                //工作业绩及成果：
                                string strWorkSucessIndex1 = "工作业绩及成果：";
                                int nWorkSucessIndex1 = ss1.IndexOf(strWorkSucessIndex1);
                                alJobOne.Add(new FlagItem(nWorkSucessIndex1, strWorkSucessIndex1));
                                //月薪
                                string strYxIndex1 = "月薪：";
                                int nYxIndex1 = ss1.IndexOf(strYxIndex1);
                                alJobOne.Add(new FlagItem(nYxIndex1, strYxIndex1));
                                //企业性质：
                                string strComPlaceIndex1 = "企业性质：";
                                int nComPlaceIndex1 = ss1.IndexOf(strComPlaceIndex1);
                                alJobOne.Add(new FlagItem(nComPlaceIndex1, strComPlaceIndex1));
                                //工作描述：
                                string strWorkDecriIndex1 = "工作描述：";
                                int nWorkDecriIndex1 = ss1.IndexOf(strWorkDecriIndex1);
                                alJobOne.Add(new FlagItem(nWorkDecriIndex1, strWorkDecriIndex1));
                                //公司描述：
                                string strCompanyDecriIndex1 = "公司描述：";
                                int nCompanyDecriIndex1 = ss1.IndexOf(strCompanyDecriIndex1);
                                alJobOne.Add(new FlagItem(nCompanyDecriIndex1, strCompanyDecriIndex1));
                                //公司行业：
                                string strCompanySellIndex1 = "公司行业：";
                                int nCompanySellIndex1 = ss1.IndexOf(strCompanySellIndex1);
                                alJobOne.Add(new FlagItem(nCompanySellIndex1, strCompanySellIndex1));
                                //工作职责：
                                string strWorkControlIndex11 = "工作职责：";
                                int nWorkControlIndex11 = ss1.IndexOf(strWorkControlIndex11);
                                alJobOne.Add(new FlagItem(nWorkControlIndex11, strWorkControlIndex11));
                                //职务
                                string strDeclationIndex = "职务：";
                                int nDeclation = ss1.IndexOf(strDeclationIndex);
                                // 担任职务： contains 职务：, so a plain search for 职务： would land two
                                // characters inside it. When the longer label occurs past position
                                // 0, it replaces the shorter one.
                                if (ss1.IndexOf("担任职务：") > 0)
                                {
                                    strDeclationIndex = "担任职务：";
                                    nDeclation = ss1.IndexOf(strDeclationIndex);
                                }
                                alJobOne.Add(new FlagItem(nDeclation, strDeclationIndex));
                                //职位
                                string strStationIndex1 = "职位：";
                                int nnStation = ss1.IndexOf(strStationIndex1);
                                alJobOne.Add(new FlagItem(nnStation, strStationIndex1));
                                // 规模: with an ASCII colon is recorded only when 公司规模： with a
                                // full-width colon is absent.
                                if (nComMinIndex1 < 0)
                                {
                                    string strGuimoIndex1 = "规模:";
                                    int nGuimoIndex1 = ss1.IndexOf(strGuimoIndex1);
                                    alJobOne.Add(new FlagItem(nGuimoIndex1, strGuimoIndex1));
                                }
                                string strBumenIndex1 = "部门：";
                                int nBumenIndex1 = ss1.IndexOf(strBumenIndex1);
                                // 部门： is recorded only when it is found past position 0. Otherwise
                                // the ASCII-colon form 部门: is recorded, whether or not it is
                                // found.
                                if (nBumenIndex1 > 0)
                                {
                                    alJobOne.Add(new FlagItem(nBumenIndex1, strBumenIndex1));
                                }
                                else
                                {
                                    strBumenIndex1 = "部门:";
                                    nBumenIndex1 = ss1.IndexOf(strBumenIndex1);
                                    alJobOne.Add(new FlagItem(nBumenIndex1, strBumenIndex1));
                                }
                                string strJianjieIndex1 = "简介：";
                                int nJianjieIndex1 = ss1.IndexOf(strJianjieIndex1);
                                alJobOne.Add(new FlagItem(nJianjieIndex1, strJianjieIndex1));
                                string strMainWorkIndex1 = "主要职责：";
                                int nMainWorkIndex1 = ss1.IndexOf(strMainWorkIndex1);
                                alJobOne.Add(new FlagItem(nMainWorkIndex1, strMainWorkIndex1));
                                string strWorkInFlag1 = "工作内容：";
                                int nWorkInFlag1 = ss1.IndexOf(strWorkInFlag1);
                                alJobOne.Add(new FlagItem(nWorkInFlag1, strWorkInFlag1));

                                // ss1Old keeps the text as it was before the cut below, because
                                // the positions in alJobOne were measured on it.
                                string ss1Old = ss1;
                                // Everything up to the first > after position 0 is dropped. The
                                // Chinese labelled layout is looked for only in this case.
                                int jj = ss1.IndexOf(">");
                                if (jj > 0)
                                {
                                    ss1 = ss1.Substring(jj + 1, ss1.Length - jj - 1);
                                    // This handles the Chinese labelled layout. The title is the
                                    // text before 公司名称, and the company is the text before 入职日期
                                    // with the title and the label removed. Example:
                                    // 'Engineer公司名称CoA入职日期…' gives the title Engineer and the
                                    // company CoA.
                                    int na = ss1.IndexOf("公司名称");
                                    if (na > 0)
                                    {
                                        twWork.strTitle = ss1.Substring(0, na);
                                        na = ss1.IndexOf("入职日期");
                                        if (na > 0)
                                        {
                                            twWork.strCompany = ss1.Substring(0, na).Replace(twWork.strTitle, "").Replace("公司名称", "");
                                            // The details come from us, after the first of 所在地区,
                                            // 任职时长, 入职日期 or 公司名称 found past position 0. All four
                                            // labels are four characters long, hence the +4. The
                                            // Replace chain adds line breaks before the Chinese
                                            // sub-labels and after 。 and semicolons.
                                            int nIndex1 = us.IndexOf("所在地区");
                                            if (nIndex1 < 0) nIndex1 = us.IndexOf("任职时长");
                                            if (nIndex1 < 0) nIndex1 = us.IndexOf("入职日期");
                                            if (nIndex1 < 0) nIndex1 = us.IndexOf("公司名称");
                                            if (nIndex1 > 0)
                                            {
                                                string strIdea = us.Substring(nIndex1 + 4, us.Length - nIndex1 - 4).Replace("  ", "").Replace("所在地区", "\r\n所在地区").Replace("所在地区", "\r\n所在地区").Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                twWork.strDetail = strIdea;
                                                // From the details, a trailing collapse control 收起收起
                                                // is cut off or, failing that, the last < and
                                                // everything after it.
                                                if (twWork.strDetail.LastIndexOf("收起收起") > 0)
                                                {
                                                    twWork.strDetail = twWork.strDetail.Substring(0, twWork.strDetail.LastIndexOf("收起收起"));
                                                }
                                                else if (twWork.strDetail.LastIndexOf("<") > 0)
                                                {
                                                    twWork.strDetail = twWork.strDetail.Substring(0, twWork.strDetail.LastIndexOf("<"));
                                                }
                                            }
                                            else
                                            {
                                                // When none of those labels is in us, the details
                                                // are taken from ss1 after 入职日期, the label that na
                                                // points to at this stage.
                                                string strIdea = ss1.Substring(na + 4, ss1.Length - na - 4).Replace("所在地区", "\r\n所在地区").Replace("所在地区", "\r\n所在地区").Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");

                                                twWork.strDetail = strIdea;
                                                if (twWork.strDetail.LastIndexOf("收起收起") > 0)
                                                {
                                                    twWork.strDetail = twWork.strDetail.Substring(0, twWork.strDetail.LastIndexOf("收起收起"));
                                                }
                                                else if (twWork.strDetail.LastIndexOf("<") > 0)
                                                {
                                                    twWork.strDetail = twWork.strDetail.Substring(0, twWork.strDetail.LastIndexOf("<"));
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // This branch is reached when ss1 has no > after
                                            // position 0, and it searches the raw entry ss for
                                            // LinkedIn markup. The company is first taken as link
                                            // text closing with </a></h5></header><div. Failing
                                            // that, it is the alt text of a company logo ending in
                                            // logo, with &amp; turned back into & first.
                                            if (ss.Trim() != "")
                                            {
                                                rJobNew = new Regex(">[a-zA-Z\\ \\(\\)（）\\u4e00-\\u9fa5\\.\\,]+<\\/a><\\/h5><\\/header><div");
                                                mJobNew = rJobNew.Match(ss);
                                                gcJobNew = mJobNew.Groups;
                                                if (gcJobNew[0].Value.Trim() != "")
                                                {
                                                    string strCompanyIdeaX = gcJobNew[0].Value.Trim();
                                                    strCompanyIdeaX = strCompanyIdeaX.Substring(1, strCompanyIdeaX.Length - 1);
                                                    twWork.strCompany = strCompanyIdeaX.Replace("</a></h5></header><div", "");
                                                }
                                                else
                                                {
                                                    ss = ss.Replace("&amp;", "&");
                                                    // Example: alt="CoA logo" gives 'CoA ' as the
                                                    // company.
                                                    rJobNew = new Regex("alt=\"[a-zA-Z\\ \\(\\)（）\\u4e00-\\u9fa5\\.\\,\\-\\&’]+logo\"");
                                                    mJobNew = rJobNew.Match(ss);
                                                    gcJobNew = mJobNew.Groups;
                                                    if (gcJobNew[0].Value.Trim() != "")
                                                    {
                                                        string strCompanyIdeaNew = gcJobNew[0].Value.Trim();
                                                        twWork.strCompany = strCompanyIdeaNew.Replace("alt=\"", "").Replace("logo\"", "");


                                                    }
                                                }

                                                // The title is link text closing with </a></h4><h5.
                                                // Failing that, it is the first run of text wrapped
                                                // in <!----> markers.
                                                rJobNew = new Regex(">[a-zA-Z\\ \\(\\)（）\\u4e00-\\u9fa5\\.\\,&]+<\\/a><\\/h4><h5");
                                                mJobNew = rJobNew.Match(ss);
                                                gcJobNew = mJobNew.Groups;
                                                if (gcJobNew[0].Value.Trim() != "")
                                                {
                                                    string strCompanyIdea = gcJobNew[0].Value.Trim();
                                                    strCompanyIdea = strCompanyIdea.Substring(1, strCompanyIdea.Length - 1);
                                                    twWork.strTitle = strCompanyIdea.Replace("</a></h4><h5", "");
                                                }
                                                else
                                                {
                                                    rJobNew = new Regex("<!---->[a-zA-Z\\ \\(\\)（）\\u4e00-\\u9fa5\\.\\,\\-\\/&]+<!---->");
                                                    mJobNew = rJobNew.Match(ss);
                                                    gcJobNew = mJobNew.Groups;
                                                    if (gcJobNew[0].Value.Trim() != "")
                                                    {
                                                        string strCompanyIdeaNew = gcJobNew[0].Value.Trim();
                                                        twWork.strTitle = strCompanyIdeaNew.Replace("<!---->", "");
                                                        // If that first marked text is just the company
                                                        // again, ignoring case, the title is looked for with
                                                        // GetWorkInfoTitleIndex on the text form. If that
                                                        // also fails, the title is the first <!----> run in
                                                        // the display-flex block that follows the last
                                                        // mention of the company in the markup.
                                                        if (twWork.strCompany.Trim() != "" && twWork.strCompany.ToLower().Trim() == twWork.strTitle.ToLower().Trim())
                                                        {
                                                            twWork.strTitle = "";
                                                            GetWorkInfoTitleIndex(ss1, ref  twWork.strTitle);
                                                            if (twWork.strTitle.Trim() == "")
                                                            {
                                                                int rGs = ss.LastIndexOf(twWork.strCompany.Trim());
                                                                if (rGs > 0)
                                                                {
                                                                    strCompanyIdeaNew = ss.Substring(rGs, ss.Length - rGs);
                                                                    rGs = strCompanyIdeaNew.IndexOf("<div class=\"display-flex align-items-center");
                                                                    if (rGs > 0)
                                                                    {
                                                                        strCompanyIdeaNew = strCompanyIdeaNew.Substring(rGs, strCompanyIdeaNew.Length - rGs);
                                                                        rJobNew = new Regex("<!---->[a-zA-Z\\ \\(\\)（）\\u4e00-\\u9fa5\\.\\,\\-&]+<!---->");
                                                                        mJobNew = rJobNew.Match(strCompanyIdeaNew);
                                                                        gcJobNew = mJobNew.Groups;
                                                                        if (gcJobNew[0].Value.Trim() != "")
                                                                        {
                                                                            twWork.strTitle = gcJobNew[0].Value.Trim().Replace("<!---->", "");
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // With a title found past position 0 in us, the
                                                // details are everything after the title's first
                                                // occurrence. Double spaces are removed and line
                                                // breaks are added before the Chinese sub-labels.
                                                if (twWork.strTitle.Trim() != "" && us.IndexOf(twWork.strTitle.Trim()) > 0)
                                                {
                                                    int rivb = us.IndexOf(twWork.strTitle.Trim());
                                                    string strCompanyIdeaNew = us.Substring(rivb + twWork.strTitle.Trim().Length, us.Length - rivb - twWork.strTitle.Trim().Length);
                                                    twWork.strDetail = strCompanyIdeaNew.Replace("  ", "").Replace("所在地区", "\r\n所在地区").Replace("所在地区", "\r\n所在地区").Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                }
                                            }

                                        }
                                        catch (Exception ex1) { }
                                    }
                                }
                                // This branch handles entries that still lack a company and whose
                                // text starts with alt="", the form given to placeholder logos
                                // earlier. The company comes from the t-14 t-normal span and the
                                // title from the display-flex block.
                                if (twWork.strCompany.Trim() == "" && ss1.IndexOf("alt=\"\"") == 0)
                                {
                                    try
                                    {

                                        // The company is the text after the first <!----> up to
                                        // the first </span> of that span. The <!----> markers and
                                        // the '· Permanent' and '· Full-time' suffixes are
                                        // removed. The +7 is the length of <!---->.
                                        int nGongsiCompany = ss.IndexOf("<span class=\"t-14 t-normal\">");
                                        if (nGongsiCompany > 0)
                                        {
                                            string strCompanyNew = ss.Substring(nGongsiCompany, ss.Length - nGongsiCompany);
                                            int nGs = strCompanyNew.IndexOf("</span>");
                                            if (nGs > 0 && nGongsiCompany + 150 > nGs)
                                            {
                                                strCompanyNew = strCompanyNew.Substring(0, nGs);
                                                int naJbCom = strCompanyNew.IndexOf("<!---->");
                                                if (naJbCom > 0)
                                                {
                                                    twWork.strCompany = strCompanyNew.Substring(naJbCom + 7, strCompanyNew.Length - naJbCom - 7).Replace("<!---->", "").Replace("· Permanent","").Replace("· Full-time","").Trim();
                                                }
                                            }
                                        }
                                        nGongsiCompany = ss.IndexOf("<div class=\"display-flex align-items-center");
                                        if (nGongsiCompany > 0)
                                        {
                                            string strCompanyNew = ss.Substring(nGongsiCompany, ss.Length - nGongsiCompany);
                                            int nGs = strCompanyNew.IndexOf("</span>");
                                            if (nGs > 0 && nGongsiCompany + 150 > nGs)
                                            {
                                                strCompanyNew = strCompanyNew.Substring(0, nGs);
                                                int naJbCom = strCompanyNew.IndexOf("<!---->");
                                                if (naJbCom > 0)
                                                {
                                                    twWork.strTitle = strCompanyNew.Substring(naJbCom + 7, strCompanyNew.Length - naJbCom - 7).Replace("<!---->", "").Trim();
                                                    // A title equal to the company, ignoring case, is
                                                    // discarded and looked for again with
                                                    // GetWorkInfoTitleIndex on the text form.
                                                    if (twWork.strCompany.Trim() != "" && twWork.strCompany.ToLower() == twWork.strTitle.ToLower())
                                                    {
                                                        twWork.strTitle = "";
                                                        GetWorkInfoTitleIndex(ss1, ref  twWork.strTitle);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex1) { }
                                }
                                // If there is still no company, the text from the start of the
                                // entry (dsd is 0) up to the nearest sub-label in alJobOne is
                                // read, with colons and 公司名称 removed. Example:
                                // 'CoA|Engineer（3年）工作描述：…' has 工作描述： at 16 and gives
                                // 'CoA|Engineer（3年）'.
                                if (dsd >= 0 && twWork.strCompany.Trim() == "")
                                {
                                    int n22 = 1000000;
                                    // Only labels after dsd count, so a sub-label at position 0 is
                                    // ignored. If none is found, n22 stays 1000000 and the length
                                    // check below skips the read.
                                    foreach (FlagItem fi in alJobOne)
                                    {
                                        if (fi.Index > dsd && fi.Index < n22)
                                        {
                                            n22 = fi.Index;
                                            string strIndexken = fi.Value;
                                        }
                                    }
                                    if (n22 - dsd - strTimeFrom.Length < ss1Old.Length)
                                    {
                                        string strJobs = ss1Old.Substring(dsd + strTimeFrom.Length, n22 - dsd - strTimeFrom.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                        // A | splits the company from the rest. A later （ cuts off
                                        // a bracketed suffix, and a second | leaves only the text
                                        // after it as the title. In the example the company is
                                        // CoA, and 'Engineer（3年）' is cut at （ to give the title
                                        // Engineer.
                                        if (strJobs.IndexOf("|") > 0)
                                        {
                                            twWork.strCompany = strJobs.Substring(0, strJobs.IndexOf("|"));
                                            strJobs = strJobs.Substring(strJobs.IndexOf("|") + 1, strJobs.Length - strJobs.IndexOf("|") - 1);
                                            if (strJobs.LastIndexOf("（") > 0)
                                            {
                                                strJobs = strJobs.Substring(0, strJobs.LastIndexOf("（"));
                                                if (strJobs.IndexOf("|") > 0)
                                                {
                                                    twWork.strTitle = strJobs.Substring(strJobs.IndexOf("|") + 1, strJobs.Length - strJobs.IndexOf("|") - 1);
                                                }
                                                else
                                                {
                                                    twWork.strTitle = strJobs;
                                                }
                                            }
                                            else
                                            {
                                                twWork.strTitle = strJobs;
                                            }
                                        }
                                        else if (strJobs.Length < 40 && strTimeWork.Trim() != "")
                                        {
                                            // Without a |, a span shorter than 40 characters
                                            // becomes the company once the matched English date
                                            // text is removed. This only happens when an English
                                            // date range matched.
                                            twWork.strCompany = strJobs.Replace(strTimeWork, "");
                                        }
                                        // A company without a title takes its title from salary
                                        // patterns. The first is letters followed by an amount and
                                        // 元/月, with the amount and 未填写 removed, so
                                        // 'Engineer8000元/月' gives Engineer. The others are
                                        // |title|月薪： and then 公司title|月薪：.
                                        if (twWork.strCompany.Trim() != "" && twWork.strTitle.Trim() == "")
                                        {
                                            rJobNew = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                            mJobNew = rJobNew.Match(ss1);
                                            gcJobNew = mJobNew.Groups;
                                            if (gcJobNew[0].Value != "")
                                            {
                                                twWork.strTitle = gcJobNew[0].Value;
                                                rJobNew = new Regex("[0-9]+元\\/月");
                                                mJobNew = rJobNew.Match(ss1);
                                                gcJobNew = mJobNew.Groups;
                                                if (gcJobNew[0].Value != "")
                                                {
                                                    twWork.strTitle = twWork.strTitle.Replace(gcJobNew[0].Value, "").Replace("未填写", "");
                                                }
                                            }
                                            else
                                            {
                                                rJobNew = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                mJobNew = rJobNew.Match(ss1);
                                                gcJobNew = mJobNew.Groups;
                                                if (gcJobNew[0].Value != "")
                                                {
                                                    twWork.strTitle = gcJobNew[0].Value.Replace("|", "").Replace("月薪：", "");
                                                }
                                                else
                                                {
                                                    rJobNew = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                    mJobNew = rJobNew.Match(ss1);
                                                    gcJobNew = mJobNew.Groups;
                                                    if (gcJobNew[0].Value != "")
                                                    {
                                                        twWork.strTitle = gcJobNew[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // When 公司性质： is in the entry, position 0 included, the text up to
                                // the next sub-label is stored in strCity, with colons and |
                                // removed. Example: '公司性质：民营|公司规模：100人' reads Substring(5, 3) and
                                // gives 民营.
                                if (nComSignIndex1 >= 0)
                                {
                                    int n22 = 1000000;
                                    foreach (FlagItem fi in alJobOne)
                                    {
                                        if (fi.Index > nComSignIndex1 && fi.Index < n22)
                                        {
                                            n22 = fi.Index;
                                            string strIndexken = fi.Value;
                                        }
                                    }
                                    if (n22 - nComSignIndex1 - strComSignIndex1.Length < ss1Old.Length)
                                    {
                                        twWork.strCity = ss1Old.Substring(nComSignIndex1 + strComSignIndex1.Length, n22 - nComSignIndex1 - strComSignIndex1.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                    }
                                }
                                // A company without details takes as its details the text after
                                // the company's first occurrence past position 0, with line breaks
                                // added. If a closing ） appears within the first ten characters,
                                // as in a bracketed duration, it is cut off together with
                                // everything before it.
                                if (twWork.strCompany.Trim() != "" && twWork.strDetail.Trim() == "")
                                {
                                    int rt = ss1.IndexOf(twWork.strCompany);
                                    if (rt > 0)
                                    {
                                        twWork.strDetail = ss1.Substring(rt + twWork.strCompany.Length, ss1.Length - rt - twWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        rt = twWork.strDetail.IndexOf("）");
                                        if (rt > 0 && rt < 10)
                                        {
                                            twWork.strDetail = twWork.strDetail.Substring(rt + 1, twWork.strDetail.Length - rt - 1);
                                        }
                                    }
                                }
                                // An entry with a company or a title is cleaned up. Commas are
                                // removed from the title. A bracketed duration such as (3年2月),
                                // commas and ～ are removed from the company.
                                if (twWork.strCompany.Trim() != "" || twWork.strTitle.Trim() != "")
                                {
                                    if (twWork.strTitle.Trim() != "")
                                    {
                                        twWork.strTitle = twWork.strTitle.Replace("，", "").Replace(",", "");
                                    }
                                    if (twWork.strCompany.Trim() != "")
                                    {
                                        twWork.strCompany = Regex.Replace(twWork.strCompany, "\\([0-9]{1,2}年[0-9]{0,1}月{0,1}\\)", "");
                                        twWork.strCompany = twWork.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                                    }

                                    if (twWork.strDetail.Trim() != "")
                                    {
                                        // Line breaks are added before 1、, （1）, 1。 and 工作职责及业绩：,
                                        // and doubled breaks are collapsed twice.
                                        twWork.strDetail = twWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        // When 1., 2. and 3. all appear, a break is put before
                                        // each number from 1. to 16. Because 11. contains 1., it
                                        // first becomes '1', a break and '1.', and the next line
                                        // repairs that into a break before 11. The same repair
                                        // covers 12. to 19.
                                        if (twWork.strDetail.IndexOf("1.") >= 0 && twWork.strDetail.IndexOf("2.") > 0 && twWork.strDetail.IndexOf("3.") > 0)
                                        {
                                            twWork.strDetail = twWork.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                            twWork.strDetail = twWork.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                        }
                                    }
                                    if (twWork.strDetail.Trim() != "")
                                    {
                                        // The details go through FormatCompanyDetail. If '·
                                        // Full-time' remains past position 0 with text after it,
                                        // only the text after those 11 characters is kept.
                                        twWork.strDetail = FormatCompanyDetail(twWork.strDetail);
                                        int rt = twWork.strDetail.LastIndexOf("· Full-time");
                                        if (rt > 0 && twWork.strDetail.Length - rt - 11 > 0)
                                        {
                                            twWork.strDetail = twWork.strDetail.Substring(rt + 11, twWork.strDetail.Length - rt - 11);
                                        }
                                    }

                                    // This is the same logo-markup trim as in the labelled layout:
                                    // a title starting with alt= keeps only what follows its last
                                    // >.
                                    if (twWork.strTitle.Trim() != "" && twWork.strTitle.IndexOf("alt=") == 0)
                                    {
                                        int nJobCom = twWork.strTitle.LastIndexOf(">");
                                        if (nJobCom > 0 && nJobCom < twWork.strTitle.Length - 2)
                                        {
                                            twWork.strTitle = twWork.strTitle.Substring(nJobCom + 1, twWork.strTitle.Length - nJobCom - 1);
                                        }
                                    }
                                    // The entry is accepted only when it has both a company and a
                                    // title.
                                    if (twWork.strCompany.Trim() != "" && twWork.strTitle.Trim() != "")
                                    {
                                        alWork.Add(twWork);
                                    }
                                }
                                else if (twWork.strCompany.Trim() == "" && twWork.strTitle.Trim() == "" && twWork.strDetail == "" && ss1.Trim() != "")
                                {
                                    // An entry with no company, title or details yet falls back to
                                    // GetWorkInfoTitleIndex. That method returns where a title
                                    // starts in the text and sets strGsTitle. The text before the
                                    // title becomes the company, and the text after it the
                                    // details.
                                    try
                                    {
                                        string strGsTitle = "";
                                        int nTitleLen = GetWorkInfoTitleIndex(ss1, ref strGsTitle);
                                        if (strGsTitle.Trim() != "" && nTitleLen > 0)
                                        {
                                            twWork.strTitle = strGsTitle;
                                            twWork.strCompany = ss1.Substring(0, nTitleLen);
                                            // The company is cut at the first full-width or ASCII
                                            // comma, or at 搜索同事, each only when found past
                                            // position 0, and 至今 is removed.
                                            if (twWork.strCompany.IndexOf("，") > 0)
                                            {
                                                int na =twWork.strCompany.IndexOf("，");
                                                twWork.strCompany = twWork.strCompany.Substring(0, na).Replace("至今", "");
                                            }
                                            else if (twWork.strCompany.IndexOf(",") > 0)
                                            {
                                                int na = twWork.strCompany.IndexOf(",");
                                                twWork.strCompany = twWork.strCompany.Substring(0, na).Replace("至今", "");
                                            }
                                            else if (twWork.strCompany.IndexOf("搜索同事") > 0)
                                            {
                                                int na = twWork.strCompany.IndexOf("搜索同事");
                                                twWork.strCompany = twWork.strCompany.Substring(0, na).Replace("至今", "");
                                            }
                                            // The begin and end dates, dash characters, 现在, alt="
                                            // and "> are removed from the company, and so is every
                                            // 在 character wherever it occurs. rienceExperience and
                                            // logo are removed last, and the result is trimmed.
                                            if (twWork.strBegin.Trim() != "")
                                            {
                                                twWork.strCompany = twWork.strCompany.Replace(twWork.strBegin.Trim(), "");
                                            }
                                            if (twWork.strEnd.Trim() != "")
                                            {
                                                twWork.strCompany = twWork.strCompany.Replace(twWork.strEnd.Trim(), "");
                                            }
                                            twWork.strCompany = twWork.strCompany.Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("alt=\"", "").Replace("\">", "").Replace("在", "");
                                            twWork.strCompany = twWork.strCompany.Replace("rienceExperience", "").Replace("logo", "").Trim();
                                            twWork.strDetail = ss1.Substring(nTitleLen + strGsTitle.Length, ss1.Length - nTitleLen - strGsTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");


                                            // The entry is skipped when an accepted entry already
                                            // has the same non-empty begin and end.
                                            bool blFlag111 = false;
                                            foreach (TWork twBefore in alWork)
                                            {
                                                if (twBefore.strBegin.Trim() != "" && twBefore.strEnd.Trim() != "" && twBefore.strBegin == twWork.strBegin && twBefore.strEnd == twWork.strEnd)
                                                {
                                                    blFlag111 = true;
                                                }
                                            }
                                            if (blFlag111 == false)
                                            {
                                                if (twWork.strDetail.Trim() != "")
                                                {
                                                    twWork.strDetail = twWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                }
                                                if (twWork.strDetail.Trim() != "")
                                                {
                                                    twWork.strDetail = FormatCompanyDetail(twWork.strDetail);
                                                }
                                                // A title starting with alt= is trimmed so that it
                                                // starts at its last >.
                                                if (twWork.strTitle.Trim() != "" && twWork.strTitle.IndexOf("alt=") == 0)
                                                {
                                                    int nJobCom = twWork.strTitle.LastIndexOf(">");
                                                    if (nJobCom > 0 && nJobCom < twWork.strTitle.Length - 1)
                                                    {
                                                        twWork.strTitle = twWork.strTitle.Substring(nJobCom, twWork.strTitle.Length - nJobCom);
                                                    }
                                                }


                                                // This path also needs a begin date read earlier in
                                                // this pass, so an entry whose dates matched none of
                                                // the range patterns is not added.
                                                if (twWork.strCompany.Trim() != "" && twWork.strTitle.Trim() != "" && twWork.strBegin.Trim() != "")
                                                {
                                                    alWork.Add(twWork);
                                                }

                                            }
                                        }
                                    }
                                    catch (Exception ex1) { }
                                }
                            }
                            #endregion

                            // This ends the loop once the last entry has been cut. Only passes
                            // that did not continue reach it.
                            if (strWorkSource == "")
                            {
                                break;
                            }
                        }
                        catch(Exception ex2)
                        {
                            // An exception inside a pass stops the whole loop; entries accepted
                            // earlier are kept.
                            break;
                        }
                    }

                }
                catch (Exception ex1) { }

                //教育经历
                try
                {
                    // The education markup runs from the education heading to the earliest
                    // trailing LinkedIn section. It is passed on only when both were found and
                    // come in that order, and any errors are ignored.
                    if (strSourceWorkInfo > 0 && strSourceWork1 > 0 && strSourceWorkInfo < strSourceWork1)
                    {
                        GetEducationalExperienceForLinkedinEnglish(sourceHtml.Substring(strSourceWorkInfo, strSourceWork1 - strSourceWorkInfo));
                    }
                }
                catch(Exception ex) { }

                //项目经验
                string strProjectSource = "";
                try
                {
                    // Project text is read only when 项目经验 was found past position 0. Its end is
                    // the nearest later label in alist.
                    if (xiangmujingyanIndex > 0)
                    {
                        int setProject1 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            // The mobile label and the company and project sub-labels may not end
                            // the section, so text such as 所在公司： inside a project does not cut it
                            // short.
                            if (fi.Index > xiangmujingyanIndex && fi.Index < setProject1 && fi.Value != "手机" && fi.Value != "公司：" && fi.Value != "项目职务：" && fi.Value != "所在公司：" && fi.Value != "项目简介：" && fi.Value != "项目职责：" && fi.Value != "项目业绩：" && fi.Value != "职务：")
                            {
                                setProject1 = fi.Index;
                                string strIndexEndProject = fi.Value;
                            }
                        }
                        // The slice starts at xiangmujingyanIndex itself, because the label's four
                        // characters are added and then subtracted, so 项目经验 stays in the text
                        // while 项目经历 is removed. Example: the label at 800 and the next boundary
                        // at 1500 give Substring(800, 700).
                        if (setProject1 - xiangmujingyanIndex - strXiangmujingyan.Length < getTxt.Length)
                        {
                            strProjectSource = getTxt.Substring(xiangmujingyanIndex + strXiangmujingyan.Length - 4, setProject1 - xiangmujingyanIndex - strXiangmujingyan.Length + 4).Replace("项目经历", "");
                            // Line breaks go before 项目简介：, 项目职责：, 项目职务： and 所在公司：, and after
                            // 工作任务：, 。 and ；. The result is stored in the class field PPX1.
                            strProjectSource = strProjectSource.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            PPX1 = strProjectSource;
                        }
                    }
                }
                catch(Exception ex2)
                {

                }

                // The name sources are tried in order, each only while the name is still empty.
                // First come LinkedIn heading classes in the markup, then label and pattern reads
                // of the text, then c.getName, then more text patterns and LinkedIn forms.
                string strNameSurface = "";
                string strAgeInfo = "";
                // These are two variants of the old LinkedIn top-card heading. The name is the
                // text between the opening tag and the next </h1>.
                string strLastNameInfo = "<h1 class=\"pv-top-card-section__name Sans-26px-black-85% mb1\">";
                int strNameInfo1 = sourceHtml.IndexOf(strLastNameInfo);
                if (strNameInfo1 < 0)
                {
                    strLastNameInfo = "<h1 class=\"pv-top-card-section__name Sans-26px-black-85%\">";
                    strNameInfo1 = sourceHtml.IndexOf(strLastNameInfo);
                }
                if (strNameInfo1 > 0)
                {
                    int strNameInfo2 = sourceHtml.Substring(strNameInfo1 + strLastNameInfo.Length, sourceHtml.Length - strNameInfo1 - strLastNameInfo.Length).IndexOf("</h1>");
                    if (strNameInfo2 > 0)
                    {
                        strNameSurface = sourceHtml.Substring(strNameInfo1 + strLastNameInfo.Length, strNameInfo2);
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // This is the LinkedIn profile-card name: letters, brackets, spaces and CJK
                    // characters inside the span marked with the basic-card-name test id.
                    rJobNew = new Regex("data-testid=\"data-test-profile-basic-card-name\">[a-zA-Z\\(\\)\\ （）\\u4e00-\\u9fa5]+</span>");
                    mJobNew = rJobNew.Match(sourceHtml);
                    gcJobNew = mJobNew.Groups;
                    string strNameNew = gcJobNew[0].Value;
                    if (strNameNew.Trim() != "")
                    {
                        strNameSurface = strNameNew.Replace("data-testid=\"data-test-profile-basic-card-name\">", "").Replace("</span>", "");
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // Next come the t-24 list item and the t-24 heading classes, each read up to
                    // the first closing tag after the opening one.
                    strLastNameInfo = "<li class=\"inline t-24 t-black t-normal break-words\">";
                    strNameInfo1 = sourceHtml.IndexOf(strLastNameInfo);
                    if (strNameInfo1 > 0)
                    {
                        int strNameInfo2 = sourceHtml.IndexOf("</li>", strNameInfo1);
                        if (strNameInfo2 > 0)
                        {
                            strNameSurface = sourceHtml.Substring(strNameInfo1 + strLastNameInfo.Length, strNameInfo2 - strNameInfo1 - strLastNameInfo.Length);
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    strLastNameInfo = "inline t-24 v-align-middle break-words\">";
                    strNameInfo1 = sourceHtml.IndexOf(strLastNameInfo);
                    if (strNameInfo1 > 0)
                    {
                        int strNameInfo2 = sourceHtml.IndexOf("</h1>", strNameInfo1);
                        if (strNameInfo2 > 0)
                        {
                            strNameSurface = sourceHtml.Substring(strNameInfo1 + strLastNameInfo.Length, strNameInfo2 - strNameInfo1 - strLastNameInfo.Length);
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // When the label 姓名 is present, position 0 included, the name is read up to
                    // the nearest later label, with colons removed.
                    if (NameIndex >= 0)
                    {
                        int n22 = 1000000;
                        string str33 = "";
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > NameIndex && fi.Index < n22)
                            {
                                n22 = fi.Index;
                                str33 = fi.Value;
                            }
                        }
                        if (n22 - NameIndex - strName.Length < getTxt.Length)
                        {
                            strNameSurface = getTxt.Substring(NameIndex + strName.Length, n22 - NameIndex - strName.Length).Replace("：", "").Replace(":", "");
                        }
                        // A value shaped like 'CandidateName…推荐日期…' keeps only what lies between
                        // those two words.
                        if (strNameSurface.IndexOf("CandidateName") == 0 && strNameSurface.IndexOf("推荐日期") > 0)
                        {
                            strNameSurface = strNameSurface.Substring(0, strNameSurface.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                        }
                        // A value over three characters is cut to three, unless the next label is
                        // 性别. With 性别 next and a value over 30 characters, the 姓名…性别 pattern below
                        // is used instead. Anything in between is kept as read.
                        if (strNameSurface.Length > 3 && str33 != "性别")
                        {
                            strNameSurface = strNameSurface.Substring(0, 3);
                        }
                        else if (str33 == "性别" && strNameSurface.Length > 30)
                        {
                            // The pattern is 姓名, an optional ：, two or three CJK characters, 性别,
                            // an optional ：, and then 男 or 女. The name is the part before 性别, with
                            // 姓名 and ： removed.
                            rJobNew = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                            mJobNew = rJobNew.Match(getTxt);
                            gcJobNew = mJobNew.Groups;
                            strNameSurface = gcJobNew[0].Value;
                            if (strNameSurface.Trim() != "")
                            {
                                strNameSurface = strNameSurface.Substring(0, strNameSurface.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                            }

                        }
                    }
                    else if (strChineseNameIndex > 0)
                    {
                        // The 中文名： path reads the span the same way, but only when it is longer
                        // than 0; the value is trimmed and cut to three characters.
                        int n22 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > strChineseNameIndex && fi.Index < n22)
                            {
                                n22 = fi.Index;
                                string strIndexken = fi.Value;
                            }
                        }
                        if (n22 - strChineseNameIndex - strChineseName.Length < getTxt.Length && n22 - strChineseNameIndex - strChineseName.Length > 0)
                        {
                            strNameSurface = getTxt.Substring(strChineseNameIndex + strChineseName.Length, n22 - strChineseNameIndex - strChineseName.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                        if (strNameSurface.Trim().Length > 3)
                        {
                            strNameSurface = strNameSurface.Substring(0, 3);
                        }
                    }
                    else if (strBasePersonIndex >= 0 && gongzuoIndex > 0 && gongzuoIndex > strBasePersonIndex + 6)
                    {
                        // The 个人信息 path applies when 工作年限 follows it by more than six characters.
                        // The name is the text from six characters after 个人信息 (four for the label,
                        // two more) up to 工作年限, cut to three characters if over 20. Example: 个人信息
                        // at 10 and 工作年限 at 30 give Substring(16, 14).
                        strNameSurface = getTxt.Substring(strBasePersonIndex + 6, gongzuoIndex - 6 - strBasePersonIndex);
                        if (strNameSurface.Length > 20)
                        {
                            strNameSurface = strNameSurface.Substring(0, 3);
                        }
                    }
                    else
                    {

                        string strNameSurface1 = "";
                        // With no usable label, the markup is searched for the first h1 or h2
                        // followed by a span. If that fails, a looser form is tried where the tag
                        // need not close at once, and then an h1 with a style attribute.
                        rJobNew = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                        mJobNew = rJobNew.Match(sourceHtml);
                        gcJobNew = mJobNew.Groups;
                        strNameSurface1 = gcJobNew[0].Value;
                        if (strNameSurface1.Trim() == "")
                        {
                            rJobNew = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                            mJobNew = rJobNew.Match(sourceHtml);
                            gcJobNew = mJobNew.Groups;
                            strNameSurface1 = gcJobNew[0].Value;
                            if (strNameSurface1.Trim() == "")
                            {
                                rJobNew = new Regex("<H1 style=.*|<h1 style=.*");
                                mJobNew = rJobNew.Match(sourceHtml);
                                gcJobNew = mJobNew.Groups;
                                strNameSurface1 = gcJobNew[0].Value;
                            }
                        }
                        // The match is converted to text, \r is removed, the result is upper-cased
                        // and <SPAN is dropped. Anything over 20 characters is discarded.
                        strNameSurface1 = p.parsehtml(strNameSurface1);
                        strNameSurface1 = Regex.Replace(strNameSurface1, "\\r", "");
                        strNameSurface1 = strNameSurface1.ToUpper().Replace("<SPAN", "");
                        if (strNameSurface1.Trim().Length > 20)
                        {
                            strNameSurface1 = "";
                        }
                        if (strNameSurface1.Trim() == "")
                        {
                            // These text patterns have the name before a bracket holding gender
                            // and age: name(男,28岁), then name(…)(男,28岁), then name（男28岁） with
                            // full-width brackets. The name is what precedes the first bracket.
                            rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                            mJobNew = rJobNew.Match(getTxt);
                            gcJobNew = mJobNew.Groups;
                            strNameSurface1 = gcJobNew[0].Value;
                            if (strNameSurface1.Trim() != "")
                            {
                                strNameSurface1 = strNameSurface1.Substring(0, strNameSurface1.IndexOf("("));
                            }
                            else
                            {
                                rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                                mJobNew = rJobNew.Match(getTxt);
                                gcJobNew = mJobNew.Groups;
                                strNameSurface1 = gcJobNew[0].Value;
                                if (strNameSurface1.Trim() != "")
                                {
                                    strNameSurface1 = strNameSurface1.Substring(0, strNameSurface1.IndexOf("("));
                                }
                                else
                                {
                                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                    mJobNew = rJobNew.Match(getTxt);
                                    gcJobNew = mJobNew.Groups;
                                    strNameSurface1 = gcJobNew[0].Value;
                                    if (strNameSurface1.Trim() != "")
                                    {
                                        strNameSurface1 = strNameSurface1.Substring(0, strNameSurface1.IndexOf("（"));
                                    }
                                }
                            }
                            // An age followed by a full birth date in full-width brackets, such as
                            // 28岁（…年…月…日）, leaves the date inside the brackets as strAgeInfo.
                            rJobNew = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                            mJobNew = rJobNew.Match(getTxt);
                            gcJobNew = mJobNew.Groups;
                            strAgeInfo = gcJobNew[0].Value;
                            if (strAgeInfo.Trim() != "")
                            {
                                int ttFlag = strAgeInfo.IndexOf("（");
                                strAgeInfo = strAgeInfo.Substring(ttFlag + 1, strAgeInfo.Length - ttFlag - 1).Replace("）", "");
                            }
                            // This runs only when no birth label was found and no age has been
                            // read yet. A bare two-digit age such as 28岁, which is always three
                            // characters when matched, becomes a birth year: the current year
                            // minus 28.
                            if (birthDayIndex < 0 && BirthIndex < 0 && BirthNewIndex < 0 && strAgeInfo.Trim() == "")
                            {
                                rJobNew = new Regex("[1-9]{1}[0-9]{1}岁");
                                mJobNew = rJobNew.Match(getTxt);
                                gcJobNew = mJobNew.Groups;
                                strAgeInfo = gcJobNew[0].Value;
                                if (strAgeInfo.Length == 3)
                                {
                                    strAgeInfo = strAgeInfo.Replace("岁", "");
                                    if (GetBaseInfo.IsNum(strAgeInfo))
                                    {
                                        DateTime d1111 = DateTime.Now;
                                        strAgeInfo = Convert.ToString(d1111.Year - int.Parse(strAgeInfo));
                                    }
                                }
                            }
                        }
                        // The name from the markup or from a bracket pattern becomes the name,
                        // which may still be empty.
                        strNameSurface = strNameSurface1;
                    }
                    if (strNameSurface.Trim() == "")
                    {
                        // Next, the name is the two or three CJK characters just before 简历编号：.
                        rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                        mJobNew = rJobNew.Match(getTxt);
                        gcJobNew = mJobNew.Groups;
                        strNameSurface = gcJobNew[0].Value;
                        if (strNameSurface.Trim() != "")
                        {
                            strNameSurface = strNameSurface.Replace("简历编号：", "");
                        }
                    }
                    if (strNameSurface.Trim() == "")
                    {
                        // Failing that, the name is the three characters before 简历编号, colon or
                        // not, with p removed, so '甲乙p简历编号' gives 甲乙. At least three characters
                        // must come before it.
                        int strge = getTxt.IndexOf("简历编号");
                        if (strge >= 3)
                        {
                            strNameSurface = getTxt.Substring(strge - 3, 3);
                            strNameSurface = strNameSurface.Replace("p", "");
                        }
                    }
                    if (strNameSurface.Trim() == "")
                    {
                        // These are profile lines of the form name…工作经验|gender|, with six or seven
                        // CJK characters, or nine or ten including commas and ：, before 工作经验. The
                        // first three characters are kept.
                        rJobNew = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                        mJobNew = rJobNew.Match(getTxt);
                        gcJobNew = mJobNew.Groups;
                        string strChSource = gcJobNew[0].Value;
                        if (strChSource.Trim() != "" && strChSource.Length > 5)
                        {
                            strNameSurface = strChSource.Substring(0, 3);
                        }
                        else
                        {
                            rJobNew = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                            mJobNew = rJobNew.Match(getTxt);
                            gcJobNew = mJobNew.Groups;
                            strChSource = gcJobNew[0].Value;
                            if (strChSource.Trim() != "" && strChSource.Length > 5)
                            {
                                strNameSurface = strChSource.Substring(0, 3);
                            }
                            else
                            {
                                // With a range of years or 'n年以上' before 工作经验, only two or three
                                // CJK characters come before the digits, so digits are stripped
                                // from the first three characters. Example: '甲乙3-5年工作经验|' gives
                                // '甲乙3' and then 甲乙.
                                rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                                mJobNew = rJobNew.Match(getTxt);
                                gcJobNew = mJobNew.Groups;
                                strChSource = gcJobNew[0].Value;
                                if (strChSource.Trim() != "" && strChSource.Length > 5)
                                {
                                    strNameSurface = strChSource.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                    mJobNew = rJobNew.Match(getTxt);
                                    gcJobNew = mJobNew.Groups;
                                    strChSource = gcJobNew[0].Value;
                                    if (strChSource.Trim() != "" && strChSource.Length > 5)
                                    {
                                        strNameSurface = strChSource.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                    }
                                    else
                                    {
                                        // Further forms are 应届毕业生|gender|, n年工作经验| and n年以上工作经验|
                                        // after the name, each keeping three characters. The last
                                        // form is the name between % and 流程状态：.
                                        rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                        mJobNew = rJobNew.Match(getTxt);
                                        gcJobNew = mJobNew.Groups;
                                        strChSource = gcJobNew[0].Value;
                                        if (strChSource.Trim() != "" && strChSource.Length > 5)
                                        {
                                            strNameSurface = strChSource.Substring(0, 3);
                                        }
                                        else
                                        {
                                            rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                            mJobNew = rJobNew.Match(getTxt);
                                            gcJobNew = mJobNew.Groups;
                                            strChSource = gcJobNew[0].Value;
                                            if (strChSource.Trim() != "" && strChSource.Length > 5)
                                            {
                                                strNameSurface = strChSource.Substring(0, 3);
                                            }
                                            else
                                            {
                                                rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                                mJobNew = rJobNew.Match(getTxt);
                                                gcJobNew = mJobNew.Groups;
                                                strChSource = gcJobNew[0].Value;
                                                if (strChSource.Trim() != "" && strChSource.Length > 5)
                                                {
                                                    strNameSurface = strChSource.Substring(0, 3);
                                                }
                                                else
                                                {
                                                    rJobNew = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                    mJobNew = rJobNew.Match(getTxt);
                                                    gcJobNew = mJobNew.Groups;
                                                    strNameSurface = gcJobNew[0].Value;
                                                    strNameSurface = strNameSurface.Replace("流程状态：", "").Replace("%", "");
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (strNameSurface.Trim() == "")
                {
                    // This form has two CJK characters before an 'n-m年工作经验|' range, and only the
                    // first two characters are kept.
                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim().Length > 4)
                    {
                        strNameSurface = strNameSurface.Substring(0, 2);
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // This form is name, gender, then 目前公司：. The name is cut before the last 男, or
                    // else the last 女, so '甲乙男目前公司：' gives 甲乙.
                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Length > 4)
                    {
                        int strNnmeInfo = strNameSurface.LastIndexOf("男");
                        if (strNnmeInfo > 0)
                        {
                            strNameSurface = strNameSurface.Substring(0, strNnmeInfo);
                        }
                        else
                        {
                            strNnmeInfo = strNameSurface.LastIndexOf("女");
                            if (strNnmeInfo > 0)
                            {
                                strNameSurface = strNameSurface.Substring(0, strNnmeInfo);
                            }
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // This form is a digit, the name and 流程状态：标签：ID:. The labels and every digit
                    // are removed.
                    rJobNew = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim() != "")
                    {
                        strNameSurface = strNameSurface.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // c.getName searches the markup and the text by its own rules.
                    strNameSurface = c.getName(sourceHtml, getTxt);
                }
                if (strNameSurface.Trim() == "")
                {
                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim() != "")
                    {
                        strNameSurface = strNameSurface.Substring(0, strNameSurface.IndexOf("简历编号："));
                    }
                    else
                    {
                        if (strNameSurface.Trim() == "")
                        {
                            // The form name（男，28岁）, with full-width brackets and comma, also sets
                            // the age to 28; being two digits, it is later turned into a birth
                            // year. 出 is removed from the name.
                            rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            mJobNew = rJobNew.Match(getTxt);
                            gcJobNew = mJobNew.Groups;
                            strNameSurface = gcJobNew[0].Value;
                            if (strNameSurface.Trim() != "")
                            {
                                string strNozwInfo = strNameSurface;
                                int ddd111 = strNozwInfo.IndexOf("（");
                                if (ddd111 > 0)
                                {
                                    strNameSurface = strNozwInfo.Substring(0, ddd111).Replace("出", "");
                                    strNozwInfo = strNozwInfo.Substring(ddd111 + 1, strNozwInfo.Length - ddd111 - 1);
                                    strAgeInfo = strNozwInfo.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }

                            }
                        }

                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // This form is name, gender, age and (yyyy年m月). The name ends before 男, or
                    // else before 女.
                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim() != "")
                    {
                        int dddd = strNameSurface.IndexOf("男");
                        if (dddd > 0)
                        {
                            strNameSurface = strNameSurface.Substring(0, dddd);
                        }
                        else
                        {
                            dddd = strNameSurface.IndexOf("女");
                            if (dddd > 0)
                            {
                                strNameSurface = strNameSurface.Substring(0, dddd);
                            }
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // This form is 名： followed by two or three CJK characters. A trailing 性 from a
                    // following 性别 is removed, so '姓名：甲乙性别' gives 甲乙. The alternative is the
                    // characters before 性别: with an ASCII colon.
                    rJobNew = new Regex("名：[\\u4e00-\\u9fa5]{2,3}");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim() != "")
                    {
                        strNameSurface = strNameSurface.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                        mJobNew = rJobNew.Match(getTxt);
                        gcJobNew = mJobNew.Groups;
                        strNameSurface = gcJobNew[0].Value;
                        if (strNameSurface.Trim() != "")
                        {
                            strNameSurface = strNameSurface.Replace("性别:", "");
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // This form is name, gender, a two-digit age and （. Three characters are kept,
                    // or two when the third is the gender, so '甲乙男28岁（' gives 甲乙.
                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim() != "")
                    {
                        strNameSurface = strNameSurface.Trim().Substring(0, 3);
                        if (strNameSurface.Substring(2, 1) == "男" || strNameSurface.Substring(2, 1) == "女")
                        {
                            strNameSurface = strNameSurface.Substring(0, 2);
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // This form is name, 手机：, a mobile number starting with 1, and the gender. The
                    // name is everything before the first 1, minus 手机：.
                    rJobNew = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim() != "")
                    {
                        int dd = strNameSurface.IndexOf("1");
                        if (dd > 0)
                        {
                            strNameSurface = strNameSurface.Substring(0, dd).Replace("手机：", "");
                        }
                    }
                }
                if (strNameSurface.Trim() != "")
                {
                    // A name found so far goes through FormatName. The next three sources are
                    // tried only when the name is still empty.
                    strNameSurface = FormatName(strNameSurface.Trim());
                }
                if (strNameSurface.Trim() == "")
                {
                    // This is LinkedIn Chinese interface text: 更多操作, the name, and an optional
                    // digit followed by 度联系人. Both ends are stripped.
                    rJobNew = new Regex("更多操作[a-zA-Z\\(\\)（）\\u4e00-\\u9fa5]+[0-9]{0,1}度联系人");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strNameSurface = gcJobNew[0].Value;
                    if (strNameSurface.Trim() != "")
                    {
                        strNameSurface = strNameSurface.Replace("更多操作", "");
                        strNameSurface = Regex.Replace(strNameSurface, "[0-9]{0,1}度联系人", "");
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // For the old top-card heading, the name runs from the last > before the final
                    // character to the last <. Example: 'pv-top-card-section__name x">Name</h1>'
                    // gives Name.
                    rJobNew = new Regex("pv-top-card-section__name.+>.+<\\/h1>");
                    mJobNew = rJobNew.Match(sourceHtml);
                    gcJobNew = mJobNew.Groups;
                    string strNameFrom = gcJobNew[0].Value;
                    if (strNameFrom.Trim() != "")
                    {
                        int n11 = strNameFrom.Substring(0, strNameFrom.Length - 1).LastIndexOf(">");
                        int n22 = strNameFrom.LastIndexOf("<");
                        if (n11 > 0 && n22 > n11)
                        {
                            strNameSurface = strNameFrom.Substring(n11 + 1, n22 - n11 - 1);
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // The same extraction is applied to the text-heading-xlarge heading class.
                    rJobNew = new Regex("<h1 class=\"text-heading-xlarge inline t-24 v-align-middle break-words\">.+<\\/h1>");
                    mJobNew = rJobNew.Match(sourceHtml);
                    gcJobNew = mJobNew.Groups;
                    string strNameFrom = gcJobNew[0].Value;
                    if (strNameFrom.Trim() != "")
                    {
                        int n11 = strNameFrom.Substring(0, strNameFrom.Length - 1).LastIndexOf(">");
                        int n22 = strNameFrom.LastIndexOf("<");
                        if (n11 > 0 && n22 > n11)
                        {
                            strNameSurface = strNameFrom.Substring(n11 + 1, n22 - n11 - 1);
                        }
                    }
                }
                if (strNameSurface.Trim() == "")
                {
                    // 'Name|职业档案' counts only when the whole trimmed text starts with it.
                    rJobNew = new Regex("[a-zA-Z\\(\\)（）\\u4e00-\\u9fa5]+\\|职业档案");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    string strNameYdh = gcJobNew[0].Value;
                    if (strNameYdh.Trim() != "" && getTxt.Trim().IndexOf(strNameYdh) == 0)
                    {
                        strNameSurface = strNameYdh.Replace("|职业档案", "");
                    }
                }
                if (strNameSurface.Trim() != "")
                {
                    // The name is cut at its first < past position 0.
                    int n11 = strNameSurface.IndexOf("<");
                    if (n11 > 0 && n11 < strNameSurface.Length)
                    {
                        strNameSurface = strNameSurface.Substring(0, n11);
                    }
                }
                if (strNameSurface.Trim() != "")
                {
                    // PPYDM receives the result of GetBaseInfo.Convert(name, false).
                    PPYDM = GetBaseInfo.Convert(strNameSurface, false);
                }

                string strPPNamePF = "";
                string strPPaddress = "";
                // English city names in the markup map to Chinese city names. The first listed
                // city found past position 0 wins, so a profile that mentions two of them gets the
                // one listed earlier.
                if (sourceHtml.IndexOf("Beijing City") > 0 || sourceHtml.IndexOf("Beijing, China") > 0)
                {
                    strPPaddress = "北京";
                }
                else if (sourceHtml.IndexOf("Shanghai City") > 0 || sourceHtml.IndexOf("Shanghai, China") > 0)
                {
                    strPPaddress = "上海";
                }
                else if (sourceHtml.IndexOf("Hangzhou City") > 0 || sourceHtml.IndexOf("Hangzhou, Zhejiang, China") > 0)
                {
                    strPPaddress = "杭州";
                }
                else if (sourceHtml.IndexOf("Nanjing City") > 0 || sourceHtml.IndexOf("Nanjing City, Jiangsu, China") > 0)
                {
                    strPPaddress = "南京";
                }
                else if (sourceHtml.IndexOf("Guangzhou City") > 0 || sourceHtml.IndexOf("Guangzhou City, Jiangsu, China") > 0)
                {
                    strPPaddress = "广州";
                }
                else if (sourceHtml.IndexOf("Shenzhen City") > 0 || sourceHtml.IndexOf("Shenzhen City, Jiangsu, China") > 0)
                {
                    strPPaddress = "深圳";
                }
                else if (sourceHtml.IndexOf("Chengdu City") > 0 || sourceHtml.IndexOf("Chengdu City, Sichuan, China") > 0)
                {
                    strPPaddress = "成都";
                }
                else if (sourceHtml.IndexOf("Chongqing City") > 0 || sourceHtml.IndexOf("Chongqing, China") > 0)
                {
                    strPPaddress = "重庆";
                }
                // A location heading that ends in China</h3> after an inline-block element
                // overrides that mapping. Its text goes through GetCompanyCity once 所在地区 is
                // removed.
                rJobNew = new Regex("inline\\-block\"\\>.+China\\<\\/h3\\>");
                mJobNew = rJobNew.Match(sourceHtml);
                gcJobNew = mJobNew.Groups;
                if (gcJobNew[0].Value != "")
                {
                    strPPaddress = gcJobNew[0].Value.Replace("所在地区", "");
                    strPPaddress = GetCompanyCity(strPPaddress);
                }
                if (strPPaddress.Trim() == "")
                {
                    // Only if there is still no address, the value is read after 居住地, else 家庭地址,
                    // else CurrentWorkingPlace:, else 现住址. 地址 is refused as a boundary in the
                    // first three reads because it can be found inside 家庭地址.
                    if (juzhuIndex > 0)
                    {
                        int n33 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > juzhuIndex && fi.Index < n33 && fi.Value != "地址")
                            {
                                n33 = fi.Index;
                                string strFlag12 = fi.Value;
                            }
                        }
                        // This read requires a positive length as well as the usual upper bound.
                        if (n33 - juzhuIndex - strJuzhu.Length < getTxt.Length && n33 - juzhuIndex - strJuzhu.Length > 0)
                        {
                            strPPaddress = getTxt.Substring(juzhuIndex + strJuzhu.Length, n33 - juzhuIndex - strJuzhu.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (HomeAdressIndex > 0)
                    {
                        int n33 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > HomeAdressIndex && fi.Index < n33 && fi.Value != "地址")
                            {
                                n33 = fi.Index;
                                string strFlag12 = fi.Value;
                            }
                        }
                        if (n33 - HomeAdressIndex - strHomeAdress.Length < getTxt.Length)
                        {
                            strPPaddress = getTxt.Substring(HomeAdressIndex + strHomeAdress.Length, n33 - HomeAdressIndex - strHomeAdress.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (strNowWorkIndex > 0)
                    {
                        int n33 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > strNowWorkIndex && fi.Index < n33 && fi.Value != "地址")
                            {
                                n33 = fi.Index;
                                string strFlag12 = fi.Value;
                            }
                        }
                        if (n33 - strNowWorkIndex - strNowWork.Length < getTxt.Length && n33 - strNowWorkIndex - strNowWork.Length > 0)
                        {
                            strPPaddress = getTxt.Substring(strNowWorkIndex + strNowWork.Length, n33 - strNowWorkIndex - strNowWork.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                    }
                    else if (juzhuAddressIndex > 0)
                    {
                        int n33 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > juzhuAddressIndex && fi.Index < n33)
                            {
                                n33 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (n33 - juzhuAddressIndex - strJuZhuAddress.Length < getTxt.Length)
                        {
                            strPPaddress = getTxt.Substring(juzhuAddressIndex + strJuZhuAddress.Length, n33 - juzhuAddressIndex - strJuZhuAddress.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strPPaddress.Trim() == "")
                {
                    // Failing those, the address is the two characters after 现居住于, trimmed.
                    string strPPADDRESSIndex = "现居住于";
                    int nIndex1 = c.GetMatchIndex(strPPADDRESSIndex, getTxt);
                    if (nIndex1 > 0)
                    {
                        strPPaddress = getTxt.Substring(nIndex1 + strPPADDRESSIndex.Length, 2).Trim();
                    }
                }
                // An address that is empty or over 20 characters is replaced by c.GetA0112.
                if (strPPaddress.Trim() == "" || strPPaddress.Length > 20)
                {
                    strPPaddress = c.GetA0112(getTxt);
                }
                // An address longer than two characters loses spaces, hyphens and the listed
                // province names, and then keeps its first two characters. Example: '广东省深圳市'
                // becomes '深圳市' and then 深圳.
                if (strPPaddress.Length > 2)
                {
                    strPPaddress = strPPaddress.Replace(" ", "");
                    strPPaddress = strPPaddress.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (strPPaddress.Length > 2)
                    {
                        strPPaddress = strPPaddress.Substring(0, 2);
                    }
                }
                // For the birth date, DateofBirth： is tried first, then 出生日期, 出生年月, 出身年月 and
                // finally 年龄, each only when the labels before it are absent.
                if (strGirthdayIndex > 0)
                {
                    int n33 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strGirthdayIndex && fi.Index < n33)
                        {
                            n33 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n33 - strGirthdayIndex - strGirthday.Length < getTxt.Length && n33 - strGirthdayIndex - strGirthday.Length > 0)
                    {
                        strAgeInfo = getTxt.Substring(strGirthdayIndex + strGirthday.Length, n33 - strGirthdayIndex - strGirthday.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    // A DateofBirth value over 15 characters keeps its first four.
                    if (strAgeInfo.Length > 15)
                    {
                        strAgeInfo = strAgeInfo.Substring(0, 4);
                    }
                }
                else if (birthDayIndex > 0)
                {
                    int n33 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > birthDayIndex && fi.Index < n33)
                        {
                            n33 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n33 - birthDayIndex - strBirthDay.Length)
                    {
                        // For these labels a span over 12 characters keeps only the 10 characters
                        // after the label. Example: 出生日期 at 100 and the next label at 130 give a
                        // span of 26, so Substring(104, 10) is read.
                        if (n33 - birthDayIndex - strBirthDay.Length > 12)
                        {
                            strAgeInfo = getTxt.Substring(birthDayIndex + strBirthDay.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strAgeInfo = getTxt.Substring(birthDayIndex + strBirthDay.Length, n33 - birthDayIndex - strBirthDay.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (BirthIndex > 0)
                {
                    int n33 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > BirthIndex && fi.Index < n33)
                        {
                            n33 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n33 - BirthIndex - strBirth.Length)
                    {
                        if (n33 - BirthIndex - strBirth.Length > 12)
                        {
                            strAgeInfo = getTxt.Substring(BirthIndex + strBirth.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strAgeInfo = getTxt.Substring(BirthIndex + strBirth.Length, n33 - BirthIndex - strBirth.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (BirthNewIndex > 0)
                {
                    int n33 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > BirthNewIndex && fi.Index < n33)
                        {
                            n33 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n33 - BirthNewIndex - strBirthNew.Length)
                    {
                        if (n33 - BirthNewIndex - strBirthNew.Length > 12)
                        {
                            strAgeInfo = getTxt.Substring(BirthNewIndex + strBirthNew.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strAgeInfo = getTxt.Substring(BirthNewIndex + strBirthNew.Length, n33 - BirthNewIndex - strBirthNew.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (ageIndex > 0)
                {
                    // 年龄, an optional colon and two digits give those two digits, so 年龄：28 gives
                    // 28. Otherwise the span up to the next label is used.
                    rJobNew = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    strAgeInfo = gcJobNew[0].Value;
                    if (strAgeInfo.Trim() != "")
                    {
                        strAgeInfo = strAgeInfo.Substring(strAgeInfo.Length - 2, 2);
                    }
                    else
                    {
                        int n33 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > ageIndex && fi.Index < n33)
                            {
                                n33 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n33 - ageIndex - strAge.Length)
                        {
                            strAgeInfo = getTxt.Substring(ageIndex + strAge.Length, n33 - ageIndex - strAge.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strAgeInfo.Trim() == "")
                {
                    // The fallback is c.getBirthForZhiLian over the text.
                    strAgeInfo = c.getBirthForZhiLian(getTxt).ToString();
                }
                // Fragments such as 工作, 最近 and 公 are removed; they are pieces of labels like 工作年限,
                // 最近工作 or 公司 that can follow the value.
                strAgeInfo = strAgeInfo.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
                // A two-digit number is read as an age and becomes a birth year, the current year
                // minus that age.
                if (strAgeInfo.Length == 2 && GetBaseInfo.IsNum(strAgeInfo))
                {
                    DateTime d1111 = DateTime.Now;
                    strAgeInfo = Convert.ToString(d1111.Year - int.Parse(strAgeInfo));
                }
                string strMarriageInfo = "";
                // 未婚 wins over 已婚 when both appear. A hit at position 0 is ignored.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strMarriageInfo = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strMarriageInfo = "已婚";
                }

                string strEmailInfo = "";
                // Email and phone are extracted only when blAnanlyProject is true; otherwise both
                // stay empty.
                if (blAnanlyProject)
                {
                    
                    // The email text comes from c.getEmailForLinkedInForEnglish over the markup
                    // and is lower-cased, so the label tests below also catch Email and E-mail.
                    // The first label found, tried in the order 电子邮件, email, e-mail, is cut off
                    // together with everything before it.
                    strEmailInfo = c.getEmailForLinkedInForEnglish(sourceHtml).ToString();
                    if (strEmailInfo != "")
                    {
                        strEmailInfo = strEmailInfo.ToLower();
                        if (strEmailInfo.IndexOf("电子邮件") >= 0)
                        {
                            int na = strEmailInfo.IndexOf("电子邮件");
                            strEmailInfo = strEmailInfo.Substring(na + 4, strEmailInfo.Length - na - 4);
                        }
                        else if (strEmailInfo.IndexOf("email") >= 0)
                        {
                            int na = strEmailInfo.IndexOf("email");
                            strEmailInfo = strEmailInfo.Substring(na + 5, strEmailInfo.Length - na - 5);
                        }
                        else if (strEmailInfo.IndexOf("e-mail") >= 0)
                        {
                            int na = strEmailInfo.IndexOf("e-mail");
                            strEmailInfo = strEmailInfo.Substring(na + 6, strEmailInfo.Length - na - 6);
                        }
   
                    }
                    int strEmailInfoLen = strEmailInfo.Length;
                }

                string strXingZhiInfo = "";
                // For years of work, GetnianxianJob is tried first, then the first phrase from the
                // list below that is found past position 0.
                strXingZhiInfo = GetnianxianJob(getTxt);
                if (strXingZhiInfo == "")
                {
                    string strJobIndex1 = "在读学生";
                    string strJobIndex2 = "应届毕业生";
                    string strJobIndex3 = "一年以上";
                    string strJobIndex4 = "二年以上";
                    string strJobIndex5 = "三年以上";
                    string strJobIndex6 = "五年以上";
                    string strJobIndex7 = "八年以上";
                    string strJobIndex8 = "十年以上";
                    string strJobIndex9 = "一年半";
                    string strJobIndex10 = "一年";
                    string strJobIndex11 = "二年半";
                    string strJobIndex12 = "二年";
                    string strJobIndex13 = "三年半";
                    string strJobIndex14 = "三年";
                    string strJobIndex15 = "四年半";
                    string strJobIndex16 = "四年";
                    string strJobIndex17 = "五年半";
                    string strJobIndex18 = "五年";
                    string strJobIndex19 = "半年";
                    string strJobIndex20 = "1年工作经验";
                    string strJobIndex21 = "2年工作经验";
                    string strJobIndex22 = "3年工作经验";
                    string strJobIndex23 = "4年工作经验";
                    string strJobIndex24 = "5年工作经验";
                    string strJobIndex25 = "6年工作经验";
                    string strJobIndex26 = "7年工作经验";
                    string strJobIndex27 = "8年工作经验";
                    string strJobIndex28 = "9年工作经验";
                    string strJobIndex29 = "10年工作经验";
                    // The phrases are tried in this order, and longer forms come before the
                    // shorter forms they contain, so a text with 三年以上 yields 三年以上 rather than 三年.
                    string[] strarr1 = new string[] 
                    { 
                        strJobIndex1, strJobIndex2, strJobIndex3, strJobIndex4,
                        strJobIndex5, strJobIndex6,strJobIndex7, strJobIndex8, strJobIndex9, strJobIndex10, strJobIndex11, strJobIndex12,
                        strJobIndex13, strJobIndex14, strJobIndex15, strJobIndex16, strJobIndex17, strJobIndex18, strJobIndex19, strJobIndex20,
                        strJobIndex21, strJobIndex22, strJobIndex23, strJobIndex24, strJobIndex25, strJobIndex26,strJobIndex27, strJobIndex28,strJobIndex29
                    };
                    for (int i = 0; i < strarr1.Length; i++)
                    {
                        if (c.GetMatchIndex(strarr1[i].ToString(), getTxt) > 0)
                        {
                            strXingZhiInfo = strarr1[i].Trim().ToString();
                            break;
                        }
                    }
                }

                if (strXingZhiInfo.Trim() == "")
                {
                    strXingZhiInfo = "";
                    // If there is still nothing, the span after 工作年限 is used. Otherwise the span
                    // after the last 工作经验 is used, provided 自我评价 comes after it, with 所属行业 not
                    // allowed to end that span. A result over 15 characters is dropped.
                    if (gongzuoIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > gongzuoIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - gongzuoIndex - strGongzuo.Length)
                        {
                            strXingZhiInfo = getTxt.Substring(gongzuoIndex + strGongzuo.Length, n666 - gongzuoIndex - strGongzuo.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (gongzuojingyanIndex > 0 && zipingIndex > gongzuojingyanIndex)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Value == "所属行业") continue;
                            if (fi.Index > gongzuojingyanIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - gongzuojingyanIndex - strGongZuojinyan.Length)
                        {
                            strXingZhiInfo = getTxt.Substring(gongzuojingyanIndex + strGongZuojinyan.Length, n666 - gongzuojingyanIndex - strGongZuojinyan.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (strXingZhiInfo.Length > 15)
                    {
                        strXingZhiInfo = "";
                    }

                }
                string strsalfeType = "人民币";
                string strsalfeType1 = "港币";
                string strsalfeType2 = "美元";
                string strsalfeType3 = "日元";
                string strsalfeType4 = "欧元";
                string strsalfeType5 = "其他";
                // Both values start as two apostrophes. When 目前年薪 is found, the salary becomes its
                // span if the span can be read, and the type keeps the apostrophes. Otherwise both
                // become empty, and the salary is later filled by c.GetNianXinW.
                string strNzInfo = "''";
                string strNzType = "''";
                if (nianxinIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > nianxinIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - nianxinIndex - strNianxin.Length)
                    {
                        strNzInfo = getTxt.Substring(nianxinIndex + strNianxin.Length, n666 - nianxinIndex - strNianxin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    strNzInfo = "";
                    strNzType = "";
                }

                string strAddress = "";
                string strTelInfo = "";
                string strTelFax = "";
                bool blTelFlag = false;
                if (blAnanlyProject)
                {

                    try
                    {
                        // The phone is Phone followed directly by 11 digits. The number goes into
                        // strAddress, which from here on holds the phone and ends up in
                        // Pphone51job.
                        rJobNew = new Regex("Phone[0-9]{11}");
                        mJobNew = rJobNew.Match(getTxt);
                        gcJobNew = mJobNew.Groups;
                        if (gcJobNew[0].Value != "")
                        {
                            strAddress = gcJobNew[0].Value.Replace("Phone", "");
                            blTelFlag = true;
                        }
                        // When no file name was given and no such number matched, the text between
                        // the last Phone and the last Email is used if that gap is 11 to 29
                        // characters, with (Work) removed. Example: Phone at 500 and Email at 520
                        // give Substring(505, 15).
                        if (strAddress == "" && strFileName.Trim() == "")
                        {
                            int nIndexTel = getTxt.LastIndexOf("Phone");
                            int nIndexWork = getTxt.LastIndexOf("Email");
                            if (nIndexTel > 0 && nIndexWork > nIndexTel && nIndexWork - nIndexTel > 10 && nIndexWork - nIndexTel < 30)
                            {
                                strAddress = getTxt.Substring(nIndexTel + 5, nIndexWork - nIndexTel - 5).Replace("(Work)", "");
                                if (strAddress.Trim() != "")
                                {
                                    blTelFlag = true;
                                }
                            }
                        }
                    }
                    catch(Exception ex1) { }
                    // With a file name given, the home phone is the span after 家庭电话. 电话 may not
                    // end that span, because it also occurs inside 家庭电话.
                    if (strFileName.Trim() != "")
                    {
                        if (jiatinTelIndex > 0)
                        {
                            int n666 = 1000000;
                            foreach (FlagItem fi in alist)
                            {
                                if (fi.Index > jiatinTelIndex && fi.Index < n666 && fi.Value != "电话")
                                {
                                    n666 = fi.Index;
                                    string strNamesdf = fi.Value;
                                }
                            }
                            if (getTxt.Length > n666 - jiatinTelIndex - strJiatinTel.Length && n666 - jiatinTelIndex - strJiatinTel.Length > 0)
                            {
                                strTelInfo = getTxt.Substring(jiatinTelIndex + strJiatinTel.Length, n666 - jiatinTelIndex - strJiatinTel.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        if (companyTelIndex > 0)
                        {
                            // The company phone is up to 16 characters after the label.
                            strTelFax = getTxt.Substring(companyTelIndex + strCompanyTel.Length, Math.Min(16, getTxt.Length - companyTelIndex - strCompanyTel.Length)).Trim().Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strTelFax = "";
                        }
                    }
                    // Characters outside Latin-1 and ASCII letters are removed from the phone
                    // text, leaving digits, spaces and punctuation. Example: 'Tel 138-0000'
                    // becomes ' 138-0000'.
                    strAddress = Regex.Replace(strAddress, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                    // A phone not confirmed by the Phone pattern or the Phone-to-Email gap is
                    // dropped when 手机 appears nowhere in the text.
                    if (!blTelFlag && getTxt.IndexOf("手机") < 0)
                    {
                        strAddress = "";
                    }
                    // If the email starts with the phone digits and the part before @ is over 15
                    // characters, the digits are removed and .coml becomes .com. If the digits
                    // appear later in the email, everything before them and the digits themselves
                    // are removed.
                    if (strEmailInfo.Trim() != "" && strAddress.Trim() != "" && strEmailInfo.IndexOf(strAddress) == 0)
                    {
                        int n555 = strEmailInfo.IndexOf("@");
                        if (n555 > 0 && strEmailInfo.Substring(0, n555).Length > 15)
                        {
                            strEmailInfo = strEmailInfo.Replace(strAddress, "").Replace(".coml", ".com");
                        }
                    }
                    else if (strEmailInfo.Trim() != "" && strAddress.Trim() != "" && strEmailInfo.IndexOf(strAddress) > 0)
                    {
                            int n555 = strEmailInfo.IndexOf(strAddress);
                            if (n555 > 0 && strEmailInfo.Length > n555)
                            {
                                strEmailInfo = strEmailInfo.Substring(n555, strEmailInfo.Length - n555).Replace(strAddress.Trim(), "");
                            }
                    }
                }

                string strRegistAddress = "";
                // For registered residence, 户口所在地 is tried first, then 户口, 原籍, 籍贯, 出生地 and 户籍所在地,
                // each only when the labels before it are absent. 户口 may not end the 户口所在地 span.
                if (HomeIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > HomeIndex && fi.Index < n666 && fi.Value != "户口")
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - HomeIndex - strJuWuAdd.Length && n666 - HomeIndex - strJuWuAdd.Length > 0)
                    {
                        strRegistAddress = getTxt.Substring(HomeIndex + strJuWuAdd.Length, n666 - HomeIndex - strJuWuAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hukouIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > hukouIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - hukouIndex - strHukou.Length)
                    {
                        strRegistAddress = getTxt.Substring(hukouIndex + strHukou.Length, n666 - hukouIndex - strHukou.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (YuanjiIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > YuanjiIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - YuanjiIndex - strYuanji.Length)
                    {
                        strRegistAddress = getTxt.Substring(YuanjiIndex + strYuanji.Length, n666 - YuanjiIndex - strYuanji.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (Nativeindex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > Nativeindex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - Nativeindex - strNative.Length)
                    {
                        // A 籍贯 span over 20 characters keeps only the 3 characters after the
                        // label.
                        if (n666 - Nativeindex - strNative.Length > 20)
                        {
                            strRegistAddress = getTxt.Substring(Nativeindex + strNative.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strRegistAddress = getTxt.Substring(Nativeindex + strNative.Length, n666 - Nativeindex - strNative.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (CasAddIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > CasAddIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - CasAddIndex - strAddress1.Length)
                    {
                        strRegistAddress = getTxt.Substring(CasAddIndex + strAddress1.Length, n666 - CasAddIndex - strAddress1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (strNowAddressIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strNowAddressIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - strNowAddressIndex - strNowAddress.Length && n666 - strNowAddressIndex - strNowAddress.Length > 0)
                    {
                        strRegistAddress = getTxt.Substring(strNowAddressIndex + strNowAddress.Length, n666 - strNowAddressIndex - strNowAddress.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Any value over 20 characters keeps its first two. If nothing was found, the two
                // characters after 户口： are used.
                if (strRegistAddress.Length > 20)
                {
                    strRegistAddress = strRegistAddress.Substring(0, 2);
                }
                if (strRegistAddress.Trim() == "")
                {
                    string strJieIndex1 = "户口：";
                    int nJieIndex1 = c.GetMatchIndex(strJieIndex1, getTxt);
                    if (nJieIndex1 > 0)
                    {
                        strRegistAddress = getTxt.Substring(nJieIndex1 + strJieIndex1.Length, 2).Trim();
                    }
                }
                string strxueliInfo = "";
                string strxueliIndex = "教育经历";
                // The education level comes from c.getXueLi with 教育经历 as the section label. If
                // that returns 未填写 or nothing, the span after 学历 or after 学历以及专业 is used, but only
                // when it is shorter than 20 characters.
                strxueliInfo = c.getXueLi(getTxt, strxueliIndex);
                if (strxueliInfo == "未填写" || strxueliInfo == "")
                {
                    if (xueliIndex > 0)
                    {
                        int n999 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > xueliIndex && fi.Index < n999)
                            {
                                n999 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n999 - xueliIndex - strxueli.Length && n999 - xueliIndex - strxueli.Length < 20)
                        {
                            strxueliInfo = getTxt.Substring(xueliIndex + strxueli.Length, n999 - xueliIndex - strxueli.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zhuanyeandxueliIndex > 0)
                    {
                        int n999 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            // 专业 may not end this span because it is part of the 学历以及专业 label
                            // itself.
                            if (fi.Index > zhuanyeandxueliIndex && fi.Index < n999 && fi.Value != strZhuangye)
                            {
                                n999 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n999 - zhuanyeandxueliIndex - strZhuangyeAndxueli.Length && n999 - zhuanyeandxueliIndex - strZhuangyeAndxueli.Length < 20)
                        {
                            strxueliInfo = getTxt.Substring(zhuanyeandxueliIndex + strZhuangyeAndxueli.Length, n999 - zhuanyeandxueliIndex - strZhuangyeAndxueli.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strxueliInfo.Trim() == "")
                {
                    string strxueliIndex1 = "教育经历";
                    strxueliInfo = c.getXueLi(getTxt, strxueliIndex1);
                }
                string[] strarr = new string[]
         {
             "'",strNameSurface,"','",strSexVal,"','",strAgeInfo,"','",strPPaddress,"','",strNzInfo,"'",
             ",'",strNzType,"','",strEmailInfo,"','",strTelInfo,"','",strTelFax,"','",strAddress,"'",
             ",'",strXingZhiInfo,"','",strRegistAddress,"','",strPPNamePF,"','",strxueliInfo,"'"
         };
                strSqlInsert = String.Concat(strarr);
                string strDianshuZhushouQiuzhi = c.GetMatchIndex(strYixiang, getTxt).ToString();
                string strHangYestr = "";
                // 寻求职位 takes the place of 目标职能 when 目标职能 is absent.
                if (WorkTargetIndex < 0) WorkTargetIndex = c.GetMatchIndex("寻求职位", getTxt);

                string strTarget1 = "";
                string strTarget2 = "";
                string strTarget3 = "";
                string strTarget4 = "";
                //期望行业
                if (HangYeIndex > 0)
                {
                    // The targets are read here. The industry comes from 希望行业 or 期望从事行业, the place
                    // from 目标地点, the salary from 期望工资 or 期望年薪 (with 年薪 appended), and the function
                    // from 目标职能 or 目前从事岗位. Most of these reads require a positive span.
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > HangYeIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - HangYeIndex - strHangYe.Length && n666 - HangYeIndex - strHangYe.Length > 0)
                    {
                        strTarget1 = getTxt.Substring(HangYeIndex + strHangYe.Length, n666 - HangYeIndex - strHangYe.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (IndustryIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > IndustryIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - IndustryIndex - strIndustry.Length && n666 - IndustryIndex - strIndustry.Length > 0)
                    {
                        strTarget1 = getTxt.Substring(IndustryIndex + strIndustry.Length, n666 - IndustryIndex - strIndustry.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (TargetAddNess > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > TargetAddNess && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - TargetAddNess - strTargetAddress.Length && n666 - TargetAddNess - strTargetAddress.Length > 0)
                    {
                        strTarget2 = getTxt.Substring(TargetAddNess + strTargetAddress.Length, n666 - TargetAddNess - strTargetAddress.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (WorkWageSet > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > WorkWageSet && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - WorkWageSet - strWorkingYear.Length && n666 - WorkWageSet - strWorkingYear.Length > 0)
                    {
                        strTarget3 = getTxt.Substring(WorkWageSet + strWorkingYear.Length, n666 - WorkWageSet - strWorkingYear.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (WantWageIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > WantWageIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - WantWageIndex - strWantWage.Length && n666 - WantWageIndex - strWantWage.Length > 0)
                    {
                        strTarget3 = getTxt.Substring(WantWageIndex + strWantWage.Length, n666 - WantWageIndex - strWantWage.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }

                if (WorkTargetIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > WorkTargetIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - WorkTargetIndex - strWorkingTarget.Length < getTxt.Length)
                    {
                        // A 目标职能 span over 100 characters keeps only the 99 characters after the
                        // label.
                        if (n666 - WorkTargetIndex - strWorkingTarget.Length > 100)
                        {
                            strTarget4 = getTxt.Substring(WorkTargetIndex + strWorkingTarget.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strTarget4 = getTxt.Substring(WorkTargetIndex + strWorkingTarget.Length, n666 - WorkTargetIndex - strWorkingTarget.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (strNowIsIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strNowIsIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - strNowIsIndex - strNowIs.Length && n666 - strNowIsIndex - strNowIs.Length > 0)
                    {
                        strTarget4 = getTxt.Substring(strNowIsIndex + strNowIs.Length, n666 - strNowIsIndex - strNowIs.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Secondary labels are used when the primary ones are absent. If 希望行业 was absent,
                // 期望行业 replaces any industry read from 期望从事行业. The place falls back to 期望工作地点 or
                // 期望工作地区, the salary to 期望薪资, 期望薪金 or 期望月薪, and the function to 期望职位 or 期望从事职业.
                if (HangYeIndex < 0 && YixiangHangyeIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > YixiangHangyeIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - YixiangHangyeIndex - strYixiangHangye.Length && n666 - YixiangHangyeIndex - strYixiangHangye.Length > 0)
                    {
                        strTarget1 = getTxt.Substring(YixiangHangyeIndex + strYixiangHangye.Length, n666 - YixiangHangyeIndex - strYixiangHangye.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (TargetAddNess < 0)
                {
                    if (YiXiangDiDianIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > YiXiangDiDianIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - YiXiangDiDianIndex - strYiXiangDiDian.Length && n666 - YiXiangDiDianIndex - strYiXiangDiDian.Length > 0)
                        {
                            strTarget2 = getTxt.Substring(YiXiangDiDianIndex + strYiXiangDiDian.Length, n666 - YiXiangDiDianIndex - strYiXiangDiDian.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (WorkAddIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > WorkAddIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (n666 - WorkAddIndex - strWorkAdd.Length < getTxt.Length)
                        {
                            strTarget2 = getTxt.Substring(WorkAddIndex + strWorkAdd.Length, n666 - WorkAddIndex - strWorkAdd.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (WorkWageSet < 0)
                {
                    if (YiXiangworkIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > YiXiangworkIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - YiXiangworkIndex - strYiXiangWork.Length && n666 - YiXiangworkIndex - strYiXiangWork.Length > 0)
                        {
                            strTarget3 = getTxt.Substring(YiXiangworkIndex + strYiXiangWork.Length, n666 - YiXiangworkIndex - strYiXiangWork.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (WorkWeigIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > WorkWeigIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - WorkWeigIndex - strWorkingWage.Length)
                        {
                            strTarget3 = getTxt.Substring(WorkWeigIndex + strWorkingWage.Length, n666 - WorkWeigIndex - strWorkingWage.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (WageHopeIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > WageHopeIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - WageHopeIndex - strWageHope.Length)
                        {
                            strTarget3 = getTxt.Substring(WageHopeIndex + strWageHope.Length, n666 - WageHopeIndex - strWageHope.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (WorkTargetIndex < 0)
                {
                    if (YiXiangZhiwei > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > YiXiangZhiwei && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - YiXiangZhiwei - strYiXiangZhiwei.Length && n666 - YiXiangZhiwei - strYiXiangZhiwei.Length > 0)
                        {
                            strTarget4 = getTxt.Substring(YiXiangZhiwei + strYiXiangZhiwei.Length, n666 - YiXiangZhiwei - strYiXiangZhiwei.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (WorkIntenIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > WorkIntenIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - WorkIntenIndex - strWorkIntention.Length)
                        {
                            strTarget4 = getTxt.Substring(WorkIntenIndex + strWorkIntention.Length, n666 - WorkIntenIndex - strWorkIntention.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                string StrIdeaFrame = "";
                string StrIdea = "";
                // The education text for PF1 is the span after 教育经历, else after 教育背景, 教育培训 or
                // 学习简历.
                if (jiaoyujingliIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > jiaoyujingliIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - jiaoyujingliIndex - strJiaoyujingli.Length < getTxt.Length)
                    {
                        StrIdeaFrame = getTxt.Substring(jiaoyujingliIndex + strJiaoyujingli.Length, n666 - jiaoyujingliIndex - strJiaoyujingli.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jiaoyubeijingIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > jiaoyubeijingIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - jiaoyubeijingIndex - strJiaoyuBegin.Length < getTxt.Length)
                    {
                        StrIdeaFrame = getTxt.Substring(jiaoyubeijingIndex + strJiaoyuBegin.Length, n666 - jiaoyubeijingIndex - strJiaoyuBegin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (EducatinIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > EducatinIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - EducatinIndex - strEducationTraining.Length < getTxt.Length && n666 - EducatinIndex - strEducationTraining.Length > 0)
                    {
                        StrIdeaFrame = getTxt.Substring(EducatinIndex + strEducationTraining.Length, n666 - EducatinIndex - strEducationTraining.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (StudyPersonIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > StudyPersonIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - StudyPersonIndex - strStudyPersonal.Length < getTxt.Length)
                    {
                        StrIdeaFrame = getTxt.Substring(StudyPersonIndex + strStudyPersonal.Length, n666 - StudyPersonIndex - strStudyPersonal.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // The work text for PF2 is the span after the 工作经历 position chosen near the top.
                // Failing that, it is the span after the last 工作经验, which 所属行业 may not end, and
                // then the span after 工作简历.
                if (WorkInfo2 > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > WorkInfo2 && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - WorkInfo2 - strWorkInfo.Length < getTxt.Length)
                    {
                        StrIdea = getTxt.Substring(WorkInfo2 + strWorkInfo.Length, n666 - WorkInfo2 - strWorkInfo.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (gongzuojingyanIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Value == "所属行业") continue;
                        if (fi.Index > gongzuojingyanIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - gongzuojingyanIndex - strGongZuojinyan.Length < getTxt.Length)
                    {
                        StrIdea = getTxt.Substring(gongzuojingyanIndex + strGongZuojinyan.Length, n666 - gongzuojingyanIndex - strGongZuojinyan.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (WorkPersonIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > WorkPersonIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - WorkPersonIndex - strWorkPersonal.Length < getTxt.Length)
                    {
                        StrIdea = getTxt.Substring(WorkPersonIndex + strWorkPersonal.Length, n666 - WorkPersonIndex - strWorkPersonal.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (yuyanIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > yuyanIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - yuyanIndex - strYuyanProject.Length < getTxt.Length)
                    {
                        getTxt.Substring(yuyanIndex + strYuyanProject.Length, n666 - yuyanIndex - strYuyanProject.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (LanguageIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > LanguageIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - LanguageIndex - strLanguage.Length < getTxt.Length)
                    {
                        getTxt.Substring(LanguageIndex + strLanguage.Length, n666 - LanguageIndex - strLanguage.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (YuwaiSpIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > YuwaiSpIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 - YuwaiSpIndex - strYuWaiSp.Length < getTxt.Length)
                    {
                        getTxt.Substring(YuwaiSpIndex + strYuWaiSp.Length, n666 - YuwaiSpIndex - strYuWaiSp.Length).Replace("：", "").Replace(":", "");
                    }
                }
                string strFileFrom = "";
                // The current position goes into the class field PA0206. Get51jobA0206 and
                // GetZhaopinA0206 run on the markup first. After them come the spans after 目前岗位：,
                // 所任职位： or 职位：, which need a following label (n666 other than the sentinel) and
                // have 最高 removed.
                Get51jobA0206(sourceHtml, ref strFileFrom, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref strFileFrom, ref PA0206, "");
                }
                if (PA0206 == "" && strNowZwIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strNowZwIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 != 1000000 && n666 - strNowZwIndex - strNowZw.Length > 0)
                    {
                        PA0206 = getTxt.Substring(strNowZwIndex + strNowZw.Length, n666 - strNowZwIndex - strNowZw.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && strStationIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strStationIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 != 1000000 && n666 - strStationIndex - strMyStation.Length > 0)
                    {
                        PA0206 = getTxt.Substring(strStationIndex + strMyStation.Length, n666 - strStationIndex - strMyStation.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && strMyStationCHIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strMyStationCHIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 != 1000000 && n666 - strMyStationCHIndex - strMyStationCH.Length > 0)
                    {
                        PA0206 = getTxt.Substring(strMyStationCHIndex + strMyStationCH.Length, n666 - strMyStationCHIndex - strMyStationCH.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        // For 职位： the value is also cut at 最近工作 when that appears past position 0.
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                // A position over 150 characters keeps its first 149.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                // GetWorkBeginEndDateFor51Job fills WorkBegin1 and WorkEnd1; fromFlag 4 or 2 may
                // overwrite them at the end.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                // If there is no work text yet, 简历 is added to alist, so it also ends every later
                // span. The text after it, up to the next label, becomes the work text.
                if (StrIdea.Trim() == "")
                {
                    string strInfoNew1 = "简历";
                    int nInfoNew1 = c.GetMatchIndex(strInfoNew1, getTxt);
                    alist.Add(new FlagItem(nInfoNew1, strInfoNew1));
                    if (nInfoNew1 > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > nInfoNew1 && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (n666 - nInfoNew1 - strInfoNew1.Length < getTxt.Length)
                        {
                            StrIdea = getTxt.Substring(nInfoNew1 + strInfoNew1.Length, n666 - nInfoNew1 - strInfoNew1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (StrIdea.Trim() != "")
                {
                    // The work text is passed to GetBeginWorkYearForBZ, and its result ends up in
                    // PjobXingzhi.
                    strHangYestr = c.GetBeginWorkYearForBZ(StrIdea);
                }
                // Single quotes are doubled in PF1 and PF2, which is how a quote is written inside
                // an SQL string literal. PF3 comes from c.GetF2.
                PF1 = StrIdeaFrame.Replace("'", "''");
                PF2 = StrIdea.Replace("'", "''");
                PF3 = c.GetF2(getTxt);


                Pusernamejob = strNameSurface;//strNameSurface
                PjobuseSex = strSexVal;//strSexVal
                // An age or birth value over 15 characters keeps its first 12.
                if (strAgeInfo.Length > 15)
                {
                    strAgeInfo = strAgeInfo.Substring(0, 12);
                }
                PbirthDay = strAgeInfo;//strAgeInfo
                // An empty address is filled by c.GetA0112ChinaHr, then by c.GetA0112.
                if (strPPaddress.Trim() == "")
                {
                    strPPaddress = c.GetA0112ChinaHr(getTxt);

                }
                if (strPPaddress.Trim() == "")
                {
                    strPPaddress = c.GetA0112(getTxt);
                }
                PjuzhuAdd = strPPaddress;//strPPaddress
                // The current company PF4 is the span after 所在公司：, else after 公司名称：, ]公司： or 公司：,
                // each needing a following label. 公司： may not end the first and third spans,
                // because it occurs inside 所在公司： and ]公司：.
                if (strCompanyIndexNow3 > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strCompanyIndexNow3 && fi.Index < n666 && fi.Value != "公司：")
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 != 1000000 && n666 - strCompanyIndexNow3 - strCompanyNow3.Length > 0)
                    {
                        PF4 = getTxt.Substring(strCompanyIndexNow3 + strCompanyNow3.Length, n666 - strCompanyIndexNow3 - strCompanyNow3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (strCompanyIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strCompanyIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 != 1000000 && n666 - strCompanyIndex - strCompanrNameCH.Length > 0)
                    {
                        PF4 = getTxt.Substring(strCompanyIndex + strCompanrNameCH.Length, n666 - strCompanyIndex - strCompanrNameCH.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (strCompanyIndexEnglish1 > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strCompanyIndexEnglish1 && fi.Index < n666 && fi.Value != strCompanyEnglish)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 != 1000000 && n666 - strCompanyIndexEnglish1 - strCompanyEnglish1.Length > 0)
                    {
                        PF4 = getTxt.Substring(strCompanyIndexEnglish1 + strCompanyEnglish1.Length, n666 - strCompanyIndexEnglish1 - strCompanyEnglish1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (strCompanyIndexEnglish > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strCompanyIndexEnglish && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (n666 != 1000000 && n666 - strCompanyIndexEnglish - strCompanyEnglish.Length > 0)
                    {
                        PF4 = getTxt.Substring(strCompanyIndexEnglish + strCompanyEnglish.Length, n666 - strCompanyIndexEnglish - strCompanyEnglish.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // If there is still no company, GetF4ForChinaHR runs over the saved work slice,
                // then GetF4 over the text. After that come patterns of an open-ended date
                // directly followed by letters, which keep the letters after 至今, so '…年…月--至今CoA'
                // gives CoA.
                if (PF4 == "")
                {
                    GetBaseInfo gc = new GetBaseInfo();
                    if (strWorkSourceNew != "")
                    {
                        PF4 = gc.GetF4ForChinaHR(strWorkSourceNew);
                    }
                    if (PF4 == "")
                    {
                        PF4 = gc.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            // These are tried in order: yyyy年m月--至今, yyyy.m-至今, yyyy/m--至今,
                            // yyyy/m-至今, yyyy.m–至今, yyyy年m月-至今, yyyy年m月–至今, yyyy.m—至今, yyyy年m月—至今
                            // and yyyy年m月——至今. Each is followed by a run of letters or CJK
                            // characters.
                            rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                            mJobNew = rJobNew.Match(getTxt);
                            gcJobNew = mJobNew.Groups;
                            if (gcJobNew[0].Value == "")
                            {
                                rJobNew = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                mJobNew = rJobNew.Match(getTxt);
                                gcJobNew = mJobNew.Groups;
                                if (gcJobNew[0].Value == "")
                                {
                                    rJobNew = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                    mJobNew = rJobNew.Match(getTxt);
                                    gcJobNew = mJobNew.Groups;
                                    if (gcJobNew[0].Value == "")
                                    {
                                        rJobNew = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                        mJobNew = rJobNew.Match(getTxt);
                                        gcJobNew = mJobNew.Groups;
                                        if (gcJobNew[0].Value == "")
                                        {
                                            rJobNew = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                            mJobNew = rJobNew.Match(getTxt);
                                            gcJobNew = mJobNew.Groups;
                                            if (gcJobNew[0].Value == "")
                                            {
                                                rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                mJobNew = rJobNew.Match(getTxt);
                                                gcJobNew = mJobNew.Groups;
                                                if (gcJobNew[0].Value == "")
                                                {
                                                    rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    mJobNew = rJobNew.Match(getTxt);
                                                    gcJobNew = mJobNew.Groups;
                                                    if (gcJobNew[0].Value == "")
                                                    {
                                                        rJobNew = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        mJobNew = rJobNew.Match(getTxt);
                                                        gcJobNew = mJobNew.Groups;
                                                        if (gcJobNew[0].Value == "")
                                                        {
                                                            rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            mJobNew = rJobNew.Match(getTxt);
                                                            gcJobNew = mJobNew.Groups;
                                                            if (gcJobNew[0].Value == "")
                                                            {
                                                                rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                mJobNew = rJobNew.Match(getTxt);
                                                                gcJobNew = mJobNew.Groups;
                                                                if (gcJobNew[0].Value == "")
                                                                {
                                                                    rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                    mJobNew = rJobNew.Match(getTxt);
                                                                    gcJobNew = mJobNew.Groups;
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
                            if (gcJobNew[0].Value != "")
                            {
                                string strString = gcJobNew[0].Value;
                                int n555 = strString.IndexOf("至今");
                                if (n555 > 0)
                                {
                                    PF4 = strString.Substring(n555, strString.Length - n555).Replace("至今", "");
                                }
                            }
                            else
                            {
                                rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                mJobNew = rJobNew.Match(getTxt);
                                gcJobNew = mJobNew.Groups;
                                if (gcJobNew[0].Value == "")
                                {
                                    rJobNew = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                    mJobNew = rJobNew.Match(getTxt);
                                    gcJobNew = mJobNew.Groups;
                                    if (gcJobNew[0].Value == "")
                                    {
                                        rJobNew = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                        mJobNew = rJobNew.Match(getTxt);
                                        gcJobNew = mJobNew.Groups;
                                        if (gcJobNew[0].Value == "")
                                        {
                                            rJobNew = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                            mJobNew = rJobNew.Match(getTxt);
                                            gcJobNew = mJobNew.Groups;
                                            if (gcJobNew[0].Value == "")
                                            {
                                                rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                mJobNew = rJobNew.Match(getTxt);
                                                gcJobNew = mJobNew.Groups;
                                                if (gcJobNew[0].Value == "")
                                                {
                                                    rJobNew = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    mJobNew = rJobNew.Match(getTxt);
                                                    gcJobNew = mJobNew.Groups;
                                                    if (gcJobNew[0].Value == "")
                                                    {
                                                        rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        mJobNew = rJobNew.Match(getTxt);
                                                        gcJobNew = mJobNew.Groups;
                                                        if (gcJobNew[0].Value == "")
                                                        {
                                                            rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            mJobNew = rJobNew.Match(getTxt);
                                                            gcJobNew = mJobNew.Groups;
                                                            if (gcJobNew[0].Value == "")
                                                            {
                                                                rJobNew = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                mJobNew = rJobNew.Match(getTxt);
                                                                gcJobNew = mJobNew.Groups;
                                                            }
                                                        }
                                                    }
                                                }

                                            }

                                        }

                                    }
                                }
                            }
                            // The last resort is GetF4ForChinaHR over the full text.
                            if (PF4.Trim() == "")
                            {
                                PF4 = gc.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }
                // If the address is still empty, it is the span after 所在地：, cut to four characters
                // when over five.
                if (PjuzhuAdd.Trim() == "")
                {
                    if (strCompanyAddIndex > 0)
                    {
                        int n666 = 1000000;
                        foreach (FlagItem fi in alist)
                        {
                            if (fi.Index > strCompanyAddIndex && fi.Index < n666)
                            {
                                n666 = fi.Index;
                                string strNamesdf = fi.Value;
                            }
                        }
                        if (getTxt.Length > n666 - strCompanyAddIndex - strCompanyAdd.Length)
                        {
                            PjuzhuAdd = getTxt.Substring(strCompanyAddIndex + strCompanyAdd.Length, n666 - strCompanyAddIndex - strCompanyAdd.Length).Replace("：", "").Replace(":", "");
                        }

                        if (PjuzhuAdd.Length > 5)
                        {
                            PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                        }
                    }
                }
                // An annual salary over 20 characters keeps 19, and an empty one goes to
                // c.GetNianXinW. If it is still empty, the span after 目前薪金： is used, or else the
                // span after 目前薪资：, which is cut to two characters.
                if (strNzInfo.Length > 20)
                {
                    strNzInfo = strNzInfo.Substring(0, 19);
                }
                if (strNzInfo == "")
                {
                    strNzInfo = c.GetNianXinW(getTxt);
                }
                PnianxinJob = strNzInfo;
                if (PnianxinJob.Trim() == "" && strWageNowIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strWageNowIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - strWageNowIndex - strWageNow.Length)
                    {
                        PnianxinJob = getTxt.Substring(strWageNowIndex + strWageNow.Length, n666 - strWageNowIndex - strWageNow.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && strNowWageIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strNowWageIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - strNowWageIndex - strNowWage.Length)
                    {
                        PnianxinJob = getTxt.Substring(strNowWageIndex + strNowWage.Length, n666 - strNowWageIndex - strNowWage.Length).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                PbizhongJob = strNzType;
                Pemail = strEmailInfo;
                Phomephone51job = strTelInfo;
                Pworkphone51job = strTelFax;
                // The phone is cut to 19 characters when over 20, and its single quotes are
                // doubled.
                if (strAddress.Length > 20)
                {
                    strAddress = strAddress.Substring(0, 19);
                }
                Pphone51job = strAddress.Replace("'", "''");
                PnianxianJob = strXingZhiInfo;
                PhukouAdd = strRegistAddress;
                PnamePYDM = strPPNamePF;
                Pxueli = strxueliInfo;
                PjobXingzhi = strHangYestr;
                // The target place is cut to 99 characters when over 100 and falls back to the
                // span after 期望地点：. The target salary is cut to 19 characters when over 20.
                if (strTarget2.Length > 100)
                {
                    strTarget2 = strTarget2.Substring(0, 99);
                }
                PqiwangWorkAddress = strTarget2;
                if (PqiwangWorkAddress.Trim() == "" && strWantAddIndex > 0)
                {
                    int n666 = 1000000;
                    foreach (FlagItem fi in alist)
                    {
                        if (fi.Index > strWantAddIndex && fi.Index < n666)
                        {
                            n666 = fi.Index;
                            string strNamesdf = fi.Value;
                        }
                    }
                    if (getTxt.Length > n666 - strWantAddIndex - strWantRegin.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(strWantAddIndex + strWantRegin.Length, n666 - strWantAddIndex - strWantRegin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = strTarget1;
                PqiwangZhineng = strTarget4;
                if (strTarget3.Length > 20)
                {
                    strTarget3 = strTarget3.Substring(0, 19);
                }
                PqiwangGZ = strTarget3;
                // PA0105 receives the marital status found earlier.
                PA0105 = strMarriageInfo;
                // fromFlag 4 reads work begin/end from "工作经历 yyyy…-…". Failing that, it reads a
                // range after it that starts with a month, as in "工作经历08/2003-09/2005". Either is
                // split at the first "-".
                if (fromFlag == 4)
                {
                    rJobNew = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    int n1 = gcJobNew[0].Index;
                    string strWorkYear111 = gcJobNew[0].Value;
                    if (strWorkYear111.Trim() != "")
                    {
                        strWorkYear111 = strWorkYear111.Replace("工作经历", "").Replace("：", "");
                        // Example: '工作经历：2003.08-2005.09' becomes '2003.08-2005.09' and splits at
                        // index 7 into 2003.08 and 2005.09.
                        int nw = strWorkYear111.IndexOf("-");
                        if (nw > 0)
                        {
                            WorkBegin1 = strWorkYear111.Substring(0, nw);

                            WorkEnd1 = strWorkYear111.Substring(nw + 1, strWorkYear111.Length - nw - 1);
                        }
                    }
                    else
                    {
                        rJobNew = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        mJobNew = rJobNew.Match(getTxt);
                        gcJobNew = mJobNew.Groups;
                        n1 = gcJobNew[0].Index;
                        strWorkYear111 = gcJobNew[0].Value;
                        if (strWorkYear111.Trim() != "")
                        {
                            strWorkYear111 = strWorkYear111.Replace("工作经历", "").Replace("：", "");
                            int nw = strWorkYear111.IndexOf("-");
                            if (nw > 0)
                            {
                                WorkBegin1 = strWorkYear111.Substring(0, nw);
                                WorkEnd1 = strWorkYear111.Substring(nw + 1, strWorkYear111.Length - nw - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    // With fromFlag 2, the work dates come from '工作经验<range>：' split at the first
                    // double hyphen. Example: '工作经验2003/08--2005/09：' gives 2003/08 and
                    // '2005/09：', trailing colon included.
                    int a1 = 0, a2 = 0, a3 = 0;
                    rJobNew = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    a1 = gcJobNew[0].Index;
                    string strWorkYear111 = gcJobNew[0].Value;
                    if (strWorkYear111.Trim() != "")
                    {
                        strWorkYear111 = strWorkYear111.Replace("工作经验", "");
                        int nw = strWorkYear111.IndexOf("--");
                        if (nw > 0)
                        {
                            WorkBegin1 = strWorkYear111.Substring(0, nw);

                            WorkEnd1 = strWorkYear111.Substring(nw + 2, strWorkYear111.Length - nw - 2);
                        }
                    }

                    rJobNew = new Regex("项目经验[0-9\\/\\-至今]{2,30}：");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    a2 = gcJobNew[0].Index;
                    rJobNew = new Regex("教育经历[0-9\\/]{5}");
                    mJobNew = rJobNew.Match(getTxt);
                    gcJobNew = mJobNew.Groups;
                    a3 = gcJobNew[0].Index;
                    if (a1 > 0)
                    {
                        StrIdeaFrame = "";
                        if (a2 > a1)
                        {
                            StrIdeaFrame = getTxt.Substring(a1, a2 - a1);
                        }
                        else if (a3 > a1)
                        {
                            StrIdeaFrame = getTxt.Substring(a1, a3 - a1);
                        }
                    }
                }

                // This is reached only when every step above ran without an uncaught exception.
                blRet = true;
            }
            catch (Exception ex)
            {
                // Any uncaught failure returns false, and fields set before the failure keep their
                // values.
                blRet = false;
            }
            return blRet;
        }
    }
}
