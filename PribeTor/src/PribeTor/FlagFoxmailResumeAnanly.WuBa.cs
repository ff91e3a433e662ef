/*
 * Pulls candidate details out of one resume taken from a mail client, working mostly on its plain
 * text and turning to the raw HTML for a few fields. It first records where each of many known
 * field labels sits in the text. A field's value is then the text between its label and the
 * nearest recorded label after it. For each field it tries several label wordings in a fixed
 * order, then regex patterns and helper calls. Results are written into the class's instance
 * members, and the returned flag only says whether the whole run finished without an exception.
 */
using System;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Collections;

namespace PribeTor
{
    /// <summary>
    /// 通过Foxmail提取的内容解析
    /// </summary>
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Parses one resume. getTxt is the plain text that all label searches run on; sourceHtml
        /// is used only by the heading-based name fallback and the two position helpers. fromFlag
        /// chooses the extra work-date pass at the end: 4 and 2 each have a pass, and any other
        /// value skips it. PA0202 is read with Trim before this method assigns it, so it must not
        /// be null when the call starts, or the run ends in the catch and returns false.
        /// </summary>
        public bool FlagFoxmailInfoFor58Com(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            bool result;
            // Any exception in the body lands in the catch at the end and becomes a false result.
            // This includes a Substring whose start or length falls outside the text because of
            // label positions. Members assigned before the exception keep their new values, so a
            // false result can leave some fields filled and others untouched.
            try
            {
                // getBase supplies the label search (GetMatchIndex) and most fallback extractors.
                // getClearHtml is used only once, to strip markup from the HTML heading found
                // during the name fallback.
                GetBaseInfo getBase = new GetBaseInfo();
                ClearHtml getClearHtml = new ClearHtml();
                string inserSql = "";
                // The basic-info heading is looked up as 基本信息, with 个人信息 tried when that gives a
                // negative position. Neither heading is put into flagAdd, so neither one cuts off
                // a neighbouring value.
                string base1 = "基本信息";
                string base2 = "求职意向";
                int baseIndex = getBase.GetMatchIndex(base1, getTxt);
                if (baseIndex < 0)
                {
                    baseIndex = getBase.GetMatchIndex("个人信息", getTxt);
                }
                // flagAdd holds one FlagItem per label: Index is where the label was found and
                // Value is the label text. Each value extraction below scans this list for the
                // smallest Index greater than its own label's position, and that position becomes
                // the end of the value. Adding a label here can therefore shorten whatever value
                // precedes it. Entries for labels that were not found carry positions below every
                // found label and never qualify.
                System.Collections.ArrayList flagAdd = new System.Collections.ArrayList();
                // Label texts, several of them in more than one wording for one field (出生年月 and
                // 出身年月, 性别 and 性別, 电子邮箱, 电子邮件 and E-mail), so that whichever wording a resume uses
                // is found and also acts as a boundary for the value before it.
                string flagName = "姓名";
                string flagSex = "性别";
                string flagAddress = "居住地";
                string flagWorkYear = "工作年限";
                string flagHuKou = "户口";
                string flagYeas = "目前年薪";
                string flagAdd1 = "地址";
                string flagYouBian = "邮编";
                string flagJiatingTel = "家庭电话";
                string flagMobile = "移动电话";
                string flagHome = "个人主页";
                string flagCompTel = "公司电话";
                string flagChuanHu = "传呼机";
                string flagIdType = "证件类型";
                string flagIdCard = "证件号";
                string flagXuexiao = "毕业学校";
                string flagXueLi = "学历";
                string flagTel = "联系电话";
                string flagAge = "年龄";
                string flagWokType = "工作类型";
                string flagEd = "教育程度";
                string flagQwZW = "期望职位";
                string flagQwXZ = "期望薪资";
                string flagQwAdd = "期望工作地点";
                string flagQwHY = "期望行业";
                string flagExprter = "职业专长";
                string flagMail = "电子邮箱";
                string flagPhone = "电话";
                string flagQzYx = "求职意向";
                string flagDGTime = "到岗所需时间";
                string flagBIrth = "出生日期";
                string flagAddress1 = "现住址";
                string flagzhuanye = "专业";
                string flagBirthYMD = "出生年月";
                string flagBirthYMD1 = "出身年月";
                string flagWorkJL = "工作经验";
                string flagXueliZY = "学历以及专业";
                string flagEmail = "E-mail";
                string flagYL = "原籍";
                string flagMMMZ = "政治面貌";
                string flag_mingzu = "民族";
                string flag_biyeyux = "毕业院校";
                string flagZWPJ = "自我评价";
                string flagJYBJ = "教育背景";
                string flagJYJL = "教育经历";
                string flagItem = "项目经验";
                string yuyanNL = "语言能力";
                string shouji1 = "手机";
                string email1 = "Email";
                string itskill = "IT技能";
                string email2 = "电子邮件";
                string teczj = "特长技能";
                string jiguan = "籍贯";
                string xwHY1 = "希望行业";
                string aimadd1 = "目标地点";
                string wantWage = "期望工资";
                string aimIndex = "目标职能";
                string wantWage1 = "期望薪金";
                string yingySP = "英语水平";
                string jishuTC = "技术特长";
                string workJingli = "工作经历";
                string chushengdi = "出生地";
                string sushetel = "宿舍电话";
                string huji1 = "户口所在地";
                string wantWorkArea = "期望工作地区";
                string Company = "目前单位";
                string dpPingJia = "个人评价";
                string trainJL = "培训经历";
                string projJl = "项目经历";
                string guoji = "国籍";
                string qqIm = "QQ";
                string qiwangZZ = "期望从事职业";
                string jiaowuJl = "教育培训";
                string languageSP = "语言水平";
                string mbzk = "目前状况";
                string daogangTime = "到岗时间";
                string hunyinZK = "婚姻状况";
                string annualSalary = "期望年薪";
                string jiatingadd = "家庭地址";
                string fujiaxg = "附加信息";
                string qiwangIndex = "期望从事行业";
                string qiwangMonthsal = "期望月薪";
                string xingbie = "性別";
                string shengao = "身高";
                string companyType = "公司性质";
                string workType = "工作性质";
                string expectmonthsal = "期望薪水";
                string idcard = "身份证号";
                string xinchouYQ = "薪酬要求";
                string currentWorkQK="目前从事工作情况";
                string gzjl = "工作简历";
                string jkzchJiKu = "个人技能及特长";
                string xuexiJL = "学习简历";
                string wyAndLevel = "外语及水平";
                string gzjl2 = "目前从事岗位";
                string huji2 = "户籍所在地";
                string gzjl3 = "从事现岗位时间";
                // From here on the labels include a trailing full-width colon. They match only a
                // heading followed directly by that colon, not the same words inside running text.
                string gsName1 = "公司名称：";
                string gszw1 = "所任职位：";
                string gzxz1 = "目前薪金：";
                string xwQwZW = "职业发展意向：";
                string xwQwdd = "期望地点：";
                string xwQwxz = "期望月薪：";
                //51job翻墙
                string expectarea51job = "所在地：";
                string resumeInfo = "简历个人信息";
                string klInd = "所属行业";
                //智联翻墙
                string zwName = "职位：";
                string jobNow = "目前岗位：";
                string xinziNow = "目前薪资：";
                string companyZL = "公司：";
                string hangyeZL = "行业：";
                // companyZL1 starts with a closing square bracket, so it matches 公司： only right
                // after one. It is recorded separately from companyZL, whose text also occurs
                // inside it one character further on.
                string companyZL1 = "]公司：";
                string zaizhigongsiZL = "所在公司：";
                string gongzuomiaoshuZL = "工作描叙：";
                string zwzwZL = "工作职位：";
                string zwzwZL2 = "在职职位：";
                string zwzwZL3 = "工作职责：";
                string xinziNN = "薪资水平：";
                // myGZY is the position of the first date range in the text. The pattern takes a
                // four-digit year starting with 1 or 2, an optional separator (年 . / -), an
                // optional full-width dot, up to two month digits and an optional 月, then one to
                // three range marks (- ～ 至 — ~ －), and then the same shape again. A range written
                // YYYY.MM-YYYY.MM or YYYY年MM月至YYYY年MM月 matches.
                int myGZY = getBase.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                // Each label's position is looked up once, kept in a local and recorded in
                // flagAdd. The locals decide later whether a field exists. Most branches require a
                // position above zero, so a label at the very start of the text is treated as
                // missing.
                int nameIndex = getBase.GetMatchIndex(flagName, getTxt);
                flagAdd.Add(new FlagItem(nameIndex, flagName));
                int sexIndex = getBase.GetMatchIndex(flagSex, getTxt);
                flagAdd.Add(new FlagItem(sexIndex, flagSex));
                int addressIndex = getBase.GetMatchIndex(flagAddress, getTxt);
                flagAdd.Add(new FlagItem(addressIndex, flagAddress));
                int workYearIndex = getBase.GetMatchIndex(flagWorkYear, getTxt);
                flagAdd.Add(new FlagItem(workYearIndex, flagWorkYear));
                int flagHuKouIndex = getBase.GetMatchIndex(flagHuKou, getTxt);
                flagAdd.Add(new FlagItem(flagHuKouIndex, flagHuKou));
                int yingNianIndex = getBase.GetMatchIndex(flagYeas, getTxt);
                flagAdd.Add(new FlagItem(yingNianIndex, flagYeas));
                int flag_address1_Index = getBase.GetMatchIndex(flagAdd1, getTxt);
                flagAdd.Add(new FlagItem(flag_address1_Index, flagAdd1));
                int flag_address2_Index = getBase.GetMatchIndex(flagYouBian, getTxt);
                flagAdd.Add(new FlagItem(flag_address2_Index, flagYouBian));
                int flag_address3_Index = getBase.GetMatchIndex(flagMobile, getTxt);
                flagAdd.Add(new FlagItem(flag_address3_Index, flagMobile));
                int flag_address3_Index1 = getBase.GetMatchIndex(flagJiatingTel, getTxt);
                flagAdd.Add(new FlagItem(flag_address3_Index1, flagJiatingTel));
                int flag_addressSite = getBase.GetMatchIndex(flagHome, getTxt);
                flagAdd.Add(new FlagItem(flag_addressSite, flagHome));
                int flag_addressTel = getBase.GetMatchIndex(flagCompTel, getTxt);
                flagAdd.Add(new FlagItem(flag_addressTel, flagCompTel));
                int flag_address4_Index = getBase.GetMatchIndex(flagChuanHu, getTxt);
                flagAdd.Add(new FlagItem(flag_address4_Index, flagChuanHu));
                int flag_address5_Index = getBase.GetMatchIndex(flagIdType, getTxt);
                flagAdd.Add(new FlagItem(flag_address5_Index, flagIdType));
                int flag_address6_Index = getBase.GetMatchIndex(flagIdCard, getTxt);
                flagAdd.Add(new FlagItem(flag_address6_Index, flagIdCard));
                int flag_address7_Index = getBase.GetMatchIndex(flagXuexiao, getTxt);
                flagAdd.Add(new FlagItem(flag_address7_Index, flagXuexiao));
                int xueliIndex = getBase.GetMatchIndex(flagXueLi, getTxt);
                flagAdd.Add(new FlagItem(xueliIndex, flagXueLi));
                int phoneIndex = getBase.GetMatchIndex(flagTel, getTxt);
                flagAdd.Add(new FlagItem(phoneIndex, flagTel));
                int flag_address8_Index = getBase.GetMatchIndex(flagAge, getTxt);
                flagAdd.Add(new FlagItem(flag_address8_Index, flagAge));
                int flag_address9_Index = getBase.GetMatchIndex(flagWokType, getTxt);
                flagAdd.Add(new FlagItem(flag_address9_Index, flagWokType));
                int flag_address10_Index = getBase.GetMatchIndex(flagEd, getTxt);
                flagAdd.Add(new FlagItem(flag_address10_Index, flagEd));
                int flag_address11_Index = getBase.GetMatchIndex(flagQwZW, getTxt);
                flagAdd.Add(new FlagItem(flag_address11_Index, flagQwZW));
                int flag_address12_Index = getBase.GetMatchIndex(flagQwXZ, getTxt);
                flagAdd.Add(new FlagItem(flag_address12_Index, flagQwXZ));
                int flag_address13_Index = getBase.GetMatchIndex(flagQwAdd, getTxt);
                flagAdd.Add(new FlagItem(flag_address13_Index, flagQwAdd));
                int flag_address14_Index = getBase.GetMatchIndex(flagQwHY, getTxt);
                flagAdd.Add(new FlagItem(flag_address14_Index, flagQwHY));
                int flag_address15_Index = getBase.GetMatchIndex(flagExprter, getTxt);
                flagAdd.Add(new FlagItem(flag_address15_Index, flagExprter));
                int flag_address16_Index = getBase.GetMatchIndex(flagMail, getTxt);
                flagAdd.Add(new FlagItem(flag_address16_Index, flagMail));

                // 电话 also occurs inside 家庭电话, 联系电话, 宿舍电话 and 公司电话, so its recorded position can
                // fall inside one of those longer labels. The home-phone step below leaves it out
                // of the boundary search for that reason.
                int flag_address17_Index = getBase.GetMatchIndex(flagPhone, getTxt);
                flagAdd.Add(new FlagItem(flag_address17_Index, flagPhone));

                int flag_address18_Index = getBase.GetMatchIndex(flagQzYx, getTxt);
                flagAdd.Add(new FlagItem(flag_address18_Index, flagQzYx));
                int flag_address19_Index = getBase.GetMatchIndex(flagDGTime, getTxt);
                flagAdd.Add(new FlagItem(flag_address19_Index, flagDGTime));

                int flag_address20_Index = getBase.GetMatchIndex(flagBIrth, getTxt);
                flagAdd.Add(new FlagItem(flag_address20_Index, flagBIrth));

                int flag_address21_Index = getBase.GetMatchIndex(flagAddress1, getTxt);
                flagAdd.Add(new FlagItem(flag_address21_Index, flagAddress1));

                int flag_InindexPA024 = getBase.GetMatchIndex(flagzhuanye, getTxt);
                flagAdd.Add(new FlagItem(flag_InindexPA024, flagzhuanye));

                int flag_InindexPA025 = getBase.GetMatchIndex(flagBirthYMD, getTxt);
                flagAdd.Add(new FlagItem(flag_InindexPA025, flagBirthYMD));
                int firstIndexPA0224_1 = getBase.GetMatchIndex(flagBirthYMD1, getTxt);
                flagAdd.Add(new FlagItem(firstIndexPA0224_1, flagBirthYMD1));
                // For 工作经验 the last occurrence is recorded rather than the first, so the
                // work-years fallback and the work-description fallback both start from the final
                // 工作经验 heading in the text.
                int flag_InindexPA0211 = getTxt.LastIndexOf(flagWorkJL);
                flagAdd.Add(new FlagItem(flag_InindexPA0211, flagWorkJL));
                int flag_InindexA0155 = getBase.GetMatchIndex(flagXueliZY, getTxt);
                flagAdd.Add(new FlagItem(flag_InindexA0155, flagXueliZY));

                int flag_emailIndex = getBase.GetMatchIndex(flagEmail, getTxt);
                flagAdd.Add(new FlagItem(flag_emailIndex, flagEmail));
                int flag_YL = getBase.GetMatchIndex(flagYL, getTxt);
                flagAdd.Add(new FlagItem(flag_YL, flagYL));

                int flag_MMMZ = getBase.GetMatchIndex(flagMMMZ, getTxt);
                flagAdd.Add(new FlagItem(flag_MMMZ, flagMMMZ));

                int mingzuIndex = getBase.GetMatchIndex(flag_mingzu, getTxt);
                flagAdd.Add(new FlagItem(mingzuIndex, flag_mingzu));

                int biyeyuxIndex = getBase.GetMatchIndex(flag_biyeyux, getTxt);
                flagAdd.Add(new FlagItem(biyeyuxIndex, flag_biyeyux));

                int flag_zwpf = getBase.GetMatchIndex(flagZWPJ, getTxt);
                flagAdd.Add(new FlagItem(flag_zwpf, flagZWPJ));

                int flag_jyjy = getBase.GetMatchIndex(flagJYBJ, getTxt);
                flagAdd.Add(new FlagItem(flag_jyjy, flagJYBJ));

                int flag_jyjl = getBase.GetMatchIndex(flagJYJL, getTxt);
                flagAdd.Add(new FlagItem(flag_jyjl, flagJYJL));

                int flag_itemjl = getBase.GetMatchIndex(flagItem, getTxt);
                flagAdd.Add(new FlagItem(flag_itemjl, flagItem));

                int flag_yy = getBase.GetMatchIndex(yuyanNL, getTxt);
                flagAdd.Add(new FlagItem(flag_yy, yuyanNL));

                int flag_sj = getBase.GetMatchIndex(shouji1, getTxt);
                flagAdd.Add(new FlagItem(flag_sj, shouji1));

                // The text is lowercased before the search, so Email, EMAIL and email are all
                // found; the entry is stored under the label text Email. IT技能 below is found the
                // same way, in any letter case.
                int flag_sj1 = getTxt.ToLower().IndexOf("email");
                flagAdd.Add(new FlagItem(flag_sj1, email1));

                int flag_itsj = getTxt.ToLower().IndexOf("it技能");
                flagAdd.Add(new FlagItem(flag_itsj, itskill));

                // flag_teczj holds the position of 电子邮件, and flag_jg_1 below holds that of 特长技能;
                // the local names do not follow the labels.
                int flag_teczj = getBase.GetMatchIndex(email2, getTxt);
                flagAdd.Add(new FlagItem(flag_teczj, email2));

                int flag_jg_1 = getBase.GetMatchIndex(teczj, getTxt);
                flagAdd.Add(new FlagItem(flag_jg_1, teczj));

                int flag_jg = getBase.GetMatchIndex(jiguan, getTxt);
                flagAdd.Add(new FlagItem(flag_jg, jiguan));

                int flag_wxhy = getBase.GetMatchIndex(xwHY1, getTxt);
                flagAdd.Add(new FlagItem(flag_wxhy, xwHY1));

                int flag_mddd = getBase.GetMatchIndex(aimadd1, getTxt);
                flagAdd.Add(new FlagItem(flag_mddd, aimadd1));

                int flag_wgz = getBase.GetMatchIndex(wantWage, getTxt);
                flagAdd.Add(new FlagItem(flag_wgz, wantWage));

                int flag_mdzn = getBase.GetMatchIndex(aimIndex, getTxt);
                flagAdd.Add(new FlagItem(flag_mdzn, aimIndex));

                int flag_wgz1 = getBase.GetMatchIndex(wantWage1, getTxt);
                flagAdd.Add(new FlagItem(flag_wgz1, wantWage1));

                int flag_yysp = getBase.GetMatchIndex(yingySP, getTxt);
                flagAdd.Add(new FlagItem(flag_yysp, yingySP));

                int flag_jszc = getBase.GetMatchIndex(jishuTC, getTxt);
                flagAdd.Add(new FlagItem(flag_jszc, jishuTC));

                // The work-history heading is taken as the last 工作经历 before the first date range,
                // so a heading placed directly above the dated entries wins over an earlier
                // mention. When there is no date range, or no 工作经历 before it, the ordinary search
                // is used instead.
                int flag_work_Index = -1;
                if (myGZY > 0)
                {
                    flag_work_Index = getTxt.Substring(0, myGZY).LastIndexOf(workJingli);
                }
                if (flag_work_Index == -1)
                {
                    flag_work_Index = getBase.GetMatchIndex(workJingli, getTxt);
                }
                flagAdd.Add(new FlagItem(flag_work_Index, workJingli));

                int flag_czd = getBase.GetMatchIndex(chushengdi, getTxt);
                flagAdd.Add(new FlagItem(flag_czd, chushengdi));

                int flag_sstel = getBase.GetMatchIndex(sushetel, getTxt);
                flagAdd.Add(new FlagItem(flag_sstel, sushetel));

                int flag_hjsz = getBase.GetMatchIndex(huji1, getTxt);
                flagAdd.Add(new FlagItem(flag_hjsz, huji1));

                int flag_wantgz = getBase.GetMatchIndex(wantWorkArea, getTxt);
                flagAdd.Add(new FlagItem(flag_wantgz, wantWorkArea));

                int flag_Company = getBase.GetMatchIndex(Company, getTxt);
                flagAdd.Add(new FlagItem(flag_Company, Company));

                int flagPingJ = getBase.GetMatchIndex(dpPingJia, getTxt);
                flagAdd.Add(new FlagItem(flagPingJ, dpPingJia));

                int flagTranJL = getBase.GetMatchIndex(trainJL, getTxt);
                flagAdd.Add(new FlagItem(flagTranJL, trainJL));

                int flagProj = getBase.GetMatchIndex(projJl, getTxt);
                flagAdd.Add(new FlagItem(flagProj, projJl));

                int flagCount = getBase.GetMatchIndex(guoji, getTxt);
                flagAdd.Add(new FlagItem(flagCount, guoji));

                int qqIM = getBase.GetMatchIndex(qqIm, getTxt);
                flagAdd.Add(new FlagItem(qqIM, qqIm));

                int qiwangZhizXZ = getBase.GetMatchIndex(qiwangZZ, getTxt);
                flagAdd.Add(new FlagItem(qiwangZhizXZ, qiwangZZ));

                int jiaowuJLIndex = getBase.GetMatchIndex(jiaowuJl, getTxt);
                flagAdd.Add(new FlagItem(jiaowuJLIndex, jiaowuJl));

                int yuyanNLindex = getBase.GetMatchIndex(languageSP, getTxt);
                flagAdd.Add(new FlagItem(yuyanNLindex, languageSP));

                int mbzkIndex = getBase.GetMatchIndex(mbzk, getTxt);
                flagAdd.Add(new FlagItem(mbzkIndex, mbzk));

                int gdTimeIndex = getBase.GetMatchIndex(daogangTime, getTxt);
                flagAdd.Add(new FlagItem(gdTimeIndex, daogangTime));

                int hunyinIndex = getBase.GetMatchIndex(hunyinZK, getTxt);
                flagAdd.Add(new FlagItem(hunyinIndex, hunyinZK));

                int annualSalaryIndex = getBase.GetMatchIndex(annualSalary, getTxt);
                flagAdd.Add(new FlagItem(annualSalaryIndex, annualSalary));

                int jtaddIndex = getBase.GetMatchIndex(jiatingadd, getTxt);
                flagAdd.Add(new FlagItem(jtaddIndex, jiatingadd));

                int fuIndex = getBase.GetMatchIndex(fujiaxg, getTxt);
                flagAdd.Add(new FlagItem(fuIndex, fujiaxg));

                int hyIndex = getBase.GetMatchIndex(qiwangIndex, getTxt);
                flagAdd.Add(new FlagItem(hyIndex, qiwangIndex));

                int hyIndex2 = getBase.GetMatchIndex(qiwangMonthsal, getTxt);
                flagAdd.Add(new FlagItem(hyIndex2, qiwangMonthsal));


                int hyIndex3 = getBase.GetMatchIndex(xingbie, getTxt);
                flagAdd.Add(new FlagItem(hyIndex3, xingbie));

                int hyIndex4 = getBase.GetMatchIndex(shengao, getTxt);
                flagAdd.Add(new FlagItem(hyIndex4, shengao));

                int hyIndex5 = getBase.GetMatchIndex(companyType, getTxt);
                flagAdd.Add(new FlagItem(hyIndex5, companyType));

                int hyIndex6 = getBase.GetMatchIndex(workType, getTxt);
                flagAdd.Add(new FlagItem(hyIndex6, workType));

                int hyIndex7 = getBase.GetMatchIndex(expectmonthsal, getTxt);
                flagAdd.Add(new FlagItem(hyIndex7, expectmonthsal));

                int hyIndex8 = getBase.GetMatchIndex(idcard, getTxt);
                flagAdd.Add(new FlagItem(hyIndex8, idcard));

                int hyIndex9 = getBase.GetMatchIndex(xinchouYQ, getTxt);
                flagAdd.Add(new FlagItem(hyIndex9, xinchouYQ));

                int hyIndex10 = getBase.GetMatchIndex(currentWorkQK, getTxt);
                flagAdd.Add(new FlagItem(hyIndex10, currentWorkQK));

                int hyIndex11 = getBase.GetMatchIndex(gzjl, getTxt);
                flagAdd.Add(new FlagItem(hyIndex11, gzjl));

                int hyIndex12 = getBase.GetMatchIndex(jkzchJiKu, getTxt);
                flagAdd.Add(new FlagItem(hyIndex12, jkzchJiKu));

                int hyIndex13 = getBase.GetMatchIndex(xuexiJL, getTxt);
                flagAdd.Add(new FlagItem(hyIndex13, xuexiJL));

                int hyIndex14 = getBase.GetMatchIndex(wyAndLevel, getTxt);
                flagAdd.Add(new FlagItem(hyIndex14, wyAndLevel));

                int hyIndex15 = getBase.GetMatchIndex(gzjl2, getTxt);
                flagAdd.Add(new FlagItem(hyIndex15, gzjl2));

                int hyIndex16 = getBase.GetMatchIndex(huji2, getTxt);
                flagAdd.Add(new FlagItem(hyIndex16, huji2));

                int hyIndex17 = getBase.GetMatchIndex(gzjl3, getTxt);
                flagAdd.Add(new FlagItem(hyIndex17, gzjl3));


                // The colon-suffixed labels 公司名称：, 所任职位： and 目前薪金： give xwzw, xwzw1 and xwzw2.
                // These serve later as fallbacks for the company name (PF4), the current position
                // (PA0206) and the current pay (PnianxinJob).
                int xwzw = getBase.GetMatchIndex(gsName1, getTxt);
                flagAdd.Add(new FlagItem(xwzw, gsName1));

                int xwzw1 = getBase.GetMatchIndex(gszw1, getTxt);
                flagAdd.Add(new FlagItem(xwzw1, gszw1));

                int xwzw2 = getBase.GetMatchIndex(gzxz1, getTxt);
                flagAdd.Add(new FlagItem(xwzw2, gzxz1));


                //51job翻墙
                int zhaopin77_1 = getBase.GetMatchIndex(xwQwZW, getTxt);
                flagAdd.Add(new FlagItem(zhaopin77_1, xwQwZW));

                int qwdd_1 = getBase.GetMatchIndex(xwQwdd, getTxt);
                flagAdd.Add(new FlagItem(qwdd_1, xwQwdd));

                int qwxz_1 = getBase.GetMatchIndex(xwQwxz, getTxt);
                flagAdd.Add(new FlagItem(qwxz_1, xwQwxz));

                int qwzn_1 = getBase.GetMatchIndex(expectarea51job, getTxt);
                flagAdd.Add(new FlagItem(qwzn_1, expectarea51job));

                int flagExperInfo = getBase.GetMatchIndex(resumeInfo, getTxt);
                flagAdd.Add(new FlagItem(flagExperInfo, resumeInfo));


                int flagExperInfovvv = getBase.GetMatchIndex(klInd, getTxt);
                flagAdd.Add(new FlagItem(flagExperInfovvv, klInd));

                int flagTN1 = getBase.GetMatchIndex(jobNow, getTxt);
                flagAdd.Add(new FlagItem(flagTN1, jobNow));

                int flagTN2 = getBase.GetMatchIndex(xinziNow, getTxt);
                flagAdd.Add(new FlagItem(flagTN2, xinziNow));

                int zhilianflag = getBase.GetMatchIndex(companyZL, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag, companyZL));

                // 职位： is looked for first only after 公司：, so the position that belongs to a
                // company entry is taken. The search runs on the text from zhilianflag onward, and
                // the offset is added back. For example, with 公司： at 100 and 职位： found 8
                // characters into that slice, flagTN becomes 108.
                int flagTN = 0;
                if (zhilianflag > 0 && zhilianflag < getTxt.Length)
                {
                    flagTN = getBase.GetMatchIndex(zwName, getTxt.Substring(zhilianflag, getTxt.Length - zhilianflag));
                    if (flagTN > 0)
                    {
                        flagTN += zhilianflag;
                    }
                    flagAdd.Add(new FlagItem(flagTN, zwName));
                }
                if (flagTN <= 0)
                {
                    // When no position label follows 公司：, the whole text is searched with a
                    // negative lookbehind, so 职位： preceded by 期望 is skipped and the first
                    // standalone 职位： is used. In this case flagAdd may end up with two 职位：
                    // entries; the earlier one stays harmless unless its index is positive.
                    Match zwMatch = Regex.Match(getTxt, "(?<!期望)" + zwName);
                    flagTN = zwMatch.Success ? zwMatch.Index : -1;
                    flagAdd.Add(new FlagItem(flagTN, zwName));
                }

                int zhilianflag4 = getBase.GetMatchIndex(hangyeZL, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag4, hangyeZL));

                int zhilianflag1 = getBase.GetMatchIndex(companyZL1, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag1, companyZL1));

                int zhilianflag2 = getBase.GetMatchIndex(zaizhigongsiZL, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag2, zaizhigongsiZL));

                int zhilianflag5 = getBase.GetMatchIndex(gongzuomiaoshuZL, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag5, gongzuomiaoshuZL));

                int zhilianflag6 = getBase.GetMatchIndex(zwzwZL, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag6, zwzwZL));

                int zhilianflag7 = getBase.GetMatchIndex(zwzwZL2, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag7, zwzwZL2));

                int zhilianflag8 = getBase.GetMatchIndex(zwzwZL3, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag8, zwzwZL3));


                int zhilianflag9 = getBase.GetMatchIndex(xinziNN, getTxt);
                flagAdd.Add(new FlagItem(zhilianflag9, xinziNN));

                string manCH = "男";
                string womanCH = "女";

                ///取index
                int manIndex = getBase.GetMatchIndex(manCH, getTxt);
                int womanIndex = getBase.GetMatchIndex(womanCH, getTxt);

                string sex = "";

                // Whichever of "男" and "女" comes first wins, and a match at offset 0 counts as
                // not found. The sex index is moved back by the length of "性别", since the value is
                // taken to follow that label directly.
                if (manIndex > 0 && (womanIndex <= 0 || manIndex < womanIndex))
                {
                    sex = manCH; sexIndex = manIndex - flagSex.Length;
                }
                else if (womanIndex > 0)
                {
                    sex = womanCH; sexIndex = womanIndex - flagSex.Length;
                }
                else
                {
                    // When neither character is found after the start of the text, the polite
                    // forms of address decide: 先生 gives 男, otherwise 小姐 gives 女, and sex stays
                    // empty if neither appears.
                    if (getBase.GetMatchIndex("先生", getTxt) > 0)
                        sex = "男";
                    else if (getBase.GetMatchIndex("小姐", getTxt) > 0)
                        sex = "女";
                }




                string name = "";
                string strUserBirthday = "";
                Regex rgx = null;
                Match mat = null;
                GroupCollection grp;

                //取姓名
                if (nameIndex >= 0)
                {

                    #region
                    // The name runs from the end of 姓名 to the next recorded label. For example,
                    // with 姓名 at 10 and 性别 at 15, the substring starts at 12 with length 3, and
                    // any colons in it are then removed. minIndex starts at 1000000 as a sentinel
                    // meaning that no label follows.
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > nameIndex)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    // If no label follows, minIndex stays at 1000000, and this guard fails for any
                    // text shorter than about a million characters. name then stays empty and the
                    // later fallbacks take over.
                    if ((minIndex - nameIndex - flagName.Length) < getTxt.Length)
                    {
                        name = getTxt.Substring(nameIndex + flagName.Length, (minIndex - nameIndex - flagName.Length)).Replace("：", "").Replace(":", "");
                    }
                    // When the next label is not 性别, the value is cut to 3 characters, since other
                    // content may sit between the name and that label. When the next label is 性别,
                    // values up to 30 characters are kept whole.
                    if (name.Length > 3 && findminIndex != "性别")
                    {
                        name = name.Substring(0, 3);
                    }
                    else if (findminIndex == "性别" && name.Length > 30)
                    {
                        // For a value longer than 30 characters that ends at 性别, the name is taken
                        // from a compact 姓名[：]two-or-three-Chinese-characters性别[：]男/女 sequence.
                        // The part before 性别 is kept, minus 姓名 and the colon.
                        rgx = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        mat = rgx.Match(getTxt);
                        grp = mat.Groups;
                        name = grp[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Substring(0, name.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                    #endregion
                }
                else if (flagExperInfo >= 0 && workYearIndex > 0 && workYearIndex > (flagExperInfo + 6))
                {
                    // Without a 姓名 label, the name is the text between 简历个人信息 (6 characters) and
                    // 工作年限. For example, with the heading at 5 and 工作年限 at 14, this is
                    // Substring(11, 3). Anything longer than 20 characters is cut to 3.
                    name = getTxt.Substring(flagExperInfo + 6, workYearIndex - 6 - flagExperInfo);
                    if (name.Length > 20)
                    {
                        name = name.Substring(0, 3);
                    }
                }
                else
                {
                    string head1 = "";
                    // The last fallback for the name reads the resume's HTML heading. It takes
                    // everything from an H1 or H2 opening tag up to a span, in upper or lower
                    // case, with the class=bas span tried first. The first regex needs the tag to
                    // close right after H1 or H2.
                    rgx = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    mat = rgx.Match(sourceHtml);
                    grp = mat.Groups;
                    head1 = grp[0].Value;
                    if (head1.Trim() == "")
                    {
                        // Second try, allowing attributes inside the H1 or H2 tag. The third try
                        // takes a styled H1 through to the end of the line.
                        rgx = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        mat = rgx.Match(sourceHtml);
                        grp = mat.Groups;
                        head1 = grp[0].Value;
                        if (head1.Trim() == "")
                        {
                            rgx = new Regex("<H1 style=.*|<h1 style=.*");
                            mat = rgx.Match(sourceHtml);
                            grp = mat.Groups;
                            head1 = grp[0].Value;
                        }
                    }
                    // The matched heading is stripped of markup by parsehtml, carriage returns are
                    // removed, and the text is uppercased so the leftover <SPAN opener can be
                    // removed whatever its case. Uppercasing also changes any Latin letters in the
                    // name.
                    head1 = getClearHtml.parsehtml(head1);
                    head1 = Regex.Replace(head1, "\\r", "");
                    head1 = head1.ToUpper().Replace("<SPAN", "");


                    // A heading longer than 20 characters is taken not to be a bare name and is
                    // discarded.
                    if (head1.Trim().Length > 20)
                    {
                        head1 = "";
                    }

                    if (head1.Trim() == "")
                    {
                        // Name patterns of the form name(男,28岁) in ASCII parentheses; the part
                        // before the first ( is kept. The second pattern allows an extra
                        // parenthesised group between the name and the sex and age. The third uses
                        // full-width parentheses with no comma.
                        rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                        mat = rgx.Match(getTxt);
                        grp = mat.Groups;

                        head1 = grp[0].Value;
                        if (head1.Trim() != "")
                        {
                            head1 = head1.Substring(0, head1.IndexOf("("));
                        }
                        else
                        {
                            rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                            mat = rgx.Match(getTxt);
                            grp = mat.Groups;
                            head1 = grp[0].Value;
                            if (head1.Trim() != "")
                            {
                                head1 = head1.Substring(0, head1.IndexOf("("));
                            }
                            else
                            {
                                rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                mat = rgx.Match(getTxt);
                                grp = mat.Groups;
                                head1 = grp[0].Value;
                                if (head1.Trim() != "")
                                {
                                    head1 = head1.Substring(0, head1.IndexOf("（"));
                                }
                            }
                        }

                        // The birth date is looked for as a two-digit age followed by a full-width
                        // parenthesised date ending in 日. Everything after （ is kept and the
                        // closing ） is dropped, so 28岁（YYYY年M月D日） yields YYYY年M月D日.
                        rgx = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        mat = rgx.Match(getTxt);
                        grp = mat.Groups;
                        strUserBirthday = grp[0].Value;
                        if (strUserBirthday.Trim() != "")
                        {
                            int tempi = strUserBirthday.IndexOf("（");
                            strUserBirthday = strUserBirthday.Substring(tempi + 1, strUserBirthday.Length - tempi - 1).Replace("）", "");
                        }

                        // Only when no birth-date label exists at all, and the pattern above found
                        // nothing, is a bare age such as 28岁 used. Its two digits become the
                        // current year minus 28. The Length == 3 check keeps this to exactly two
                        // digits plus 岁.
                        if (flag_address20_Index < 0 && flag_InindexPA025 < 0 && firstIndexPA0224_1 < 0 && strUserBirthday.Trim() == "")
                        {
                            rgx = new Regex("[1-9]{1}[0-9]{1}岁");
                            mat = rgx.Match(getTxt);
                            grp = mat.Groups;
                            strUserBirthday = grp[0].Value;
                            if (strUserBirthday.Length == 3)
                            {
                                strUserBirthday = strUserBirthday.Replace("岁", "");
                                if (GetBaseInfo.IsNum(strUserBirthday))
                                {
                                    DateTime dt = DateTime.Now;
                                    strUserBirthday = Convert.ToString(dt.Year - int.Parse(strUserBirthday));
                                }
                            }
                        }
                    }
                    // name takes the heading result even when it is empty; the empty case falls
                    // through to the further fallbacks below.
                    name = head1;
                }


                if (name.Trim() == "")
                {
                    // Name written directly before the resume-number label: two or three Chinese
                    // characters immediately followed by 简历编号：. The label is then removed.
                    rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    name = grp[0].Value;
                    if (name.Trim() != "")
                    {
                        name = name.Replace("简历编号：", "");
                    }
                }

                if (name.Trim() == "")
                {
                    // If that fails, the three characters just before 简历编号 are taken and any
                    // lowercase p is dropped. Requiring tempindex >= 3 keeps the start of the
                    // substring inside the text.
                    int tempindex = getTxt.IndexOf("简历编号");
                    if (tempindex >= 3)
                    {
                        name = getTxt.Substring(tempindex - 3, 3);
                        name = name.Replace("p", "");
                    }


                }
                if (name.Trim() == "")
                {
                    // Headline-style summary lines of the form name, experience phrase, 工作经验|男| or
                    // 工作经验|女|. The first pattern allows 6 or 7 Chinese characters before 工作经验, for
                    // example a three-character name plus 三年以上, and the first 3 characters are
                    // taken as the name. The character class [男,女] also accepts a comma.
                    rgx = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    string p_name1 = grp[0].Value;

                    if (p_name1.Trim() != "" && p_name1.Length > 5)
                    {
                        name = p_name1.Substring(0, 3);
                    }
                    else
                    {
                        // Same shape, but the 9 or 10 characters before 工作经验 may include commas
                        // and full-width colons; the first 3 characters are again the name.
                        rgx = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        mat = rgx.Match(getTxt);
                        grp = mat.Groups;
                        p_name1 = grp[0].Value;
                        if (p_name1.Trim() != "" && p_name1.Length > 5)
                        {
                            name = p_name1.Substring(0, 3);
                        }
                        else
                        {
                            // A numeric range such as 3-5年工作经验 follows the name. The first 3
                            // characters are taken and the digits 1 to 9 removed, so a
                            // two-character name followed by the digit 3 is left as the two
                            // characters.
                            rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|");
                            mat = rgx.Match(getTxt);
                            grp = mat.Groups;
                            p_name1 = grp[0].Value;
                            if (p_name1.Trim() != "" && p_name1.Length > 5)
                            {
                                name = p_name1.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                // Same digit handling for an N年以上工作经验 phrase. The pattern after it
                                // accepts a fresh-graduate line (应届毕业生) and keeps 3 characters as
                                // they are.
                                rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                mat = rgx.Match(getTxt);
                                grp = mat.Groups;
                                p_name1 = grp[0].Value;
                                if (p_name1.Trim() != "" && p_name1.Length > 5)
                                {
                                    name = p_name1.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    mat = rgx.Match(getTxt);
                                    grp = mat.Groups;
                                    p_name1 = grp[0].Value;
                                    if (p_name1.Trim() != "" && p_name1.Length > 5)
                                    {
                                        name = p_name1.Substring(0, 3);
                                    }
                                    else
                                    {
                                        // Last pattern in this chain: two or three Chinese
                                        // characters before 匹配度：, with the label removed. If
                                        // nothing matches, name is set to the empty match value.
                                        rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                                        mat = rgx.Match(getTxt);
                                        grp = mat.Groups;
                                        name = grp[0].Value;
                                        name = name.Replace("匹配度：", "");
                                    }
                                }
                            }
                        }
                    }
                }
                if (name.Trim() == "")
                {
                    // GetBaseInfo.getName gets both the HTML and the text when every text-based
                    // pattern above has left the name empty.
                    name = getBase.getName(sourceHtml, getTxt);
                }
                if (name.Trim() == "")
                {
                    // A second round of explicit patterns. It takes the characters before 简历编号：,
                    // then before 性别：, then a name followed by a full-width （男，28岁） group.
                    rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    name = grp[0].Value;
                    if (name.Trim() != "")
                    {
                        name = name.Substring(0, name.IndexOf("简历编号："));
                    }
                    else
                    {
                        rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}性别：[男女]{1}");
                        mat = rgx.Match(getTxt);
                        grp = mat.Groups;
                        name = grp[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Substring(0, name.IndexOf("性别："));
                        }
                        else
                        {
                            rgx = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            mat = rgx.Match(getTxt);
                            grp = mat.Groups;
                            name = grp[0].Value;
                            if (name.Trim() != "")
                            {
                                string tempName = name;
                                int jhIndex = tempName.IndexOf("（");
                                if (jhIndex > 0)
                                {
                                    // From the （sex，age） form, the part before （ becomes the name
                                    // with 出 removed. The part after it is stripped of sex, comma,
                                    // 岁 and the closing bracket, leaving the age digits in
                                    // strUserBirthday. For example （女，26岁） leaves 26, which a
                                    // later step turns into a year unless a birth-date label
                                    // overrides it.
                                    name = tempName.Substring(0, jhIndex).Replace("出", "");
                                    tempName = tempName.Substring(jhIndex + 1, tempName.Length - jhIndex - 1);
                                    strUserBirthday = tempName.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }
                            }
                        }
                    }
                }
                if (name.Trim() != "")
                {
                    // FormatName is applied only to a non-empty trimmed name. An empty name goes
                    // to GetNameIndex instead, which may fill it through the ref parameter.
                    name = FormatName(name.Trim());
                }
                if (name.Trim() == "")
                {
                    GetNameIndex(getTxt, ref name, "");
                }

                if (name.Trim() != "")
                {
                    // PPYDM is derived from the final name through GetBaseInfo.Convert and is left
                    // unchanged when no name was found.
                    PPYDM = GetBaseInfo.Convert(name, false);
                }

                string pydm = "";
                string p_address = "";
                // The home location comes from 居住地, then 家庭地址, then 现住址, and only the first label
                // present is used. The first two skip the 地址 entry as a boundary, because 地址 also
                // occurs inside 家庭地址 and could otherwise end the value before it starts.
                if (addressIndex > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > addressIndex)
                        {
                            if (obj.Index < minIndex && obj.Value != "地址")
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    // Only this branch requires a positive length. The two branches below check
                    // only the upper bound, so a zero-length result leaves an empty address.
                    if (((minIndex - addressIndex - flagAddress.Length) < getTxt.Length) && (minIndex - addressIndex - flagAddress.Length) > 0)
                    {
                        p_address = getTxt.Substring(addressIndex + flagAddress.Length, (minIndex - addressIndex - flagAddress.Length)).Replace("：", "").Replace(":", "");
                    }
                    #endregion
                }
                else if (jtaddIndex > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > jtaddIndex)
                        {
                            if (obj.Index < minIndex && obj.Value != "地址")
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - jtaddIndex - jiatingadd.Length) < getTxt.Length)
                    {
                        p_address = getTxt.Substring(jtaddIndex + jiatingadd.Length, (minIndex - jtaddIndex - jiatingadd.Length)).Replace("：", "").Replace(":", "");
                    }
                    #endregion
                }
                else if (flag_address21_Index > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_address21_Index)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flag_address21_Index - flagAddress1.Length) < getTxt.Length)
                    {
                        p_address = getTxt.Substring(flag_address21_Index + flagAddress1.Length, (minIndex - flag_address21_Index - flagAddress1.Length)).Replace("：", "").Replace(":", "");
                    }
                    #endregion
                }

                if (p_address.Trim() == "")
                {
                    // If no label gave an address, the two characters after 现居住于 are used. For
                    // example, 现居住于深圳市 gives 深圳.
                    string xxzhu = "现居住于";
                    int indexaddr = getBase.GetMatchIndex(xxzhu, getTxt);
                    if (indexaddr > 0)
                    {
                        p_address = getTxt.Substring(indexaddr + xxzhu.Length, 2).Trim();
                    }
                }
                //截取非法地址
                if (p_address.Trim() == "" || p_address.Length > 20)
                {
                    p_address = getBase.GetA0112(getTxt);
                }
                if (p_address.Length > 2)
                {
                    // Dashes and a set of province names are removed, each long form (with 省)
                    // before the short one so no stray 省 is left. The rest is then cut to 2
                    // characters. For example, 广东省深圳市南山区 becomes 深圳市南山区 and then 深圳.
                    p_address = p_address.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "")
                        .Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "")
                        .Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (p_address.Length > 2)
                    {
                        p_address = p_address.Substring(0, 2);
                    }
                }

                // The birth date comes from 出生日期, then 出生年月, then the misspelt 出身年月, and only the
                // first label present is used. If the gap to the next label is over 12 characters,
                // only the 10 characters after the label are taken. A full-width colon plus nine
                // characters of a dotted date fit in that, and the colon is removed afterwards.
                if (flag_address20_Index > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_address20_Index)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_address20_Index - flagBIrth.Length))
                    {
                        if ((minIndex - flag_address20_Index - flagBIrth.Length) > 12)
                        {
                            strUserBirthday = getTxt.Substring(flag_address20_Index + flagBIrth.Length, (10)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strUserBirthday = getTxt.Substring(flag_address20_Index + flagBIrth.Length, (minIndex - flag_address20_Index - flagBIrth.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    #endregion
                }
                else if (flag_InindexPA025 > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_InindexPA025)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_InindexPA025 - flagBirthYMD.Length))
                    {
                        if ((minIndex - flag_InindexPA025 - flagBirthYMD.Length) > 12)
                        {
                            strUserBirthday = getTxt.Substring(flag_InindexPA025 + flagBirthYMD.Length, (10)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strUserBirthday = getTxt.Substring(flag_InindexPA025 + flagBirthYMD.Length, (minIndex - flag_InindexPA025 - flagBirthYMD.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    #endregion
                }
                else if (firstIndexPA0224_1 > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > firstIndexPA0224_1)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - firstIndexPA0224_1 - flagBirthYMD1.Length))
                    {
                        if ((minIndex - firstIndexPA0224_1 - flagBirthYMD1.Length) > 12)
                        {
                            strUserBirthday = getTxt.Substring(firstIndexPA0224_1 + flagBirthYMD1.Length, (10)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strUserBirthday = getTxt.Substring(firstIndexPA0224_1 + flagBirthYMD1.Length, (minIndex - firstIndexPA0224_1 - flagBirthYMD1.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    #endregion
                }
                else if (flag_address8_Index > 0)
                {
                    #region  取年龄
                    // With no birth label but an age label, 年龄 followed by an optional colon and
                    // two digits is matched, and the last two characters give the age. For example
                    // 年龄：28岁 gives 28. Otherwise the value runs up to the next label.
                    rgx = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    strUserBirthday = grp[0].Value;
                    if (strUserBirthday.Trim() != "")
                    {
                        strUserBirthday = strUserBirthday.Substring(strUserBirthday.Length - 2, 2);
                    }
                    else
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > flag_address8_Index)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - flag_address8_Index - flagAge.Length))
                        {
                            strUserBirthday = getTxt.Substring(flag_address8_Index + flagAge.Length, (minIndex - flag_address8_Index - flagAge.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    #endregion
                }

                if (strUserBirthday.Trim() == "")
                {
                    // When nothing else produced a value, getBirthForZhiLian is asked. Its result
                    // is converted with ToString before trimming.
                    strUserBirthday = getBase.getBirthForZhiLian(getTxt).ToString();
                }
                strUserBirthday = strUserBirthday.Trim();
                // A two-character value that GetBaseInfo.IsNum accepts is read as an age and
                // becomes a birth year: the current year minus that age. For example 28 becomes
                // the current year minus 28. Full dates and four-digit years are left unchanged.
                if (strUserBirthday.Length == 2 && GetBaseInfo.IsNum(strUserBirthday))
                {
                    DateTime dt = DateTime.Now;
                    strUserBirthday = Convert.ToString(dt.Year - int.Parse(strUserBirthday));
                }
                //处理婚姻状况
                string maritalStatus = "";
                // Marital status is 未婚 if that word appears after the first character of the text,
                // otherwise 已婚 under the same rule. 未婚 is checked first, so a text containing both
                // reports 未婚.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    maritalStatus = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    maritalStatus = "已婚";
                }


                //取电子邮件
                string email = getBase.getEmail(getTxt).ToString();
                if (email != "")
                {
                    email = email.ToLower();
                    if (email.IndexOf("电子邮件") >= 0)
                    {
                        int tempindex = email.IndexOf("电子邮件");
                        email = email.Substring((tempindex + 4), email.Length - tempindex - 4);
                    }
                    else if (email.IndexOf("email") >= 0)
                    {
                        int tempindex = email.IndexOf("email");
                        email = email.Substring((tempindex + 5), email.Length - tempindex - 5);
                    }
                    else if (email.IndexOf("e-mail") >= 0)
                    {
                        int tempindex = email.IndexOf("e-mail");
                        email = email.Substring((tempindex + 6), email.Length - tempindex - 6);
                    }
                }
                // A result over 80 characters is taken to contain more than an address; the
                // 51job-specific extractor is tried, and if that also gives over 80 characters the
                // email is cleared.
                if (email.Length > 80)//51job模板取邮箱
                {
                    email = getBase.getEmailFor51job(getTxt);
                    if (email.Length > 80)
                    {
                        email = "";
                    }
                }

                string strWorkYear = "";

                //取工作年限
                strWorkYear = GetnianxianJob(getTxt);
                if (strWorkYear == "")
                {
                    #region
                    string xx1 = "在读学生", xx2 = "应届毕业生", xx3 = "一年以上", xx4 = "二年以上", xx5 = "三年以上", xx6 = "五年以上", xx7 = "八年以上", xx8 = "十年以上",
                        xx9 = "一年半", xx10 = "一年", xx11 = "二年半", xx12 = "二年", xx13 = "三年半", xx14 = "三年", xx15 = "四年半", xx16 = "四年", xx17 = "五年半", xx18 = "五年", xx19 = "半年", xx20 = "1年工作经验",
                        xx21 = "2年工作经验", xx22 = "3年工作经验", xx23 = "4年工作经验", xx24 = "5年工作经验", xx25 = "6年工作经验", xx26 = "7年工作经验", xx27 = "8年工作经验", xx28 = "9年工作经验", xx29 = "10年工作经验";
                    // The first phrase in list order that appears after position 0 wins. Longer
                    // phrases come before the shorter ones they contain: 一年以上 and 一年半 both come
                    // before 一年. This keeps 一年半 from being reported as 一年.
                    foreach (string pp0 in (new string[] { xx1, xx2, xx3, xx4, xx5, xx6, xx7, xx8, xx9, xx10, xx11, xx12, xx13, xx14, xx15, xx16, xx17, xx18, xx19, xx20, xx21, xx22, xx23, xx24, xx25, xx26, xx27, xx28, xx29 }))
                    {
                        if (getBase.GetMatchIndex(pp0.ToString(), getTxt) > 0)
                        {
                            strWorkYear = pp0.Trim().ToString();
                            break;
                        }
                    }
                    #endregion
                }
                if (strWorkYear.Trim() == "")
                {
                    #region
                    strWorkYear = "";
                    // The label fallback reads the text after 工作年限. Without that label, it reads
                    // the text after the last 工作经验, but only when 自我评价 comes after that heading.
                    // This branch does not let 所属行业 end the value.
                    if (workYearIndex > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > workYearIndex)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > minIndex - workYearIndex - flagWorkYear.Length)
                        {
                            strWorkYear = getTxt.Substring(workYearIndex + flagWorkYear.Length, minIndex - workYearIndex - flagWorkYear.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag_InindexPA0211 > 0 && flag_zwpf > flag_InindexPA0211)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Value != "所属行业")
                            {
                                if (obj.Index > flag_InindexPA0211)
                                {
                                    if (obj.Index < minIndex)
                                    {
                                        minIndex = obj.Index;
                                        findminIndex = obj.Value;
                                    }
                                }
                            }
                        }
                        if (getTxt.Length > minIndex - flag_InindexPA0211 - flagWorkJL.Length)
                        {
                            strWorkYear = getTxt.Substring(flag_InindexPA0211 + flagWorkJL.Length, minIndex - flag_InindexPA0211 - flagWorkJL.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // A label-derived value over 15 characters is taken to include unrelated text
                    // and is cleared.
                    if (strWorkYear.Length > 15)
                    {
                        strWorkYear = "";
                    }
                    #endregion
                }

                //期望职位
                if (PA0202.Trim() == "")
                {
                    rgx = new Regex("想在[\\u4e00-\\u9fa5a-zA-Z]{2}工作");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    if (grp[0].Value != "")
                    {
                        PA0202 = grp[0].Value.Trim().Replace("想在", "").Replace("工作", "");
                    }
                }
                //期望薪资
                string wage1x = "人民币";
                string wage2x = "港币";
                string wage3x = "美元";
                string wage4x = "日元";
                string wage5x = "欧元";
                string wage6x = "其他";

                // wage and p_wage1 start as two apostrophes. The else branch resets both to empty.
                // The found branch replaces only wage, and only when a following label bounds the
                // value; otherwise the two apostrophes remain and later checks for an empty wage
                // do not fire.
                string wage = "''";
                string p_wage1 = "''";
                if (yingNianIndex > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > yingNianIndex)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - yingNianIndex - flagYeas.Length))
                    {
                        wage = getTxt.Substring(yingNianIndex + flagYeas.Length, (minIndex - yingNianIndex - flagYeas.Length)).Replace("：", "").Replace(":", "");
                    }
                    #endregion
                }
                else
                {
                    wage = "";
                    p_wage1 = "";
                }



                string phoneNumber = "";

                //取手机号
                string Homephone51job = "";
                string Workphone51job = "";
                try
                {
                    // Phone lookup order: GetphoneZhaoPin1 on the whole text, then Getphone51job
                    // on the text from the name label onward, then Getphone51job on the whole
                    // text. Any exception here is swallowed, so a phone failure leaves phoneNumber
                    // as it was and does not fail the whole parse.
                    phoneNumber = GetphoneZhaoPin1(getTxt);
                    if (phoneNumber.Trim() == "")
                    {
                        if (nameIndex > 0)
                        {
                            phoneNumber = Getphone51job(getTxt.Substring(nameIndex, getTxt.Length - nameIndex));
                        }
                        if (phoneNumber.Trim() == "")
                        {
                            phoneNumber = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception)
                { }


                //家庭电话
                if (flag_address3_Index1 > 0)
                {
                    // The home phone runs from 家庭电话 to the next label, skipping the short 电话
                    // entry, which can be found inside 家庭电话 itself and would otherwise give a
                    // negative length. The value is set only when the length is positive.
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_address3_Index1)
                        {
                            if (obj.Index < minIndex && obj.Value != flagPhone)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_address3_Index1 - flagJiatingTel.Length) && (minIndex - flag_address3_Index1 - flagJiatingTel.Length) > 0)
                    {
                        Homephone51job = getTxt.Substring(flag_address3_Index1 + flagJiatingTel.Length, (minIndex - flag_address3_Index1 - flagJiatingTel.Length)).Replace("：", "").Replace(":", "");
                    }
                }

                //工作电话
                if (flag_addressTel > 0)
                {
                    // This takes up to 16 characters after "公司电话", fewer if the text ends
                    // sooner.
                    Workphone51job = getTxt.Substring(flag_addressTel + flagCompTel.Length, Math.Min(16, getTxt.Length - flag_addressTel - flagCompTel.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    Workphone51job = "";
                }
                // Removes every character above U+00FF and every ASCII letter. Each match takes at
                // most one wide character and the letter right after it, and an empty match
                // replaces nothing. For example Tel：123-456 becomes 123-456.
                phoneNumber = System.Text.RegularExpressions.Regex.Replace(phoneNumber, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                string p_huji = "";
                // The household registration is taken from the first label present in this order:
                // 户口所在地, 户口, 原籍, 籍贯, 出生地, 户籍所在地. Within 户口所在地 the shorter 户口 is found at the same
                // position, so this branch accepts only boundaries at or after the end of its own
                // label and also skips every 户口 entry.
                if (flag_hjsz > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index >= flag_hjsz + huji1.Length)
                        {
                            if (obj.Index < minIndex && obj.Value != flagHuKou)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_hjsz - huji1.Length) && (minIndex - flag_hjsz - huji1.Length) > 0)
                    {
                        p_huji = getTxt.Substring(flag_hjsz + huji1.Length, (minIndex - flag_hjsz - huji1.Length)).Replace("：", "").Replace(":", "");
                    }
                    #endregion
                }
                else if (flagHuKouIndex > 0)
                {

                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flagHuKouIndex)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flagHuKouIndex - flagHuKou.Length))
                    {
                        p_huji = getTxt.Substring(flagHuKouIndex + flagHuKou.Length, (minIndex - flagHuKouIndex - flagHuKou.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (flag_YL > 0)
                {

                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_YL)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_YL - flagYL.Length))
                    {
                        p_huji = getTxt.Substring(flag_YL + flagYL.Length, (minIndex - flag_YL - flagYL.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (flag_jg > 0)
                {

                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_jg)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_jg - jiguan.Length))
                    {
                        // For 籍贯, a gap of more than 20 characters to the next label is taken to
                        // hold unrelated text, so only the 3 characters after the label are used
                        // (a colon among them is then removed).
                        if ((minIndex - flag_jg - jiguan.Length) > 20)
                        {
                            p_huji = getTxt.Substring(flag_jg + jiguan.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            p_huji = getTxt.Substring(flag_jg + jiguan.Length, (minIndex - flag_jg - jiguan.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (flag_czd > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_czd)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_czd - chushengdi.Length) && (minIndex - flag_czd - chushengdi.Length) > 0)
                    {
                        p_huji = getTxt.Substring(flag_czd + chushengdi.Length, (minIndex - flag_czd - chushengdi.Length)).Replace("：", "").Replace(":", "");
                    }
                    #endregion
                }
                else if (hyIndex16 > 0)
                {
                    #region
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > hyIndex16)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - hyIndex16 - huji2.Length) && (minIndex - hyIndex16 - huji2.Length) > 0)
                    {
                        p_huji = getTxt.Substring(hyIndex16 + huji2.Length, (minIndex - hyIndex16 - huji2.Length)).Replace("：", "").Replace(":", "");
                    }
                    #endregion
                }
                // Any registration value over 20 characters is cut to its first 2 characters.
                if (p_huji.Length > 20)
                {
                    p_huji = p_huji.Substring(0, 2);
                }

                if (p_huji.Trim() == "")
                {
                    // As a final fallback, the 2 characters after 户口： are used.
                    string xx1 = "户口：";
                    int indexaddr = getBase.GetMatchIndex(xx1, getTxt);
                    if (indexaddr > 0)
                    {
                        p_huji = getTxt.Substring(indexaddr + xx1.Length, 2).Trim();
                    }
                }


                //教育经历
                string p_xueli = "";
                string jiaoyujl = "教育经历";
                // The education level comes from getXueLi first. A result of 未填写 or empty falls
                // back to the 学历 label, then to 学历以及专业. In either case the value is accepted only
                // when the gap to the next label is under 20 characters. If the result is still
                // blank, getXueLi is called once more with the same arguments.
                p_xueli = getBase.getXueLi(getTxt, jiaoyujl);
                if (p_xueli == "未填写" || p_xueli == "")
                {
                    if (xueliIndex > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > xueliIndex)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (((minIndex - xueliIndex - flagXueLi.Length) < getTxt.Length) && ((minIndex - xueliIndex - flagXueLi.Length) < 20))
                        {
                            p_xueli = getTxt.Substring(xueliIndex + flagXueLi.Length, (minIndex - xueliIndex - flagXueLi.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag_InindexA0155 > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > flag_InindexA0155)
                            {
                                // 专业 is found inside 学历以及专业 four characters in, so it is skipped
                                // as a boundary here; otherwise the value would end inside its own
                                // label.
                                if (obj.Index < minIndex && obj.Value != flagzhuanye)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - flag_InindexA0155 - flagXueliZY.Length) && ((minIndex - flag_InindexA0155 - flagXueliZY.Length) < 20))
                        {
                            p_xueli = getTxt.Substring(flag_InindexA0155 + flagXueliZY.Length, (minIndex - flag_InindexA0155 - flagXueliZY.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (p_xueli.Trim() == "")
                {
                    string jiaoyujl1 = "教育经历";
                    p_xueli = getBase.getXueLi(getTxt, jiaoyujl1);
                }

                //数据分析
                inserSql = "'" + name + "','" + sex + "','" + strUserBirthday + "','" + p_address + "','" + wage + "'";
                inserSql += ",'" + p_wage1 + "','" + email + "','" + Homephone51job + "','" + Workphone51job + "','" + phoneNumber + "'";
                inserSql += ",'" + strWorkYear + "','" + p_huji + "','" + pydm + "','" + p_xueli + "'";

                int baseIndex1 = getBase.GetMatchIndex(base2, getTxt);
                string p_beginWorkYear = "";
                // When 目标职能 is missing, 寻求职位 is used. The new position is not added to flagAdd.
                // Both labels are four characters long, so the aimIndex.Length offset used below
                // still lands just past the label.
                if (flag_mdzn < 0)
                {
                    flag_mdzn = getBase.GetMatchIndex("寻求职位", getTxt);
                }
                string qwIndex = "";
                string qw_place = "";
                string qiwangMonPay = "";
                string p_jobPosition = "";
                // The desired industry comes from 希望行业, or else 期望从事行业, and only with a positive
                // length. The 期望行业 step further down replaces it whenever 希望行业 is absent.
                if (flag_wxhy > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_wxhy)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_wxhy - xwHY1.Length) && (minIndex - flag_wxhy - xwHY1.Length) > 0)
                    {
                        qwIndex = getTxt.Substring(flag_wxhy + xwHY1.Length, (minIndex - flag_wxhy - xwHY1.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hyIndex > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > hyIndex)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - hyIndex - qiwangIndex.Length) && (minIndex - hyIndex - qiwangIndex.Length) > 0)
                    {
                        qwIndex = getTxt.Substring(hyIndex + qiwangIndex.Length, (minIndex - hyIndex - qiwangIndex.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // The desired location from 目标地点 is set first. If that label is missing, 期望工作地点
                // and then 期望工作地区 are tried further down.
                if (flag_mddd > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_mddd)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_mddd - aimadd1.Length) && (minIndex - flag_mddd - aimadd1.Length) > 0)
                    {
                        qw_place = getTxt.Substring(flag_mddd + aimadd1.Length, (minIndex - flag_mddd - aimadd1.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // The desired pay comes from 期望工资, or else 期望年薪, whose value gets 年薪 appended so
                // it reads as a yearly figure. When 期望工资 is missing, the later step may replace
                // this with 期望薪资, 期望薪金 or 期望月薪.
                if (flag_wgz > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_wgz)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_wgz - wantWage.Length) && (minIndex - flag_wgz - wantWage.Length) > 0)
                    {
                        qiwangMonPay = getTxt.Substring(flag_wgz + wantWage.Length, (minIndex - flag_wgz - wantWage.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (annualSalaryIndex > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > annualSalaryIndex)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - annualSalaryIndex - annualSalary.Length) && (minIndex - annualSalaryIndex - annualSalary.Length) > 0)
                    {
                        qiwangMonPay = getTxt.Substring(annualSalaryIndex + annualSalary.Length, (minIndex - annualSalaryIndex - annualSalary.Length)).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                // The target role after 目标职能 or 寻求职位 runs to the next label. A gap over 100
                // characters is cut to the 99 characters after the label.
                if (flag_mdzn > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_mdzn)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flag_mdzn - aimIndex.Length) < getTxt.Length)
                    {
                        if ((minIndex - flag_mdzn - aimIndex.Length) > 100)
                        {
                            p_jobPosition = getTxt.Substring(flag_mdzn + aimIndex.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            p_jobPosition = getTxt.Substring(flag_mdzn + aimIndex.Length, (minIndex - flag_mdzn - aimIndex.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (hyIndex15 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > hyIndex15)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - hyIndex15 - gzjl2.Length))
                    {
                        p_jobPosition = getTxt.Substring(hyIndex15 + gzjl2.Length, (minIndex - hyIndex15 - gzjl2.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // With no 希望行业, the 期望行业 value replaces the industry even if 期望从事行业 already filled
                // it.
                if (flag_wxhy < 0 && flag_address14_Index > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_address14_Index)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - flag_address14_Index - flagQwHY.Length))
                    {
                        qwIndex = getTxt.Substring(flag_address14_Index + flagQwHY.Length, (minIndex - flag_address14_Index - flagQwHY.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (flag_mddd < 0)
                {
                    if (flag_address13_Index > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > flag_address13_Index)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - flag_address13_Index - flagQwAdd.Length))
                        {
                            qw_place = getTxt.Substring(flag_address13_Index + flagQwAdd.Length, (minIndex - flag_address13_Index - flagQwAdd.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag_wantgz > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > flag_wantgz)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if ((minIndex - flag_wantgz - wantWorkArea.Length) < getTxt.Length)
                        {
                            qw_place = getTxt.Substring(flag_wantgz + wantWorkArea.Length, (minIndex - flag_wantgz - wantWorkArea.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // These fallbacks run only when 期望工资 is absent. The first label present among
                // 期望薪资, 期望薪金 and 期望月薪 wins and replaces any 期望年薪 value set above.
                if (flag_wgz < 0)
                {
                    if (flag_address12_Index > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > flag_address12_Index)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - flag_address12_Index - flagQwXZ.Length))
                        {
                            qiwangMonPay = getTxt.Substring(flag_address12_Index + flagQwXZ.Length, (minIndex - flag_address12_Index - flagQwXZ.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag_wgz1 > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > flag_wgz1)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - flag_wgz1 - wantWage1.Length))
                        {
                            qiwangMonPay = getTxt.Substring(flag_wgz1 + wantWage1.Length, (minIndex - flag_wgz1 - wantWage1.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (hyIndex2 > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > hyIndex2)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - hyIndex2 - qiwangMonthsal.Length))
                        {
                            qiwangMonPay = getTxt.Substring(hyIndex2 + qiwangMonthsal.Length, (minIndex - hyIndex2 - qiwangMonthsal.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (flag_mdzn < 0)
                {
                    if (flag_address11_Index > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > flag_address11_Index)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - flag_address11_Index - flagQwZW.Length) && (minIndex - flag_address11_Index - flagQwZW.Length) > 0)
                        {
                            p_jobPosition = getTxt.Substring(flag_address11_Index + flagQwZW.Length, (minIndex - flag_address11_Index - flagQwZW.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (qiwangZhizXZ > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > qiwangZhizXZ)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if (getTxt.Length > (minIndex - qiwangZhizXZ - qiwangZZ.Length))
                        {
                            p_jobPosition = getTxt.Substring(qiwangZhizXZ + qiwangZZ.Length, (minIndex - qiwangZhizXZ - qiwangZZ.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                //教育经历与工作经历
                string p_eduCollege_str = "";
                string p_WorkDescription = "";
                // The education section text comes from the first heading present in this order:
                // 教育经历, 教育背景, 教育培训, 学习简历. It runs up to the next recorded label and has its colons
                // removed.
                if (flag_jyjl > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_jyjl)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flag_jyjl - flagJYJL.Length) < getTxt.Length)
                    {
                        p_eduCollege_str = getTxt.Substring(flag_jyjl + flagJYJL.Length, (minIndex - flag_jyjl - flagJYJL.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (flag_jyjy > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_jyjy)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flag_jyjy - flagJYBJ.Length) < getTxt.Length)
                    {
                        p_eduCollege_str = getTxt.Substring(flag_jyjy + flagJYBJ.Length, (minIndex - flag_jyjy - flagJYBJ.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jiaowuJLIndex > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > jiaowuJLIndex)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - jiaowuJLIndex - jiaowuJl.Length) < getTxt.Length && (minIndex - jiaowuJLIndex - jiaowuJl.Length) > 0)
                    {
                        p_eduCollege_str = getTxt.Substring(jiaowuJLIndex + jiaowuJl.Length, (minIndex - jiaowuJLIndex - jiaowuJl.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hyIndex13 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > hyIndex13)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - hyIndex13 - xuexiJL.Length) < getTxt.Length)
                    {
                        p_eduCollege_str = getTxt.Substring(hyIndex13 + xuexiJL.Length, (minIndex - hyIndex13 - xuexiJL.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // The work section text starts at the 工作经历 position chosen earlier, else the last
                // 工作经验, else 工作简历. It ends at the next recorded label.
                if (flag_work_Index > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_work_Index)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flag_work_Index - workJingli.Length) < getTxt.Length)
                    {
                        p_WorkDescription = getTxt.Substring(flag_work_Index + workJingli.Length, (minIndex - flag_work_Index - workJingli.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (flag_InindexPA0211 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_InindexPA0211)
                        {
                            // From 工作经验, the 所属行业 label is not allowed to end the section, so
                            // entries that list an industry are not cut short.
                            if (obj.Index < minIndex && obj.Value != "所属行业")
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flag_InindexPA0211 - flagWorkJL.Length) < getTxt.Length)
                    {
                        p_WorkDescription = getTxt.Substring(flag_InindexPA0211 + flagWorkJL.Length, (minIndex - flag_InindexPA0211 - flagWorkJL.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hyIndex11 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > hyIndex11)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - hyIndex11 - gzjl.Length) < getTxt.Length)
                    {
                        p_WorkDescription = getTxt.Substring(hyIndex11 + gzjl.Length, (minIndex - hyIndex11 - gzjl.Length)).Replace("：", "").Replace(":", "");
                    }
                }

                //语言能力
                string p_language = "";
                // The language text comes from 语言能力, then 语言水平, then 外语及水平. Only the first heading
                // present is used.
                if (flag_yy > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flag_yy)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flag_yy - yuyanNL.Length) < getTxt.Length)
                    {
                        p_language = getTxt.Substring(flag_yy + yuyanNL.Length, (minIndex - flag_yy - yuyanNL.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (yuyanNLindex > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > yuyanNLindex)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - yuyanNLindex - languageSP.Length) < getTxt.Length)
                    {
                        p_language = getTxt.Substring(yuyanNLindex + languageSP.Length, (minIndex - yuyanNLindex - languageSP.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hyIndex14 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > hyIndex14)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - hyIndex14 - wyAndLevel.Length) < getTxt.Length)
                    {
                        p_language = getTxt.Substring(hyIndex14 + wyAndLevel.Length, (minIndex - hyIndex14 - wyAndLevel.Length)).Replace("：", "").Replace(":", "");
                    }
                }

                #region "51 职位"
                string gkgzlb = "";
                // PA0206 is first filled from the HTML by the 51job helper, then by the 智联 helper
                // if still blank. Both take it by ref along with gkgzlb. The label fallbacks below
                // run only when it is still empty.
                Get51jobA0206(sourceHtml, ref gkgzlb, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref gkgzlb, ref PA0206, "");
                }
                // The label fallbacks are tried in this order: 目前岗位：, 所任职位：, 职位：, 在职职位：. Each
                // requires a following label (minIndex not the sentinel) and a positive length,
                // and removes 最高 from the result.
                if (PA0206 == "" && flagTN1 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flagTN1)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - flagTN1 - jobNow.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(flagTN1 + jobNow.Length, (minIndex - flagTN1 - jobNow.Length)).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && xwzw1 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > xwzw1)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - xwzw1 - gszw1.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(xwzw1 + gszw1.Length, (minIndex - xwzw1 - gszw1.Length)).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && flagTN > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flagTN)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - flagTN - zwName.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(flagTN + zwName.Length, (minIndex - flagTN - zwName.Length)).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                else if (PA0206 == "" && zhilianflag7 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > zhilianflag7)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - zhilianflag7 - zwzwZL2.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(zhilianflag7 + zwzwZL2.Length, (minIndex - zhilianflag7 - zwzwZL2.Length)).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                // A position over 150 characters is cut to 149.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                #endregion

                // GetWorkBeginEndDateFor51Job fills WorkBegin1 and WorkEnd1 by ref. For fromFlag 4
                // and 2, the passes at the end may overwrite them.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                if (p_WorkDescription.Trim() == "")
                {
                    string jianli = "简历";
                    int jianliIndex = getBase.GetMatchIndex(jianli, getTxt);
                    // 简历 is added to flagAdd here and stays there for all later scans. From now on
                    // it can end the company, salary and location values read below, not only the
                    // work description.
                    flagAdd.Add(new FlagItem(jianliIndex, jianli));
                    if (jianliIndex > 0)
                    {
                        int minIndex = 1000000;
                        string findminIndex = "";
                        foreach (FlagItem obj in flagAdd)
                        {
                            if (obj.Index > jianliIndex)
                            {
                                if (obj.Index < minIndex)
                                {
                                    minIndex = obj.Index;
                                    findminIndex = obj.Value;
                                }
                            }
                        }
                        if ((minIndex - jianliIndex - jianli.Length) < getTxt.Length)
                        {
                            p_WorkDescription = getTxt.Substring(jianliIndex + jianli.Length, (minIndex - jianliIndex - jianli.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (p_WorkDescription.Trim() != "")
                {
                    // p_beginWorkYear is derived from the work description when one exists and is
                    // stored in PjobXingzhi further down.
                    p_beginWorkYear = getBase.GetBeginWorkYearForBZ(p_WorkDescription);
                }
                // Single quotes in the education and work texts are doubled when copied into PF1
                // and PF2. Later changes to p_eduCollege_str, such as the fromFlag 2 pass, do not
                // reach PF1.
                PF1 = p_eduCollege_str.Replace("'", "''");
                PF2 = p_WorkDescription.Replace("'", "''");
                PF3 = getBase.GetF2(getTxt);
                Pusernamejob = name;
                PjobuseSex = sex;
                // A birthday value over 15 characters is cut to 12.
                if (strUserBirthday.Length > 15)
                {
                    strUserBirthday = strUserBirthday.Substring(0, 12);
                }
                PbirthDay = strUserBirthday;
                // An address still empty at this point gets the China HR extractor and then
                // GetA0112.
                if (p_address.Trim() == "")
                {
                    p_address = getBase.GetA0112ChinaHr(getTxt);
                }
                if (p_address.Trim() == "")
                {
                    p_address = getBase.GetA0112(getTxt);
                }
                PjuzhuAdd = p_address;

                //取公司
                if (zhilianflag2 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > zhilianflag2)
                        {
                            if (obj.Index < minIndex && obj.Value != companyZL)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - zhilianflag2 - zaizhigongsiZL.Length) > 0)
                    {
                        PF4 = getTxt.Substring(zhilianflag2 + zaizhigongsiZL.Length, (minIndex - zhilianflag2 - zaizhigongsiZL.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (xwzw > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > xwzw)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - xwzw - gsName1.Length) > 0)
                    {
                        PF4 = getTxt.Substring(xwzw + gsName1.Length, (minIndex - xwzw - gsName1.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhilianflag1 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > zhilianflag1)
                        {
                            if (obj.Index < minIndex && obj.Value != companyZL)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - zhilianflag1 - companyZL1.Length) > 0)
                    {
                        PF4 = getTxt.Substring(zhilianflag1 + companyZL1.Length, (minIndex - zhilianflag1 - companyZL1.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhilianflag > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > zhilianflag)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (minIndex != 1000000 && (minIndex - zhilianflag - companyZL.Length) > 0)
                    {
                        PF4 = getTxt.Substring(zhilianflag + companyZL.Length, (minIndex - zhilianflag - companyZL.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // When the labels gave nothing, GetF4 and then GetF4ForChinaHR are tried on a
                // separate GetBaseInfo instance.
                if (PF4 == "")
                {
                    GetBaseInfo getBaseF4 = new GetBaseInfo();
                    PF4 = getBaseF4.GetF4(getTxt);
                    if (PF4.Trim() == "")
                    {
                        PF4 = getBaseF4.GetF4ForChinaHR(getTxt);
                    }
                }
                if (PF4 == "")
                {
                    // Last company fallback: 2 to 20 Chinese characters between a closing
                    // full-width bracket and 工作时间：. The bracket and the label are stripped off.
                    rgx = new Regex("）[\\u4e00-\\u9fa5]{2,20}工作时间：");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    PF4 = grp[0].Value;
                    if (PF4.Trim() != "")
                    {
                        PF4 = PF4.Substring(1, PF4.Length - 1).Replace("工作时间：", "");
                    }
                }

                //薪资水平
                if (zhilianflag9 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > zhilianflag9)
                        {
                            if (obj.Index < minIndex && obj.Value != "薪资")
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (minIndex - zhilianflag9 - xinziNN.Length) && (minIndex - zhilianflag9 - xinziNN.Length) > 0)
                    {
                        wage = getTxt.Substring(zhilianflag9 + xinziNN.Length, (minIndex - zhilianflag9 - xinziNN.Length)).Replace("：", "").Replace(":", "");
                        if (wage.IndexOf("-") > 0)
                        {
                            wage = wage.Substring(0, wage.IndexOf("-"));
                        }
                        if (GetBaseInfo.IsNum(wage))
                        {
                            PannualSalary = Convert.ToString(int.Parse(wage) * 12 / 10000 + 1);
                        }
                    }
                }
                // If the residence is still blank, the 51job label 所在地： is used, and anything over
                // 5 characters is cut to 4.
                if (PjuzhuAdd.Trim() == "" && qwzn_1 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > qwzn_1)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - qwzn_1 - expectarea51job.Length) < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(qwzn_1 + expectarea51job.Length, (minIndex - qwzn_1 - expectarea51job.Length)).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // The current pay is cut to 19 characters when it exceeds 20. If it is still
                // exactly empty, GetNianXinW supplies it.
                if (wage.Length > 20)
                {
                    wage = wage.Substring(0, 19);
                }
                if (wage == "")
                {
                    wage = getBase.GetNianXinW(getTxt);
                }
                PnianxinJob = wage;
                // With no pay yet, 目前薪金： is used first. Otherwise 目前薪资： is used, and its value is
                // cut to 2 characters.
                if (PnianxinJob.Trim() == "" && xwzw2 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > xwzw2)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - xwzw2 - gzxz1.Length) < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(xwzw2 + gzxz1.Length, (minIndex - xwzw2 - gzxz1.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && flagTN2 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > flagTN2)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - flagTN2 - xinziNow.Length) < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(flagTN2 + xinziNow.Length, (minIndex - flagTN2 - xinziNow.Length)).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                PbizhongJob = p_wage1;
                Pemail = email;
                Phomephone51job = Homephone51job;
                Pworkphone51job = Workphone51job;
                // The phone is cut to 19 characters when over 20, and its single quotes are
                // doubled before it is stored.
                if (phoneNumber.Length > 20)
                {
                    phoneNumber = phoneNumber.Substring(0, 19);
                }
                Pphone51job = phoneNumber.Replace("'", "''");
                PnianxianJob = strWorkYear;
                PhukouAdd = p_huji;
                PnamePYDM = pydm;
                Pxueli = p_xueli;
                PjobXingzhi = p_beginWorkYear;
                // The desired location is cut to 99 characters when over 100. If it is blank,
                // 期望地点： is used instead.
                if (qw_place.Length > 100)
                {
                    qw_place = qw_place.Substring(0, 99);
                }
                PqiwangWorkAddress = qw_place;
                if (PqiwangWorkAddress.Trim() == "" && qwdd_1 > 0)
                {
                    int minIndex = 1000000;
                    string findminIndex = "";
                    foreach (FlagItem obj in flagAdd)
                    {
                        if (obj.Index > qwdd_1)
                        {
                            if (obj.Index < minIndex)
                            {
                                minIndex = obj.Index;
                                findminIndex = obj.Value;
                            }
                        }
                    }
                    if ((minIndex - qwdd_1 - xwQwdd.Length) < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(qwdd_1 + xwQwdd.Length, (minIndex - qwdd_1 - xwQwdd.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = qwIndex;
                PqiwangZhineng = p_jobPosition;
                // The desired pay is cut to 19 characters when over 20 and stored. The marital
                // status found earlier goes to PA0105.
                if (qiwangMonPay.Length > 20)
                {
                    qiwangMonPay = qiwangMonPay.Substring(0, 19);
                }
                PqiwangGZ = qiwangMonPay;
                PA0105 = maritalStatus;

                //工作起止时间
                if (fromFlag == 4)
                {
                    // For fromFlag 4, the work period is read from 工作经历 followed by an optional
                    // colon, four digits and then digits, dots, slashes, dashes, 至 or 今. It is
                    // split at the first dash, so YYYY.MM-YYYY.MM gives a start of YYYY.MM and an
                    // end of YYYY.MM. A dash right at the start (lineIndex 0) sets nothing.
                    rgx = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    string workDate = grp[0].Value;
                    if (workDate.Trim() != "")
                    {
                        workDate = workDate.Replace("工作经历", "").Replace("：", "");
                        int lineIndex = workDate.IndexOf("-");
                        if (lineIndex > 0)
                        {
                            WorkBegin1 = workDate.Substring(0, lineIndex);
                            WorkEnd1 = workDate.Substring(lineIndex + 1, workDate.Length - lineIndex - 1);
                        }
                    }
                    else
                    {
                        // The second pattern drops the requirement for four leading digits, so a
                        // period that starts with a dot or a shorter number is still split at its
                        // first dash.
                        rgx = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        mat = rgx.Match(getTxt);
                        grp = mat.Groups;
                        workDate = grp[0].Value;
                        if (workDate.Trim() != "")
                        {
                            workDate = workDate.Replace("工作经历", "").Replace("：", "");
                            int lineIndex = workDate.IndexOf("-");
                            if (lineIndex > 0)
                            {
                                WorkBegin1 = workDate.Substring(0, lineIndex);
                                WorkEnd1 = workDate.Substring(lineIndex + 1, workDate.Length - lineIndex - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    // For fromFlag 2, the period follows 工作经验 and ends with a full-width colon,
                    // and is split at a double dash. The end value is everything after the two
                    // dashes, including that colon. A failed match has Index 0, so the > 0 checks
                    // below treat it as absent.
                    int workExpIndex = 0;
                    int projExpIndex = 0;
                    int eduExpIndex = 0;
                    rgx = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    workExpIndex = grp[0].Index;
                    string workDate = grp[0].Value;
                    if (workDate.Trim() != "")
                    {
                        workDate = workDate.Replace("工作经验", "");
                        int lineIndex = workDate.IndexOf("--");
                        if (lineIndex > 0)
                        {
                            WorkBegin1 = workDate.Substring(0, lineIndex);
                            WorkEnd1 = workDate.Substring(lineIndex + 2, workDate.Length - lineIndex - 2);
                        }
                    }
                    rgx = new Regex("项目经验[0-9\\/\\-至今]{2,30}：");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    projExpIndex = grp[0].Index;
                    // The project heading (项目经验 plus dates) and the education heading (教育经历 plus
                    // five digits or slashes) mark where the work block ends.
                    rgx = new Regex("教育经历[0-9\\/]{5}");
                    mat = rgx.Match(getTxt);
                    grp = mat.Groups;
                    eduExpIndex = grp[0].Index;
                    // When a work heading was found, p_eduCollege_str is replaced by the text from
                    // that heading up to the project heading, or else up to the education heading.
                    // It is left empty when neither comes after it.
                    if (workExpIndex > 0)
                    {
                        p_eduCollege_str = "";
                        if (projExpIndex > workExpIndex)
                        {
                            p_eduCollege_str = getTxt.Substring(workExpIndex, projExpIndex - workExpIndex);
                        }
                        else if (eduExpIndex > workExpIndex)
                        {
                            p_eduCollege_str = getTxt.Substring(workExpIndex, eduExpIndex - workExpIndex);
                        }
                    }
                }
                // Reaching this line means every step ran without an exception.
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
    }
}
