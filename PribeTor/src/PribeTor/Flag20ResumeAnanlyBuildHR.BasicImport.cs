/*
 * Parses one plain-text resume into fields, checks the resume table for an existing active record,
 * and inserts a new row when none matches. Flag20Info1 first records where each known Chinese
 * label occurs in the text, as FlagItem entries in one list. Most fields are then cut out as the
 * text between the end of a label and the nearest later label in that list. The extracted email,
 * name, sex, birth text and phone drive a chain of duplicate lookups; a hit sets SameResume and
 * SameResumeID and returns early. Otherwise one INSERT returns the new ID, and a follow-up UPDATE
 * and a second INSERT store the work-history block and the raw text under that ID.
 */
namespace PribeTor
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;

    public partial class Flag20ResumeAnanlyBuildHR
    {
        /// <summary>
        /// Returns true both when an existing active resume matches (SameResume and SameResumeID
        /// are set and nothing is inserted) and when a new row was inserted. Returns false when the
        /// insert yields no ID, or when any step before the follow-up writes throws. getTxt is the
        /// resume body. getSubject is searched for name candidates and stored as subject. getUser
        /// becomes CreUser. getDate, when not blank, must parse as a date.
        /// </summary>
        public bool Flag20Info1(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {
            // Any exception during extraction lands in the outer catch and returns false with
            // nothing written. One example is a Substring whose computed range runs past the end
            // of a short text.
            try
            {
                bool flag;
                // info supplies the label search (GetMatchIndex) and the email, birth, education,
                // F2 and work-year helpers. Throughout this method a negative GetMatchIndex result
                // is treated as "label absent".
                GetBaseInfo info = new GetBaseInfo();
                ClearHtml html = new ClearHtml();
                string strComValues = "";
                string strTableValues = "";
                // These section headings are used only after the insert, where they bound the
                // work-history block stored in F1.
                string strBaseInfo = "基本信息";
                string strSelf = "自我评价";
                string strItem = "项目经验";
                string strEdu = "教育经历";
                string strCer = "证书";
                string strLan = "语言能力";
                string strIT = "IT技能";
                string strPro = "培训经历";
                // The base-info heading falls back to 个人信息 when 基本信息 is not found.
                int baseinfoindex = info.GetMatchIndex(strBaseInfo, getTxt);
                if (baseinfoindex < 0)
                {
                    baseinfoindex = info.GetMatchIndex("个人信息", getTxt);
                }
                // al collects one FlagItem per label, holding its position, or -1 when the label
                // is absent. A field value is read as the span from the end of its label to the
                // smallest FlagItem.Index greater than the label's start, so every label added
                // here can end another field. Absent labels never end one, because their negative
                // index is never greater than a found label's position.
                ArrayList al = new ArrayList();
                // Many labels overlap, for example 电话 sits inside 家庭电话, 移动电话, 公司电话 and 联系电话. For
                // that reason some later span searches exclude specific labels as terminators.
                string strName = "姓名";
                string strSex = "性别";
                string strLiveLoc = "居住地";
                string strWorkTime = "工作年限";
                string strHuzhi = "户口";
                string strYearConst = "目前年薪";
                string strAddress = "地址";
                string strPost = "邮编";
                string strPhone = "家庭电话";
                string strMPhone = "移动电话";
                string strHomeUrl = "个人主页";
                string strComTel = "公司电话";
                string strBPMachine = "传呼机";
                string strZJType = "证件类型";
                string strZJCode = "证件号";
                string strSchool = "毕业学校";
                string strSpiLevel = "学历";
                string strMyPhone = "联系电话";
                string strAge = "年龄";
                string strWorkType = "工作类型";
                string strAllEdu = "教育程度";
                string strTerms = "期望职位";
                string strExpectYearConst = "期望薪资";
                string strExpectLoc = "期望工作地点";
                string strExpectTrade = "期望行业";
                string strSpiSkill = "职业专长";
                string strEmail = "电子邮箱";
                string strTel = "电话";
                string strExpect = "求职意向";
                string strWorkData = "到岗所需时间";
                string strBirthDay = "出生日期";
                string strNowAddr = "现住址";
                string strSpiAll = "专业";
                string strBirthMonth = "出生年月";
                string strBir = "出身年月";
                string strWorkSum = "工作经验";
                string strEduSum = "学历以及专业";
                string strQQ = "E-mail";
                string strOriginal = "原籍";
                string strZZMM = "政治面貌";
                string strNation = "民族";
                string strDangXiao = "毕业院校";
                string strSelfSum = "自我评价";
                string strEduBack = "教育背景";
                string strEduX = "教育经历";
                string strEduItem = "项目经验";
                string strEnglish = "语言能力";
                string strLive = "现居住地";
                string strSj = "手机";
                string strME = "Email";
                string strGs = "IT技能";
                string strZhang = "电子邮件";
                string strSkill = "特长技能";
                string strJg = "籍贯";
                string strTrade = "希望行业";
                string strLoc = "目标地点";
                string strExpectWage = "期望工资";
                string strZy = "目标职能";
                string strExpectPay = "期望薪金";
                string strEng = "英语水平";
                string strZj = "技术特长";
                string strWork = "工作经历";
                string strAbroad = "国籍";
                string strHzAddress = "户口所在地";
                string strZT = "婚姻状况";
                string strTrain = "教育培训";
                string strHh = "婚否";
                string strHigh = "身高";
                string strHj = "户籍";
                string strZC = "希望职能";
                string strTels = "联系方式";
                string strWhere = "所在地区";
                string strJk = "健康状况";
                // These labels include a trailing full-width colon, so they match only the colon
                // form, and their Length counts the colon when the value offset is computed.
                string strSr = "生日：";
                string strGscom = "公司：";
                string strZw = "职位：";
                string strSchZhiyuan = "学校：";
                string strXxhy = "学校行业：";
                string strWage2 = "期望月薪：";
                string strWage = "期望薪水";
                // Matches the first date range, e.g. 2003年9月-2007年7月. It reads a year starting
                // with 1 or 2, an optional 年 . / or -, up to two month digits and an optional 月,
                // one to three dash-like separators or 至, then a second year and month of the same
                // shape. Its position bounds the search for the work-history heading below.
                string strDateRange = @"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}";
                int dateindex = info.GetMatchIndex(strDateRange, getTxt);
                // Each label's position is recorded as GetMatchIndex reports it. The order of
                // these additions only matters when two labels share a position: then the one
                // added first is the one reported as the terminator.
                int nameindex = info.GetMatchIndex(strName, getTxt);
                al.Add(new FlagItem(nameindex, strName));
                int sexindex = info.GetMatchIndex(strSex, getTxt);
                al.Add(new FlagItem(sexindex, strSex));
                int liveLocindex = info.GetMatchIndex(strLiveLoc, getTxt);
                al.Add(new FlagItem(liveLocindex, strLiveLoc));
                int worktimeindex = info.GetMatchIndex(strWorkTime, getTxt);
                al.Add(new FlagItem(worktimeindex, strWorkTime));
                int hzindex = info.GetMatchIndex(strHuzhi, getTxt);
                al.Add(new FlagItem(hzindex, strHuzhi));
                int yearconstindex = info.GetMatchIndex(strYearConst, getTxt);
                al.Add(new FlagItem(yearconstindex, strYearConst));
                int addressindex = info.GetMatchIndex(strAddress, getTxt);
                al.Add(new FlagItem(addressindex, strAddress));
                int postindex = info.GetMatchIndex(strPost, getTxt);
                al.Add(new FlagItem(postindex, strPost));
                int mphoneindex = info.GetMatchIndex(strMPhone, getTxt);
                al.Add(new FlagItem(mphoneindex, strMPhone));
                int phoneindex = info.GetMatchIndex(strPhone, getTxt);
                al.Add(new FlagItem(phoneindex, strPhone));
                int homeurlindex = info.GetMatchIndex(strHomeUrl, getTxt);
                al.Add(new FlagItem(homeurlindex, strHomeUrl));
                int comtelindex = info.GetMatchIndex(strComTel, getTxt);
                al.Add(new FlagItem(comtelindex, strComTel));
                int pageindex = info.GetMatchIndex(strBPMachine, getTxt);
                al.Add(new FlagItem(pageindex, strBPMachine));
                int zjtypeindex = info.GetMatchIndex(strZJType, getTxt);
                al.Add(new FlagItem(zjtypeindex, strZJType));
                int zjcodeindex = info.GetMatchIndex(strZJCode, getTxt);
                al.Add(new FlagItem(zjcodeindex, strZJCode));
                int schoolindex = info.GetMatchIndex(strSchool, getTxt);
                al.Add(new FlagItem(schoolindex, strSchool));
                int spilevelindex = info.GetMatchIndex(strSpiLevel, getTxt);
                al.Add(new FlagItem(spilevelindex, strSpiLevel));
                int myphoneindex = info.GetMatchIndex(strMyPhone, getTxt);
                al.Add(new FlagItem(myphoneindex, strMyPhone));
                int ageindex = info.GetMatchIndex(strAge, getTxt);
                al.Add(new FlagItem(ageindex, strAge));
                int worktypeindex = info.GetMatchIndex(strWorkType, getTxt);
                al.Add(new FlagItem(worktypeindex, strWorkType));
                int alleduindex = info.GetMatchIndex(strAllEdu, getTxt);
                al.Add(new FlagItem(alleduindex, strAllEdu));
                int termsindex = info.GetMatchIndex(strTerms, getTxt);
                al.Add(new FlagItem(termsindex, strTerms));
                int expectyearconstindex = info.GetMatchIndex(strExpectYearConst, getTxt);
                al.Add(new FlagItem(expectyearconstindex, strExpectYearConst));
                int expectlocindex = info.GetMatchIndex(strExpectLoc, getTxt);
                al.Add(new FlagItem(expectlocindex, strExpectLoc));
                int expecttradeindex = info.GetMatchIndex(strExpectTrade, getTxt);
                al.Add(new FlagItem(expecttradeindex, strExpectTrade));
                int spiskillindex = info.GetMatchIndex(strSpiSkill, getTxt);
                al.Add(new FlagItem(spiskillindex, strSpiSkill));
                int emailindex = info.GetMatchIndex(strEmail, getTxt);
                al.Add(new FlagItem(emailindex, strEmail));
                int telindex = info.GetMatchIndex(strTel, getTxt);
                al.Add(new FlagItem(telindex, strTel));
                int expectindex = info.GetMatchIndex(strExpect, getTxt);
                al.Add(new FlagItem(expectindex, strExpect));
                int worKdataindex = info.GetMatchIndex(strWorkData, getTxt);
                al.Add(new FlagItem(worKdataindex, strWorkData));
                int birthdayindex = info.GetMatchIndex(strBirthDay, getTxt);
                al.Add(new FlagItem(birthdayindex, strBirthDay));
                int nowAddrindex = info.GetMatchIndex(strNowAddr, getTxt);
                al.Add(new FlagItem(nowAddrindex, strNowAddr));
                int spiAllindex = info.GetMatchIndex(strSpiAll, getTxt);
                al.Add(new FlagItem(spiAllindex, strSpiAll));
                int bir1index = info.GetMatchIndex(strBirthMonth, getTxt);
                al.Add(new FlagItem(bir1index, strBirthMonth));
                int bir2index = info.GetMatchIndex(strBir, getTxt);
                al.Add(new FlagItem(bir2index, strBir));
                // worksumindex holds the position of 学历以及专业 (strEduSum), not of 工作经验. It is read
                // later as the education-level fallback.
                int worksumindex = info.GetMatchIndex(strEduSum, getTxt);
                al.Add(new FlagItem(worksumindex, strEduSum));
                // strQQ holds the hyphenated E-mail label. The hyphen-less form is searched
                // separately just below.
                int qqindex = info.GetMatchIndex(strQQ, getTxt);
                al.Add(new FlagItem(qqindex, strQQ));
                int originalindex = info.GetMatchIndex(strOriginal, getTxt);
                al.Add(new FlagItem(originalindex, strOriginal));
                int zzmmindex = info.GetMatchIndex(strZZMM, getTxt);
                al.Add(new FlagItem(zzmmindex, strZZMM));
                int nationindex = info.GetMatchIndex(strNation, getTxt);
                al.Add(new FlagItem(nationindex, strNation));
                int dangxiao = info.GetMatchIndex(strDangXiao, getTxt);
                al.Add(new FlagItem(dangxiao, strDangXiao));
                int selfsumindex = info.GetMatchIndex(strSelfSum, getTxt);
                al.Add(new FlagItem(selfsumindex, strSelfSum));
                int edubackindex = info.GetMatchIndex(strEduBack, getTxt);
                al.Add(new FlagItem(edubackindex, strEduBack));
                int eduxindex = info.GetMatchIndex(strEduX, getTxt);
                al.Add(new FlagItem(eduxindex, strEduX));
                int item = info.GetMatchIndex(strEduItem, getTxt);
                al.Add(new FlagItem(item, strEduItem));
                int eng = info.GetMatchIndex(strEnglish, getTxt);
                al.Add(new FlagItem(eng, strEnglish));
                int live = info.GetMatchIndex(strLive, getTxt);
                al.Add(new FlagItem(live, strLive));
                int sj = info.GetMatchIndex(strSj, getTxt);
                al.Add(new FlagItem(sj, strSj));
                // The text is lower-cased before IndexOf, so Email, EMAIL and email all match. The
                // item is stored under the label Email.
                int me0 = getTxt.ToLower().IndexOf("email");
                al.Add(new FlagItem(me0, strME));
                // The same case-insensitive search is used for the IT技能 heading.
                int gs = getTxt.ToLower().IndexOf("it技能");
                al.Add(new FlagItem(gs, strGs));
                int mm = info.GetMatchIndex(strZhang, getTxt);
                al.Add(new FlagItem(mm, strZhang));
                int skill = info.GetMatchIndex(strSkill, getTxt);
                al.Add(new FlagItem(skill, strSkill));
                int jg = info.GetMatchIndex(strJg, getTxt);
                al.Add(new FlagItem(jg, strJg));
                int trade = info.GetMatchIndex(strTrade, getTxt);
                al.Add(new FlagItem(trade, strTrade));
                int loc0 = info.GetMatchIndex(strLoc, getTxt);
                al.Add(new FlagItem(loc0, strLoc));
                int ygz = info.GetMatchIndex(strExpectWage, getTxt);
                al.Add(new FlagItem(ygz, strExpectWage));
                int zytl = info.GetMatchIndex(strZy, getTxt);
                al.Add(new FlagItem(zytl, strZy));
                int wage = info.GetMatchIndex(strExpectPay, getTxt);
                al.Add(new FlagItem(wage, strExpectPay));
                int eng0 = info.GetMatchIndex(strEng, getTxt);
                al.Add(new FlagItem(eng0, strEng));
                int zj = info.GetMatchIndex(strZj, getTxt);
                al.Add(new FlagItem(zj, strZj));
                // workInfo is meant to hold the work-history heading and workExpIndex the
                // work-summary heading. Both stay -1 when nothing is found.
                int workInfo = -1;
                int workExpIndex = -1;
                // When a date range is found at a position above 0, the heading is looked for only
                // in the text before that date, taking the last occurrence. This picks the heading
                // nearest above the first dated entry over any earlier mention of the same word.
                if (dateindex > 0)
                {
                    workInfo = getTxt.Substring(0, dateindex).LastIndexOf(strWork);
                    if (workInfo == -1)
                    {
                        workInfo = getTxt.Substring(0, dateindex).LastIndexOf("工作经验");
                        if (workInfo == -1)
                        {
                            // Alternative headings are tried in this order. All six are four
                            // characters long, like 工作经历. Later code skips strWork.Length
                            // characters after workInfo, so it lands just past whichever heading
                            // matched.
                            string[] names = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int i = 0; i < 6; i++)
                            {
                                int tempi = getTxt.Substring(0, dateindex).LastIndexOf(names[i]);
                                // A heading at position 0 is treated as not found, as in the other
                                // > 0 position tests in this method.
                                if (tempi > 0)
                                {
                                    workInfo = tempi;
                                    break;
                                }
                            }
                        }
                    }
                    // A heading found before the date also becomes workExpIndex, so the separate
                    // 工作经验 lookup below is skipped in that case.
                    workExpIndex = workInfo;
                }
                // If there was no date, or no heading before it, this falls back to the last 工作经历
                // anywhere in the text.
                if (workInfo == -1)
                {
                    workInfo = getTxt.LastIndexOf(strWork);
                }
                al.Add(new FlagItem(workInfo, strWork));
                // 工作经验 is added to al only on this path. When 求职意向 was found, IndexOf with a start
                // index returns the first 工作经验 at or after that label; otherwise the last
                // occurrence in the whole text is used.
                if (workExpIndex == -1)
                {
                    if (expectindex > 0)
                    {
                        workExpIndex = getTxt.IndexOf(strWorkSum, expectindex);
                        al.Add(new FlagItem(workExpIndex, strWorkSum));
                    }
                    else
                    {
                        workExpIndex = getTxt.LastIndexOf(strWorkSum);
                        al.Add(new FlagItem(workExpIndex, strWorkSum));
                    }
                }
                int cj = info.GetMatchIndex(strAbroad, getTxt);
                al.Add(new FlagItem(cj, strAbroad));
                int hateAdr = info.GetMatchIndex(strHzAddress, getTxt);
                al.Add(new FlagItem(hateAdr, strHzAddress));
                int ztindex = info.GetMatchIndex(strZT, getTxt);
                al.Add(new FlagItem(ztindex, strZT));
                int train = info.GetMatchIndex(strTrain, getTxt);
                al.Add(new FlagItem(train, strTrain));
                int hh = info.GetMatchIndex(strHh, getTxt);
                al.Add(new FlagItem(hh, strHh));
                int high = info.GetMatchIndex(strHigh, getTxt);
                al.Add(new FlagItem(high, strHigh));
                int hj = info.GetMatchIndex(strHj, getTxt);
                al.Add(new FlagItem(hj, strHj));
                int zc = info.GetMatchIndex(strZC, getTxt);
                al.Add(new FlagItem(zc, strZC));
                int tels = info.GetMatchIndex(strTels, getTxt);
                al.Add(new FlagItem(tels, strTels));
                int areas = info.GetMatchIndex(strWhere, getTxt);
                al.Add(new FlagItem(areas, strWhere));
                int jk = info.GetMatchIndex(strJk, getTxt);
                al.Add(new FlagItem(jk, strJk));
                int sr2 = info.GetMatchIndex(strSr, getTxt);
                al.Add(new FlagItem(sr2, strSr));
                int scom = info.GetMatchIndex(strGscom, getTxt);
                al.Add(new FlagItem(scom, strGscom));
                int szhiw = info.GetMatchIndex(strZw, getTxt);
                al.Add(new FlagItem(szhiw, strZw));
                int schoolz = info.GetMatchIndex(strSchZhiyuan, getTxt);
                al.Add(new FlagItem(schoolz, strSchZhiyuan));
                int xxhy = info.GetMatchIndex(strXxhy, getTxt);
                al.Add(new FlagItem(xxhy, strXxhy));
                int wage2 = info.GetMatchIndex(strWage2, getTxt);
                al.Add(new FlagItem(wage2, strWage2));
                int wage1 = info.GetMatchIndex(strWage, getTxt);
                al.Add(new FlagItem(wage1, strWage));
                // Sex is taken from the first 男 and first 女 in the text. If only 男 is found, at
                // 40, the result is 男 and sexindex moves to 38, which is 40 minus the two
                // characters of 性别. If both are found, the earlier one wins. If neither is found,
                // the honorifics 先生 and 小姐 decide; otherwise getsex stays empty. A match at
                // position 0 fails the first two tests.
                string nan = "男";
                string nv = "女";
                int nanIndex = info.GetMatchIndex(nan, getTxt);
                int nvIndex = info.GetMatchIndex(nv, getTxt);
                string getsex = "";
                if ((nanIndex > 0) && (nvIndex == -1))
                {
                    getsex = nan;
                    sexindex = nanIndex - strSex.Length;
                }
                else if ((nvIndex > 0) && (nanIndex == -1))
                {
                    getsex = nv;
                    sexindex = nvIndex - strSex.Length;
                }
                else if (((nanIndex != -1) && (nvIndex != -1)) && (nanIndex < nvIndex))
                {
                    getsex = "男";
                }
                else if (((nanIndex != -1) && (nvIndex != -1)) && (nvIndex < nanIndex))
                {
                    getsex = "女";
                }
                else if (info.GetMatchIndex("先生", getTxt) > 0)
                {
                    getsex = "男";
                }
                else if (info.GetMatchIndex("小姐", getTxt) > 0)
                {
                    getsex = "女";
                }
                string getname = "";
                // A literal 姓名|个人电话 header marks a table layout. There the name is the three
                // characters after the seven-character header, with any 1 removed. nameindex is
                // then set to -1, so the phone and email searches below scan the whole text
                // instead of starting at the name label.
                int csIndex = getTxt.IndexOf("姓名|个人电话");
                if (csIndex > 0)
                {
                    getname = getTxt.Substring(csIndex + 7, 3).Replace("1", "").ToString();
                    nameindex = -1;
                }
                else if (nameindex >= 0)
                {
                    // ss starts at the 1000000 sentinel and ends as the smallest label position
                    // after nameindex; vv records which label that was. Example: 姓名 at 10, 性别 at
                    // 16 and 年龄 at 22 give ss = 16 and vv = 性别. getname is then the four
                    // characters from 12 to 15, with colons removed.
                    int ss = 1000000;
                    string vv = "";
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > nameindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            vv = flagItem.Value;
                        }
                    }
                    // When no later label exists, ss keeps the sentinel. For any text shorter than
                    // that sentinel the span is longer than the text, so this test fails and
                    // getname stays empty. The same guard appears in most later span extractions.
                    if (getTxt.Length > (ss - nameindex) - strName.Length)
                    {
                        getname = getTxt.Substring(nameindex + strName.Length, (ss - nameindex) - strName.Length).Replace("：", "").Replace(":", "");
                    }
                    // A name longer than three characters is cut to three, unless 性别 ended the
                    // span.
                    if ((getname.Length > 3) && (vv != "性别"))
                    {
                        getname = getname.Substring(0, 3);
                    }
                    else if ((vv == "性别") && (getname.Length > 30))
                    {
                        Regex reg = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        // For example, 姓名：张三性别：男 is cut before 性别, and 姓名 and the colon are
                        // removed, leaving 张三.
                        getname = reg.Match(getTxt).Groups[0].Value;
                        if (getname.Trim() != "")
                        {
                            getname = getname.Substring(0, getname.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    // With no 姓名 label, the first run of three Han characters is kept only when
                    // the subject also contains it.
                    Regex reg = new Regex("[\\u4e00-\\u9fa5]{3}");
                    getname = reg.Match(getTxt).Groups[0].Value;
                    if (getname.Trim() != "")
                    {
                        if (getSubject.IndexOf(getname) < 0)
                        {
                            getname = "";
                        }
                    }
                    if (getname == "")
                    {
                        // The next fallback matches two or three Han characters followed by a
                        // bracketed sex, an optional / or comma, two digits, 岁 and a closing
                        // bracket, e.g. 张三（男,25岁）. The result is cut at the opening bracket, in
                        // either full-width or ASCII form.
                        reg = new Regex("[\\u4e00-\\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        getname = reg.Match(getTxt).Groups[0].Value;
                        if (getname.Trim() != "")
                        {
                            if (getname.IndexOf("（") > 0)
                            {
                                getname = getname.Substring(0, getname.IndexOf("（"));
                            }
                            else if (getname.IndexOf("(") > 0)
                            {
                                getname = getname.Substring(0, getname.IndexOf("("));
                            }
                        }
                    }
                }
                // If there is still no name, list-style headers are tried in turn.
                if (getname.Trim() == "")
                {
                    // The first pattern takes six or seven Han characters before 工作经验|男| or |女|. A
                    // comma inside the character class also matches. The candidates are the first
                    // three characters, then characters 1–2, then the first two. Each is kept if
                    // the subject contains it; failing all three, the first three characters are
                    // used anyway.
                    Regex reg = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    string ss = reg.Match(getTxt).Groups[0].Value;
                    if ((ss.Trim() != "") && (ss.Length > 5))
                    {
                        getname = ss.Substring(0, 3);
                        if (getSubject.IndexOf(getname) < 0)
                        {
                            getname = ss.Substring(1, 2);
                            if (getSubject.IndexOf(getname) < 0)
                            {
                                getname = ss.Substring(0, 2);
                                if (getSubject.IndexOf(getname) < 0)
                                {
                                    getname = ss.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The same candidate order is used for two or three characters before
                        // 应届毕业生|男|. For a two-character name, 张三应届毕业生|男| yields 张三应 and then 三应,
                        // both of which fail the subject test, and finally 张三.
                        reg = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        ss = reg.Match(getTxt).Groups[0].Value;
                        if ((ss.Trim() != "") && (ss.Length > 5))
                        {
                            getname = ss.Substring(0, 3);
                            if (getSubject.IndexOf(getname) < 0)
                            {
                                getname = ss.Substring(1, 2);
                                if (getSubject.IndexOf(getname) < 0)
                                {
                                    getname = ss.Substring(0, 2);
                                    if (getSubject.IndexOf(getname) < 0)
                                    {
                                        getname = ss.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a name before 匹配度：, only the first three characters and then the
                            // first two are tried.
                            reg = new Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                            ss = reg.Match(getTxt).Groups[0].Value;
                            if ((ss.Trim() != "") && (ss.Length > 5))
                            {
                                getname = ss.Substring(0, 3);
                                if (getSubject.IndexOf(getname) < 0)
                                {
                                    getname = ss.Substring(0, 2);
                                    if (getSubject.IndexOf(getname) < 0)
                                    {
                                        getname = ss.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }
                    // The last resort reads the subject. It looks for one character from the
                    // listed surname set followed by two Han characters, else by one.
                    if (getname.Trim() == "")
                    {
                        reg = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{2}");
                        getname = reg.Match(getSubject).Groups[0].Value;
                        if (getname.Trim() == "")
                        {
                            reg = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{1}");
                            getname = reg.Match(getSubject).Groups[0].Value;
                        }
                        // If that also fails and the subject is under 80 characters, the subject
                        // itself is used without its file extension. .docx is removed before .doc;
                        // otherwise a.docx would become ax.
                        if ((getname.Trim() == "") && (getSubject.Length < 80))
                        {
                            getname = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                        }
                    }
                }
                // getbirth stays empty and is inserted as an empty value.
                string getbirth = "";
                string getbirthinfo = "";
                // Birth text comes from the first label found among 出生日期, 出生年月, 出身年月 and 生日：, as
                // its span up to the next label with colons removed.
                if (birthdayindex > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > birthdayindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (getTxt.Length > ((ss - birthdayindex) - strBirthDay.Length))
                    {
                        getbirthinfo = getTxt.Substring(birthdayindex + strBirthDay.Length, (ss - birthdayindex) - strBirthDay.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (bir1index > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > bir1index) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (getTxt.Length > ((ss - bir1index) - strBirthMonth.Length))
                    {
                        getbirthinfo = getTxt.Substring(bir1index + strBirthMonth.Length, (ss - bir1index) - strBirthMonth.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (bir2index > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > bir2index) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (getTxt.Length > ((ss - bir2index) - strBir.Length))
                    {
                        getbirthinfo = getTxt.Substring(bir2index + strBir.Length, (ss - bir2index) - strBir.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (sr2 > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > sr2) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (getTxt.Length > ((ss - sr2) - strSr.Length))
                    {
                        getbirthinfo = getTxt.Substring(sr2 + strSr.Length, (ss - sr2) - strSr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (ageindex > 0)
                {
                    // Without a birth label, the two digits after 年龄 are used, so 年龄：28 gives 28.
                    Regex reg2 = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    getbirthinfo = reg2.Match(getTxt).Groups[0].Value;
                    if (getbirthinfo.Trim() != "")
                    {
                        getbirthinfo = getbirthinfo.Substring(getbirthinfo.Length - 2, 2);
                    }
                }
                else
                {
                    // When none of those labels is present, info.getBirthForOther is run on the
                    // whole text.
                    getbirthinfo = info.getBirthForOther(getTxt);
                }
                // The birth text is capped at 12 characters. This also trims a span that ran on up
                // to a distant next label.
                if (getbirthinfo.Length > 12)
                {
                    getbirthinfo = getbirthinfo.Substring(0, 12);
                }
                string getmphone = "";
                // The first phone attempt searches from the 姓名 label onward, so numbers that
                // appear before that label are not considered. If it finds nothing, the two
                // helpers are then run on the full text in turn.
                if (nameindex > 0)
                {
                    getmphone = this.Getphone51job(getTxt.Substring(nameindex, getTxt.Length - nameindex));
                }
                if (getmphone.Trim() == "")
                {
                    getmphone = this.GetphoneZhaoPin1(getTxt);
                    if (getmphone.Trim() == "")
                    {
                        getmphone = this.Getphone51job(getTxt);
                    }
                }
                string email = "";
                // Email is searched the same way: from the name label onward when one was found,
                // otherwise in the whole text.
                if (nameindex > 0)
                {
                    email = info.getEmail(getTxt.Substring(nameindex, getTxt.Length - nameindex));
                }
                else
                {
                    email = info.getEmail(getTxt);
                }
                if (email != "")
                {
                    email = email.ToLower().Replace(".comm", ".com");
                    if (email.IndexOf("电子邮件") >= 0)
                    {
                        int loction = email.IndexOf("电子邮件");
                        email = email.Substring(loction + 4, email.Length - loction - 4);
                    }
                    else if (email.IndexOf("邮箱") >= 0)
                    {
                        int loction = email.IndexOf("邮箱");
                        email = email.Substring(loction + 2, email.Length - loction - 2);
                    }
                    else if (email.IndexOf("e-mail") >= 0)
                    {
                        int loction = email.IndexOf("e-mail");
                        email = email.Substring(loction + 6, email.Length - loction - 6);
                    }
                    if (email.Length > 100)
                    {
                        email = email.Substring(0, 100);
                    }
                }
                // Duplicate check: only the first branch of this chain whose condition holds is
                // run. A hit sets SameResume and SameResumeID and returns true without inserting.
                // isnull(active,1)=1 counts rows with a null active flag as active. Values are
                // concatenated into the SQL with single quotes doubled, so they stay inside their
                // literals.
                LsDataAccess.TDataAccess DB = new LsDataAccess.TDataAccess();
                // Email alone identifies a resume when the 姓名 label was found at a position above
                // 0.
                if ((email.Trim() != "") && (nameindex > 0))
                {
                    string id = "";
                    id = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + email.Replace("'", "''") + "'";
                    object rlt = DB.ExecuteScalar(id);
                    if (rlt != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(rlt.ToString());
                        return true;
                    }
                }
                else if ((email.Trim() != "") && ((((email.IndexOf("163.") > 0) || (email.IndexOf("126.") > 0)) || ((email.IndexOf("hotmail.") > 0) || (email.IndexOf("yahoo.") > 0))) || ((((email.IndexOf("qq.com") > 0) || (email.IndexOf("sina.") > 0)) || (email.IndexOf("sohu.") > 0)) || (email.IndexOf("gmail.") > 0))))
                {
                    // Without that label, email alone is used only for the listed public mail
                    // domains. These are matched as substrings such as 163. or qq.com, found after
                    // position 0.
                    string id = "";
                    id = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + email.Replace("'", "''") + "'";
                    object rlt = DB.ExecuteScalar(id);
                    if (rlt != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(rlt.ToString());
                        return true;
                    }
                }
                else if (((getname.Trim() != "") && (getsex.Trim() != "")) && (getbirthinfo.Trim() != ""))
                {
                    // Otherwise name, sex and birth text must all be non-blank, and they must
                    // match A0101, A0102 and A0103 together.
                    string id = "";
                    id = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + getname.Replace("'", "''") + "' and A0102='" + getsex + "' and A0103='" + getbirthinfo.Replace("'", "''") + "'";
                    object rlt = DB.ExecuteScalar(id);
                    if (rlt != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(rlt.ToString());
                        return true;
                    }
                }
                else if ((email.Trim() != "") && (getmphone.Trim() != ""))
                {
                    // Email plus phone is checked only when an email exists but none of the three
                    // earlier branches applied.
                    string id = "";
                    id = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + email.Replace("'", "''") + "' and A0118='" + getmphone.Trim().Replace("'", "''") + "'";
                    object rlt = DB.ExecuteScalar(id);
                    if (rlt != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(rlt.ToString());
                        return true;
                    }
                }
                else
                {
                    // When none of the above applies, rows are matched on subject, narrowed by
                    // name, sex and phone wherever each is non-empty. With all three empty,
                    // subject alone decides.
                    LsDataAccess.TDataAccess DB1 = new LsDataAccess.TDataAccess();
                    string id1 = "";
                    id1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (getname != "")
                    {
                        id1 = id1 + " and A0101='" + getname.Replace("'", "''") + "'";
                    }
                    if (getsex != "")
                    {
                        id1 = id1 + " and A0102='" + getsex + "'";
                    }
                    if (getmphone != "")
                    {
                        id1 = id1 + " and A0118='" + getmphone.Replace("'", "''") + "'";
                    }
                    object rlt1 = DB1.ExecuteScalar(id1);
                    if (rlt1 != null)
                    {
                        this.SameResumeID = int.Parse(rlt1.ToString());
                        this.SameResume = true;
                        return true;
                    }
                }
                // Separately from the chain, an 11-character trimmed phone is looked up on A0118
                // alone. This uses the phone from the first extraction only; the label-based phone
                // fallbacks further down run after all duplicate checks.
                if ((getmphone.Trim() != "") && (getmphone.Trim().Length == 11))
                {
                    string id = "";
                    id = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + getmphone.Trim().Replace("'", "''") + "'";
                    object rlt = DB.ExecuteScalar(id);
                    if (rlt != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(rlt.ToString());
                        return true;
                    }
                }
                // Marital status is 未婚 if that word appears after position 0, else 已婚 under the
                // same test. 未婚 wins even when 已婚 occurs earlier. The value goes to A0105.
                string hzzk = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    hzzk = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    hzzk = "已婚";
                }
                // The address is taken from 居住地 up to the next label, skipping 地址 as a terminator,
                // so that 居住地址 does not end the span two characters in. The fallback is the 现住址
                // span.
                string getaddress = "";
                if (liveLocindex > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if (((flagItem.Index > liveLocindex) && (flagItem.Index < ss)) && (flagItem.Value != "地址"))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (getTxt.Length > ((ss - liveLocindex) - strLiveLoc.Length))
                    {
                        getaddress = getTxt.Substring(liveLocindex + strLiveLoc.Length, (ss - liveLocindex) - strLiveLoc.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (nowAddrindex > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > nowAddrindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (getTxt.Length > ((ss - nowAddrindex) - strNowAddr.Length))
                    {
                        getaddress = getTxt.Substring(nowAddrindex + strNowAddr.Length, (ss - nowAddrindex) - strNowAddr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // An address over 50 characters is cut to its first two characters.
                if (getaddress.Length > 50)
                {
                    getaddress = getaddress.Substring(0, 2);
                }
                // Working years come from GetnianxianJob first. Next comes the 工作年限 span, used
                // only when a later label exists.
                string gzyear = this.GetnianxianJob(getTxt);
                if ((gzyear.Trim() == "") && (worktimeindex > 0))
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > worktimeindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        gzyear = getTxt.Substring(worktimeindex + strWorkTime.Length, (ss - worktimeindex) - strWorkTime.Length).Replace("：", "").Replace(":", "");
                        if (gzyear.Length > 50)
                        {
                            // A working-years span over 50 characters keeps its first 49.
                            gzyear = gzyear.Substring(0, 0x31);
                        }
                    }
                }
                if (gzyear.Trim() == "")
                {
                    // Phrases are tried in list order, and the first one found anywhere wins, not
                    // the earliest in the text. Longer forms come before their prefixes, so text
                    // containing 三年半 yields 三年半 rather than 三年. A match at position 0 does not
                    // count.
                    string[] timeAction = new string[] { 
                        "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", 
                        "五年半", "五年", "半年", "1年以上", "2年以上", "3年以上"
                     };
                    for (int j = 0; j < timeAction.Length; j++)
                    {
                        int cc = info.GetMatchIndex(timeAction[j].ToString(), getTxt);
                        if (cc > 0)
                        {
                            gzyear = timeAction[j].Trim().ToString();
                            break;
                        }
                    }
                }
                string getmonthSalary = "";
                string getlastUnit = "";
                // Current salary is the 目前年薪 span, capped at 50 characters. Comparing the span
                // with getTxt.Length rules out the sentinel case.
                if (yearconstindex > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > yearconstindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss - yearconstindex) - strYearConst.Length) < getTxt.Length)
                    {
                        getmonthSalary = getTxt.Substring(yearconstindex + strYearConst.Length, (ss - yearconstindex) - strYearConst.Length).Replace("：", "").Replace(":", "");
                        if (getmonthSalary.Length > 50)
                        {
                            getmonthSalary = getmonthSalary.Substring(0, 50);
                        }
                    }
                }
                // getlastUnit holds the education block. It comes from 教育背景 (not ended by 专业 or
                // 毕业院校, which appear inside the block), else 教育经历 (not ended by 专业), else 教育培训.
                getlastUnit = "";
                if (edubackindex > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if (((flagItem.Index > edubackindex) && (flagItem.Index < ss)) && ((flagItem.Value != "专业") && (flagItem.Value != "毕业院校")))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss - edubackindex) - strEduBack.Length) < getTxt.Length)
                    {
                        getlastUnit = getTxt.Substring(edubackindex + strEduBack.Length, (ss - edubackindex) - strEduBack.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (ss == 1000000)
                    {
                        // With no later label, the rest of the text is taken, with quotes doubled
                        // and the result capped at 400 characters.
                        getlastUnit = getTxt.Substring(edubackindex + strEduBack.Length, getTxt.Length - edubackindex - strEduBack.Length).Replace("'", "''");
                        if (getlastUnit.Length > 400)
                        {
                            getlastUnit = getlastUnit.Substring(0, 400);
                        }
                    }
                }
                else if (eduxindex > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if (((flagItem.Index > eduxindex) && (flagItem.Index < ss)) && (flagItem.Value != "专业"))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss - eduxindex) - strEduX.Length) < getTxt.Length)
                    {
                        getlastUnit = getTxt.Substring(eduxindex + strEduX.Length, (ss - eduxindex) - strEduX.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (ss == 1000000)
                    {
                        getlastUnit = getTxt.Substring(eduxindex + strEduX.Length, getTxt.Length - eduxindex - strEduX.Length).Replace("'", "''");
                        if (getlastUnit.Length > 400)
                        {
                            getlastUnit = getlastUnit.Substring(0, 400);
                        }
                    }
                }
                else if (train > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if (((flagItem.Index > train) && (flagItem.Index < ss)) && (flagItem.Value != "专业"))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss - train) - strTrain.Length) < getTxt.Length)
                    {
                        getlastUnit = getTxt.Substring(train + strTrain.Length, (ss - train) - strTrain.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (ss == 1000000)
                    {
                        getlastUnit = getTxt.Substring(train + strTrain.Length, getTxt.Length - train - strTrain.Length).Replace("'", "''");
                        if (getlastUnit.Length > 400)
                        {
                            getlastUnit = getlastUnit.Substring(0, 400);
                        }
                    }
                }
                // Quotes are doubled here because getlastUnit is concatenated into the A0110
                // update after the insert.
                getlastUnit = getlastUnit.Replace("'", "''");
                // Education level is info.getXueLiWgx2 run on the education block, then on the
                // whole text. 未填写 counts as not found, just like an empty result.
                string getwhere = "";
                if (getlastUnit != "")
                {
                    getwhere = info.getXueLiWgx2(getlastUnit);
                }
                if ((getwhere == "") || (getwhere == "未填写"))
                {
                    getwhere = info.getXueLiWgx2(getTxt);
                }
                // The label fallback first tries the 学历以及专业 span, ignoring 专业 as a terminator,
                // since 专业 can sit inside that same label. Failing that, it tries the 学历 span.
                if ((getwhere == "") || (getwhere == "未填写"))
                {
                    if (worksumindex > 0)
                    {
                        int ss = 1000000;
                        foreach (FlagItem flagItem in al)
                        {
                            if (((flagItem.Index > worksumindex) && (flagItem.Index < ss)) && (flagItem.Value != strSpiAll))
                            {
                                ss = flagItem.Index;
                                string vv = flagItem.Value;
                            }
                        }
                        if (ss != 1000000)
                        {
                            getwhere = getTxt.Substring(worksumindex + strEduSum.Length, (ss - worksumindex) - strEduSum.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (spilevelindex > 0)
                    {
                        int ss = 1000000;
                        foreach (FlagItem flagItem in al)
                        {
                            if ((flagItem.Index > spilevelindex) && (flagItem.Index < ss))
                            {
                                ss = flagItem.Index;
                                string vv = flagItem.Value;
                            }
                        }
                        if (((ss - spilevelindex) - strSpiLevel.Length) < getTxt.Length)
                        {
                            getwhere = getTxt.Substring(spilevelindex + strSpiLevel.Length, (ss - spilevelindex) - strSpiLevel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // A level longer than 20 characters from these label spans is treated as no
                    // match.
                    if (getwhere.Length > 20)
                    {
                        getwhere = "";
                    }
                }
                // updatetime stays empty for A0116. nowupdatetime, the local time of parsing, goes
                // to A0117.
                string updatetime = "";
                DateTime time = DateTime.Now;
                string nowupdatetime = time.ToString("yyyy-MM-dd HH:mm:ss");
                // The label-based phone fallbacks run only when the helpers found nothing. After
                // 移动电话, the label 电话 is skipped as a terminator because it begins two characters
                // into 移动电话 itself. With no later label, the rest of the text is taken and left to
                // the length rules below.
                if ((mphoneindex > 0) && (getmphone.Trim() == ""))
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if (((flagItem.Index > mphoneindex) && (flagItem.Index < ss)) && (flagItem.Value != strTel))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss - mphoneindex) - strMPhone.Length) < getTxt.Length)
                    {
                        getmphone = getTxt.Substring(mphoneindex + strMPhone.Length, (ss - mphoneindex) - strMPhone.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (ss == 1000000)
                    {
                        getmphone = getTxt.Substring(mphoneindex + strMPhone.Length, getTxt.Length - mphoneindex - strMPhone.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Next come 联系电话 (also skipping 电话), then 电话, then 手机. When no later label exists,
                // at most 8 characters are taken, or 11 after 手机. Math.Min keeps that range inside
                // the text.
                if (getmphone.Trim() == "")
                {
                    if (myphoneindex > 0)
                    {
                        int ss = 1000000;
                        foreach (FlagItem flagItem in al)
                        {
                            if (((flagItem.Index > myphoneindex) && (flagItem.Index < ss)) && (flagItem.Value != strTel))
                            {
                                ss = flagItem.Index;
                                string vv = flagItem.Value;
                            }
                        }
                        if ((ss == 1000000) || (((ss - myphoneindex) - strMyPhone.Length) > getTxt.Length))
                        {
                            getmphone = getTxt.Substring(myphoneindex + strMyPhone.Length, Math.Min(8, getTxt.Length - myphoneindex - strMyPhone.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            getmphone = getTxt.Substring(myphoneindex + strMyPhone.Length, (ss - myphoneindex) - strMyPhone.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (telindex > 0)
                    {
                        int ss = 1000000;
                        foreach (FlagItem flagItem in al)
                        {
                            if ((flagItem.Index > telindex) && (flagItem.Index < ss))
                            {
                                ss = flagItem.Index;
                                string vv = flagItem.Value;
                            }
                        }
                        if ((ss == 1000000) || (((ss - telindex) - strTel.Length) > getTxt.Length))
                        {
                            getmphone = getTxt.Substring(telindex + strTel.Length, Math.Min(8, getTxt.Length - telindex - strTel.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            getmphone = getTxt.Substring(telindex + strTel.Length, (ss - telindex) - strTel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (sj > 0)
                    {
                        int ss = 1000000;
                        foreach (FlagItem flagItem in al)
                        {
                            if ((flagItem.Index > sj) && (flagItem.Index < ss))
                            {
                                ss = flagItem.Index;
                                string vv = flagItem.Value;
                            }
                        }
                        if ((ss == 1000000) || (((ss - sj) - strSj.Length) > getTxt.Length))
                        {
                            getmphone = getTxt.Substring(sj + strSj.Length, Math.Min(11, getTxt.Length - sj - strSj.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            getmphone = getTxt.Substring(sj + strSj.Length, (ss - sj) - strSj.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Normalisation: a phone over 20 characters that starts with 1 keeps its first 11.
                // One over 20 characters that starts otherwise is cleared. Up to 20 characters,
                // every character outside 0x00–0xFF and every ASCII letter is stripped, so
                // 13812345678（手机） becomes 13812345678.
                if ((getmphone.Length > 20) && (getmphone.Substring(0, 1) == "1"))
                {
                    getmphone = getmphone.Substring(0, 11);
                }
                else if (getmphone.Length > 20)
                {
                    getmphone = "";
                }
                else
                {
                    getmphone = Regex.Replace(getmphone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                }
                if (getmphone.Length > 20)
                {
                    getmphone = getmphone.Substring(0, 0x12);
                }
                if (((email.Trim() != "") && (getmphone.Trim() != "")) && (email.IndexOf(getmphone) == 0))
                {
                    int atIndex = email.IndexOf("@");
                    if ((atIndex > 0) && (email.Substring(0, atIndex).Length > 15))
                    {
                        email = email.Replace(getmphone, "");
                    }
                }
                else if (((email.Trim() != "") && (getmphone.Trim() != "")) && (email.IndexOf(getmphone) > 0))
                {
                    int eIndex = email.IndexOf(getmphone);
                    if ((eIndex > 0) && (email.Length > eIndex) && (email.IndexOf("@") > eIndex + getmphone.Length))
                    {
                        email = email.Substring(eIndex, email.Length - eIndex).Replace(getmphone.Trim(), "");
                    }
                }
                // Household registration is read from 户口所在地 first. If no later label exists, or
                // the next label starts inside this five-character label, at most four characters
                // are taken.
                string huaty = "";
                if (hateAdr > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > hateAdr) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if ((ss == 1000000) || (((ss - hateAdr) - strHzAddress.Length) > getTxt.Length))
                    {
                        huaty = getTxt.Substring(hateAdr + strHzAddress.Length, Math.Min(4, getTxt.Length - hateAdr - strHzAddress.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (((ss - hateAdr) - strHzAddress.Length) < 0)
                    {
                        huaty = getTxt.Substring(hateAdr + strHzAddress.Length, Math.Min(4, getTxt.Length - hateAdr - strHzAddress.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        huaty = getTxt.Substring(hateAdr + strHzAddress.Length, (ss - hateAdr) - strHzAddress.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if ((hzindex > 0) && (hzindex > nameindex))
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > hzindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        huaty = getTxt.Substring(hzindex + strHuzhi.Length, (ss - hzindex) - strHuzhi.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (originalindex > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > originalindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        huaty = getTxt.Substring(originalindex + strOriginal.Length, (ss - originalindex) - strOriginal.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jg > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > jg) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        huaty = getTxt.Substring(jg + strJg.Length, (ss - jg) - strJg.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hj > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > hj) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        huaty = getTxt.Substring(hj + strHj.Length, (ss - hj) - strHj.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A household value over 100 characters keeps its first two characters.
                if (huaty.Length > 100)
                {
                    huaty = huaty.Substring(0, 2);
                }
                // These are the common values in column order: A0101 name, A0102 sex, A0103 birth,
                // A0112 address, A0109 salary. Then come an empty A0110 (filled by the later
                // update), A0122 email, A0116, A0117, A0118 phone, A0104 years, A0111 household,
                // A0125 and A0124 education level. getsex only ever holds 男, 女 or an empty string.
                string[] strParam = new string[11];
                strParam[0] = "'";
                strParam[1] = getname.Replace("'", "''");
                strParam[2] = "','";
                strParam[3] = getsex;
                strParam[4] = "','";
                strParam[5] = getbirthinfo.Replace("'", "''");
                strParam[6] = "','";
                strParam[7] = getaddress.Replace("'", "''");
                strParam[8] = "','";
                strParam[9] = getmonthSalary.Replace("'", "''");
                strParam[10] = "'";
                strComValues = string.Concat(strParam);
                strComValues = strComValues + ",'','" + email.Replace("'", "''") + "','" + updatetime + "','" + nowupdatetime + "','" + getmphone.Replace("'", "''") + "'";
                strComValues = strComValues + ",'" + gzyear.Replace("'", "''") + "','" + huaty.Replace("'", "''") + "','" + getbirth + "','" + getwhere.Replace("'", "''") + "'";
                // tradefirst is inserted empty into A0201 and is set afterwards from the
                // work-history block.
                string tradefirst = "";
                // 寻求职位 replaces 目标职能 as the desired-post label only when the latter is absent.
                // Both are four characters, so strZy.Length still skips exactly the label. 寻求职位
                // itself is not in al, so it never ends another field.
                if (zytl < 0)
                {
                    zytl = info.GetMatchIndex("寻求职位", getTxt);
                }
                string hopetrade = "";
                string hopeloc = "";
                string hopewages = "";
                string hopezhiwei = "";
                // Desired location is the 目标地点 span, and desired wage is the 期望工资 span, else the
                // 期望月薪： span. Each is read only up to a later label, and wages are capped at 20
                // characters.
                if (loc0 > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > loc0) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        hopeloc = getTxt.Substring(loc0 + strLoc.Length, (ss - loc0) - strLoc.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (ygz > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > ygz) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        hopewages = getTxt.Substring(ygz + strExpectWage.Length, (ss - ygz) - strExpectWage.Length).Replace("：", "").Replace(":", "");
                    }
                    if (hopewages.Length > 20)
                    {
                        hopewages = hopewages.Substring(0, 20);
                    }
                }
                else if (wage2 > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > wage2) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        hopewages = getTxt.Substring(wage2 + strWage2.Length, (ss - wage2) - strWage2.Length).Replace("：", "").Replace(":", "");
                    }
                    if (hopewages.Length > 20)
                    {
                        hopewages = hopewages.Substring(0, 20);
                    }
                }
                // Desired post is the span after 目标职能 or 寻求职位, taken only when it is positive and
                // shorter than the text; the length test excludes the sentinel.
                if (zytl > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > zytl) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss - zytl) - strZy.Length) > 0)
                    {
                        if (((ss - zytl) - strZy.Length) < getTxt.Length)
                        {
                            hopezhiwei = getTxt.Substring(zytl + strZy.Length, (ss - zytl) - strZy.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // 期望行业 is read only when 希望行业 is absent, and it needs a later label and a positive
                // span.
                if ((trade < 0) && (expecttradeindex > 0))
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > expecttradeindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss != 1000000) && ((ss - expecttradeindex) - strExpectTrade.Length) > 0))
                    {
                        hopetrade = getTxt.Substring(expecttradeindex + strExpectTrade.Length, (ss - expecttradeindex) - strExpectTrade.Length).Replace("：", "").Replace(":", "");
                        if (hopetrade.Length > 500)
                        {
                            hopetrade = hopetrade.Substring(0, 500);
                        }
                    }
                }
                if (hopetrade.Length > 500)
                {
                    hopetrade = hopetrade.Substring(0, 300);
                }
                // Likewise, 期望工作地点 is read only when 目标地点 is absent.
                if ((loc0 < 0) && (expectlocindex > 0))
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > expectlocindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss != 1000000) && ((ss - expectlocindex) - strExpectLoc.Length) > 0))
                    {
                        hopeloc = getTxt.Substring(expectlocindex + strExpectLoc.Length, (ss - expectlocindex) - strExpectLoc.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A location over 90 characters keeps its first two characters.
                if (hopeloc.Length > 90)
                {
                    hopeloc = hopeloc.Substring(0, 2);
                }
                // 期望职位 is the post fallback when neither 目标职能 nor 寻求职位 was found. The post is
                // capped at 100 characters.
                if ((zytl < 0) && (termsindex > 0))
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > termsindex) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss != 1000000) && ((ss - termsindex) - strTerms.Length) > 0))
                    {
                        hopezhiwei = getTxt.Substring(termsindex + strTerms.Length, (ss - termsindex) - strTerms.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (hopezhiwei.Length > 100)
                {
                    hopezhiwei = hopezhiwei.Substring(0, 100);
                }
                // The 公司： span, with only the full-width colon stripped, goes to F4 and is capped
                // at 99 characters. The 职位： span goes to A0206 and is capped at 140.
                string zhiweiming = "";
                if (scom > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > scom) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (((ss != 1000000) && ((ss - scom) - strGscom.Length) > 0))
                    {
                        zhiweiming = getTxt.Substring(scom + strGscom.Length, (ss - scom) - strGscom.Length).Replace("：", "");
                        if (zhiweiming.Length > 0x63)
                        {
                            zhiweiming = zhiweiming.Substring(0, 0x63);
                        }
                    }
                }
                string zhiweiming2 = "";
                if (szhiw > 0)
                {
                    int ss = 1000000;
                    foreach (FlagItem flagItem in al)
                    {
                        if ((flagItem.Index > szhiw) && (flagItem.Index < ss))
                        {
                            ss = flagItem.Index;
                            string vv = flagItem.Value;
                        }
                    }
                    if (ss != 1000000)
                    {
                        zhiweiming2 = getTxt.Substring(szhiw + strZw.Length, (ss - szhiw) - strZw.Length).Replace("：", "");
                        if (zhiweiming2.Length > 140)
                        {
                            zhiweiming2 = zhiweiming2.Substring(0, 140);
                        }
                    }
                }
                // The insert and its follow-ups sit in their own try. A getDate that
                // Convert.ToDateTime cannot parse therefore returns false before any SQL runs.
                LsDataAccess.TDataAccess DBCzm = new LsDataAccess.TDataAccess();
                try
                {
                    string Operid = "";
                    Operid = getUser;
                    // RDate is normalised to yyyy-MM-dd HH:mm:ss, and a blank getDate means now.
                    if (getDate == "")
                    {
                        time = DateTime.Now;
                        getDate = time.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        time = Convert.ToDateTime(getDate);
                        getDate = time.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // Values are built in exactly the order of strkey, 25 in each list. First come
                    // the five expectation values for A0201–A0205, then strComValues for A0101
                    // through A0124, then CreUser, subject, RDate, A0105, F4 and A0206. A new
                    // column needs its value added at the same position in both lists.
                    strTableValues = "'" + tradefirst + "','" + hopeloc.Replace("'", "''") + "'";
                    strTableValues = strTableValues + ",'" + hopetrade.Replace("'", "''") + "','" + hopezhiwei.Replace("'", "''") + "','" + hopewages.Replace("'", "''") + "'";
                    strTableValues = strTableValues + "," + strComValues + ",'" + Operid.Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + hzzk + "','" + zhiweiming.Replace("'", "''") + "','" + zhiweiming2.Replace("'", "''") + "' ";
                    string strkey = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strkey = strkey + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";
                    string strQuery = "insert into ZPResumeInfo(" + strkey + ")values(" + strTableValues + ")";
                    // @@IDENTITY returned by the same batch gives the new row's ID. A null result
                    // means no ID came back, and the method returns false.
                    strQuery = strQuery + "; select @@IDentity";
                    object valRad = DBCzm.ExecuteScalar(strQuery);
                    if (valRad != null)
                    {
                        flag = true;
                        // The follow-up writes run in a try whose exceptions are discarded. Once
                        // the row exists, the method still returns true even if these writes fail.
                        try
                        {
                            string strsql = "";
                            int intSelf = -1;
                            int xiangmuIndex = -1;
                            int intEducation = -1;
                            int intCher = -1;
                            int intyw = -1;
                            int intit = -1;
                            int intpeixun = -1;
                            string tempStr = "";
                            tempStr = getTxt;
                            // Section headings are appended to al only at this point. Headings not
                            // already present, such as 证书 and 培训经历, can then end the work-history
                            // span without affecting the fields extracted earlier.
                            intSelf = info.GetMatchIndex(strSelf, tempStr);
                            al.Add(new FlagItem(intSelf, strSelf));
                            xiangmuIndex = info.GetMatchIndex(strItem, tempStr);
                            al.Add(new FlagItem(xiangmuIndex, strItem));
                            intEducation = info.GetMatchIndex(strEdu, tempStr);
                            // If 教育经历 is missing, 教育背景 is recorded in its place. Either way only
                            // one education entry is added here.
                            if (intEducation < 0)
                            {
                                strEdu = "教育背景";
                                intEducation = info.GetMatchIndex(strEdu, tempStr);
                                al.Add(new FlagItem(intEducation, strEdu));
                            }
                            else
                            {
                                al.Add(new FlagItem(intEducation, strEdu));
                            }
                            intCher = info.GetMatchIndex(strCer, tempStr);
                            al.Add(new FlagItem(intCher, strCer));
                            // 语言能力 is searched from the education heading, else from the
                            // work-summary heading. This way an earlier mention of the phrase, for
                            // example in a skills summary, does not end the work block.
                            if (intEducation > 0)
                            {
                                intyw = tempStr.IndexOf(strLan, intEducation);
                                al.Add(new FlagItem(intyw, strLan));
                            }
                            else if (workExpIndex > 0)
                            {
                                intyw = tempStr.IndexOf(strLan, workExpIndex);
                                al.Add(new FlagItem(intyw, strLan));
                            }
                            else
                            {
                                intyw = info.GetMatchIndex(strLan, tempStr);
                                al.Add(new FlagItem(intyw, strLan));
                            }
                            intit = info.GetMatchIndex(strIT, tempStr);
                            al.Add(new FlagItem(intit, strIT));
                            intpeixun = info.GetMatchIndex(strPro, tempStr);
                            al.Add(new FlagItem(intpeixun, strPro));
                            string strxl = "";
                            tempStr = "";
                            // F2 is info.GetF2 run on the whole text. A result over 20 characters
                            // is cut to its first eight.
                            tempStr = info.GetF2(getTxt);
                            if (tempStr.Length > 20)
                            {
                                tempStr = tempStr.Substring(0, 8);
                            }
                            // The work-history block runs from workInfo, else from workExpIndex,
                            // up to the next label other than 居住地 and 专业. With no later label, the
                            // rest of the text is taken and capped at 800 characters.
                            if (workInfo > 0)
                            {
                                int ss = 1000000;
                                foreach (FlagItem flagItem in al)
                                {
                                    if (((flagItem.Index > workInfo) && (flagItem.Index < ss)) && ((flagItem.Value != strLiveLoc) && (flagItem.Value != strSpiAll)))
                                    {
                                        ss = flagItem.Index;
                                        string vv = flagItem.Value;
                                    }
                                }
                                if ((ss != 1000000) && (((ss - workInfo) - strWork.Length) < getTxt.Length))
                                {
                                    // Quotes are doubled here. The value later bound to @strF2
                                    // additionally turns each ' into ’.
                                    strxl = getTxt.Substring(workInfo + strWork.Length, (ss - workInfo) - strWork.Length).Replace("'", "''");
                                }
                                else if (ss == 1000000)
                                {
                                    strxl = getTxt.Substring(workInfo + strWork.Length, getTxt.Length - workInfo - strWork.Length).Replace("'", "''");
                                    if (strxl.Length > 800)
                                    {
                                        strxl = strxl.Substring(0, 800);
                                    }
                                }
                            }
                            else if (workExpIndex > 0)
                            {
                                int ss = 1000000;
                                foreach (FlagItem flagItem in al)
                                {
                                    if (((flagItem.Index > workExpIndex) && (flagItem.Index < ss)) && ((flagItem.Value != strLiveLoc) && (flagItem.Value != strSpiAll)))
                                    {
                                        ss = flagItem.Index;
                                        string vv = flagItem.Value;
                                    }
                                }
                                if ((ss != 1000000) && (((ss - workExpIndex) - strWorkSum.Length) < getTxt.Length))
                                {
                                    strxl = getTxt.Substring(workExpIndex + strWorkSum.Length, (ss - workExpIndex) - strWorkSum.Length).Replace("'", "''");
                                }
                                else if (ss == 1000000)
                                {
                                    strxl = getTxt.Substring(workExpIndex + strWorkSum.Length, getTxt.Length - workExpIndex - strWorkSum.Length).Replace("'", "''");
                                    if (strxl.Length > 800)
                                    {
                                        strxl = strxl.Substring(0, 800);
                                    }
                                }
                            }
                            // tradefirst is derived by info.GetBeginWorkYear from the work block.
                            // It overwrites the empty A0201.
                            if (strxl.Trim() != "")
                            {
                                tradefirst = info.GetBeginWorkYear(strxl);
                            }
                            // The update writes the new ID into A0125, the derived A0201, the
                            // education block into A0110 and F2 by concatenation. It binds the
                            // work block as the text parameter @strF2 for F1.
                            strsql = "update ZPResumeInfo set A0125='" + valRad.ToString() + "',A0201='" + tradefirst.Replace("'", "''") + "',A0110='" + getlastUnit + "',F1=@strF2,F2='" + tempStr.Replace("'", "''") + "' where ID=" + valRad.ToString();
                            SqlCommand myCommnad = new SqlCommand(strsql);
                            SqlParameter pm = myCommnad.Parameters.Add("@strF2", SqlDbType.Text);
                            pm.Value = strxl.Replace("'", "’");
                            DB.ExecuteNonQuery(myCommnad);
                            // ZPResumeInfo_3 keeps the raw text followed by the name, email and
                            // phone, each followed by $$$, with ' replaced by ’. The row is keyed
                            // by the new ID.
                            strsql = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + valRad.ToString() + ",@Content)";
                            myCommnad = new SqlCommand(strsql);
                            pm = myCommnad.Parameters.Add("@Content", SqlDbType.Text);
                            pm.Value = getTxt.Replace("'", "’") + "$$$" + getname.Replace("'", "’") + "$$$" + email.Replace("'", "’") + "$$$" + getmphone.Replace("'", "’") + "$$$";
                            DB.ExecuteNonQuery(myCommnad);
                        }
                        catch (Exception)
                        {
                        }
                        // flag is true on this path, so reaching it reports a successful insert.
                        return flag;
                    }
                    return false;
                }
                catch
                {
                    // Reached when, for example, getDate does not parse or the insert itself
                    // throws.
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
