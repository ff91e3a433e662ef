/*
 * Parses the plain text of one resume into a single ZPResumeInfo row, and skips the insert when a
 * matching active row already exists. Flag20Info1 finds its known field labels in the text and
 * records each position in a shared list. A field's value is the text between its own label and
 * the nearest later label in that list. The extracted name, sex, birth text, e-mail and phone then
 * drive a chain of duplicate lookups, and a hit sets SameResume and SameResumeID and returns.
 * Otherwise the row is inserted through parameters, and the new ID is used to update history
 * fields and to store the full text in ZPResumeInfo_3.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;

namespace PribeTor
{
    public partial class Flag20ResumeAnanly
    {
        /// <summary>
        /// Returns true in two cases: a duplicate is found, after SameResume and SameResumeID are
        /// set, or the insert yields a new ID. Returns false when the insert yields no ID or when
        /// any exception reaches the outer catches. getTxt is the resume text. getSubject feeds
        /// name guessing and the last duplicate query. getUser becomes CreUser. getDate, when not
        /// empty, must parse as a date, or no row is written.
        /// </summary>
        public bool Flag20Info1(String getTxt, String getUser, String getSubject, String getDate, String strSource)
        {
            string strpara = "";
            string strpara1 = "";
            bool bRet = false;
            try
            {
                // Section headings. From strPingjiaInfo onward they are added to the label list
                // only after the insert, so they bound the work-history slice but not the fields
                // extracted before the insert. strEducationInfo may be switched to the
                // education-background heading when its own heading is absent.
                string strSelfInfo = "基本信息";
                string strPingjiaInfo = "自我评价";
                string strXiangmuInfo = "项目经验";
                string strEducationInfo = "教育经历";
                string strCertificateInfo = "证书";
                string strLanguageInfo = "语言能力";
                string strComputerInfo = "IT技能";
                string strTrainInfo = "培训经历";

                // getInfo supplies the label search used for most fields. It also supplies the
                // extractors for e-mail, education level, fallback birth text, the F2 value and
                // the work start year used further down.
                GetBaseInfo getInfo = new GetBaseInfo();
                ClearHtml clearhtml = new ClearHtml();

                int baseinfoindex = -1;
                baseinfoindex = getInfo.GetMatchIndex(strSelfInfo, getTxt);
                if (baseinfoindex < 0)
                {
                    baseinfoindex = getInfo.GetMatchIndex("个人信息", getTxt);
                }

                // Each label search below appends a FlagItem of (position, label), including
                // misses with a negative position. A field's value ends at the smallest recorded
                // position that is greater than its own label's position, so adding a label here
                // can shorten other fields. Misses never qualify, because only positions greater
                // than a found label's position are considered, and list order does not matter
                // because every slice scans the whole list for the minimum.
                ArrayList arrList = new ArrayList();

                // Label texts searched in the resume. Several overlap: the phone label is
                // contained in the mobile, home, company and contact phone labels. That overlap is
                // why some slices below skip particular labels.
                string sysName = "姓名";  // 姓名
                string sysSex = "性别"; //性别 
                string sysAddress = "居住地";//居住地 
                string sysWorkYear = "工作年限";//工作年限
                string sysHKType = "户口";//现户口类型 
                string sysYearSalary = "目前年薪";//年薪
                string sysAddress1 = "地址";//地址
                string sysZipCode = "邮编";//邮编
                string sysPhone2 = "家庭电话";//家庭电话
                string sysMobile = "移动电话";//移动电话
                string sysWebSite = "个人主页";//个人主页
                string sysPhone = "公司电话";//公司电话
                string sysOutCall = "传呼机"; //传呼机
                string sysPaperType = "证件类型";//证件类型
                string sysPaperName = "证件号"; //证件号
                string sysSchool = "毕业学校";//毕业学校
                string sysEduLevel = "学历";//学历 
                string sysMobile2 = "联系电话";//联系电话
                string sysAge = "年龄"; //年龄
                string sysRCType = "工作类型";//工作类型
                string sysLevel = "教育程度";//教育程度
                string sysJobTitle = "期望职位";//期望职位
                string sysRCSalary = "期望薪资"; //期望薪资
                string sysYXArea = "期望工作地点";//期望工作地点
                string sysYXTrade = "期望行业";//期望行业
                string sysWorkType = "职业专长";//职业专长
                string sysEMail = "电子邮箱";//电子邮箱
                string sysPhone1 = "电话";  //电话
                string sysYXJob = "求职意向"; //求职意向
                string sysJoinTime = "到岗所需时间"; //到岗时间
                string sysBirthday = "出生日期"; //出生日期
                string sysYAddress = "现住址"; //现住址
                string sysZhuanYe = "专业"; //专业
                string sysBorn = "出生年月";//出生年月
                // A second spelling of the birth-month label. It is searched on its own and serves
                // as the third source for the birth text.
                string sysBirth = "出身年月";//出生年月
                string sysWorkYears = "工作经验";//工作经验
                string sysZYXL = "学历以及专业"; //学历以及专业
                string sysEmail = "E-mail";//E-mail
                string sysYuanji = "原籍";//原籍
                string sysZhengzhi = "政治面貌";//政治面貌
                string sysMingzu = "民族";//民族
                string sysSchool1 = "毕业院校";//毕业院校
                string sysPingjia = "自我评价"; //自我评价
                string sysJiaoyubeijing = "教育背景"; //教育 
                string sysJiaoyu = "教育经历"; //教育 
                string sysXiangmu = "项目经验"; //项目经验
                string sysLanguage = "语言能力"; //语言能力
                string sysYAddress1 = "现居住地";
                string sysPhone5 = "手机";


                string sysWebSite1 = "Email";
                string sysComputer = "IT技能";//电脑能力
                string sysEMail1 = "电子邮件"; //电子邮件
                string sysTczn = "特长技能"; //特长技能
                string sysJiguan = "籍贯"; //籍贯

                string sysHY = "希望行业";
                string sysMDDD = "目标地点";
                string sysQWXZ = "期望工资";

                string gangweizhineng = "目标职能";
                string qiwangxinshui = "期望薪金";
                string englishlevel = "英语水平";
                string jishutechang = "技术特长";
                string sysEMail2 = "工作经历";
                string guojia = "国籍";
                string hukousuozaidi = "户口所在地";
                string hunyinzhuangkuang = "婚姻状况";
                string jiaoyupeixun = "教育培训";
                string hunfou = "婚否";
                string sysPhone3 = "身高";
                string sysPhone4 = "户籍";

                string xiwangzhineng = "希望职能";
                string lianxifangshi = "联系方式";
                string suozaidiqu = "所在地区";
                string jiankangzhuangkuang = "健康状况";

                // These labels carry their own full-width colon, so label.Length covers the colon
                // and slices taken from them start after it.
                string sysZQXX = "生日：";

                string company = "公司：";
                string position = "职位：";
                string shcool = "学校：";
                string xuexiaoform = "学校行业：";
                string yuexin = "期望月薪：";

                string xuexiaopinyi = "期望薪水";
                //判断第一时间

                int itmp = getInfo.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);

                int iTmp1 = -1;

                // The name label position is reused later. It narrows the phone and e-mail
                // searches, starts the next-label scan for the name, and decides which duplicate
                // query runs first.
                int a0101index = getInfo.GetMatchIndex(sysName, getTxt);
                arrList.Add(new FlagItem(a0101index, sysName));

                int a0102index = getInfo.GetMatchIndex(sysSex, getTxt);
                arrList.Add(new FlagItem(a0102index, sysSex));

                int a0124index = getInfo.GetMatchIndex(sysAddress, getTxt);
                arrList.Add(new FlagItem(a0124index, sysAddress));

                int a0126index = getInfo.GetMatchIndex(sysWorkYear, getTxt);
                arrList.Add(new FlagItem(a0126index, sysWorkYear));

                int hkindex = getInfo.GetMatchIndex(sysHKType, getTxt);
                arrList.Add(new FlagItem(hkindex, sysHKType));

                int itmp10 = getInfo.GetMatchIndex(sysYearSalary, getTxt);
                arrList.Add(new FlagItem(itmp10, sysYearSalary));

                iTmp1 = getInfo.GetMatchIndex(sysAddress1, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysAddress1));

                iTmp1 = getInfo.GetMatchIndex(sysZipCode, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysZipCode));

                int itmp5 = getInfo.GetMatchIndex(sysMobile, getTxt);
                arrList.Add(new FlagItem(itmp5, sysMobile));

                iTmp1 = getInfo.GetMatchIndex(sysPhone2, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysPhone2));

                iTmp1 = getInfo.GetMatchIndex(sysWebSite, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysWebSite));

                iTmp1 = getInfo.GetMatchIndex(sysPhone, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysPhone));

                iTmp1 = getInfo.GetMatchIndex(sysOutCall, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysOutCall));

                iTmp1 = getInfo.GetMatchIndex(sysPaperType, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysPaperType));

                iTmp1 = getInfo.GetMatchIndex(sysPaperName, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysPaperName));

                iTmp1 = getInfo.GetMatchIndex(sysSchool, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysSchool));

                int itmp12 = getInfo.GetMatchIndex(sysEduLevel, getTxt);
                arrList.Add(new FlagItem(itmp12, sysEduLevel));

                int itmp3 = getInfo.GetMatchIndex(sysMobile2, getTxt);
                arrList.Add(new FlagItem(itmp3, sysMobile2));

                int itmp9 = getInfo.GetMatchIndex(sysAge, getTxt);
                arrList.Add(new FlagItem(itmp9, sysAge));

                iTmp1 = getInfo.GetMatchIndex(sysRCType, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysRCType));

                iTmp1 = getInfo.GetMatchIndex(sysLevel, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysLevel));

                int qiwangzhiwei = getInfo.GetMatchIndex(sysJobTitle, getTxt);
                arrList.Add(new FlagItem(qiwangzhiwei, sysJobTitle));

                iTmp1 = getInfo.GetMatchIndex(sysRCSalary, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysRCSalary));

                int yiwangindex = getInfo.GetMatchIndex(sysYXArea, getTxt);
                arrList.Add(new FlagItem(yiwangindex, sysYXArea));

                int qiwang = getInfo.GetMatchIndex(sysYXTrade, getTxt);
                arrList.Add(new FlagItem(qiwang, sysYXTrade));

                iTmp1 = getInfo.GetMatchIndex(sysWorkType, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysWorkType));

                iTmp1 = getInfo.GetMatchIndex(sysEMail, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysEMail));

                int sysPhone1ZhiPing = getInfo.GetMatchIndex(sysPhone1, getTxt);
                arrList.Add(new FlagItem(sysPhone1ZhiPing, sysPhone1));

                int iyiwangindex = getInfo.GetMatchIndex(sysYXJob, getTxt);
                arrList.Add(new FlagItem(iyiwangindex, sysYXJob));

                iTmp1 = getInfo.GetMatchIndex(sysJoinTime, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysJoinTime));

                int birthdayindex = getInfo.GetMatchIndex(sysBirthday, getTxt);
                arrList.Add(new FlagItem(birthdayindex, sysBirthday));

                int joume_house = getInfo.GetMatchIndex(sysYAddress, getTxt);
                arrList.Add(new FlagItem(joume_house, sysYAddress));

                iTmp1 = getInfo.GetMatchIndex(sysZhuanYe, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysZhuanYe));

                int iTmp2 = getInfo.GetMatchIndex(sysBorn, getTxt);
                arrList.Add(new FlagItem(iTmp2, sysBorn));

                int iTmp3 = getInfo.GetMatchIndex(sysBirth, getTxt);
                arrList.Add(new FlagItem(iTmp3, sysBirth));

                int itmp11 = getInfo.GetMatchIndex(sysZYXL, getTxt);
                arrList.Add(new FlagItem(itmp11, sysZYXL));

                iTmp1 = getInfo.GetMatchIndex(sysEmail, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysEmail));

                int itmp132 = getInfo.GetMatchIndex(sysYuanji, getTxt);
                arrList.Add(new FlagItem(itmp132, sysYuanji));

                iTmp1 = getInfo.GetMatchIndex(sysZhengzhi, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysZhengzhi));

                iTmp1 = getInfo.GetMatchIndex(sysMingzu, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysMingzu));

                iTmp1 = getInfo.GetMatchIndex(sysSchool1, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysSchool1));

                iTmp1 = getInfo.GetMatchIndex(sysPingjia, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysPingjia));

                int a1114index = getInfo.GetMatchIndex(sysJiaoyubeijing, getTxt);
                arrList.Add(new FlagItem(a1114index, sysJiaoyubeijing));

                int IT = getInfo.GetMatchIndex(sysJiaoyu, getTxt);
                arrList.Add(new FlagItem(IT, sysJiaoyu));

                iTmp1 = getInfo.GetMatchIndex(sysXiangmu, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysXiangmu));

                iTmp1 = getInfo.GetMatchIndex(sysLanguage, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysLanguage));

                iTmp1 = getInfo.GetMatchIndex(sysYAddress1, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysYAddress1));

                int sysPhone5joume = getInfo.GetMatchIndex(sysPhone5, getTxt);
                arrList.Add(new FlagItem(sysPhone5joume, sysPhone5));

                // The Email label is found case-insensitively by lowering both sides, so EMAIL or
                // email also marks a boundary for neighbouring fields.
                iTmp1 = getTxt.ToLower().IndexOf(sysWebSite1.ToLower());
                arrList.Add(new FlagItem(iTmp1, sysWebSite1));


                // The same lowering lets the IT skills heading match in any letter case. It is
                // recorded under sysComputer.
                int ijish = getTxt.ToLower().IndexOf("it技能");
                arrList.Add(new FlagItem(ijish, sysComputer));

                iTmp1 = getInfo.GetMatchIndex(sysEMail1, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysEMail1));

                iTmp1 = getInfo.GetMatchIndex(sysTczn, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysTczn));

                int jiguanindex = getInfo.GetMatchIndex(sysJiguan, getTxt);
                arrList.Add(new FlagItem(jiguanindex, sysJiguan));

                int yiwang = getInfo.GetMatchIndex(sysHY, getTxt);
                arrList.Add(new FlagItem(yiwang, sysHY));

                int suozaidi = getInfo.GetMatchIndex(sysMDDD, getTxt);
                arrList.Add(new FlagItem(suozaidi, sysMDDD));

                int qiwanggongzi = getInfo.GetMatchIndex(sysQWXZ, getTxt);
                arrList.Add(new FlagItem(qiwanggongzi, sysQWXZ));

                int jishu = getInfo.GetMatchIndex(gangweizhineng, getTxt);
                arrList.Add(new FlagItem(jishu, gangweizhineng));

                iTmp1 = getInfo.GetMatchIndex(qiwangxinshui, getTxt);
                arrList.Add(new FlagItem(iTmp1, qiwangxinshui));

                iTmp1 = getInfo.GetMatchIndex(englishlevel, getTxt);
                arrList.Add(new FlagItem(iTmp1, englishlevel));

                iTmp1 = getInfo.GetMatchIndex(jishutechang, getTxt);
                arrList.Add(new FlagItem(iTmp1, jishutechang));

                // a0121index is the work-history heading position used for the history slice after
                // the insert. a0136index is the start of the experience block that the language
                // search and the history fallback use.
                int a0121index = -1;
                int a0136index = -1;
                // Only headings in front of the first date range count here. LastIndexOf on that
                // prefix picks the heading nearest to the range. Example: headings at 40 and 300
                // with the first range at 320 give 300. Priority runs from the work-history label,
                // to the work-experience label, to the six alternatives. A date range at position
                // 0 skips this block.
                if (itmp > 0)
                {
                    a0121index = getTxt.Substring(0, itmp).LastIndexOf(sysEMail2);
                    if (a0121index == -1)
                    {
                        a0121index = getTxt.Substring(0, itmp).LastIndexOf("工作经验");
                        if (a0121index == -1)
                        {
                            string[] strTmp = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };

                            // The first alternative, in array order, found at a position above
                            // zero wins, even when a later alternative sits closer to the date
                            // range. Every alternative is four characters long, like the
                            // work-history label, so the later slice offset of sysEMail2.Length
                            // stays right whichever one matched.
                            for (int i = 0; i < 6; i++)
                            {
                                int itmp1 = getTxt.Substring(0, itmp).LastIndexOf(strTmp[i]);
                                if (itmp1 > 0)
                                {
                                    a0121index = itmp1;
                                    break;
                                }
                            }
                        }
                    }
                    // a0136index copies the heading position, which is still -1 if nothing was
                    // found.
                    a0136index = a0121index;
                }

                // When there is no date range or no heading in front of it, the last work-history
                // label anywhere in the text is used. This position goes into the label list.
                if (a0121index == -1)
                {
                    a0121index = getTxt.LastIndexOf(sysEMail2);
                }
                arrList.Add(new FlagItem(a0121index, sysEMail2));

                // Still without a heading, the work-experience label is looked for after the
                // job-intention label when that label sits above position 0, and otherwise at its
                // last occurrence. Only on this path is the work-experience label added to the
                // label list.
                if (a0136index == -1)
                {
                    if (iyiwangindex > 0)
                    {
                        a0136index = getTxt.IndexOf(sysWorkYears, iyiwangindex);
                        arrList.Add(new FlagItem(a0136index, sysWorkYears));
                    }
                    else
                    {
                        a0136index = getTxt.LastIndexOf(sysWorkYears);
                        arrList.Add(new FlagItem(a0136index, sysWorkYears));
                    }
                }

                iTmp1 = getInfo.GetMatchIndex(guojia, getTxt);
                arrList.Add(new FlagItem(iTmp1, guojia));

                int a0125index = getInfo.GetMatchIndex(hukousuozaidi, getTxt);
                arrList.Add(new FlagItem(a0125index, hukousuozaidi));

                iTmp1 = getInfo.GetMatchIndex(hunyinzhuangkuang, getTxt);
                arrList.Add(new FlagItem(iTmp1, hunyinzhuangkuang));

                int itmp7 = getInfo.GetMatchIndex(jiaoyupeixun, getTxt);
                arrList.Add(new FlagItem(itmp7, jiaoyupeixun));

                iTmp1 = getInfo.GetMatchIndex(hunfou, getTxt);
                arrList.Add(new FlagItem(iTmp1, hunfou));

                iTmp1 = getInfo.GetMatchIndex(sysPhone3, getTxt);
                arrList.Add(new FlagItem(iTmp1, sysPhone3));

                int kuhu = getInfo.GetMatchIndex(sysPhone4, getTxt);
                arrList.Add(new FlagItem(kuhu, sysPhone4));

                iTmp1 = getInfo.GetMatchIndex(xiwangzhineng, getTxt);
                arrList.Add(new FlagItem(iTmp1, xiwangzhineng));

                iTmp1 = getInfo.GetMatchIndex(lianxifangshi, getTxt);
                arrList.Add(new FlagItem(iTmp1, lianxifangshi));

                iTmp1 = getInfo.GetMatchIndex(suozaidiqu, getTxt);
                arrList.Add(new FlagItem(iTmp1, suozaidiqu));

                iTmp1 = getInfo.GetMatchIndex(jiankangzhuangkuang, getTxt);
                arrList.Add(new FlagItem(iTmp1, jiankangzhuangkuang));

                int kt = getInfo.GetMatchIndex(sysZQXX, getTxt);
                arrList.Add(new FlagItem(kt, sysZQXX));

                int datetime = getInfo.GetMatchIndex(company, getTxt);
                arrList.Add(new FlagItem(datetime, company));

                int DatabaseOfCompany = getInfo.GetMatchIndex(position, getTxt);
                arrList.Add(new FlagItem(DatabaseOfCompany, position));

                iTmp1 = getInfo.GetMatchIndex(shcool, getTxt);
                arrList.Add(new FlagItem(iTmp1, shcool));

                iTmp1 = getInfo.GetMatchIndex(xuexiaoform, getTxt);
                arrList.Add(new FlagItem(iTmp1, xuexiaoform));

                int yuex = getInfo.GetMatchIndex(yuexin, getTxt);
                arrList.Add(new FlagItem(yuex, yuexin));

                iTmp1 = getInfo.GetMatchIndex(xuexiaopinyi, getTxt);
                arrList.Add(new FlagItem(iTmp1, xuexiaopinyi));

                // Sex comes from the first 男 and the first 女 in the text. If only one occurs and
                // it sits above position 0, that one wins. If both occur, the earlier one wins, so
                // 男 at 30 and 女 at 200 gives 男. Otherwise the forms 先生 and 小姐 decide. A lone match
                // at position 0 falls through to those forms.
                string sysMale = "男";
                string sysFemale = "女";

                int maleindex = getInfo.GetMatchIndex(sysMale, getTxt);
                int femaleindex = getInfo.GetMatchIndex(sysFemale, getTxt);

                string sex = "";
                if (maleindex > 0 && femaleindex == -1)
                {
                    sex = sysMale;
                    a0102index = maleindex - sysSex.Length;
                }
                else if (femaleindex > 0 && maleindex == -1)
                {
                    sex = sysFemale;
                    a0102index = femaleindex - sysSex.Length;
                }
                else if (maleindex != -1 && femaleindex != -1 && maleindex < femaleindex)
                {
                    sex = "男";
                }
                else if (maleindex != -1 && femaleindex != -1 && femaleindex < maleindex)
                {
                    sex = "女";
                }
                else if (getInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    sex = "男";
                }
                else if (getInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    sex = "女";
                }

                string name = "";

                // The literal marker 姓名|个人电话 (a plain IndexOf, not a regex) means the name follows
                // directly. Seven characters skip the marker, and the next three are taken with
                // any digit 1 removed. Clearing a0101index makes the phone and e-mail searches run
                // over the whole text and keeps the first e-mail duplicate branch from running.
                int iindex = getTxt.IndexOf("姓名|个人电话");

                if (iindex > 0)
                {
                    name = getTxt.Substring(iindex + 7, 3).Replace("1", "").ToString();
                    a0101index = -1;
                }
                else if (a0101index >= 0)
                {
                    // 1000000 is the sentinel for "no later label". Every field slice below uses
                    // the same pattern.
                    int minIndex = 1000000;
                    string nextName = "";
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > a0101index && item.Index < minIndex)
                        {
                            minIndex = item.Index;
                            nextName = item.Value;
                        }
                    }

                    // The slice runs from just after the label to the next label. Example: name
                    // label at 10, next label at 16, label length 2 gives Substring(12, 4). With
                    // no later label, the length 1000000 - 10 - 2 exceeds any normal text length,
                    // so the guard fails and name stays empty.
                    if (getTxt.Length > minIndex - a0101index - sysName.Length)
                    {
                        name = getTxt.Substring(a0101index + sysName.Length, minIndex - a0101index - sysName.Length).Replace("：", "").Replace(":", "");
                    }

                    // A name longer than three characters is cut to three unless the next label is
                    // the sex label. In that case, only a slice over 30 characters is replaced:
                    // the replacement is a regex match of the name label, two or three Chinese
                    // characters and the sex label with 男 or 女, and only the characters between
                    // the two labels are kept.
                    if (name.Length > 3 && nextName != "性别")
                    {
                        name = name.Substring(0, 3);
                    }
                    else if (nextName == "性别" && name.Length > 30)
                    {
                        Regex objRegEx = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");

                        Match objMatch = objRegEx.Match(getTxt);

                        GroupCollection objGroupCol = objMatch.Groups;

                        name = objGroupCol[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Substring(0, name.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    // With no name label, the first run of three Chinese characters is used only
                    // if the subject contains it too. A failed Match yields an empty
                    // Groups[0].Value, which the Trim checks treat as not found.
                    Regex objRegEx = new Regex(@"[\u4e00-\u9fa5]{3}");

                    Match objMatch = objRegEx.Match(getTxt);

                    GroupCollection objGroupCol = objMatch.Groups;

                    string name1 = objGroupCol[0].Value;
                    if (name1.Trim() != "")
                    {
                        name = name1;
                        if (getSubject.IndexOf(name) < 0)
                        {
                            name = "";
                        }
                    }

                    if (name == "")
                    {
                        // Next fallback: two or three characters followed, in half- or full-width
                        // brackets, by the sex, an optional slash or comma, a two-digit age and 岁.
                        // The part in front of the bracket is kept.
                        objRegEx = new Regex(@"[\u4e00-\u9fa5]{2,3}[\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\)）]{1}");

                        objMatch = objRegEx.Match(getTxt);

                        objGroupCol = objMatch.Groups;

                        name = objGroupCol[0].Value;
                        if (name.Trim() != "")
                        {
                            if (name.IndexOf("（") > 0)
                            {
                                name = name.Substring(0, name.IndexOf("（"));
                            }
                            else if (name.IndexOf("(") > 0)
                            {
                                name = name.Substring(0, name.IndexOf("("));
                            }
                        }
                    }
                }

                // Runs when every step above left the name blank. Three line patterns are tried in
                // turn, each with Chinese characters in front of a marker: work experience and
                // sex, fresh graduate and sex, or match degree.
                if (name.Trim() == "")
                {
                    Regex objRegEx = new Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");

                    Match objMatch = objRegEx.Match(getTxt);

                    GroupCollection objGroupCol = objMatch.Groups;

                    string name1 = objGroupCol[0].Value;
                    // Candidates are checked against the subject in turn: the first three
                    // characters, then characters two and three, then the first two. If none
                    // occurs in the subject, the first three are kept anyway. So a subject that
                    // contains only the second and third characters of the match selects those
                    // two.
                    if (name1.Trim() != "" && name1.Length > 5)
                    {
                        name = name1.Substring(0, 3);
                        if (getSubject.IndexOf(name) < 0)
                        {
                            name = name1.Substring(1, 2);
                            if (getSubject.IndexOf(name) < 0)
                            {
                                name = name1.Substring(0, 2);
                                if (getSubject.IndexOf(name) < 0)
                                {
                                    name = name1.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        objRegEx = new Regex(@"[\u4e00-\u9fa5]{2,3}应届毕业生\|[男,女]+\|");

                        objMatch = objRegEx.Match(getTxt);

                        objGroupCol = objMatch.Groups;

                        name1 = objGroupCol[0].Value;
                        if (name1.Trim() != "" && name1.Length > 5)
                        {
                            name = name1.Substring(0, 3);
                            if (getSubject.IndexOf(name) < 0)
                            {
                                name = name1.Substring(1, 2);
                                if (getSubject.IndexOf(name) < 0)
                                {
                                    name = name1.Substring(0, 2);
                                    if (getSubject.IndexOf(name) < 0)
                                    {
                                        name = name1.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            objRegEx = new Regex(@"[\u4e00-\u9fa5]{2,3}匹配度：");

                            objMatch = objRegEx.Match(getTxt);

                            objGroupCol = objMatch.Groups;

                            name1 = objGroupCol[0].Value;
                            // The match-degree pattern tries only the first three characters and
                            // then the first two before falling back to three.
                            if (name1.Trim() != "" && name1.Length > 5)
                            {
                                name = name1.Substring(0, 3);
                                if (getSubject.IndexOf(name) < 0)
                                {
                                    name = name1.Substring(0, 2);
                                    if (getSubject.IndexOf(name) < 0)
                                    {
                                        name = name1.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }

                    // Last resort, using the subject alone: a listed common surname followed by
                    // two Chinese characters, and then by one.
                    if (name.Trim() == "")
                    {
                        objRegEx = new Regex(@"[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{2}");

                        objMatch = objRegEx.Match(getSubject);

                        objGroupCol = objMatch.Groups;

                        name = objGroupCol[0].Value;

                        if (name.Trim() == "")
                        {
                            objRegEx = new Regex(@"[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{1}");

                            objMatch = objRegEx.Match(getSubject);

                            objGroupCol = objMatch.Groups;

                            name = objGroupCol[0].Value;
                        }

                        // Finally the whole subject is used if it is under 80 characters, with
                        // file extensions removed. .docx is stripped before .doc so that a .docx
                        // name does not leave a trailing x.
                        if (name.Trim() == "" && getSubject.Length < 80)
                        {
                            name = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                        }
                    }
                }

                // The birth text is stored in age and sent as @A0103. The sources run in order:
                // birth-date label, birth-month label, its second spelling, the birthday label
                // with colon, an age label followed by two digits, and finally getBirthForOther
                // over the whole text. Each label must sit above position 0. Each slice follows
                // the same next-label rule and no-later-label guard as the name.
                string birthday = "";
                string age = "";

                if (birthdayindex > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > birthdayindex && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (getTxt.Length > minindex - birthdayindex - sysBirthday.Length)
                    {
                        age = getTxt.Substring(birthdayindex + sysBirthday.Length, minindex - birthdayindex - sysBirthday.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iTmp2 > 0)
                {//生日 
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > iTmp2 && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (getTxt.Length > minindex - iTmp2 - sysBorn.Length)
                    {
                        age = getTxt.Substring(iTmp2 + sysBorn.Length, minindex - iTmp2 - sysBorn.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iTmp3 > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > iTmp3 && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (getTxt.Length > minindex - iTmp3 - sysBirth.Length)
                    {
                        age = getTxt.Substring(iTmp3 + sysBirth.Length, minindex - iTmp3 - sysBirth.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (kt > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > kt && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (getTxt.Length > minindex - kt - sysZQXX.Length)
                    {
                        age = getTxt.Substring(kt + sysZQXX.Length, minindex - kt - sysZQXX.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (itmp9 > 0)
                {
                    // Only the last two characters of a match such as 年龄：28 are kept, which gives
                    // 28.
                    Regex objRegEx = new Regex(@"年龄[：:]{0,1}[0-9]{2}");

                    Match objMatch = objRegEx.Match(getTxt);

                    GroupCollection objGroupCol = objMatch.Groups;

                    age = objGroupCol[0].Value;
                    if (age.Trim() != "")
                    {
                        age = age.Substring(age.Length - 2, 2);
                    }
                }
                else
                {
                    age = getInfo.getBirthForOther(getTxt);
                }

                // The birth or age text is capped at 12 characters whichever source produced it.
                if (age.Length > 12)
                {
                    age = age.Substring(0, 12);
                }

                // When the name label sits above position 0, Getphone51job scans only the text
                // from that label on, so numbers in front of the personal block are ignored. If
                // that finds nothing, GetphoneZhaoPin1 and then Getphone51job are tried over the
                // whole text.
                string phone = "";
                if (a0101index > 0)
                {
                    phone = Getphone51job(getTxt.Substring(a0101index, getTxt.Length - a0101index));
                }

                if (phone.Trim() == "")
                {
                    phone = GetphoneZhaoPin1(getTxt);
                    if (phone.Trim() == "")
                    {
                        phone = Getphone51job(getTxt);
                    }
                }

                // E-mail extraction is narrowed the same way, to the text from the name label on
                // when that label sits above position 0.
                string mail = "";
                if (a0101index > 0)
                {
                    mail = getInfo.getEmail(getTxt.Substring(a0101index, getTxt.Length - a0101index));
                }
                else
                {
                    mail = getInfo.getEmail(getTxt);
                }
                // Lowercasing runs first, so the prefix check only needs the lowercase e-mail
                // form, and .comm becomes .com. If a label is still attached, everything through
                // its first occurrence is dropped: 4 characters for 电子邮件, 2 for 邮箱, 6 for e-mail.
                // Example: 电子邮件 at 0 in a 20-character value gives Substring(4, 16). The result is
                // capped at 100 characters.
                if (mail != "")
                {
                    mail = mail.ToLower().Replace(".comm", ".com");

                    if (mail.IndexOf(sysEMail1) >= 0)
                    {
                        int i1 = mail.IndexOf(sysEMail1);
                        mail = mail.Substring(i1 + 4, mail.Length - i1 - 4);
                    }
                    else if (mail.IndexOf("邮箱") >= 0)
                    {
                        int i1 = mail.IndexOf("邮箱");
                        mail = mail.Substring(i1 + 2, mail.Length - i1 - 2);
                    }
                    else if (mail.IndexOf("e-mail") >= 0)
                    {
                        int i1 = mail.IndexOf("e-mail");
                        mail = mail.Substring(i1 + 6, mail.Length - i1 - 6);
                    }

                    if (mail.Length > 100)
                    {
                        mail = mail.Substring(0, 100);
                    }
                }

                // This data-access object serves the duplicate lookups and, after the insert, the
                // update and the full-text insert.
                TDataAccess data = new TDataAccess();
                string hy = "";
                // 未婚 is checked before 已婚. Because the test is > 0, a match at position 0 is not
                // counted.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    hy = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    hy = "已婚";
                }

                // The address slice from the 居住地 label skips the 地址 label. In 居住地址, that label
                // starts inside the 居住地 match and would give a negative length, which Substring
                // rejects. Example: 居住地 at 0 and 地址 at 2 gives 2 - 0 - 3 = -1. When the 居住地 label
                // is missing, the current-address label is used.
                string addr = "";
                if (a0124index > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > a0124index && item.Index < minindex && item.Value != "地址")
                        {
                            minindex = item.Index;
                        }
                    }
                    if (getTxt.Length > minindex - a0124index - sysAddress.Length)
                    {
                        addr = getTxt.Substring(a0124index + sysAddress.Length, minindex - a0124index - sysAddress.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (joume_house > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > joume_house && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (getTxt.Length > minindex - joume_house - sysYAddress.Length)
                    {
                        addr = getTxt.Substring(joume_house + sysYAddress.Length, minindex - joume_house - sysYAddress.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // An address over 50 characters is reduced to its first two characters.
                if (addr.Length > 50)
                {
                    addr = addr.Substring(0, 2);
                }

                // GetnianxianJob is tried first. The label slice is used only when a later label
                // exists, and a result over 50 characters is cut to 49.
                string workyear = "";
                workyear = GetnianxianJob(getTxt);
                if (workyear.Trim() == "" && a0126index > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > a0126index && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000)
                    {
                        workyear = getTxt.Substring(a0126index + sysWorkYear.Length, minindex - a0126index - sysWorkYear.Length).Replace("：", "").Replace(":", "");
                        if (workyear.Length > 50)
                        {
                            workyear = workyear.Substring(0, 49);
                        }
                    }
                }

                // Last fallback: the first keyword in array order found above position 0. The
                // order matters because shorter keywords are contained in longer ones. Example:
                // for text containing 一年半, checking 一年 first would yield 一年, so 一年以上 and 一年半 come
                // before 一年.
                if (workyear.Trim() == "")
                {
                    string strIn = "在读学生";
                    string strIn1 = "应届毕业生";
                    string strIn2 = "一年以上";
                    string strIn3 = "二年以上";
                    string strIn4 = "三年以上";
                    string strIn5 = "五年以上";
                    string strIn6 = "八年以上";
                    string strIn7 = "十年以上";
                    string strIn8 = "一年半";
                    string strIn9 = "一年";
                    string strIn10 = "二年半";
                    string strIn11 = "二年";
                    string strIn12 = "三年半";
                    string strIn13 = "三年";
                    string strIn14 = "四年半";
                    string strIn15 = "四年";
                    string strIn16 = "五年半";
                    string strIn17 = "五年";
                    string strIn18 = "半年";
                    string strIn19 = "1年以上";
                    string strIn20 = "2年以上";
                    string strIn21 = "3年以上";
                    string[] jobarry = { strIn, strIn1, strIn2, strIn3, strIn4, strIn5, strIn6, strIn7, strIn8, strIn9, strIn10, strIn11, strIn12, strIn13, strIn14, strIn15, strIn16, strIn17, strIn18, strIn19, strIn20, strIn21 };
                    for (int i = 0; i < jobarry.Length; i++)
                    {
                        if (getInfo.GetMatchIndex(jobarry[i].ToString(), getTxt) > 0)
                        {
                            workyear = jobarry[i].Trim();
                            break;
                        }
                    }
                }

                // The annual-salary slice becomes the A0109 value, capped at 50 characters. Its
                // guard is the same no-later-label check as the others, only written the other way
                // round.
                string a0160 = "";
                if (itmp10 > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > itmp10 && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (minindex - itmp10 - sysYearSalary.Length < getTxt.Length)
                    {
                        a0160 = getTxt.Substring(itmp10 + sysYearSalary.Length, minindex - itmp10 - sysYearSalary.Length).Replace("：", "").Replace(":", "");
                        if (a0160.Length > 50)
                        {
                            a0160 = a0160.Substring(0, 50);
                        }
                    }
                }

                // Education text is taken from 教育背景, else 教育经历, else 教育培训. The slice ignores the
                // major label, and for 教育背景 also the graduating-school label, so those entries
                // inside the section do not end it. With no later label, it runs to the end of the
                // text with quotes doubled and is capped at 400. It is written to A0110 after the
                // insert.
                string yuxiao = "";
                if (a1114index > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > a1114index && item.Index < minindex && item.Value != "专业" && item.Value != "毕业院校")
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex - a1114index - sysJiaoyubeijing.Length < getTxt.Length)
                    {
                        yuxiao = getTxt.Substring(a1114index + sysJiaoyubeijing.Length, minindex - a1114index - sysJiaoyubeijing.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (minindex == 1000000)
                    {
                        yuxiao = getTxt.Substring(a1114index + sysJiaoyubeijing.Length, getTxt.Length - a1114index - sysJiaoyubeijing.Length).Replace("'", "''");
                        if (yuxiao.Length > 400)
                        {
                            yuxiao = yuxiao.Substring(0, 400);
                        }
                    }
                }
                else if (IT > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > IT && item.Index < minindex && item.Value != "专业")
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex - IT - sysJiaoyu.Length < getTxt.Length)
                    {
                        yuxiao = getTxt.Substring(IT + sysJiaoyu.Length, minindex - IT - sysJiaoyu.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (minindex == 1000000)
                    {
                        yuxiao = getTxt.Substring(IT + sysJiaoyu.Length, getTxt.Length - IT - sysJiaoyu.Length).Replace("'", "''");
                        if (yuxiao.Length > 400)
                        {
                            yuxiao = yuxiao.Substring(0, 400);
                        }
                    }
                }
                else if (itmp7 > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > itmp7 && item.Index < minindex && item.Value != "专业")
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex - itmp7 - jiaoyupeixun.Length < getTxt.Length)
                    {
                        yuxiao = getTxt.Substring(itmp7 + jiaoyupeixun.Length, minindex - itmp7 - jiaoyupeixun.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (minindex == 1000000)
                    {
                        yuxiao = getTxt.Substring(itmp7 + jiaoyupeixun.Length, getTxt.Length - itmp7 - jiaoyupeixun.Length).Replace("'", "''");
                        if (yuxiao.Length > 400)
                        {
                            yuxiao = yuxiao.Substring(0, 400);
                        }
                    }
                }

                // getXueLiWgx2 is tried on the education text and then on the whole text, with 未填写
                // treated like empty. After that come the degree-and-major label slice, which
                // skips the major label, or the degree label slice. Any result over 20 characters
                // is discarded.
                string a0167 = "";

                if (yuxiao != "")
                {
                    a0167 = getInfo.getXueLiWgx2(yuxiao);
                }

                if (a0167 == "" || a0167 == "未填写")
                {
                    a0167 = getInfo.getXueLiWgx2(getTxt);
                }

                if (a0167 == "" || a0167 == "未填写")
                {
                    if (itmp11 > 0)
                    {
                        int minindex = 1000000;
                        foreach (FlagItem item in arrList)
                        {
                            if (item.Index > itmp11 && item.Index < minindex && item.Value != sysZhuanYe)
                            {
                                minindex = item.Index;
                            }
                        }
                        if (minindex != 1000000)
                        {
                            a0167 = getTxt.Substring(itmp11 + sysZYXL.Length, minindex - itmp11 - sysZYXL.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (itmp12 > 0)
                    {
                        int minindex = 1000000;
                        foreach (FlagItem item in arrList)
                        {
                            if (item.Index > itmp12 && item.Index < minindex)
                            {
                                minindex = item.Index;
                            }
                        }
                        if (minindex - itmp12 - sysEduLevel.Length < getTxt.Length)
                        {
                            a0167 = getTxt.Substring(itmp12 + sysEduLevel.Length, minindex - itmp12 - sysEduLevel.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                    if (a0167.Length > 20)
                    {
                        a0167 = "";
                    }
                }

                // updatetime stays empty and is sent as A0116. time1 is the current time,
                // formatted as yyyy-MM-dd HH:mm:ss, and is sent as A0117.
                string updatetime = "";


                DateTime time = DateTime.Now;
                string time1 = time.ToString("yyyy-MM-dd HH:mm:ss");
                // If extraction found no phone, the mobile label slice is used. It skips the phone
                // label, which starts two characters into 移动电话. Example: 移动电话 at 50 and 电话 at 52
                // would give 52 - 50 - 4 = -2.
                if (itmp5 > 0 && (phone == "" || phone.Trim() == "" || phone == null))//移动电话
                {
                    int minindex = 1000000;

                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > itmp5 && item.Index < minindex && item.Value != "电话")
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex - itmp5 - sysMobile.Length < getTxt.Length)
                    {
                        phone = getTxt.Substring(itmp5 + sysMobile.Length, minindex - itmp5 - sysMobile.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (minindex == 1000000)
                    {
                        phone = getTxt.Substring(itmp5 + sysMobile.Length, getTxt.Length - itmp5 - sysMobile.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Further phone fallbacks run in order: the contact-phone label, which also skips
                // the phone label it contains, then the phone label, then the mobile label 手机.
                // With no usable later label, at most 8 characters are taken, or 11 for 手机.
                // Example: 手机 at 100 in a 105-character text gives Math.Min(11, 3) = 3.
                if (phone.Trim() == "")
                {
                    if (itmp3 > 0)
                    {
                        int minindex = 1000000;

                        foreach (FlagItem item in arrList)
                        {
                            if (item.Index > itmp3 && item.Index < minindex && item.Value != sysPhone1)
                            {


                                minindex = item.Index;
                            }
                        }
                        if (minindex == 1000000 || minindex - itmp3 - sysMobile2.Length > getTxt.Length)
                        {
                            phone = getTxt.Substring(itmp3 + sysMobile2.Length, Math.Min(8, getTxt.Length - itmp3 - sysMobile2.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            phone = getTxt.Substring(itmp3 + sysMobile2.Length, minindex - itmp3 - sysMobile2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (sysPhone1ZhiPing > 0)
                    {



                        int minindex = 1000000;

                        foreach (FlagItem item in arrList)
                        {
                            if (item.Index > sysPhone1ZhiPing && item.Index < minindex)
                            {
                                minindex = item.Index;
                            }
                        }
                        if (minindex == 1000000 || minindex - sysPhone1ZhiPing - sysPhone1.Length > getTxt.Length)
                        {
                            phone = getTxt.Substring(sysPhone1ZhiPing + sysPhone1.Length, Math.Min(8, getTxt.Length - sysPhone1ZhiPing - sysPhone1.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            phone = getTxt.Substring(sysPhone1ZhiPing + sysPhone1.Length, minindex - sysPhone1ZhiPing - sysPhone1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (sysPhone5joume > 0)
                    {

                        int minindex = 1000000;

                        foreach (FlagItem item in arrList)
                        {
                            if (item.Index > sysPhone5joume && item.Index < minindex)
                            {


                                minindex = item.Index;
                            }
                        }
                        if (minindex == 1000000 || minindex - sysPhone5joume - sysPhone5.Length > getTxt.Length)
                        {
                            phone = getTxt.Substring(sysPhone5joume + sysPhone5.Length, Math.Min(11, getTxt.Length - sysPhone5joume - sysPhone5.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            phone = getTxt.Substring(sysPhone5joume + sysPhone5.Length, minindex - sysPhone5joume - sysPhone5.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                // A phone over 20 characters that starts with 1 keeps its first 11 characters. Any
                // other phone over 20 characters is cleared.
                if (phone.Length > 20 && phone.Substring(0, 1) == "1")
                {
                    phone = phone.Substring(0, 11);
                }
                else if (phone.Length > 20)
                {
                    phone = "";
                }
                else
                {
                    // Shorter values lose each character above U+00FF and each Latin letter. In a
                    // normal string the \x00 and \xff escapes become the range ends of the class.
                    // Example: 手机13800000000 becomes 13800000000. Zero-length matches remove
                    // nothing.
                    phone = Regex.Replace(phone, "[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                }



                if (phone.Length > 20)
                {
                    phone = phone.Substring(0, 18);
                }

                if (mail.Trim() != "" && phone.Trim() != "" && mail.IndexOf(phone) == 0)
                {
                    int i = mail.IndexOf("@");
                    if (i > 0)
                    {
                        if (mail.Substring(0, i).Length > 15)
                        {
                            mail = mail.Replace(phone, "");
                        }
                    }
                }
                else if (mail.Trim() != "" && phone.Trim() != "" && mail.IndexOf(phone) > 0)
                {
                    int i = mail.IndexOf(phone);
                    if (i > 0)
                    {
                        if (mail.Length > i && mail.IndexOf("@") > i + phone.Length)
                        {
                            mail = mail.Substring(i, mail.Length - i).Replace(phone.Trim(), "");
                        }
                    }
                }

                // The duplicate checks form one else-if chain, so only the first branch whose
                // inputs are present runs. A hit sets SameResume and SameResumeID from the
                // returned ID and returns true without inserting. In these queries,
                // isnull(active,1)=1 counts rows whose active is NULL as active, and quotes in
                // values are doubled for the SQL literals.
                if (mail.Trim() != "" && a0101index > 0)
                {
                    string a0122 = "";
                    a0122 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + mail.Replace("'", "''") + "'";
                    object secobj = data.ExecuteScalar(a0122);

                    if (secobj != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(secobj.ToString());
                        return true;
                    }
                }
                else if (mail.Trim() != "" && (mail.IndexOf("163.") > 0 || mail.IndexOf("126.") > 0
                         || mail.IndexOf("hotmail.") > 0 || mail.IndexOf("yahoo.") > 0
                        || mail.IndexOf("qq.com") > 0 || mail.IndexOf("sina.") > 0
                        || mail.IndexOf("sohu.") > 0 || mail.IndexOf("gmail.") > 0
                        ))
                {
                    // Without a name label, the e-mail alone is still trusted when it has one of
                    // the listed webmail domains.
                    string a0122 = "";
                    a0122 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + mail.Replace("'", "''") + "'";
                    object secobj = data.ExecuteScalar(a0122);

                    if (secobj != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(secobj.ToString());
                        return true;
                    }
                }
                else if (name.Trim() != "" && sex.Trim() != "" && age.Trim() != "")
                {
                    // Reached when the e-mail is empty or neither e-mail branch applied. It
                    // matches name, sex and birth text together.
                    string strSql2 = "";
                    strSql2 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + name.Replace("'", "''") + "' and A0102='" + sex + "' and A0103='" + age.Replace("'", "''") + "'";
                    object object2 = data.ExecuteScalar(strSql2);
                    if (object2 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(object2.ToString());
                        return true;
                    }
                }
                else if (mail.Trim() != "" && phone.Trim() != "")
                {
                    // Runs only for a non-empty e-mail with no name label above position 0, no
                    // listed domain, and not all of name, sex and age present. It matches e-mail
                    // and phone together.
                    string strSql2 = "";

                    strSql2 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + mail.Replace("'", "''") + "' and A0118='" + phone.Trim().Replace("'", "''") + "'";

                    object object2 = data.ExecuteScalar(strSql2);
                    if (object2 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(object2.ToString());
                        return true;
                    }
                }
                else
                {
                    // Last branch: subject match, narrowed by whichever of name, sex and phone are
                    // not empty. It also runs when no e-mail was found and name, sex or age is
                    // missing.
                    TDataAccess data1 = new TDataAccess();
                    string str11 = "";
                    str11 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (name != "")
                    {
                        str11 = str11 + " and A0101='" + name.Replace("'", "''") + "'";
                    }
                    if (sex != "")
                    {
                        str11 = str11 + " and A0102='" + sex + "'";
                    }
                    if (phone != "")
                    {
                        str11 = str11 + " and A0118='" + phone.Replace("'", "''") + "'";
                    }

                    object strSubRsObj = data1.ExecuteScalar(str11);
                    if (strSubRsObj != null)
                    {
                        SameResumeID = int.Parse(strSubRsObj.ToString());
                        SameResume = true;
                        return true;
                    }
                }

                // Runs after the chain has missed. An 11-character phone on its own identifies a
                // duplicate.
                if (phone.Trim() != "" && phone.Trim().Length == 11)
                {
                    string str8 = "";
                    str8 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + phone.Trim().Replace("'", "''") + "'";
                    object object1 = data.ExecuteScalar(str8);
                    if (object1 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(object1.ToString());
                        return true;
                    }
                }

                // Household origin sources: 户口所在地; 户口, which must come after the name label; 原籍;
                // 籍贯; and 户籍. Only the first source has a fallback for a missing, too long or
                // negative span, which takes at most 4 characters. The other sources need a later
                // label to exist.
                string hukou = "";
                if (a0125index > 0)
                {
                    int minindex = 1000000;

                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > a0125index && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex == 1000000 || minindex - a0125index - hukousuozaidi.Length > getTxt.Length || minindex - a0125index - hukousuozaidi.Length < 0)
                    {
                        hukou = getTxt.Substring(a0125index + hukousuozaidi.Length, Math.Min(4, getTxt.Length - a0125index - hukousuozaidi.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        hukou = getTxt.Substring(a0125index + hukousuozaidi.Length, minindex - a0125index - hukousuozaidi.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (hkindex > 0 && hkindex > a0101index)
                {
                    int minindex = 1000000;

                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > hkindex && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (minindex != 1000000)
                    {
                        hukou = getTxt.Substring(hkindex + sysHKType.Length, minindex - hkindex - sysHKType.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (itmp132 > 0)
                {
                    int minindex = 1000000;

                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > itmp132 && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (minindex != 1000000)
                    {
                        hukou = getTxt.Substring(itmp132 + sysYuanji.Length, minindex - itmp132 - sysYuanji.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jiguanindex > 0)
                {
                    int minindex = 1000000;

                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > jiguanindex && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (minindex != 1000000)
                    {
                        hukou = getTxt.Substring(jiguanindex + sysJiguan.Length, minindex - jiguanindex - sysJiguan.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (kuhu > 0)
                {
                    int minindex = 1000000;

                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > kuhu && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (minindex != 1000000)
                    {
                        hukou = getTxt.Substring(kuhu + sysPhone4.Length, minindex - kuhu - sysPhone4.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Household text over 100 characters is reduced to its first two characters.
                if (hukou.Length > 100)
                {
                    hukou = hukou.Substring(0, 2);
                }

                // The value list shared by the insert. The literal '' fills column A0110, which
                // the post-insert update sets to the education text.
                strpara = "@A0101,@A0102,@A0103,@A0112,@A0109";
                strpara += ",'',@A0122,@A0116,@A0117,@A0118";
                strpara += ",@A0104,@A0111,@A0125,@A0124";
                string a0201 = "";

                // The 寻求职位 label is used when 目标职能 is absent. Both labels are four characters
                // long, so the later slice offset of gangweizhineng.Length fits either one.
                if (jishu < 0)
                {
                    jishu = getInfo.GetMatchIndex("寻求职位", getTxt);
                }

                string hangye = "";
                string didian = "";
                string toplabel = "";
                string piny = "";

                // The target-location slice becomes A0202. A later label must exist.
                if (suozaidi > 0)
                {
                    int minindex = 1000000;

                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > suozaidi && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }
                    if (minindex != 1000000)
                    {
                        didian = getTxt.Substring(suozaidi + sysMDDD.Length, minindex - suozaidi - sysMDDD.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Expected salary comes from 期望工资, or else from the 期望月薪 label with colon. It is
                // capped at 20 characters and becomes A0205.
                if (qiwanggongzi > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > qiwanggongzi && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000)
                    {
                        toplabel = getTxt.Substring(qiwanggongzi + sysQWXZ.Length, minindex - qiwanggongzi - sysQWXZ.Length).Replace("：", "").Replace(":", "");
                    }
                    if (toplabel.Length > 20)
                    {
                        toplabel = toplabel.Substring(0, 20);
                    }
                }
                else if (yuex > 0)  //期望月薪
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > yuex && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000)
                    {
                        toplabel = getTxt.Substring(yuex + yuexin.Length, minindex - yuex - yuexin.Length).Replace("：", "").Replace(":", "");
                    }
                    if (toplabel.Length > 20)
                    {
                        toplabel = toplabel.Substring(0, 20);
                    }
                }

                // The job-function slice becomes A0204. A positive span is required, so a later
                // label that starts inside this one yields nothing instead of throwing.
                if (jishu > 0) //职业意向
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > jishu && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex - jishu - gangweizhineng.Length > 0 && minindex - jishu - gangweizhineng.Length < getTxt.Length)
                    {
                        piny = getTxt.Substring(jishu + gangweizhineng.Length, minindex - jishu - gangweizhineng.Length).Replace("：", "").Replace(":", "");
                    }
                }


                // The expected-industry slice is used only when the 希望行业 label is absent. It needs
                // a positive span, is capped at 500 and becomes A0203.
                if (yiwang < 0 && qiwang > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > qiwang && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000 && minindex - qiwang - sysYXTrade.Length > 0)
                    {
                        hangye = getTxt.Substring(qiwang + sysYXTrade.Length, minindex - qiwang - sysYXTrade.Length).Replace("：", "").Replace(":", "");

                        if (hangye.Length > 500)
                        {
                            hangye = hangye.Substring(0, 500);
                        }
                    }
                }

                if (hangye.Length > 500)
                {
                    hangye = hangye.Substring(0, 300);
                }

                // When 目标地点 is absent, the expected work-location label supplies the location. A
                // location over 90 characters is then reduced to its first two characters.
                if (suozaidi < 0 && yiwangindex > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > yiwangindex && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000 && minindex - yiwangindex - sysYXArea.Length > 0)
                    {
                        didian = getTxt.Substring(yiwangindex + sysYXArea.Length, minindex - yiwangindex - sysYXArea.Length).Replace("：", "").Replace(":", "");

                    }
                }

                if (didian.Length > 90)
                {
                    didian = didian.Substring(0, 2);
                }

                // When neither job-function label was found, the expected-position label supplies
                // A0204, which is capped at 100.
                if (jishu < 0 && qiwangzhiwei > 0)
                {
                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > qiwangzhiwei && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000 && minindex - qiwangzhiwei - sysJobTitle.Length > 0)
                    {
                        piny = getTxt.Substring(qiwangzhiwei + sysJobTitle.Length, minindex - qiwangzhiwei - sysJobTitle.Length).Replace("：", "").Replace(":", "");

                    }
                }
                if (piny.Length > 100)
                {
                    piny = piny.Substring(0, 100);
                }



                //现投递的职位(公司)
                string strygzwgs = "";

                // Company slice for F4. The label includes the full-width colon, so only further
                // full-width colons are stripped. The result needs a positive span and is capped
                // at 99.
                if (datetime > 0)
                {

                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > datetime && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000 && minindex - datetime - company.Length > 0)
                    {
                        strygzwgs = getTxt.Substring(datetime + company.Length, minindex - datetime - company.Length).Replace("：", "");
                        if (strygzwgs.Length > 99)
                        {
                            strygzwgs = strygzwgs.Substring(0, 99);
                        }
                    }

                }

                //现投递的职位(职位)
                string strygzwzw = "";

                // Position slice for A0206, capped at 140. Unlike the company slice, it needs only
                // a later label to exist.
                if (DatabaseOfCompany > 0)
                {

                    int minindex = 1000000;
                    foreach (FlagItem item in arrList)
                    {
                        if (item.Index > DatabaseOfCompany && item.Index < minindex)
                        {
                            minindex = item.Index;
                        }
                    }

                    if (minindex != 1000000)
                    {
                        strygzwzw = getTxt.Substring(DatabaseOfCompany + position.Length, minindex - DatabaseOfCompany - position.Length).Replace("：", "");
                        if (strygzwzw.Length > 140)
                        {
                            strygzwzw = strygzwzw.Substring(0, 140);
                        }
                    }
                }

                TDataAccess da = new TDataAccess();
                try
                {
                    string A0196 = "";
                    A0196 = getUser;

                    // An empty date becomes the current time. Any other value is parsed and
                    // rewritten as yyyy-MM-dd HH:mm:ss, and a value that does not parse throws
                    // into the catch below, which returns false with no row written.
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
                    strpara1 = "";
                    strpara1 += "@A0201,@A0202";
                    strpara1 += ",@A0203,@A0204,@A0205";
                    // Values line up with sqlColumnKey by position. Both lists hold 25 entries,
                    // and each parameter is named after its column, so a new column must be added
                    // to both lists at the same place.
                    strpara1 += "," + strpara + ",@CreUser,@subject,@RDate,@A0105,@F4,@A0206 ";

                    string sqlColumnKey = "";
                    sqlColumnKey = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    sqlColumnKey += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";
                    string sql = "";
                    sql = "insert into ZPResumeInfo(";
                    sql = sql + sqlColumnKey + ")values(";
                    sql = sql + strpara1 + ")";

                    // The batch assigns @@IDENTITY to the output parameter, so the new row's ID
                    // comes back from the same command.
                    sql = sql + "; set @NewID = @@IDentity";

                    SqlCommand insertCmd = new SqlCommand(sql);
                    insertCmd.Parameters.AddWithValue("@A0201", a0201);
                    insertCmd.Parameters.AddWithValue("@A0202", didian);
                    insertCmd.Parameters.AddWithValue("@A0203", hangye);
                    insertCmd.Parameters.AddWithValue("@A0204", piny);
                    insertCmd.Parameters.AddWithValue("@A0205", toplabel);
                    insertCmd.Parameters.AddWithValue("@A0101", name);
                    insertCmd.Parameters.AddWithValue("@A0102", sex);
                    insertCmd.Parameters.AddWithValue("@A0103", age);
                    insertCmd.Parameters.AddWithValue("@A0112", addr);
                    insertCmd.Parameters.AddWithValue("@A0109", a0160);
                    insertCmd.Parameters.AddWithValue("@A0122", mail);
                    insertCmd.Parameters.AddWithValue("@A0116", updatetime);
                    insertCmd.Parameters.AddWithValue("@A0117", time1);
                    insertCmd.Parameters.AddWithValue("@A0118", phone);
                    insertCmd.Parameters.AddWithValue("@A0104", workyear);
                    insertCmd.Parameters.AddWithValue("@A0111", hukou);
                    insertCmd.Parameters.AddWithValue("@A0125", birthday);
                    insertCmd.Parameters.AddWithValue("@A0124", a0167);
                    insertCmd.Parameters.AddWithValue("@CreUser", A0196);
                    insertCmd.Parameters.AddWithValue("@subject", getSubject);
                    insertCmd.Parameters.AddWithValue("@RDate", getDate);
                    insertCmd.Parameters.AddWithValue("@A0105", hy);
                    insertCmd.Parameters.AddWithValue("@F4", strygzwgs);
                    insertCmd.Parameters.AddWithValue("@A0206", strygzwzw);
                    // The output parameter is decimal(38,0) so that the whole identity value fits.
                    // Its Value is read only after ExecuteNonQuery has run.
                    SqlParameter newIdPara = insertCmd.Parameters.Add("@NewID", SqlDbType.Decimal);
                    newIdPara.Precision = 38;
                    newIdPara.Scale = 0;
                    newIdPara.Direction = ParameterDirection.Output;
                    da.ExecuteNonQuery(insertCmd);
                    object obj = newIdPara.Value;

                    // A non-null ID counts as success. Failures in the follow-up update and
                    // full-text insert are swallowed by the inner catch, so the method still
                    // returns true.
                    if (obj != null)
                    {
                        bRet = true;
                        try
                        {
                            string strSQL1 = "";

                            int iTmp_z = -1;
                            int iTmp_t = -1;
                            int iTmp_j = -1;
                            int iTmp_c = -1;
                            int iTmp_l = -1;
                            int iTmp_itmp6 = -1;
                            int iTmp_tran = -1;

                            string tmptxt = "";

                            // Section headings join the label list only now, so they cut off the
                            // work-history slice without having changed the fields already
                            // inserted.
                            tmptxt = getTxt;
                            iTmp_z = getInfo.GetMatchIndex(strPingjiaInfo, tmptxt);
                            arrList.Add(new FlagItem(iTmp_z, strPingjiaInfo));

                            iTmp_t = getInfo.GetMatchIndex(strXiangmuInfo, tmptxt);
                            arrList.Add(new FlagItem(iTmp_t, strXiangmuInfo));

                            // When the education-experience heading is absent, the
                            // education-background heading is used instead. Only the heading that
                            // was searched last is added to the list.
                            iTmp_j = getInfo.GetMatchIndex(strEducationInfo, tmptxt);

                            if (iTmp_j < 0)
                            {
                                strEducationInfo = "教育背景";
                                iTmp_j = getInfo.GetMatchIndex(strEducationInfo, tmptxt);
                                arrList.Add(new FlagItem(iTmp_j, strEducationInfo));
                            }
                            else
                            {
                                arrList.Add(new FlagItem(iTmp_j, strEducationInfo));
                            }


                            iTmp_c = getInfo.GetMatchIndex(strCertificateInfo, tmptxt);
                            arrList.Add(new FlagItem(iTmp_c, strCertificateInfo));

                            // The language heading is searched from the education heading, or else
                            // from the experience position, or else anywhere. Because of this, an
                            // earlier mention of it does not become the boundary.
                            if (iTmp_j > 0)
                            {
                                iTmp_l = tmptxt.IndexOf(strLanguageInfo, iTmp_j);
                                arrList.Add(new FlagItem(iTmp_l, strLanguageInfo));
                            }
                            else if (a0136index > 0)
                            {
                                iTmp_l = tmptxt.IndexOf(strLanguageInfo, a0136index);
                                arrList.Add(new FlagItem(iTmp_l, strLanguageInfo));
                            }
                            else
                            {
                                iTmp_l = getInfo.GetMatchIndex(strLanguageInfo, tmptxt);
                                arrList.Add(new FlagItem(iTmp_l, strLanguageInfo));
                            }

                            iTmp_itmp6 = getInfo.GetMatchIndex(strComputerInfo, tmptxt);
                            arrList.Add(new FlagItem(iTmp_itmp6, strComputerInfo));

                            iTmp_tran = getInfo.GetMatchIndex(strTrainInfo, tmptxt);
                            arrList.Add(new FlagItem(iTmp_tran, strTrainInfo));

                            string a0115 = "";
                            string prefix1 = "";
                            // The GetF2 result goes to column F2. A result over 20 characters
                            // keeps only its first 8.
                            prefix1 = getInfo.GetF2(getTxt);
                            if (prefix1.Length > 20)
                            {
                                prefix1 = prefix1.Substring(0, 8);
                            }

                            // The work-history text starts after the heading and stops at the next
                            // label, ignoring the address and major labels. With no later label it
                            // runs to the end, capped at 800. Quotes are doubled. The
                            // experience-block position is the fallback start.
                            if (a0121index > 0)
                            {
                                int minindex = 1000000;
                                foreach (FlagItem item in arrList)
                                {
                                    if (item.Index > a0121index && item.Index < minindex && item.Value != sysAddress && item.Value != sysZhuanYe)
                                    {
                                        minindex = item.Index;
                                    }
                                }

                                if (minindex != 1000000 && minindex - a0121index - sysEMail2.Length < tmptxt.Length)
                                {
                                    a0115 = tmptxt.Substring(a0121index + sysEMail2.Length, minindex - a0121index - sysEMail2.Length).Replace("'", "''");
                                }
                                else if (minindex == 1000000)
                                {
                                    a0115 = tmptxt.Substring(a0121index + sysEMail2.Length, tmptxt.Length - a0121index - sysEMail2.Length).Replace("'", "''");
                                    if (a0115.Length > 800)
                                    {
                                        a0115 = a0115.Substring(0, 800);
                                    }
                                }
                            }
                            else if (a0136index > 0)
                            {
                                int minindex = 1000000;
                                foreach (FlagItem item in arrList)
                                {
                                    if (item.Index > a0136index && item.Index < minindex && item.Value != sysAddress && item.Value != sysZhuanYe)
                                    {
                                        minindex = item.Index;
                                    }
                                }

                                if (minindex != 1000000 && minindex - a0136index - sysWorkYears.Length < tmptxt.Length)
                                {
                                    a0115 = tmptxt.Substring(a0136index + sysWorkYears.Length, minindex - a0136index - sysWorkYears.Length).Replace("'", "''");
                                }
                                else if (minindex == 1000000)
                                {
                                    a0115 = tmptxt.Substring(a0136index + sysWorkYears.Length, tmptxt.Length - a0136index - sysWorkYears.Length).Replace("'", "''");
                                    if (a0115.Length > 800)
                                    {
                                        a0115 = a0115.Substring(0, 800);
                                    }
                                }
                            }

                            // GetBeginWorkYear reads the history text to fill A0201, which was
                            // inserted empty.
                            if (a0115.Trim() != "")
                            {
                                a0201 = getInfo.GetBeginWorkYear(a0115);
                            }
                            // A0125 is overwritten with the new ID as text, replacing the inserted
                            // @A0125 value. A0110 receives the education text, F1 the history text
                            // and F2 the GetF2 value.
                            strSQL1 = "update ZPResumeInfo set A0125='" + obj.ToString() + "',A0201=@A0201,A0110=@A0110,F1=@strF2,F2=@F2 where ID=" + obj.ToString();

                            SqlCommand comd = new SqlCommand(strSQL1);
                            comd.Parameters.AddWithValue("@A0201", a0201);
                            comd.Parameters.AddWithValue("@A0110", yuxiao);
                            comd.Parameters.AddWithValue("@F2", prefix1);
                            SqlParameter para = comd.Parameters.Add("@strF2", SqlDbType.Text);

                            // Apostrophes become ’ in the history text. Because quotes were
                            // already doubled, one apostrophe ends up as two: it's becomes it''s
                            // and then it’’s.
                            para.Value = a0115.Replace("'", "’");
                            data.ExecuteNonQuery(comd);

                            // The full text, name, e-mail and phone are joined by $$$, with a
                            // trailing $$$, into one Content value keyed by the new ID.
                            strSQL1 = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + obj.ToString() + ",@Content)";
                            comd = new SqlCommand(strSQL1);
                            para = comd.Parameters.Add("@Content", SqlDbType.Text);
                            para.Value = getTxt.Replace("'", "’") + "$$$" + name.Replace("'", "’") + "$$$" + mail.Replace("'", "’") + "$$$" + phone.Replace("'", "’") + "$$$";
                            data.ExecuteNonQuery(comd);


                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                catch (Exception)
                {
                    // Any failure while inserting, including a date that does not parse, gives
                    // false.
                    bRet = false;
                }
            }
            catch (Exception)
            {
                // Failures during extraction or the duplicate lookups also end as false, not as an
                // exception to the caller.
                bRet = false;
            }
            return bRet;
        }
    }
}
