/*
 * Parses one plain-text resume into fields and writes it as a new ZPResumeInfo row, plus child
 * rows for its work, education and project entries. Flag20Info first records where each of many
 * Chinese field labels occurs in the text, as FlagItem entries in alNames. A field's value is then
 * the text between its label and the nearest later label.
 * FlagFoxmailResumeAnanly.AnanlyResumeForNewWWW supplies name, phone and email outright and is
 * tried first for sex and birthday, with label slices and GetBaseInfo helpers as fallbacks. When
 * blSameCV is set, lookups against existing active rows can return early with SameResume and
 * SameResumeID set. After the insert, the new ID drives follow-up statements whose failures are
 * swallowed.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data;
using LsDataAccess;
using HtmlAgilityPack;//需要导入HtmlAgilityPack.dll
namespace PribeTor
{
    public partial class Flag20ResumeAnanly
    {
        /// <summary>
        /// Returns true when the main row is inserted, and also when a duplicate is found
        /// (SameResume and SameResumeID are then set and nothing is inserted). Returns false when
        /// the insert yields no ID, when any step before the insert throws, or when the repeat
        /// setting is "2" and neither email nor phone was found. getUser becomes CreUser,
        /// getSubject becomes subject and is also a duplicate key, getDate is reformatted or
        /// replaced by now, and strSource is only passed on to the resume analyser.
        /// </summary>
        public  bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate, string strSource, bool blSameCV)
        {
            // Assigned on every path that reaches the final return; the duplicate and "repeat
            // setting 2" exits return directly instead.
            bool blReturnTF;
            // Any exception before the insert, such as a Substring call given a negative or
            // too-long length by one of the label slices, lands in the outer catch and yields
            // false.
            try
            {
                // getBase provides the label search (GetMatchIndex, whose negative result the code
                // treats as "not found") and the fallback extractors used throughout.
                GetBaseInfo getBase = new GetBaseInfo();
                ClearHtml clearhtml = new ClearHtml();
                // strInsert collects the fourteen values for columns A0101 through A0124 of the
                // insert; strInsert2 later wraps it with the A0201–A0205 values in front and six
                // more values behind.
                string strInsert = "";
                string strInsert2 = "";
                // These section headings are only searched after the main row exists, so they
                // bound the work-history slice but do not shorten any field taken before the
                // insert.
                string ApplyInfo = "基本信息";
                string KnowSelf = "自我评价";
                string WorkProject = "项目经验";
                string Education = "教育经历";
                string Certificate = "证书";
                string OtherSkill = "语言能力";
                string ITSkill = "IT技能";
                string Training = "培训经历";
                int firstFlag = getBase.GetMatchIndex(ApplyInfo, getTxt);
                if (firstFlag < 0)
                {
                    firstFlag = getBase.GetMatchIndex("个人信息", getTxt);
                }
                // Every label search adds a FlagItem(position, label) here, even when the position
                // is negative. The boundary loops only accept entries whose Index is greater than
                // a positive field start, so not-found entries never end a slice.
                ArrayList alNames = new ArrayList();
                /***
                姓名
                性别
                居住地
                工作年限
                户口
                目前年薪
                地址
                邮编
                移动电话
                家庭电话
                个人主页
                公司电话
                传呼机
                证件类型
                证件号
                毕业学校
                学历
                联系电话
                年龄
                工作类型
                教育程度
                期望职位
                期望薪资
                期望工作地点
                期望行业
                职业专长
                电子邮箱
                电话
                求职意向
                到岗所需时间
                出生日期
                现住址
                专业
                出生年月
                出身年月
                工作经验
                学历以及专业
                E-mail
                原籍
                政治面貌
                民族
                毕业院校
                自我评价
                教育背景
                教育经历
                项目经验
                语言能力
                现居住地
                手机
                *
                Email
                IT技能
                电子邮件
                特长技能
                籍贯
                希望行业
                目标地点
                期望工资
                目标职能
                期望薪金
                英语水平
                技术特长
                *
                工作经历
                国籍
                户口所在地
                婚姻状况
                教育培训
                婚否
                身高
                户籍
                希望职能
                联系方式
                所在地区
                健康状况
            ***/
                string strJobUserName = "姓名";    //姓名
                // Each label below is searched once and added to alNames. Its position then serves
                // both as the start of its own field and as a possible end for any field that
                // precedes it, so adding a new label here can shorten the values of other fields.
                string strJobUserSex = "性别";  //性别
                string strJobDq = "居住地";     //居住地
                string strJobWorkLong = "工作年限";    //工作年限
                string strJobHK = "户口";  //户口
                string strJobNX = "目前年薪";   //目前年薪 
                string strJobAddress = "地址";  //地址
                string strJobPostCode = "邮编"; //邮编
                string strJobMobilePhone = "移动电话";  //移动电话
                string strJobPhone = "家庭电话";
                string strJobWWW = "个人主页";    //个人主页
                string strJobPhone2 = "公司电话";  //公司电话  
                string strJobBP = "传呼机";  //传呼机
                string strJobSfzType = "证件类型";    //证件类型  
                string strJobSfzCode = "证件号";   //证件号
                // Several labels overlap, such as 户口 inside 户口所在地 or 电话 inside 家庭电话. Such pairs
                // can each produce an entry at nearby positions, and whichever lies closest after
                // a field start ends that field.
                string strJobXiaoxiao = "毕业学校";
                string strJobXueli = "学历";  //学历
                string strJobTel = "联系电话";    //联系电话
                string strJobAge = "年龄";  //年龄
                string strJobZplb = "工作类型";
                string strJobXlcd = "教育程度";
                string strJobQwzw = "期望职位";
                string strJobQwxznx = "期望薪资";
                string strJobQwgzdd = "期望工作地点";
                string strJobQwhy = "期望行业";
                string strJobZyzc = "职业专长";
                string strJobDzyx = "电子邮箱";
                string strJobGzdh = "电话";
                string strJobGwyx = "求职意向";
                string strJobDgsj = "到岗所需时间";
                string strJobBirthday2 = "出生日期";
                string strJobXzz = "现住址";
                string strJobZy = "专业";
                string strJobCsny = "出生年月";
                string strJobCSNY = "出身年月";
                string strJobYearExp = "工作经验";
                string strJobEducationMajor = "学历以及专业";
                string strJobEmail = "E-mail";
                string strJobHKAdd = "原籍";
                string strJobAF0107 = "政治面貌";

                string strJobAF0106 = "民族";
                string strJobBYYX = "毕业院校";
                string strJobZWPJ = "自我评价";

                string strJobJYBJ = "教育背景";

                string strEducation = "教育经历";
                string strWorkProject = "项目经验";
                string strOtherSkill = "语言能力";
                string strJobSeatAddress = "现居住地";
                string str51JobMobilePhone = "手机";
                //检索 *
                string strJobEmail2 = "Email";
                string strJobITskill = "IT技能";
                string strJobEmail3 = "电子邮件";
                string strJobSkill = "特长技能";  //检索
                string strJobQHK = "籍贯";
                string strJobQwhy2 = "希望行业";  //检索
                string strJobQwgzdd2 = "目标地点";  //检索
                string strJobQwxznx2 = "期望工资";  //检索
                string strJobQwzw2 = "目标职能"; //检索
                string strJobQwxznx3 = "期望薪金"; //检索
                string strJobForginLang = "英语水平";
                string strJobExpSkill = "技术特长";
                //检索 *
                string strJobWork = "工作经历";
                string strJobAF0102 = "国籍";   //检索
                string strJobHK2 = "户口所在地";
                string strJobMarry = "婚姻状况";
                string strJobTrain = "教育培训";
                string strJobMarry2 = "婚否";
                string strJobHeight = "身高";
                string strJobHK3 = "户籍";    //户口  
                string strJobQwzw3 = "希望职能";  //检索
                string strJobPhone3 = "联系方式";   //检索
                string strJobDQ2 = "所在地区";  //检索
                string strJobHealth = "健康状况";   //检索
                // These labels carry a full-width colon, so they only match when the colon
                // follows. Because Length includes the colon, slices that start after them begin
                // directly at the value.
                string strBirthday = "生日：";
                string strCompnay = "公司：";
                string strZW = "职位：";
                string strXuexiao = "学校：";
                string strXuexiaohangye = "学校行业：";
                string strqwyx = "期望月薪：";
                string strqwyx2 = "期望薪水";
                string strCompnay2 = "]公司：";
                string strJobMoneyLast = "目前薪资";
                string strZW2 = "职务：";
                string strZW3 = "职称：";
                string strSFZ = "身份证";
                string strBaogao = "汇报对象：";
                string strHangye = "行业：";
                string strGangwei = "岗位名称";
                string strGongsimincheng = "公司名称：";
                string strSUoRnZW = "所任职位：";
                string strNx = "目前年薪：";
                string strXJZD = "目前所在地";
                string strZMRZW = "证明人职务";
                string strG113 = "现工作单位：";
                string strG114 = "现任职务：";
                // These two labels are ASCII text; the second ends in a full-width colon rather
                // than an ASCII one.
                string strG115 = "CurrentWorkingPlace:";
                string strG116 = "DateofBirth：";
                // Finds the first date range such as "2005.03-2008.07" or "2005年3月～2008年7月": a
                // four-digit year starting with 1 or 2, an optional separator and month, one to
                // three dash or "to" characters, then a second year of the same shape.
                int workFlag = getBase.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);
                // From here each label gets the same pair of steps: its position via
                // GetMatchIndex, then an alNames entry. The flag numbers are kept as locals
                // because later branches test them (greater than 0 means found) and slice from
                // them.
                int flag4 = getBase.GetMatchIndex(strJobUserName, getTxt);
                alNames.Add(new FlagItem(flag4, strJobUserName));
                int flag5 = getBase.GetMatchIndex(strJobUserSex, getTxt);
                alNames.Add(new FlagItem(flag5, strJobUserSex));
                int flag6 = getBase.GetMatchIndex(strJobDq, getTxt);
                alNames.Add(new FlagItem(flag6, strJobDq));
                int flag7 = getBase.GetMatchIndex(strJobWorkLong, getTxt);
                alNames.Add(new FlagItem(flag7, strJobWorkLong));
                int flag8 = getBase.GetMatchIndex(strJobHK, getTxt);
                alNames.Add(new FlagItem(flag8, strJobHK));
                int flag9 = getBase.GetMatchIndex(strJobNX, getTxt);
                alNames.Add(new FlagItem(flag9, strJobNX));
                int flag10 = getBase.GetMatchIndex(strJobAddress, getTxt);
                alNames.Add(new FlagItem(flag10, strJobAddress));
                int flag11 = getBase.GetMatchIndex(strJobPostCode, getTxt);
                alNames.Add(new FlagItem(flag11, strJobPostCode));
                int flag13 = getBase.GetMatchIndex(strJobMobilePhone, getTxt);
                alNames.Add(new FlagItem(flag13, strJobMobilePhone));
                int flag15 = getBase.GetMatchIndex(strJobPhone, getTxt);
                alNames.Add(new FlagItem(flag15, strJobPhone));
                int flag16 = getBase.GetMatchIndex(strJobWWW, getTxt);
                alNames.Add(new FlagItem(flag16, strJobWWW));
                int flag17 = getBase.GetMatchIndex(strJobPhone2, getTxt);
                alNames.Add(new FlagItem(flag17, strJobPhone2));
                int flag19 = getBase.GetMatchIndex(strJobBP, getTxt);
                alNames.Add(new FlagItem(flag19, strJobBP));
                int flag20 = getBase.GetMatchIndex(strJobSfzType, getTxt);
                alNames.Add(new FlagItem(flag20, strJobSfzType));
                int flag21 = getBase.GetMatchIndex(strJobSfzCode, getTxt);
                alNames.Add(new FlagItem(flag21, strJobSfzCode));
                int flag22 = getBase.GetMatchIndex(strJobXiaoxiao, getTxt);
                alNames.Add(new FlagItem(flag22, strJobXiaoxiao));
                int flag23 = getBase.GetMatchIndex(strJobXueli, getTxt);
                alNames.Add(new FlagItem(flag23, strJobXueli));
                int flag24 = getBase.GetMatchIndex(strJobTel, getTxt);
                alNames.Add(new FlagItem(flag24, strJobTel));
                int flag25 = getBase.GetMatchIndex(strJobAge, getTxt);
                alNames.Add(new FlagItem(flag25, strJobAge));
                int flag26 = getBase.GetMatchIndex(strJobZplb, getTxt);
                alNames.Add(new FlagItem(flag26, strJobZplb));
                int flag27 = getBase.GetMatchIndex(strJobXlcd, getTxt);
                alNames.Add(new FlagItem(flag27, strJobXlcd));
                int flag28 = getBase.GetMatchIndex(strJobQwzw, getTxt);
                alNames.Add(new FlagItem(flag28, strJobQwzw));
                int flag29 = getBase.GetMatchIndex(strJobQwxznx, getTxt);
                alNames.Add(new FlagItem(flag29, strJobQwxznx));
                int flag30 = getBase.GetMatchIndex(strJobQwgzdd, getTxt);
                alNames.Add(new FlagItem(flag30, strJobQwgzdd));
                int flag31 = getBase.GetMatchIndex(strJobQwhy, getTxt);
                alNames.Add(new FlagItem(flag31, strJobQwhy));
                int flag32 = getBase.GetMatchIndex(strJobZyzc, getTxt);
                alNames.Add(new FlagItem(flag32, strJobZyzc));
                int flag33 = getBase.GetMatchIndex(strJobDzyx, getTxt);
                alNames.Add(new FlagItem(flag33, strJobDzyx));
                int flag34 = getBase.GetMatchIndex(strJobGzdh, getTxt);
                alNames.Add(new FlagItem(flag34, strJobGzdh));
                int flag35 = getBase.GetMatchIndex(strJobGwyx, getTxt);
                alNames.Add(new FlagItem(flag35, strJobGwyx));
                int flag36 = getBase.GetMatchIndex(strJobDgsj, getTxt);
                alNames.Add(new FlagItem(flag36, strJobDgsj));
                int flag37 = getBase.GetMatchIndex(strJobBirthday2, getTxt);
                alNames.Add(new FlagItem(flag37, strJobBirthday2));
                int flag38 = getBase.GetMatchIndex(strJobXzz, getTxt);
                alNames.Add(new FlagItem(flag38, strJobXzz));
                int flag39 = getBase.GetMatchIndex(strJobZy, getTxt);
                alNames.Add(new FlagItem(flag39, strJobZy));
                int flag40 = getBase.GetMatchIndex(strJobCsny, getTxt);
                alNames.Add(new FlagItem(flag40, strJobCsny));
                int flag41 = getBase.GetMatchIndex(strJobCSNY, getTxt);
                alNames.Add(new FlagItem(flag41, strJobCSNY));
                int flag44 = getBase.GetMatchIndex(strJobEducationMajor, getTxt);
                alNames.Add(new FlagItem(flag44, strJobEducationMajor));
                int flag45 = getBase.GetMatchIndex(strJobEmail, getTxt);
                alNames.Add(new FlagItem(flag45, strJobEmail));
                int flag46 = getBase.GetMatchIndex(strJobHKAdd, getTxt);
                alNames.Add(new FlagItem(flag46, strJobHKAdd));
                int flag47 = getBase.GetMatchIndex(strJobAF0107, getTxt);
                alNames.Add(new FlagItem(flag47, strJobAF0107));
                int flag48 = getBase.GetMatchIndex(strJobAF0106, getTxt);
                alNames.Add(new FlagItem(flag48, strJobAF0106));
                int flag49 = getBase.GetMatchIndex(strJobBYYX, getTxt);
                alNames.Add(new FlagItem(flag49, strJobBYYX));
                int flag51 = getBase.GetMatchIndex(strJobZWPJ, getTxt);
                alNames.Add(new FlagItem(flag51, strJobZWPJ));
                int flag52 = getBase.GetMatchIndex(strJobJYBJ, getTxt);
                alNames.Add(new FlagItem(flag52, strJobJYBJ));
                int flag53 = getBase.GetMatchIndex(strEducation, getTxt);
                alNames.Add(new FlagItem(flag53, strEducation));
                int flag54 = getBase.GetMatchIndex(strWorkProject, getTxt);
                alNames.Add(new FlagItem(flag54, strWorkProject));
                int flag55 = getBase.GetMatchIndex(strOtherSkill, getTxt);
                alNames.Add(new FlagItem(flag55, strOtherSkill));
                int flag56 = getBase.GetMatchIndex(strJobSeatAddress, getTxt);
                alNames.Add(new FlagItem(flag56, strJobSeatAddress));
                int flag57 = getBase.GetMatchIndex(str51JobMobilePhone, getTxt);
                alNames.Add(new FlagItem(flag57, str51JobMobilePhone));
                // Lower-casing the text makes these two searches ignore case, so "EMAIL", "Email"
                // and "IT技能" are all found; the other labels go through GetMatchIndex instead.
                int flag59 = getTxt.ToLower().IndexOf("email");
                alNames.Add(new FlagItem(flag59, strJobEmail2));
                int flag60 = getTxt.ToLower().IndexOf("it技能");
                alNames.Add(new FlagItem(flag60, strJobITskill));
                int flag61 = getBase.GetMatchIndex(strJobEmail3, getTxt);
                alNames.Add(new FlagItem(flag61, strJobEmail3));
                int flag63 = getBase.GetMatchIndex(strJobSkill, getTxt);
                alNames.Add(new FlagItem(flag63, strJobSkill));
                int flag64 = getBase.GetMatchIndex(strJobQHK, getTxt);
                alNames.Add(new FlagItem(flag64, strJobQHK));
                int flag65 = getBase.GetMatchIndex(strJobQwhy2, getTxt);
                alNames.Add(new FlagItem(flag65, strJobQwhy2));
                int flag66 = getBase.GetMatchIndex(strJobQwgzdd2, getTxt);
                alNames.Add(new FlagItem(flag66, strJobQwgzdd2));
                int flag67 = getBase.GetMatchIndex(strJobQwxznx2, getTxt);
                alNames.Add(new FlagItem(flag67, strJobQwxznx2));
                int flag68 = getBase.GetMatchIndex(strJobQwzw2, getTxt);
                alNames.Add(new FlagItem(flag68, strJobQwzw2));
                int flag69 = getBase.GetMatchIndex(strJobQwxznx3, getTxt);
                alNames.Add(new FlagItem(flag69, strJobQwxznx3));
                int flag70 = getBase.GetMatchIndex(strJobForginLang, getTxt);
                alNames.Add(new FlagItem(flag70, strJobForginLang));
                int flag71 = getBase.GetMatchIndex(strJobExpSkill, getTxt);
                alNames.Add(new FlagItem(flag71, strJobExpSkill));
                // flag72 will hold the work-history heading used for the work-detail slice.
                // flag722 holds a second work-related position that also feeds the language-skill
                // search and the fallback work-detail slice.
                int flag72 = -1;
                int flag722 = -1;
                // Only runs when a date range was found past position 0. It looks for a heading in
                // the text before the first dates, which keeps a heading in a later section from
                // being chosen.
                if (workFlag > 0)
                {
                    // LastIndexOf takes the occurrence nearest the dates. For "工作经历 … 工作经历
                    // 2005.03-2008.07" the second heading is chosen, because it directly
                    // introduces the dated entries.
                    flag72 = getTxt.Substring(0, workFlag).LastIndexOf(strJobWork);  //修改工作经历为最后出现地方
                    if (flag72 == -1)
                    {
                        flag72 = getTxt.Substring(0, workFlag).LastIndexOf("工作经验");
                        if (flag72 == -1)
                        {
                            // Fallback headings are tried in array order and the first one found
                            // past position 0 wins. Every entry here is four characters long, like
                            // 工作经历, which matters because the work-detail slice skips
                            // strJobWork.Length characters after flag72 whatever heading was
                            // matched.
                            string[] strNames19999 = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int x = 0; x < 6; x++)
                            {
                                //add 2011-05-01 反序查找关键字替换抓取位置不前的算法。比如出现关键字:简历中心 工作简历 简历中心 简历中心 123  最后合适的位置在 中间工作简历   
                                int workStartIndex19999 = getTxt.Substring(0, workFlag).LastIndexOf(strNames19999[x]);
                                if (workStartIndex19999 > 0)
                                {
                                    flag72 = workStartIndex19999;
                                    break;
                                }
                            }
                        }
                    }
                    // flag722 mirrors the date-anchored heading, or stays -1 when no heading
                    // preceded the dates; it stays -1 as well when the text has no date range at
                    // all.
                    flag722 = flag72;
                }
                if (flag72 == -1)
                {
                    // Without a usable date-anchored heading, the last 工作经历 anywhere in the text
                    // is used, or -1 if there is none.
                    flag72 = getTxt.LastIndexOf(strJobWork);  //修改工作经历为最后出现地方
                }
                alNames.Add(new FlagItem(flag72, strJobWork));
                // Only when no date-anchored heading exists is 工作经验 located. It is taken after the
                // 求职意向 label when that label was found, otherwise at its last occurrence, and it
                // is added as a boundary label only in this case.
                if (flag722 == -1)
                {
                    if (flag35 > 0)
                    {
                        flag722 = getTxt.IndexOf(strJobYearExp, flag35);
                        alNames.Add(new FlagItem(flag722, strJobYearExp));
                    }
                    else
                    {
                        flag722 = getTxt.LastIndexOf(strJobYearExp);
                        alNames.Add(new FlagItem(flag722, strJobYearExp));
                    }
                }
                int flag74 = getBase.GetMatchIndex(strJobAF0102, getTxt);
                alNames.Add(new FlagItem(flag74, strJobAF0102));
                int flag75 = getBase.GetMatchIndex(strJobHK2, getTxt);
                alNames.Add(new FlagItem(flag75, strJobHK2));
                int flag76 = getBase.GetMatchIndex(strJobMarry, getTxt);
                alNames.Add(new FlagItem(flag76, strJobMarry));
                int flag77 = getBase.GetMatchIndex(strJobTrain, getTxt);
                alNames.Add(new FlagItem(flag77, strJobTrain));
                int flag78 = getBase.GetMatchIndex(strJobMarry2, getTxt);
                alNames.Add(new FlagItem(flag78, strJobMarry2));
                int flag79 = getBase.GetMatchIndex(strJobHeight, getTxt);
                alNames.Add(new FlagItem(flag79, strJobHeight));
                int flag80 = getBase.GetMatchIndex(strJobHK3, getTxt);
                alNames.Add(new FlagItem(flag80, strJobHK3));
                int flag81 = getBase.GetMatchIndex(strJobQwzw3, getTxt);
                alNames.Add(new FlagItem(flag81, strJobQwzw3));
                int flag82 = getBase.GetMatchIndex(strJobPhone3, getTxt);
                alNames.Add(new FlagItem(flag82, strJobPhone3));
                int flag83 = getBase.GetMatchIndex(strJobDQ2, getTxt);
                alNames.Add(new FlagItem(flag83, strJobDQ2));
                int flag84 = getBase.GetMatchIndex(strJobHealth, getTxt);
                alNames.Add(new FlagItem(flag84, strJobHealth));
                int flag85 = getBase.GetMatchIndex(strBirthday, getTxt);
                alNames.Add(new FlagItem(flag85, strBirthday));
                int flag86 = getBase.GetMatchIndex(strCompnay, getTxt);
                alNames.Add(new FlagItem(flag86, strCompnay));
                // 职位： is searched only inside the text that follows 公司：. A hit is shifted by
                // flag86 to become a position in the whole text. If 公司： is missing, flag87 stays
                // 0: 职位： is then neither located nor added, and the 职位： branch for the position
                // field never runs.
                int flag87 = 0;
                if (flag86 > 0 && flag86 < getTxt.Length)
                {
                    flag87 = getBase.GetMatchIndex(strZW, getTxt.Substring(flag86, getTxt.Length - flag86));
                    if (flag87 > 0)
                    {
                        flag87 += flag86;
                    }
                    alNames.Add(new FlagItem(flag87, strZW));
                }
                // When 公司： exists but no 职位： follows it, the whole text is searched instead. This
                // adds a second 职位： entry; the earlier negative one is ignored by the boundary
                // loops.
                if (flag87 < 0)
                {
                    flag87 = getBase.GetMatchIndex(strZW, getTxt);
                    alNames.Add(new FlagItem(flag87, strZW));
                }
                int flag88 = getBase.GetMatchIndex(strXuexiao, getTxt);
                alNames.Add(new FlagItem(flag88, strXuexiao));
                int flag89 = getBase.GetMatchIndex(strXuexiaohangye, getTxt);
                alNames.Add(new FlagItem(flag89, strXuexiaohangye));
                int flag90 = getBase.GetMatchIndex(strqwyx, getTxt);
                alNames.Add(new FlagItem(flag90, strqwyx));
                int flag91 = getBase.GetMatchIndex(strqwyx2, getTxt);
                alNames.Add(new FlagItem(flag91, strqwyx2));
                int flag92 = getBase.GetMatchIndex(strCompnay2, getTxt);
                alNames.Add(new FlagItem(flag92, strCompnay2));
                int flag93 = getBase.GetMatchIndex(strJobMoneyLast, getTxt);
                alNames.Add(new FlagItem(flag93, strJobMoneyLast));
                int flag94 = getBase.GetMatchIndex(strZW2, getTxt);
                alNames.Add(new FlagItem(flag94, strZW2));
                int flag95 = getBase.GetMatchIndex(strZW3, getTxt);
                alNames.Add(new FlagItem(flag95, strZW3));
                int flag96 = getBase.GetMatchIndex(strSFZ, getTxt);
                alNames.Add(new FlagItem(flag96, strSFZ));
                int flag97 = getBase.GetMatchIndex(strBaogao, getTxt);
                alNames.Add(new FlagItem(flag97, strBaogao));
                int flag98 = getBase.GetMatchIndex(strHangye, getTxt);
                alNames.Add(new FlagItem(flag98, strHangye));
                int flag99 = getBase.GetMatchIndex(strGangwei, getTxt);
                alNames.Add(new FlagItem(flag99, strGangwei));
                int flag100 = getBase.GetMatchIndex(strGongsimincheng, getTxt);
                alNames.Add(new FlagItem(flag100, strGongsimincheng));
                int flag101 = getBase.GetMatchIndex(strSUoRnZW, getTxt);
                alNames.Add(new FlagItem(flag101, strSUoRnZW));
                int flag102 = getBase.GetMatchIndex(strNx, getTxt);
                alNames.Add(new FlagItem(flag102, strNx));
                int flag103 = getBase.GetMatchIndex(strXJZD, getTxt);
                alNames.Add(new FlagItem(flag103, strXJZD));
                int flag104 = getBase.GetMatchIndex(strZMRZW, getTxt);
                alNames.Add(new FlagItem(flag104, strZMRZW));
                int flag105 = getBase.GetMatchIndex(strG113, getTxt);
                alNames.Add(new FlagItem(flag105, strG113));
                int flag106 = getBase.GetMatchIndex(strG114, getTxt);
                alNames.Add(new FlagItem(flag106, strG114));
                int flag107 = getBase.GetMatchIndex(strG115, getTxt);
                alNames.Add(new FlagItem(flag107, strG115));
                int flag108 = getBase.GetMatchIndex(strG116, getTxt);
                alNames.Add(new FlagItem(flag108, strG116));


                // Positions of the single characters for male and female, used below only when the
                // analyser reported no sex.
                string strnan = "男";
                string strnv = "女";
                int nanxing = getBase.GetMatchIndex(strnan, getTxt);
                int nvxing = getBase.GetMatchIndex(strnv, getTxt);
                Regex r = null;
                Match m = null;
                GroupCollection gc = null;

                FlagFoxmailResumeAnanly ffra = new FlagFoxmailResumeAnanly();
                // Must run before any ffra property is read: the P… properties and the alWork,
                // alEducation and alProject lists are read after this call. The returned source
                // code is turned into CVSource text after the insert.
                int iSource = ffra.AnanlyResumeForNewWWW(strSource, getTxt, getUser, getSubject, true, true);
                string strCompany = "";
                string strDjPosition = "";
                string strExpPosition = "";
                string BirthDay = "";
                // BirthDay holds the sex value throughout this method and is stored in column
                // A0102, and the birth date lives in getBirthDay.
                BirthDay = ffra.PjobuseSex;
                if (BirthDay.Trim() == "")
                {
                    // When only one of the two characters occurs past position 0 it decides the
                    // sex. When both occur, the one appearing first wins. When neither settles it,
                    // the honorifics 先生 and 小姐 are checked, in that order.
                    if (nanxing > 0 && nvxing == -1)
                    {
                        BirthDay = strnan;
                        flag5 = nanxing - strJobUserSex.Length;
                    }
                    else if (nvxing > 0 && nanxing == -1)
                    {
                        BirthDay = strnv;
                        flag5 = nvxing - strJobUserSex.Length;
                    }
                    else if (nanxing != -1 && nvxing != -1 && nanxing < nvxing)
                    {
                        BirthDay = "男";
                    }
                    else if (nanxing != -1 && nvxing != -1 && nvxing < nanxing)
                    {
                        BirthDay = "女";
                    }
                    else
                    {
                        if (getBase.GetMatchIndex("先生", getTxt) > 0)
                        {
                            BirthDay = "男";
                        }
                        else if (getBase.GetMatchIndex("小姐", getTxt) > 0)
                        {
                            BirthDay = "女";
                        }
                    }
                }
                // Keeps only the first character, so an analyser value such as "男性" becomes "男",
                // which is what the sex column and the duplicate query compare.
                if (BirthDay.Length >= 2)
                {
                    BirthDay = BirthDay.Substring(0, 1);
                }
                string strName = @"";
                // The name comes only from the analyser; no label slice is tried for it.
                strName = ffra.Pusernamejob.Trim();
                string getBirthDay = "";
                string strFormartCv = "";
                // Birth date sources are tried in order: the analyser value, then the label slices
                // for DateofBirth：, 出生日期, 出生年月, 出身年月 and 生日：, then age-based patterns. Only the
                // first label found past position 0 is used.
                getBirthDay = ffra.PbirthDay;
                if (getBirthDay.Trim() == "")
                {
                    if (flag108 > 0)
                    {
                        // Shared slice pattern: flag1 starts at the sentinel 1000000 and the loop
                        // keeps the smallest label position after the field start. For "工作年限：5年
                        // 户口", a label at 0 with length 4 and 户口 at 8 gives Substring(4, 4) = "：5年
                        // ", which becomes "5年 " once the colons are removed. strNew in these
                        // loops is not read.
                        int flag1 = 1000000;
                        foreach (FlagItem fi1 in alNames)
                        {
                            if (fi1.Index > flag108 && fi1.Index < flag1)
                            {
                                flag1 = fi1.Index;
                                string strNew = fi1.Value;
                            }
                        }
                        // Both checks keep Substring within range. If no label follows, the length
                        // exceeds the text for any text shorter than the sentinel, so the slice is
                        // skipped and getBirthDay stays empty.
                        if (getTxt.Length > flag1 - flag108 - strG116.Length && flag1 - flag108 - strG116.Length > 0)
                        {
                            getBirthDay = getTxt.Substring(flag108 + strG116.Length, flag1 - flag108 - strG116.Length).Replace("：", "").Replace(":", "").Trim(); ;
                        }
                    }
                    else if (flag37 > 0)
                    {
                        int flag1 = 1000000;
                        foreach (FlagItem fi1 in alNames)
                        {
                            if (fi1.Index > flag37 && fi1.Index < flag1)
                            {
                                flag1 = fi1.Index;
                                string strNew = fi1.Value;
                            }
                        }
                        // Unlike the DateofBirth case, there is no check that the length is
                        // positive. Removing the full-width and ASCII colons leaves the value
                        // without its separator, but surrounding spaces are not trimmed here.
                        if (getTxt.Length > flag1 - flag37 - strJobBirthday2.Length)
                        {
                            getBirthDay = getTxt.Substring(flag37 + strJobBirthday2.Length, flag1 - flag37 - strJobBirthday2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag40 > 0)
                    {
                        int flag1 = 1000000;
                        foreach (FlagItem fi1 in alNames)
                        {
                            if (fi1.Index > flag40 && fi1.Index < flag1)
                            {
                                flag1 = fi1.Index;
                                string strNew = fi1.Value;
                            }
                        }
                        if (getTxt.Length > flag1 - flag40 - strJobCsny.Length)
                        {
                            getBirthDay = getTxt.Substring(flag40 + strJobCsny.Length, flag1 - flag40 - strJobCsny.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag41 > 0)
                    {
                        int flag1 = 1000000;
                        foreach (FlagItem fi1 in alNames)
                        {
                            if (fi1.Index > flag41 && fi1.Index < flag1)
                            {
                                flag1 = fi1.Index;
                                string strNew = fi1.Value;
                            }
                        }
                        if (getTxt.Length > flag1 - flag41 - strJobCSNY.Length)
                        {
                            getBirthDay = getTxt.Substring(flag41 + strJobCSNY.Length, flag1 - flag41 - strJobCSNY.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag85 > 0)
                    {
                        int flag1 = 1000000;
                        foreach (FlagItem fi1 in alNames)
                        {
                            if (fi1.Index > flag85 && fi1.Index < flag1)
                            {
                                flag1 = fi1.Index;
                                string strNew = fi1.Value;
                            }
                        }
                        if (getTxt.Length > flag1 - flag85 - strBirthday.Length)
                        {
                            getBirthDay = getTxt.Substring(flag85 + strBirthday.Length, flag1 - flag85 - strBirthday.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (flag25 > 0)
                    {
                        //add 2009-07-21 增加识别年龄作为出生日期
                        r = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        getBirthDay = gc[0].Value;
                        if (getBirthDay.Trim() != "")
                        {
                            getBirthDay = getBirthDay.Substring(getBirthDay.Length - 2, 2);
                        }
                    }
                    else
                    {
                        //根据年龄计算出生时间  注意对应的判断出生日期的开始位置flag
                        r = new Regex(@"[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        getBirthDay = gc[0].Value;
                        if (getBirthDay.Trim() != "")
                        {
                            int iAge = getBirthDay.IndexOf("（");
                            getBirthDay = getBirthDay.Substring(iAge + 1, getBirthDay.Length - iAge - 1).Replace("）", "");

                        }
                        if (getBirthDay == "")
                        {
                            getBirthDay = getBase.getBirthForOther(getTxt);
                        }
                    }

                    //add [9国]
                    if (getBirthDay == "" && getTxt.IndexOf("TalentPower") >= 0)
                    {
                        r = new Regex(@"[1-9]{1}[0-9]{1}国");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        getBirthDay = gc[0].Value;
                        if (getBirthDay.Trim() != "")
                        {
                            getBirthDay = getBirthDay.Replace("国", "");
                            if (GetBaseInfo.IsNum(getBirthDay))
                            {
                                DateTime dtNow = DateTime.Now;
                                getBirthDay = Convert.ToString(dtNow.Year - int.Parse(getBirthDay));
                            }
                        }
                    }
                    //年纪替换
                    if (flag37 < 0 && flag40 < 0 && flag41 < 0 && getBirthDay.Trim() == "")
                    {
                        r = new Regex(@"[1-9]{1}[0-9]{1}岁");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        getBirthDay = gc[0].Value;
                        if (getBirthDay.Length == 3)
                        {
                            getBirthDay = getBirthDay.Replace("岁", "");
                            if (GetBaseInfo.IsNum(getBirthDay))
                            {
                                DateTime dtNow = DateTime.Now;
                                getBirthDay = Convert.ToString(dtNow.Year - int.Parse(getBirthDay));
                            }
                        }
                    }
                }
                // Caps the value at ten characters, the length of a yyyy-MM-dd date, so trailing
                // text left by a label slice is dropped.
                if (getBirthDay.Length > 10)
                {
                    getBirthDay = getBirthDay.Substring(0, 10);
                }

                string getPhone = "";
                // Phone and email come only from the analyser. Both feed the duplicate check and
                // the insert, and both are appended to the full-text copy saved after the insert.
                getPhone = ffra.Pphone51job.Trim();
                string getEmail = "";
                getEmail = ffra.Pemail.Trim();
                // da serves the duplicate queries and all follow-up statements after the insert;
                // the insert itself goes through daTmp.
                TDataAccess da = new TDataAccess();
                string getMarry = "";
                // A match at position 0 is ignored. 未婚 is checked first, so a text containing both
                // words is recorded as 未婚.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    getMarry = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    getMarry = "已婚";
                }
                string GetA540 = "";
                // The analyser's residence value goes to column A0112 in the insert and,
                // reformatted by FormatCity, again in the later update.
                GetA540 = ffra.PjuzhuAdd;

                #region 开始匹配年限

                string getNianXian = "";
                // GetnianxianJob is tried first; the 工作年限 slice is only a fallback. The slice
                // requires a following label, and its result is cut to 49 characters when longer
                // than 50.
                getNianXian = GetnianxianJob(getTxt);
                if (getNianXian.Trim() == "")
                {
                    if (flag7 > 0)
                    {
                        int flag1 = 1000000;
                        foreach (FlagItem fi1 in alNames)
                        {
                            if (fi1.Index > flag7 && fi1.Index < flag1)
                            {
                                flag1 = fi1.Index;
                                string strNew = fi1.Value;
                            }
                        }
                        if (flag1 != 1000000)
                        {
                            getNianXian = getTxt.Substring(flag7 + strJobWorkLong.Length, flag1 - flag7 - strJobWorkLong.Length).Replace("：", "").Replace(":", "");
                            if (getNianXian.Length > 50)
                            {
                                getNianXian = getNianXian.Substring(0, 49);
                            }
                        }
                    }
                }

                #endregion
                #region//开始匹配年薪
                string strNianXin = "";
                // The annual salary comes from the 目前年薪 slice (capped at 50 characters), then
                // GetNianXin over the whole text, then the 目前薪资 slice. It ends up in A0109, and in
                // A01099 when it is numeric.
                if (flag9 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag9 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    // When no label follows flag9, the sentinel makes this length larger than a
                    // normal text, so the slice is skipped rather than read to the end.
                    if (flag1 - flag9 - strJobNX.Length < getTxt.Length)
                    {
                        strNianXin = getTxt.Substring(flag9 + strJobNX.Length, flag1 - flag9 - strJobNX.Length).Replace("：", "").Replace(":", "");
                        if (strNianXin.Length > 50)
                        {
                            strNianXin = strNianXin.Substring(0, 50);
                        }
                    }
                }
                if (strNianXin.Trim() == "")
                {
                    strNianXin = getBase.GetNianXin(getTxt);
                }
                if (strNianXin.Trim() == "")
                {
                    if (flag93 > 0)
                    {
                        int flag1 = 1000000;
                        foreach (FlagItem fi1 in alNames)
                        {
                            if (fi1.Index > flag93 && fi1.Index < flag1)
                            {
                                flag1 = fi1.Index;
                                string strNew = fi1.Value;
                            }
                        }
                        if (flag1 - flag93 - strJobMoneyLast.Length < getTxt.Length)
                            strNianXin = getTxt.Substring(flag93 + strJobMoneyLast.Length, flag1 - flag93 - strJobMoneyLast.Length).Replace("：", "").Replace(":", "");
                        else if (flag1 == 1000000)
                        {
                            // With no following label, the rest of the text is taken, with quotes
                            // doubled at this point.
                            strNianXin = getTxt.Substring(flag93 + strJobMoneyLast.Length, getTxt.Length - flag93 - strJobMoneyLast.Length).Replace("'", "''");
                        }
                        //去掉年以内
                        if (strNianXin.Length > 3)//add 2010-04-02
                        {
                            strNianXin = strNianXin.Substring(0, 2);
                            if (GetBaseInfo.IsNum(strNianXin))
                            {
                                strNianXin = (int.Parse(strNianXin) * 10000).ToString();
                            }
                        }
                    }
                }
                #endregion
                #region//学校、专业
                string strDegree = "";
                // Education text comes from the 教育背景, 教育经历 or 教育培训 section, in that order of
                // preference. The 专业 label, and for 教育背景 the 毕业院校 label too, are not allowed to
                // end the slice, so major and school lines stay inside the section text.
                if (flag52 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag52 && fi1.Index < flag1 && fi1.Value != strJobZy && fi1.Value != strJobBYYX)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    // For a text shorter than the sentinel, the first test fails exactly when no
                    // label follows. The else branch then takes the rest of the text capped at 400
                    // characters.
                    if (flag1 - flag52 - strJobJYBJ.Length < getTxt.Length)
                        strDegree = getTxt.Substring(flag52 + strJobJYBJ.Length, flag1 - flag52 - strJobJYBJ.Length).Replace("：", "").Replace(":", "");
                    else if (flag1 == 1000000)
                    {
                        strDegree = getTxt.Substring(flag52 + strJobJYBJ.Length, getTxt.Length - flag52 - strJobJYBJ.Length).Replace("'", "''");//modify 2010-08-21 已传简历检测问题
                        if (strDegree.Length > 400)
                        {
                            strDegree = strDegree.Substring(0, 400);
                        }
                    }
                }
                else if (flag53 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag53 && fi1.Index < flag1 && fi1.Value != strJobZy)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 - flag53 - strEducation.Length < getTxt.Length)
                        strDegree = getTxt.Substring(flag53 + strEducation.Length, flag1 - flag53 - strEducation.Length).Replace("：", "").Replace(":", "");
                    else if (flag1 == 1000000)
                    {
                        strDegree = getTxt.Substring(flag53 + strEducation.Length, getTxt.Length - flag53 - strEducation.Length).Replace("'", "''");//modify 2010-08-21 已传简历检测问题
                        if (strDegree.Length > 400)
                        {
                            strDegree = strDegree.Substring(0, 400);
                        }
                    }
                }
                else if (flag77 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag77 && fi1.Index < flag1 && fi1.Value != strJobZy)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 - flag77 - strJobTrain.Length < getTxt.Length)
                        strDegree = getTxt.Substring(flag77 + strJobTrain.Length, flag1 - flag77 - strJobTrain.Length).Replace("：", "").Replace(":", "");
                    else if (flag1 == 1000000)
                    {
                        strDegree = getTxt.Substring(flag77 + strJobTrain.Length, getTxt.Length - flag77 - strJobTrain.Length).Replace("'", "''");
                        if (strDegree.Length > 400)
                        {
                            strDegree = strDegree.Substring(0, 400);
                        }
                    }
                }

                // Quotes are doubled here because strDegree is concatenated directly into the
                // update at the end without further escaping. Text from the end-of-text branches
                // has now been doubled twice.
                strDegree = strDegree.Replace("'", "''");
                #endregion
                string strDegreeType = "";
                // Values longer than ten characters are dropped, so only short degree names reach
                // A0124.
                strDegreeType = ffra.Pxueli;
                if (strDegreeType.Length > 10)
                {
                    strDegreeType = "";
                }
                string strA0120 = "";
                // Insert timestamp stored in A0117, formatted as text, independent of the getDate
                // value written to RDate.
                string strToday = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Duplicate detection runs only when the caller asks for it, and only the first
                // branch whose condition holds issues a query. A hit returns true right away,
                // before any insert.
                if (blSameCV)
                {
                    #region 开始查重
                    /*************add 2008-01-15 修改查重,优先选择邮箱和手机**************/
                    if (getEmail.Trim() != "" && flag4 > 0)
                    {
                        string strSql3 = "";
                        // A0122 is the email column, as in the insert below. Doubling single
                        // quotes keeps the value inside its SQL string literal.
                        strSql3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmail.Replace("'", "''") + "'";
                        object obj2 = da.ExecuteScalar(strSql3);
                        if (obj2 != null)
                        {
                            // SameResumeID takes the ID of the first row the scalar query returns;
                            // int.Parse throws, and the method then returns false, if that value
                            // is not an integer.
                            SameResume = true;
                            SameResumeID = int.Parse(obj2.ToString());
                            return true;
                        }
                    }
                    else if (getEmail.Trim() != "" && (getEmail.IndexOf("163.") > 0 || getEmail.IndexOf("126.") > 0 || getEmail.IndexOf("hotmail.") > 0 || getEmail.IndexOf("yahoo.") > 0 || getEmail.IndexOf("qq.com") > 0 || getEmail.IndexOf("sina.") > 0 || getEmail.IndexOf("sohu.") > 0 || getEmail.IndexOf("gmail.") > 0))
                    {
                        //add 2008-05-12
                        string strSql3 = "";
                        strSql3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmail.Replace("'", "''") + "'";
                        object obj2 = da.ExecuteScalar(strSql3);
                        if (obj2 != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(obj2.ToString());
                            return true;
                        }
                    }
                    else if (getPhone.Trim() != "" && getPhone.Trim().Length >= 11)
                    {
                        string strSql4 = "";
                        strSql4 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + getPhone.Trim().Replace("'", "''") + "'";
                        object obj3 = da.ExecuteScalar(strSql4);
                        if (obj3 != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(obj3.ToString());
                            return true;
                        }

                    }
                    else if (strName.Trim() != "" && strName.IndexOf("先生") < 0 && strName.IndexOf("女士") < 0 && BirthDay.Trim() != "" && getBirthDay.Trim() != "")
                    {
                        string strSql1 = "";
                        strSql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + strName.Replace("'", "''") + "' and A0102='" + BirthDay.Replace("'", "''") + "' and A0103='" + getBirthDay.Replace("'", "''") + "'";
                        object obj = da.ExecuteScalar(strSql1);
                        if (obj != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(obj.ToString());
                            return true;

                        }
                    }
                    else if (getEmail.Trim() != "" && getPhone.Trim() != "" && getPhone.Trim().Length >= 11)
                    {
                        string strSql2 = "";
                        strSql2 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmail.Replace("'", "''") + "' and A0118='" + getPhone.Trim().Replace("'", "''") + "'";
                        object obj2 = da.ExecuteScalar(strSql2);
                        if (obj2 != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(obj2.ToString());
                            return true;

                        }
                    }
                    else
                    {
                        TDataAccess daSame2 = new TDataAccess();
                        string strSqlSame2 = "";
                        strSqlSame2 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                        if (strName != "")
                            strSqlSame2 = strSqlSame2 + " and A0101='" + strName.Replace("'", "''") + "'";
                        if (BirthDay != "")
                            strSqlSame2 = strSqlSame2 + " and A0102='" + BirthDay.Replace("'", "''") + "'";
                        if (getPhone != "")
                            strSqlSame2 = strSqlSame2 + " and A0118='" + getPhone.Replace("'", "''") + "'";
                        object objSame2 = daSame2.ExecuteScalar(strSqlSame2);
                        if (objSame2 != null)
                        {
                            SameResumeID = int.Parse(objSame2.ToString());
                            SameResume = true;
                            return true;
                        }
                    }


                    #endregion
                    // The repeat setting is read from GetBaseInfo on each call. "2" rejects
                    // resumes that have neither email nor phone; "1" and "2" both add a phone-only
                    // lookup when email and a full-length phone are present.
                    if (GetBaseInfo.GetInputCVRepeatFlagParam() == "1" || GetBaseInfo.GetInputCVRepeatFlagParam() == "2")
                    {
                        if (GetBaseInfo.GetInputCVRepeatFlagParam() == "2" && getEmail.Trim() == "" && getPhone.Trim() == "")
                        {
                            return false;
                        }

                        if (getEmail.Trim() != "" && getPhone.Trim() != "" && getPhone.Trim().Length >= 11)
                        {
                            string strSql5 = "";
                            strSql5 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + getPhone.Trim().Replace("'", "''") + "'";
                            object obj5 = da.ExecuteScalar(strSql5);
                            if (obj5 != null)
                            {
                                SameResume = true;
                                SameResumeID = int.Parse(obj5.ToString());
                                return true;

                            }
                        }

                    }
                }

                //居住地
                string strJuzhudi = "";

                // The residence field tries 户口所在地, 户口, 原籍, 籍贯 and 户籍 in order, using only the
                // first one found past position 0.
                if (flag75 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    { 

                        if (fi1.Index > flag75 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    // With no later label, or an out-of-range length, at most four characters
                    // after 户口所在地 are taken. Math.Min keeps a label near the end of the text from
                    // overrunning it.
                    if (flag1 == 1000000 || flag1 - flag75 - strJobHK2.Length > getTxt.Length || flag1 - flag75 - strJobHK2.Length < 0)
                    {
                        strJuzhudi = getTxt.Substring(flag75 + strJobHK2.Length, Math.Min(4, getTxt.Length - flag75 - strJobHK2.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                        strJuzhudi = getTxt.Substring(flag75 + strJobHK2.Length, flag1 - flag75 - strJobHK2.Length).Replace("：", "").Replace(":", "");
                }
                else if (flag8 > 0 && flag8 > flag4)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag8 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000)
                    {
                        strJuzhudi = getTxt.Substring(flag8 + strJobHK.Length, flag1 - flag8 - strJobHK.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (flag46 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag46 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag46 - strJobHKAdd.Length > 0)
                    {
                        strJuzhudi = getTxt.Substring(flag46 + strJobHKAdd.Length, flag1 - flag46 - strJobHKAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (flag64 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag64 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag64 - strJobQHK.Length > 0)
                    {
                        strJuzhudi = getTxt.Substring(flag64 + strJobQHK.Length, flag1 - flag64 - strJobQHK.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (flag80 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag80 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag80 - strJobHK3.Length > 0)
                    {
                        strJuzhudi = getTxt.Substring(flag80 + strJobHK3.Length, flag1 - flag80 - strJobHK3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A residence slice over 100 characters is cut to its first two characters.
                if (strJuzhudi.Length > 100)
                {
                    strJuzhudi = strJuzhudi.Substring(0, 2);
                }
                // Value order must match the columns A0101, A0102, A0103, A0112, A0109, A0110,
                // A0122, A0116, A0117, A0118, A0104, A0111, A0125, A0124 listed in strAll2. A0110
                // is inserted empty and filled by the later updates.
                strInsert = "'" + strName.Replace("'", "''") + "','" + BirthDay.Replace("'", "''") + "','" + getBirthDay.Replace("'", "''") + "','" + GetA540.Replace("'", "''") + "','" + strNianXin.Replace("'", "''") + "'";
                strInsert = strInsert + ",'','" + getEmail.Replace("'", "''") + "','" + strA0120 + "','" + strToday + "','" + getPhone.Replace("'", "''") + "'";
                strInsert = strInsert + ",'" + getNianXian.Replace("'", "''") + "','" + strJuzhudi.Replace("'", "''") + "','" + strFormartCv + "'";
                strInsert = strInsert + ",'" + strDegreeType.Replace("'", "''") + "'";

                // Still empty when the row is inserted. It is computed from the work detail
                // afterwards and written to A0201 by the first update.
                string strBeginWorkYear = "";
                // 寻求职位 stands in for 目标职能. Both labels are four characters, so slicing with
                // strJobQwzw2.Length below stays correct for either match.
                if (flag68 < 0)
                {
                    flag68 = getBase.GetMatchIndex("寻求职位", getTxt);
                }
                string strQwgzdd = "";//期望工作地点
                string strQwxznx = "";//期望薪资
                string strQwhy = "";//期望行业
                string strQwzw = "";//期望职位

                // Preferred-location text comes from 目标地点. 期望工作地点 is used further down only when
                // 目标地点 is absent.
                if (flag66 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag66 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000)
                    {
                        strQwgzdd = getTxt.Substring(flag66 + strJobQwgzdd2.Length, flag1 - flag66 - strJobQwgzdd2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Preferred salary comes from 期望工资, else from 期望月薪：, each capped at 20 characters;
                // a missing following label leaves it empty.
                if (flag67 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag67 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000)
                    {
                        strQwxznx = getTxt.Substring(flag67 + strJobQwxznx2.Length, flag1 - flag67 - strJobQwxznx2.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strQwxznx.Length > 20)
                    {
                        strQwxznx = strQwxznx.Substring(0, 20);
                    }
                }
                else if (flag90 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag90 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000)
                    {
                        strQwxznx = getTxt.Substring(flag90 + strqwyx.Length, flag1 - flag90 - strqwyx.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strQwxznx.Length > 20)
                    {
                        strQwxznx = strQwxznx.Substring(0, 20);
                    }
                }
                // The position slice is taken only when its length is positive and below the text
                // length, which also excludes the sentinel case for texts shorter than it.
                if (flag68 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag68 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 - flag68 - strJobQwzw2.Length > 0 && flag1 - flag68 - strJobQwzw2.Length < getTxt.Length)
                    {
                        strQwzw = getTxt.Substring(flag68 + strJobQwzw2.Length, flag1 - flag68 - strJobQwzw2.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // The 期望行业 slice is used only when 希望行业 was not found; the 希望行业 label itself is
                // never sliced. Its value is capped at 500 characters.
                if (flag65 < 0 && flag31 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag31 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag31 - strJobQwhy.Length > 0)
                    {
                        strQwhy = getTxt.Substring(flag31 + strJobQwhy.Length, flag1 - flag31 - strJobQwhy.Length).Replace("：", "").Replace(":", "");
                        if (strQwhy.Length > 500)
                        {
                            strQwhy = strQwhy.Substring(0, 500);
                        }
                    }
                }
                if (strQwhy.Length > 500)
                {
                    strQwhy = strQwhy.Substring(0, 300);
                }


                // Fallback location from 期望工作地点 when 目标地点 is missing. Anything over 90 characters
                // is then cut to its first two characters.
                if (flag66 < 0 && flag30 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag30 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag30 - strJobQwgzdd.Length > 0)
                    {
                        strQwgzdd = getTxt.Substring(flag30 + strJobQwgzdd.Length, flag1 - flag30 - strJobQwgzdd.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (strQwgzdd.Length > 90)
                {
                    strQwgzdd = strQwgzdd.Substring(0, 2);
                }
                // The 期望职位 label is used only when neither 目标职能 nor 寻求职位 was found, and the result
                // is capped at 100 characters.
                if (flag68 < 0 && flag28 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag28 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag28 - strJobQwzw.Length > 0)
                    {
                        strQwzw = getTxt.Substring(flag28 + strJobQwzw.Length, flag1 - flag28 - strJobQwzw.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strQwzw.Length > 100)
                {
                    strQwzw = strQwzw.Substring(0, 100);
                }
                // strQwzw is quote-doubled here, so the VALUES list uses it as is while the other
                // expected-job fields are escaped there.
                strQwzw = strQwzw.Replace("'", "''");

                // The company slice tries 公司名称：, ]公司：, 公司： and 现工作单位： in order. The first two skip
                // 公司： as a boundary: when 公司： is first found inside ]公司：, one character after its
                // start, it would otherwise end the slice before any value.
                string strDanweigongsi = "";
                if (flag100 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag100 && fi1.Index < flag1 && fi1.Value != strCompnay)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag100 - strGongsimincheng.Length > 0)
                    {
                        // Removes the full-width colon and a closing bracket. Values over 30
                        // characters are cut to 26; the later branches allow up to 99, except
                        // 现工作单位：, which cuts long values to 30.
                        strDanweigongsi = getTxt.Substring(flag100 + strGongsimincheng.Length, flag1 - flag100 - strGongsimincheng.Length).Replace("：", "").Replace("]", "");

                        if (strDanweigongsi.Length > 30)
                        {
                            strDanweigongsi = strDanweigongsi.Substring(0, 26);
                        }

                    }
                }
                else if (flag92 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag92 && fi1.Index < flag1 && fi1.Value != strCompnay)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag92 - strCompnay2.Length > 0)
                    {
                        strDanweigongsi = getTxt.Substring(flag92 + strCompnay2.Length, flag1 - flag92 - strCompnay2.Length).Replace("：", "").Replace("]", "");
                        if (strDanweigongsi.Length > 99)
                        {
                            strDanweigongsi = strDanweigongsi.Substring(0, 99);
                        }
                    }
                }
                else if (flag86 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag86 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag86 - strCompnay.Length > 0)
                    {
                        // The word 目前 is removed from the value along with the colon.
                        strDanweigongsi = getTxt.Substring(flag86 + strCompnay.Length, flag1 - flag86 - strCompnay.Length).Replace("：", "").Replace("目前", "");
                        if (strDanweigongsi.Length > 99)
                        {
                            strDanweigongsi = strDanweigongsi.Substring(0, 99);
                        }
                    }
                }
                else if (flag105 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag105 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag105 - strG113.Length > 0)
                    {
                        strDanweigongsi = getTxt.Substring(flag105 + strG113.Length, flag1 - flag105 - strG113.Length).Replace("：", "");
                        if (strDanweigongsi.Length > 99)
                        {
                            strDanweigongsi = strDanweigongsi.Substring(0, 30);
                        }
                    }
                }

                // The current-position field tries 所任职位：, 现任职务：, 职务：, 职位： and 岗位名称, in that order.
                // Get51jobA0206 fills it by reference only when none of them was found; values
                // over 20 characters are usually cut to 12.
                string strJobIntention = "";
                if (flag101 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag101 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag101 - strSUoRnZW.Length > 0)
                    {
                        strJobIntention = getTxt.Substring(flag101 + strSUoRnZW.Length, flag1 - flag101 - strSUoRnZW.Length).Replace("：", "");
                        if (strJobIntention.Length > 20)
                        {
                            // A long value keeps its first 12 characters, and any 期望 in them is
                            // removed; for 职务： the word 所在 is removed instead.
                            strJobIntention = strJobIntention.Substring(0, 12).Replace("期望", "");
                        }

                    }
                }
                else if (flag106 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag106 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag106 - strG114.Length > 0)
                    {
                        strJobIntention = getTxt.Substring(flag106 + strG114.Length, flag1 - flag106 - strG114.Length).Replace("：", "");
                        if (strJobIntention.Length > 20)
                        {
                            strJobIntention = strJobIntention.Substring(0, 12).Replace("期望", "");
                        }
                    }
                }
                else if (flag94 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag94 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000)
                    {
                        strJobIntention = getTxt.Substring(flag94 + strZW2.Length, flag1 - flag94 - strZW2.Length).Replace("：", "");
                        if (strJobIntention.Length > 20)
                        {
                            strJobIntention = strJobIntention.Substring(0, 12).Replace("所在", "");
                        }
                    }
                }
                else if (flag87 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag87 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000)
                    {
                        strJobIntention = getTxt.Substring(flag87 + strZW.Length, flag1 - flag87 - strZW.Length).Replace("：", "");
                        if (strJobIntention.Length > 20)
                        {
                            strJobIntention = strJobIntention.Substring(0, 12).Replace("期望", "");
                        }
                        strJobIntention = strJobIntention.Replace("最高", "");
                    }
                }
                else if (flag99 > 0)
                {
                    int flag1 = 1000000;
                    foreach (FlagItem fi1 in alNames)
                    {
                        if (fi1.Index > flag99 && fi1.Index < flag1)
                        {
                            flag1 = fi1.Index;
                            string strNew = fi1.Value;
                        }
                    }
                    if (flag1 != 1000000 && flag1 - flag99 - strGangwei.Length > 0)
                    {
                        strJobIntention = getTxt.Substring(flag99 + strGangwei.Length, flag1 - flag99 - strGangwei.Length).Replace("：", "");
                        if (strJobIntention.Length > 20)
                        {
                            // For 岗位名称, a long value is cut just before 月薪 when that word appears
                            // after position 0; otherwise the 12-character rule applies.
                            int iskg = strJobIntention.IndexOf("月薪");
                            if (iskg > 0 && iskg < strJobIntention.Length)
                            {
                                strJobIntention = strJobIntention.Substring(0, iskg);
                            }
                            else
                            {
                                strJobIntention = strJobIntention.Substring(0, 12).Replace("期望", "");
                            }
                        }
                    }
                }

                else
                {
                    Get51jobA0206(getTxt, ref strJobIntention);
                }

                if (strJobIntention.Trim() == "")
                {
                    // Fallback pattern: 2 to 25 CJK characters, full-width parentheses or slashes
                    // between 所任职位： and 工作地点：, with both labels then removed.
                    r = new Regex(@"所任职位：[\u4e00-\u9fa5\（\/\）]{2,25}工作地点：");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strJobIntention = gc[0].Value;
                    if (strJobIntention.Trim() != "")
                    {
                        strJobIntention = strJobIntention.Replace("所任职位：", "").Replace("工作地点：", "");
                    }
                }

                // Values over 30 characters are cut to their first 10.
                if (strJobIntention.Length > 30)
                {
                    strJobIntention = strJobIntention.Substring(0, 10);
                }

                TDataAccess daTmp = new TDataAccess();
                // Failures in building or running the insert, such as an unparseable getDate, set
                // the result to false here instead of reaching the outer catch.
                try
                {
                    string strA0190 = "";
                    strA0190 = getUser;
                    // A non-empty getDate must be parseable by Convert.ToDateTime. It is rewritten
                    // as "yyyy-MM-dd HH:mm:ss" for RDate.
                    if (getDate == "")
                    {
                        DateTime dt1 = DateTime.Now;
                        getDate = dt1.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        DateTime dt1 = Convert.ToDateTime(getDate);
                        getDate = dt1.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    // Values run A0201–A0205 (start year, location, industry, position, salary),
                    // then the fourteen strInsert values, then CreUser, subject, RDate, A0105
                    // (marital status), F4 (company) and A0206 (current position): 25 in all,
                    // matching strAll2 one for one.
                    strInsert2 = "";
                    strInsert2 = strInsert2 + "'" + strBeginWorkYear + "','" + strQwgzdd.Replace("'", "''") + "'";
                    strInsert2 = strInsert2 + ",'" + strQwhy.Replace("'", "''") + "','" + strQwzw + "','" + strQwxznx.Replace("'", "''") + "'";
                    strInsert2 = strInsert2 + "," + strInsert + ",'" + strA0190.Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "'";
                    strInsert2 = strInsert2 + ",'" + getMarry + "','" + strDanweigongsi.Replace("'", "''") + "'";
                    strInsert2 = strInsert2 + ",'" + strJobIntention.Replace("'", "''") + "' ";

                    string strAll2 = "";
                    // Column order here is the contract with the VALUES list above; adding a field
                    // means adding it at the same place in both strings.
                    strAll2 = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strAll2 = strAll2 + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";
                    string strSql1 = "insert into ZPResumeInfo(" + strAll2 + ")values(" + strInsert2 + ")";
                    // The batch returns @@IDENTITY, the last identity value in the session, which
                    // becomes the ID that every follow-up statement keys on.
                    strSql1 = strSql1 + "; select @@IDentity";

                    object obj11 = daTmp.ExecuteScalar(strSql1);

                    // A null scalar counts as a failed insert. Once it is non-null the result is
                    // true, even if every later statement fails.
                    if (obj11 != null)
                    {

                        //插入成功
                        blReturnTF = true;
                        // Follow-up enrichment: exceptions here are caught and ignored, so the
                        // main row stays with whatever has been written so far.
                        try
                        {
                            string strSql = "";
                            int flagKnowSelf = -1;
                            int flagWorkProject = -1;
                            int flagEducation = -1;
                            int flagCertificate = -1;
                            int flagOtherSkill = -1;
                            int flagITSkill = -1;
                            int flagTraining = -1;
                            string strTxt = "";
                            strTxt = getTxt;
                            // These headings are added to alNames only now, so they can end the
                            // work-detail slice below without having affected the fields read
                            // before the insert.
                            flagKnowSelf = getBase.GetMatchIndex(KnowSelf, strTxt);
                            alNames.Add(new FlagItem(flagKnowSelf, KnowSelf));
                            flagWorkProject = getBase.GetMatchIndex(WorkProject, strTxt);
                            alNames.Add(new FlagItem(flagWorkProject, WorkProject));
                            flagEducation = getBase.GetMatchIndex(Education, strTxt);
                            // When 教育经历 is missing, 教育背景 is searched instead, and Education is
                            // reassigned to it.
                            if (flagEducation < 0)
                            {
                                Education = "教育背景";
                                flagEducation = getBase.GetMatchIndex(Education, strTxt);
                                alNames.Add(new FlagItem(flagEducation, Education));
                            }
                            else
                            {
                                alNames.Add(new FlagItem(flagEducation, Education));
                            }
                            flagCertificate = getBase.GetMatchIndex(Certificate, strTxt);
                            alNames.Add(new FlagItem(flagCertificate, Certificate));
                            // The language-skill heading is looked for only after the education
                            // heading, else after flag722, else anywhere. Mentions in earlier
                            // parts of the text therefore do not become a boundary.
                            if (flagEducation > 0)
                            {
                                flagOtherSkill = strTxt.IndexOf(OtherSkill, flagEducation);
                                alNames.Add(new FlagItem(flagOtherSkill, OtherSkill));
                            }
                            else if (flag722 > 0)
                            {
                                flagOtherSkill = strTxt.IndexOf(OtherSkill, flag722);
                                alNames.Add(new FlagItem(flagOtherSkill, OtherSkill));
                            }
                            else
                            {
                                flagOtherSkill = getBase.GetMatchIndex(OtherSkill, strTxt);
                                alNames.Add(new FlagItem(flagOtherSkill, OtherSkill));
                            }
                            flagITSkill = getBase.GetMatchIndex(ITSkill, strTxt);
                            alNames.Add(new FlagItem(flagITSkill, ITSkill));
                            flagTraining = getBase.GetMatchIndex(Training, strTxt);
                            alNames.Add(new FlagItem(flagTraining, Training));
                            string strWorkDetail = "";
                            string strF2 = "";
                            // Values over 20 characters are cut to their first 8 before going to
                            // column F2.
                            strF2 = getBase.GetF2(getTxt);
                            if (strF2.Length > 20)
                            {
                                strF2 = strF2.Substring(0, 8);
                            }
                            // The work detail runs from after the work heading to the next label,
                            // ignoring 居住地 and 专业 as boundaries. With no label after it, the
                            // detail runs to the end of the text, capped at 800 characters.
                            if (flag72 > 0)
                            {
                                int flag1 = 1000000;
                                foreach (FlagItem fi1 in alNames)
                                {
                                    if (fi1.Index > flag72 && fi1.Index < flag1 && fi1.Value != strJobDq && fi1.Value != strJobZy)
                                    {
                                        flag1 = fi1.Index;
                                        string strNew = fi1.Value;
                                    }
                                }
                                // For a text shorter than the sentinel, the length test fails
                                // whenever no label follows; the explicit sentinel branch below
                                // then handles the rest of the text.
                                if (flag1 != 1000000 && flag1 - flag72 - strJobWork.Length < strTxt.Length)
                                {
                                    strWorkDetail = strTxt.Substring(flag72 + strJobWork.Length, flag1 - flag72 - strJobWork.Length).Replace("'", "''");
                                }
                                else if (flag1 == 1000000)
                                {
                                    strWorkDetail = strTxt.Substring(flag72 + strJobWork.Length, strTxt.Length - flag72 - strJobWork.Length).Replace("'", "''");
                                    if (strWorkDetail.Length > 800)
                                    {
                                        strWorkDetail = strWorkDetail.Substring(0, 800);
                                    }
                                }
                            }
                            else if (flag722 > 0)
                            {
                                int flag1 = 1000000;
                                foreach (FlagItem fi1 in alNames)
                                {
                                    if (fi1.Index > flag722 && fi1.Index < flag1 && fi1.Value != strJobDq && fi1.Value != strJobZy)
                                    {
                                        flag1 = fi1.Index;
                                        string strNew = fi1.Value;
                                    }
                                }
                                if (flag1 != 1000000 && flag1 - flag722 - strJobYearExp.Length < strTxt.Length)
                                {
                                    strWorkDetail = strTxt.Substring(flag722 + strJobYearExp.Length, flag1 - flag722 - strJobYearExp.Length).Replace("'", "''");
                                }
                                else if (flag1 == 1000000)
                                {
                                    strWorkDetail = strTxt.Substring(flag722 + strJobYearExp.Length, strTxt.Length - flag722 - strJobYearExp.Length).Replace("'", "''");
                                    if (strWorkDetail.Length > 800)
                                    {
                                        strWorkDetail = strWorkDetail.Substring(0, 800);
                                    }
                                }
                            }
                            if (strDanweigongsi.Trim() == "")
                            {
                                strDanweigongsi = strDjPosition;
                            }
                            // The start year is derived only from the work-detail text. The
                            // company also falls back to GetF4 over that detail before the whole
                            // text is searched.
                            if (strWorkDetail.Trim() != "")
                            {
                                strBeginWorkYear = getBase.GetBeginWorkYear(strWorkDetail);
                                if (strDanweigongsi.Trim() == "")
                                {
                                    strDanweigongsi = getBase.GetF4(strWorkDetail);
                                }
                            }
                            // When nothing has produced a company yet, GetF4 and then
                            // GetF4ForChinaHR are run over the full resume.
                            if (strDanweigongsi.Trim() == "")
                            {
                                strDanweigongsi = getBase.GetF4(getTxt);
                                if (strDanweigongsi.Trim() == "")
                                {
                                    if (strCompany.Trim() != "")
                                    {
                                        strDanweigongsi = getBase.GetF4ForChinaHR(strCompany);
                                    }
                                    if (strDanweigongsi == "")
                                    {
                                        strDanweigongsi = getBase.GetF4ForChinaHR(getTxt);
                                    }
                                }
                            }
                            // Cuts the company name just before 行业 when it appears after the first
                            // character, dropping an industry suffix caught by the slice.
                            if (strDanweigongsi != "")
                            {
                                int iHangye = strDanweigongsi.IndexOf("行业");
                                if (iHangye > 0)
                                {
                                    strDanweigongsi = strDanweigongsi.Substring(0, iHangye);
                                }
                            }
                            // Removes '?' from the position, name and birth columns and sets A0125
                            // to the new ID. The work detail goes into F1 through the @strF2
                            // parameter, while strF2 itself is written as a literal to F2.
                            // strDegree is written without escaping because it was doubled
                            // earlier.
                            strSql = "update ZPResumeInfo set A0206=replace(A0206,'?',''),a0101=replace(a0101,'?',''),A0103=replace(A0103,'?',''),F4='" + strDanweigongsi.Replace("'", "''") + "',A0125='" + obj11.ToString() + "',A0201='" + (strBeginWorkYear ?? "").Replace("'", "''") + "',A0110='" + strDegree + "',F1=@strF2,F2='" + strF2.Replace("'", "''") + "' where ID=" + obj11.ToString();
                            SqlCommand cmd = new SqlCommand(strSql);
                            SqlParameter param = cmd.Parameters.Add("@strF2", SqlDbType.Text);
                            // As a parameter value, the text needs no quote doubling; quotes are
                            // swapped for ’, and the '' pairs doubled during slicing become ’’.
                            param.Value = strWorkDetail.Replace("'", "’");
                            da.ExecuteNonQuery(cmd);
                            // Stores the full text with name, email and phone appended, each
                            // followed by "$$$". A failure here does not stop the following steps.
                            try
                            {
                                strSql = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + obj11.ToString() + ",@Content)";
                                cmd = new SqlCommand(strSql);
                                param = cmd.Parameters.Add("@Content", SqlDbType.Text);
                                param.Value = getTxt.Replace("'", "’") + "$$$" + strName.Replace("'", "’") + "$$$" + getEmail.Replace("'", "’") + "$$$" + getPhone.Replace("'", "’") + "$$$";
                                da.ExecuteNonQuery(cmd);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                // Turns the source code returned by AnanlyResumeForNewWWW into the
                                // text stored in CVSource by the update at the end of this block.
                                string strCVSource = GetBaseInfo.GetCVSource(iSource);
                                string strFirstCompany = "";
                                string strFirstTitle = "";
                                if (ffra.alWork != null && ffra.alWork.Count > 0)
                                {
                                    string strWorkSql = "";
                                    // One insert per work entry from the analyser, all in one
                                    // batch. An entry that throws while being built is skipped;
                                    // the rest are still sent.
                                    foreach (TWork work in ffra.alWork)
                                    {
                                        try
                                        {
                                            int iCur = 0;
                                            // Date separators are turned into hyphens and 至 is
                                            // removed, so "YYYY年M月" becomes "YYYY-M-".
                                            string strBegin = work.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                            string strEnd = work.strEnd;
                                            // A leading hyphen, as in "-YYYY.MM", is dropped when
                                            // the value is longer than three characters.
                                            if (strEnd.IndexOf("-") == 0 && strEnd.Length > 3)
                                            {
                                                strEnd = strEnd.Substring(1, strEnd.Length - 1);
                                            }
                                            strEnd = strEnd.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                            // An end containing 至 or 今 marks a current job: the
                                            // end date is cleared and IsCur becomes 1.
                                            if (work.strEnd.IndexOf("至") >= 0 || work.strEnd.IndexOf("今") >= 0)
                                            {
                                                strEnd = "";
                                                iCur = 1;
                                            }
                                            // "&#160;" is removed, "&#x20;" becomes a space, and
                                            // any remaining "&#" is stripped. Titles and companies
                                            // over 50 characters are cut to 40.
                                            string strWorkTitle = work.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            if (strWorkTitle.Length > 50)
                                            {
                                                strWorkTitle = strWorkTitle.Substring(0, 40);
                                            }
                                            string strWorkInfo = work.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            string strWorkCompany = work.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            if (strWorkCompany.Length > 50)
                                            {
                                                strWorkCompany = strWorkCompany.Substring(0, 40);
                                            }
                                            // The first non-blank company and title are kept. The
                                            // update at the end of this block writes them to F4
                                            // and A0206, replacing the values found by the label
                                            // slices.
                                            if (strFirstCompany.Trim() == "")
                                            {
                                                strFirstCompany = strWorkCompany;
                                            }
                                            if (strFirstTitle.Trim() == "")
                                            {
                                                strFirstTitle = strWorkTitle;
                                            }
                                            // '^' and '§' are removed from company and title
                                            // before quoting. The detail text only has its quotes
                                            // doubled.
                                            strWorkSql = strWorkSql + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" + obj11.ToString() + ",'" + strBegin.Replace("'", "''") + "','" + strEnd.Replace("'", "''") + "','" + strWorkCompany.Replace("^", "").Replace("§", "").Replace("'", "''") + "','" + strWorkTitle.Replace("^", "").Replace("§", "").Replace("'", "''") + "','" + strWorkInfo.Replace("'", "''") + "'," + iCur.ToString() + ") ";
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    if (strWorkSql.Trim() != "")
                                    {
                                        da.ExecuteNonQuery(strWorkSql);
                                    }
                                }
                                string strSchool = "";
                                string strMajor = "";
                                try
                                {
                                    string strEduSql = "";
                                    if (ffra.alEducation != null && ffra.alEducation.Count > 0)
                                    {
                                        foreach (TWork edu in ffra.alEducation)
                                        {
                                            // The school and major for the summary columns come
                                            // from the first entry, and are overwritten by each
                                            // later entry titled 大专 or 本科, so the last such entry
                                            // wins.
                                            if (strSchool == "")
                                            {
                                                strSchool = edu.strCompany;
                                                strMajor = edu.strDept;
                                            }
                                            else if (edu.strTitle == "大专" || edu.strTitle == "本科")
                                            {
                                                strSchool = edu.strCompany;
                                                strMajor = edu.strDept;
                                            }
                                            // School985 and School211 are asked only for a
                                            // non-blank school name; their results go to F10 and
                                            // F11, and stay 0 otherwise.
                                            int i985 = 0;
                                            int i211 = 0;
                                            if (edu.strCompany.Trim() != "")
                                            {
                                                i985 = ffra.School985(edu.strCompany);
                                                i211 = ffra.School211(edu.strCompany);
                                            }
                                            string strIndustry = "";
                                            if (edu.strIndustry != null)
                                            {
                                                strIndustry = edu.strIndustry;
                                            }
                                            // strBegin and strEnd may be null and are then stored
                                            // as empty strings. The school, department, title and
                                            // detail values are used without a null check, so a
                                            // null there throws and skips the whole education
                                            // batch.
                                            strEduSql = strEduSql + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail,F10,F11,GeneralFlag) values (" + obj11.ToString() + ",'" + (edu.strBegin ?? "").Replace("'", "''") + "','" + (edu.strEnd ?? "").Replace("'", "''") + "','" + edu.strCompany.Replace("^", "").Replace("§", "").Replace("'", "''") + "','" + edu.strDept.Replace("^", "").Replace("§", "").Replace("'", "''") + "','" + edu.strTitle.Replace("^", "").Replace("§", "").Replace("'", "''") + "','" + edu.strDetail.Replace("'", "''") + "'," + i985.ToString() + "," + i211.ToString() + ",'" + strIndustry.Replace("'", "''") + "')";
                                        }
                                        if (strEduSql != "")
                                        {
                                            da.ExecuteNonQuery(strEduSql);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    string strProjectSql = "";
                                    if (ffra.alProject != null && ffra.alProject.Count > 0)
                                    {
                                        foreach (TWork project in ffra.alProject)
                                        {
                                            string strProjectBegin = "";
                                            if (project.strBegin != null)
                                            {
                                                strProjectBegin = project.strBegin;
                                            }
                                            string strProjectEnd = "";
                                            if (project.strEnd != null)
                                            {
                                                strProjectEnd = project.strEnd;
                                            }
                                            // A project with a blank end date counts as current
                                            // (IsCur 1).
                                            int iProjectCur = 0;
                                            if (strProjectEnd.Trim() == "")
                                            {
                                                iProjectCur = 1;
                                            }
                                            else
                                            {
                                                iProjectCur = 0;
                                            }
                                            string strProjectName = "";
                                            if (project.strCompany != null)
                                            {
                                                strProjectName = project.strCompany;
                                                // Name over 98 characters is cut to 90, title over
                                                // 100 after trimming to 90, and detail over 3900
                                                // after trimming to 3800.
                                                if (strProjectName.Length > 98)
                                                {
                                                    strProjectName = strProjectName.Substring(0, 90);
                                                }
                                            }
                                            string strProjectTitle = "";
                                            if (project.strTitle != null)
                                            {
                                                strProjectTitle = project.strTitle;
                                                if (strProjectTitle.Trim().Length > 100)
                                                {
                                                    strProjectTitle = strProjectTitle.Substring(0, 90);
                                                }
                                            }
                                            string strProjectDetail = "";
                                            if (project.strDetail != null)
                                            {
                                                strProjectDetail = project.strDetail;
                                                if (strProjectDetail.Trim().Length > 3900)
                                                {
                                                    strProjectDetail = strProjectDetail.Substring(0, 3800);
                                                }
                                            }
                                            // Projects with neither a detail nor a name are not
                                            // inserted.
                                            if (strProjectDetail.Trim() != "" || strProjectName.Trim() != "")
                                            {
                                                strProjectSql = strProjectSql + " insert into ZPResumeProject (IsCur,ResumeID,YearB,YearE,Project,Title,detail) values (" + iProjectCur.ToString() + "," + obj11.ToString() + ",'" + strProjectBegin.Replace("'", "''") + "','" + strProjectEnd.Replace("'", "''") + "','" + strProjectName.Replace("^", "").Replace("§", "").Replace("'", "''") + "','" + strProjectTitle.Replace("^", "").Replace("§", "").Replace("'", "''") + "','" + strProjectDetail.Replace("'", "''") + "')";
                                            }
                                        }
                                        if (strProjectSql != "")
                                        {
                                            da.ExecuteNonQuery(strProjectSql);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                string strUpdate = "";
                                // The analyser's A0110 and PX1 values replace the education text
                                // written by the earlier update, after the same entity cleanup as
                                // the work entries.
                                string strA0110 = ffra.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                string strPX1 = ffra.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                strUpdate = "update zpresumeinfo set A0110='" + strA0110.Replace("'", "''") + "',PX1='" + strPX1.Replace("'", "''") + "'";
                                // Each optional column is added only when its source is non-blank,
                                // so existing values are kept where the analyser found nothing.
                                // The first company must also be under 50 characters.
                                if (strFirstCompany.Trim() != "" && strFirstCompany.Trim().Length < 50)
                                {
                                    strUpdate = strUpdate + ",F4='" + strFirstCompany.Replace("^", "").Replace("§", "").Replace("'", "''").Replace("?", "") + "'";
                                }
                                if (strFirstTitle.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",A0206='" + strFirstTitle.Replace("^", "").Replace("§", "").Replace("'", "''").Replace("?", "") + "'";
                                }
                                if (ffra.Pusernamejob.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",A0101='" + ffra.Pusernamejob.Replace("'", "''") + "'";
                                }
                                if (strCVSource.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",CVSource='" + strCVSource.Replace("'", "''") + "'";
                                }
                                if (ffra.PbirthDay.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",A0103='" + ffra.PbirthDay.Replace("'", "''") + "'";
                                }
                                // The test is on the analyser's raw value, but the written value
                                // is strDegreeType. That value was cleared when over ten
                                // characters, so A0124 can be set to empty here.
                                if (ffra.Pxueli != "")
                                {
                                    strUpdate = strUpdate + ",A0124='" + strDegreeType.Replace("'", "''") + "'";
                                }
                                if (ffra.PjuzhuAdd.Trim() != "")
                                {
                                    // The residence goes through FormatCity before being stored in
                                    // A0112, unlike the raw value inserted earlier.
                                    strUpdate = strUpdate + ",A0112='" + getBase.FormatCity(ffra.PjuzhuAdd).Replace("'", "''") + "'";
                                }
                                if (ffra.Pemail.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",A0122='" + ffra.Pemail.Replace("'", "''") + "'";
                                }
                                if (strSchool.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",School='" + strSchool.Replace("'", "''") + "'";
                                }
                                if (strMajor.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",Major='" + strMajor.Replace("'", "''") + "'";
                                }
                                if (ffra.PhukouAdd.Trim() != "")
                                {
                                    strUpdate = strUpdate + ",A0111='" + ffra.PhukouAdd.Replace("'", "''") + "'";
                                }
                                // The statement is run as one update keyed on the new ID. Its
                                // failure is caught by the surrounding try and only skips this
                                // block.
                                strUpdate = strUpdate + " where id=" + obj11.ToString();
                                da.ExecuteNonQuery(strUpdate);
                            }
                            catch (Exception)
                            {
                            }
                            // The salary is concatenated without quotes, so it is written only
                            // after IsNum accepts it, as in the "150000" produced from "15万/年".
                            if (strNianXin != "" && GetBaseInfo.IsNum(strNianXin))
                            {
                                strSql = "update ZPResumeInfo set A01099=" + strNianXin + " where ID=" + obj11.ToString();
                                da.ExecuteNonQuery(strSql);
                            }
                            if (strExpPosition.Trim() != "")
                            {
                                strSql = "update ZPResumeInfo set PX1=@Content where ID=" + obj11.ToString();
                                cmd = new SqlCommand(strSql);
                                param = cmd.Parameters.Add("@Content", SqlDbType.Text);
                                param.Value = strExpPosition.Replace("'", "’");
                                da.ExecuteNonQuery(cmd);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        blReturnTF = false;
                    }
                }
                catch
                {
                    blReturnTF = false;
                }
            
            }
            catch (Exception ex)
            {
                blReturnTF = false;
            }
            // At this point the result is true only when the main insert returned an ID.
            return blReturnTF;
        }

    }
}
