/*
 * Extracts candidate fields from one resume, given both as raw HTML (sourceHtml) and as flattened
 * text (getTxt), and stores them in the partial class's fields such as Pusernamejob, PbirthDay,
 * PA0110, PA0206, PPX1 and alWork. It first records where each known section label sits in getTxt
 * as FlagItem entries in one list. Most fields are then cut out as the text between one label and
 * the nearest recorded label after it. Work history is split into TWork entries using company
 * names read from the HTML and date ranges found in the text, and education is rebuilt from
 * alEducation after GetEducationalExperience runs. Many fields are parsed only when
 * blAnanlyProject is true, and fromFlag selects an extra pattern for the overall work dates.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using HtmlAgilityPack;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {

        /// <summary>
        /// Returns true once every step has run, and false when an exception reaches the outer
        /// catch. Fields assigned before such an exception keep their new values, so a false result
        /// can leave a partly filled record. getTxt must be non-null because nearly every step
        /// indexes into it. sourceHtml is read for company names, the candidate name and the
        /// job-title helpers. When blAnanlyProject is false, project, self-evaluation, name,
        /// residence, birth, email, experience, current salary, phone, household and degree parsing
        /// are skipped, and those outputs stay empty or at their initial values.
        /// </summary>
        public  bool FlagFoxmailInfoForhighpin(string sourceHtml, string getTxt, string getUser, int fromFlag, bool blAnanlyProject)
        {
            bool flag;
            try
            {

                // GetBaseInfo supplies the label search GetMatchIndex and most of the helper
                // extractors called below; ClearHtml's parsehtml1 and parsehtml are applied to
                // matched HTML snippets.
                GetBaseInfo getInfo = new GetBaseInfo();
                ClearHtml clearHtml = new ClearHtml();
                string strBase = "基本信息";
                // These hold label positions in getTxt, and a negative value means the label was
                // not found. Later branches mostly test them with > 0, so a label at position 0 is
                // treated the same as a missing one.
                int i2 = -1;
                int i3 = -1;
                int i4 = -1;
                int i5 = -1;
                int i6 = -1;
                int i7 = -1;
                int i8 = -1;

                int a1 = getInfo.GetMatchIndex(strBase, getTxt);
                if (a1 < 0)
                {
                    a1 = getInfo.GetMatchIndex("个人信息", getTxt);
                }

                // al holds one FlagItem per label: its position in getTxt and its text. It is the
                // boundary list for the whole method: a field that starts at position p ends at
                // the smallest FlagItem index greater than p. An entry with a negative index can
                // never be that boundary, so labels missing from the resume drop out on their own.
                // Only the indexes matter, not the order in which entries are added.
                ArrayList al = new ArrayList();
                // Most of these strings are passed to GetMatchIndex, and their Length is later
                // used to step past the label before reading its value. Editing a label text
                // therefore also moves the point where its value starts.
                string strPA0101 = "姓名：";
                string strSex = "性别";
                string strPA0111 = "居住地";
                string strPA0108 = "工作年限";
                string strPA0172 = "户口";
                string strIA2060 = "目前年薪";
                string strPA0112 = "地址";
                string strPA0114 = "邮编";
                string strPPX11 = "家庭电话";
                string strPPX31 = "移动电话";
                string strPPX51 = "个人主页";
                string strPA0109 = "公司电话";
                string strPA0107 = "传呼机";
                string strPA0175 = "证件类型";
                string strPA0176 = "证件号";
                string strPA0110 = "毕业学校";
                string strPA0111x = "学历";
                string strphone = "联系电话";
                string strAge = "年龄";

                string strWorkType = "工作类型";
                string strDiploma = "教育程度";
                string strQiWangWorkJob = "期望职位";
                string strQiWangGz = "期望薪资";
                string strWorkAddress = "期望工作地点";
                string strHangye = "期望行业";

                string strZhiYeZhuanChang = "职业专长";

                string strIEmail = "电子邮箱";
                string strPPX71 = "电话";

                string strPA0207Hightpin = "求职意向";

                string strPX0009 = "到岗所需时间";
                string strBirthDay = "出生日期";
                string strZhuZhi = "现住址";

                string strSkillCards = "专业技能";
                string strTempBirthDay = "出生年月";
                string strOldWork = "出身年月";

                // These three are never searched for as written. Their positions come from
                // patterns of a 4-character heading plus four digits, and their Length of 8 equals
                // that heading plus a four-digit year, which the extraction offsets below rely on.
                string strProjectExp = "工作经验2011";
                string strxueli = "学历以及专业";
                string strEmail = "E-mail";
                string strPlace = "原籍";
                string strZhengzhi = "政治面貌";
                string strNational = "民族";
                string strSchoolName = "毕业院校";
                string strZiWoPingJia = "自我评价";

                string strEducation = "教育背景2011";

                string strEducationExp = "教育经历";
                string strProjectExperience = "项目经验2011";

                string strLanguage = "语言能力";
                string strTel = "手机";

                string strTel1 = "Email";

                string strSkills = "IT技能";

                string strEmail1 = "电子邮件";
                string strTeCH = "特长技能";

                string strBase51jobTemp1 = "籍贯";
                string strqiwanghangye51job = "希望行业";
                string strqiwangdidian1 = "目标地点";
                string strqiwangyuexin1 = "期望工资";
                string strqiwangzhiNeng = "目标职能";
                string strqiwangnianxin51job = "期望薪金";
                string stryingyuspk51job = "英语水平";
                string strtejichangTemp1 = "技术特长";
                string strbirType = "出生地";
                string strtel51jobTemp1 = "宿舍电话";
                string struserhukou51jobTemp1 = "户口所在地";
                string strBase51job2 = "期望工作地区";
                string strBase51jobAdvantage = "目前单位";
                string strBase51jobAdvantage1 = "个人评价";
                string strPPX4 = "培训经历";
                string strProjectInfo = "项目经历";
                string strGuoJi = "国籍";
                string strQQ = "QQ";


                string strqiwangcarry51job = "期望从事职业";
                string strjiaoyuZD = "教育培训";
                string strYY = "语言水平";
                string strPPX9 = "目前状况";
                string strPPX10 = "到岗时间";
                string strPPX13 = "婚姻状况";
                string strPP4 = "期望年薪";



                string strPPX2 = "家庭地址";
                string strPPX6 = "附加信息";
                string strPA0212 = "期望从事行业";
                string strWorkNianxin51Job = "期望月薪";

                // This label uses a different character form from strSex, so the two searches
                // match different spellings of the same label.
                string strJobtype = "性別";
                string strJobHeight = "身高";
                string strJobComWorkType = "公司性质";
                string strJobWorkType = "工作性质";
                string strJobOKMoney = "期望薪水";
                string strJobID = "身份证号";
                string strJobXinchouP = "薪酬要求";
                string strjobnowworksence = "目前从事工作情况";


                string strZhaoPinWorkInfo = "工作简历";
                string strZhaoPinJobInfo = "个人技能及特长";
                string strZhaoPinStudyExperience = "学习简历";

                string strZhaoPinECanglish = "外语及水平";

                string strZhaoPinSourceAdd = "目前从事岗位";
                string strZhaoPinHukouAdd = "户籍所在地";
                string strZhaoPinGzTime = "从事现岗位时间";
                string str371Comp = "公司名称：";
                string str371Title = "所任职位：";
                string str371NianXin = "目前薪金：";
                string str371Dest = "职业发展意向：";
                string str371Address = "期望地点：";
                string str371MonSalary = "期望月薪：";
                string str371BirAdd = "所在地：";


                string strA0accept = "简历个人信息";
                string strhangye = "所属行业";
                string strCetTitle = "职位：";
                string strCurTitle = "目前岗位：";
                string strCurSalary = "目前薪资：";
                string strCompName = "公司：";
                string strCare = "职位类别：";
                string strReport = "汇报对象：";
                string strCert = "资格证书";
                string strExtend = "补充信息";
                // This is a sentence fragment rather than a label; recording its position makes it
                // a boundary, so any field that precedes it stops there.
                string strNote = "通过备注，您可以记录并跟进";
                string strExp = "获得证书";
                string strOtherInfo = "其他信息";
                getInfo.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);

                i2 = -1;
                al.Add(new FlagItem(i2, strPA0101));
                // Every search result is added to al together with its label even when it is
                // negative, so all labels share one list whether or not the resume uses them.
                i3 = getInfo.GetMatchIndex(strSex, getTxt);
                al.Add(new FlagItem(i3, strSex));
                i4 = getInfo.GetMatchIndex(strPA0111, getTxt);
                al.Add(new FlagItem(i4, strPA0111));
                i5 = getInfo.GetMatchIndex(strPA0108, getTxt);
                al.Add(new FlagItem(i5, strPA0108));

                i6 = getInfo.GetMatchIndex(strPA0172, getTxt);
                al.Add(new FlagItem(i6, strPA0172));
                i7 = getInfo.GetMatchIndex(strIA2060, getTxt);
                al.Add(new FlagItem(i7, strIA2060));
                i8 = getInfo.GetMatchIndex(strPA0112, getTxt);
                al.Add(new FlagItem(i8, strPA0112));
                int i16 = getInfo.GetMatchIndex(strPA0114, getTxt);
                al.Add(new FlagItem(i16, strPA0114));
                int iE = getInfo.GetMatchIndex(strPPX31, getTxt);
                al.Add(new FlagItem(iE, strPPX31));
                int i9 = getInfo.GetMatchIndex(strPPX11, getTxt);
                al.Add(new FlagItem(i9, strPPX11));
                int i10 = getInfo.GetMatchIndex(strPPX51, getTxt);
                al.Add(new FlagItem(i10, strPPX51));
                int i11 = getInfo.GetMatchIndex(strPA0109, getTxt);
                al.Add(new FlagItem(i11, strPA0109));
                int i12 = getInfo.GetMatchIndex(strPA0107, getTxt);
                al.Add(new FlagItem(i12, strPA0107));
                int i13 = getInfo.GetMatchIndex(strPA0175, getTxt);
                al.Add(new FlagItem(i13, strPA0175));
                int i14 = getInfo.GetMatchIndex(strPA0176, getTxt);
                al.Add(new FlagItem(i14, strPA0176));
                int i15 = getInfo.GetMatchIndex(strPA0110, getTxt);
                al.Add(new FlagItem(i15, strPA0110));
                int i163 = getInfo.GetMatchIndex(strPA0111x, getTxt);
                al.Add(new FlagItem(i163, strPA0111x));
                int i17 = getInfo.GetMatchIndex(strphone, getTxt);
                al.Add(new FlagItem(i17, strphone));
                int i18 = getInfo.GetMatchIndex(strAge, getTxt);
                al.Add(new FlagItem(i18, strAge));

                int i19 = getInfo.GetMatchIndex(strWorkType, getTxt);
                al.Add(new FlagItem(i19, strWorkType));
                int i20 = getInfo.GetMatchIndex(strDiploma, getTxt);
                al.Add(new FlagItem(i20, strDiploma));
                int i21 = getInfo.GetMatchIndex(strQiWangWorkJob, getTxt);
                al.Add(new FlagItem(i21, strQiWangWorkJob));
                int i22 = getInfo.GetMatchIndex(strQiWangGz, getTxt);
                al.Add(new FlagItem(i22, strQiWangGz));

                // The expected work location falls back to the shorter label 工作地点：. strWorkAddress
                // is reassigned as well, so its Length (5 instead of 6) still matches the label
                // actually found when the value is cut out later.
                int i32 = getInfo.GetMatchIndex(strWorkAddress, getTxt);
                if (i32 < 0)
                {
                    strWorkAddress = "工作地点：";
                    i32 = getInfo.GetMatchIndex(strWorkAddress, getTxt);
                }
                al.Add(new FlagItem(i32, strWorkAddress));

                int i23 = getInfo.GetMatchIndex(strHangye, getTxt);
                al.Add(new FlagItem(i23, strHangye));
                int i24 = getInfo.GetMatchIndex(strZhiYeZhuanChang, getTxt);
                al.Add(new FlagItem(i24, strZhiYeZhuanChang));
                int i25 = getInfo.GetMatchIndex(strIEmail, getTxt);
                al.Add(new FlagItem(i25, strIEmail));

                int i26 = getInfo.GetMatchIndex(strPPX71, getTxt);
                al.Add(new FlagItem(i26, strPPX71));
                int i27 = getInfo.GetMatchIndex(strPA0207Hightpin, getTxt);
                al.Add(new FlagItem(i27, strPA0207Hightpin));
                int i28 = getInfo.GetMatchIndex(strPX0009, getTxt);
                al.Add(new FlagItem(i28, strPX0009));
                int i29 = getInfo.GetMatchIndex(strBirthDay, getTxt);
                al.Add(new FlagItem(i29, strBirthDay));

                int i30 = getInfo.GetMatchIndex(strZhuZhi, getTxt);
                al.Add(new FlagItem(i30, strZhuZhi));


                int i31 = getInfo.GetMatchIndex(strSkillCards, getTxt);
                al.Add(new FlagItem(i31, strSkillCards));
                int i33 = getInfo.GetMatchIndex(strTempBirthDay, getTxt);
                al.Add(new FlagItem(i33, strTempBirthDay));
                int i34 = getInfo.GetMatchIndex(strOldWork, getTxt);
                al.Add(new FlagItem(i34, strOldWork));

                // The work heading is found only when four digits follow it directly; otherwise
                // i35 stays negative, and the work-years and work-text steps below that start from
                // i35 are skipped.
                int i35 = getInfo.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                al.Add(new FlagItem(i35, strProjectExp));
                int i36 = getInfo.GetMatchIndex(strxueli, getTxt);
                al.Add(new FlagItem(i36, strxueli));
                int i37 = getInfo.GetMatchIndex(strEmail, getTxt);
                al.Add(new FlagItem(i37, strEmail));
                int i38 = getInfo.GetMatchIndex(strPlace, getTxt);
                al.Add(new FlagItem(i38, strPlace));

                int i39 = getInfo.GetMatchIndex(strZhengzhi, getTxt);
                al.Add(new FlagItem(i39, strZhengzhi));
                int i40 = getInfo.GetMatchIndex(strNational, getTxt);
                al.Add(new FlagItem(i40, strNational));
                int i41 = getInfo.GetMatchIndex(strSchoolName, getTxt);
                al.Add(new FlagItem(i41, strSchoolName));

                int i42 = getInfo.GetMatchIndex(strZiWoPingJia, getTxt);
                al.Add(new FlagItem(i42, strZiWoPingJia));
                int i43 = getInfo.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                al.Add(new FlagItem(i43, strEducation));

                int i44 = getInfo.GetMatchIndex(strEducationExp, getTxt);
                al.Add(new FlagItem(i44, strEducationExp));


                // The project section start is chosen in stages: heading plus four digits first;
                // otherwise a bare 项目经验, and when that first hit lies before the work heading i35,
                // the last occurrence in the text is used instead, so an earlier mention does not
                // open the section too soon; finally 项目经历. Example: 项目经验 at 40 and again at 900,
                // with i35 at 300, gives i47 = 900.
                int i47 = getInfo.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                if (i47 < 0)
                {
                    i47 = getInfo.GetMatchIndex(@"项目经验", getTxt);
                    if (i47 < i35)
                    {
                        i47 = getTxt.LastIndexOf(@"项目经验");
                    }
                }
                if (i47 < 0)
                {
                    i47 = getInfo.GetMatchIndex("项目经历", getTxt);
                }
                al.Add(new FlagItem(i47, strProjectExperience));
                int i46 = getInfo.GetMatchIndex(strLanguage, getTxt);
                al.Add(new FlagItem(i46, strLanguage));
                int i45 = getInfo.GetMatchIndex(strTel, getTxt);
                al.Add(new FlagItem(i45, strTel));

                // Email and IT技能 are matched on a lowercased copy of the text, so Email, EMAIL and
                // email all give a position.
                int i48 = getTxt.ToLower().IndexOf("email");
                al.Add(new FlagItem(i48, strTel1));
                int i491 = getTxt.ToLower().IndexOf("it技能");
                al.Add(new FlagItem(i491, strSkills));

                int i49 = getInfo.GetMatchIndex(strEmail1, getTxt);
                al.Add(new FlagItem(i49, strEmail1));
                int i50 = getInfo.GetMatchIndex(strTeCH, getTxt);
                al.Add(new FlagItem(i50, strTeCH));

                // These calls pass string literals equal to the stored label strings, so the label
                // text and the Length used to skip it always match.
                int iS51 = getInfo.GetMatchIndex("籍贯", getTxt);
                al.Add(new FlagItem(iS51, strBase51jobTemp1));
                int iS52 = getInfo.GetMatchIndex("希望行业", getTxt);
                al.Add(new FlagItem(iS52, strqiwanghangye51job));
                int iS53 = getInfo.GetMatchIndex("目标地点", getTxt);
                al.Add(new FlagItem(iS53, strqiwangdidian1));
                int iS54 = getInfo.GetMatchIndex("期望工资", getTxt);
                al.Add(new FlagItem(iS54, strqiwangyuexin1));
                int iS55 = getInfo.GetMatchIndex("目标职能", getTxt);
                al.Add(new FlagItem(iS55, strqiwangzhiNeng));
                int iS56 = getInfo.GetMatchIndex("期望薪金", getTxt);
                al.Add(new FlagItem(iS56, strqiwangnianxin51job));
                int iS57 = getInfo.GetMatchIndex("英语水平", getTxt);
                al.Add(new FlagItem(iS57, stryingyuspk51job));
                int iS58 = getInfo.GetMatchIndex("技术特长", getTxt);
                al.Add(new FlagItem(iS58, strtejichangTemp1));
                int iS59 = getInfo.GetMatchIndex("出生地", getTxt);
                al.Add(new FlagItem(iS59, strbirType));
                int iS60 = getInfo.GetMatchIndex("宿舍电话", getTxt);
                al.Add(new FlagItem(iS60, strtel51jobTemp1));
                int iS61 = getInfo.GetMatchIndex("户口所在地", getTxt);
                al.Add(new FlagItem(iS61, struserhukou51jobTemp1));
                int iS62 = getInfo.GetMatchIndex("期望工作地区", getTxt);
                al.Add(new FlagItem(iS62, strBase51job2));
                int iS63 = getInfo.GetMatchIndex("目前单位", getTxt);
                al.Add(new FlagItem(iS63, strBase51jobAdvantage));
                int iS64 = getInfo.GetMatchIndex("个人评价", getTxt);
                al.Add(new FlagItem(iS64, strBase51jobAdvantage1));
                int iS65 = getInfo.GetMatchIndex("培训经历", getTxt);
                al.Add(new FlagItem(iS65, strPPX4));
                int iS66 = getInfo.GetMatchIndex("项目经历", getTxt);
                al.Add(new FlagItem(iS66, strProjectInfo));
                int iS67 = getInfo.GetMatchIndex("国籍", getTxt);
                al.Add(new FlagItem(iS67, strGuoJi));
                int iS68 = getInfo.GetMatchIndex("QQ", getTxt);
                al.Add(new FlagItem(iS68, strQQ));

                int iS69 = getInfo.GetMatchIndex("期望从事职业", getTxt);
                al.Add(new FlagItem(iS69, strqiwangcarry51job));
                int aa70 = getInfo.GetMatchIndex("教育培训", getTxt);
                al.Add(new FlagItem(aa70, strjiaoyuZD));
                int aa71 = getInfo.GetMatchIndex("语言水平", getTxt);
                al.Add(new FlagItem(aa71, strYY));
                int aa72 = getInfo.GetMatchIndex("目前状况", getTxt);
                al.Add(new FlagItem(aa72, strPPX9));
                int aa73 = getInfo.GetMatchIndex("到岗时间", getTxt);
                al.Add(new FlagItem(aa73, strPPX10));
                int aa74 = getInfo.GetMatchIndex("婚姻状况", getTxt);
                al.Add(new FlagItem(aa74, strPPX13));
                int aa75 = getInfo.GetMatchIndex("期望年薪", getTxt);
                al.Add(new FlagItem(aa75, strPP4));
                int aa76 = getInfo.GetMatchIndex("家庭地址", getTxt);
                al.Add(new FlagItem(aa76, strPPX2));
                int aa77 = getInfo.GetMatchIndex("附加信息", getTxt);
                al.Add(new FlagItem(aa77, strPPX6));
                int aa78 = getInfo.GetMatchIndex("期望从事行业", getTxt);
                al.Add(new FlagItem(aa78, strPA0212));
                int aa79 = getInfo.GetMatchIndex("期望月薪", getTxt);
                al.Add(new FlagItem(aa79, strWorkNianxin51Job));

                int aa80 = getInfo.GetMatchIndex("性別", getTxt);
                al.Add(new FlagItem(aa80, strJobtype));
                int aa81 = getInfo.GetMatchIndex("身高", getTxt);
                al.Add(new FlagItem(aa81, strJobHeight));
                int aa82 = getInfo.GetMatchIndex("公司性质", getTxt);
                al.Add(new FlagItem(aa82, strJobComWorkType));
                int aa83 = getInfo.GetMatchIndex("工作性质", getTxt);
                al.Add(new FlagItem(aa83, strJobWorkType));
                int aa84 = getInfo.GetMatchIndex("期望薪水", getTxt);
                al.Add(new FlagItem(aa84, strJobOKMoney));
                int aa85 = getInfo.GetMatchIndex("身份证号", getTxt);
                al.Add(new FlagItem(aa85, strJobID));
                int aa86 = getInfo.GetMatchIndex("薪酬要求", getTxt);
                al.Add(new FlagItem(aa86, strJobXinchouP));
                int aa87 = getInfo.GetMatchIndex("目前从事工作情况", getTxt);
                al.Add(new FlagItem(aa87, strjobnowworksence));

                int aa88 = getInfo.GetMatchIndex("工作简历", getTxt);
                al.Add(new FlagItem(aa88, strZhaoPinWorkInfo));
                int aa89 = getInfo.GetMatchIndex("个人技能及特长", getTxt);
                al.Add(new FlagItem(aa89, strZhaoPinJobInfo));
                int aa90 = getInfo.GetMatchIndex("学习简历", getTxt);
                al.Add(new FlagItem(aa90, strZhaoPinStudyExperience));
                int aa91 = getInfo.GetMatchIndex("外语及水平", getTxt);
                al.Add(new FlagItem(aa91, strZhaoPinECanglish));
                int aa92 = getInfo.GetMatchIndex("目前从事岗位", getTxt);
                al.Add(new FlagItem(aa92, strZhaoPinSourceAdd));
                int aa93 = getInfo.GetMatchIndex("户籍所在地", getTxt);
                al.Add(new FlagItem(aa93, strZhaoPinHukouAdd));
                int aa94 = getInfo.GetMatchIndex("从事现岗位时间", getTxt);
                al.Add(new FlagItem(aa94, strZhaoPinGzTime));
                int aa95 = getInfo.GetMatchIndex("公司名称：", getTxt);
                al.Add(new FlagItem(aa95, str371Comp));
                int aa96 = getInfo.GetMatchIndex("所任职位：", getTxt);
                al.Add(new FlagItem(aa96, str371Title));
                int aa97 = getInfo.GetMatchIndex("目前薪金：", getTxt);
                al.Add(new FlagItem(aa97, str371NianXin));
                int aa98 = getInfo.GetMatchIndex(str371Dest, getTxt);
                al.Add(new FlagItem(aa98, str371Dest));
                int a101 = getInfo.GetMatchIndex(str371Address, getTxt);
                al.Add(new FlagItem(a101, str371Address));
                int aa99 = getInfo.GetMatchIndex("期望月薪：", getTxt);
                al.Add(new FlagItem(aa99, str371MonSalary));
                int a100 = getInfo.GetMatchIndex("所在地：", getTxt);
                al.Add(new FlagItem(a100, str371BirAdd));

                int a102 = getInfo.GetMatchIndex("简历个人信息", getTxt);
                al.Add(new FlagItem(a102, strA0accept));
                int a103 = getInfo.GetMatchIndex(strhangye, getTxt);
                al.Add(new FlagItem(a103, strhangye));
                int a104 = getInfo.GetMatchIndex(strCetTitle, getTxt);
                al.Add(new FlagItem(a104, strCetTitle));
                int a105 = getInfo.GetMatchIndex(strCurTitle, getTxt);
                al.Add(new FlagItem(a105, strCurTitle));
                int a106 = getInfo.GetMatchIndex(strCurSalary, getTxt);
                al.Add(new FlagItem(a106, strCurSalary));
                int a107 = getInfo.GetMatchIndex(strCompName, getTxt);
                al.Add(new FlagItem(a107, strCompName));
                int a108 = getInfo.GetMatchIndex(strCare, getTxt);
                al.Add(new FlagItem(a108, strCare));
                int a109 = getInfo.GetMatchIndex(strReport, getTxt);
                al.Add(new FlagItem(a109, strReport));

                int a110 = getInfo.GetMatchIndex(strCert, getTxt);
                al.Add(new FlagItem(a110, strCert));
                int a112 = getInfo.GetMatchIndex(strExtend, getTxt);
                al.Add(new FlagItem(a112, strExtend));
                int a113 = getInfo.GetMatchIndex(strNote, getTxt);
                al.Add(new FlagItem(a113, strNote));
                int a114 = getInfo.GetMatchIndex(strExp, getTxt);
                al.Add(new FlagItem(a114, strExp));
                int a115 = getInfo.GetMatchIndex(strOtherInfo, getTxt);
                al.Add(new FlagItem(a115, strOtherInfo));

                // rg, ma and gc are reused by every regex step below. gc[0] is the whole match; a
                // failed match has an empty Value and an Index of 0, which is what the == "" and >
                // 0 tests throughout rely on.
                Regex rg = null;
                Match ma = null;
                GroupCollection gc = null;
                // alCompany receives company names read from the HTML in page order. The
                // work-history loop pairs entry n with alCompany[n - 1] as its company and uses
                // alCompany[n] to find where entry n ends.
                ArrayList alCompany = new ArrayList();
                // Any failure while collecting names is swallowed; the names added before it stay
                // in alCompany.
                try
                {
                    // Double newlines are parked behind a placeholder, single newlines are
                    // removed, then the double ones are restored. This joins a company block that
                    // was wrapped over several lines, because the name pattern below accepts no
                    // line breaks, while paragraph gaps survive.
                    string tempSourceHtml = sourceHtml.Replace("\n\n", "$$$$$$$$");
                    tempSourceHtml = tempSourceHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                    int icount = 0;
                    while (true)
                    {
                        // At most 20 names are collected; the cap also ends the loop if the text
                        // keeps matching.
                        icount++;
                        if (icount > 20) break;
                        // The name inside the span may contain Chinese characters, Latin letters,
                        // digits, spaces and a fixed set of ASCII and full-width punctuation. A
                        // name with any other character is not matched, and the first failed match
                        // ends the scan.
                        rg = new Regex(@"<div class=""company-info""><span>[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\+\ ’—、\,\.\&·\:：＞，。\|；《》●\*\[\]【】［］〈〉–]+</span>");
                        ma = rg.Match(tempSourceHtml);
                        gc = ma.Groups;
                        if (gc[0].Value != "")
                        {
                            // The text is cut to start one character after the match, so the next
                            // Match call cannot find this block again and moves on to the next
                            // company-info block. Example: a match at index 500 in a
                            // 2000-character string leaves the 1499 characters from index 501.
                            tempSourceHtml = tempSourceHtml.Substring(gc[0].Index + 1, tempSourceHtml.Length - gc[0].Index - 1);
                            string strTmepWorkCompanyName = clearHtml.parsehtml1(gc[0].Value);
                            // The parsehtml1 result is reduced to what follows its first '>' when
                            // that sign is past position 0 and at least two characters follow it;
                            // otherwise the result is stored unchanged.
                            int a111111 = strTmepWorkCompanyName.IndexOf(">");
                            if (a111111 > 0 && a111111 < strTmepWorkCompanyName.Length - 2)
                            {
                                strTmepWorkCompanyName = strTmepWorkCompanyName.Substring(a111111 + 1, strTmepWorkCompanyName.Length - a111111 - 1);
                            }
                            alCompany.Add(strTmepWorkCompanyName);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception ee)
                {
                }

                // Work history: the text between the work heading and the next major heading is
                // split into entries, and each entry that yields a company or a title becomes a
                // TWork in alWork.
                try
                {

                    // The section starts at 工作经验 plus four digits, else at 工作经历. Its end is the
                    // first of these found: the project heading with a year, 项目经历, 自我评价, 语言能力,
                    // 专业技能 and 获得证书, tried in that order.
                    int i37111 = getInfo.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (i37111 < 0)
                    {
                        i37111 = getInfo.GetMatchIndex("工作经历", getTxt);
                    }
                    int i47111 = getInfo.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (i47111 < 0)
                    {
                        i47111 = getInfo.GetMatchIndex("项目经历", getTxt);
                    }
                    if (i47111 < 0)
                    {
                        i47111 = getInfo.GetMatchIndex("自我评价", getTxt);
                    }                 
                    if (i47111 < 0)
                    {
                        i47111 = getInfo.GetMatchIndex("语言能力", getTxt);
                    }
                    if (i47111 < 0)
                    {
                        i47111 = getInfo.GetMatchIndex("专业技能", getTxt);
                    }
                    if (i47111 < 0)
                    {
                        i47111 = getInfo.GetMatchIndex("获得证书", getTxt);
                    }
                    int i43111 = getInfo.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    string strTemp111 = "";

                    // The body starts 4 characters past the heading, which skips 工作经验 or 工作经历 but
                    // keeps a following year as the start of the first date. It ends at the chosen
                    // end heading, or at the education heading when that one is used instead.
                    // Example: the work heading at 50 and the end heading at 300 give
                    // Substring(54, 246). If no end lies after the start, the body stays empty and
                    // no entry is built.
                    if (i37111 > 0 && i47111 > 0 && i47111 > i37111)
                    {
                        strTemp111 = getTxt.Substring(i37111 + 4, i47111 - i37111 - 4);
                    }
                    else if (i37111 > 0 && i43111 > 0 && i43111 > i37111)
                    {
                        strTemp111 = getTxt.Substring(i37111 + 4, i43111 - i37111 - 4);
                    }
                    // alWork is replaced on every call, so entries from an earlier resume never
                    // carry over into this one.
                    alWork = new ArrayList();
                    int icount = 0;
                    // Each pass cuts one entry off the front of strTemp111 and parses it. The loop
                    // stops when the remainder is blank, after 20 entries, or when an entry
                    // throws.
                    while (strTemp111.Trim() != "")
                    {
                        try
                        {


                            icount++;
                            if (icount > 20) break;
                            ArrayList alCPI = new ArrayList();
                            TWork tempWork = new TWork();
                            int i98 = -1;

                            // With HTML names available, the next entry is taken to start where
                            // the next company name appears. The search skips the first character,
                            // so the current entry's own start never counts as a split, and the
                            // index found is relative to strTemp111 shifted by one. This path is
                            // used only for bodies longer than 10 characters.
                            if (alCompany.Count > 0 && alCompany.Count > icount && strTemp111.Length - 10 > 0)
                            {
                                try
                                {
                                    i98 = strTemp111.Substring(1, strTemp111.Length - 1).IndexOf(alCompany[icount].ToString());
                                }
                                catch (Exception e12)
                                {
                                }
                            }
                            // Without a usable name, the split falls on the next start date
                            // written as year 年 month 月 followed by -- or by an em dash, again
                            // searched from offset 1.
                            if (i98 < 0)
                            {
                                i98 = getInfo.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-\\-", strTemp111.Substring(1, strTemp111.Length - 1));
                            }
                            if (i98 < 0)
                            {
                                i98 = getInfo.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月—", strTemp111.Substring(1, strTemp111.Length - 1));
                            }

                            string strTempWork = "";
                            // Because the index came from the string without its first character,
                            // the cut is made at i98 + 1. Example: a second start date at position
                            // 40 of strTemp111 is found at 39, so strTempWork gets characters 0 to
                            // 39 and strTemp111 keeps the rest from 40. When i98 is 0 or negative
                            // the whole remainder becomes the last entry.
                            if (i98 > 0)
                            {
                                strTempWork = strTemp111.Substring(0, i98 + 1);
                                strTemp111 = strTemp111.Substring(i98 + 1, strTemp111.Length - i98 - 1);
                            }
                            else
                            {
                                strTempWork = strTemp111;
                                strTemp111 = "";

                            }

                            // Open-ended ranges are tried first, in three spellings:
                            // year年month月--至今, year年month月—至今 and year.month-至今.
                            rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");
                            ma = rg.Match(strTempWork);
                            gc = ma.Groups;
                            if (gc[0].Value == "")
                            {

                                rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月—至今");
                                ma = rg.Match(strTempWork);
                                gc = ma.Groups;
                                if (gc[0].Value == "")
                                {

                                    rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                                    ma = rg.Match(strTempWork);
                                    gc = ma.Groups;


                                }
                            }
                            string TempStrPlane = "";
                            int tempIndex = 0;
                            // Only when no open-ended range was found are closed ranges tried, in
                            // the same three spellings.
                            if (gc[0].Value == "")
                            {
                                rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");
                                ma = rg.Match(strTempWork);
                                gc = ma.Groups;
                                if (gc[0].Value == "")
                                {
                                    rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                    ma = rg.Match(strTempWork);
                                    gc = ma.Groups;
                                }
                                if (gc[0].Value == "")
                                {
                                    rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                                    ma = rg.Match(strTempWork);
                                    gc = ma.Groups;
                                }
                                if (gc[0].Value != "")
                                {
                                    // The begin and end dates are split at the first --, else at
                                    // the first em dash, else at the first hyphen, and the end
                                    // part has all three separators removed. Example:
                                    // 2009年3月--2011年4月 splits at 7, giving strBegin 2009年3月 and
                                    // strEnd 2011年4月.
                                    int ipos1111 = gc[0].Value.IndexOf("--");
                                    if (ipos1111 < 0)
                                    {
                                        ipos1111 = gc[0].Value.IndexOf("—");
                                    }
                                    if (ipos1111 < 0)
                                    {
                                        ipos1111 = gc[0].Value.IndexOf("-");
                                    }

                                    tempWork.strBegin = gc[0].Value.Substring(0, ipos1111);
                                    tempWork.strEnd = gc[0].Value.Substring(ipos1111, gc[0].Value.Length - ipos1111).Replace("--", "").Replace("—", "").Replace("-", "");

                                    // TempStrPlane is cut to the length of the matched range and
                                    // recorded with the range's position in alCPI; only that
                                    // length is used later, to step past the date. The literal is
                                    // longer than any range the three patterns can match with one-
                                    // or two-digit months (at most 18 characters), so this
                                    // Substring stays in range.
                                    TempStrPlane = ("2011年04月--2011年04月----".Substring(0, gc[0].Value.Length));
                                    tempIndex = gc[0].Index;
                                    alCPI.Add(new FlagItem(tempIndex, TempStrPlane));
                                }
                            }
                            else
                            {
                                // For an open-ended range only the begin date is cut out, split
                                // the same way, and strEnd is set to 至今.
                                int ipos1111 = gc[0].Value.IndexOf("--");
                                if (ipos1111 < 0)
                                {
                                    ipos1111 = gc[0].Value.IndexOf("—");
                                }
                                if (ipos1111 < 0)
                                {
                                    ipos1111 = gc[0].Value.IndexOf("-");
                                }
                                tempWork.strBegin = gc[0].Value.Substring(0, ipos1111);
                                tempWork.strEnd = "至今";

                                TempStrPlane = ("2011年04月--至今-----".Substring(0, gc[0].Value.Length));
                                tempIndex = gc[0].Index;
                                alCPI.Add(new FlagItem(tempIndex, TempStrPlane));

                            }


                            // Sub-labels inside the entry are located in strTempWork, not in
                            // getTxt, and added to alCPI; together with the date marker they bound
                            // the company text and the 公司性质 value. A missing sub-label gets -1 and
                            // never acts as a boundary.
                            string TempSendGongSi = "公司介绍：";
                            int tempI6 = strTempWork.IndexOf(TempSendGongSi);

                            alCPI.Add(new FlagItem(tempI6, TempSendGongSi));


                            // 行业类别： is the fallback spelling of the industry label; either way its
                            // position only serves as a boundary.
                            string TempSendYS = "所属行业：";
                            int tempI7 = strTempWork.IndexOf(TempSendYS);
                            if (tempI7 < 0)
                            {
                                TempSendYS = "行业类别：";
                                tempI7 = strTempWork.IndexOf(TempSendYS);
                            }
                            alCPI.Add(new FlagItem(tempI7, TempSendYS));


                            string TempGongS = "公司性质：";
                            int tempI8 = strTempWork.IndexOf(TempGongS);
                            alCPI.Add(new FlagItem(tempI8, TempGongS));

                            string TempGM = "公司规模：";
                            int tempI9 = strTempWork.IndexOf(TempGM);
                            alCPI.Add(new FlagItem(tempI9, TempGM));

                            string TempZW = "职位类别：";
                            int tempI10 = strTempWork.IndexOf(TempZW);
                            alCPI.Add(new FlagItem(tempI10, TempZW));


                            string TempHb = "汇报对象：";
                            int tempI31 = strTempWork.IndexOf(TempHb);
                            alCPI.Add(new FlagItem(tempI31, TempHb));

                            string tempXS = "下属人数：";
                            int tempI32 = strTempWork.IndexOf(tempXS);
                            alCPI.Add(new FlagItem(tempI32, tempXS));

                            string TempYJ = "职位月薪（税前）：";
                            int tempI33 = strTempWork.IndexOf(TempYJ);
                            alCPI.Add(new FlagItem(tempI33, TempYJ));

                            string TempZD = "工作地点：";
                            int tempI34 = strTempWork.IndexOf(TempZD);
                            alCPI.Add(new FlagItem(tempI34, TempZD));


                            // 工作描述： replaces 职责描述： as the duty label when the latter is absent;
                            // only its position is used.
                            string TempZZ = "职责描述：";
                            int tempI35 = strTempWork.IndexOf(TempZZ);
                            if (tempI35 < 0)
                            {
                                TempZZ = "工作描述：";
                                tempI35 = strTempWork.IndexOf(TempZZ);

                            }
                            alCPI.Add(new FlagItem(tempI35, TempZZ));

                            string TempRJ = "工作业绩及成果：";
                            int tempI36 = strTempWork.IndexOf(TempRJ);
                            alCPI.Add(new FlagItem(tempI36, TempRJ));
                            // When an HTML name exists for this entry it becomes the company, and
                            // the title is the text between the end of that name and 在职时间：, which
                            // requires the entry to begin with the company name. Example: an entry
                            // starting with a 5-character name, with 在职时间： at 9, gives a title of
                            // Substring(5, 4).
                            if (alCompany.Count > 0 && icount - 1 < alCompany.Count)
                            {
                                tempWork.strCompany = alCompany[icount - 1].ToString();
                                string temp300111 = "在职时间：";
                                int i300111 = strTempWork.IndexOf(temp300111);
                                if (i300111 > 0)
                                {
                                    string tempCompany = strTempWork.Substring(0, i300111);
                                    tempWork.strTitle = strTempWork.Substring(tempWork.strCompany.Length, tempCompany.Length - tempWork.strCompany.Length);
                                }
                            }
                            // When no HTML name was used, the company is read from the text
                            // between the end of the date and the nearest alCPI label after the
                            // date. tempIndex starts at 0, so when no date matched, the text is
                            // read from the start of the entry with nothing skipped. If no label
                            // follows, icol1 stays at 1000000 and the length test fails for any
                            // shorter text, so nothing is read.
                            if (tempIndex >= 0 && tempWork.strCompany.Trim() == "")
                            {
                                int icol1 = 1000000;

                                foreach (FlagItem fi in alCPI)
                                {
                                    if (fi.Index > tempIndex && fi.Index < icol1)
                                    {
                                        icol1 = fi.Index;
                                        string strValues = fi.Value;
                                    }

                                }
                                if (icol1 - tempIndex - TempStrPlane.Length < getTxt.Length)
                                {
                                    string strTempCompany = strTempWork.Substring(tempIndex + TempStrPlane.Length, icol1 - tempIndex - TempStrPlane.Length).Replace("：", "").Replace(":", "");
                                    // With a pipe-separated header, the company is the part before
                                    // the first pipe. The rest is cut at its last full-width (,
                                    // and the title is what follows the next pipe or, without one,
                                    // all of it. Example: ABC公司|技术部|工程师（2年） gives company ABC公司
                                    // and title 工程师.
                                    int ipos22 = strTempCompany.IndexOf("|");
                                    if (ipos22 > 0)
                                    {

                                        tempWork.strCompany = strTempCompany.Substring(0, ipos22);
                                        strTempCompany = strTempCompany.Substring(ipos22 + 1, strTempCompany.Length - ipos22 - 1);
                                        ipos22 = strTempCompany.LastIndexOf("（");
                                        if (ipos22 > 0)
                                        {
                                            strTempCompany = strTempCompany.Substring(0, ipos22);
                                            ipos22 = strTempCompany.IndexOf("|");
                                            if (ipos22 > 0)
                                            {
                                                tempWork.strTitle = strTempCompany.Substring(ipos22 + 1, strTempCompany.Length - ipos22 - 1);
                                            }
                                            else
                                            {
                                                tempWork.strTitle = strTempCompany;
                                            }
                                        }
                                        else
                                        {
                                            tempWork.strTitle = strTempCompany;
                                        }

                                    }
                                    else if (strTempCompany.Trim() != "")
                                    {
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            // Example: ABC公司（2年3个月）销售经理5000-8000元/月 matches from
                                            // the opening parenthesis on; removing （2年3个月） and
                                            // 5000-8000元/月 leaves 销售经理.
                                            rg = new Regex(@"（[0-9]{1,2}年[0-9]{1,2}个月）.+[0-9]{4,6}\-[0-9]{4,6}元\/月");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}\-[0-9]{4,6}元\/月", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}年）.+[0-9]{4,6}\-[0-9]{4,6}元\/月");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}\-[0-9]{4,6}元\/月", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}个月）.+[0-9]{4,6}\-[0-9]{4,6}元\/月");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}\-[0-9]{4,6}元\/月", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}年[0-9]{1,2}个月）.+面议");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"面议", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}年[0-9]{1,2}个月）.+[0-9]{4,6}元\/月以下");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}元\/月以下", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}年）.+[0-9]{4,6}元\/月以下");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}元\/月以下", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}个月）.+[0-9]{4,6}元\/月以下");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}元\/月以下", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}年）.+面议");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"面议", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle.Trim() == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}个月）.+面议");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"面议", "");//替换
                                            }
                                        }
                                        // The company is then taken from the text up to a duration
                                        // in parentheses. Example: for the text above, .+（2年3个月）
                                        // matches ABC公司（2年3个月）, and removing the duration leaves
                                        // ABC公司.
                                        if (tempWork.strCompany.Trim() == "")
                                        {
                                            rg = new Regex(@".+（[0-9]{1,2}年[0-9]{1,2}个月）");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                tempWork.strCompany = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                            }
                                        }
                                        if (tempWork.strCompany.Trim() == "")
                                        {
                                            rg = new Regex(@".+（[0-9]{1,2}年）");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                tempWork.strCompany = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                            }
                                        }
                                        if (tempWork.strCompany.Trim() == "")
                                        {
                                            rg = new Regex(@".+（[0-9]{1,2}个月）");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                tempWork.strCompany = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                            }
                                        }
                                        // The last title fallbacks keep everything after the
                                        // duration, removing only a monthly amount followed by 以下;
                                        // they run only while the title is exactly empty.
                                        if (tempWork.strTitle == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}年[0-9]{1,2}个月）.+");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}元\/月以下", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}年）.+");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}年）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}元\/月以下", "");//替换
                                            }
                                        }
                                        if (tempWork.strTitle == "")
                                        {
                                            rg = new Regex(@"（[0-9]{1,2}个月）.+");
                                            ma = rg.Match(strTempCompany);
                                            gc = ma.Groups;
                                            string stemp777 = gc[0].Value;
                                            if (stemp777.Trim() != "")
                                            {
                                                stemp777 = System.Text.RegularExpressions.Regex.Replace(stemp777, @"（[0-9]{1,2}个月）", "");
                                                tempWork.strTitle = System.Text.RegularExpressions.Regex.Replace(stemp777, @"[0-9]{4,6}元\/月以下", "");//替换
                                            }
                                        }
                                    }
                                }
                            }

                            // The 公司性质 value runs from the end of its label to the next alCPI
                            // label and is stored in strCity with colons and pipes removed; the
                            // 1000000 sentinel again blocks reading when no label follows.
                            if (tempI8 >= 0)
                            {
                                int icol1 = 1000000;

                                foreach (FlagItem fi in alCPI)
                                {
                                    if (fi.Index > tempI8 && fi.Index < icol1)
                                    {
                                        icol1 = fi.Index;
                                        string strValues = fi.Value;
                                    }

                                }
                                if (icol1 - tempI8 - TempGongS.Length < getTxt.Length)
                                {
                                    tempWork.strCity = strTempWork.Substring(tempI8 + TempGongS.Length, icol1 - tempI8 - TempGongS.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // The detail is everything in the entry after the first occurrence of
                            // the title, with line breaks after 。 and semicolons and before each
                            // known sub-label, so each item starts its own line. A title found at
                            // position 0 gives no detail.
                            if (tempWork.strTitle != "")
                            {
                                int itemp100 = strTempWork.IndexOf(tempWork.strTitle);
                                if (itemp100 > 0)
                                {

                                    tempWork.strDetail = strTempWork.Substring(itemp100 + tempWork.strTitle.Length, strTempWork.Length - itemp100 - tempWork.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：");
                                    // A full-width ) within the first 10 characters is dropped
                                    // with everything before it; then, if 元/月 occurs, everything
                                    // up to and including its first occurrence is dropped.
                                    // Example: a detail beginning （2年）… has its ) at 3, so the
                                    // first 4 characters go.
                                    itemp100 = tempWork.strDetail.IndexOf("）");
                                    if (itemp100 > 0 && itemp100 < 10)
                                    {
                                        tempWork.strDetail = tempWork.strDetail.Substring(itemp100 + 1, tempWork.strDetail.Length - itemp100 - 1);
                                    }
                                    if (tempWork.strDetail.Trim() != "")
                                    {
                                        itemp100 = tempWork.strDetail.IndexOf("元/月");
                                        if (itemp100 > 0)
                                        {
                                            tempWork.strDetail = tempWork.strDetail.Substring(itemp100 + 3, tempWork.strDetail.Length - itemp100 - 3);
                                        }

                                    }


                                }
                            }
                            // Entries with neither a company nor a title are dropped. The detail
                            // gets more line breaks before numbered items, then doubled CRLF pairs
                            // are collapsed twice, which reduces any run of up to four line breaks
                            // to one: four become two, then one.
                            if (tempWork.strCompany.Trim() != "" || tempWork.strTitle.Trim() != "")
                            {

                                if (tempWork.strDetail.Trim() != "")
                                {
                                    tempWork.strDetail = tempWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    tempWork.strDetail = FormatCompanyDetail(tempWork.strDetail);
                                }
                                if (tempWork.strCompany.Trim() != "")
                                {
                                    tempWork.strCompany = FormatCompanyName(tempWork.strCompany);
                                }
                                if (tempWork.strTitle.Trim() != "")
                                {
                                    tempWork.strTitle = FormatTitle(tempWork.strTitle);
                                }
                                // When the formatting leaves no title, GetWorkInfoTitleIndex can
                                // fill it from the raw entry text through its ref parameter.
                                if (tempWork.strTitle.Trim() == "")
                                {
                                    GetWorkInfoTitleIndex(strTempWork, ref tempWork.strTitle);
                                }

                                alWork.Add(tempWork);
                            }
                            if (strTemp111 == "")
                            {
                                break;
                            }
                        }
                        catch (Exception e11)
                        {
                            // An exception in one entry ends the loop; entries already in alWork
                            // are kept.
                            break;
                        }
                    }
                }
                catch (Exception e111)
                {
                }


                string str1000 = "";
                try
                {
                    // When the education heading with a year was found, its text runs from 4
                    // characters past the heading, keeping the year, to the next label in al. The
                    // length passed, icol1 - i43 - 4, makes it end exactly at that label. Example:
                    // the heading at 200 and the next label at 350 give Substring(204, 146).
                    if (i43 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i43 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (icol1 - i43 - strEducation.Length < getTxt.Length)
                        {
                            str1000 = getTxt.Substring(i43 + strEducation.Length - 4, icol1 - i43 - strEducation.Length + 4).Replace("教育经历", "");
                            // Each 是否统招 answer ends a line, and tabs go before 专业, 学历 and 是否统招, so
                            // each school comes out as one tab-separated row.
                            str1000 = str1000.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            str1000 = str1000.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = str1000;
                        }
                    }
                    // alEducation is read right after GetEducationalExperience runs. When it holds
                    // entries, PA0110 is rebuilt from them as begin--end, school, department and
                    // title separated by tabs, then the detail, with a blank line after each
                    // entry, replacing the raw text above.
                    GetEducationalExperience(getTxt, 0);
                    if (alEducation.Count > 0)
                    {
                        PA0110 = "";
                        foreach (TWork t in alEducation)
                        {
                            PA0110 = PA0110 + t.strBegin + "--" + t.strEnd + "\t" + t.strCompany + "\t" + t.strDept + "\t" + t.strTitle + "\r\n" + t.strDetail + "\r\n\r\n";
                        }

                    }

                }
                catch (Exception rr11)
                {
                }

                string str10001 = "";
                // Project text and self-evaluation are parsed only when blAnanlyProject is true.
                if (blAnanlyProject)
                {
                    try
                    {
                        if (i47 > 0)
                        {
                            int icol1 = 1000000;

                            foreach (FlagItem fi in al)
                            {
                                // The project section ends at the nearest later label other than
                                // the values listed here. Of these, 手机 and 公司： are labels in al,
                                // so a phone or company line inside the project text does not end
                                // it.
                                if (fi.Index > i47 && fi.Index < icol1 && fi.Value != "手机" && fi.Value != "公司：" && fi.Value != "项目职务：" && fi.Value != "所在公司：" && fi.Value != "项目简介：" && fi.Value != "项目职责：" && fi.Value != "项目业绩：" && fi.Value != "职务：")
                                {
                                    icol1 = fi.Index;
                                    string strValues = fi.Value;
                                }

                            }
                            if (icol1 - i47 - strProjectExperience.Length < getTxt.Length)
                            {
                                // The text starts 4 characters past i47, skipping the heading and
                                // keeping a year, ends at the boundary, and loses any 项目经历
                                // heading. GetProjectExperienceForHighpin receives this text and
                                // the raw HTML before the line-break formatting below is applied.
                                str10001 = getTxt.Substring(i47 + strProjectExperience.Length - 4, icol1 - i47 - strProjectExperience.Length + 4).Replace("项目经历", "");
                                if (str10001.Trim() != "")
                                {
                                    if (blAnanlyProject)
                                    {
                                        //寻找项目经历
                                        GetProjectExperienceForHighpin(str10001, sourceHtml);
                                    }
                                }

                                // The formatted copy goes to PPX1: sub-labels start new lines,
                                // 工作任务： ends one, and lines break after 。 and full-width
                                // semicolons before FormatCompanyDetail runs.
                                str10001 = str10001.Replace("项目职位：", "\r\n项目职位：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：");
                                str10001 = str10001.Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                                PPX1 = str10001;
                                PPX1 = FormatCompanyDetail(PPX1);

                            }
                        }
                        // Self-evaluation runs from the end of 自我评价 to the next label, or to the
                        // end of the text when no label follows, and is capped at 800 characters
                        // before FormatCompanyDetail. Example: the label at 500 and the next label
                        // at 1600 give 1096 characters, cut to 800.
                        if (i42 > 0)
                        {
                            string strPAdvantage = "";

                            int icol1 = 1000000;

                            foreach (FlagItem fi in al)
                            {
                                if (fi.Index > i42 && fi.Index < icol1)
                                {
                                    icol1 = fi.Index;
                                    string strValues = fi.Value;
                                }

                            }
                            if (icol1 - i42 - strZiWoPingJia.Length < getTxt.Length && icol1 - i42 - strZiWoPingJia.Length > 0)
                            {
                                strPAdvantage = getTxt.Substring(i42 + strZiWoPingJia.Length, icol1 - i42 - strZiWoPingJia.Length);
                                if (strPAdvantage.Length > 800)
                                {
                                    strPAdvantage = strPAdvantage.Substring(0, 800);
                                }
                                PAdvantage = FormatCompanyDetail(strPAdvantage);
                            }
                            else if (icol1 == 1000000 && getTxt.Length - i42 - strZiWoPingJia.Length > 0)
                            {
                                strPAdvantage = getTxt.Substring(i42 + strZiWoPingJia.Length, getTxt.Length - i42 - strZiWoPingJia.Length);
                                if (strPAdvantage.Length > 800)
                                {
                                    strPAdvantage = strPAdvantage.Substring(0, 800);
                                }
                                PAdvantage = FormatCompanyDetail(strPAdvantage);
                            }
                        }

                    }
                    catch (Exception ee2)
                    {
                    }

                }

                string strPA0105 = "男";
                string strPA0106 = "女";


                // The sex is decided by whichever of 男 and 女 occurs first anywhere in the text,
                // ignoring position 0; without either, 先生 or 小姐 decides. Example: 男 at 30 and 女 at
                // 200 give 男; only 女 at 15 gives 女.
                int ipos1 = getInfo.GetMatchIndex(strPA0105, getTxt);
                int ipos2 = getInfo.GetMatchIndex(strPA0106, getTxt);

                string strPA0105val = "";

                if (ipos1 > 0 && (ipos2 <= 0 || ipos1 < ipos2))
                {
                    strPA0105val = strPA0105;
                    i3 = ipos1 - strSex.Length;
                }
                else if (ipos2 > 0)
                {
                    strPA0105val = strPA0106;
                    i3 = ipos2 - strSex.Length;
                }
                else if (getInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    strPA0105val = "男";
                }
                else if (getInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strPA0105val = "女";
                }

                string str20 = "";
                string TempBirType = "";
                // Name: a chain of sources is tried, each only while str20 is still blank. The
                // result goes through FormatName, ends up in Pusernamejob, and its converted form
                // goes to PPYDM.
                if (blAnanlyProject)
                {
                    if (i2 >= 0)
                    {
                        int icol1 = 1000000;
                        string strPPX32 = "";
                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i2 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                strPPX32 = fi.Value;
                            }

                        }
                        if (icol1 - i2 - strPA0101.Length < getTxt.Length)
                        {
                            str20 = getTxt.Substring(i2 + strPA0101.Length, icol1 - i2 - strPA0101.Length).Replace("：", "").Replace(":", "");
                        }
                        if (str20.Length > 3 && strPPX32 != "性别")
                        {
                            str20 = str20.Substring(0, 3);
                        }

                        else if (strPPX32 == "性别" && str20.Length > 30)
                        {
                            rg = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                            ma = rg.Match(getTxt);
                            gc = ma.Groups;
                            str20 = gc[0].Value;
                            if (str20.Trim() != "")
                            {
                                str20 = str20.Substring(0, str20.IndexOf("性别")).Replace("姓名", "").Replace("：", "");

                            }
                        }
                    }
                    else if (a102 >= 0 && i5 > 0 && i5 > a102 + 6)
                    {
                        str20 = getTxt.Substring(a102 + 6, i5 - 6 - a102);
                        if (str20.Length > 20)
                        {
                            str20 = str20.Substring(0, 3);
                        }
                    }
                    else
                    {
                        string Temp20 = "";
                        // Otherwise the name is sought in the HTML: an h1 or h2 followed by a
                        // span, in either letter case.
                        rg = new Regex(@"<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                        ma = rg.Match(sourceHtml);
                        gc = ma.Groups;
                        Temp20 = gc[0].Value;
                        if (Temp20.Trim() == "")
                        {
                            // Next, a user-name-mess block whose h6 holds 2 or 3 Chinese
                            // characters, then an h1 with a style attribute.
                            rg = new Regex(@"<div class=""user-name-mess""><h6>[\u4e00-\u9fa5]{2,3}</h6>");
                            ma = rg.Match(sourceHtml);
                            gc = ma.Groups;
                            Temp20 = gc[0].Value;
                            if (Temp20.Trim() == "")
                            {
                                rg = new Regex(@"<H1 style=.*|<h1 style=.*");
                                ma = rg.Match(sourceHtml);
                                gc = ma.Groups;
                                Temp20 = gc[0].Value;
                            }
                        }
                        // The snippet is passed through parsehtml, carriage returns are removed,
                        // and a leftover <SPAN is dropped after upper-casing, which changes Latin
                        // letters only; a result over 20 characters is discarded as not a name.
                        Temp20 = clearHtml.parsehtml(Temp20);
                        Temp20 = Regex.Replace(Temp20, @"\r", "");
                        Temp20 = Temp20.ToUpper().Replace("<SPAN", "");
                        if (Temp20.Trim().Length > 20)
                        {
                            Temp20 = "";
                        }
                        // Text patterns come next: a 2- or 3-character name followed by
                        // (sex,age岁), the same with an extra parenthesised part between, or a
                        // full-width (sex age岁); the name is what precedes the first opening
                        // parenthesis.
                        if (Temp20.Trim() == "")
                        {
                            rg = new Regex(@"[\u4e00-\u9fa5]{2,3}\([男女]{1},[0-9]{2}岁\)");
                            ma = rg.Match(getTxt);
                            gc = ma.Groups;
                            Temp20 = gc[0].Value;
                            if (Temp20.Trim() != "")
                            {
                                Temp20 = Temp20.Substring(0, Temp20.IndexOf("("));
                            }
                            else
                            {
                                rg = new Regex(@"[\u4e00-\u9fa5]{2,3}\(.*\)\([男女]{1},[0-9]{2}岁\)");
                                ma = rg.Match(getTxt);
                                gc = ma.Groups;
                                Temp20 = gc[0].Value;
                                if (Temp20.Trim() != "")
                                {
                                    Temp20 = Temp20.Substring(0, Temp20.IndexOf("("));
                                }
                                else
                                {
                                    rg = new Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                    ma = rg.Match(getTxt);
                                    gc = ma.Groups;
                                    Temp20 = gc[0].Value;
                                    if (Temp20.Trim() != "")
                                    {
                                        Temp20 = Temp20.Substring(0, Temp20.IndexOf("（"));
                                    }
                                }
                            }
                            // When none of the three birth-date labels exists, an age from 10 to
                            // 99 written as NN岁 gives a birth year as the current year minus that
                            // age, so 28岁 gives the current year minus 28. The age-label step
                            // further down can still replace this value.
                            if (i29 < 0 && i33 < 0 && i34 < 0)
                            {
                                rg = new Regex(@"[1-9]{1}[0-9]{1}岁");
                                ma = rg.Match(getTxt);
                                gc = ma.Groups;
                                TempBirType = gc[0].Value;
                                if (TempBirType.Length == 3)
                                {
                                    TempBirType = TempBirType.Replace("岁", "");
                                    if (GetBaseInfo.IsNum(TempBirType))
                                    {
                                        TempBirType = Convert.ToString(DateTime.Now.Year - int.Parse(TempBirType));
                                    }
                                }
                            }

                        }
                        str20 = Temp20;

                    }
                    // Further fallbacks in order: a name right before 简历编号：, then a name between
                    // 姓名： and a pipe.
                    if (str20.Trim() == "")
                    {
                        rg = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        str20 = gc[0].Value;
                        if (str20.Trim() != "")
                        {
                            str20 = str20.Replace("简历编号：", "");
                        }
                    }
                    if (str20.Trim() == "")
                    {
                        rg = new Regex(@"姓名：[\u4e00-\u9fa5]{2,3}\|");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        str20 = gc[0].Value;
                        if (str20.Trim() != "")
                        {
                            str20 = str20.Replace("姓名：", "").Replace("|", "");
                        }
                    }
                    if (str20.Trim() == "")
                    {
                        // The 3 characters before 简历编号 are taken, with any p removed. Example:
                        // 简历编号 at 40 gives the characters at 37 to 39; an index below 3 is skipped
                        // so the start never goes negative.
                        int x20 = getTxt.IndexOf("简历编号");
                        if (x20 >= 3)
                        {
                            str20 = getTxt.Substring(x20 - 3, 3);
                            str20 = str20.Replace("p", "");
                        }
                    }
                    if (str20.Trim() == "")
                    {
                        // These patterns match Chinese characters before 工作经验|sex|, and only the
                        // first 3 characters are kept as the name.
                        rg = new Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        string Temp299 = gc[0].Value;
                        if (Temp299.Trim() != "" && Temp299.Length > 5)
                        {
                            str20 = Temp299.Substring(0, 3);

                        }
                        else
                        {
                            rg = new Regex(@"[\u4e00-\u9fa5,：]{9,10}工作经验\|[男,女]+\|");
                            ma = rg.Match(getTxt);
                            gc = ma.Groups;
                            Temp299 = gc[0].Value;
                            if (Temp299.Trim() != "" && Temp299.Length > 5)
                            {
                                str20 = Temp299.Substring(0, 3);

                            }
                            else
                            {
                                // The patterns with a year count remove the digits 1 to 9 from the
                                // 3 characters kept, so a 2-character name followed directly by a
                                // digit keeps only the name. Example: a 2-character name plus
                                // 3-5年工作经验|女| yields the name and 3, and the 3 is removed.
                                rg = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|[男,女]+\|");
                                ma = rg.Match(getTxt);
                                gc = ma.Groups;
                                Temp299 = gc[0].Value;
                                if (Temp299.Trim() != "" && Temp299.Length > 5)
                                {
                                    str20 = Temp299.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    rg = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|[男,女]+\|");
                                    ma = rg.Match(getTxt);
                                    gc = ma.Groups;
                                    Temp299 = gc[0].Value;
                                    if (Temp299.Trim() != "" && Temp299.Length > 5)
                                    {
                                        str20 = Temp299.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                    }
                                    else
                                    {
                                        rg = new Regex(@"[\u4e00-\u9fa5]{2,3}应届毕业生\|[男,女]+\|");
                                        ma = rg.Match(getTxt);
                                        gc = ma.Groups;
                                        Temp299 = gc[0].Value;
                                        if (Temp299.Trim() != "" && Temp299.Length > 5)
                                        {
                                            str20 = Temp299.Substring(0, 3);
                                        }
                                    }
                                }
                            }
                        }

                    }
                    if (str20.Trim() == "")
                    {
                        // getName receives both the HTML and the text as a further source.
                        str20 = getInfo.getName(sourceHtml, getTxt);
                    }
                    if (str20.Trim() == "")
                    {
                        rg = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        str20 = gc[0].Value;
                        if (str20.Trim() != "")
                        {
                            str20 = str20.Substring(0, str20.IndexOf("简历编号："));
                        }
                        else
                        {
                            // A name right before 性别： and a sex is the next fallback; the name is
                            // the text before 性别：.
                            rg = new Regex(@"[\u4e00-\u9fa5]{2,3}性别：[男女]{1}");
                            ma = rg.Match(getTxt);
                            gc = ma.Groups;
                            str20 = gc[0].Value;
                            if (str20.Trim() != "")
                            {
                                str20 = str20.Substring(0, str20.IndexOf("性别："));
                            }
                        }
                    }
                    if (str20.Trim() == "")
                    {
                        // A digit, a name and |sex| also give the name once the leading digit and
                        // the |男| or |女| suffix are removed.
                        rg = new Regex(@"[0-9]{1}[\u4e00-\u9fa5]{2,3}\|[男女]{1}\|");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        str20 = gc[0].Value;
                        if (str20.Trim() != "")
                        {
                            str20 = str20.Substring(1, str20.Length - 1).Replace("|男|", "").Replace("|女|", "");
                        }
                    }
                    str20 = str20.Replace("|", "");
                    if (str20.Trim() == "")
                    {
                        // The last pattern is name, sex, |year年month月| and |NN岁|; everything after
                        // the name is removed.
                        rg = new Regex(@"[\u4e00-\u9fa5]{2,3}[男女]{1}\|[0-9]{4}年[0-9]{1,2}月\|[0-9]{2}岁");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        str20 = gc[0].Value;
                        if (str20.Trim() != "")
                        {
                            str20 = Regex.Replace(str20, @"[男女]{1}\|[0-9]{4}年[0-9]{1,2}月\|[0-9]{2}岁", "");
                        }

                    }
                    // FormatName runs only on a non-blank name; GetNameIndex is the final fallback
                    // and fills str20 through ref.
                    if (str20.Trim() != "")
                    {
                        str20 = FormatName(str20.Trim());
                    }
                    if (str20.Trim() == "")
                    {
                        GetNameIndex(getTxt, ref str20, "");
                    }



                    // PPYDM receives GetBaseInfo.Convert applied to the name; it is left untouched
                    // when no name was found.
                    if (str20.Trim() != "")
                    {
                        string strPA0187a = GetBaseInfo.Convert(str20, false);
                        PPYDM = strPA0187a;
                    }
                }
                string strIA1728 = "";
                string zhiQu = "";

                if (blAnanlyProject)
                {
                    // Residence starts from a marital status, a pipe, 2 to 5 characters and 手机：;
                    // the status, 手机： and five province names are removed from the match.
                    rg = new Regex(@"[已未]{1}婚\|[\u4e00-\u9fa5]{2,5}手机：");
                    ma = rg.Match(getTxt);
                    gc = ma.Groups;
                    zhiQu = gc[0].Value;
                    if (zhiQu.Trim() != "")
                    {
                        zhiQu = zhiQu.Replace("已婚|", "").Replace("未婚|", "").Replace("手机：", "").Replace("广东", "").Replace("江苏", "").Replace("浙江", "").Replace("山东", "").Replace("福建", "");
                    }
                    // The first of 居住地, 家庭地址 and 现住址 found then gives the value up to the next
                    // label, replacing the match above. 地址 is skipped as a boundary so that entry
                    // does not end the value; its first match can also fall inside a label such as
                    // 家庭地址.
                    if (i4 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i4 && fi.Index < icol1 && fi.Value != "地址")
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (icol1 - i4 - strPA0111.Length < getTxt.Length && icol1 - i4 - strPA0111.Length > 0)
                        {
                            zhiQu = getTxt.Substring(i4 + strPA0111.Length, icol1 - i4 - strPA0111.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                    else if (aa76 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > aa76 && fi.Index < icol1 && fi.Value != "地址")
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (icol1 - aa76 - strPPX2.Length < getTxt.Length)
                        {
                            zhiQu = getTxt.Substring(aa76 + strPPX2.Length, icol1 - aa76 - strPPX2.Length).Replace("：", "").Replace(":", "");

                        }
                    }

                    else if (i30 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i30 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (icol1 - i30 - strZhuZhi.Length < getTxt.Length)
                        {
                            zhiQu = getTxt.Substring(i30 + strZhuZhi.Length, icol1 - i30 - strZhuZhi.Length).Replace("：", "").Replace(":", "");

                        }
                    }

                    //现居住于
                    if (zhiQu.Trim() == "")
                    {
                        // Without any value, the 2 characters after 现居住于 are used.
                        string tempZhuZhi = "现居住于";
                        int ipos1111 = getInfo.GetMatchIndex(tempZhuZhi, getTxt);
                        if (ipos1111 > 0)
                        {
                            zhiQu = getTxt.Substring(ipos1111 + tempZhuZhi.Length, 2).Trim();
                        }
                    }



                    // A value that is blank or longer than 20 characters is replaced by GetA0112.
                    if (zhiQu.Trim() == "" || zhiQu.Length > 20)
                    {
                        zhiQu = getInfo.GetA0112(getTxt);

                    }

                    // A value longer than 2 characters loses hyphens and the listed province
                    // names, with or without 省, and is then cut to its first 2 characters.
                    // Example: 浙江省杭州市 becomes 杭州市 and then 杭州.
                    if (zhiQu.Length > 2)
                    {
                        //所在地：广东-东莞  ChinaHr
                        zhiQu = zhiQu.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                        if (zhiQu.Length > 2)
                        {
                            zhiQu = zhiQu.Substring(0, 2);
                        }

                    }


                }
                if (blAnanlyProject)
                {
                    // Birth date: the first found of 出生日期, 出生年月 and 出身年月 gives the text after the
                    // label. When the next label is more than 12 characters away, only 10
                    // characters are taken; otherwise the value runs to that label. Example: the
                    // label at 40 and the next label at 70 give a gap of 26, so the 10 characters
                    // from 44 are taken. With no later label, nothing is read.
                    if (i29 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i29 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i29 - strBirthDay.Length)
                        {
                            if (icol1 - i29 - strBirthDay.Length > 12)
                            {
                                TempBirType = getTxt.Substring(i29 + strBirthDay.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                TempBirType = getTxt.Substring(i29 + strBirthDay.Length, icol1 - i29 - strBirthDay.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (i33 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i33 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i33 - strTempBirthDay.Length)
                        {
                            if (icol1 - i33 - strTempBirthDay.Length > 12)
                            {
                                TempBirType = getTxt.Substring(i33 + strTempBirthDay.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                TempBirType = getTxt.Substring(i33 + strTempBirthDay.Length, icol1 - i33 - strTempBirthDay.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (i34 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i34 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i34 - strOldWork.Length)
                        {
                            if (icol1 - i34 - strOldWork.Length > 12)
                            {
                                TempBirType = getTxt.Substring(i34 + strOldWork.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                TempBirType = getTxt.Substring(i34 + strOldWork.Length, icol1 - i34 - strOldWork.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (i18 > 0)
                    {
                        // With only an age label, 年龄, an optional colon and two digits give those
                        // two digits; otherwise the text up to the next label is used.
                        rg = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        TempBirType = gc[0].Value;
                        if (TempBirType.Trim() != "")
                        {
                            TempBirType = TempBirType.Substring(TempBirType.Length - 2, 2);
                        }
                        else
                        {
                            int icol1 = 1000000;

                            foreach (FlagItem fi in al)
                            {
                                if (fi.Index > i18 && fi.Index < icol1)
                                {
                                    icol1 = fi.Index;
                                    string strValues = fi.Value;
                                }

                            }
                            if (getTxt.Length > icol1 - i18 - strAge.Length)
                            {
                                TempBirType = getTxt.Substring(i18 + strAge.Length, icol1 - i18 - strAge.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    // getBirthForZhiLian is the fallback. A bare two-digit number is taken as an
                    // age and turned into a birth year, the current year minus that number.
                    if (TempBirType.Trim() == "")
                    {
                        TempBirType = getInfo.getBirthForZhiLian(getTxt).ToString();
                    }
                    TempBirType = TempBirType.Trim();
                    if (TempBirType.Length == 2 && GetBaseInfo.IsNum(TempBirType))
                    {
                        TempBirType = Convert.ToString(DateTime.Now.Year - int.Parse(TempBirType));
                    }

                    if (TempBirType.Trim() == "")
                    {
                        //1970年7月18日│汉│已婚
                        rg = new Regex(@"岁\|1[0-9]{3}年[0-9]{1,2}月\|");
                        // A match here also carries 岁 and the pipes; removing them leaves the year
                        // and month.
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        TempBirType = gc[0].Value;
                        if (TempBirType.Trim() != "")
                        {
                            TempBirType = TempBirType.Replace("|", "").Replace("岁", "");
                        }
                    }

                }
                string strPA0107Msg = "";
                // The marital status checks 未婚 before 已婚, so a text containing both reports 未婚
                // wherever each occurs; a match at position 0 is ignored.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strPA0107Msg = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strPA0107Msg = "已婚";
                }
                string strPA0109x = "";
                if (blAnanlyProject)
                {
                    // The getEmail result is lowercased, and everything up to the end of the first
                    // 电子邮件, email or e-mail inside it is removed, stepping 4, 5 or 6 characters
                    // past the label's start.
                    strPA0109x = getInfo.getEmail(getTxt).ToString();
                    if (strPA0109x != "")
                    {
                        strPA0109x = strPA0109x.ToLower();
                        if (strPA0109x.IndexOf("电子邮件") >= 0)
                        {
                            int ja1 = strPA0109x.IndexOf("电子邮件");
                            strPA0109x = strPA0109x.Substring(ja1 + 4, strPA0109x.Length - ja1 - 4);

                        }
                        else if (strPA0109x.IndexOf("email") >= 0)
                        {
                            int ja2 = strPA0109x.IndexOf("email");
                            strPA0109x = strPA0109x.Substring(ja2 + 5, strPA0109x.Length - ja2 - 5);
                        }
                        else if (strPA0109x.IndexOf("e-mail") >= 0)
                        {
                            int ja2 = strPA0109x.IndexOf("e-mail");
                            strPA0109x = strPA0109x.Substring(ja2 + 6, strPA0109x.Length - ja2 - 6);
                        }


                    }
                    // A result longer than 80 characters is retried with getEmailFor51job and
                    // blanked if that one is also over 80.
                    if (strPA0109x.Length > 80)
                    {
                        strPA0109x = getInfo.getEmailFor51job(getTxt);
                        if (strPA0109x.Length > 80)
                        {
                            strPA0109x = "";
                        }
                    }
                }
                string strpA0200 = "";
                if (blAnanlyProject)
                {
                    // Experience length: GetnianxianJob first; otherwise the first fixed phrase
                    // found in the text at a position above 0 is used. Order matters: phrases with
                    // 以上 or 半 come before the bare year counts, so 一年半 is not reported as 一年.
                    strpA0200 = GetnianxianJob(getTxt);
                    if (strpA0200 == "")
                    {
                        // 一年工业经验 二到三年 三到五年 五到十年 五年以上 十年以上 
                        string strTemp2001 = "在读学生";
                        string strTemp2002 = "应届毕业生";
                        string strTemp2003 = "一年以上";
                        string strTemp2004 = "二年以上";
                        string strTemp2005 = "三年以上";
                        string strTemp2006 = "五年以上";
                        string strTemp2007 = "八年以上";
                        string strTemp2008 = "十年以上";
                        string strTemp2009 = "一年半";
                        string strTemp2010 = "一年";
                        string strTemp2011 = "二年半";
                        string strTemp2012 = "二年";
                        string strTemp2013 = "三年半";
                        string strTemp2014 = "三年";
                        string strTemp2015 = "四年半";
                        string strTemp2016 = "四年";
                        string strTemp2017 = "五年半";
                        string strTemp2018 = "五年";
                        string strTemp2019 = "半年";
                        string strTemp2020 = "1年工作经验";
                        string strTemp2021 = "2年工作经验";
                        string strTemp2022 = "3年工作经验";
                        string strTemp2023 = "4年工作经验";
                        string strTemp2024 = "5年工作经验";
                        string strTemp2025 = "6年工作经验";
                        string strTemp2026 = "7年工作经验";
                        string strTemp2027 = "8年工作经验";
                        string strTemp2028 = "9年工作经验";
                        string strTemp2029 = "10年工作经验";
                        string[] strl22 = { strTemp2001, strTemp2002, strTemp2003, strTemp2004, strTemp2005, strTemp2006, strTemp2007, strTemp2008, strTemp2009, strTemp2010, strTemp2011, strTemp2012, strTemp2013, strTemp2014, strTemp2015, strTemp2016, strTemp2017, strTemp2018, strTemp2019, strTemp2020, strTemp2021, strTemp2022, strTemp2023, strTemp2024, strTemp2025, strTemp2026, strTemp2027, strTemp2028, strTemp2029 };
                        for (int i = 0; i < strl22.Length; i++)
                        {
                            if (getInfo.GetMatchIndex(strl22[i].ToString(), getTxt) > 0)
                            {
                                strpA0200 = strl22[i].Trim().ToString();
                                break;
                            }
                        }

                    }
                    // If both fail, the value comes from 工作年限 up to the next label, or from the
                    // work heading (skipping its 8 characters and the 所属行业 boundary) when 自我评价
                    // lies after it. Anything over 15 characters is discarded.
                    if (strpA0200.Trim() == "")
                    {
                        strpA0200 = "";
                        if (i5 > 0)
                        {
                            int icol1 = 1000000;

                            foreach (FlagItem fi in al)
                            {
                                if (fi.Index > i5 && fi.Index < icol1)
                                {
                                    icol1 = fi.Index;
                                    string strValues = fi.Value;
                                }

                            }
                            if (getTxt.Length > icol1 - i5 - strPA0108.Length)
                            {
                                strpA0200 = getTxt.Substring(i5 + strPA0108.Length, icol1 - i5 - strPA0108.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else if (i35 > 0 && i42 > i35)
                        {
                            int icol1 = 1000000;

                            foreach (FlagItem fi in al)
                            {
                                if (fi.Value != "所属行业" && fi.Index > i35 && fi.Index < icol1)
                                {
                                    icol1 = fi.Index;
                                    string strValues = fi.Value;
                                }

                            }
                            if (getTxt.Length > icol1 - i35 - strProjectExp.Length)
                            {
                                strpA0200 = getTxt.Substring(i35 + strProjectExp.Length, icol1 - i35 - strProjectExp.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        if (strpA0200.Length > 15)
                        {
                            strpA0200 = "";
                        }
                    }
                }
                // Both start as two apostrophes. They become empty only when project analysis runs
                // and 目前年薪 is missing; with analysis off they keep the apostrophes, which the
                // later tests for "" treat as a value, and they reach PnianxinJob and PbizhongJob
                // that way.
                string strOFers5 = "''";
                string strOFers6 = "''";


                if (blAnanlyProject)
                {
                    if (i7 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i7 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i7 - strIA2060.Length)
                        {
                            // The current annual salary runs from the end of 目前年薪 to the next
                            // label.
                            strOFers5 = getTxt.Substring(i7 + strIA2060.Length, icol1 - i7 - strIA2060.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        strOFers5 = "";
                        strOFers6 = "";
                    }
                }

                string str23 = "";
                string str24 = "";
                string str25 = "";
                if (blAnanlyProject)
                {
                    try
                    {

                        // Mobile: 手机： followed by an 11-digit number starting with 1 is taken
                        // first, then GetphoneZhaoPin1, then Getphone51job on the text.
                        rg = new Regex(@"手机：1[0-9]{10}");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        str23 = gc[0].Value;
                        if (str23.Trim() != "")
                        {
                            str23 = str23.Replace("手机：", "");
                        }

                        //中华英才网根据起始定位
                        if (str23.Trim() == "")
                        {
                            str23 = GetphoneZhaoPin1(getTxt);

                            if (str23.Trim() == "")
                            {

                                if (i2 > 0)
                                {
                                    str23 = Getphone51job(getTxt.Substring(i2, getTxt.Length - i2));
                                }
                                if (str23.Trim() == "")
                                {
                                    str23 = Getphone51job(getTxt);
                                }
                            }
                        }

                        // A number that appears right after 仅限使用 is cleared.
                        if (str23.Trim() != "" && getTxt.IndexOf("仅限使用" + str23.Trim()) > 0)
                        {
                            str23 = "";
                        }
                    }
                    catch (Exception e56)
                    {
                    }

                }
                if (blAnanlyProject)
                {
                    // Home phone: 家庭电话 up to the next label. 电话 is skipped as a boundary because
                    // it is the tail of 家庭电话 itself; its first match can sit two characters after
                    // i9, which would leave nothing to read.
                    if (i9 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i9 && fi.Index < icol1 && fi.Value != "电话")
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i9 - strPPX11.Length && icol1 - i9 - strPPX11.Length > 0)
                        {
                            str24 = getTxt.Substring(i9 + strPPX11.Length, icol1 - i9 - strPPX11.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    if (i11 > 0)
                    {
                        // Up to 16 characters after the label are taken, fewer when the text ends
                        // sooner.
                        str25 = getTxt.Substring(i11 + strPA0109.Length, Math.Min(16, getTxt.Length - i11 - strPA0109.Length)).Trim().Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        str25 = "";
                    }
                    // The mobile keeps only Latin-1 characters other than ASCII letters; every
                    // other character is removed. Example: a number followed by （手机） keeps only
                    // the number.
                    str23 = Regex.Replace(str23, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                }
                string str26 = "";
                if (blAnanlyProject)
                {
                    // Household registration: the first found of 户口所在地, 户口, 原籍, 籍贯, 出生地 and 户籍所在地
                    // gives the text up to the next label. With 户口所在地 the 户口 entry is skipped as a
                    // boundary, since that label begins with it.
                    if (iS61 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > iS61 && fi.Index < icol1 && fi.Value != "户口")
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - iS61 - struserhukou51jobTemp1.Length && icol1 - iS61 - struserhukou51jobTemp1.Length > 0)
                        {
                            str26 = getTxt.Substring(iS61 + struserhukou51jobTemp1.Length, icol1 - iS61 - struserhukou51jobTemp1.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (i6 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i6 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i6 - strPA0172.Length)
                        {
                            str26 = getTxt.Substring(i6 + strPA0172.Length, icol1 - i6 - strPA0172.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i38 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i38 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i38 - strPlace.Length)
                        {
                            str26 = getTxt.Substring(i38 + strPlace.Length, icol1 - i38 - strPlace.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iS51 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > iS51 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - iS51 - strBase51jobTemp1.Length)
                        {
                            // When 籍贯 is more than 20 characters from the next label, only the 3
                            // characters after it are taken.
                            if (icol1 - iS51 - strBase51jobTemp1.Length > 20)
                            {
                                str26 = getTxt.Substring(iS51 + strBase51jobTemp1.Length, 3).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                str26 = getTxt.Substring(iS51 + strBase51jobTemp1.Length, icol1 - iS51 - strBase51jobTemp1.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (iS59 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > iS59 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - iS59 - strbirType.Length)
                        {
                            str26 = getTxt.Substring(iS59 + strbirType.Length, icol1 - iS59 - strbirType.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (aa93 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > aa93 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - aa93 - strZhaoPinHukouAdd.Length && icol1 - aa93 - strZhaoPinHukouAdd.Length > 0)
                        {
                            str26 = getTxt.Substring(aa93 + strZhaoPinHukouAdd.Length, icol1 - aa93 - strZhaoPinHukouAdd.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // A value over 20 characters is cut to 2; an empty one falls back to the 2
                    // characters after 户口：.
                    if (str26.Length > 20)
                    {
                        str26 = str26.Substring(0, 2);
                    }
                    if (str26.Trim() == "")
                    {
                        string tempZhuZhi = "户口：";
                        int ipos1111 = getInfo.GetMatchIndex(tempZhuZhi, getTxt);
                        if (ipos1111 > 0)
                        {
                            str26 = getTxt.Substring(ipos1111 + tempZhuZhi.Length, 2).Trim();
                        }
                    }
                }
                string tempstr997 = "";
                string strPA0149 = "教育经历";
                if (blAnanlyProject)
                {
                    // Degree: getXueLi with 教育经历 first. When it returns 未填写 or nothing, the text
                    // after 学历 or 学历以及专业 up to the next label is used, only when shorter than 20
                    // characters; 专业技能 is skipped as a boundary for the latter.
                    tempstr997 = getInfo.getXueLi(getTxt, strPA0149);

                    if (tempstr997 == "未填写" || tempstr997 == "")
                    {

                        if (i163 > 0)
                        {
                            int icol1 = 1000000;

                            foreach (FlagItem fi in al)
                            {
                                if (fi.Index > i163 && fi.Index < icol1)
                                {
                                    icol1 = fi.Index;
                                    string strValues = fi.Value;
                                }

                            }
                            if (icol1 - i163 - strPA0111x.Length < getTxt.Length && icol1 - i163 - strPA0111x.Length < 20)
                            {
                                tempstr997 = getTxt.Substring(i163 + strPA0111x.Length, icol1 - i163 - strPA0111x.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else if (i36 > 0)
                        {
                            int icol1 = 1000000;

                            foreach (FlagItem fi in al)
                            {
                                if (fi.Index > i36 && fi.Index < icol1 && fi.Value != strSkillCards)
                                {
                                    icol1 = fi.Index;
                                    string strValues = fi.Value;
                                }

                            }
                            if (getTxt.Length > icol1 - i36 - strxueli.Length && icol1 - i36 - strxueli.Length < 20)
                            {
                                tempstr997 = getTxt.Substring(i36 + strxueli.Length, icol1 - i36 - strxueli.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    if (tempstr997.Trim() == "")
                    {
                        string strxl = "教育经历";
                        tempstr997 = getInfo.getXueLi(getTxt, strxl);
                    }
                }

                string strWorkExperienceOtherInfo = "";
                // 寻求职位 replaces 目标职能 when that label is missing; both are 4 characters, so the
                // offsets that use strqiwangzhiNeng.Length stay correct.
                if (iS55 < 0)
                {
                    iS55 = getInfo.GetMatchIndex("寻求职位", getTxt);
                }

                string strPA0212x = "";
                string strqiwangdidian11 = "";
                string strqiwangnianxin51job1 = "";
                string strqiwangzhiNengx = "";

                // Job intention: industry from 希望行业 or else 期望从事行业, location from 目标地点, salary
                // from 期望工资 or else 期望年薪 with 年薪 appended, and function from 目标职能 or else 目前从事岗位,
                // each up to the next label.
                if (iS52 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iS52 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (getTxt.Length > icol1 - iS52 - strqiwanghangye51job.Length && icol1 - iS52 - strqiwanghangye51job.Length > 0)
                    {
                        strPA0212x = getTxt.Substring(iS52 + strqiwanghangye51job.Length, icol1 - iS52 - strqiwanghangye51job.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (aa78 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa78 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (getTxt.Length > icol1 - aa78 - strPA0212.Length && icol1 - aa78 - strPA0212.Length > 0)
                    {
                        strPA0212x = getTxt.Substring(aa78 + strPA0212.Length, icol1 - aa78 - strPA0212.Length).Replace("：", "").Replace(":", "");

                    }
                }

                if (iS53 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iS53 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (getTxt.Length > icol1 - iS53 - strqiwangdidian1.Length && icol1 - iS53 - strqiwangdidian1.Length > 0)
                    {
                        strqiwangdidian11 = getTxt.Substring(iS53 + strqiwangdidian1.Length, icol1 - iS53 - strqiwangdidian1.Length).Replace("：", "").Replace(":", "");

                    }
                }
                if (iS54 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iS54 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (getTxt.Length > icol1 - iS54 - strqiwangyuexin1.Length && icol1 - iS54 - strqiwangyuexin1.Length > 0)
                    {
                        strqiwangnianxin51job1 = getTxt.Substring(iS54 + strqiwangyuexin1.Length, icol1 - iS54 - strqiwangyuexin1.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (aa75 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa75 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (getTxt.Length > icol1 - aa75 - strPP4.Length && icol1 - aa75 - strPP4.Length > 0)
                    {
                        strqiwangnianxin51job1 = getTxt.Substring(aa75 + strPP4.Length, icol1 - aa75 - strPP4.Length).Replace("：", "").Replace(":", "") + "年薪";

                    }
                }
                if (iS55 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iS55 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - iS55 - strqiwangzhiNeng.Length < getTxt.Length)
                    {

                        // A function value more than 100 characters from the next label is cut to
                        // 99 characters.
                        if (icol1 - iS55 - strqiwangzhiNeng.Length > 100)
                        {
                            strqiwangzhiNengx = getTxt.Substring(iS55 + strqiwangzhiNeng.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strqiwangzhiNengx = getTxt.Substring(iS55 + strqiwangzhiNeng.Length, icol1 - iS55 - strqiwangzhiNeng.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (aa92 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa92 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (getTxt.Length > icol1 - aa92 - strZhaoPinSourceAdd.Length)
                    {
                        strqiwangzhiNengx = getTxt.Substring(aa92 + strZhaoPinSourceAdd.Length, icol1 - aa92 - strZhaoPinSourceAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // When 希望行业 is missing, a 期望行业 value replaces whatever 期望从事行业 gave.
                if (iS52 < 0 && i23 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > i23 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (getTxt.Length > icol1 - i23 - strHangye.Length && icol1 - i23 - strHangye.Length > 0)
                    {
                        strPA0212x = getTxt.Substring(i23 + strHangye.Length, icol1 - i23 - strHangye.Length).Replace("：", "").Replace(":", "");

                    }
                }
                // Without 目标地点, the location comes from i32 (期望工作地点 or its 工作地点： fallback) or from
                // 期望工作地区.
                if (iS53 < 0)
                {
                    if (i32 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i32 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i32 - strWorkAddress.Length && icol1 - i32 - strWorkAddress.Length > 0)
                        {
                            strqiwangdidian11 = getTxt.Substring(i32 + strWorkAddress.Length, icol1 - i32 - strWorkAddress.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iS62 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > iS62 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (icol1 - iS62 - strBase51job2.Length < getTxt.Length && icol1 - iS62 - strBase51job2.Length > 0)
                        {
                            strqiwangdidian11 = getTxt.Substring(iS62 + strBase51job2.Length, icol1 - iS62 - strBase51job2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Without 期望工资, the salary comes from 期望薪资, 期望薪金 or 期望月薪, replacing a 期望年薪 value
                // found above.
                if (iS54 < 0)
                {
                    if (i22 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i22 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i22 - strQiWangGz.Length)
                        {
                            strqiwangnianxin51job1 = getTxt.Substring(i22 + strQiWangGz.Length, icol1 - i22 - strQiWangGz.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iS56 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > iS56 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - iS56 - strqiwangnianxin51job.Length)
                        {
                            strqiwangnianxin51job1 = getTxt.Substring(iS56 + strqiwangnianxin51job.Length, icol1 - iS56 - strqiwangnianxin51job.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (aa79 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > aa79 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - aa79 - strWorkNianxin51Job.Length)
                        {
                            strqiwangnianxin51job1 = getTxt.Substring(aa79 + strWorkNianxin51Job.Length, icol1 - aa79 - strWorkNianxin51Job.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Without a function label, the function comes from 期望职位 or from 期望从事职业.
                if (iS55 < 0)
                {
                    if (i21 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > i21 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - i21 - strQiWangWorkJob.Length && icol1 - i21 - strQiWangWorkJob.Length > 0)
                        {
                            strqiwangzhiNengx = getTxt.Substring(i21 + strQiWangWorkJob.Length, icol1 - i21 - strQiWangWorkJob.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iS69 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > iS69 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (getTxt.Length > icol1 - iS69 - strqiwangcarry51job.Length)
                        {
                            strqiwangzhiNengx = getTxt.Substring(iS69 + strqiwangcarry51job.Length, icol1 - iS69 - strqiwangcarry51job.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                string strTemp111Advantage1 = "";
                string strbase5msg = "";
                // Education text for PF1: 教育经历, the heading with a year (8 characters skipped
                // here, against 4 for PA0110), 教育培训 or 学习简历, each up to the next label.
                if (i44 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > i44 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - i44 - strEducationExp.Length < getTxt.Length)
                    {
                        strbase5msg = getTxt.Substring(i44 + strEducationExp.Length, icol1 - i44 - strEducationExp.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (i43 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > i43 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - i43 - strEducation.Length < getTxt.Length)
                    {
                        strbase5msg = getTxt.Substring(i43 + strEducation.Length, icol1 - i43 - strEducation.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (aa70 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa70 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - aa70 - strjiaoyuZD.Length < getTxt.Length && icol1 - aa70 - strjiaoyuZD.Length > 0)
                    {
                        strbase5msg = getTxt.Substring(aa70 + strjiaoyuZD.Length, icol1 - aa70 - strjiaoyuZD.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (aa90 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa90 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - aa90 - strZhaoPinStudyExperience.Length < getTxt.Length)
                    {
                        strbase5msg = getTxt.Substring(aa90 + strZhaoPinStudyExperience.Length, icol1 - aa90 - strZhaoPinStudyExperience.Length).Replace("：", "").Replace(":", "");

                    }
                }
                // Work text for PF2 and the start-year helper: from the heading with a year,
                // skipping the 所属行业 boundary, or from 工作简历.
                if (i35 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Value != "所属行业" && fi.Index > i35 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - i35 - strProjectExp.Length < getTxt.Length)
                    {
                        strTemp111Advantage1 = getTxt.Substring(i35 + strProjectExp.Length, icol1 - i35 - strProjectExp.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (aa88 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa88 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - aa88 - strZhaoPinWorkInfo.Length < getTxt.Length)
                    {
                        strTemp111Advantage1 = getTxt.Substring(aa88 + strZhaoPinWorkInfo.Length, icol1 - aa88 - strZhaoPinWorkInfo.Length).Replace("：", "").Replace(":", "");

                    }
                }

                if (i46 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > i46 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - i46 - strLanguage.Length < getTxt.Length)
                    {
                        getTxt.Substring(i46 + strLanguage.Length, icol1 - i46 - strLanguage.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (aa71 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa71 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - aa71 - strYY.Length < getTxt.Length)
                    {
                        getTxt.Substring(aa71 + strYY.Length, icol1 - aa71 - strYY.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (aa91 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa91 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - aa91 - strZhaoPinECanglish.Length < getTxt.Length)
                    {
                        getTxt.Substring(aa91 + strZhaoPinECanglish.Length, icol1 - aa91 - strZhaoPinECanglish.Length).Replace("：", "").Replace(":", "");

                    }
                }

                string strPA0206x = "";
                // Job title PA0206, kept when already set on entry; PA0206 must be non-null here
                // because it is trimmed. 职位类别 is read when 汇报对象 is also present, keeping what
                // follows the first hyphen: 销售-销售经理 gives 销售经理.
                if (a108 > 0 && a109 > 0 && PA0206.Trim()=="")
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > a108 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - a108 - strCare.Length < getTxt.Length)
                    {
                        PA0206 = getTxt.Substring(a108 + strCare.Length, icol1 - a108 - strCare.Length).Replace("：", "").Replace(":", "");
                        int ipos99 = PA0206.IndexOf("-");
                        if (ipos99 > 0)
                        {
                            PA0206 = PA0206.Substring(ipos99 + 1, PA0206.Length - ipos99 - 1);
                        }
                    }
                }
                // Get51jobA0206 and then GetZhaopinA0206 read the HTML and may fill PA0206 through
                // ref.
                if (PA0206.Trim() == "")
                {
                    Get51jobA0206(sourceHtml, ref strPA0206x, ref PA0206);
                }
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref strPA0206x, ref PA0206, "");
                }
                if (PA0206.Trim() == "")
                {
                    // Next, a pipe, 2 to 10 Chinese characters and a duration before 所属行业,
                    // searched with 、 removed; the title is the part before the full-width ( with
                    // the pipe dropped.
                    rg = new Regex(@"\|[\u4e00-\u9fa5]{2,10}（[0-9]{0,2}年[0-9]{1,2}个月）所属行业");
                    ma = rg.Match(getTxt.Replace("、", ""));
                    gc = ma.Groups;
                    PA0206 = gc[0].Value;
                    if (PA0206.Trim() != "")
                    {
                        int iposa1 = PA0206.IndexOf("（");
                        if (iposa1 > 0)
                        {
                            PA0206 = PA0206.Substring(0, iposa1).Replace("|", "");
                        }
                    }
                }
               
                // The last sources are 目前岗位：, 所任职位： or 职位：. Testing icol1 != 1000000 means a title
                // is read only when a later label bounds it, and 最高 is removed.
                if (PA0206 == "" && a105 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > a105 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if ((icol1 != 1000000) && (icol1 - a105 - strCurTitle.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(a105 + strCurTitle.Length, icol1 - a105 - strCurTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && aa96 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa96 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if ((icol1 != 1000000) && (icol1 - aa96 - str371Title.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(aa96 + str371Title.Length, icol1 - aa96 - str371Title.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && a104 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > a104 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if ((icol1 != 1000000) && (icol1 - a104 - strCetTitle.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(a104 + strCetTitle.Length, icol1 - a104 - strCetTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                // Titles over 150 characters are cut to 149.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                // GetWorkBeginEndDateFor51Job sets WorkBegin1 and WorkEnd1 through ref; the
                // fromFlag 4 and 2 steps at the end can overwrite them.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);


                if (strTemp111Advantage1.Trim() == "")
                {
                    // Without a work text, the span after 简历 is used. The 简历 label is added to al,
                    // so it also bounds every later span in this method, such as company,
                    // residence, salary and location.
                    string tempWork = "简历"; int ii22 = getInfo.GetMatchIndex(tempWork, getTxt); al.Add(new FlagItem(ii22, tempWork));
                    if (ii22 > 0)
                    {
                        int icol1 = 1000000;

                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > ii22 && fi.Index < icol1)
                            {
                                icol1 = fi.Index;
                                string strValues = fi.Value;
                            }

                        }
                        if (icol1 - ii22 - tempWork.Length < getTxt.Length)
                        {
                            strTemp111Advantage1 = getTxt.Substring(ii22 + tempWork.Length, icol1 - ii22 - tempWork.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                if (strTemp111Advantage1.Trim() != "")
                {
                    // GetBeginWorkYearForBZ is applied to the work text, and its result ends up in
                    // PjobXingzhi.
                    strWorkExperienceOtherInfo = getInfo.GetBeginWorkYearForBZ(strTemp111Advantage1);
                }

                // Single quotes are doubled in PF1, PF2 and the mobile, the form a quote takes
                // inside an SQL string literal.
                PF1 = strbase5msg.Replace("'", "''");
                PF2 = strTemp111Advantage1.Replace("'", "''");
                PF3 = getInfo.GetF2(getTxt);

                Pusernamejob = str20;
                PjobuseSex = strPA0105val;
                // A birth value over 15 characters is cut to its first 12.
                if (TempBirType.Length > 15)
                {
                    TempBirType = TempBirType.Substring(0, 12);
                }
                PbirthDay = TempBirType;

                // A still blank residence falls back to GetA0112ChinaHr, then GetA0112.
                if (zhiQu.Trim() == "")
                {
                        zhiQu= getInfo.GetA0112ChinaHr(getTxt);
                }
                if (zhiQu.Trim() == "")
                {
                    zhiQu = getInfo.GetA0112(getTxt);
                }
                PjuzhuAdd = zhiQu;

                // Current company PF4: 公司名称： or 公司： up to a later label, else GetF4 and then
                // GetF4ForChinaHR.
                if (aa95 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa95 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 != 1000000)
                    {
                        PF4 = getTxt.Substring(aa95 + str371Comp.Length, icol1 - aa95 - str371Comp.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (a107 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > a107 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 != 1000000)
                    {
                        PF4 = getTxt.Substring(a107 + strCompName.Length, icol1 - a107 - strCompName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (PF4 == "")
                {
                    GetBaseInfo clearRedic = new GetBaseInfo();
                    PF4 = clearRedic.GetF4(getTxt);
                    if (PF4.Trim() == "")
                    {
                        PF4 = clearRedic.GetF4ForChinaHR(getTxt);
                    }
                }
                // The Trim test guarantees at least one character, so Substring(0, 1) is in range;
                // a leading 月 is removed.
                if (PF4.Trim() != "" && PF4.Substring(0, 1) == "月")
                {
                    PF4 = PF4.Substring(1, PF4.Length - 1);
                }

                // If residence is still blank, 所在地： gives it. A value over 5 characters is cut to
                // 4, while one of exactly 5 is kept.
                if (PjuzhuAdd.Trim() == "" && a100 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > a100 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - a100 - str371BirAdd.Length < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(a100 + str371BirAdd.Length, icol1 - a100 - str371BirAdd.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // A salary over 20 characters is cut to 19.
                if (strOFers5.Length > 20)
                {
                    strOFers5 = strOFers5.Substring(0, 19);
                }
                if (strOFers5 == "")
                {
                    try
                    {
                        // With no salary, a monthly range |low-high元/月 gives the low end, and
                        // PannualSalary is low × 12 / 10000 in integer arithmetic. Example:
                        // |8000-12000元/月 gives 8000, and 96000 / 10000 = 9. The low end itself
                        // then stays in strOFers5, so GetNianXinW is skipped.
                        rg = new Regex(@"\|[0-9]{3,6}\-[0-9]{3,7}元\/月");
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        strOFers5 = gc[0].Value;
                        if (strOFers5 != "")
                        {
                            strOFers5 = System.Text.RegularExpressions.Regex.Replace(strOFers5, @"\-[0-9]{3,7}元\/月", "").Replace("|", "");
                            PannualSalary = Convert.ToString(int.Parse(strOFers5) * 12 / 10000);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                //年薪
                if (strOFers5 == "")
                {
                    // GetNianXinW is the last generic source; afterwards 目前薪金： or 目前薪资： fill a
                    // still blank value.
                    strOFers5 = getInfo.GetNianXinW(getTxt);
                }
                PnianxinJob = strOFers5;
                if (PnianxinJob.Trim() == "" && aa97 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > aa97 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - aa97 - str371NianXin.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(aa97 + str371NianXin.Length, icol1 - aa97 - str371NianXin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && a106 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > a106 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - a106 - strCurSalary.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(a106 + strCurSalary.Length, icol1 - a106 - strCurSalary.Length).Replace("：", "").Replace(":", "");
                        // A value from 目前薪资： keeps only its first 2 characters.
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                PbizhongJob = strOFers6;
                Pemail = strPA0109x;
                Phomephone51job = str24;
                Pworkphone51job = str25;
                // The mobile is cut to 19 characters when over 20.
                if (str23.Length > 20)
                {
                    str23 = str23.Substring(0, 19);
                }
                Pphone51job = str23.Replace("'", "''");
                PnianxianJob = strpA0200;
                PhukouAdd = str26;
                PnamePYDM = strIA1728;
                Pxueli = tempstr997;
                PjobXingzhi = strWorkExperienceOtherInfo;
                // The expected location is cut to 99 characters when over 100, and a blank one
                // falls back to 期望地点：.
                if (strqiwangdidian11.Length > 100)
                {
                    strqiwangdidian11 = strqiwangdidian11.Substring(0, 99);
                }
                PqiwangWorkAddress = strqiwangdidian11;
                if (PqiwangWorkAddress.Trim() == "" && a101 > 0)
                {
                    int icol1 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > a101 && fi.Index < icol1)
                        {
                            icol1 = fi.Index;
                            string strValues = fi.Value;
                        }

                    }
                    if (icol1 - a101 - str371Address.Length < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(a101 + str371Address.Length, icol1 - a101 - str371Address.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = strPA0212x;
                PqiwangZhineng = strqiwangzhiNengx;
                // The expected salary is cut to 19 characters when over 20.
                if (strqiwangnianxin51job1.Length > 20)
                {
                    strqiwangnianxin51job1 = strqiwangnianxin51job1.Substring(0, 19);
                }
                PqiwangGZ = strqiwangnianxin51job1;
                PA0105 = strPA0107Msg;
                // fromFlag 4: 工作经历, an optional colon and a range starting with a four-digit year;
                // the range is split at its first hyphen into WorkBegin1 and WorkEnd1. Example:
                // 工作经历2005.03-2010.06 gives 2005.03 and 2010.06.
                if (fromFlag == 4)
                {
                    //工作经历：2012.07-至今
                    rg = new Regex(@"工作经历[：]{0,1}[0-9]{4}[\.0-9\/\-至今]{2,30}");//08/2003-09/2005
                    ma = rg.Match(getTxt);
                    gc = ma.Groups;
                    string str200 = gc[0].Value;
                    if (str200.Trim() != "")
                    {
                        str200 = str200.Replace("工作经历", "").Replace("：", "");
                        int n200 = str200.IndexOf("-");
                        if (n200 > 0)
                        {
                            WorkBegin1 = str200.Substring(0, n200);
                            WorkEnd1 = str200.Substring(n200 + 1, str200.Length - n200 - 1);
                        }
                    }
                    else
                    {
                        // Without a year right after the heading the range may start with a
                        // month, as in "工作经历08/2003-09/2005".
                        rg = new Regex(@"工作经历[：]{0,1}[\.0-9\/\-至今]{2,30}");//08/2003-09/2005
                        ma = rg.Match(getTxt);
                        gc = ma.Groups;
                        str200 = gc[0].Value;
                        if (str200.Trim() != "")
                        {
                            str200 = str200.Replace("工作经历", "").Replace("：", "");
                            int n200 = str200.IndexOf("-");
                            if (n200 > 0)
                            {
                                WorkBegin1 = str200.Substring(0, n200);
                                WorkEnd1 = str200.Substring(n200 + 1, str200.Length - n200 - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    int ibegin200 = 0;
                    int iend200 = 0;
                    int iedu200 = 0;

                    // fromFlag 2: 工作经验, a run of digits, slashes, hyphens or 至今, and a full-width
                    // colon; the range is split at its first -- into WorkBegin1 and the text after
                    // it into WorkEnd1. Example: 工作经验03/2008--05/2011： has -- at 7 once the
                    // heading is removed, so WorkBegin1 is 03/2008.
                    rg = new Regex(@"工作经验[0-9\/\-至今]{2,30}：");
                    ma = rg.Match(getTxt);
                    gc = ma.Groups;
                    ibegin200 = gc[0].Index;
                    string str200 = gc[0].Value;
                    if (str200.Trim() != "")
                    {
                        str200 = str200.Replace("工作经验", "");
                        int n200 = str200.IndexOf("--");
                        if (n200 > 0)
                        {
                            WorkBegin1 = str200.Substring(0, n200);
                            WorkEnd1 = str200.Substring(n200 + 2, str200.Length - n200 - 2);
                        }
                    }

                    //项目经验09/12-...
                    rg = new Regex(@"项目经验[0-9\/\-至今]{2,30}：");
                    ma = rg.Match(getTxt);
                    gc = ma.Groups;
                    iend200 = gc[0].Index;
                    rg = new Regex(@"教育经历[0-9\/]{5}");
                    ma = rg.Match(getTxt);
                    gc = ma.Groups;
                    iedu200 = gc[0].Index;
                    if (ibegin200 > 0)
                    {
                        strbase5msg = "";
                        if (iend200 > 0)
                        {
                            strbase5msg = getTxt.Substring(ibegin200, iend200 - ibegin200);
                        }
                        else if (iedu200 > 0)
                        {
                            strbase5msg = getTxt.Substring(ibegin200, iedu200 - ibegin200);
                        }
                    }
                }
                flag = true;
            }
            catch (Exception ew)
            {
                // Any exception not handled by an inner catch ends up here; fields assigned before
                // it keep their values.
                flag = false;
            }
            return flag;
        }
    }
}
