/*
 * Pulls candidate fields out of one résumé, given both as HTML (sourceHtml) and as flattened plain
 * text (getTxt). Results go into members of the partial class, such as Pusernamejob, PbirthDay,
 * PF4, PA0110, PA0206 and the alWork list, rather than being returned. The method returns true
 * only when the whole outer try block finishes. It first records where many Chinese field labels
 * sit in the text, as FlagItem index/label pairs in alist; most fields are then read as the text
 * between one label and the nearest label after it. The work-history block is cut into dated
 * entries that become TWork objects, while education, project, name, birth, phone, email and
 * salary fall back through chains of regexes and helper calls, and fromFlag 4 or 2 adds extra date
 * handling at the end.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        //foxmail
        public Boolean FlagFoxmailInfoJobcnNew(String sourceHtml, String getTxt, String getUser, Int32 fromFlag)
        {
            // boolResult is set to true only by the last statement of the try. Any exception that
            // escapes the inner catch blocks jumps to the outer catch and makes the method return
            // false. Members assigned before the failure keep the values they already received, so
            // a caller that gets false can still see a partly filled set of fields from this
            // résumé together with leftovers from earlier calls.
            Boolean boolResult = false;
            try
            {
                // getInfo supplies GetMatchIndex, which this method calls with plain labels and
                // with regex patterns alike. Throughout the method a negative result is treated as
                // "not found", and many tests use "> 0", so a label sitting at position 0 of the
                // text counts as absent there. clearHtml is used only once, to strip tags from a
                // heading taken from sourceHtml while looking for the candidate's name.
                GetBaseInfo getInfo = new GetBaseInfo();
                ClearHtml clearHtml = new ClearHtml();
                // _strSql is built near the end by wrapping the main personal values in
                // apostrophes and joining them with commas. It is a local string that only grows
                // by concatenation, and the values are appended exactly as extracted.
                String _strSql = "";
                String _strInfo = "基本信息";
                String _strInfo2 = "求职意向";
                Int32 indInfo = getInfo.GetMatchIndex(_strInfo, getTxt);
                if (indInfo < 0)
                {
                    indInfo = getInfo.GetMatchIndex("个人信息", getTxt);
                }
                // alist receives one FlagItem per label searched below, including labels that were
                // not found and so carry a negative index. Such entries never end a value: every
                // boundary scan keeps only entries whose Index is greater than the start label's
                // index, which is zero or more. The order of entries does not matter either,
                // because each scan walks the whole list and keeps the smallest qualifying index.
                ArrayList alist = new ArrayList();
                // The label strings below are searched exactly as written. Several are later
                // replaced by alternative spellings when the first form is absent, and the
                // spelling that matched is kept in the same variable. That matters because its
                // Length decides where the value after the label starts: a 3-character label at
                // index 40 makes the value begin at 43.
                String varname = "姓名";
                String varsex = "性别";
                String varjuzhu = "居住地";
                String varnianxian = "工作年限";
                String varhukou = "户口";
                String varnianxinjob = "目前年薪";
                String varaddress = "地址";
                String varphone51 = "邮编";
                String varhomephone51 = "家庭电话";
                String varcellPhone = "移动电话";
                String varWWW = "个人主页";
                String varworkphone = "公司电话";
                String varchuanhu = "传呼机";
                String varidType = "证件类型";
                String varid = "证件号";
                String varschool = "毕业学校";
                String varDegree = "学历";
                String varphone51j = "联系电话";
                String varage = "年龄";
                String varGengzuoJob = "工作类型";
                String varedu = "教育程度";
                String varqiwang = "期望职位";
                String varqiwangnian = "期望薪资";
                String varqiwangjob = "期望工作地点";
                String varqiwangXingye = "期望行业";
                String varZhiye = "职业专长";
                String varemail = "电子邮箱";
                String varphone = "电话";
                String varqiuzhiyixiang = "求职意向";
                String varQzzt = "到岗所需时间";
                String varBirthPlace = "出生日期";
                String varjzdz = "现住址";
                String varJobMajor = "专业";
                String varShengri = "出生年月";
                String varChushengnianyue = "出身年月";
                String varworkex = "工作经验";
                String varxldzy = "学历以及专业";
                String varEmail = "E-mail";
                String varyd = "原籍";
                String varzzmm = "政治面貌";
                String varmz = "民族：";
                String varbysch = "毕业院校";
                String varzwpj = "自我评价";
                String varjyjl = "教育经历";
                String varjybj = "教育背景";
                String varxmjl = "项目经验";
                String varyynl = "语言能力";
                String varContactCellPhone = "手机";
                String varContactEmail = "Email";
                String varItSkill = "IT技能";
                String varEmailS = "电子邮件";
                String vartechTitle = "特长技能";
                String varhouseAddress = "籍贯";
                String varInfoIndCat = "希望行业";
                String varWorkRegionName = "目标地点";
                String varCurrentSalary2 = "期望工资";
                String varJobCatName2 = "目标职能";
                String varExpSalary = "期望薪金";
                String varItSkillA = "英语水平";
                String varitskill = "技术特长";
                String varJobBackRecord = "工作经历";
                String varbirthD = "出生地";
                String varhomePhone = "宿舍电话";
                String varhukouaddress = "户口所在地";
                String varExpJobArea = "期望工作地区";
                String varCurrentCardName = "目前单位";
                String varMemo2 = "个人评价";
                String varJobTrain1Name = "培训经历";
                String varProjectName = "项目经历";
                String varCountryCode3 = "国籍";
                String varImQq = "QQ";
                String varExpJobCatName = "期望从事职业";
                String vartraining = "教育培训";
                String varLanguage = "语言水平";
                String varcurrentCondition = "目前状况";
                String varduigangtime = "到岗时间";
                String varhnzk = "婚姻状况";
                String varqiwangNX = "期望年薪";
                String varjtdz = "家庭地址";
                String varfjxx = "附加信息";
                String varexpJobIndu = "期望从事行业";
                String varCurrentSalary = "期望月薪";
                String vared = "性別";
                String varshenggao = "身高";
                String varNature = "公司性质";
                String varindDemand = "工作性质";
                String varexpSalary = "期望薪水";
                String varcardID = "身份证号";
                String varsalaryDemand = "薪酬要求";
                String varCurWorkCondition = "目前从事工作情况";
                String vargzjl = "工作简历";
                String vargrjn = "个人技能及特长";
                String varxxjl = "学习简历";
                String varlanskill = "外语及水平";
                String varcurGW = "目前从事岗位";
                String varrepertory = "户籍所在地";
                String varZZSJ = "从事现岗位时间";
                // Labels ending in a full-width colon match only that colon form, so the bare and
                // colon forms are separate entries. Some labels also occur inside longer ones: 公司：
                // is found inside 所在公司： and inside ]公司：. Overlapping entries can therefore sit a
                // few characters apart, and the company lookup near the end skips 公司： as a
                // boundary for that reason.
                String varwname = "公司名称：";
                String varpostname = "所任职位：";
                String varpx = "目前薪金：";
                String varsf = "职业发展意向：";
                String vardidy = "期望地点：";
                String varexpS = "期望月薪：";
                String varexaddress = "所在地：";
                String _strPersonInfo = "个人信息";
                String varIndCatOrigName = "所属行业";
                String varpostname1 = "职位：";
                String varcurGW2 = "目前岗位：";
                String varcurS = "目前薪资：";
                String vardate = "公司：";
                String varIndustry = "行业：";
                // varfcname begins with a closing square bracket, so it matches 公司： only when a
                // "]" comes directly before it. When it matches, its index is exactly one less
                // than that of the 公司： text it contains.
                String varfcname = "]公司：";
                String varcompany1 = "所在公司：";
                String varworkdescript = "工作描叙：";
                String varpost1 = "工作职位：";
                String varWorkRun = "最近工作";
                String varposition = "推荐职位：";

                // Two labels in Latin script follow. CurrentWorkingPlace uses an ASCII colon and
                // DateofBirth a full-width one, so each matches only that exact spelling, without
                // spaces between the words.
                String varCurrentWorkingPlace = "CurrentWorkingPlace:";
                String varDateOfBirth = "DateofBirth：";
                String varnamezw = "中文名：";
                String varSchool = "学校：";
                String Varbgdx = "汇报对象";
                String Varpxpx = "教育培训";
                String Varqgjn = "其它技能";
                String Varbumenname = "部门：";
                // The pattern matches a year-to-year range such as YYYY年M月-YYYY年M月 or
                // YYYY.MM～YYYY.MM. It takes a year starting with 1 or 2, an optional 年, dot, slash
                // or dash, up to two month digits and an optional 月. Then come one to three range
                // marks and the same shape again for the end. indBT is its first position and is
                // used only to choose which 工作经历 heading to record.
                Int32 indBT = getInfo.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);     //基本信息（头部）
                //姓名
                Int32 indF5 = getInfo.GetMatchIndex(varname, getTxt);
                // indF5 also bounds later work. The name is read from just after this label, and
                // the phone search near the end first looks only at the text from this position
                // onward when indF5 is above zero.
                alist.Add(new FlagItem(indF5, varname));
                //性别
                Int32 indF6 = getInfo.GetMatchIndex(varsex, getTxt);
                // This entry records where 性别 was found. indF6 is later reassigned from the
                // position of the 男 or 女 text, but that later value is not written back into
                // alist, so the entry here keeps the label's position.
                alist.Add(new FlagItem(indF6, varsex));
                //居住地
                Int32 indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                // When 居住地 is absent, the chain tries eight other labels in a fixed order and
                // stops at the first one found; varjuzhu keeps that label. Text that holds only
                // 所在地： fails 目前所在城市, 现居：, 家庭住址： and 目前所在地：, then settles on 所在地：. The residence
                // value later starts 4 characters after indF7, the length of 所在地：.
                if (indF7 < 0)
                {
                    varjuzhu = "目前所在城市";
                    indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                    if (indF7 < 0)
                    {
                        varjuzhu = "现居：";
                        indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                        if (indF7 < 0)
                        {
                            varjuzhu = "家庭住址：";
                            indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                            if (indF7 < 0)
                            {
                                varjuzhu = "目前所在地：";
                                indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                                if (indF7 < 0)
                                {
                                    varjuzhu = "所在地：";
                                    indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                                    if (indF7 < 0)
                                    {
                                        varjuzhu = "工作地：";
                                        indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                                        if (indF7 < 0)
                                        {
                                            varjuzhu = "地址：";
                                            indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                                            if (indF7 < 0)
                                            {
                                                varjuzhu = "城市：";
                                                indF7 = getInfo.GetMatchIndex(varjuzhu, getTxt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Exactly one entry is added for residence, whichever label won. Alternatives that
                // were tried and not found leave nothing in alist.
                alist.Add(new FlagItem(indF7, varjuzhu));
                //工作年限
                Int32 indF8 = getInfo.GetMatchIndex(varnianxian, getTxt);
                alist.Add(new FlagItem(indF8, varnianxian));
                //户口
                Int32 indF9 = getInfo.GetMatchIndex(varhukou, getTxt);
                alist.Add(new FlagItem(indF9, varhukou));
                //目前年薪
                Int32 indF10 = getInfo.GetMatchIndex(varnianxinjob, getTxt);
                alist.Add(new FlagItem(indF10, varnianxinjob));
                //地址
                Int32 indF11 = getInfo.GetMatchIndex(varaddress, getTxt);
                alist.Add(new FlagItem(indF11, varaddress));
                //邮政编码
                Int32 indF12 = getInfo.GetMatchIndex(varphone51, getTxt);
                alist.Add(new FlagItem(indF12, varphone51));
                //移动电话
                Int32 indF13 = getInfo.GetMatchIndex(varcellPhone, getTxt);
                alist.Add(new FlagItem(indF13, varcellPhone));
                //家庭电话
                Int32 indF14 = getInfo.GetMatchIndex(varhomephone51, getTxt);
                alist.Add(new FlagItem(indF14, varhomephone51));
                //个人主页
                Int32 indF15 = getInfo.GetMatchIndex(varWWW, getTxt);
                alist.Add(new FlagItem(indF15, varWWW));
                //公司电话
                Int32 indF16 = getInfo.GetMatchIndex(varworkphone, getTxt);
                alist.Add(new FlagItem(indF16, varworkphone));
                //传呼机
                Int32 indF17 = getInfo.GetMatchIndex(varchuanhu, getTxt);
                alist.Add(new FlagItem(indF17, varchuanhu));
                //证件类型
                Int32 indF18 = getInfo.GetMatchIndex(varidType, getTxt);
                alist.Add(new FlagItem(indF18, varidType));
                //证件号
                Int32 indF19 = getInfo.GetMatchIndex(varid, getTxt);
                alist.Add(new FlagItem(indF19, varid));
                //毕业学校
                Int32 indF20 = getInfo.GetMatchIndex(varschool, getTxt);
                alist.Add(new FlagItem(indF20, varschool));
                //学历
                Int32 indF21 = getInfo.GetMatchIndex(varDegree, getTxt);
                alist.Add(new FlagItem(indF21, varDegree));
                //联系电话
                Int32 indF22 = getInfo.GetMatchIndex(varphone51j, getTxt);
                alist.Add(new FlagItem(indF22, varphone51j));
                //年龄
                Int32 indF23 = getInfo.GetMatchIndex(varage, getTxt);
                alist.Add(new FlagItem(indF23, varage));
                //工作类型
                Int32 indF24 = getInfo.GetMatchIndex(varGengzuoJob, getTxt);
                alist.Add(new FlagItem(indF24, varGengzuoJob));
                //教育程度
                Int32 indF25 = getInfo.GetMatchIndex(varedu, getTxt);
                alist.Add(new FlagItem(indF25, varedu));
                //期望职位
                Int32 indF26 = getInfo.GetMatchIndex(varqiwang, getTxt);
                alist.Add(new FlagItem(indF26, varqiwang));
                //期望薪资
                Int32 indF27 = getInfo.GetMatchIndex(varqiwangnian, getTxt);
                alist.Add(new FlagItem(indF27, varqiwangnian));
                //期望工作地点
                Int32 indF28 = getInfo.GetMatchIndex(varqiwangjob, getTxt);
                alist.Add(new FlagItem(indF28, varqiwangjob));
                //期望行业
                Int32 indF29 = getInfo.GetMatchIndex(varqiwangXingye, getTxt);
                alist.Add(new FlagItem(indF29, varqiwangXingye));
                //职业专长
                Int32 indF30 = getInfo.GetMatchIndex(varZhiye, getTxt);
                alist.Add(new FlagItem(indF30, varZhiye));
                //电子邮箱
                Int32 indF31 = getInfo.GetMatchIndex(varemail, getTxt);
                alist.Add(new FlagItem(indF31, varemail));
                //电话
                Int32 indF32 = getInfo.GetMatchIndex(varphone, getTxt);
                alist.Add(new FlagItem(indF32, varphone));
                //求职意向
                Int32 indF33 = getInfo.GetMatchIndex(varqiuzhiyixiang, getTxt);
                alist.Add(new FlagItem(indF33, varqiuzhiyixiang));
                //到岗所需时间
                Int32 indF34 = getInfo.GetMatchIndex(varQzzt, getTxt);
                alist.Add(new FlagItem(indF34, varQzzt));
                //出生日期
                Int32 indF35 = getInfo.GetMatchIndex(varBirthPlace, getTxt);
                alist.Add(new FlagItem(indF35, varBirthPlace));
                //现住址
                Int32 indF36 = getInfo.GetMatchIndex(varjzdz, getTxt);
                alist.Add(new FlagItem(indF36, varjzdz));
                //出生年月
                Int32 indF38 = getInfo.GetMatchIndex(varShengri, getTxt);
                alist.Add(new FlagItem(indF38, varShengri));
                //出身年月
                Int32 indF39 = getInfo.GetMatchIndex(varChushengnianyue, getTxt);
                alist.Add(new FlagItem(indF39, varChushengnianyue));
                //工作经验
                Int32 indF40 = getTxt.LastIndexOf(varworkex);
                alist.Add(new FlagItem(indF40, varworkex));
                //学历以及专业
                Int32 indF41 = getInfo.GetMatchIndex(varxldzy, getTxt);
                alist.Add(new FlagItem(indF41, varxldzy));
                //E-mail
                Int32 indF42 = getInfo.GetMatchIndex(varEmail, getTxt);
                alist.Add(new FlagItem(indF42, varEmail));
                //原籍
                Int32 indF43 = getInfo.GetMatchIndex(varyd, getTxt);
                alist.Add(new FlagItem(indF43, varyd));
                //政治面貌
                Int32 indF44 = getInfo.GetMatchIndex(varzzmm, getTxt);
                alist.Add(new FlagItem(indF44, varzzmm));
                //民族
                Int32 indF45 = getInfo.GetMatchIndex(varmz, getTxt);
                alist.Add(new FlagItem(indF45, varmz));
                //毕业院校
                Int32 indF46 = getInfo.GetMatchIndex(varbysch, getTxt);
                alist.Add(new FlagItem(indF46, varbysch));
                //自我评价
                Int32 indF47 = getInfo.GetMatchIndex(varzwpj, getTxt);
                // 自我评价 falls back to 自我描述, and varzwpj keeps whichever form was found. indF47 is
                // also compared with indF40 later: the last 工作经验 is read as the years-of-work
                // value only when this heading lies after it.
                if (indF47 < 0)
                {
                    varzwpj = "自我描述";
                    indF47 = getInfo.GetMatchIndex(varzwpj, getTxt);
                }
                alist.Add(new FlagItem(indF47, varzwpj));
                //教育经历
                Int32 indF48 = getInfo.GetMatchIndex(varjyjl, getTxt);
                // 教育经历 falls back to 教育/培训, which is one character longer. The education copy
                // later starts at indF48 + length − 4, so with the 5-character fallback the copied
                // text begins at 育/培训. A later step cuts that 4-character prefix from PA0110.
                if (indF48 < 0)
                {
                    varjyjl = "教育/培训";
                    indF48 = getInfo.GetMatchIndex(varjyjl, getTxt);
                }
                alist.Add(new FlagItem(indF48, varjyjl));
                //教育背景
                Int32 indF49 = getInfo.GetMatchIndex(varjybj, getTxt);
                alist.Add(new FlagItem(indF49, varjybj));
                //项目经验
                Int32 indF50 = getInfo.GetMatchIndex(varxmjl, getTxt);
                // The project heading is tried as 项目经验, then 项目经历：, then 项目经历. varxmjl keeps the
                // form that matched, and its length again decides where the project text starts.
                // The last retry repeats the first form.
                if (indF50 < 0)
                {
                    varxmjl = "项目经历：";
                    indF50 = getInfo.GetMatchIndex(varxmjl, getTxt);
                    if (indF50 < 0)
                    {
                        varxmjl = "项目经历";
                        indF50 = getInfo.GetMatchIndex(varxmjl, getTxt);
                    }
                    if (indF50 < 0)
                    {
                        varxmjl = "项目经验";
                        indF50 = getInfo.GetMatchIndex(varxmjl, getTxt);
                    }

                }
                alist.Add(new FlagItem(indF50, varxmjl));
                //语言能力
                Int32 indF51 = getInfo.GetMatchIndex(varyynl, getTxt);
                alist.Add(new FlagItem(indF51, varyynl));
                //手机
                Int32 indF52 = getInfo.GetMatchIndex(varContactCellPhone, getTxt);
                alist.Add(new FlagItem(indF52, varContactCellPhone));
                //Email
                Int32 indF53 = getTxt.ToLower().IndexOf("email");
                // This entry catches EMAIL, Email and email. E-mail is not caught here, because
                // its lowered form contains a hyphen; indF42 records that form instead.
                alist.Add(new FlagItem(indF53, varContactEmail));
                //it技能
                Int32 indF54 = getTxt.ToLower().IndexOf("it技能");
                alist.Add(new FlagItem(indF54, varItSkill));
                //电子邮件
                Int32 indF55 = getInfo.GetMatchIndex(varEmailS, getTxt);
                alist.Add(new FlagItem(indF55, varEmailS));
                //特长技能
                Int32 indF56 = getInfo.GetMatchIndex(vartechTitle, getTxt);
                if (indF56 < 0)
                {
                    vartechTitle = "技能特长";
                    indF56 = getInfo.GetMatchIndex(vartechTitle, getTxt);
                }
                alist.Add(new FlagItem(indF56, vartechTitle));
                //籍贯
                Int32 indF57 = getInfo.GetMatchIndex(varhouseAddress, getTxt);
                alist.Add(new FlagItem(indF57, varhouseAddress));
                //希望行业
                Int32 indF58 = getInfo.GetMatchIndex(varInfoIndCat, getTxt);
                alist.Add(new FlagItem(indF58, varInfoIndCat));
                //目标地点
                Int32 indF59 = getInfo.GetMatchIndex(varWorkRegionName, getTxt);
                alist.Add(new FlagItem(indF59, varWorkRegionName));
                //期望工资
                Int32 indF60 = getInfo.GetMatchIndex(varCurrentSalary2, getTxt);
                alist.Add(new FlagItem(indF60, varCurrentSalary2));
                //目标职能
                Int32 indF61 = getInfo.GetMatchIndex(varJobCatName2, getTxt);
                alist.Add(new FlagItem(indF61, varJobCatName2));
                //期望薪金
                Int32 indF62 = getInfo.GetMatchIndex(varExpSalary, getTxt);
                alist.Add(new FlagItem(indF62, varExpSalary));
                //英语水平
                Int32 indF63 = getInfo.GetMatchIndex(varItSkillA, getTxt);
                alist.Add(new FlagItem(indF63, varItSkillA));
                //技术特长
                Int32 indF64 = getInfo.GetMatchIndex(varitskill, getTxt);
                alist.Add(new FlagItem(indF64, varitskill));
                //工作经历
                Int32 indF65 = -1;
                if (indBT > 0)
                {
                    indF65 = getTxt.Substring(0, indBT).LastIndexOf(varJobBackRecord);
                }
                if (indF65 == -1)
                {
                    indF65 = getInfo.GetMatchIndex(varJobBackRecord, getTxt);
                }
                alist.Add(new FlagItem(indF65, varJobBackRecord));
                //出生地
                Int32 indF66 = getInfo.GetMatchIndex(varbirthD, getTxt);
                alist.Add(new FlagItem(indF66, varbirthD));
                //宿舍电话
                Int32 indF67 = getInfo.GetMatchIndex(varhomePhone, getTxt);
                alist.Add(new FlagItem(indF67, varhomePhone));
                //户口所在地
                Int32 indF68 = getInfo.GetMatchIndex(varhukouaddress, getTxt);
                alist.Add(new FlagItem(indF68, varhukouaddress));
                //期望工作地区
                Int32 indF69 = getInfo.GetMatchIndex(varExpJobArea, getTxt);
                alist.Add(new FlagItem(indF69, varExpJobArea));
                //目前单位
                Int32 indF70 = getInfo.GetMatchIndex(varCurrentCardName, getTxt);
                alist.Add(new FlagItem(indF70, varCurrentCardName));
                //个人评价
                Int32 indF71 = getInfo.GetMatchIndex(varMemo2, getTxt);
                alist.Add(new FlagItem(indF71, varMemo2));
                //培训经历
                Int32 indF72 = getInfo.GetMatchIndex(varJobTrain1Name, getTxt);
                alist.Add(new FlagItem(indF72, varJobTrain1Name));
                //项目经历
                Int32 indF73 = getInfo.GetMatchIndex(varProjectName, getTxt);
                alist.Add(new FlagItem(indF73, varProjectName));
                //国籍
                Int32 indF74 = getInfo.GetMatchIndex(varCountryCode3, getTxt);
                alist.Add(new FlagItem(indF74, varCountryCode3));
                //QQ
                Int32 indF75 = getInfo.GetMatchIndex(varImQq, getTxt);
                alist.Add(new FlagItem(indF75, varImQq));
                //期望从事职业
                Int32 indF76 = getInfo.GetMatchIndex(varExpJobCatName, getTxt);
                alist.Add(new FlagItem(indF76, varExpJobCatName));
                //教育培训
                Int32 indF77 = getInfo.GetMatchIndex(vartraining, getTxt);
                alist.Add(new FlagItem(indF77, vartraining));
                //语言水平
                Int32 indF78 = getInfo.GetMatchIndex(varLanguage, getTxt);
                alist.Add(new FlagItem(indF78, varLanguage));
                //目前状况
                Int32 indF79 = getInfo.GetMatchIndex(varcurrentCondition, getTxt);
                alist.Add(new FlagItem(indF79, varcurrentCondition));
                //到岗时间
                Int32 indF80 = getInfo.GetMatchIndex(varduigangtime, getTxt);
                alist.Add(new FlagItem(indF80, varduigangtime));
                //婚姻状况
                Int32 indF81 = getInfo.GetMatchIndex(varhnzk, getTxt);
                alist.Add(new FlagItem(indF81, varhnzk));
                //期望年薪
                Int32 indF82 = getInfo.GetMatchIndex(varqiwangNX, getTxt);
                alist.Add(new FlagItem(indF82, varqiwangNX));
                //家庭地址
                Int32 indF83 = getInfo.GetMatchIndex(varjtdz, getTxt);
                alist.Add(new FlagItem(indF83, varjtdz));
                //附加信息
                Int32 indF84 = getInfo.GetMatchIndex(varfjxx, getTxt);
                alist.Add(new FlagItem(indF84, varfjxx));
                //期望从事行业
                Int32 indF85 = getInfo.GetMatchIndex(varexpJobIndu, getTxt);
                alist.Add(new FlagItem(indF85, varexpJobIndu));
                //期望月薪
                Int32 indF86 = getInfo.GetMatchIndex(varCurrentSalary, getTxt);
                alist.Add(new FlagItem(indF86, varCurrentSalary));
                //性別
                Int32 indF87 = getInfo.GetMatchIndex(vared, getTxt);
                alist.Add(new FlagItem(indF87, vared));
                //身高
                Int32 indF88 = getInfo.GetMatchIndex(varshenggao, getTxt);
                alist.Add(new FlagItem(indF88, varshenggao));
                //公司性质
                Int32 indF89 = getInfo.GetMatchIndex(varNature, getTxt);
                alist.Add(new FlagItem(indF89, varNature));
                //工作性质
                Int32 indF90 = getInfo.GetMatchIndex(varindDemand, getTxt);
                alist.Add(new FlagItem(indF90, varindDemand));
                //期望薪水
                Int32 indF91 = getInfo.GetMatchIndex(varexpSalary, getTxt);
                alist.Add(new FlagItem(indF91, varexpSalary));
                //身份证号
                Int32 indF92 = getInfo.GetMatchIndex(varcardID, getTxt);
                alist.Add(new FlagItem(indF92, varcardID));
                //薪酬要求
                Int32 indF93 = getInfo.GetMatchIndex(varsalaryDemand, getTxt);
                alist.Add(new FlagItem(indF93, varsalaryDemand));
                //目前从事工作情况
                Int32 indF94 = getInfo.GetMatchIndex(varCurWorkCondition, getTxt);
                alist.Add(new FlagItem(indF94, varCurWorkCondition));
                //工作简历
                Int32 indF95 = getInfo.GetMatchIndex(vargzjl, getTxt);
                alist.Add(new FlagItem(indF95, vargzjl));
                //个人技能及特长
                Int32 indF96 = getInfo.GetMatchIndex(vargrjn, getTxt);
                alist.Add(new FlagItem(indF96, vargrjn));
                //学习简历
                Int32 indF97 = getInfo.GetMatchIndex(varxxjl, getTxt);
                alist.Add(new FlagItem(indF97, varxxjl));
                //外语及水平
                Int32 indF98 = getInfo.GetMatchIndex(varlanskill, getTxt);
                alist.Add(new FlagItem(indF98, varlanskill));
                //目前从事岗位
                Int32 indF99 = getInfo.GetMatchIndex(varcurGW, getTxt);
                alist.Add(new FlagItem(indF99, varcurGW));
                //户籍所在地
                Int32 indF100 = getInfo.GetMatchIndex(varrepertory, getTxt);
                alist.Add(new FlagItem(indF100, varrepertory));
                //从事现岗位时间
                Int32 indF101 = getInfo.GetMatchIndex(varZZSJ, getTxt);
                alist.Add(new FlagItem(indF101, varZZSJ));
                //公司名称
                Int32 indF102 = getInfo.GetMatchIndex(varwname, getTxt);
                alist.Add(new FlagItem(indF102, varwname));
                //所任职位
                Int32 indF103 = getInfo.GetMatchIndex(varpostname, getTxt);
                alist.Add(new FlagItem(indF103, varpostname));
                //目前薪金
                Int32 indF104 = getInfo.GetMatchIndex(varpx, getTxt);
                alist.Add(new FlagItem(indF104, varpx));
                //职业发展意向
                Int32 indF105 = getInfo.GetMatchIndex(varsf, getTxt);
                alist.Add(new FlagItem(indF105, varsf));
                //期望地点
                Int32 indF106 = getInfo.GetMatchIndex(vardidy, getTxt);
                alist.Add(new FlagItem(indF106, vardidy));
                //期望月薪
                Int32 indF107 = getInfo.GetMatchIndex(varexpS, getTxt);
                alist.Add(new FlagItem(indF107, varexpS));
                //所在地
                Int32 indF108 = getInfo.GetMatchIndex(varexaddress, getTxt);
                alist.Add(new FlagItem(indF108, varexaddress));
                //个人信息
                Int32 indF109 = getInfo.GetMatchIndex(_strPersonInfo, getTxt);
                alist.Add(new FlagItem(indF109, _strPersonInfo));
                //所属行业
                Int32 indF110 = getInfo.GetMatchIndex(varIndCatOrigName, getTxt);
                alist.Add(new FlagItem(indF110, varIndCatOrigName));
                //目前岗位
                Int32 indF112 = getInfo.GetMatchIndex(varcurGW2, getTxt);
                alist.Add(new FlagItem(indF112, varcurGW2));
                //目前薪资
                Int32 indF113 = getInfo.GetMatchIndex(varcurS, getTxt);
                alist.Add(new FlagItem(indF113, varcurS));
                //公司
                Int32 indF114 = getInfo.GetMatchIndex(vardate, getTxt);
                alist.Add(new FlagItem(indF114, vardate));
                //职位：（优先取公司之后的）
                Int32 indF111 = 0;
                if (indF114 > 0 && indF114 < getTxt.Length)
                {
                    indF111 = getInfo.GetMatchIndex(varpostname1, getTxt.Substring(indF114, getTxt.Length - indF114));
                    if (indF111 > 0)
                    {
                        indF111 += indF114;
                    }
                    alist.Add(new FlagItem(indF111, varpostname1));
                }
                // If the tail search found nothing, or 公司： was absent, the whole text is searched.
                // In the failed-tail case alist then holds two 职位： entries, one negative and one
                // from this search, and only the non-negative one can act as a boundary.
                if (indF111 <= 0)
                {
                    indF111 = getInfo.GetMatchIndex(varpostname1, getTxt);
                    alist.Add(new FlagItem(indF111, varpostname1));
                }
                //行业
                Int32 indF115 = getInfo.GetMatchIndex(varIndustry, getTxt);
                alist.Add(new FlagItem(indF115, varIndustry));
                //公司
                Int32 indF116 = getInfo.GetMatchIndex(varfcname, getTxt);
                alist.Add(new FlagItem(indF116, varfcname));
                //所在公司
                Int32 indF117 = getInfo.GetMatchIndex(varcompany1, getTxt);
                if (indF117 < 0)
                {
                    varcompany1 = "公司：";
                    indF117 = getInfo.GetMatchIndex(varcompany1, getTxt);
                }
                alist.Add(new FlagItem(indF117, varcompany1));
                //工作描叙
                Int32 indF118 = getInfo.GetMatchIndex(varworkdescript, getTxt);
                alist.Add(new FlagItem(indF118, varworkdescript));
                //工作职位
                Int32 indF119 = getInfo.GetMatchIndex(varpost1, getTxt);
                alist.Add(new FlagItem(indF119, varpost1));
                //最近工作
                Int32 indF120 = getInfo.GetMatchIndex(varWorkRun, getTxt);
                alist.Add(new FlagItem(indF120, varWorkRun));
                //推荐职位
                Int32 indF121 = getInfo.GetMatchIndex(varposition, getTxt);
                alist.Add(new FlagItem(indF121, varposition));
                //CurrentWorkingPlace
                Int32 indF122 = getInfo.GetMatchIndex(varCurrentWorkingPlace, getTxt);
                alist.Add(new FlagItem(indF122, varCurrentWorkingPlace));
                //DateofBirth
                Int32 indF123 = getInfo.GetMatchIndex(varDateOfBirth, getTxt);
                if (indF123 < 0)
                {
                    varDateOfBirth = "生日：";
                    indF123 = getInfo.GetMatchIndex(varDateOfBirth, getTxt);
                }
                alist.Add(new FlagItem(indF123, varDateOfBirth));
                //中文名
                Int32 indF124 = getInfo.GetMatchIndex(varnamezw, getTxt);
                alist.Add(new FlagItem(indF124, varnamezw));
                //学校
                Int32 indF125 = getInfo.GetMatchIndex(varSchool, getTxt);
                alist.Add(new FlagItem(indF125, varSchool));
                //汇报对象
                Int32 indF126 = getInfo.GetMatchIndex(Varbgdx, getTxt);
                alist.Add(new FlagItem(indF126, Varbgdx));
                //教育培训
                Int32 indF127 = getInfo.GetMatchIndex(Varpxpx, getTxt);
                alist.Add(new FlagItem(indF127, Varpxpx));
                //其它技能
                Int32 indF128 = getInfo.GetMatchIndex(Varqgjn, getTxt);
                if (indF128 < 0)
                {
                    Varqgjn = "其他：";
                    indF128 = getInfo.GetMatchIndex(Varqgjn, getTxt);
                }
                alist.Add(new FlagItem(indF128, Varqgjn));
                //部门：
                Int32 indF129 = getInfo.GetMatchIndex(Varbumenname, getTxt);
                alist.Add(new FlagItem(indF129, Varbumenname));
                // Gender comes from the earliest of 男 or 女 anywhere in the text, not from the 性别
                // label. A hit at position 0 counts as absent, because both tests use "> 0". If
                // neither word appears, 先生 or 小姐 anywhere in the text decides. Any text containing
                // those characters, such as a company name, can decide the result.
                String varxb1 = "男";
                String varxb2 = "女";
                Int32 indF130 = getInfo.GetMatchIndex(varxb1, getTxt);
                Int32 indF131 = getInfo.GetMatchIndex(varxb2, getTxt);
                String sssjob = "";
                // For example, 男 at 50 with no 女 gives 男. With 女 at 20 and 男 at 50, the first test
                // fails because 50 < 20 is false, and the else-if picks 女. With 男 at 50 and 女 at
                // 80 the first test passes and 男 wins.
                if (indF130 > 0 && (indF131 <= 0 || indF130 < indF131))
                {
                    sssjob = varxb1;
                    // indF6 is moved to the gender word minus the length of 性别, which is where a
                    // label written directly before the value would begin.
                    indF6 = indF130 - varsex.Length;
                }
                else if (indF131 > 0)
                {
                    sssjob = varxb2;
                    indF6 = indF131 - varsex.Length;
                }
                else
                {
                    // This fallback runs only when neither 男 nor 女 was found after position 0. It
                    // sets the gender text but leaves indF6 unchanged.
                    if (getInfo.GetMatchIndex("先生", getTxt) > 0)
                    {
                        sssjob = "男";
                    }
                    else if (getInfo.GetMatchIndex("小姐", getTxt) > 0)
                    {
                        sssjob = "女";
                    }
                }

                //3)工作经历
                Regex delimeters = null;
                // One Regex, Match and GroupCollection are reused by every pattern test in the
                // rest of the method. gc1[0] is the whole match; when nothing matched its Value is
                // empty and its Index is 0. The empty Value is the not-found test used throughout.
                Match m22 = null;
                GroupCollection gc1 = null;
                String strJOBWork = "";
                String strJOBPro = "";
                String strJOBBackK = "";
                // Work-history block. Everything in this try fills alWork and strJOBBackK. An
                // exception here is swallowed, so extraction continues with whatever entries were
                // already added.
                try
                {
                    // rgW is how many characters are skipped after indJobBackRecord when the block
                    // is cut. It is 4 for the headings, because 工作经验, 工作经历 and 工作履历 are each 4
                    // characters, and 0 when the block was located by a date range ending in 至今,
                    // so that date stays in the block.
                    Int32 rgW = 4;
                    // Headings are tried from strict to loose. First comes a heading followed
                    // directly by a four-digit year, then with one separator mark, then 工作经历
                    // variants, the bilingual form, 工作履历, a 至今 range, and finally a heading with a
                    // year later on the same line. Each step runs only while nothing has been
                    // found. Two steps test "< 1", so a match at position 0 also lets the next
                    // form be tried.
                    Int32 indJobBackRecord = getInfo.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (indJobBackRecord < 0)
                    {
                        indJobBackRecord = getInfo.GetMatchIndex("工作经验[：★◆]{1}[0-9]{4}", getTxt);
                    }
                    if (indJobBackRecord < 0)
                    {
                        indJobBackRecord = getInfo.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        if (indJobBackRecord < 1)
                        {
                            indJobBackRecord = getInfo.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    if (indJobBackRecord < 0)
                    {
                        indJobBackRecord = getInfo.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                        if (indJobBackRecord < 1)
                        {
                            indJobBackRecord = getInfo.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }
                    if (indJobBackRecord < 0)
                    {
                        indJobBackRecord = getInfo.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", getTxt);
                    }
                    if (indJobBackRecord < 0)
                    {
                        // When no heading matched, the first range ending in 至今 marks the block
                        // start, with or without a month before the dash. rgW is then set to 0, so
                        // the block begins at the date itself.
                        indJobBackRecord = getInfo.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                        if (indJobBackRecord < 0)
                        {
                            indJobBackRecord = getInfo.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                        }
                        if (indJobBackRecord > 0)
                        {
                            rgW = 0;
                        }
                    }
                    if (indJobBackRecord < 0)
                    {
                        indJobBackRecord = getInfo.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        if (indJobBackRecord < 1)
                        {
                            indJobBackRecord = getInfo.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                        }
                    }
                    // These candidates end the work block. A project heading is tried in several
                    // forms: with a year, the bilingual form, 项目经验 with a dash between any two
                    // characters, with a time label, and with a colon. Whichever form matches
                    // first supplies indXMJL.
                    Int32 indXMJL = getInfo.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (indXMJL < 0)
                    {
                        indXMJL = getInfo.GetMatchIndex("项目经验ProjectExperience", getTxt);
                        if (indXMJL < 0)
                        {
                            indXMJL = getInfo.GetMatchIndex("项目经验.-.", getTxt);
                        }
                        if (indXMJL < 0)
                        {
                            indXMJL = getInfo.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                        }
                        if (indXMJL < 0)
                        {
                            indXMJL = getInfo.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                        }
                        if (indXMJL < 0)
                        {
                            indXMJL = getInfo.GetMatchIndex("项目经验[：:]{1}", getTxt);
                        }
                        if (indXMJL < 0)
                        {
                            indXMJL = getInfo.GetMatchIndex("项目经历[：:]{1}", getTxt);
                        }
                        if (indXMJL < 0)
                        {
                            indXMJL = getInfo.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                        }
                    }
                    // The education heading is the second candidate for the block end. Forms with
                    // a year and separator marks are tried first, then 教育经历 alone, then 教育及培训 and
                    // 教育培训 with a year.
                    Int32 indJYJL = getInfo.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (indJYJL < 0)
                    {
                        indJYJL = getInfo.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                    if (indJYJL < 0)
                    {
                        indJYJL = getInfo.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (indJYJL < 0)
                        {
                            indJYJL = getInfo.GetMatchIndex("教育经历", getTxt);
                        }
                    }
                    if (indJYJL < 0)
                    {
                        indJYJL = getInfo.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                        if (indJYJL < 0)
                        {
                            indJYJL = getInfo.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                        if (indJYJL < 0)
                        {
                            indJYJL = getInfo.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                        }
                    }
                    // Language ability and self-evaluation are the last two candidates. When 自我评价
                    // is missing, 其它技能 and then 技能证书 are used in its place.
                    Int32 indYYNL = getInfo.GetMatchIndex("语言能力", getTxt);
                    Int32 indZWPJ = getInfo.GetMatchIndex("自我评价", getTxt);
                    if (indZWPJ < 0)
                    {
                        indZWPJ = getInfo.GetMatchIndex("其它技能", getTxt);
                    }
                    if (indZWPJ < 0)
                    {
                        indZWPJ = getInfo.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                    }

                    // The block runs from the heading to the first later section, preferring
                    // project, then education, then language, then self-evaluation, and otherwise
                    // to the end of the text. Each test demands more than 4 characters between the
                    // headings. For example, a heading at 100, project at 500 and rgW 4 give
                    // Substring(104, 396), which ends just before 项目经验.
                    if (indJobBackRecord > 0 && indXMJL > 0 && (indXMJL - indJobBackRecord - 4) > 0)
                    {
                        strJOBWork = getTxt.Substring(indJobBackRecord + rgW, indXMJL - indJobBackRecord - rgW);
                    }
                    else if (indJobBackRecord > 0 && indJYJL > 0 && (indJYJL - indJobBackRecord - 4) > 0)
                    {
                        strJOBWork = getTxt.Substring(indJobBackRecord + rgW, indJYJL - indJobBackRecord - rgW);
                    }
                    else if (indJobBackRecord > 0 && indYYNL > 0 & indYYNL > indJobBackRecord && (indYYNL - indJobBackRecord - 4) > 0)
                    {
                        strJOBWork = getTxt.Substring(indJobBackRecord + rgW, indYYNL - indJobBackRecord - rgW);
                    }
                    else if (indJobBackRecord > 0 && indZWPJ > 0 & indZWPJ > indJobBackRecord && (indZWPJ - indJobBackRecord - 4) > 0)
                    {
                        strJOBWork = getTxt.Substring(indJobBackRecord + rgW, indZWPJ - indJobBackRecord - rgW);
                    }
                    else if (indJobBackRecord > 0 && getTxt.Length > indJobBackRecord + 10)
                    {
                        strJOBWork = getTxt.Substring(indJobBackRecord + rgW, getTxt.Length - indJobBackRecord - rgW);
                    }
                    // strJOBBackK keeps the uncut block. The company fallback near the end reads
                    // it when no labelled company value was found.
                    strJOBBackK = strJOBWork;
                    // alWork is a member, not a local. It is replaced on every call, so entries
                    // from an earlier résumé are dropped. Later code, such as the residence
                    // fallback, reads its first element.
                    alWork = new ArrayList();
                    Int32 int_study = 0;
                    // Each pass takes one entry off the front of strJOBWork and turns it into a
                    // TWork. The loop stops when strJOBWork is empty, after 20 passes, or on any
                    // exception, which breaks out instead of skipping only that entry. A continue
                    // skips the emptiness test at the bottom but still counts toward the 20.
                    while (indJobBackRecord > 0 && strJOBWork.Length > 0)
                    {
                        try
                        {
                            int_study++;
                            // The counter is incremented before anything else, so passes that end
                            // in continue are counted too; at most 20 passes of any kind run.
                            if (int_study > 20) { break; }
                            if (strJOBWork.Trim() != "")
                            {
                                //去除前缀
                                strJOBWork = strJOBWork.Trim();
                                // One leading mark left over from the heading is dropped per pass:
                                // a colon of either width, a star, a diamond, or the letter u or
                                // ü. A run such as ":：" loses only its first character in this
                                // pass.
                                if ((strJOBWork.Trim().IndexOf("：") == 0 || strJOBWork.Trim().IndexOf(":") == 0 || strJOBWork.Trim().IndexOf("★") == 0 || strJOBWork.Trim().IndexOf("◆") == 0 || strJOBWork.Trim().IndexOf("u") == 0 || strJOBWork.Trim().IndexOf("ü") == 0))
                                {
                                    strJOBWork = strJOBWork.Substring(1, strJOBWork.Length - 1);
                                }
                                // 在职时间： is 5 characters and 时间/企业： is 6, which is why those exact
                                // counts are cut when the entry starts with them.
                                if (strJOBWork.IndexOf("在职时间：") == 0)
                                {
                                    strJOBWork = strJOBWork.Substring(5, strJOBWork.Length - 5);
                                }
                                if (strJOBWork.IndexOf("时间/企业：") == 0)
                                {
                                    strJOBWork = strJOBWork.Substring(6, strJOBWork.Length - 6);
                                }
                                // Each Regex.Replace removes its phrase wherever it occurs in the
                                // remaining block, not only at the start. This happens before any
                                // date search, so every position computed below refers to the
                                // cleaned text.
                                strJOBWork = System.Text.RegularExpressions.Regex.Replace(strJOBWork, "至今[0-9]{1,2}年[0-9]{1,2}月工作经验，曾在[0-9]{1,2}家公司工作", "");//至今4年4月工作经验，曾在3家公司工作
                                strJOBWork = System.Text.RegularExpressions.Regex.Replace(strJOBWork, "至今[0-9]{1,2}年工作经验，曾在[0-9]{1,2}家公司工作", "");//至今4年工作经验，曾在3家公司工作
                                strJOBWork = System.Text.RegularExpressions.Regex.Replace(strJOBWork, "至今[0-9]{1,2}月工作经验，曾在[0-9]{1,2}家公司工作", "");//至今4月工作经验，曾在3家公司工作
                            }
                            // varcurWD will hold the matched date-range text. list_indValueW
                            // collects label positions inside the current entry varb5, playing for
                            // one entry the role that alist plays for the whole text. TWork wkw
                            // gathers that entry's fields.
                            String varcurWD = "";
                            ArrayList list_indValueW = new ArrayList();
                            TWork wkw = new TWork();
                            // varqsnF is the pattern that marks the start of the next entry. The
                            // search runs on strJOBWork without its first character, so the
                            // current entry's own date at position 0 is not found. A result i in
                            // that tail is position i + 1 in strJOBWork. Patterns go from specific
                            // to loose, and the first that matches stays in varqsnF for the checks
                            // below.
                            String varqsnF = "[0-9]{4}年[0-9]{1,2}月\\-\\-";
                            String varqsn2 = "";
                            Int32 indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            if (indAWS29WW < 0)
                            {

                                varqsnF = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {

                                varqsnF = "[0-9]{4}\\.[0-9]{1,2}\\-";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                // This step searches for an open-ended 至今 range and then drops 至今
                                // from varqsnF after the search. If the step matched, the later
                                // tests against varb5 and varb6 use the looser start-date pattern
                                // instead of the full 至今 form.
                                varqsnF = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}至今";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                                varqsnF = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}";
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}年[0-9]{1,2}月\\-";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}年[0-9]{1,2}月–";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}年[0-9]{1,2}月至";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}年[\\-]{2,3}";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                // Compact forms come last: six digits, a separator and six more
                                // digits; then two four-digit years starting with 2; then a year
                                // and month followed by 到.
                                varqsnF = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }
                            if (indAWS29WW < 0)
                            {
                                varqsnF = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                                indAWS29WW = getInfo.GetMatchIndex(varqsnF, strJOBWork.Substring(1, strJOBWork.Length - 1), ref varqsn2);
                            }

                            // varb5 becomes the entry taken from the front of the block. varaP6
                            // receives the header text when an entry is written header-first, with
                            // its name before its date, and serves later as a source for the
                            // company name.
                            String varb5 = "";
                            String varaP6 = "";
                            if (indAWS29WW > 0)
                            {
                                // indAWS29WW + 1 is where the next date starts in strJOBWork, so
                                // this Substring takes everything before it. If the tail search
                                // finds the next date at 29, it starts at 30 in strJOBWork, and
                                // varb5 is characters 0 to 29, the whole first entry.
                                varb5 = strJOBWork.Substring(0, indAWS29WW + 1);
                                // When the piece before the next date contains no date of its own
                                // and does not start with two digits, it is treated as the header
                                // of the entry that follows. indAWS29WW > 0 guarantees that varb5
                                // has at least two characters for Substring(0, 2).
                                if (getInfo.GetMatchIndex(varqsnF, varb5) < 0 && !GetBaseInfo.IsNum(varb5.Substring(0, 2)))
                                {

                                    // A short header that is only a sorting note is removed from
                                    // strJOBWork and the pass restarts with continue. That is a
                                    // header containing 按时间, one starting with 一, or one equal to
                                    // 时间：. Replace removes every copy of that text from the block,
                                    // not only the leading one.
                                    if ((varb5.Trim() != "") && varb5.Length < 20)
                                    {
                                        if (varb5.IndexOf("按时间") >= 0 || varb5.IndexOf("一") == 0 || varb5 == "时间：")
                                        {
                                            strJOBWork = strJOBWork.Replace(varb5, "");
                                            continue;
                                        }
                                    }
                                    try
                                    {
                                        // Otherwise the header is joined to its own entry. varb6
                                        // is the text after the header, and a second date is
                                        // searched from 10 characters into varb6 so that the
                                        // entry's own date is skipped. The result indF10W + 10 is
                                        // that second date's position in varb6.
                                        if (varb5.Trim() != "" && (strJOBWork.Length > varb5.Length))
                                        {
                                            String varb6 = strJOBWork;
                                            varb6 = varb6.Substring(varb5.Length, varb6.Length - varb5.Length);
                                            if (varb6.Length > 10)
                                            {
                                                String varb7 = "";
                                                // The search needs varb6 to be longer than 10
                                                // characters, which the test above ensures. indF10W
                                                // must then exceed 10, so the second date must lie
                                                // more than 20 characters into varb6, or the whole
                                                // remaining text becomes this entry.
                                                Int32 indF10W = getInfo.GetMatchIndex(varqsnF, varb6.Substring(10, varb6.Length - 10), ref varb7);
                                                if (indF10W > 0)
                                                {
                                                    if ((varb7.Trim() != "" && indF10W > 10))
                                                    {
                                                        // varb6 is cut at the second date and then backed up
                                                        // to the last sentence or list mark inside it. The
                                                        // text between that mark and the date is the next
                                                        // entry's header. saD ends as the largest last
                                                        // position among the marks, or 0 if none. If 。 is
                                                        // last, at 40, varb6 keeps characters 0 to 40 and
                                                        // varb5 becomes the header plus those.
                                                        varb6 = varb6.Substring(0, indF10W + 10);
                                                        ArrayList saa = new ArrayList();
                                                        saa.Add(".");
                                                        saa.Add("。");
                                                        saa.Add(";");
                                                        saa.Add("；");
                                                        saa.Add("：");
                                                        saa.Add("、");
                                                        saa.Add("!");
                                                        saa.Add("！");
                                                        saa.Add("/");
                                                        saa.Add("等");
                                                        Int32 saD = 0;
                                                        foreach (String savalue in saa)
                                                        {
                                                            if ((varb6.LastIndexOf(savalue) > 0) && (varb6.LastIndexOf(savalue) > saD))
                                                            {
                                                                saD = varb6.LastIndexOf(savalue);
                                                            }
                                                        }
                                                        // If no mark was found, or the mark is the final
                                                        // character, the whole remaining block becomes this
                                                        // entry and strJOBWork is emptied. The loop then
                                                        // ends after this pass.
                                                        if (saD != 9999999 && saD > 0 && (varb6.Length > (saD + 1)))
                                                        {
                                                            varaP6 = varb5;
                                                            varb6 = varb5 + varb6.Substring(0, saD + 1);
                                                            varb5 = varb6;
                                                            // Replace removes every occurrence of the joined
                                                            // header and body from strJOBWork. The pieces
                                                            // handled in this branch come from its front, so the
                                                            // leading copy is among those removed.
                                                            strJOBWork = strJOBWork.Replace(varb5, "");
                                                        }
                                                        else
                                                        {
                                                            varb5 = strJOBWork;
                                                            strJOBWork = "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Reached when the second date lies within the first
                                                        // 10 characters of the search tail, or when the
                                                        // matched text is blank. The header is kept in
                                                        // varaP6, and the header with the whole remaining
                                                        // block forms one entry.
                                                        varaP6 = varb5;
                                                        varb5 = strJOBWork;
                                                        strJOBWork = "";
                                                    }
                                                }
                                                else
                                                {
                                                    varaP6 = varb5;
                                                    varb5 = strJOBWork;
                                                    strJOBWork = "";
                                                }
                                            }
                                            else
                                            {
                                                varb5 = strJOBWork;
                                                strJOBWork = "";
                                            }
                                        }
                                        else
                                        {
                                            varb5 = strJOBWork;
                                            strJOBWork = "";
                                        }
                                    }
                                    catch (Exception ex34)
                                    {
                                        varb5 = strJOBWork;
                                        strJOBWork = "";
                                    }
                                }
                                else
                                {
                                    // When the piece already contains its own date, strJOBWork
                                    // moves forward to the start of the next date. varb5 is
                                    // processed in this pass, and the next pass begins at that
                                    // date.
                                    strJOBWork = strJOBWork.Substring(indAWS29WW + 1, strJOBWork.Length - (indAWS29WW) - 1);
                                }
                            }
                            else
                            {
                                // With no further date in the block, the rest of the block is the
                                // last entry and strJOBWork is emptied.
                                varb5 = strJOBWork;
                                strJOBWork = "";
                            }
                            // varDashFlag is set when the range was found by the generic
                            // closed-range pattern, whose separators can also be the dash used
                            // inside each date. It makes the begin/end split below count
                            // characters instead of taking the first dash.
                            Int32 varDashFlag = 0;
                            // Open-ended ranges ending in 至今 or 现在 are tried first, each pattern
                            // only while gc1[0] is still empty. Several patterns differ only in
                            // the dash: ASCII hyphen, en dash, em dash, doubled em dash, or
                            // tildes. Some appear twice. The first success stops the nested chain,
                            // and gc1 keeps that match.
                            delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            m22 = delimeters.Match(varb5);
                            gc1 = m22.Groups;
                            if (gc1[0].Value == "")
                            {
                                delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                                m22 = delimeters.Match(varb5);
                                gc1 = m22.Groups;
                                if (gc1[0].Value == "")
                                {
                                    delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                    m22 = delimeters.Match(varb5);
                                    gc1 = m22.Groups;
                                    if (gc1[0].Value == "")
                                    {

                                        delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                        m22 = delimeters.Match(varb5);
                                        gc1 = m22.Groups;
                                        if (gc1[0].Value == "")
                                        {

                                            delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
                                            m22 = delimeters.Match(varb5);
                                            gc1 = m22.Groups;
                                            if (gc1[0].Value == "")
                                            {

                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");
                                                m22 = delimeters.Match(varb5);
                                                gc1 = m22.Groups;
                                                if (gc1[0].Value == "")
                                                {

                                                    delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                    m22 = delimeters.Match(varb5);
                                                    gc1 = m22.Groups;
                                                    if (gc1[0].Value == "")
                                                    {
                                                        delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");
                                                        m22 = delimeters.Match(varb5);
                                                        gc1 = m22.Groups;
                                                        if (gc1[0].Value == "")
                                                        {
                                                            delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                            m22 = delimeters.Match(varb5);
                                                            gc1 = m22.Groups;
                                                            if (gc1[0].Value == "")
                                                            {
                                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                                                                m22 = delimeters.Match(varb5);
                                                                gc1 = m22.Groups;
                                                                if (gc1[0].Value == "")
                                                                {
                                                                    delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                                                                    m22 = delimeters.Match(varb5);
                                                                    gc1 = m22.Groups;
                                                                    if (gc1[0].Value == "")
                                                                    {
                                                                        delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月至今");
                                                                        m22 = delimeters.Match(varb5);
                                                                        gc1 = m22.Groups;
                                                                        if (gc1[0].Value == "")
                                                                        {
                                                                            delimeters = new Regex("[0-9]{4}年[\\-]{2,3}至今");
                                                                            m22 = delimeters.Match(varb5);
                                                                            gc1 = m22.Groups;
                                                                            if (gc1[0].Value == "")
                                                                            {
                                                                                delimeters = new Regex("[0-9]{4}[\\-]{1,2}至今");
                                                                                m22 = delimeters.Match(varb5);
                                                                                gc1 = m22.Groups;
                                                                                if (gc1[0].Value == "")
                                                                                {
                                                                                    delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
                                                                                    m22 = delimeters.Match(varb5);
                                                                                    gc1 = m22.Groups;
                                                                                    if (gc1[0].Value == "")
                                                                                    {
                                                                                        delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
                                                                                        m22 = delimeters.Match(varb5);
                                                                                        gc1 = m22.Groups;
                                                                                        if (gc1[0].Value == "")
                                                                                        {

                                                                                            delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");
                                                                                            m22 = delimeters.Match(varb5);
                                                                                            gc1 = m22.Groups;
                                                                                            if (gc1[0].Value == "")
                                                                                            {
                                                                                                delimeters = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                                                                                                m22 = delimeters.Match(varb5);
                                                                                                gc1 = m22.Groups;
                                                                                                if (gc1[0].Value == "")
                                                                                                {
                                                                                                    delimeters = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                                                                                    m22 = delimeters.Match(varb5);
                                                                                                    gc1 = m22.Groups;
                                                                                                    if (gc1[0].Value == "")
                                                                                                    {
                                                                                                        delimeters = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                        m22 = delimeters.Match(varb5);
                                                                                                        gc1 = m22.Groups;
                                                                                                        if (gc1[0].Value == "")
                                                                                                        {
                                                                                                            delimeters = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                            m22 = delimeters.Match(varb5);
                                                                                                            gc1 = m22.Groups;
                                                                                                            if (gc1[0].Value == "")
                                                                                                            {
                                                                                                                delimeters = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
                                                                                                                m22 = delimeters.Match(varb5);
                                                                                                                gc1 = m22.Groups;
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
                            }
                            // varw1a and varww1 are a text as long as the matched range and the
                            // range's start in varb5. Added to list_indValueW, the date works as
                            // one more label, and varw1a.Length later marks where the company text
                            // after the date begins.
                            String varw1a = "";
                            Int32 varww1 = 0;
                            // If no open-ended range matched, ranges with an explicit end date are
                            // tried, again from specific to loose and stopping at the first hit.
                            if (gc1[0].Value == "")
                            {
                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                m22 = delimeters.Match(varb5);
                                gc1 = m22.Groups;
                                if (gc1[0].Value == "")
                                {
                                    delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                    m22 = delimeters.Match(varb5);
                                    gc1 = m22.Groups;
                                    if (gc1[0].Value == "")
                                    {
                                        delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                        m22 = delimeters.Match(varb5);
                                        gc1 = m22.Groups;
                                        if (gc1[0].Value == "")
                                        {
                                            delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                            m22 = delimeters.Match(varb5);
                                            gc1 = m22.Groups;
                                            if (gc1[0].Value == "")
                                            {
                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                                m22 = delimeters.Match(varb5);
                                                gc1 = m22.Groups;
                                                if (gc1[0].Value == "")
                                                {
                                                    delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                                    m22 = delimeters.Match(varb5);
                                                    gc1 = m22.Groups;
                                                    if (gc1[0].Value == "")
                                                    {

                                                        delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                        m22 = delimeters.Match(varb5);
                                                        gc1 = m22.Groups;
                                                        if (gc1[0].Value == "")
                                                        {
                                                            delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                            m22 = delimeters.Match(varb5);
                                                            gc1 = m22.Groups;
                                                            if (gc1[0].Value == "")
                                                            {
                                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                                m22 = delimeters.Match(varb5);
                                                                gc1 = m22.Groups;
                                                                if (gc1[0].Value == "")
                                                                {
                                                                    delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                    m22 = delimeters.Match(varb5);
                                                                    gc1 = m22.Groups;
                                                                    if (gc1[0].Value == "")
                                                                    {
                                                                        delimeters = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                                                        m22 = delimeters.Match(varb5);
                                                                        gc1 = m22.Groups;
                                                                        if (gc1[0].Value == "")
                                                                        {
                                                                            delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                                                            m22 = delimeters.Match(varb5);
                                                                            gc1 = m22.Groups;
                                                                            if (gc1[0].Value == "")
                                                                            {
                                                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                                m22 = delimeters.Match(varb5);
                                                                                gc1 = m22.Groups;
                                                                                if (gc1[0].Value == "")
                                                                                {
                                                                                    // This pattern accepts the same characters as
                                                                                    // separators inside a date and between the two
                                                                                    // dates, as in YYYY-MM-YYYY-MM. A split at the first
                                                                                    // dash would then cut inside the begin date, so
                                                                                    // varDashFlag is raised only for this pattern.
                                                                                    delimeters = new Regex("[0-9]{4}[～\\-—–~\\/\\.]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/\\.]{1,2}[0-9]{1,2}");
                                                                                    m22 = delimeters.Match(varb5);
                                                                                    gc1 = m22.Groups;
                                                                                    if (gc1[0].Value != "")
                                                                                    {
                                                                                        varDashFlag = 1;
                                                                                    }
                                                                                    if (gc1[0].Value == "")
                                                                                    {
                                                                                        delimeters = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                                                                        m22 = delimeters.Match(varb5);
                                                                                        gc1 = m22.Groups;
                                                                                        if (gc1[0].Value == "")
                                                                                        {
                                                                                            delimeters = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                                                                            m22 = delimeters.Match(varb5);
                                                                                            gc1 = m22.Groups;
                                                                                            if (gc1[0].Value == "")
                                                                                            {
                                                                                                delimeters = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                                                                                m22 = delimeters.Match(varb5);
                                                                                                gc1 = m22.Groups;
                                                                                                if (gc1[0].Value == "")
                                                                                                {
                                                                                                    delimeters = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                    m22 = delimeters.Match(varb5);
                                                                                                    gc1 = m22.Groups;
                                                                                                    if (gc1[0].Value == "")
                                                                                                    {
                                                                                                        delimeters = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                        m22 = delimeters.Match(varb5);
                                                                                                        gc1 = m22.Groups;
                                                                                                        if (gc1[0].Value == "")
                                                                                                        {
                                                                                                            delimeters = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                                            m22 = delimeters.Match(varb5);
                                                                                                            gc1 = m22.Groups;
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
                                                                }

                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                //开始结束时间
                                if (gc1[0].Value != "")
                                {
                                    // The begin/end split point is the first separator found in
                                    // this order: --, 到, -, —, –, ~, ～, －. The character 至 is used
                                    // only when the match has no 至今. For YYYY年MM月--YYYY年MM月 the
                                    // split is at 8: strBegin is YYYY年MM月, and after the dashes
                                    // are stripped strEnd is YYYY年MM月.
                                    Int32 indDash = gc1[0].Value.IndexOf("--");
                                    if (indDash < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("到");
                                    }
                                    if (indDash < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("-");
                                        // With varDashFlag set, the first dash lies inside the
                                        // begin date. The regex measures the begin date plus its
                                        // range mark, and the last character of that match is the
                                        // split. For YYYY-MM-YYYY-MM the match is YYYY-MM- (8
                                        // characters), so indDash is 7 and strBegin is YYYY-MM. A
                                        // plain first-dash split at 4 would give only YYYY.
                                        if (indDash > 0 && varDashFlag == 1)
                                        {
                                            String varDateText = gc1[0].Value;
                                            delimeters = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
                                            m22 = delimeters.Match(varDateText);
                                            GroupCollection gcDash = m22.Groups;
                                            if (gcDash[0].Value != "")
                                            {
                                                indDash = gcDash[0].Value.Length - 1;
                                            }
                                        }
                                    }
                                    if (indDash < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("—");
                                    }
                                    if (indDash < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("–");
                                    }
                                    if (indDash < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("~");
                                    }
                                    if (indDash < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("～");
                                    }
                                    if (indDash < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("－");
                                    }
                                    if (indDash < 0 && gc1[0].Value.IndexOf("至今") < 0)
                                    {
                                        indDash = gc1[0].Value.IndexOf("至");
                                    }
                                    // strEnd starts with the separator. A leading 到 is cut off;
                                    // otherwise every dash and tilde character is deleted. That
                                    // deletion also removes dashes inside the end date, turning
                                    // YYYY-MM into YYYYMM, which is why the flagged case below
                                    // recomputes strEnd from the original match.
                                    wkw.strBegin = gc1[0].Value.Substring(0, indDash);
                                    wkw.strEnd = gc1[0].Value.Substring(indDash, gc1[0].Value.Length - indDash);
                                    if (wkw.strEnd.Length > 2 && wkw.strEnd.Substring(0, 1) == "到")
                                    {
                                        wkw.strEnd = wkw.strEnd.Substring(1, wkw.strEnd.Length - 1);
                                    }
                                    else
                                    {
                                        wkw.strEnd = wkw.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                    }
                                    // For the flagged case strEnd is taken again from the split
                                    // point and only its first character, the range mark, is
                                    // dropped. The dashes inside the end date are kept.
                                    if (varDashFlag == 1)
                                    {
                                        wkw.strEnd = gc1[0].Value.Substring(indDash, gc1[0].Value.Length - indDash);
                                        wkw.strEnd = wkw.strEnd.Substring(1, wkw.strEnd.Length - 1);
                                    }
                                    // A bare 至 left in strEnd is deleted unless the end reads 至今.
                                    if (wkw.strEnd.Trim() != "" && wkw.strEnd.IndexOf("至今") < 0)
                                    {
                                        wkw.strEnd = wkw.strEnd.Replace("至", "");
                                    }
                                    // The literal is cut to the match's length. Its characters are
                                    // never compared afterwards; the list entry and varw1a.Length
                                    // need only the same length as the matched range. A match
                                    // longer than the literal makes Substring throw, and the
                                    // loop's catch then ends the loop.
                                    varw1a = "2011年04月--2011年04月----".Substring(0, gc1[0].Value.Length);
                                    varww1 = gc1[0].Index;
                                    list_indValueW.Add(new FlagItem(varww1, varw1a));
                                }
                            }
                            else
                            {
                                // In the open-ended case the begin date is the text before the
                                // first separator, and the end is set to 至今. When the separator is
                                // absent or at position 0, neither date is set here, so the entry
                                // carries no begin or end.
                                Int32 indNow = gc1[0].Value.IndexOf("--");
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("到");
                                }
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("-");
                                }
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("–");
                                }
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("—");
                                }
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("~");
                                }
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("～");
                                }
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("－");
                                }
                                if (indNow < 0)
                                {
                                    indNow = gc1[0].Value.IndexOf("至");
                                }
                                if (indNow > 0)
                                {
                                    wkw.strBegin = gc1[0].Value.Substring(0, indNow);
                                    wkw.strEnd = "至今";
                                }
                                varw1a = "2011年04月--至今-----".Substring(0, gc1[0].Value.Length);
                                varww1 = gc1[0].Index;
                                list_indValueW.Add(new FlagItem(varww1, varw1a));
                            }

                            try
                            {
                                // varcurWD receives the matched range text. Later, when the text
                                // right after the date is short and has no pipes, this range is
                                // removed from it to leave the company name.
                                if ((Convert.IsDBNull(gc1[0].Value) == false) && gc1[0].Value != null)
                                {
                                    varcurWD = gc1[0].Value;
                                }
                            }
                            catch (Exception er)
                            {

                            }

                            try
                            {
                                // If an earlier entry has the same begin and end, it is removed
                                // from alWork, this piece's text is appended to its detail with
                                // line breaks around known labels, and it is re-added at the end.
                                // Being last lets the same-dates check near the bottom of the pass
                                // merge this entry's fields into it.
                                if (wkw.strBegin.Trim() != "" && wkw.strEnd.Trim() != "")
                                {
                                    for (Int32 i = 0; i < alWork.Count; i++)
                                    {
                                        TWork twork = (TWork)alWork[i];
                                        if (twork.strBegin == wkw.strBegin && twork.strEnd == wkw.strEnd)
                                        {
                                            alWork.RemoveAt(i);
                                            twork.strDetail = twork.strDetail + varb5.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n")
                                            .Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");

                                            // When the merged entry has no title, the first run of
                                            // letters or Chinese characters followed by a
                                            // year.month date is taken from its detail. The date
                                            // and the text 未填写 are removed, and
                                            // GetWorkInfoTitleIndex may then replace the title
                                            // with a shorter one it finds in that text.
                                            if (twork.strTitle.Trim() == "" && twork.strDetail.Trim() != "")
                                            {
                                                delimeters = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                m22 = delimeters.Match(twork.strDetail.Trim());
                                                gc1 = m22.Groups;
                                                if (gc1[0].Value != "")
                                                {
                                                    twork.strTitle = gc1[0].Value;
                                                    delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    m22 = delimeters.Match(twork.strTitle.Trim());
                                                    gc1 = m22.Groups;
                                                    if (gc1[0].Value.Trim() != "")
                                                    {
                                                        twork.strTitle = twork.strTitle.Replace(gc1[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (twork.strTitle.Trim() != "")
                                                        {
                                                            String strtTitle = "";
                                                            GetWorkInfoTitleIndex(twork.strTitle, ref strtTitle);
                                                            if (strtTitle.Trim() != "")
                                                            {
                                                                twork.strTitle = strtTitle;
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                            alWork.Add(twork);
                                            break;
                                        }
                                    }

                                }
                            }
                            catch (Exception er)
                            {
                            }

                            // Sub-label positions inside the entry are recorded here. Each IndexOf
                            // result, including −1 when absent, goes into list_indValueW. Entries
                            // at −1 never bound a value, because every scan keeps only positions
                            // greater than the start label. Alternative spellings replace the
                            // variable's text so that its Length matches what was found.
                            String varc1 = "公司介绍：";
                            Int32 indexC01 = varb5.IndexOf(varc1);
                            if (indexC01 < 0)
                            {
                                varc1 = "公司介绍:";
                                indexC01 = varb5.IndexOf(varc1);
                            }

                            list_indValueW.Add(new FlagItem(indexC01, varc1));

                            String varc2 = "所属行业：";
                            Int32 indexC02 = varb5.IndexOf(varc2);
                            if (indexC02 < 0)
                            {
                                varc2 = "行业类别：";
                                indexC02 = varb5.IndexOf(varc2);
                            }

                            list_indValueW.Add(new FlagItem(indexC02, varc2));

                            String varc3 = "公司性质：";
                            Int32 indexC03 = varb5.IndexOf(varc3);
                            list_indValueW.Add(new FlagItem(indexC03, varc3));

                            String varc4 = "公司规模：";
                            Int32 indexC04 = varb5.IndexOf(varc4);
                            list_indValueW.Add(new FlagItem(indexC04, varc4));

                            String varc5 = "职位类别：";
                            Int32 indexC05 = varb5.IndexOf(varc5);
                            if (indexC05 < 0)
                            {
                                varc5 = "岗位类别：";
                                indexC05 = varb5.IndexOf(varc5);
                            }

                            list_indValueW.Add(new FlagItem(indexC05, varc5));

                            String varc6 = "汇报对象：";
                            Int32 indexC06 = varb5.IndexOf(varc6);
                            list_indValueW.Add(new FlagItem(indexC06, varc6));

                            String varc7 = "下属人数：";
                            Int32 indexC07 = varb5.IndexOf(varc7);
                            list_indValueW.Add(new FlagItem(indexC07, varc7));


                            String varc8 = "职位月薪（税前）：";
                            Int32 indexC08 = varb5.IndexOf(varc8);
                            list_indValueW.Add(new FlagItem(indexC08, varc8));


                            String varc9 = "工作地点：";
                            Int32 indexC09 = varb5.IndexOf(varc9);
                            list_indValueW.Add(new FlagItem(indexC09, varc9));

                            String varc10 = "职责描述：";
                            Int32 indexC010 = varb5.IndexOf(varc10);
                            list_indValueW.Add(new FlagItem(indexC010, varc10));

                            String varc11 = "工作业绩及成果：";
                            Int32 indexC011 = varb5.IndexOf(varc11);
                            list_indValueW.Add(new FlagItem(indexC011, varc11));
                            String varc12 = "月薪：";
                            Int32 indexC012 = varb5.IndexOf(varc12);
                            if (indexC012 < 0)
                            {
                                varc12 = "月薪:";
                                indexC012 = varb5.IndexOf(varc12);
                            }
                            list_indValueW.Add(new FlagItem(indexC012, varc12));

                            String varc13 = "企业性质：";
                            Int32 indexC013 = varb5.IndexOf(varc13);
                            if (indexC013 < 0)
                            {
                                varc13 = "企业性质/规模：";
                                indexC013 = varb5.IndexOf(varc13);
                            }
                            list_indValueW.Add(new FlagItem(indexC013, varc13));

                            String varc15 = "工作描述：";
                            Int32 indexC015 = varb5.IndexOf(varc15);
                            if (indexC015 < 0)
                            {
                                varc15 = "工作描述:";
                                indexC015 = varb5.IndexOf(varc15);
                            }
                            list_indValueW.Add(new FlagItem(indexC015, varc15));

                            String varc16 = "公司描述：";
                            Int32 indexC016 = varb5.IndexOf(varc16);
                            if (indexC016 < 0)
                            {
                                varc16 = "公司描述:";
                                indexC016 = varb5.IndexOf(varc16);
                            }
                            list_indValueW.Add(new FlagItem(indexC016, varc16));

                            String varc17 = "公司行业：";
                            Int32 indexC017 = varb5.IndexOf(varc17);
                            if (indexC017 < 0)
                            {
                                varc17 = "公司行业:";
                                indexC017 = varb5.IndexOf(varc17);
                            }
                            list_indValueW.Add(new FlagItem(indexC017, varc17));

                            String varc18 = "工作职责：";
                            Int32 indexC018 = varb5.IndexOf(varc18);
                            if (indexC018 < 0)
                            {
                                varc18 = "工作职责和业绩：";
                                indexC018 = varb5.IndexOf(varc18);
                                if (indexC018 < 0)
                                {
                                    varc18 = "工作职责";
                                    indexC018 = varb5.IndexOf(varc18);
                                }
                            }
                            list_indValueW.Add(new FlagItem(indexC018, varc18));

                            String varc19 = "职务：";
                            Int32 indexC019 = varb5.IndexOf(varc19);
                            // 担任职务： is preferred whenever it appears after position 0. It contains
                            // 职务：, whose plain IndexOf could otherwise point two characters into
                            // the longer label, and the value would then start at the wrong place.
                            if (varb5.IndexOf("担任职务：") > 0)
                            {
                                varc19 = "担任职务：";
                                indexC019 = varb5.IndexOf(varc19);
                            }
                            list_indValueW.Add(new FlagItem(indexC019, varc19));

                            String varc20 = "职位：";
                            Int32 indexC020 = varb5.IndexOf(varc20);
                            if (indexC020 < 0)
                            {
                                varc20 = "职位:";
                                indexC020 = varb5.IndexOf(varc20);
                            }
                            list_indValueW.Add(new FlagItem(indexC020, varc20));


                            // 规模: with an ASCII colon is recorded only when 公司规模： was not found.
                            if (indexC04 < 0)
                            {
                                String varc21 = "规模:";
                                Int32 indexC021 = varb5.IndexOf(varc21);
                                list_indValueW.Add(new FlagItem(indexC021, varc21));
                            }

                            // The department label is tried as 所在部门：, then 部门：, then 部门:. The
                            // first two are recorded only when found after position 0. Recording
                            // 部门： only when 所在部门： is absent keeps an entry from landing two
                            // characters inside the longer label.
                            String varc22 = "所在部门：";
                            Int32 indexC022 = varb5.IndexOf(varc22);
                            if (indexC022 > 0)
                            {
                                list_indValueW.Add(new FlagItem(indexC022, varc22));
                            }
                            else
                            {
                                varc22 = "部门：";
                                indexC022 = varb5.IndexOf(varc22);
                                if (indexC022 > 0)
                                {
                                    list_indValueW.Add(new FlagItem(indexC022, varc22));
                                }
                                else
                                {
                                    varc22 = "部门:";
                                    indexC022 = varb5.IndexOf(varc22);
                                    list_indValueW.Add(new FlagItem(indexC022, varc22));
                                }
                            }
                            String varc23 = "公司简介：";
                            Int32 indexC023 = varb5.IndexOf(varc23);
                            if (indexC023 < 0)
                            {
                                varc23 = "企业简介：";
                                indexC023 = varb5.IndexOf(varc23);
                            }
                            if (indexC023 < 0)
                            {
                                varc23 = "简介：";
                                indexC023 = varb5.IndexOf(varc23);
                            }
                            list_indValueW.Add(new FlagItem(indexC023, varc23));

                            String varc25 = "主要职责：";
                            Int32 indexC025 = varb5.IndexOf(varc25);
                            if (indexC025 < 0)
                            {
                                varc25 = "主要职责:";
                                indexC025 = varb5.IndexOf(varc25);
                            }
                            list_indValueW.Add(new FlagItem(indexC025, varc25));

                            String varc26 = "工作内容：";
                            Int32 indexC026 = varb5.IndexOf(varc26);
                            if (indexC026 < 0)
                            {
                                varc26 = "工作内容:";
                                indexC026 = varb5.IndexOf(varc26);
                            }
                            list_indValueW.Add(new FlagItem(indexC026, varc26));
                            //工作职责及内容：
                            String varc29 = "工作职责及内容：";
                            Int32 indexC029 = varb5.IndexOf(varc29);
                            if (indexC029 < 0)
                            {
                                varc29 = "工作职责及内容";
                                indexC029 = varb5.IndexOf(varc29);
                                if (indexC029 < 0)
                                {
                                    varc29 = "具体内容：";
                                    indexC029 = varb5.IndexOf(varc29);
                                }
                            }

                            if (indexC029 < 0)
                            {
                                varc29 = "主要承担工作：";
                                indexC029 = varb5.IndexOf(varc29);
                            }
                            if (indexC029 < 0)
                            {
                                varc29 = "主要承担工作:";
                                indexC029 = varb5.IndexOf(varc29);
                            }
                            list_indValueW.Add(new FlagItem(indexC029, varc29));

                            String varc32 = "历任：";
                            Int32 indexC032 = varb5.IndexOf(varc32);
                            list_indValueW.Add(new FlagItem(indexC032, varc32));

                            String varc33 = "任职：";
                            Int32 indexC033 = varb5.IndexOf(varc33);
                            list_indValueW.Add(new FlagItem(indexC033, varc33));
                            // 职责： or bare 职责 is recorded only when neither 主要职责： nor a 工作职责 form
                            // was found. Both contain 职责, and an extra entry inside them would end
                            // their values almost at once.
                            if ((indexC025 < 0) && (indexC018 < 0))
                            {
                                String varc30 = "职责：";
                                Int32 indexC030 = varb5.IndexOf(varc30);
                                if (indexC030 < 0)
                                {
                                    varc30 = "职责";
                                    indexC030 = varb5.IndexOf(varc30);
                                }
                                list_indValueW.Add(new FlagItem(indexC030, varc30));
                            }

                            // Title labels are tried in order: 任职岗位：, 担任职位：, 岗位：, 职位名称：, then 职能.
                            // varc34 keeps the one found, and its length sets where the title
                            // value starts.
                            String varc34 = "任职岗位：";
                            Int32 indexC034 = varb5.IndexOf(varc34);
                            if (indexC034 < 0)
                            {
                                varc34 = "担任职位：";
                                indexC034 = varb5.IndexOf(varc34);
                            }
                            if (indexC034 < 0)
                            {
                                varc34 = "岗位：";
                                indexC034 = varb5.IndexOf(varc34);
                                if (indexC034 < 0)
                                {
                                    varc34 = "职位名称：";
                                    indexC034 = varb5.IndexOf(varc34);
                                    if (indexC034 < 0)
                                    {
                                        varc34 = "职能";
                                        indexC034 = varb5.IndexOf(varc34);
                                    }

                                }
                            }

                            list_indValueW.Add(new FlagItem(indexC034, varc34));
                            String varc31 = "所在地区：";
                            Int32 indexC031 = varb5.IndexOf(varc31);
                            if (indexC031 < 0)
                            {
                                varc31 = "所在地区:";
                                indexC031 = varb5.IndexOf(varc31);
                            }
                            if (indexC031 < 0)
                            {
                                varc31 = "负责区域：";
                                indexC031 = varb5.IndexOf(varc31);
                            }
                            if (indexC031 < 0)
                            {
                                varc31 = "负责区域:";
                                indexC031 = varb5.IndexOf(varc31);
                            }
                            list_indValueW.Add(new FlagItem(indexC031, varc31));
                            String varc27 = "单位名称：";
                            Int32 indexC027 = varb5.IndexOf(varc27);
                            if (indexC027 < 0)
                            {
                                varc27 = "单位名称:";
                                indexC027 = varb5.IndexOf(varc27);
                            }
                            if (indexC027 < 0)
                            {
                                varc27 = "公司名称：";
                                indexC027 = varb5.IndexOf(varc27);
                            }
                            if (indexC027 < 0)
                            {
                                varc27 = "公司名称:";
                                indexC027 = varb5.IndexOf(varc27);
                            }
                            list_indValueW.Add(new FlagItem(indexC027, varc27));

                            String varc28 = "主要产品：";
                            Int32 indexC028 = varb5.IndexOf(varc28);
                            if (indexC028 < 0)
                            {
                                varc28 = "主要产品:";
                                indexC028 = varb5.IndexOf(varc28);
                            }
                            list_indValueW.Add(new FlagItem(indexC028, varc28));

                            String varc35 = "汇报上级：";
                            Int32 indexC035 = varb5.IndexOf(varc35);
                            list_indValueW.Add(new FlagItem(indexC035, varc35));
                            String varc36 = "管理下级：";
                            Int32 indexC036 = varb5.IndexOf(varc36);
                            list_indValueW.Add(new FlagItem(indexC036, varc36));
                            String varc37 = "直线上级：";
                            Int32 indexC037 = varb5.IndexOf(varc37);
                            if (indexC037 < 0)
                            {
                                varc37 = "直接上级：";
                                indexC037 = varb5.IndexOf(varc37);
                            }
                            list_indValueW.Add(new FlagItem(indexC037, varc37));
                            // The first source for the company is the text after 单位名称 or 公司名称,
                            // either colon width, up to the nearest later sub-label. With no later
                            // label, varcWD stays at 1000000, the length test fails, and nothing
                            // is taken. Full-width colons, ASCII colons and pipes are removed from
                            // the result.
                            if (indexC027 >= 0)//公司名称
                            {
                                Int32 varcWD = 1000000;
                                foreach (FlagItem fit in list_indValueW)
                                {
                                    if (fit.Index > indexC027 && fit.Index < varcWD)
                                    {
                                        varcWD = fit.Index;
                                    }
                                }
                                if ((varcWD - indexC027 - varc27.Length) < varb5.Length)
                                {
                                    wkw.strCompany = varb5.Substring(indexC027 + varc27.Length, varcWD - indexC027 - varc27.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }


                            }
                            else if (varaP6.Trim() != "" && varaP6.Length > 2)
                            {
                                // The second source is the header saved in varaP6.
                                // GetWorkInfoTitleIndex writes a title into wkw.strTitle, and that
                                // title is removed from the header. What remains is the company,
                                // minus a trailing opening bracket of either width and any ▌
                                // marks.
                                GetWorkInfoTitleIndex(varaP6, ref wkw.strTitle);
                                if (wkw.strTitle != "")
                                {
                                    varaP6 = varaP6.Replace(wkw.strTitle, "");
                                }
                                wkw.strCompany = varaP6;
                                if (wkw.strCompany.Length > 1)
                                {
                                    if (wkw.strCompany.Substring(wkw.strCompany.Length - 1, 1) == "（" || wkw.strCompany.Substring(wkw.strCompany.Length - 1, 1) == "(")
                                    {
                                        wkw.strCompany = wkw.strCompany.Substring(0, wkw.strCompany.Length - 1);
                                    }
                                }
                                if (wkw.strCompany.Trim() != "")
                                {
                                    wkw.strCompany = wkw.strCompany.Replace("▌", "");
                                }
                            }
                            else if (varww1 >= 0)//时间
                            {
                                // The third source is the text right after the date range, up to
                                // the next sub-label in the entry. varww1 is the range's start, so
                                // it is at least 0 whenever a range was matched.
                                Int32 varcWD = 1000000;
                                foreach (FlagItem fit in list_indValueW)
                                {
                                    if (fit.Index > varww1 && fit.Index < varcWD)
                                    {
                                        varcWD = fit.Index;
                                    }
                                }
                                if ((varcWD - varww1 - varw1a.Length) < varb5.Length)
                                {

                                    // pp2 is the text between the end of the range and the next
                                    // label, with colons and 公司名称 removed. With the range at 0, 15
                                    // characters long, and 公司介绍： at 40, pp2 comes from
                                    // varb5.Substring(15, 25). A pipe-separated layout puts the
                                    // company before the first pipe.
                                    String pp2 = varb5.Substring(varww1 + varw1a.Length, varcWD - varww1 - varw1a.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    Int32 indexWW = pp2.IndexOf("|");
                                    if (indexWW > 0)
                                    {
                                        wkw.strCompany = pp2.Substring(0, indexWW);
                                        pp2 = pp2.Substring(indexWW + 1, pp2.Length - indexWW - 1);
                                        indexWW = pp2.LastIndexOf("（");
                                        // The remainder after the first pipe is cut at its last
                                        // full-width bracket, and the title is the text after the
                                        // next pipe, or all of it. This is skipped when pp2
                                        // contains one of the listed bracketed city names, so
                                        // those names are not cut.
                                        if (indexWW > 0 && pp2.IndexOf("（北京）") < 0 && pp2.IndexOf("（上海）") < 0 && pp2.IndexOf("（广州）") < 0 && pp2.IndexOf("（深圳）") < 0 && pp2.IndexOf("（杭州）") < 0 && pp2.IndexOf("（成都）") < 0 && pp2.IndexOf("（重庆）") < 0 && pp2.IndexOf("（南京）") < 0 && pp2.IndexOf("（苏州）") < 0
                                            && pp2.IndexOf("（厦门）") < 0 && pp2.IndexOf("（大连）") < 0 && pp2.IndexOf("（武汉）") < 0)
                                        {
                                            pp2 = pp2.Substring(0, indexWW);
                                            indexWW = pp2.IndexOf("|");
                                            if (indexWW > 0)
                                            {
                                                wkw.strTitle = pp2.Substring(indexWW + 1, pp2.Length - indexWW - 1);
                                            }
                                            else
                                            {
                                                wkw.strTitle = pp2;
                                            }
                                        }
                                        else if (pp2.IndexOf("|") > 0)
                                        {
                                            GetWorkInfoTitleIndex(pp2, ref wkw.strTitle);
                                            if (wkw.strTitle.Trim() == "")
                                            {
                                                // When the helper finds no title, the text after 人|
                                                // is used, with the ownership words removed. It must
                                                // leave at least three characters; otherwise the
                                                // whole remainder is used.
                                                Int32 indexWW2 = pp2.IndexOf("人|");
                                                if ((indexWW2 > 0) && (indexWW2 < (pp2.Length - 3)))
                                                {
                                                    wkw.strTitle = pp2.Substring(indexWW2 + 1, pp2.Length - indexWW2 - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                                }
                                                else
                                                {
                                                    wkw.strTitle = pp2;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            wkw.strTitle = pp2;
                                        }
                                        // A title that still contains a dash, 元/月 or a pipe is
                                        // treated as holding other fields as well, so
                                        // GetWorkInfoTitleIndex is run on the whole entry instead.
                                        if ((wkw.strTitle.IndexOf("-") > 0) || (wkw.strTitle.IndexOf("元/月") > 0) || (wkw.strTitle.IndexOf("|") > 0))
                                        {
                                            GetWorkInfoTitleIndex(varb5, ref wkw.strTitle);
                                        }
                                    }
                                    else
                                    {
                                        // Without pipes, a pp2 shorter than 40 characters becomes
                                        // the company after the matched range text is removed from
                                        // it.
                                        if (pp2.Length < 40 && varcurWD.Trim() != "")
                                        {
                                            wkw.strCompany = pp2.Replace(varcurWD, "");
                                        }
                                    }

                                    // If a company exists but no title, the title is taken from
                                    // salary layouts. It is the words directly before N元/月, or the
                                    // words between pipes before 月薪：, or the words after 公司 and
                                    // before |月薪：. The salary parts are then removed.
                                    if (wkw.strCompany.Trim() != "" && wkw.strTitle.Trim() == "")
                                    {
                                        delimeters = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                        m22 = delimeters.Match(varb5);
                                        gc1 = m22.Groups;
                                        if (gc1[0].Value != "")
                                        {
                                            wkw.strTitle = gc1[0].Value;
                                            delimeters = new Regex("[0-9]+元\\/月");
                                            m22 = delimeters.Match(varb5);
                                            gc1 = m22.Groups;
                                            if (gc1[0].Value != "")
                                            {
                                                wkw.strTitle = wkw.strTitle.Replace(gc1[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            delimeters = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                            m22 = delimeters.Match(varb5);
                                            gc1 = m22.Groups;
                                            if (gc1[0].Value != "")
                                            {
                                                wkw.strTitle = gc1[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                delimeters = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                m22 = delimeters.Match(varb5);
                                                gc1 = m22.Groups;
                                                if (gc1[0].Value != "")
                                                {
                                                    wkw.strTitle = gc1[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }

                                }

                            }

                            // The text after 公司性质： up to the next sub-label is stored in
                            // wkw.strCity, with colons and pipes removed.
                            if (indexC03 >= 0)//公司性质
                            {
                                Int32 varcWD = 1000000;
                                foreach (FlagItem fit in list_indValueW)
                                {
                                    if (fit.Index > indexC03 && fit.Index < varcWD)
                                    {
                                        varcWD = fit.Index;
                                    }
                                }
                                if ((varcWD - indexC03 - varc3.Length) < varb5.Length)
                                {
                                    wkw.strCity = varb5.Substring(indexC03 + varc3.Length, varcWD - indexC03 - varc3.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }


                            }
                            // The detail is everything in varb5 after the first occurrence of the
                            // company name. A line break is placed before each known label and
                            // after each 。, ； and ;. A closing bracket within the first 10
                            // characters ends a bracketed note after the name, and the detail then
                            // starts after it.
                            if (wkw.strCompany.Trim() != "")
                            {
                                Int32 varcDD3 = varb5.IndexOf(wkw.strCompany);
                                if (varcDD3 > 0)
                                {
                                    wkw.strDetail = varb5.Substring(varcDD3 + wkw.strCompany.Length, varb5.Length - varcDD3 - wkw.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                        .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    varcDD3 = wkw.strDetail.IndexOf("）");
                                    if (varcDD3 > 0 && varcDD3 < 10)
                                    {
                                        wkw.strDetail = wkw.strDetail.Substring(varcDD3 + 1, wkw.strDetail.Length - varcDD3 - 1);
                                    }
                                }
                                else if (varcDD3 == 0 && varb5.Length > (wkw.strCompany.Length + 3))
                                {
                                    wkw.strDetail = varb5.Substring(wkw.strCompany.Length, varb5.Length - wkw.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                        .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                }
                            }

                            // An entry is kept only if it has a company or a title. Pipes are
                            // removed from the title, the company goes through FormatCompanyName,
                            // and any copy of the title inside the company is removed.
                            if ((wkw.strCompany.Trim() != "" || wkw.strTitle.Trim() != ""))//保存工作经历
                            {
                                //去格式问题
                                wkw.strTitle = wkw.strTitle.Trim().Replace("|", "");
                                wkw.strCompany = GetBaseInfo.FormatCompanyName(wkw.strCompany.Trim());

                                if (wkw.strTitle.Trim() != "")
                                {
                                    wkw.strCompany = wkw.strCompany.Trim().Replace(wkw.strTitle, "");
                                }
                                if (wkw.strTitle.Trim() == "")
                                {

                                    try
                                    {
                                        // A missing title is read from labels: 职务 first, then 职位,
                                        // then the 任职岗位 chain. Each value is bounded by the next
                                        // sub-label and must be non-empty. Exceptions here end
                                        // only this title step.
                                        if (indexC019 >= 0)//职务
                                        {
                                            Int32 varcWD = 1000000;
                                            foreach (FlagItem fit in list_indValueW)
                                            {
                                                if (fit.Index > indexC019 && fit.Index < varcWD && fit.Value != "任职")
                                                {
                                                    varcWD = fit.Index;
                                                }
                                            }
                                            if ((varcWD - indexC019 - varc19.Length) < varb5.Length && (varcWD - indexC019 - varc19.Length > 0))
                                            {
                                                wkw.strTitle = varb5.Substring(indexC019 + varc19.Length, varcWD - indexC019 - varc19.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }


                                        }
                                        else if (indexC020 >= 0)//职位
                                        {
                                            Int32 varcWD = 1000000;
                                            foreach (FlagItem fit in list_indValueW)
                                            {
                                                if (fit.Index > indexC020 && fit.Index < varcWD)
                                                {
                                                    varcWD = fit.Index;
                                                }
                                            }
                                            if ((varcWD - indexC020 - varc20.Length) < varb5.Length && (varcWD - indexC020 - varc20.Length > 0))
                                            {
                                                wkw.strTitle = varb5.Substring(indexC020 + varc20.Length, varcWD - indexC020 - varc20.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }


                                        }
                                        else if (indexC034 >= 0)//职位
                                        {
                                            Int32 varcWD = 1000000;
                                            foreach (FlagItem fit in list_indValueW)
                                            {
                                                if (fit.Index > indexC034 && fit.Index < varcWD)
                                                {
                                                    varcWD = fit.Index;
                                                }
                                            }
                                            if ((varcWD - indexC034 - varc34.Length) < varb5.Length && (varcWD - indexC034 - varc34.Length > 0))
                                            {
                                                wkw.strTitle = varb5.Substring(indexC034 + varc34.Length, varcWD - indexC034 - varc34.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }


                                        }
                                        // A title longer than 30 characters is shortened with
                                        // GetWorkInfoTitleIndex, or cut to its first 10 characters
                                        // when the helper finds nothing.
                                        if (wkw.strTitle.Trim() != "" && wkw.strTitle.Length > 30)
                                        {
                                            String TSIade = "";
                                            GetWorkInfoTitleIndex(wkw.strTitle, ref TSIade);
                                            if (TSIade.Trim() != "")
                                            {
                                                wkw.strTitle = TSIade;
                                            }
                                            else
                                            {
                                                wkw.strTitle = wkw.strTitle.Substring(0, 10);
                                            }

                                        }

                                    }
                                    catch (Exception er)
                                    {
                                    }
                                }
                                try
                                {
                                    // A company followed by a duration in full-width brackets is
                                    // split. The company is cut at the bracket, and any text after
                                    // the last closing bracket becomes the title. For "A公司（3年）经理"
                                    // the company becomes "A公司" and the title "经理". The same is
                                    // done for a duration counted in months.
                                    delimeters = new Regex("（[0-9]+年");
                                    m22 = delimeters.Match(wkw.strCompany);
                                    gc1 = m22.Groups;
                                    if (gc1[0].Value != "")
                                    {
                                        String saa3W = wkw.strCompany.Substring(0, gc1[0].Index);
                                        Int32 ind8r8 = wkw.strCompany.LastIndexOf("）");
                                        if (ind8r8 > 0 && (wkw.strCompany.Length - ind8r8 - 1) > 0)
                                        {
                                            wkw.strTitle = wkw.strCompany.Substring(ind8r8 + 1, wkw.strCompany.Length - ind8r8 - 1);
                                        }
                                        wkw.strCompany = saa3W;
                                    }
                                    else
                                    {
                                        delimeters = new Regex("（[0-9]+个月");
                                        m22 = delimeters.Match(wkw.strCompany);
                                        gc1 = m22.Groups;
                                        if (gc1[0].Value != "")
                                        {
                                            String wk11 = wkw.strCompany.Substring(0, gc1[0].Index);
                                            Int32 indv8r8 = wkw.strCompany.LastIndexOf("）");
                                            if (indv8r8 > 0 && (wkw.strCompany.Length - indv8r8 - 1) > 0)
                                            {
                                                wkw.strTitle = wkw.strCompany.Substring(indv8r8 + 1, wkw.strCompany.Length - indv8r8 - 1);
                                            }
                                            wkw.strCompany = wk11;
                                        }
                                    }
                                }
                                catch (Exception er)
                                {
                                }
                                try
                                {
                                    // TitleCityIndex is used as a position in the string. When the
                                    // title has one above zero and also contains 年 or 月, title and
                                    // company swap. The new company is taken from the department
                                    // word when a listed bracketed city is present, otherwise from
                                    // that position, and is cut before any "[".
                                    if (wkw.strTitle.Trim() != "" && TitleCityIndex(wkw.strTitle) > 0 && (wkw.strTitle.IndexOf("年") > 0 || wkw.strTitle.IndexOf("月") > 0))
                                    {
                                        if (wkw.strTitle.IndexOf("部") > 0 && (wkw.strTitle.IndexOf("（北京）") > 0 || wkw.strTitle.IndexOf("（上海）") > 0 || wkw.strTitle.IndexOf("（广州）") > 0 || wkw.strTitle.IndexOf("（深圳）") > 0 || wkw.strTitle.IndexOf("（成都）") > 0 || wkw.strTitle.IndexOf("（重庆）") > 0 || wkw.strTitle.IndexOf("（南京）") > 0 || wkw.strTitle.IndexOf("（厦门）") > 0 || wkw.strTitle.IndexOf("（杭州）") > 0 || wkw.strTitle.IndexOf("（南京）") > 0 || wkw.strTitle.IndexOf("（苏州）") > 0 || wkw.strTitle.IndexOf("（无锡）") > 0 || wkw.strTitle.IndexOf("（大连）") > 0))
                                        {
                                            String cp22 = wkw.strTitle;

                                            Int32 inRE = wkw.strTitle.LastIndexOf("部门");
                                            if (inRE < 0)
                                            {
                                                inRE = wkw.strTitle.LastIndexOf("部");
                                            }
                                            cp22 = cp22.Substring(inRE, cp22.Length - inRE);
                                            wkw.strTitle = wkw.strCompany;

                                            inRE = cp22.IndexOf("[");
                                            if (inRE > 0)
                                            {
                                                cp22 = cp22.Substring(0, inRE);
                                            }
                                            if ((cp22.Length > 3) && (cp22.Substring(0, 1) == "部"))
                                            {
                                                cp22 = cp22.Substring(1, cp22.Length - 1);
                                            }
                                            wkw.strCompany = cp22;
                                        }
                                        else
                                        {
                                            String cp21 = wkw.strTitle;

                                            Int32 inRE1 = TitleCityIndex(wkw.strTitle);
                                            cp21 = cp21.Substring(inRE1, cp21.Length - inRE1);
                                            wkw.strTitle = wkw.strCompany;

                                            inRE1 = cp21.IndexOf("[");
                                            if (inRE1 > 0)
                                            {
                                                cp21 = cp21.Substring(0, inRE1);
                                            }
                                            wkw.strCompany = cp21;
                                        }
                                    }
                                    else if (wkw.strTitle.Trim() == "" && TitleCityIndex(wkw.strCompany) > 0)
                                    {
                                        // With no title, a city position inside the company splits
                                        // it. The prefix becomes the title only if it is shorter
                                        // than the rest and contains neither 中国, 公司 nor any
                                        // bracket.
                                        Int32 inRE1 = TitleCityIndex(wkw.strCompany);
                                        String cp21a = "";
                                        String cp22a = "";
                                        cp21a = wkw.strCompany.Substring(0, inRE1);
                                        cp22a = wkw.strCompany.Replace(cp21a, "");
                                        if ((cp22a.Length > cp21a.Length) && (cp21a.IndexOf("中国") < 0) && (cp21a.IndexOf("公司") < 0) && (cp21a.IndexOf("(") < 0) && (cp21a.IndexOf("（") < 0))
                                        {
                                            wkw.strTitle = wkw.strCompany.Substring(0, inRE1);
                                            wkw.strCompany = wkw.strCompany.Replace(wkw.strTitle, "");
                                        }
                                    }
                                    // A title still missing is found with GetWorkInfoTitleIndex on
                                    // the company. GetCompanyLastName gives a cut point, and the
                                    // title is removed only from the part after it when that point
                                    // lies inside the string. If nothing is found, the whole entry
                                    // is searched instead.
                                    if (wkw.strCompany.Trim() != "" && wkw.strTitle.Trim() == "")
                                    {
                                        GetWorkInfoTitleIndex(wkw.strCompany, ref wkw.strTitle);
                                        if (wkw.strTitle.Trim() != "")
                                        {

                                            String p11a = "";
                                            Int32 apd = GetCompanyLastName(wkw.strCompany, ref p11a);
                                            if ((apd > 0) && (apd < (wkw.strCompany.Length - 1)))
                                            {
                                                wkw.strCompany = wkw.strCompany.Substring(0, apd) + p11a.Replace(wkw.strTitle, "");
                                            }
                                            else
                                            {
                                                wkw.strCompany = wkw.strCompany.Replace(wkw.strTitle, "");
                                            }
                                            if (wkw.strCompany.Trim() != "" && wkw.strTitle.Trim() != "")
                                            {
                                                wkw.strCompany = wkw.strCompany.Replace(wkw.strTitle, "");
                                            }
                                        }
                                        else
                                        {
                                            GetWorkInfoTitleIndex(varb5, ref wkw.strTitle);
                                            if (wkw.strTitle.Trim() != "")
                                            {
                                                wkw.strCompany = wkw.strCompany.Replace(wkw.strTitle, "");
                                            }
                                        }
                                        if (wkw.strTitle.Trim() == "")
                                        {
                                            // As a last resort, the text from 有限公司 onward, minus
                                            // 有限公司 itself, becomes the title. This is done only
                                            // when that tail contains neither 中国 nor 公司.
                                            Int32 indea = wkw.strCompany.IndexOf("有限公司");
                                            if (indea > 0 && (wkw.strCompany.Length > indea + 1))
                                            {
                                                String p11a = wkw.strCompany.Substring(indea, wkw.strCompany.Length - indea);
                                                if (p11a.IndexOf("中国") < 0 && p11a.IndexOf("公司") < 0)
                                                {
                                                    wkw.strTitle = wkw.strCompany.Substring(indea, wkw.strCompany.Length - indea).Replace("有限公司", "");
                                                    if (wkw.strTitle.Trim() != "")
                                                    {
                                                        wkw.strCompany = wkw.strCompany.Replace(wkw.strTitle, "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception er)
                                {
                                }

                                // When both 担任职位： and 职位类别： appear, the title is read again from
                                // 担任职位：. 职位： is excluded as a boundary because it occurs two
                                // characters into 担任职位： and would end the value at once.
                                if (varb5.IndexOf("担任职位：") > 0 && varb5.IndexOf("职位类别：") > 0 && indexC034 > 0)
                                {
                                    Int32 varcWD = 1000000;
                                    foreach (FlagItem fit in list_indValueW)
                                    {
                                        if (fit.Index > indexC034 && fit.Index < varcWD && fit.Value != "任职" && fit.Value != "职位：")
                                        {
                                            varcWD = fit.Index;
                                        }
                                    }
                                    if ((varcWD - indexC034 - varc34.Length) < varb5.Length && (varcWD - indexC034 - varc34.Length > 0))
                                    {
                                        wkw.strTitle = varb5.Substring(indexC034 + varc34.Length, varcWD - indexC034 - varc34.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                    }
                                }
                                if (wkw.strTitle.Trim() != "")
                                {
                                    wkw.strTitle = wkw.strTitle.Replace("，", "").Replace(",", "");
                                }
                                if (wkw.strCompany.Trim() != "")
                                {
                                    // Durations in ASCII brackets, such as (2年3月) or (8个月), are
                                    // deleted from the company, and then commas of both widths and
                                    // ～ are removed.
                                    wkw.strCompany = System.Text.RegularExpressions.Regex.Replace(wkw.strCompany, "\\([0-9]{1,2}年[0-9]{0,1}月{0,1}\\)", "");
                                    wkw.strCompany = System.Text.RegularExpressions.Regex.Replace(wkw.strCompany, "\\([0-9]{1,2}个月{0,1}\\)", "");
                                    wkw.strCompany = System.Text.RegularExpressions.Regex.Replace(wkw.strCompany, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                                    wkw.strCompany = System.Text.RegularExpressions.Regex.Replace(wkw.strCompany, "\\([0-9]{1,2}个月\\)", "");
                                    wkw.strCompany = wkw.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                                }
                                if (wkw.strDetail.Trim() != "")
                                {
                                    // A line break is placed before labels such as 汇报上级： and
                                    // before list markers from 1) and 1、 to 5、. Doubled breaks are
                                    // then collapsed in two passes.
                                    wkw.strDetail = wkw.strDetail.Replace("汇报上级：", "\r\n汇报上级：").Replace("管理下级：", "\r\n管理下级：").Replace("本人职位：", "\r\n本人职位：").Replace("直接上级：", "\r\n直接上级：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)")
                                                                     .Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("主要职责:", "\r\n主要职责:").Replace("工作业绩:", "\r\n工作业绩:")
                                                                     .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    // Dotted numbering is split into lines only when 1., 2. and 3.
                                    // all appear. The split turns 11. into "1\r\n1." and 12. into
                                    // "1\r\n2.". The next Replace turns those pieces back into
                                    // "\r\n11." through "\r\n19.".
                                    if (wkw.strDetail.IndexOf("1.") >= 0 && wkw.strDetail.IndexOf("2.") > 0 && wkw.strDetail.IndexOf("3.") > 0)
                                    {
                                        wkw.strDetail = wkw.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.")
                                            .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        wkw.strDetail = wkw.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                    }
                                    delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                    m22 = delimeters.Match(wkw.strDetail);
                                    gc1 = m22.Groups;
                                    // When the detail holds no year.month date, doubled breaks are
                                    // collapsed again.
                                    if (gc1[0].Value == "")
                                    {
                                        wkw.strDetail = wkw.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                }
                                // Only the last stored entry is compared. If it has the same begin
                                // and end, a missing company or title is filled from this one, the
                                // detail is appended, and this entry is not added; continue skips
                                // to the next pass.
                                if (alWork.Count > 0 && wkw.strBegin.Trim() != "" && wkw.strEnd.Trim() != "")
                                {
                                    try
                                    {
                                        Int32 indFSs = alWork.Count - 1;
                                        TWork twkw = (TWork)alWork[indFSs];
                                        if (twkw.strBegin == wkw.strBegin && twkw.strEnd == wkw.strEnd)
                                        {
                                            if (twkw.strCompany == "" && wkw.strCompany != "")
                                            {
                                                ((TWork)alWork[indFSs]).strCompany = wkw.strCompany;
                                            }
                                            if (twkw.strTitle == "" && wkw.strTitle != "")
                                            {
                                                ((TWork)alWork[indFSs]).strTitle = wkw.strTitle;
                                            }
                                            if (wkw.strDetail != "")
                                            {
                                                ((TWork)alWork[indFSs]).strDetail = ((TWork)alWork[indFSs]).strDetail + wkw.strDetail;
                                            }

                                            continue;
                                        }
                                    }
                                    catch (Exception er)
                                    {
                                    }
                                }
                                // A title over 50 characters is replaced by
                                // GetWorkInfoTitleIndex's result when the helper returns one.
                                if (wkw.strTitle.Trim() != "" && wkw.strTitle.Length > 50)
                                {
                                    String bb1 = "";
                                    GetWorkInfoTitleIndex(wkw.strTitle, ref bb1);
                                    if (bb1 != "")
                                    {
                                        wkw.strTitle = bb1;
                                    }
                                }
                                if (wkw.strCompany.Trim() != "")
                                {
                                    wkw.strCompany = FormatCompanyName(wkw.strCompany.Trim());

                                    // A company containing a listed city name after its first
                                    // character, not in brackets, and more than three characters
                                    // before the end, is cut to start at the city. The first city
                                    // in the list that fits wins. "现任深圳某某有限公司" has 深圳 at 2 and
                                    // becomes "深圳某某有限公司".
                                    if (wkw.strCompany.IndexOf("深圳") > 0 && (wkw.strCompany.IndexOf("深圳") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(深圳)") < 0) && (wkw.strCompany.IndexOf("（深圳）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("深圳");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);

                                    }
                                    else if (wkw.strCompany.IndexOf("东莞") > 0 && (wkw.strCompany.IndexOf("东莞") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(东莞)") < 0) && (wkw.strCompany.IndexOf("（东莞）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("东莞");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);
                                    }
                                    else if (wkw.strCompany.IndexOf("广州") > 0 && (wkw.strCompany.IndexOf("广州") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(广州)") < 0) && (wkw.strCompany.IndexOf("（广州）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("广州");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);
                                    }
                                    else if (wkw.strCompany.IndexOf("珠海") > 0 && (wkw.strCompany.IndexOf("珠海") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(珠海)") < 0) && (wkw.strCompany.IndexOf("（珠海）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("珠海");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);
                                    }
                                    else if (wkw.strCompany.IndexOf("汕头") > 0 && (wkw.strCompany.IndexOf("汕头") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(汕头)") < 0) && (wkw.strCompany.IndexOf("（汕头）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("汕头");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);
                                    }
                                    else if (wkw.strCompany.IndexOf("中山") > 0 && (wkw.strCompany.IndexOf("中山") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(中山)") < 0) && (wkw.strCompany.IndexOf("（中山）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("中山");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);
                                    }
                                    else if (wkw.strCompany.IndexOf("佛山") > 0 && (wkw.strCompany.IndexOf("佛山") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(佛山)") < 0) && (wkw.strCompany.IndexOf("（佛山）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("佛山");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);
                                    }
                                    else if (wkw.strCompany.IndexOf("江门") > 0 && (wkw.strCompany.IndexOf("江门") < wkw.strCompany.Length - 3) && (wkw.strCompany.IndexOf("(江门)") < 0) && (wkw.strCompany.IndexOf("（江门）") < 0))
                                    {
                                        Int32 AS5G2 = wkw.strCompany.IndexOf("江门");
                                        wkw.strCompany = wkw.strCompany.Substring(AS5G2, wkw.strCompany.Length - AS5G2);
                                    }
                                }
                                if (wkw.strDetail.Trim() != "")
                                {
                                    wkw.strDetail = FormatCompanyDetail(wkw.strDetail);
                                }
                                alWork.Add(wkw);
                            }
                            else if (wkw.strCompany.Trim() == "" && wkw.strTitle.Trim() == "" && wkw.strDetail == "" && varb5.Trim() != "")
                            {
                                // Reached when nothing was parsed but the entry has text.
                                // GetWorkInfoTitleIndex's returned number is used as the title's
                                // position, and the text before it becomes the company. That
                                // company is cut at the first full-width or ASCII comma, or at
                                // 搜索同事.
                                try
                                {
                                    String strRetitle1 = "";
                                    Int32 strReWE = GetWorkInfoTitleIndex(varb5, ref strRetitle1);
                                    if (strRetitle1.Trim() != "" && strReWE > 0)
                                    {
                                        wkw.strTitle = strRetitle1;
                                        wkw.strCompany = varb5.Substring(0, strReWE);
                                        if ((wkw.strCompany.IndexOf("，") > 0))
                                        {
                                            Int32 indg = wkw.strCompany.IndexOf("，");
                                            wkw.strCompany = wkw.strCompany.Substring(0, indg).Replace("至今", "");
                                        }
                                        else if ((wkw.strCompany.IndexOf(",") > 0))
                                        {
                                            Int32 indg1 = wkw.strCompany.IndexOf(",");
                                            wkw.strCompany = wkw.strCompany.Substring(0, indg1).Replace("至今", "");
                                        }
                                        else if (wkw.strCompany.IndexOf("搜索同事") > 0)
                                        {
                                            Int32 indg1 = wkw.strCompany.IndexOf("搜索同事");
                                            wkw.strCompany = wkw.strCompany.Substring(0, indg1).Replace("至今", "");
                                        }
                                        if (wkw.strBegin.Trim() != "")
                                        {
                                            wkw.strCompany = wkw.strCompany.Replace(wkw.strBegin.Trim(), "");
                                        }
                                        if (wkw.strEnd.Trim() != "")
                                        {
                                            wkw.strCompany = wkw.strCompany.Replace(wkw.strEnd.Trim(), "");
                                        }
                                        // The company loses its begin and end dates, dashes,
                                        // tildes, colons, 现在, 从事 and every 在 character. The detail
                                        // is the text after the title.
                                        wkw.strCompany = wkw.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在", "");

                                        wkw.strDetail = varb5.Substring(strReWE + strRetitle1.Length, varb5.Length - strReWE - strRetitle1.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                        .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        // The entry is added only if no stored entry has the same
                                        // non-blank begin and end dates.
                                        Boolean indd1 = false;
                                        foreach (TWork tw in alWork)
                                        {
                                            if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                                            {
                                                if (tw.strBegin == wkw.strBegin && tw.strEnd == wkw.strEnd)
                                                {
                                                    indd1 = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (indd1 == false)
                                        {
                                            if (wkw.strDetail.Trim() != "")
                                            {
                                                wkw.strDetail = wkw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                            }
                                            if (wkw.strCompany != "")
                                            {
                                                wkw.strCompany = System.Text.RegularExpressions.Regex.Replace(wkw.strCompany, "\\([0-9]{1,2}年[0-9]{1,2}月\\)", "");
                                                wkw.strCompany = System.Text.RegularExpressions.Regex.Replace(wkw.strCompany, "\\([0-9]{1,2}月\\)", "");
                                            }
                                            if (wkw.strCompany.Trim() != "")
                                            {
                                                wkw.strCompany = FormatCompanyName(wkw.strCompany.Trim());
                                            }
                                            if (wkw.strDetail.Trim() != "")
                                            {
                                                wkw.strDetail = FormatCompanyDetail(wkw.strDetail);
                                            }
                                            alWork.Add(wkw);

                                        }

                                    }
                                    else if (varb5.Trim() != "" && wkw.strBegin != "" && wkw.strEnd != "")
                                    {
                                        // If no title was found but the entry has dates,
                                        // GetWorkInfoBigCompanyIndex supplies a company name and
                                        // its position. The detail is the text after it, and the
                                        // same duplicate-date check decides whether it is added.
                                        String strRetitleW = "";
                                        Int32 strRe3E = GetWorkInfoBigCompanyIndex(varb5, ref strRetitleW);
                                        if (strRetitleW.Trim() != "" && strRe3E > 0)
                                        {
                                            wkw.strCompany = strRetitleW;
                                            wkw.strDetail = varb5.Substring(strRe3E + strRetitleW.Length, varb5.Length - strRe3E - strRetitleW.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            Boolean indd1 = false;
                                            foreach (TWork tw in alWork)
                                            {
                                                if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                                                {
                                                    if (tw.strBegin == wkw.strBegin && tw.strEnd == wkw.strEnd)
                                                    {
                                                        indd1 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (indd1 == false)
                                            {
                                                if (wkw.strDetail.Trim() != "")
                                                {
                                                    wkw.strDetail = wkw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                }


                                                if (wkw.strCompany.Trim() != "")
                                                {
                                                    wkw.strCompany = FormatCompanyName(wkw.strCompany.Trim());
                                                }
                                                alWork.Add(wkw);

                                            }
                                        }
                                    }
                                }
                                catch (Exception er)
                                {
                                }
                            }
                            // The loop ends once the remaining block is empty.
                            if (strJOBWork == "")
                            {
                                break;
                            }
                        } //编辑工作经验
                        catch (Exception ert)
                        {
                            // Any exception in a pass ends the loop. Entries already added to
                            // alWork stay, and the rest of the block is not parsed.
                            break;
                        }
                    }
                }
                catch (Exception er)
                {
                }
                //教育经历
                String strj23 = "";
                // strj23 receives the formatted education text, which ends up in PA0110. strj3
                // keeps the unformatted copy for the entry parser at the end of this try.
                String strj3 = "";
                try
                {
                    // The section is bounded by the nearest later alist label whose text does not
                    // contain 学历, so a 学历 field inside the entries does not end it. The copy
                    // starts at the heading. With 教育经历 at 500 and the next label at 800, it is
                    // Substring(500, 300), and Replace then removes the heading.
                    if (indF48 > 0)
                    {
                        Int32 indJYX2 = 1000000;
                        String varNextJ2 = "";
                        foreach (FlagItem fit2 in alist)
                        {
                            if (fit2.Index > indF48 && fit2.Index < indJYX2 && fit2.Value.IndexOf("学历") < 0)
                            {
                                indJYX2 = fit2.Index;
                                varNextJ2 = fit2.Value;

                            }
                        }
                        if ((indJYX2 - indF48 - varjyjl.Length) < getTxt.Length)
                        {
                            // The length test fails when no later label exists, because the bound
                            // is then still 1000000, and the else branch takes over.
                            strj23 = getTxt.Substring(indF48 + varjyjl.Length - 4, indJYX2 - indF48 - varjyjl.Length + 4).Replace("教育经历", "").Replace("教育背景", "");
                            strj3 = strj23;
                            // Text containing ； or 。 gets a break after each. Otherwise tabs go
                            // before 专业：, 学历： and 是否统招：, and a break follows each 是否统招 answer and
                            // each degree word, so each school entry ends up on its own line.
                            if (strj23.IndexOf("；") > 0 || strj23.IndexOf("。") > 0)
                            {
                                strj23 = strj23.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                strj23 = strj23.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                strj23 = strj23.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                strj23 = strj23.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }

                            // PA0110 receives the formatted section. Only the branches that find
                            // an education heading assign it, so a résumé without one leaves its
                            // previous value in place.
                            PA0110 = strj23;

                        }
                        else if (indJYX2 == 1000000 && varNextJ2 == "" && getTxt.Length > indF48)
                        {
                            // With no later label, the section runs from the heading to the end of
                            // the text.
                            strj23 = getTxt.Substring(indF48, getTxt.Length - indF48).Replace("教育经历", "").Replace("教育背景", "");
                            strj3 = strj23;
                            if (strj23.IndexOf("；") > 0 || strj23.IndexOf("。") > 0)
                            {
                                strj23 = strj23.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                strj23 = strj23.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                strj23 = strj23.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                strj23 = strj23.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }

                            PA0110 = strj23;
                        }
                    }
                    else if (indF49 > 0)
                    {
                        // 教育背景 is used only when no 教育经历 or 教育/培训 heading was found after position
                        // 0. Its copy also starts at the heading.
                        Int32 indJYX21 = 1000000;
                        String varNextJ21 = "";
                        foreach (FlagItem fit2 in alist)
                        {
                            if (fit2.Index > indF49 && fit2.Index < indJYX21 && fit2.Value.IndexOf("学历") < 0)
                            {
                                indJYX21 = fit2.Index;
                                varNextJ21 = fit2.Value;

                            }
                        }
                        if ((indJYX21 - indF49 - varjybj.Length) < getTxt.Length)
                        {
                            strj23 = getTxt.Substring(indF49 + varjybj.Length - 4, indJYX21 - indF49 - varjybj.Length + 4).Replace("教育背景", "");
                            strj3 = strj23;
                            if (strj23.IndexOf("；") > 0 || strj23.IndexOf("。") > 0)
                            {
                                strj23 = strj23.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                strj23 = strj23.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                strj23 = strj23.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                // A leading colon left after the heading is removed is dropped,
                                // but only when more than three characters remain.
                                if (strj23.Trim().Length > 3 && (strj23.Substring(0, 1) == "：" || strj23.Substring(0, 1) == ":"))
                                {
                                    strj23 = strj23.Substring(1, strj23.Length - 1);
                                }
                                strj23 = strj23.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }

                            PA0110 = strj23;

                        }
                        else if (((indJYX21 == 1000000) && (varNextJ21 == "") && (indF49 + 8 < getTxt.Length)))
                        {
                            // This branch requires more than 8 characters between 教育背景 and the end
                            // of the text.
                            strj23 = getTxt.Substring(indF49 + varjybj.Length - 4, getTxt.Length - indF49 - varjybj.Length + 4).Replace("教育背景", "");
                            strj3 = strj23;
                            if (strj23.IndexOf("；") > 0 || strj23.IndexOf("。") > 0)
                            {
                                strj23 = strj23.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                strj23 = strj23.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                strj23 = strj23.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                if (strj23.Trim().Length > 3 && (strj23.Substring(0, 1) == "：" || strj23.Substring(0, 1) == ":"))
                                {
                                    strj23 = strj23.Substring(1, strj23.Length - 1);
                                }
                                strj23 = strj23.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }

                            PA0110 = strj23;
                        }

                    }
                    else if (indF127 > 0)
                    {
                        // The third choice is 教育培训 (indF127), with the same bounds, the same 学历
                        // exclusion and the same formatting.
                        Int32 indJYX21 = 1000000;
                        String varNextJ21 = "";
                        foreach (FlagItem fit2 in alist)
                        {
                            if (fit2.Index > indF127 && fit2.Index < indJYX21 && fit2.Value.IndexOf("学历") < 0)
                            {
                                indJYX21 = fit2.Index;
                                varNextJ21 = fit2.Value;

                            }
                        }
                        if ((indJYX21 - indF127 - Varpxpx.Length) < getTxt.Length)
                        {
                            strj23 = getTxt.Substring(indF127 + Varpxpx.Length - 4, indJYX21 - indF127 - Varpxpx.Length + 4).Replace("教育培训", "");
                            strj3 = strj23;
                            if (strj23.IndexOf("；") > 0 || strj23.IndexOf("。") > 0)
                            {
                                strj23 = strj23.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                strj23 = strj23.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                strj23 = strj23.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                strj23 = strj23.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }

                            PA0110 = strj23;

                        }
                        else if (((indJYX21 == 1000000) && (varNextJ21 == "") && (indF127 + 8 < getTxt.Length)))
                        {
                            strj23 = getTxt.Substring(indF127 + Varpxpx.Length - 4, getTxt.Length - indF127 - Varpxpx.Length + 4).Replace("教育培训", "");
                            strj3 = strj23;
                            if (strj23.IndexOf("；") > 0 || strj23.IndexOf("。") > 0)
                            {
                                strj23 = strj23.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                strj23 = strj23.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                strj23 = strj23.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                strj23 = strj23.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }

                            PA0110 = strj23;
                        }
                    }
                    // A leading colon is dropped. The 育/培训 prefix left by the 5-character fallback
                    // heading is cut as 4 characters, when more than 5 remain.
                    if (PA0110.Trim() != "")
                    {
                        if ((PA0110.Substring(0, 1) == ":" || PA0110.Substring(0, 1) == "："))
                        {
                            PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                        }
                        if (PA0110.Length > 5 && (PA0110.Substring(0, 4) == "育/培训"))
                        {
                            PA0110 = PA0110.Substring(4, PA0110.Length - 4);
                        }
                    }
                    if (strj3.Trim() != "")
                    {
                        // The unformatted copy is parsed once more into education entries by the
                        // method called here. Its exceptions are swallowed like the rest of this
                        // block.
                        GetEducationalExperienceForLiepin(strj3, 0, false, "");
                    }
                }
                catch (Exception er)
                {

                }

                //项目经验
                String str11 = "";
                try
                {
                    // The project section is bounded by the nearest later alist label, skipping
                    // labels that occur inside project entries, such as 手机 and 公司：. Its copy
                    // starts at indF50 + length − 4. For 项目经验 that is the heading, which Replace
                    // removes; for 项目经历： it is one character in, and the leftover 目经历： is removed.
                    if (indF50 > 0)
                    {
                        Int32 indXM2 = 1000000;
                        foreach (FlagItem fit2 in alist)
                        {
                            // The skipped values are compared with whole labels, so only alist
                            // entries with exactly these texts are ignored as ends of the section.
                            if (fit2.Index > indF50 && fit2.Index < indXM2 && fit2.Value != "手机" && fit2.Value != "公司：" && fit2.Value != "项目职务：" && fit2.Value != "所在公司：" && fit2.Value != "项目简介：" && fit2.Value != "项目职责：" && fit2.Value != "项目业绩：" && fit2.Value != "职务：")
                            {
                                indXM2 = fit2.Index;
                            }
                        }
                        if ((indXM2 - indF50 - varxmjl.Length) < getTxt.Length)
                        {
                            // Breaks are inserted before sub-labels and after 。 and ；, and 工作任务：
                            // gets a break after it. The result goes to PPX1.
                            str11 = getTxt.Substring(indF50 + varxmjl.Length - 4, indXM2 - indF50 - varxmjl.Length + 4).Replace("项目经历", "").Replace("目经历：", "");
                            str11 = str11.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            PPX1 = str11;
                        }
                        else if (indXM2 == 1000000 && (getTxt.Length - indF50 - 4) > 0)
                        {
                            // With no later label, the copy starts 4 characters after the heading
                            // and runs to the end of the text.
                            str11 = getTxt.Substring(indF50 + 4, getTxt.Length - indF50 - 4).Replace("项目经历", "").Replace("目经历：", "");
                            str11 = str11.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            PPX1 = str11;
                        }
                    }
                }
                catch (Exception er)
                {

                }
                //获姓名
                String varusername = "";
                // varugcs collects a birth date, birth year or age on its way through the name
                // branches. It is overwritten by the birth-date section below.
                String varugcs = "";
                // The name is read between 姓名 and the nearest later label. For "姓名：AB性别：男" with 姓名
                // at 0 and 性别 at 5, Substring(2, 3) is "：AB", and with the colon removed the name
                // is "AB".
                if (indF5 >= 0)
                {
                    Int32 varu23 = 1000000;
                    String curValue = "";
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF5 && fit.Index < varu23)
                        {
                            varu23 = fit.Index;
                            curValue = fit.Value;
                        }
                    }

                    if ((varu23 - indF5 - varname.Length) < getTxt.Length)
                    {
                        varusername = getTxt.Substring(indF5 + varname.Length, varu23 - indF5 - varname.Length).Replace("：", "").Replace(":", "");
                    }


                    // A value written as CandidateName followed by 推荐日期 keeps only the part
                    // between them.
                    if (varusername.IndexOf("CandidateName") == 0 && varusername.IndexOf("推荐日期") > 0)
                    {
                        varusername = varusername.Substring(0, varusername.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }
                    // Longer results are cut to 3 characters unless the next label is 性别. In that
                    // case only a result over 30 characters is replaced by a 姓名…性别 regex match,
                    // from which the 2 or 3 Chinese characters are kept.
                    if (varusername.Length > 3 && curValue != "性别")
                    {
                        varusername = varusername.Substring(0, 3);
                    }
                    else if (curValue == "性别" && varusername.Length > 30)
                    {
                        delimeters = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        varusername = gc1[0].Value;
                        if (varusername.Trim() != "")
                        {
                            varusername = varusername.Substring(0, varusername.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (indF124 > 0)
                {
                    // 中文名： is used only when 姓名 is absent, and it must be found above position 0.
                    // The result is trimmed and capped at 3 characters.
                    Int32 varu23d = 1000000;

                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF124 && fit.Index < varu23d)
                        {
                            varu23d = fit.Index;
                        }
                    }
                    if ((varu23d - indF124 - varnamezw.Length) < getTxt.Length && (varu23d - indF124 - varnamezw.Length > 0))
                    {
                        varusername = getTxt.Substring(indF124 + varnamezw.Length, varu23d - indF124 - varnamezw.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (varusername.Trim().Length > 3)
                    {
                        varusername = varusername.Substring(0, 3);
                    }
                }
                else if (indF109 >= 0 && indF8 > 0 && indF8 > (indF109 + 6))
                {
                    // Next the text from six characters after the start of 个人信息 up to the 工作年限
                    // label is used. This needs 工作年限 more than six characters after 个人信息, and a
                    // result over 20 characters keeps only its first 3.
                    varusername = getTxt.Substring(indF109 + 6, indF8 - 6 - indF109);
                    if (varusername.Length > 20)
                    {
                        varusername = varusername.Substring(0, 3);
                    }
                }
                else
                {
                    // Without a label, the name is looked for in an H1 or H2 heading of sourceHtml
                    // that runs up to a span tag, or in 2–3 Chinese characters followed by
                    // [男/NN岁/. Tags are stripped by clearHtml and a result over 20 characters is
                    // dropped.
                    String varGX6 = "";
                    delimeters = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    m22 = delimeters.Match(sourceHtml);
                    gc1 = m22.Groups;
                    varGX6 = gc1[0].Value;
                    if (varGX6.Trim() == "")
                    {
                        delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}\\[[男女]{1}\\/[0-9]{2}岁\\/");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        varGX6 = gc1[0].Value;
                        if (varGX6.Trim() != "")
                        {
                            Int32 varasweq = varGX6.IndexOf("[");
                            if (varasweq > 0)
                            {
                                varGX6 = varGX6.Substring(0, varasweq);
                            }
                        }
                    }
                    if (varGX6.Trim() == "")
                    {
                        delimeters = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        m22 = delimeters.Match(sourceHtml);
                        gc1 = m22.Groups;
                        varGX6 = gc1[0].Value;
                        if (varGX6.Trim() == "")
                        {
                            delimeters = new Regex("<H1 style=.*|<h1 style=.*");
                            m22 = delimeters.Match(sourceHtml);
                            gc1 = m22.Groups;
                            varGX6 = gc1[0].Value;
                        }

                    }
                    // parsehtml strips tags from the heading, carriage returns are removed, and
                    // the text is upper-cased so the leftover <SPAN can be deleted whatever its
                    // case.
                    varGX6 = clearHtml.parsehtml(varGX6);
                    varGX6 = System.Text.RegularExpressions.Regex.Replace(varGX6, "\\r", "");
                    varGX6 = varGX6.ToUpper().Replace("<SPAN", "");
                    if (varGX6.Trim().Length > 20)
                    {
                        varGX6 = "";
                    }
                    if (varGX6.Trim() == "")
                    {
                        delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        varGX6 = gc1[0].Value;
                        if (varGX6.Trim() != "" && varGX6.IndexOf("(") >= 0)
                        {
                            varGX6 = varGX6.Substring(0, varGX6.IndexOf("("));
                        }
                        else
                        {
                            delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                            m22 = delimeters.Match(getTxt);
                            gc1 = m22.Groups;
                            varGX6 = gc1[0].Value;
                            if (varGX6.Trim() != "" && varGX6.IndexOf("(") >= 0)
                            {
                                varGX6 = varGX6.Substring(0, varGX6.IndexOf("("));
                            }
                            else
                            {
                                delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                m22 = delimeters.Match(getTxt);
                                gc1 = m22.Groups;
                                varGX6 = gc1[0].Value;
                                if (varGX6.Trim() != "" && varGX6.IndexOf("（") >= 0)
                                {
                                    varGX6 = varGX6.Substring(0, varGX6.IndexOf("（"));
                                }
                            }
                        }
                        // The "NN岁（…年…月…日）" layout yields the date text inside the brackets.
                        delimeters = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        varugcs = gc1[0].Value;

                        if (varugcs.Trim() != "")
                        {
                            Int32 varuwds = varugcs.IndexOf("（");
                            varugcs = varugcs.Substring(varuwds + 1, varugcs.Length - varuwds - 1).Replace("）", "");
                        }
                        if (varugcs.Trim() == "")
                        {
                            delimeters = new Regex("\\/31岁\\/");
                            m22 = delimeters.Match(getTxt);
                            gc1 = m22.Groups;
                            varugcs = gc1[0].Value;
                            if (varugcs.Trim() != "")
                            {
                                varugcs = varugcs.Replace("/", "").Replace("岁", "");
                            }
                        }
                        // With no birth label at all, the first "NN岁" gives a birth year as the
                        // current year minus NN; 28岁 in year Y gives Y − 28. The pattern matches
                        // exactly three characters or nothing, which the length test checks.
                        if (indF35 < 0 && indF38 < 0 && indF39 < 0 && varugcs.Trim() == "")
                        {
                            delimeters = new Regex("[1-9]{1}[0-9]{1}岁");
                            m22 = delimeters.Match(getTxt);
                            gc1 = m22.Groups;
                            varugcs = gc1[0].Value;
                            if (varugcs.Length == 3)
                            {
                                varugcs = varugcs.Replace("岁", "");
                                if (GetBaseInfo.IsNum(varugcs))
                                {
                                    DateTime varEERv = DateTime.Now;
                                    varugcs = Convert.ToString(varEERv.Year - int.Parse(varugcs));
                                }
                            }
                        }
                        if (varugcs.Trim() == "")
                        {
                            // In the 男|NN|… layout, gender, marital words and pipes are removed. A
                            // remaining number is read as an age and converted to a birth year the
                            // same way.
                            delimeters = new Regex("[男女]{1}\\|[0-9]{2}\\|[未已婚]\\|");
                            m22 = delimeters.Match(getTxt);
                            gc1 = m22.Groups;
                            varugcs = gc1[0].Value;
                            if (varugcs.Trim() != "")
                            {
                                varugcs = varugcs.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                                if (GetBaseInfo.IsNum(varugcs))
                                {
                                    DateTime varEERv = DateTime.Now;
                                    varugcs = Convert.ToString(varEERv.Year - int.Parse(varugcs));
                                }
                            }
                        }
                    }
                    // This branch always replaces varusername with varGX6, which may be empty. The
                    // fallbacks below then apply.
                    varusername = varGX6;
                }
                // Each of the following fallbacks runs only while varusername is still blank, so
                // the first pattern that yields text wins. This one takes 2–3 Chinese characters
                // before 简历编号：.
                if (varusername.Trim() == "")
                {
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim() != "")
                    {
                        varusername = varusername.Replace("简历编号：", "");
                    }
                }
                if (varusername.Trim() == "")
                {
                    Int32 inddd1 = getTxt.IndexOf("简历编号");
                    if (inddd1 >= 3)
                    {
                        // The three characters before 简历编号 are taken and any letter p is removed.
                        // This requires 简历编号 at position 3 or later.
                        varusername = getTxt.Substring(inddd1 - 3, 3);
                        varusername = varusername.Replace("p", "");
                    }
                }
                if (varusername.Trim() == "")
                {
                    // These patterns take the first three characters of a match that ends in a
                    // years-of-experience field followed by a gender between pipes. The character
                    // classes [男,女] also accept a comma. In the range and 以上 forms, digits caught
                    // in those three characters are removed.
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    String ugv = gc1[0].Value;
                    if (ugv.Trim() != "" && ugv.Length > 5)
                    {
                        varusername = ugv.Substring(0, 3);
                    }
                    else
                    {
                        delimeters = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        ugv = gc1[0].Value;
                        if (ugv.Trim() != "" && ugv.Length > 5)
                        {
                            varusername = ugv.Substring(0, 3);
                        }
                        else
                        {
                            delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                            m22 = delimeters.Match(getTxt);
                            gc1 = m22.Groups;
                            ugv = gc1[0].Value;
                            if (ugv.Trim() != "" && ugv.Length > 5)
                            {
                                varusername = ugv.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                m22 = delimeters.Match(getTxt);
                                gc1 = m22.Groups;
                                ugv = gc1[0].Value;
                                if (ugv.Trim() != "" && ugv.Length > 5)
                                {
                                    varusername = ugv.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    m22 = delimeters.Match(getTxt);
                                    gc1 = m22.Groups;
                                    ugv = gc1[0].Value;
                                    if (ugv.Trim() != "" && ugv.Length > 5)
                                    {
                                        varusername = ugv.Substring(0, 3);
                                    }
                                    else
                                    {
                                        delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                        m22 = delimeters.Match(getTxt);
                                        gc1 = m22.Groups;
                                        ugv = gc1[0].Value;
                                        if (ugv.Trim() != "" && ugv.Length > 5)
                                        {
                                            varusername = ugv.Substring(0, 3);
                                        }
                                        else
                                        {
                                            delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                            m22 = delimeters.Match(getTxt);
                                            gc1 = m22.Groups;
                                            ugv = gc1[0].Value;
                                            if (ugv.Trim() != "" && ugv.Length > 5)
                                            {
                                                varusername = ugv.Substring(0, 3);
                                            }
                                            else
                                            {
                                                // The last form here is 2–3 Chinese characters
                                                // between a percent sign and 流程状态：.
                                                delimeters = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                m22 = delimeters.Match(getTxt);
                                                gc1 = m22.Groups;
                                                varusername = gc1[0].Value;
                                                varusername = varusername.Replace("流程状态：", "").Replace("%", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (varusername.Trim() == "")
                {
                    // A 2-character name before an N-N年工作经验| field is tried next. Only the first 2
                    // characters of the match are kept.
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim().Length > 4)
                    {
                        varusername = varusername.Substring(0, 2);
                    }
                }
                if (varusername.Trim() == "")
                {
                    // Name, gender and 目前公司： run together; the name is cut at the last 男, or else
                    // at the last 女.
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Length > 4)
                    {
                        Int32 variewr = varusername.LastIndexOf("男");
                        if (variewr > 0)
                        {
                            varusername = varusername.Substring(0, variewr);
                        }
                        else
                        {
                            variewr = varusername.LastIndexOf("女");
                            if (variewr > 0)
                            {
                                varusername = varusername.Substring(0, variewr);
                            }
                        }
                    }

                }

                if (varusername.Trim() == "")
                {
                    // Here a digit precedes the name and 流程状态：标签：ID: follows it. That text and all
                    // digits are removed.
                    delimeters = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;

                    if (varusername.Trim() != "")
                    {
                        varusername = varusername.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }

                }
                if (varusername.Trim() == "")
                {
                    // getInfo.getName searches both the HTML and the plain text.
                    varusername = getInfo.getName(sourceHtml, getTxt);
                }
                if (varusername.Trim() == "")
                {
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim() != "")
                    {
                        varusername = varusername.Substring(0, varusername.IndexOf("简历编号："));
                    }
                    else if (varusername.Trim() == "")
                    {
                        // The "XY（男，28岁）" layout gives the name before the bracket, with 出
                        // removed. The age inside the brackets is stored in varugcs.
                        delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        varusername = gc1[0].Value;
                        if (varusername.Trim() != "")
                        {
                            String str1234 = varusername;
                            Int32 int1234 = str1234.IndexOf("（");
                            if (int1234 > 0)
                            {
                                varusername = str1234.Substring(0, int1234).Replace("出", "");
                                str1234 = str1234.Substring(int1234 + 1, str1234.Length - int1234 - 1);
                                varugcs = str1234.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                            }
                        }
                    }
                }
                if (varusername.Trim() == "")
                {
                    // The name is followed by gender, age in years and a year-month in brackets;
                    // it is cut at the first 男, or else at the first 女.
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim() != "")
                    {
                        Int32 abc3 = varusername.IndexOf("男");
                        if (abc3 > 0)
                        {
                            varusername = varusername.Substring(0, abc3);
                        }
                        else
                        {
                            abc3 = varusername.IndexOf("女");
                            if (abc3 > 0)
                            {
                                varusername = varusername.Substring(0, abc3);
                            }
                        }
                    }
                }
                if (varusername.Trim() == "")
                {
                    // 名：XY is read as a name, and 性 is removed in case the next label was caught.
                    // Otherwise the name comes from 2–3 characters before 性别:.
                    delimeters = new Regex("名：[\\u4e00-\\u9fa5]{2,3}");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim() != "")
                    {
                        varusername = varusername.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        varusername = gc1[0].Value;
                        if (varusername.Trim() != "")
                        {
                            varusername = varusername.Replace("性别:", "");
                        }
                    }
                }
                if (varusername.Trim() == "")
                {
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim() != "")
                    {
                        // For "XY男28岁（" the first three characters are "XY男". When the third is 男
                        // or 女, only two are kept.
                        varusername = varusername.Trim().Substring(0, 3);
                        if (varusername.Substring(2, 1) == "男" || varusername.Substring(2, 1) == "女")
                        {
                            varusername = varusername.Substring(0, 2);
                        }
                    }
                }
                if (varusername.Trim() == "")
                {
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim() != "")
                    {
                        // After 手机： comes a mobile number starting with 1; the name ends at the
                        // first "1" and 手机： is removed.
                        Int32 indrew = varusername.IndexOf("1");
                        if (indrew > 0)
                        {
                            varusername = varusername.Substring(0, indrew).Replace("手机：", "");
                        }
                    }
                }
                if (varusername.Trim() == "")
                {
                    // The bracketed gender, age and year that follow the name are deleted in one
                    // regex replace.
                    delimeters = new Regex("[\\u4e00-\\u9fa5]{2,3}\\[[男女]{1}\\/[0-9]{2}岁\\([0-9]{4}");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varusername = gc1[0].Value;
                    if (varusername.Trim() != "")
                    {
                        varusername = System.Text.RegularExpressions.Regex.Replace(varusername, "\\[[男女]{1}\\/[0-9]{2}岁\\([0-9]{4}", "");
                    }
                }

                if (varusername.Trim() != "")
                {
                    // FormatName tidies any name found. GetNameIndex makes a final attempt when
                    // all the patterns failed.
                    varusername = FormatName(varusername.Trim());//去除格式问题
                }
                if (varusername.Trim() == "")//最后一次尝试
                {
                    GetNameIndex(getTxt, ref varusername, "");
                }
                if (varusername.Trim() != "")
                {
                    // PPYDM is derived from the name by GetBaseInfo.Convert, and only when a name
                    // exists.
                    PPYDM = GetBaseInfo.Convert(varusername, false);
                }

                //现居住地
                String var22AB = "";
                // varju73 is the residence value. var22AB is never assigned after this and goes
                // into _strSql and PnamePYDM as an empty string.
                String varju73 = "";
                if (indF7 > 0)
                {
                    Int32 varju23 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        // alist entries labelled 地址 are skipped as boundaries. 地址 also occurs
                        // inside labels such as 居住地址 and 家庭地址, where it lies two characters after
                        // the start. A hit there would make the value's length negative, and
                        // nothing would be taken.
                        if (fit.Index > indF7 && fit.Index < varju23 && fit.Value != "地址")
                        {
                            varju23 = fit.Index;
                        }
                    }
                    if ((varju23 - indF7 - varjuzhu.Length) < getTxt.Length && (varju23 - indF7 - varjuzhu.Length > 0))
                    {
                        varju73 = getTxt.Substring(indF7 + varjuzhu.Length, varju23 - indF7 - varjuzhu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF83 > 0)
                {
                    Int32 varju24 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF83 && fit.Index < varju24 && fit.Value != "地址")
                        {
                            varju24 = fit.Index;
                        }
                    }
                    if ((varju24 - indF83 - varjtdz.Length) < getTxt.Length && (varju24 - indF83 - varjtdz.Length > 0))
                    {
                        varju73 = getTxt.Substring(indF83 + varjtdz.Length, varju24 - indF83 - varjtdz.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF122 > 0)
                {
                    Int32 varju25 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF122 && fit.Index < varju25 && fit.Value != "地址")
                        {
                            varju25 = fit.Index;
                        }
                    }
                    if ((varju25 - indF122 - varCurrentWorkingPlace.Length) < getTxt.Length && (varju25 - indF122 - varCurrentWorkingPlace.Length > 0))
                    {
                        varju73 = getTxt.Substring(indF122 + varCurrentWorkingPlace.Length, varju25 - indF122 - varCurrentWorkingPlace.Length).Replace("：", "").Replace(":", "").Trim();//现工作地
                    }
                }
                else if (indF36 > 0)
                {
                    Int32 varju26 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF36 && fit.Index < varju26)
                        {
                            varju26 = fit.Index;
                        }
                    }
                    if ((varju26 - indF36 - varjzdz.Length) < getTxt.Length && (varju26 - indF36 - varjzdz.Length > 0))
                    {
                        varju73 = getTxt.Substring(indF36 + varjzdz.Length, varju26 - indF36 - varjzdz.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (varju73.Trim() == "")
                {
                    // When no label gave a residence, the two characters after 现居住于 are taken;
                    // Substring needs at least two characters after the phrase.
                    String aaa = "现居住于";
                    Int32 ind2P = getInfo.GetMatchIndex(aaa, getTxt);
                    if (ind2P > 0)
                    {
                        varju73 = getTxt.Substring(ind2P + aaa.Length, 2).Trim();
                    }
                }
                if (varju73.Trim() == "" || varju73.Length > 20)
                {
                    // A value that is blank or over 20 characters is replaced by getInfo.GetA0112.
                    varju73 = getInfo.GetA0112(getTxt);
                }
                if (varju73.Trim() == "" && alWork.Count > 0)
                {
                    // If that still leaves it blank, the city of the first work entry's company is
                    // used, through GetCompanyCity.
                    strJOBPro = ((TWork)alWork[0]).strCompany;
                    varju73 = GetCompanyCity(strJOBPro);
                }
                if (varju73.Length > 2)
                {
                    // Province names are removed and the result is kept to two characters. For
                    // example, 广东省深圳市 becomes 深圳市 and then 深圳.
                    varju73 = varju73.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (varju73.Length > 2)
                    {
                        varju73 = varju73.Substring(0, 2);
                    }
                }
                // A value equal to 公司 is cleared.
                if (varju73.Trim() == "公司")
                {
                    varju73 = "";
                }

                //出生日期
                delimeters = new Regex("岁\\([0-9]{4}");
                // "岁(YYYY" gives the four-digit year. When that is missing, the label chain
                // follows: DateofBirth or 生日, then 出生日期, 出生年月, 出身年月, and finally 年龄.
                m22 = delimeters.Match(getTxt);
                gc1 = m22.Groups;
                varugcs = gc1[0].Value;
                if (varugcs.Trim() != "")
                {
                    varugcs = varugcs.Replace("岁(", "");
                }
                if (varugcs.Trim() == "")
                {
                    // Only the first label found above position 0 in this order is read.
                    if (indF123 > 0)
                    {
                        Int32 varxB7u1 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF123 && fit.Index < varxB7u1)
                            {
                                varxB7u1 = fit.Index;
                            }
                        }
                        if ((varxB7u1 - indF123 - varDateOfBirth.Length) < getTxt.Length && (varxB7u1 - indF123 - varDateOfBirth.Length > 0))
                        {
                            varugcs = getTxt.Substring(indF123 + varDateOfBirth.Length, varxB7u1 - indF123 - varDateOfBirth.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                        // A DateofBirth value over 15 characters keeps only its first 4.
                        if (varugcs.Length > 15)
                        {
                            varugcs = varugcs.Substring(0, 4);
                        }
                    }
                    else if (indF35 > 0)
                    {
                        Int32 varxB7u2 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF35 && fit.Index < varxB7u2)
                            {
                                varxB7u2 = fit.Index;
                            }
                        }
                        // When the span to the next label exceeds 12 characters, only the 10
                        // characters after the label are taken. A shorter span is taken whole.
                        // With no later label the outer test fails and nothing is read.
                        if (getTxt.Length > (varxB7u2 - indF35 - varBirthPlace.Length))
                        {
                            if ((varxB7u2 - indF35 - varBirthPlace.Length) > 12)
                            {
                                varugcs = getTxt.Substring(indF35 + varBirthPlace.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                varugcs = getTxt.Substring(indF35 + varBirthPlace.Length, varxB7u2 - indF35 - varBirthPlace.Length).Replace("：", "").Replace(":", "");
                            }
                        }

                    }
                    else if (indF38 > 0)
                    {
                        Int32 varxB7u3 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF38 && fit.Index < varxB7u3)
                            {
                                varxB7u3 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varxB7u3 - indF38 - varShengri.Length))
                        {
                            if ((varxB7u3 - indF38 - varShengri.Length) > 12)
                            {
                                varugcs = getTxt.Substring(indF38 + varShengri.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                varugcs = getTxt.Substring(indF38 + varShengri.Length, varxB7u3 - indF38 - varShengri.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (indF39 > 0)
                    {
                        Int32 varxB7u4 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF39 && fit.Index < varxB7u4)
                            {
                                varxB7u4 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varxB7u4 - indF39 - varChushengnianyue.Length))
                        {
                            if ((varxB7u4 - indF39 - varChushengnianyue.Length) > 12)
                            {
                                varugcs = getTxt.Substring(indF39 + varChushengnianyue.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                varugcs = getTxt.Substring(indF39 + varChushengnianyue.Length, varxB7u4 - indF39 - varChushengnianyue.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (indF23 > 0)
                    {
                        // 年龄 followed by two digits yields those digits. The two-digit test below
                        // turns them into a birth year.
                        delimeters = new Regex("年龄[：:]{0,1}[0-9]{2}");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        varugcs = gc1[0].Value;
                        if (varugcs.Trim() != "")
                        {
                            varugcs = varugcs.Substring(varugcs.Length - 2, 2);
                        }
                        else
                        {
                            Int32 varxB7u5 = 1000000;
                            foreach (FlagItem fit in alist)
                            {
                                if (fit.Index > indF23 && fit.Index < varxB7u5)
                                {
                                    varxB7u5 = fit.Index;
                                }
                            }
                            if (getTxt.Length > (varxB7u5 - indF23 - varage.Length))
                            {
                                varugcs = getTxt.Substring(indF23 + varage.Length, varxB7u5 - indF23 - varage.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                }
                // Then the 男|NN|未婚 layout and the /31岁/ literal are tried.
                if (varugcs.Trim() == "")
                {
                    delimeters = new Regex("[男女]{1}\\|[0-9]{2}\\|[未已婚]{2}\\|");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varugcs = gc1[0].Value;
                    if (varugcs.Trim() != "")
                    {
                        varugcs = varugcs.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                        if (GetBaseInfo.IsNum(varugcs))
                        {
                            DateTime varEERv = DateTime.Now;
                            varugcs = Convert.ToString(varEERv.Year - int.Parse(varugcs));
                        }
                    }
                }
                // The /31岁/ literal match is reduced to its digits. The two-digit test below then
                // turns them into a birth year.
                if (varugcs.Trim() == "")
                {
                    delimeters = new Regex("\\/31岁\\/");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varugcs = gc1[0].Value;
                    if (varugcs.Trim() != "")
                    {
                        varugcs = varugcs.Replace("/", "").Replace("岁", "");
                    }
                }
                if (varugcs.Trim() == "")
                {
                    // The last fallback is a getInfo birth helper on the text.
                    varugcs = getInfo.getBirthForZhiLian(getTxt).ToString();
                }
                // The words 工作, 最近 and 公 are removed from the value. A remaining two-digit number
                // is read as an age and turned into a year: 30 in year Y gives Y − 30.
                varugcs = varugcs.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
                // The test requires exactly two characters, both digits according to IsNum, so a
                // four-digit year passes through unchanged.
                if ((varugcs.Length == 2) && GetBaseInfo.IsNum(varugcs))
                {
                    DateTime varEERv = DateTime.Now;
                    varugcs = Convert.ToString(varEERv.Year - int.Parse(varugcs));
                }

                //婚姻状况
                String varhn = "";
                // Marital status is the first of 未婚 or 已婚 found after position 0; when both
                // appear, 未婚 wins.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    varhn = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    varhn = "已婚";
                }


                //EMAIL
                String var22 = getInfo.getEmail(getTxt).ToString();
                // The email text is lowered, then cut after the first label found, in this order:
                // 电子邮件, email, e-mail, 邮件. 邮件 is cut only when more than 5 characters follow it.
                if (var22 != "")
                {
                    var22 = var22.ToLower();
                    if (var22.IndexOf("电子邮件") >= 0)
                    {
                        Int32 in22 = var22.IndexOf("电子邮件");
                        var22 = var22.Substring(in22 + 4, var22.Length - in22 - 4);
                    }
                    else if (var22.IndexOf("email") >= 0)
                    {
                        Int32 in23 = var22.IndexOf("email");
                        var22 = var22.Substring(in23 + 5, var22.Length - in23 - 5);
                    }
                    else if (var22.IndexOf("e-mail") >= 0)
                    {
                        Int32 in24 = var22.IndexOf("e-mail");
                        var22 = var22.Substring(in24 + 6, var22.Length - in24 - 6);
                    }
                    else if (var22.IndexOf("邮件") >= 0)
                    {
                        Int32 in25 = var22.IndexOf("邮件");
                        if (in25 < (var22.Length - 5))
                        {
                            var22 = var22.Substring(in25 + 2, var22.Length - in25 - 2);
                        }
                    }
                }
                // A value over 80 characters is replaced by a second email helper. If that result
                // is also over 80 characters, the email is cleared.
                if (var22.Length > 80)
                {
                    var22 = getInfo.getEmailFor51job(getTxt);
                    if (var22.Length > 80)
                    {
                        var22 = "";
                    }
                }
                //年限
                String varsi = "";
                // GetnianxianJob is tried first. Then the first phrase of the fixed list that
                // appears after position 0 wins.
                varsi = GetnianxianJob(getTxt);
                if (varsi == "")
                {
                    String az134 = "在读学生";
                    String az146 = "应届毕业生";
                    String az156 = "一年以上";
                    String az166 = "二年以上";
                    String az176 = "三年以上";
                    String az186 = "五年以上";
                    String az196 = "八年以上";
                    String az206 = "十年以上";
                    String az216 = "一年半";
                    String az226 = "一年";
                    String az236 = "二年半";
                    String az246 = "二年";
                    String az256 = "三年半";
                    String az266 = "三年";
                    String az276 = "四年半";
                    String az286 = "四年";
                    String az296 = "五年半";
                    String az306 = "五年";
                    String az316 = "半年";
                    String az326 = "1年工作经验";
                    String az336 = "2年工作经验";
                    String az346 = "3年工作经验";
                    String az356 = "4年工作经验";
                    String az366 = "5年工作经验";
                    String az376 = "6年工作经验";
                    String az386 = "7年工作经验";
                    String az396 = "8年工作经验";
                    String az406 = "9年工作经验";
                    String az416 = "10年工作经验";
                    // Order in this array matters. Longer phrases come before their prefixes, as
                    // 一年以上 and 一年半 before 一年, so text saying 一年以上 is not reported as 一年.
                    String[] strAn146 = new string[] { az134, az146, az156, az166, az176, az186, az196, az206, az216, az226, az236, az246, az256, az266, az276, az286, az296, az306, az316, az326, 
																	az336, az346, az356, az366, az376, az386, az396, az406, az416 };
                    foreach (String varstrAn in strAn146)
                    {
                        if (getInfo.GetMatchIndex(varstrAn.ToString(), getTxt) > 0)
                        {
                            varsi = varstrAn.Trim().ToString();
                            break;
                        }
                    }
                }
                // The label fallbacks are 工作年限 up to the next label, or the last 工作经验. The second
                // is used only when 自我评价 or 自我描述 lies after it, and 所属行业 is skipped as a boundary
                // there. Results over 15 characters are discarded.
                if (varsi.Trim() == "")
                {
                    varsi = "";
                    if (indF8 > 0)//工作年限
                    {
                        Int32 varmf1 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF8 && fit.Index < varmf1)
                            {
                                varmf1 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varmf1 - indF8 - varnianxian.Length))
                        {
                            varsi = getTxt.Substring(indF8 + varnianxian.Length, varmf1 - indF8 - varnianxian.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                    else if (indF40 > 0 && indF47 > indF40)//工作经验
                    {
                        Int32 varmf12 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Value != "所属行业" && fit.Index > indF40 && fit.Index < varmf12)
                            {
                                varmf12 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varmf12 - indF40 - varworkex.Length))
                        {
                            varsi = getTxt.Substring(indF40 + varworkex.Length, varmf12 - indF40 - varworkex.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                    if (varsi.Length > 15)
                    {
                        varsi = "";
                    }
                }

                //目前年薪
                String varqiwangnianxin1 = "人民币";
                String varqiwangnianxin2 = "港币";
                String varqiwangnianxin3 = "美元";
                String varqiwangnianxin4 = "日元";
                String varqiwangnianxin5 = "欧元";
                String varqiwangnianxin6 = "其他";
                // var3332 and var3342 start as two apostrophes. With 目前年薪 present, var3332 becomes
                // the text up to the next label when one exists, and var3342 keeps the
                // apostrophes. Without the label both are emptied, and GetNianXinW fills var3332
                // further down.
                String var3332 = "''";
                String var3342 = "''";
                if (indF10 > 0)
                {
                    Int32 var33012 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF10 && fit.Index < var33012)
                        {
                            var33012 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (var33012 - indF10 - varnianxinjob.Length))
                    {
                        var3332 = getTxt.Substring(indF10 + varnianxinjob.Length, var33012 - indF10 - varnianxinjob.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    var3332 = "";
                    var3342 = "";
                }
                //电话
                string telPhone = "";
                String vartt1 = "";
                String varre1 = "";

                try
                {
                    // The phone comes from a first helper on the whole text. If that is blank, a
                    // second helper runs on the text from 姓名 onward, when 姓名 is above position 0,
                    // and then on the whole text. Exceptions leave the phone blank.
                    telPhone = GetphoneZhaoPin1(getTxt);
                    if (telPhone.Trim() == "")
                    {
                        if (indF5 > 0)
                        {
                            telPhone = Getphone51job(getTxt.Substring(indF5, getTxt.Length - indF5));

                        }
                        if (telPhone.Trim() == "")
                        {
                            telPhone = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception er)
                {

                }

                // The home phone is read after 家庭电话, up to the next label other than 电话.
                if (indF14 > 0)
                {
                    Int32 varm3 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        // 电话 is skipped because it occurs two characters into 家庭电话 itself and
                        // would end the value at once.
                        if (fit.Index > indF14 && fit.Index < varm3 && fit.Value != "电话")
                        {
                            varm3 = fit.Index;
                        }

                    }
                    if (getTxt.Length > (varm3 - indF14 - varhomephone51.Length) && (varm3 - indF14 - varhomephone51.Length > 0))
                    {
                        vartt1 = getTxt.Substring(indF14 + varhomephone51.Length, varm3 - indF14 - varhomephone51.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (indF16 > 0)
                {
                    // Takes up to 16 characters after 公司电话, fewer when the text ends sooner.
                    varre1 = getTxt.Substring(indF16 + varworkphone.Length, Math.Min(16, getTxt.Length - indF16 - varworkphone.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    varre1 = "";
                }
                // The regex deletes every character above U+00FF and every ASCII letter. Each of
                // its two optional parts can match alone, so "Tel 1234" becomes " 1234". Digits,
                // spaces and punctuation survive.
                telPhone = System.Text.RegularExpressions.Regex.Replace(telPhone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                // 目前正在找工作 is removed from the email text.
                var22 = var22.Replace("目前正在找工作", "");
                try
                {
                    // Applies when the email text starts with the phone but not as phone@, and is
                    // not at the one domain the condition names. If more than 13 characters exist,
                    // the first 11 are dropped. If the part before @ is still over 15 characters,
                    // the phone is removed from it and .coml becomes .com.
                    if (var22.Trim() != "" && telPhone.Trim() != "" && var22.IndexOf(telPhone) == 0 && var22.IndexOf(telPhone + "@") != 0 && (var22.IndexOf("@139.com") < 0))
                    {
                        if (var22.Length > 13)
                        {
                            var22 = var22.Substring(11, var22.Length - 11);
                        }

                        Int32 sw = var22.IndexOf("@");
                        if (sw > 0 && var22.Substring(0, sw).Length > 15)
                        {
                            var22 = var22.Replace(telPhone, "").Replace(".coml", ".com");
                        }
                    }
                    else if (telPhone.Trim() != "" && var22.Trim() != "" && var22.IndexOf(telPhone + "@") < 0 && var22.IndexOf(telPhone) > 0)
                    {
                        // When the phone occurs later inside the email text, not as phone@, the
                        // email becomes the text after the phone.
                        Int32 varER1 = var22.IndexOf(telPhone);
                        if ((var22.Length - varER1 - telPhone.Length) > 0)
                        {
                            var22 = var22.Substring(varER1 + telPhone.Length, var22.Length - varER1 - telPhone.Length);
                        }
                    }
                }
                catch (Exception er)
                {
                }

                //户口
                String varBB1 = "";
                // Household registration comes from the first label found in this order: 户口所在地,
                // 户口, 原籍, 籍贯, 出生地, 户籍所在地. Each is read up to the next label. For 户口所在地 that label
                // must not be 户口.
                if (indF68 > 0)
                {
                    Int32 varm7 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF68 && fit.Index < varm7 && fit.Value != "户口")
                        {
                            varm7 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varm7 - indF68 - varhukouaddress.Length) && (varm7 - indF68 - varhukouaddress.Length > 0))
                    {
                        varBB1 = getTxt.Substring(indF68 + varhukouaddress.Length, varm7 - indF68 - varhukouaddress.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF9 > 0)
                {
                    Int32 varm8 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF9 && fit.Index < varm8)
                        {
                            varm8 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varm8 - indF9 - varhukou.Length))
                    {
                        varBB1 = getTxt.Substring(indF9 + varhukou.Length, varm8 - indF9 - varhukou.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF43 > 0)
                {
                    Int32 varm9 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF43 && fit.Index < varm9)
                        {
                            varm9 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varm9 - indF43 - varyd.Length))
                    {
                        varBB1 = getTxt.Substring(indF43 + varyd.Length, varm9 - indF43 - varyd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF57 > 0)
                {
                    Int32 varm10 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF57 && fit.Index < varm10)
                        {
                            varm10 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varm10 - indF57 - varhouseAddress.Length))
                    {
                        // A 籍贯 span over 20 characters keeps only the 3 characters after the
                        // label.
                        if ((varm10 - indF57 - varhouseAddress.Length) > 20)
                        {
                            varBB1 = getTxt.Substring(indF57 + varhouseAddress.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            varBB1 = getTxt.Substring(indF57 + varhouseAddress.Length, varm10 - indF57 - varhouseAddress.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                }
                else if (indF66 > 0)
                {
                    Int32 varm10 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF66 && fit.Index < varm10)
                        {
                            varm10 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varm10 - indF66 - varbirthD.Length))
                    {
                        varBB1 = getTxt.Substring(indF66 + varbirthD.Length, varm10 - indF66 - varbirthD.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (indF100 > 0)
                {
                    Int32 varm11 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF100 && fit.Index < varm11)
                        {
                            varm11 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varm11 - indF100 - varrepertory.Length) && (varm11 - indF100 - varrepertory.Length > 0))
                    {
                        varBB1 = getTxt.Substring(indF100 + varrepertory.Length, varm11 - indF100 - varrepertory.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Any household value over 20 characters keeps its first 2 characters.
                if (varBB1.Length > 20)
                {
                    varBB1 = varBB1.Substring(0, 2);
                }
                // Still blank: the two characters after 户口： are used.
                if (varBB1.Trim() == "")
                {
                    String ss1 = "户口：";
                    Int32 indexa1 = getInfo.GetMatchIndex(ss1, getTxt);
                    if (indexa1 > 0)
                    {
                        varBB1 = getTxt.Substring(indexa1 + ss1.Length, 2).Trim();
                    }
                }
                //学历
                String vardiq = "";
                String varBBW1 = "教育经历";

                // The degree comes from getXueLi, using 教育经历 as the section label. When it returns
                // 未填写 or nothing, the 学历 label value is used, then 学历以及专业; either is accepted only
                // when under 20 characters.
                vardiq = getInfo.getXueLi(getTxt, varBBW1);
                if ((vardiq == "未填写" || vardiq == ""))
                {
                    if (indF21 > 0)
                    {
                        Int32 varp1 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF21 && fit.Index < varp1)
                            {
                                varp1 = fit.Index;
                            }
                        }
                        // The length test allows spans under 20 characters only, so a 学历 label far
                        // from its next label yields nothing.
                        if ((varp1 - indF21 - varDegree.Length) < getTxt.Length && (varp1 - indF21 - varDegree.Length < 20))
                        {
                            vardiq = getTxt.Substring(indF21 + varDegree.Length, varp1 - indF21 - varDegree.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                    else if (indF41 > 0)
                    {
                        Int32 varp11 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF41 && fit.Index < varp11 && fit.Value != varJobMajor)
                            {
                                varp11 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varp11 - indF41 - varxldzy.Length) && (varp11 - indF41 - varxldzy.Length < 20))
                        {
                            vardiq = getTxt.Substring(indF41 + varxldzy.Length, varp11 - indF41 - varxldzy.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                }
                if (vardiq.Trim() == "")
                {
                    String axx2 = "教育经历";
                    vardiq = getInfo.getXueLi(getTxt, axx2);
                }


                // Name, gender, birth, residence and current salary are each wrapped in
                // apostrophes and joined with commas into _strSql.
                String[] strxm = new String[]{ "'",varusername, "','", sssjob, "','", varugcs, "','",
			                               varju73, "','", var3332, "'"};
                String strSql_1 = "";
                foreach (String varstrxm in strxm)
                {
                    strSql_1 = strSql_1 + varstrxm;
                }
                _strSql = _strSql + strSql_1;

                // The second array appends var3342, email, home and work phone, mobile, years of
                // work, household, var22AB and degree in the same quoted, comma-separated form.
                String[] strSql_2 = new String[] { ",'", var3342, "','", var22, "','", vartt1, "','", varre1, 
				                               "','", telPhone, "'", ",'", varsi, "','", varBB1, "','", var22AB, "','", vardiq, "'" };
                String strSql_3 = "";
                foreach (String varstrlx in strSql_2)
                {
                    strSql_3 = strSql_3 + varstrlx;
                }
                _strSql = (_strSql + strSql_3);


                Int32 indInfo1 = getInfo.GetMatchIndex(_strInfo2, getTxt);

                String varWorkYear = "";
                // A missing 目标职能 is replaced by 寻求职位 in indF61 only. alist keeps the old entry, so
                // 寻求职位 bounds nothing, and varJobCatName2's length of 4 is still used to skip the
                // label, which matches 寻求职位's 4 characters.
                if (indF61 < 0)
                {
                    indF61 = getInfo.GetMatchIndex("寻求职位", getTxt);
                }

                //期望行业
                String varjobIndes = "";
                //期望工作地区
                String varqiwang1 = "";
                //期望薪资
                String varqiwangGZ1 = "";
                //期望职能
                String varqiwangXZ1 = "";

                // Expectations are read as follows. Industry comes from 希望行业 or 期望从事行业, location
                // from 目标地点, salary from 期望工资 or 期望年薪, and function from 目标职能 or 寻求职位, else
                // 目前从事岗位. Fallback labels further down run only when the primary label is absent.
                if (indF58 > 0)
                {
                    Int32 varpi2 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF58 && fit.Index < varpi2)
                        {
                            varpi2 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi2 - indF58 - varInfoIndCat.Length) && (varpi2 - indF58 - varInfoIndCat.Length > 0))
                    {
                        varjobIndes = getTxt.Substring(indF58 + varInfoIndCat.Length, varpi2 - indF58 - varInfoIndCat.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF85 > 0)
                {
                    Int32 varpi2 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF85 && fit.Index < varpi2)
                        {
                            varpi2 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi2 - indF85 - varexpJobIndu.Length) && (varpi2 - indF85 - varexpJobIndu.Length > 0))
                    {
                        varjobIndes = getTxt.Substring(indF85 + varexpJobIndu.Length, varpi2 - indF85 - varexpJobIndu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (indF59 > 0)
                {
                    Int32 varpi9 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF59 && fit.Index < varpi9)
                        {
                            varpi9 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi9 - indF59 - varWorkRegionName.Length) && (varpi9 - indF59 - varWorkRegionName.Length > 0))
                    {
                        varqiwang1 = getTxt.Substring(indF59 + varWorkRegionName.Length, varpi9 - indF59 - varWorkRegionName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (indF60 > 0)
                {
                    Int32 varpi7 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF60 && fit.Index < varpi7)
                        {
                            varpi7 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi7 - indF60 - varCurrentSalary2.Length) && (varpi7 - indF60 - varCurrentSalary2.Length > 0))
                    {
                        varqiwangGZ1 = getTxt.Substring(indF60 + varCurrentSalary2.Length, varpi7 - indF60 - varCurrentSalary2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF82 > 0)
                {
                    Int32 varpi7 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF82 && fit.Index < varpi7)
                        {
                            varpi7 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi7 - indF82 - varqiwangNX.Length) && (varpi7 - indF82 - varqiwangNX.Length > 0))
                    {
                        // A value from 期望年薪 has 年薪 appended, so yearly figures stay marked as
                        // such.
                        varqiwangGZ1 = getTxt.Substring(indF82 + varqiwangNX.Length, varpi7 - indF82 - varqiwangNX.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                if (indF61 > 0)
                {
                    Int32 varpi11 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF61 && fit.Index < varpi11)
                        {
                            varpi11 = fit.Index;
                        }
                    }
                    if ((varpi11 - indF61 - varJobCatName2.Length) < getTxt.Length)
                    {
                        // A span over 100 characters is cut to the 99 characters after the label.
                        if ((varpi11 - indF61 - varJobCatName2.Length) > 100)
                        {
                            varqiwangXZ1 = getTxt.Substring(indF61 + varJobCatName2.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            varqiwangXZ1 = getTxt.Substring(indF61 + varJobCatName2.Length, varpi11 - indF61 - varJobCatName2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (indF99 > 0)
                {
                    Int32 varpi11 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF99 && fit.Index < varpi11)
                        {
                            varpi11 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi11 - indF99 - varcurGW.Length) && (varpi11 - indF99 - varcurGW.Length > 0))
                    {
                        varqiwangXZ1 = getTxt.Substring(indF99 + varcurGW.Length, varpi11 - indF99 - varcurGW.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 期望行业 runs only when 希望行业 is absent, and then overwrites any value already taken
                // from 期望从事行业.
                if (indF58 < 0 && indF29 > 0)
                {
                    Int32 varpi6 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF29 && fit.Index < varpi6)
                        {
                            varpi6 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi6 - indF29 - varqiwangXingye.Length) && (varpi6 - indF29 - varqiwangXingye.Length > 0))
                    {
                        varjobIndes = getTxt.Substring(indF29 + varqiwangXingye.Length, varpi6 - indF29 - varqiwangXingye.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Without 目标地点, the location comes from 期望工作地点, else from 期望工作地区.
                if (indF59 < 0)
                {
                    if (indF28 > 0)//期望工作地点
                    {
                        Int32 varpi9 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF28 && fit.Index < varpi9)
                            {
                                varpi9 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varpi9 - indF28 - varqiwangjob.Length) && (varpi9 - indF28 - varqiwangjob.Length > 0))
                        {
                            varqiwang1 = getTxt.Substring(indF28 + varqiwangjob.Length, varpi9 - indF28 - varqiwangjob.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indF69 > 0)//期望工作地区
                    {
                        Int32 varpi9 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF69 && fit.Index < varpi9)
                            {
                                varpi9 = fit.Index;
                            }
                        }
                        if ((varpi9 - indF69 - varExpJobArea.Length) < getTxt.Length)
                        {
                            varqiwang1 = getTxt.Substring(indF69 + varExpJobArea.Length, varpi9 - indF69 - varExpJobArea.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Without 期望工资, the salary comes from 期望薪资, then 期望薪金, then 期望月薪.
                if (indF60 < 0)
                {
                    if (indF27 > 0)//期望薪资
                    {
                        Int32 varpi7 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF27 && fit.Index < varpi7)
                            {
                                varpi7 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varpi7 - indF27 - varqiwangnian.Length) && (varpi7 - indF27 - varqiwangnian.Length > 0))
                        {
                            varqiwangGZ1 = getTxt.Substring(indF27 + varqiwangnian.Length, varpi7 - indF27 - varqiwangnian.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indF62 > 0)//期望薪金
                    {
                        Int32 varpi7 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF62 && fit.Index < varpi7)
                            {
                                varpi7 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varpi7 - indF62 - varExpSalary.Length))
                        {
                            varqiwangGZ1 = getTxt.Substring(indF62 + varExpSalary.Length, varpi7 - indF62 - varExpSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indF86 > 0)//期望月薪
                    {
                        Int32 varpi7 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF86 && fit.Index < varpi7)
                            {
                                varpi7 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varpi7 - indF86 - varCurrentSalary.Length))
                        {
                            varqiwangGZ1 = getTxt.Substring(indF86 + varCurrentSalary.Length, varpi7 - indF86 - varCurrentSalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Without 目标职能 or 寻求职位, the function comes from 期望职位, else from 期望从事职业.
                if (indF61 < 0)
                {
                    if (indF26 > 0)//期望职位
                    {
                        Int32 varpi10 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF26 && fit.Index < varpi10)
                            {
                                varpi10 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varpi10 - indF26 - varqiwang.Length) && (varpi10 - indF26 - varqiwang.Length > 0))
                        {
                            varqiwangXZ1 = getTxt.Substring(indF26 + varqiwang.Length, varpi10 - indF26 - varqiwang.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indF76 > 0)//期望从事职业
                    {
                        Int32 varpi10 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > indF76 && fit.Index < varpi10)
                            {
                                varpi10 = fit.Index;
                            }
                        }
                        if (getTxt.Length > (varpi10 - indF76 - varExpJobCatName.Length))
                        {
                            varqiwangXZ1 = getTxt.Substring(indF76 + varExpJobCatName.Length, varpi10 - indF76 - varExpJobCatName.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                String varxueli = "";
                String varBL = "";
                String varLanguageText = "";
                // varxueli, which becomes PF1, prefers 教育背景 here, then 教育经历, 教育培训 and 学习简历. PA0110
                // used the opposite order. The value is bounded by the next label with no 学历
                // exclusion.
                if (indF49 > 0)
                {
                    Int32 varpi = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF49 && fit.Index < varpi)
                        {
                            varpi = fit.Index;
                        }
                    }
                    if ((varpi - indF49 - varjybj.Length) < getTxt.Length)
                    {
                        varxueli = getTxt.Substring(indF49 + varjybj.Length, varpi - indF49 - varjybj.Length).Replace("：", "").Replace(":", "");

                    }


                }
                else if (indF48 > 0)
                {
                    Int32 varpi = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF48 && fit.Index < varpi)
                        {
                            varpi = fit.Index;
                        }
                    }
                    if ((varpi - indF48 - varjyjl.Length) < getTxt.Length)
                    {
                        varxueli = getTxt.Substring(indF48 + varjyjl.Length, varpi - indF48 - varjyjl.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (indF77 > 0)//教育培训
                {
                    Int32 varpi = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF77 && fit.Index < varpi)
                        {
                            varpi = fit.Index;
                        }
                    }
                    if ((varpi - indF77 - vartraining.Length) < getTxt.Length && (varpi - indF77 - vartraining.Length > 0))
                    {
                        varxueli = getTxt.Substring(indF77 + vartraining.Length, varpi - indF77 - vartraining.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else if (indF97 > 0)//学习简历
                {
                    Int32 varpi = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF97 && fit.Index < varpi)
                        {
                            varpi = fit.Index;
                        }
                    }
                    if ((varpi - indF97 - varxxjl.Length) < getTxt.Length)
                    {
                        varxueli = getTxt.Substring(indF97 + varxxjl.Length, varpi - indF97 - varxxjl.Length).Replace("：", "").Replace(":", "");

                    }
                }
                //工作经历
                if (indF65 > 0)
                {
                    // varBL, which becomes PF2 and the start-year input, comes from 工作经历 at the
                    // position chosen near indBT. Failing that it comes from the last 工作经验,
                    // skipping 所属行业 as a boundary, then from 工作简历.
                    Int32 varpi5 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF65 && fit.Index < varpi5)
                        {
                            varpi5 = fit.Index;
                        }
                    }
                    if ((varpi5 - indF65 - varJobBackRecord.Length) < getTxt.Length)
                    {
                        varBL = getTxt.Substring(indF65 + varJobBackRecord.Length, varpi5 - indF65 - varJobBackRecord.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF40 > 0)
                {
                    Int32 varpi5 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF40 && fit.Index < varpi5 && fit.Value != "所属行业")
                        {
                            varpi5 = fit.Index;
                        }
                    }
                    if ((varpi5 - indF40 - varworkex.Length) < getTxt.Length)
                    {
                        varBL = getTxt.Substring(indF40 + varworkex.Length, varpi5 - indF40 - varworkex.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF95 > 0)
                {
                    Int32 varpi5 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF95 && fit.Index < varpi5)
                        {
                            varpi5 = fit.Index;
                        }
                    }
                    if ((varpi5 - indF95 - vargzjl.Length) < getTxt.Length)
                    {
                        varBL = getTxt.Substring(indF95 + vargzjl.Length, varpi5 - indF95 - vargzjl.Length).Replace("：", "").Replace(":", "");
                    }
                }
                //语言能力
                if (indF51 > 0)
                {
                    // The language text comes from 语言能力, else 语言水平, else 外语及水平, each bounded by
                    // the next label.
                    Int32 varpi4 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF51 && fit.Index < varpi4)
                        {
                            varpi4 = fit.Index;
                        }
                    }
                    if ((varpi4 - indF51 - varyynl.Length) < getTxt.Length)
                    {
                        varLanguageText = getTxt.Substring(indF51 + varyynl.Length, varpi4 - indF51 - varyynl.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF78 > 0)
                {
                    Int32 varpi4 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF78 && fit.Index < varpi4)
                        {
                            varpi4 = fit.Index;
                        }
                    }
                    if ((varpi4 - indF78 - varLanguage.Length) < getTxt.Length)
                    {
                        varLanguageText = getTxt.Substring(indF78 + varLanguage.Length, varpi4 - indF78 - varLanguage.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indF98 > 0)
                {
                    Int32 varpi4 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF98 && fit.Index < varpi4)
                        {
                            varpi4 = fit.Index;
                        }
                    }
                    if ((varpi4 - indF98 - varlanskill.Length) < getTxt.Length)
                    {
                        varLanguageText = getTxt.Substring(indF98 + varlanskill.Length, varpi4 - indF98 - varlanskill.Length).Replace("：", "").Replace(":", "");
                    }
                }

                //简历标题
                String varpjtitle = "";

                //最近的工作经历
                Get51jobA0206(sourceHtml, ref varpjtitle, ref PA0206);
                // PA0206 is first filled by two HTML helpers. Then come 目前岗位：, 所任职位： and 职位：, each
                // needing a later label, with the bound not left at 1000000.
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref varpjtitle, ref PA0206, "");
                }
                if (PA0206 == "" && indF112 > 0)
                {
                    Int32 varpi13 = 1000000;

                    foreach (FlagItem fit in alist)
                    {

                        if (fit.Index > indF112 && fit.Index < varpi13)
                        {
                            varpi13 = fit.Index;

                        }

                    }
                    // The value must be non-empty. 最高 and colons are removed from it.
                    if (varpi13 != 1000000 && (varpi13 - indF112 - varcurGW2.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(indF112 + varcurGW2.Length, varpi13 - indF112 - varcurGW2.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }

                }
                else if (PA0206 == "" && indF103 > 0)
                {
                    Int32 varpi13 = 1000000;
                    foreach (FlagItem fit in alist)
                    {

                        if (fit.Index > indF103 && fit.Index < varpi13)
                        {
                            varpi13 = fit.Index;

                        }

                    }
                    if (varpi13 != 1000000 && (varpi13 - indF103 - varpostname.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(indF103 + varpostname.Length, varpi13 - indF103 - varpostname.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }

                }
                else if ((PA0206 == "" && indF111 > 0))
                {
                    Int32 varpi13 = 1000000;
                    foreach (FlagItem fit in alist)
                    {

                        if (fit.Index > indF111 && fit.Index < varpi13)
                        {
                            varpi13 = fit.Index;

                        }

                    }
                    if (varpi13 != 1000000 && (varpi13 - indF111 - varpostname1.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(indF111 + varpostname1.Length, varpi13 - indF111 - varpostname1.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        // When the text after 职位： runs into 最近工作, it is cut there.
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                // PA0206 is capped at 149 characters.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                // WorkBegin1 and WorkEnd1 are filled by a helper from the text. The fromFlag 4
                // branch at the end can overwrite them.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                // When no work span was found, the value after 简历 is used. Its entry is added to
                // alist before the scan, so every later boundary scan also stops at 简历.
                if (varBL.Trim() == "")
                {
                    String ssss1 = "简历";
                    Int32 ind = getInfo.GetMatchIndex(ssss1, getTxt);
                    // The entry is added even when 简历 was not found, and then has no effect on
                    // boundaries.
                    alist.Add(new FlagItem(ind, ssss1));
                    if (ind > 0)
                    {
                        Int32 varpi22 = 1000000;
                        foreach (FlagItem fit in alist)
                        {
                            if (fit.Index > ind && fit.Index < varpi22)
                            {
                                varpi22 = fit.Index;
                            }
                        }
                        if ((varpi22 - ind - ssss1.Length) < getTxt.Length)
                        {
                            varBL = getTxt.Substring(ind + ssss1.Length, varpi22 - ind - ssss1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (varBL.Trim() != "")
                {
                    // A non-blank work span is handed to GetBeginWorkYearForBZ. The start year it
                    // returns ends up in PjobXingzhi.
                    varWorkYear = getInfo.GetBeginWorkYearForBZ(varBL);
                }
                // Apostrophes are doubled in PF1 and PF2, the escaping used for SQL string
                // literals.
                PF1 = varxueli.Replace("'", "''");
                PF2 = varBL.Replace("'", "''");
                // PF3 comes straight from getInfo.GetF2 on the whole text.
                PF3 = getInfo.GetF2(getTxt);
                #region
                //0.姓名
                Pusernamejob = varusername;
                //1.性别
                PjobuseSex = sssjob;
                //2.年龄
                if (varugcs.Length > 15)
                {
                    // A birth value over 15 characters keeps its first 12.
                    varugcs = varugcs.Substring(0, 12);
                }
                PbirthDay = varugcs;
                //4.现居地
                if (varju73.Trim() == "")
                {
                    // A residence still blank is filled by two getInfo residence helpers, tried in
                    // turn.
                    varju73 = getInfo.GetA0112ChinaHr(getTxt);
                }
                if (varju73.Trim() == "")
                {
                    varju73 = getInfo.GetA0112(getTxt);
                }
                PjuzhuAdd = varju73;
                //6.公司

                if (indF117 > 0)
                {
                    // The first source for PF4 is the text after 所在公司：, or 公司： when that label was
                    // the one found, up to the next label.
                    Int32 varm4 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        // 公司： is skipped as a stop label, since 所在公司： contains it.
                        if (fit.Index > indF117 && fit.Index < varm4 && fit.Value != "公司：")
                        {
                            varm4 = fit.Index;
                        }
                    }
                    // The bound must have moved from 1000000 and leave a non-empty value.
                    if (varm4 != 1000000 && (varm4 - indF117 - varcompany1.Length) > 0)
                    {
                        PF4 = getTxt.Substring(indF117 + varcompany1.Length, varm4 - indF117 - varcompany1.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (indF102 > 0)
                {
                    Int32 varm5 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF102 && fit.Index < varm5)
                        {
                            varm5 = fit.Index;
                        }
                    }
                    if (varm5 != 1000000 && (varm5 - indF102 - varwname.Length) > 0)
                    {
                        PF4 = getTxt.Substring(indF102 + varwname.Length, varm5 - indF102 - varwname.Length).Replace("：", "").Replace(":", "");
                    }

                }

                else if (indF116 > 0)
                {
                    // ]公司： is read up to the next label other than 公司：. The two overlap: 公司：
                    // starts one character after ]公司：, so it would end the value at once.
                    Int32 varm7 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF116 && fit.Index < varm7 && fit.Value != vardate)
                        {
                            varm7 = fit.Index;
                        }
                    }
                    if (varm7 != 1000000 && (varm7 - indF116 - varfcname.Length) > 0)
                    {
                        PF4 = getTxt.Substring(indF116 + varfcname.Length, varm7 - indF116 - varfcname.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (indF114 > 0)
                {
                    Int32 varm8 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF114 && fit.Index < varm8)
                        {
                            varm8 = fit.Index;
                        }
                    }
                    if (varm8 != 1000000 && (varm8 - indF114 - vardate.Length) > 0)
                    {
                        PF4 = getTxt.Substring(indF114 + vardate.Length, varm8 - indF114 - vardate.Length).Replace("：", "").Replace(":", "");
                    }

                }
                if (PF4 == "")
                {
                    // With no labelled company, helpers run on the uncut work block and then on
                    // the whole text.
                    GetBaseInfo getInfos = new GetBaseInfo();
                    if (strJOBBackK != "")
                    {
                        PF4 = getInfos.GetF4ForChinaHR(strJOBBackK);
                    }
                    if (PF4 == "")
                    {
                        PF4 = getInfos.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            // If the helpers also fail, the first 至今 range followed by letters or
                            // Chinese characters is searched, trying the same dash variants as the
                            // entry loop.
                            delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                            m22 = delimeters.Match(getTxt);
                            gc1 = m22.Groups;
                            if (gc1[0].Value == "")
                            {
                                delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m22 = delimeters.Match(getTxt);
                                gc1 = m22.Groups;
                                if (gc1[0].Value == "")
                                {
                                    delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                    m22 = delimeters.Match(getTxt);
                                    gc1 = m22.Groups;
                                    if (gc1[0].Value == "")
                                    {

                                        delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                        m22 = delimeters.Match(getTxt);
                                        gc1 = m22.Groups;
                                        if (gc1[0].Value == "")
                                        {

                                            delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                            m22 = delimeters.Match(getTxt);
                                            gc1 = m22.Groups;
                                            if (gc1[0].Value == "")
                                            {

                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                m22 = delimeters.Match(getTxt);
                                                gc1 = m22.Groups;
                                                if (gc1[0].Value == "")
                                                {

                                                    delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    m22 = delimeters.Match(getTxt);
                                                    gc1 = m22.Groups;
                                                    if (gc1[0].Value == "")
                                                    {
                                                        delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        m22 = delimeters.Match(getTxt);
                                                        gc1 = m22.Groups;
                                                        if (gc1[0].Value == "")
                                                        {
                                                            delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            m22 = delimeters.Match(getTxt);
                                                            gc1 = m22.Groups;
                                                            if (gc1[0].Value == "")
                                                            {
                                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                m22 = delimeters.Match(getTxt);
                                                                gc1 = m22.Groups;
                                                                if (gc1[0].Value == "")
                                                                {
                                                                    delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                    m22 = delimeters.Match(getTxt);
                                                                    gc1 = m22.Groups;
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

                            // The text after 至今 in that match becomes PF4.
                            if (gc1[0].Value != "")
                            {
                                String aav234 = gc1[0].Value;
                                Int32 aaz134 = aav234.IndexOf("至今");
                                if (aaz134 > 0)
                                {
                                    PF4 = aav234.Substring(aaz134, aav234.Length - aaz134).Replace("至今", "");
                                }
                            }
                            else
                            {
                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                m22 = delimeters.Match(getTxt);
                                gc1 = m22.Groups;
                                if (gc1[0].Value == "")
                                {
                                    delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                    m22 = delimeters.Match(getTxt);
                                    gc1 = m22.Groups;
                                    if (gc1[0].Value == "")
                                    {
                                        delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                        m22 = delimeters.Match(getTxt);
                                        gc1 = m22.Groups;
                                        if (gc1[0].Value == "")
                                        {

                                            delimeters = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                            m22 = delimeters.Match(getTxt);
                                            gc1 = m22.Groups;
                                            if (gc1[0].Value == "")
                                            {

                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                m22 = delimeters.Match(getTxt);
                                                gc1 = m22.Groups;
                                                if (gc1[0].Value == "")
                                                {
                                                    delimeters = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    m22 = delimeters.Match(getTxt);
                                                    gc1 = m22.Groups;
                                                    if (gc1[0].Value == "")
                                                    {

                                                        delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        m22 = delimeters.Match(getTxt);
                                                        gc1 = m22.Groups;
                                                        if (gc1[0].Value == "")
                                                        {
                                                            delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            m22 = delimeters.Match(getTxt);
                                                            gc1 = m22.Groups;
                                                            if (gc1[0].Value == "")
                                                            {
                                                                delimeters = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                m22 = delimeters.Match(getTxt);
                                                                gc1 = m22.Groups;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A final helper on the whole text is tried while PF4 is still blank.
                            if (PF4.Trim() == "")
                            {
                                PF4 = getInfos.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }

                }
                // A residence still blank takes the value after 所在地： up to the next label.
                if ((PjuzhuAdd.Trim() == "") && (indF108 > 0))
                {
                    Int32 asMy = 1000000;

                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF108 && fit.Index < asMy)
                        {
                            asMy = fit.Index;
                        }
                    }
                    if (getTxt.Length > (asMy - indF108 - varexaddress.Length))
                    {
                        PjuzhuAdd = getTxt.Substring(indF108 + varexaddress.Length, asMy - indF108 - varexaddress.Length).Replace("：", "").Replace(":", "");

                    }
                    // A value from 所在地： over 5 characters keeps its first 4.
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // The current salary is capped at 19 characters.
                if (var3332.Length > 20)
                {
                    var3332 = var3332.Substring(0, 19);
                }

                //15.目前年薪
                if (var3332 == "")
                {
                    // An empty salary is filled by GetNianXinW. The two-apostrophe start value is
                    // not empty and skips this call.
                    var3332 = getInfo.GetNianXinW(getTxt);
                }
                PnianxinJob = var3332;
                // Still blank: 目前薪金： is tried, else 目前薪资：, whose value keeps only 2 characters.
                if (PnianxinJob.Trim() == "" && indF104 > 0)
                {
                    Int32 varpi21 = 1000000;

                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF104 && fit.Index < varpi21)
                        {
                            varpi21 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi21 - indF104 - varpx.Length))
                    {
                        PnianxinJob = getTxt.Substring(indF104 + varpx.Length, varpi21 - indF104 - varpx.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && indF113 > 0)
                {
                    Int32 varpi21 = 1000000;

                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF113 && fit.Index < varpi21)
                        {
                            varpi21 = fit.Index;
                        }
                    }
                    if (getTxt.Length > (varpi21 - indF113 - varcurS.Length))
                    {
                        PnianxinJob = getTxt.Substring(indF113 + varcurS.Length, varpi21 - indF113 - varcurS.Length).Replace("：", "").Replace(":", "");
                        // The 目前薪资： value is cut to its first 2 characters when longer.
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }

                // PbizhongJob receives var3342: two apostrophes when 目前年薪 was found, empty
                // otherwise.
                PbizhongJob = var3342;
                Pemail = var22;

                Phomephone51job = vartt1;
                Pworkphone51job = varre1;
                // The phone is capped at 19 characters and its apostrophes are doubled.
                if (telPhone.Length > 20)
                {
                    telPhone = telPhone.Substring(0, 19);
                }
                // PPhone gets the escaped copy, while telPhone itself keeps single apostrophes.
                Pphone51job = telPhone.Replace("'", "''");
                PnianxianJob = varsi;
                PhukouAdd = varBB1;
                PnamePYDM = var22AB;
                Pxueli = vardiq;
                PjobXingzhi = varWorkYear;
                if (varqiwang1.Length > 100)
                {
                    varqiwang1 = varqiwang1.Substring(0, 99);
                }
                PqiwangWorkAddress = varqiwang1;

                // An empty expected location falls back to 期望地点：.
                if (PqiwangWorkAddress.Trim() == "" && indF106 > 0)
                {
                    Int32 varweq3 = 1000000;
                    foreach (FlagItem fit in alist)
                    {
                        if (fit.Index > indF106 && fit.Index < varweq3)
                        {
                            varweq3 = fit.Index;
                        }
                    }
                    if ((varweq3 - indF106 - vardidy.Length) < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(indF106 + vardidy.Length, varweq3 - indF106 - vardidy.Length).Replace("：", "").Replace(":", "");

                    }
                }
                PqiwangWorkJob = varjobIndes;
                PqiwangZhineng = varqiwangXZ1;
                // The expected salary is capped at 19 characters.
                if (varqiwangGZ1.Length > 20)
                {
                    varqiwangGZ1 = varqiwangGZ1.Substring(0, 19);
                }
                PqiwangGZ = varqiwangGZ1;
                PA0105 = varhn;
                // fromFlag 4 reads the range after 工作经历 and splits it at the first "-". For
                // "工作经历YYYY.MM-YYYY.MM", as12 is "YYYY.MM-YYYY.MM", giving begin YYYY.MM and end
                // YYYY.MM. The character class stops the match at the first character other than a
                // digit, dot, slash, dash, 至 or 今.
                if (fromFlag == 4)
                {
                    delimeters = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    // A failed match has Index 0 and an empty Value. Only the Value is tested, so
                    // indRe is not used to decide anything.
                    Int32 indRe = gc1[0].Index;
                    String as12 = gc1[0].Value;
                    if (as12.Trim() != "")
                    {
                        as12 = as12.Replace("工作经历", "").Replace("：", "");
                        Int32 ass4 = as12.IndexOf("-");
                        if (ass4 > 0)
                        {
                            WorkBegin1 = as12.Substring(0, ass4);
                            WorkEnd1 = as12.Substring(ass4 + 1, as12.Length - ass4 - 1);
                        }
                    }
                    else
                    {
                        // Without a year right after the heading the range may start with a
                        // month, as in "工作经历08/2003-09/2005". The split needs a '-' after its
                        // first character.
                        delimeters = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        m22 = delimeters.Match(getTxt);
                        gc1 = m22.Groups;
                        indRe = gc1[0].Index;
                        as12 = gc1[0].Value;
                        if (as12.Trim() != "")
                        {
                            as12 = as12.Replace("工作经历", "").Replace("：", "");
                            Int32 ass4 = as12.IndexOf("-");
                            if (ass4 > 0)
                            {
                                WorkBegin1 = as12.Substring(0, ass4);
                                WorkEnd1 = as12.Substring(ass4 + 1, as12.Length - ass4 - 1);
                            }
                        }
                    }

                }
                else if (fromFlag == 2)
                {
                    // fromFlag 2 reads "工作经验…：" and splits at "--", skipping those two characters
                    // for the end date. It then records where the project and education headings
                    // with dates start.
                    Int32 asAsd = 0;
                    Int32 varzser = 0;
                    Int32 varassd = 0;

                    delimeters = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    asAsd = gc1[0].Index;
                    String as12 = gc1[0].Value;
                    if (as12.Trim() != "")
                    {
                        as12 = as12.Replace("工作经验", "");
                        Int32 ass4 = as12.IndexOf("--");
                        if (ass4 > 0)
                        {
                            WorkBegin1 = as12.Substring(0, ass4);
                            WorkEnd1 = as12.Substring(ass4 + 2, as12.Length - ass4 - 2);
                        }
                    }

                    // The Index of a failed match is 0, so the "> asAsd" comparisons below treat a
                    // missing heading as not lying after the range.
                    delimeters = new Regex("项目经验[0-9\\/\\-至今]{2,30}：");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varzser = gc1[0].Index;

                    // The education heading must be followed by five digits or slashes.
                    delimeters = new Regex("教育经历[0-9\\/]{5}");
                    m22 = delimeters.Match(getTxt);
                    gc1 = m22.Groups;
                    varassd = gc1[0].Index;

                    // varxueli is set to the span from the range to the project heading when that
                    // lies after the range, else to the education heading.
                    if (asAsd > 0)
                    {
                        varxueli = "";
                        if (varzser > asAsd)
                        {
                            varxueli = getTxt.Substring(asAsd, varzser - asAsd);
                        }
                        else if (varassd > asAsd)
                        {
                            varxueli = getTxt.Substring(asAsd, varassd - asAsd);
                        }

                    }
                }

                #endregion
                // Reached only when every step above finished or had its exception swallowed by an
                // inner catch.
                boolResult = true;
            }
            catch (Exception)
            {
                // Any exception that reached this catch makes the method return false. The members
                // already filled keep their values.
                boolResult = false;
            }
            return boolResult;

        }
    }
}
