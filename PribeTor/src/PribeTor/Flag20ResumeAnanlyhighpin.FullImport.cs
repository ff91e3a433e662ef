/*
 * Parses the text of one candidate's resume into profile fields and stores it as a new
 * ZPResumeInfo row, unless an existing row matches first. Flag20Info finds dozens of field labels
 * with GetBaseInfo.GetMatchIndex and records each as a FlagItem in altemp. A field's value is the
 * text between its label and the nearest label after it. Work history is cut into TWork entries,
 * then gender, name, birth, phone, email and other fields go through chains of fallbacks. With
 * blSameCV set, one duplicate query runs before the insert; parameterized updates, a raw-content
 * copy and FlagFoxmailResumeAnanly's work and education rows follow it.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using LsDataAccess;
using PribeTor;
namespace PribeTor
{
    public partial class Flag20ResumeAnanlyhighpin
    {
        /// <summary>
        /// 针对一个求职者的简历进行解析
        /// </summary>
        /// <param name="getTxt">简历信息Html源码</param>
        /// <param name="getUser">操作人</param>
        /// <param name="getSubject">标题</param>
        /// <param name="getDate">下载时间 yyyy-MM-dd HH:mm:ss 格式</param>
        /// <param name="strSource">来源处输入 HtmlSource["Source"].ToString()</param>
        /// <param name="blSameCV">两份重复的简历再次下载是否需要判断并添加。 true：不再重新添加并提示两份简历相同</param>
        /// <returns></returns>
        public bool Flag20Info(string getTxt,string getUser,string getSubject,string getDate, string strSource, bool blSameCV)
        {
            // Every parsing step below sits inside this try, so any exception that no inner catch
            // handles ends at the empty catch near the end and the method returns false. Only two
            // outcomes return true: a duplicate found by the blSameCV check, or a successful
            // insert into ZPResumeInfo.
            try
            {

                #region 2－初始化
                // hp provides the helpers used throughout: GetMatchIndex for finding labels and
                // patterns, plus the extractors for email, birth, salary, degree, residence and
                // company. A GetMatchIndex result below zero is treated as "not found" in every
                // check here.
                GetBaseInfo hp = new GetBaseInfo();
                ClearHtml HClear = new ClearHtml();
                // strXmGw collects the job title. The work-history loop sets it first, from the
                // title of each kept entry, so the last entry with a title wins. The label-based
                // fallbacks near the insert only run when it is still blank. It is written to
                // A0206.
                string strValues = "", strSQL = "", strXmGw = "";
                // These section headings are not used while parsing. They are located only after
                // the insert, and their positions are added to altemp as extra stop labels for
                // cutting out the work-history text stored in F1. Until that point they do not
                // affect any field value.
                string strjbxx="基本信息";
                string strzwpj="自我评价";
                string strXmjy="项目经验";
                string strjyjl="教育经历";
                string strSkill="证书";
                string strLanguage="语言能力";
                string strItSkill="IT技能";
                string strPxjl="培训经历";
                
                int lngPos = hp.GetMatchIndex(strjbxx, getTxt);
                if (lngPos < 0)
                {
                    lngPos=hp.GetMatchIndex("个人信息", getTxt);
                }
                // altemp is the shared stop list: one FlagItem(position, label) per located label,
                // including labels that were not found (position -1). Every "nearest following
                // label" scan below walks this list and keeps the smallest Index greater than the
                // start label's position. A -1 entry can never qualify, because every start
                // position is at least 0.
                ArrayList altemp = new ArrayList();
                // Label texts for the profile fields (name, gender, residence, work years,
                // registered residence, current salary, and so on). Only their text and Length
                // matter. Length is added to a label's position to find where the value starts, so
                // renaming a label changes both what is matched and where the value begins.
                string str0 = "姓名";
                string str1 = "性别";
                string str2 = "居住地";
                string str2a = "工作年限";
                string str2b = "户口";
                string str2c = "目前年薪";
                string str3 = "地址";
                string str4 = "邮编";
                string str5 = "家庭电话";
                string str6 = "移动电话";
                string str7 = "个人主页";
                string str8 = "公司电话";
                string str9 = "传呼机";
                string str10 = "证件类型";
                string str11 = "证件号";
                string str12 = "毕业学校";
                string str13 = "学历";
                string str14 = "联系电话";
                string str15 = "年龄";
                string str16 = "工作类型";
                string str17 = "教育程度";
                string str18 = "期望职位";
                string str19 = "期望薪资";
                string str20 = "期望工作地点";
                string str21 = "期望行业";
                string str22 = "职业专长";
                string str23 = "电子邮箱";
                string str24 = "电话";
                string str25 = "求职意向";
                string str26 = "到岗所需时间";
                string str27 = "出生日期";
                string str28 = "现住址";
                string str29 = "专业";
                string str30 = "出生年月";
                string str31 = "出身年月";
                string str32 = "工作经验";
                string str34 = "学历以及专业";
                string str35 = "E-mail";
                string str36 = "原籍";
                string str37 = "政治面貌";
                string str38 = "民族";
                string str39 = "毕业院校";
                string str40 = "自我评价";
                string str41 = "教育背景";
                string str42 = "教育经历";
                string str43 = "项目经验";
                string str44 = "语言能力";
                string str45 = "现居住地";
                string str46 = "手机";
                string str47 = "Email";
                string str48 = "IT技能";
                string str49 = "电子邮件";
                string str50 = "特长技能";
                string str51 = "籍贯";
                string str52 = "希望行业";
                string str53 = "目标地点";
                string str54 = "期望工资";
                string str55 = "目标职能";
                string str56 = "期望薪金";
                string str57 = "英语水平";
                string str58 = "技术特长";
                string str59 = "工作经历";
                string str60 = "国籍";
                string str61 = "户口所在地";
                string str62 = "婚姻状况";
                string str63 = "教育培训";
                string str64 = "婚否";
                string str65 = "身高";
                string str66 = "户籍";
                string str67 = "希望职能";
                string str68 = "联系方式";
                string str69 = "所在地区";
                string str70 = "健康状况";
                string str74 = "生日：";
                string str75 = "公司：";
                string str76 = "职位：";
                string str77 = "学校：";
                string str78 = "学校行业：";
                string str79 = "期望月薪：";
                string str80 = "期望薪水";
                string str81 = "]公司：";
                string str82 = "目前薪资";
                string str83 = "职务：";
                string str84 = "职称：";
                string str85 = "身份证";
                string str86 = "汇报对象：";
                string str87 = "行业：";
                string str88 = "岗位名称";
                string str89 = "公司名称：";
                string str90 = "所任职位：";
                string str91 = "目前年薪：";
                string str92 = "目前所在地";
                string str94 = "证明人职务";
                string str95 = "现工作单位：";
                string str96 = "现任职务：";
                string str97 = "CurrentWorkingPlace:";
                string str98 = "DateofBirth：";

                //得到工作经验的位置
                //2008年10月-2009年1月
                int lngPosZY = hp.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                // Each label is located once in the full text and added to altemp whether or not
                // it was found. The order of these additions does not matter, because every stop
                // scan compares indexes rather than list order. lngPosZY, computed just above, is
                // the first date-range match (year, optional month, a dash or similar separator,
                // year), used to anchor the work-history heading.
                int lngPos0 = hp.GetMatchIndex(str0, getTxt);
                altemp.Add(new FlagItem(lngPos0, str0));
                int lngPos1 = hp.GetMatchIndex(str1, getTxt);
                altemp.Add(new FlagItem(lngPos1, str1));
                int lngPos2 = hp.GetMatchIndex(str2, getTxt);
                altemp.Add(new FlagItem(lngPos2, str2));
                int lngPos2a = hp.GetMatchIndex(str2a, getTxt);
                altemp.Add(new FlagItem(lngPos2a, str2a));
                int lngPos2b = hp.GetMatchIndex(str2b, getTxt);
                altemp.Add(new FlagItem(lngPos2b, str2b));
                int lngPos2c = hp.GetMatchIndex(str2c, getTxt);
                altemp.Add(new FlagItem(lngPos2c, str2c));
                int lngPos3 = hp.GetMatchIndex(str3, getTxt);
                altemp.Add(new FlagItem(lngPos3, str3));
                int lngPos4 = hp.GetMatchIndex(str4, getTxt);
                altemp.Add(new FlagItem(lngPos4, str4));
                int lngPos6 = hp.GetMatchIndex(str6, getTxt);
                altemp.Add(new FlagItem(lngPos6, str6));
                int lngPos5= hp.GetMatchIndex(str5, getTxt);
                altemp.Add(new FlagItem(lngPos5, str5));
                int lngPos7= hp.GetMatchIndex(str7, getTxt);
                altemp.Add(new FlagItem(lngPos7, str7));
                int lngPos8= hp.GetMatchIndex(str8, getTxt);
                altemp.Add(new FlagItem(lngPos8, str8));
                int lngPos9= hp.GetMatchIndex(str9, getTxt);
                altemp.Add(new FlagItem(lngPos9, str9));
                int lngPos10= hp.GetMatchIndex(str10, getTxt);
                altemp.Add(new FlagItem(lngPos10, str10));
                int lngPos11= hp.GetMatchIndex(str11, getTxt);
                altemp.Add(new FlagItem(lngPos11, str11));
                int lngPos12= hp.GetMatchIndex(str12, getTxt);
                altemp.Add(new FlagItem(lngPos12, str12));
                int lngPos13= hp.GetMatchIndex(str13, getTxt);
                altemp.Add(new FlagItem(lngPos13, str13));
                int lngPos14= hp.GetMatchIndex(str14, getTxt);
                altemp.Add(new FlagItem(lngPos14, str14));
                int lngPos15= hp.GetMatchIndex(str15, getTxt);
                altemp.Add(new FlagItem(lngPos15, str15));
                int lngPos16= hp.GetMatchIndex(str16, getTxt);
                altemp.Add(new FlagItem(lngPos16, str16));
                int lngPos17= hp.GetMatchIndex(str17, getTxt);
                altemp.Add(new FlagItem(lngPos17, str17));
                int lngPos18= hp.GetMatchIndex(str18, getTxt);
                altemp.Add(new FlagItem(lngPos18, str18));
                int lngPos19= hp.GetMatchIndex(str19, getTxt);
                altemp.Add(new FlagItem(lngPos19, str19));
                int lngPos20= hp.GetMatchIndex(str20, getTxt);
                altemp.Add(new FlagItem(lngPos20, str20));
                int lngPos21= hp.GetMatchIndex(str21, getTxt);
                altemp.Add(new FlagItem(lngPos21, str21));
                int lngPos22= hp.GetMatchIndex(str22, getTxt);
                altemp.Add(new FlagItem(lngPos22, str22));
                int lngPos23= hp.GetMatchIndex(str23, getTxt);
                altemp.Add(new FlagItem(lngPos23, str23));
                int lngPos24= hp.GetMatchIndex(str24, getTxt);
                altemp.Add(new FlagItem(lngPos24, str24));
                int lngPos25= hp.GetMatchIndex(str25, getTxt);
                altemp.Add(new FlagItem(lngPos25, str25));
                int lngPos26= hp.GetMatchIndex(str26, getTxt);
                altemp.Add(new FlagItem(lngPos26, str26));
                int lngPos27= hp.GetMatchIndex(str27, getTxt);
                altemp.Add(new FlagItem(lngPos27, str27));
                int lngPos28= hp.GetMatchIndex(str28, getTxt);
                altemp.Add(new FlagItem(lngPos28, str28));
                int lngPos29= hp.GetMatchIndex(str29, getTxt);
                altemp.Add(new FlagItem(lngPos29, str29));
                int lngPos30= hp.GetMatchIndex(str30, getTxt);
                altemp.Add(new FlagItem(lngPos30, str30));
                int lngPos31= hp.GetMatchIndex(str31, getTxt);
                altemp.Add(new FlagItem(lngPos31, str31));
                int lngPos34= hp.GetMatchIndex(str34, getTxt);
                altemp.Add(new FlagItem(lngPos34, str34));
                int lngPos35= hp.GetMatchIndex(str35, getTxt);
                altemp.Add(new FlagItem(lngPos35, str35));
                int lngPos36= hp.GetMatchIndex(str36, getTxt);
                altemp.Add(new FlagItem(lngPos36, str36));
                int lngPos37= hp.GetMatchIndex(str37, getTxt);
                altemp.Add(new FlagItem(lngPos37, str37));
                int lngPos38= hp.GetMatchIndex(str38, getTxt);
                altemp.Add(new FlagItem(lngPos38, str38));
                int lngPos39= hp.GetMatchIndex(str39, getTxt);
                altemp.Add(new FlagItem(lngPos39, str39));
                int lngPos40= hp.GetMatchIndex(str40, getTxt);
                altemp.Add(new FlagItem(lngPos40, str40));
                int lngPos41= hp.GetMatchIndex(str41, getTxt);
                altemp.Add(new FlagItem(lngPos41, str41));
                int lngPos42= hp.GetMatchIndex(str42, getTxt);
                altemp.Add(new FlagItem(lngPos42, str42));
                int lngPos43= hp.GetMatchIndex(str43, getTxt);
                altemp.Add(new FlagItem(lngPos43, str43));
                int lngPos44= hp.GetMatchIndex(str44, getTxt);
                altemp.Add(new FlagItem(lngPos44, str44));
                int lngPos45= hp.GetMatchIndex(str45, getTxt);
                altemp.Add(new FlagItem(lngPos45, str45));
                int lngPos46= hp.GetMatchIndex(str46, getTxt);
                altemp.Add(new FlagItem(lngPos46, str46));
                // Unlike the other labels, these two are found with a plain IndexOf on a
                // lowercased copy, so "Email", "EMAIL" or "IT技能" written in any letter case all
                // match. The stored label text is still str47 / str48, and its Length is what
                // later substring offsets would use.
                int lngPos47 = getTxt.ToLower().IndexOf("email");
                altemp.Add(new FlagItem(lngPos47, str47));
                int lngPos48 = getTxt.ToLower().IndexOf("it技能");
                altemp.Add(new FlagItem(lngPos48, str48));
                int lngPos49 = hp.GetMatchIndex(str49, getTxt);
                altemp.Add(new FlagItem(lngPos49, str49));
                int lngPos50 = hp.GetMatchIndex(str50, getTxt);
                altemp.Add(new FlagItem(lngPos50, str50));
                int lngPos51 = hp.GetMatchIndex(str51, getTxt);
                altemp.Add(new FlagItem(lngPos51, str51));
                int lngPos52 = hp.GetMatchIndex(str52, getTxt);
                altemp.Add(new FlagItem(lngPos52, str52));
                int lngPos53 = hp.GetMatchIndex(str53, getTxt);
                altemp.Add(new FlagItem(lngPos53, str53));
                int lngPos54 = hp.GetMatchIndex(str54, getTxt);
                altemp.Add(new FlagItem(lngPos54, str54));
                int lngPos55 = hp.GetMatchIndex(str55, getTxt);
                altemp.Add(new FlagItem(lngPos55, str55));
                int lngPos56=hp.GetMatchIndex(str56,getTxt);
                altemp.Add(new FlagItem(lngPos56, str56));
                int lngPos57=hp.GetMatchIndex(str57,getTxt);
                altemp.Add(new FlagItem(lngPos57, str57)); 
                int lngPos58=hp.GetMatchIndex(str58,getTxt);
                altemp.Add(new FlagItem(lngPos58, str58));
                // lngPos59 is the work-history heading and lngPos59a the heading found before the
                // first date range. Both start at -1. When a date range exists past position 0,
                // the search looks only in the text before it. It takes the last 工作经历 there, else
                // the last 工作经验, else the first alternative heading in the array that appears, so
                // the heading closest to the dates wins.
                int lngPos59 = -1;
                int lngPos59a=-1;
                if (lngPosZY > 0)
                {
                    lngPos59 = getTxt.Substring(0, lngPosZY).LastIndexOf(str59);
                    if (lngPos59 == -1)
                    {
                        lngPos59 = getTxt.Substring(0, lngPosZY).LastIndexOf(str32);
                        if (lngPos59 == -1)
                        {
                            //工作背景,工作履历
                            string[] strs = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            // The alternatives are tried in array order, not by where they sit in
                            // the text. The first one with a last-occurrence index above 0 is
                            // taken. A heading at position 0 is ignored, so that case falls
                            // through to the whole-text search below.
                            for (int na0 = 0; na0 < 6; na0++)
                            {
                                int lngTemp1 = getTxt.Substring(0, lngPosZY).LastIndexOf(strs[na0]);
                                if (lngTemp1 > 0)
                                {
                                    lngPos59 = lngTemp1;
                                    break;
                                }
                            }
                        }
                    }
                    lngPos59a = lngPos59;
                }
                // No heading was found before the first date, or no date range exists. In that
                // case the last 工作经历 anywhere in the text is used, which can lie after the dates.
                if (lngPos59 == -1)
                {
                    lngPos59 = getTxt.LastIndexOf(str59);
                    
                }
                altemp.Add(new FlagItem(lngPos59, str59));
                // lngPos59a stays -1 only when no date anchor produced a heading. In that case
                // 工作经验 is searched after the 求职意向 (job intention) label when that label exists,
                // else its last occurrence is used. The result is also registered in altemp as a
                // stop.
                if (lngPos59a == -1)
                {
                    if (lngPos25 > 0)
                    {
                        lngPos59a = getTxt.IndexOf(str32, lngPos25);
                        altemp.Add(new FlagItem(lngPos59a, str32));
                    }
                    else
                    {
                        lngPos59a = getTxt.LastIndexOf(str32);
                        altemp.Add(new FlagItem(lngPos59a, str32));
                    }
                }
                int lngPos60= hp.GetMatchIndex(str60,getTxt);
                altemp.Add(new FlagItem(lngPos60, str60));
                int lngPos61= hp.GetMatchIndex(str61,getTxt);
                altemp.Add(new FlagItem(lngPos61, str61));
                int lngPos62= hp.GetMatchIndex(str62,getTxt);
                altemp.Add(new FlagItem(lngPos62, str62));
                int lngPos63= hp.GetMatchIndex(str63,getTxt);
                altemp.Add(new FlagItem(lngPos63, str63));
                int lngPos64= hp.GetMatchIndex(str64,getTxt);
                altemp.Add(new FlagItem(lngPos64, str64));
                int lngPos65= hp.GetMatchIndex(str65,getTxt);
                altemp.Add(new FlagItem(lngPos65, str65));
                int lngPos66= hp.GetMatchIndex(str66,getTxt);
                altemp.Add(new FlagItem(lngPos66, str66));
                int lngPos67= hp.GetMatchIndex(str67,getTxt);
                altemp.Add(new FlagItem(lngPos67, str67));
                int lngPos68= hp.GetMatchIndex(str68,getTxt);
                altemp.Add(new FlagItem(lngPos68, str68));
                int lngPos69= hp.GetMatchIndex(str69,getTxt);
                altemp.Add(new FlagItem(lngPos69, str69));
                int lngPos70= hp.GetMatchIndex(str70,getTxt);
                altemp.Add(new FlagItem(lngPos70,str70));
                int lngPos74= hp.GetMatchIndex(str74,getTxt);
                altemp.Add(new FlagItem(lngPos74, str74));
                int lngPos75= hp.GetMatchIndex(str75,getTxt);
                altemp.Add(new FlagItem(lngPos75, str75));
                // 职位： (position) is searched only in the text after 公司：, and the relative index is
                // turned into an absolute one by adding lngPos75. Example: 公司： at 200 and 职位：
                // found 15 characters into that substring gives 215. If 公司： is missing, lngPos76
                // stays 0, so neither branch adds a 职位： entry. The whole-text search runs only
                // when the search after the company fails.
                int lngPos76=0;
                //由于上面搜索并没有得到
                if (lngPos75 > 0 && lngPos75 < getTxt.Length)
                {
                    lngPos76 = hp.GetMatchIndex(str76,getTxt.Substring(lngPos75,getTxt.Length-lngPos75));
                    if (lngPos76 > 0)
                    {
                        lngPos76=lngPos76+lngPos75;
                    }
                    altemp.Add(new FlagItem(lngPos76, str76));
                }
                if (lngPos76 < 0)
                {
                    lngPos76 = hp.GetMatchIndex(str76, getTxt);
                    altemp.Add(new FlagItem(lngPos76, str76));
                }
                int lngPos77= hp.GetMatchIndex(str77,getTxt);
                altemp.Add(new FlagItem(lngPos77,str77));
                int lngPos78= hp.GetMatchIndex(str78,getTxt);
                altemp.Add(new FlagItem(lngPos78,str78));
                int lngPos79= hp.GetMatchIndex(str79,getTxt);
                altemp.Add(new FlagItem(lngPos79,str79));
                int lngPos80= hp.GetMatchIndex(str80,getTxt);
                altemp.Add(new FlagItem(lngPos80,str80));
                int lngPos81=hp.GetMatchIndex(str81,getTxt);
                altemp.Add(new FlagItem(lngPos81,str81));
                int lngPos82=hp.GetMatchIndex(str82,getTxt);
                altemp.Add(new FlagItem(lngPos82,str82));
                int lngPos83= hp.GetMatchIndex(str83,getTxt);
                altemp.Add(new FlagItem(lngPos83,str83));
                int lngPos84= hp.GetMatchIndex(str84,getTxt);
                altemp.Add(new FlagItem(lngPos84,str84));
                int lngPos85= hp.GetMatchIndex(str85,getTxt);
                altemp.Add(new FlagItem(lngPos85,str85));
                int lngPos86= hp.GetMatchIndex(str86,getTxt);
                altemp.Add(new FlagItem(lngPos86,str86));
                int lngPos87= hp.GetMatchIndex(str87,getTxt);
                altemp.Add(new FlagItem(lngPos87, str87));
                int lngPos88= hp.GetMatchIndex(str88,getTxt);
                altemp.Add(new FlagItem(lngPos88,str88));
                int lngPos89= hp.GetMatchIndex(str89,getTxt);
                altemp.Add(new FlagItem(lngPos89,str89));
                int lngPos90= hp.GetMatchIndex(str90,getTxt);
                altemp.Add(new FlagItem(lngPos90,str90));
                int lngPos91= hp.GetMatchIndex(str91,getTxt);
                altemp.Add(new FlagItem(lngPos91,str91));
                int lngPos92= hp.GetMatchIndex(str92,getTxt);
                altemp.Add(new FlagItem(lngPos92,str92));
                int lngPos94= hp.GetMatchIndex(str94,getTxt);
                altemp.Add(new FlagItem(lngPos94,str94));
                int lngPos95= hp.GetMatchIndex(str95,getTxt);
                altemp.Add(new FlagItem(lngPos95, str95));
                int lngPos96= hp.GetMatchIndex(str96,getTxt);
                altemp.Add(new FlagItem(lngPos96,str96));
                int lngPos97= hp.GetMatchIndex(str97,getTxt);
                altemp.Add(new FlagItem(lngPos97,str97));
                int lngPos98 = hp.GetMatchIndex(str98, getTxt);
                altemp.Add(new FlagItem(lngPos98, str98));
                // The first positions of the characters 男 (male) and 女 (female) in the whole text.
                // The gender section compares them directly, so whichever appears first decides
                // when both are present, even if it sits outside the gender field.
                string Man="男";
                string Female="女";

                int lngPosMan= hp.GetMatchIndex(Man, getTxt);
                int lngPosFemale= hp.GetMatchIndex(Female, getTxt);

                // r, m and gc are reused by every pattern match below. A failed Regex.Match yields
                // an empty Groups[0].Value, which is why each step tests gc[0].Value against ""
                // instead of checking m.Success.
                Regex r = null;
                Match m = null;
                GroupCollection gc = null;

                string getTxtWork = "";
                string getTxtWorkbak = "";

                // altwork gathers one TWork per parsed work entry. Entries with the same begin and
                // end dates are merged into one. Inside this method, the loop's lasting effects
                // are strXmGw and getTxtWorkbak; altwork itself is not written to the database.
                ArrayList altwork = new ArrayList();

                // Section boundaries in getTxt: intIndex1 is the start of work experience,
                // intIndex2 of projects, intIndex3 of education, and intIndex4 of language skills.
                // They are also reused later to slice the education and project text.
                int intIndex1=0, intIndex2=0,intIndex3=0,intIndex4=0;


                #endregion
                
                #region 3－2－5－解析工作经历
                
                try
                {


                    // The work and project headings are matched together with the four digits that
                    // follow them, so a bare heading word elsewhere in the text is not picked up.
                    // When cutting the section, +4 skips exactly the four heading characters, and
                    // the digits stay at the start of the section text.
                    intIndex1 = hp.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (intIndex1 < 0)
                    {
                        intIndex1 = hp.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        // The inner fallback tests "< 1", so a 工作经历 match at position 0 is also
                        // replaced by the bilingual heading search, unlike the other fallbacks,
                        // which test "< 0".
                        if (intIndex1 < 1)
                        {
                            intIndex1 = hp.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    intIndex2 = hp.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (intIndex2 < 0)
                    {
                        intIndex2 = hp.GetMatchIndex("项目经验ProjectExperience", getTxt);
                    }
                    intIndex3 = hp.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (intIndex3 < 0)
                    {
                        intIndex3 = hp.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (intIndex3 < 0)
                        {
                            intIndex3 = hp.GetMatchIndex("教育经历", getTxt);
                        }
                    }
                    intIndex4 = hp.GetMatchIndex("其他能力语言能力：", getTxt);
                    if (intIndex4 < 0)
                    {
                        intIndex4 = hp.GetMatchIndex("语言能力", getTxt);
                    }
                    // The work text runs from just after the heading to the project heading, or to
                    // the education heading when no project heading exists. Example: intIndex1 =
                    // 100 and intIndex2 = 900 gives Substring(104, 796). If the end heading comes
                    // before the start, Substring throws, the surrounding catch takes over and
                    // getTxtWork stays empty.
                    if (intIndex1 > 0 && intIndex2 > 0)
                    {
                        getTxtWork = getTxt.Substring(intIndex1 + 4, intIndex2 - intIndex1 - 4);
                    }
                    else if (intIndex1 > 0 && intIndex3 > 0)
                    {
                        getTxtWork = getTxt.Substring(intIndex1 + 4, intIndex3 - intIndex1 - 4);
                    }
                    // A copy of the whole work section is kept, because getTxtWork is consumed
                    // entry by entry below. The copy is used after the insert as a last source for
                    // the current company (GetF4ForChinaHR).
                    getTxtWorkbak = getTxtWork;
                    // Each pass cuts one entry off the front of getTxtWork. The loop ends when the
                    // text is used up, through the explicit break once the last entry has been
                    // taken, or through the break in the catch if any step throws.
                    while ((intIndex1 > 0) && (intIndex3 > 0 || intIndex2 > 0) && (getTxtWork.Length > 0))
                    {
                        try
                        {
                            string strTimenow = "";
                            ArrayList alwork = new ArrayList();
                            TWork twork = new TWork();
                            // The next entry's start date is searched from index 1, so the current
                            // entry's own leading date does not match at 0. The result is relative
                            // to that shifted substring, hence p1 + 1 below. Example: the next
                            // date at character 80 of the substring means character 81 of
                            // getTxtWork, and the entry is getTxtWork[0..81).
                            int p1 = hp.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-\\-", getTxtWork.Substring(1, getTxtWork.Length - 1));
                            if (p1 < 0)
                            {
                                p1 = hp.GetMatchIndex("[0-9]{4}\\.[0-9]{1,2}\\-", getTxtWork.Substring(1, getTxtWork.Length - 1));
                            }
                            string getTxtWorkTemp = "";
                            if (p1 > 0)
                            {
                                getTxtWorkTemp = getTxtWork.Substring(0, p1 + 1);
                                getTxtWork = getTxtWork.Substring(p1 + 1, getTxtWork.Length - p1 - 1);
 
                            }
                            else
                            {
                                // No further start date exists, so the rest of the text is the
                                // final entry and getTxtWork is emptied. That empty string
                                // triggers the break at the end of this pass.
                                getTxtWorkTemp = getTxtWork;
                                getTxtWork = "";
                            }
                            // Open-ended ranges ("…--至今", meaning "to present") are tried first,
                            // in the 年月 form and then the dotted form. Otherwise the closed-range
                            // patterns below would match the open-ended text only partly, or not
                            // at all.
                            r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            m = r.Match(getTxtWorkTemp);
                            gc = m.Groups;
                            if (gc[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                                m = r.Match(getTxtWorkTemp);
                                gc = m.Groups;
                            }
                            string strreplace = "";
                            int pp1 = 0;
                            if (gc[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                m = r.Match(getTxtWorkTemp);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                    m = r.Match(getTxtWorkTemp);
                                    gc = m.Groups;
                                }
                                if (gc[0].Value != "")
                                {
                                    // The matched range is split at "--", or at the first "-" for
                                    // the dotted form. Example: "2010.1-2012.3" splits at index 6
                                    // into strBegin "2010.1" and strEnd "-2012.3". strEnd keeps
                                    // the leading dash, because only "--" is removed from it.
                                    int indexTemp = gc[0].Value.IndexOf("--");
                                    if (indexTemp < 0)
                                    {
                                        indexTemp = gc[0].Value.IndexOf("-");
                                    }
                                    twork.strBegin = gc[0].Value.Substring(0, indexTemp);
                                    twork.strEnd = gc[0].Value.Substring(indexTemp, gc[0].Value.Length - indexTemp).Replace("--", "");
                                    // Only the Length of strreplace is used. It is the literal
                                    // template cut to the matched length, so pp1 +
                                    // strreplace.Length is the index just past the date text, and
                                    // the company name starts there. The FlagItem also marks the
                                    // date position in alwork.
                                    strreplace = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
                                    pp1 = gc[0].Index;
                                    alwork.Add(new FlagItem(pp1, strreplace));//工作时间
                                }
                            }
                            else
                            {
                                int indexTemp = gc[0].Value.IndexOf("--");
                                if (indexTemp < 0)
                                {
                                    indexTemp = gc[0].Value.IndexOf("-");
                                }
                                twork.strBegin = gc[0].Value.Substring(0, indexTemp);
                                twork.strEnd = "至今";
                                strreplace = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
                                pp1 = gc[0].Index;
                                alwork.Add(new FlagItem(pp1, strreplace));//工作时间
                            }
                            // strTimenow keeps the raw matched date text. A short company text
                            // later has this date removed from it when no "|" separator is
                            // present.
                            try
                            {
                                if (!Convert.IsDBNull(gc[0].Value))
                                {
                                    if (gc[0].Value != null)
                                    {
                                        strTimenow = gc[0].Value;
                                    }
                                }
                            }
                            catch (Exception er) { }
                            try
                            {
                                // A range that repeats an earlier entry's dates is merged into
                                // that entry. This entry's formatted text is appended to the
                                // earlier detail, and the earlier entry is moved to the end of
                                // altwork (removed, then added again). The current twork is still
                                // processed below and may be added as well.
                                if (twork.strBegin.Trim() != "" && twork.strEnd.Trim() != "")
                                {
                                    for (int i = 0; i < altwork.Count; i++)
                                    {
                                        TWork twork1 = (TWork)altwork[i];
                                        if (twork1.strBegin == twork.strBegin && twork1.strEnd == twork.strEnd)
                                        {
                                            altwork.RemoveAt(i);
                                            // Line breaks are inserted around labels such as
                                            // company description, responsibilities and workplace,
                                            // and after full stops and semicolons, so the stored
                                            // detail reads one item per line.
                                            twork1.strDetail = twork1.strDetail + getTxtWorkTemp.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            // When the merged entry has no title, a title is taken
                                            // from the first "letters-or-CJK followed by YYYY.M"
                                            // run in its detail, and the date part and 未填写 (not
                                            // filled in) are then removed. Example:
                                            // "Manager2010.3" gives the title "Manager".
                                            if (twork1.strTitle.Trim() == "" && twork1.strDetail.Trim() != "")
                                            {
                                                r = new Regex("[a-zA-Z\u4e00-\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                m = r.Match(twork1.strDetail.Trim());
                                                gc = m.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    if(gc[0].Value.Trim()!="")
                                                    {
                                                        twork1.strTitle = gc[0].Value;
                                                    }
                                                    r = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    m = r.Match(twork1.strTitle.Trim());
                                                    gc = m.Groups;
                                                    twork1.strTitle = twork1.strTitle.Replace(gc[0].Value.Trim(), "").Replace("未填写", "");
                                                }

                                            }
                                            altwork.Add(twork1);
                                        }
                                    }
                                }
                            }
                            catch (Exception er) { }
                            // Positions of the sub-labels inside this entry. Together with the
                            // date marker, they act as stops for cutting the company line and the
                            // 公司性质 value. Labels that are not found are added with -1 and never
                            // act as stops.
                            string pppa0 = "公司介绍：";
                            int intao = getTxtWorkTemp.IndexOf(pppa0);
                            alwork.Add(new FlagItem(intao, pppa0));
                            string pppa1 = "所属行业：";
                            int intao1 = getTxtWorkTemp.IndexOf(pppa1);
                            alwork.Add(new FlagItem(intao1, pppa1));
                            string pppa2 = "公司性质：";
                            int intao2 = getTxtWorkTemp.IndexOf(pppa2);
                            alwork.Add(new FlagItem(intao2, pppa2));
                            string pppa3 = "公司规模：";
                            int intao3 = getTxtWorkTemp.IndexOf(pppa3);
                            alwork.Add(new FlagItem(intao3, pppa3));
                            string pppa4 = "职位类别：";
                            int intao4 = getTxtWorkTemp.IndexOf(pppa4);
                            alwork.Add(new FlagItem(intao4, pppa4));
                            string pppa5 = "汇报对象：";
                            int intao5 = getTxtWorkTemp.IndexOf(pppa5);
                            alwork.Add(new FlagItem(intao5, pppa5));
                            string pppa6 = "下属人数：";
                            int intao6 = getTxtWorkTemp.IndexOf(pppa6);
                            alwork.Add(new FlagItem(intao6, pppa6));
                            string pppa7 = "职位月薪（税前）：";
                            int intao7 = getTxtWorkTemp.IndexOf(pppa7);
                            alwork.Add(new FlagItem(intao7, pppa7));
                            string pppa8 = "工作地点：";
                            int intao8 = getTxtWorkTemp.IndexOf(pppa8);
                            alwork.Add(new FlagItem(intao8, pppa8));
                            string pppa9 = "职责描述：";
                            int intao9 = getTxtWorkTemp.IndexOf(pppa9);
                            alwork.Add(new FlagItem(intao9, pppa9));
                            string pppa10 = "工作业绩及成果：";
                            int intao10 = getTxtWorkTemp.IndexOf(pppa10);
                            alwork.Add(new FlagItem(intao10, pppa10));
                            string pppa11 = "月薪：";
                            int intao11 = getTxtWorkTemp.IndexOf(pppa11);
                            alwork.Add(new FlagItem(intao11, pppa11));
                            string pppa12 = "企业性质：";
                            int intao12 = getTxtWorkTemp.IndexOf(pppa12);
                            alwork.Add(new FlagItem(intao12, pppa12));
                            string pppa13 = "工作描述：";
                            int intao13 = getTxtWorkTemp.IndexOf(pppa13);
                            alwork.Add(new FlagItem(intao13, pppa13));
                            // The company line runs from the end of the date to the nearest
                            // sub-label after the date. Colons are removed. When no sub-label
                            // follows, pp1s stays at the 1000000 sentinel, the length check fails
                            // for any entry shorter than that, and company and title stay empty.
                            if (pp1 >= 0)
                            {
                                int pp1s = 1000000;
                                foreach (FlagItem dd in alwork)
                                {
                                    if (dd.Index > pp1)
                                    {
                                        if (dd.Index < pp1s)
                                        {
                                            pp1s = dd.Index;
                                            string strdd = dd.Value;
                                        }
                                    }
                                }
                                if (pp1s - pp1 - strreplace.Length < getTxtWorkTemp.Length)
                                {
                                    string CompanySub = getTxtWorkTemp.Substring(pp1 + strreplace.Length, pp1s - pp1 - strreplace.Length).Replace("：", "").Replace(":", "");
                                    // The text before the first "|" is the company. From the rest,
                                    // everything from the last "（" onward is dropped, and the text
                                    // after a further "|" becomes the title. Example: "Co
                                    // A|Sales（3年）" gives company "Co A" and title "Sales". With no
                                    // "|" at all, a company line shorter than 40 characters is
                                    // used whole, minus the date text.
                                    int pp5 = CompanySub.IndexOf("|");
                                    if (pp5 > 0)
                                    {
                                        twork.strCompany = CompanySub.Substring(0, pp5);
                                        CompanySub = CompanySub.Substring(pp5 + 1, CompanySub.Length - pp5 - 1);
                                        pp5 = CompanySub.LastIndexOf("（");
                                        if (pp5 > 0)
                                        {
                                            CompanySub = CompanySub.Substring(0, pp5);
                                            pp5 = CompanySub.IndexOf("|");
                                            if (pp5 > 0)
                                            {
                                                twork.strTitle = CompanySub.Substring(pp5 + 1, CompanySub.Length - pp5 - 1);
                                            }
                                            else
                                            {
                                                twork.strTitle = CompanySub;
                                            }
                                        }
                                        else
                                        {
                                            twork.strTitle = CompanySub;
                                        }
                                    }
                                    else if (CompanySub.Length < 40 && strTimenow.Trim() != "")
                                    {
                                        twork.strCompany = CompanySub.Replace(strTimenow, "");
                                    }
                                    // When the company line did not give a title, three patterns
                                    // are tried on the whole entry, in order. First, words
                                    // followed by "NNNN元/月" (a monthly salary), with the amount
                                    // removed. Second, "|title|月薪：". Third, "公司title|月薪：", with 公司
                                    // and 月薪： removed.
                                    if (twork.strCompany.Trim() != "" && twork.strTitle.Trim() == "")
                                    {
                                        r = new Regex("[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\\/月");
                                        m = r.Match(getTxtWorkTemp);
                                        gc = m.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            twork.strTitle = gc[0].Value;
                                            r = new Regex("[0-9]+元\\/月");
                                            m = r.Match(getTxtWorkTemp);
                                            gc = m.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                twork.strTitle = twork.strTitle.Replace(gc[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            //|文秘|月薪：
                                            r = new Regex("\\|[a-zA-Z\u4e00-\u9fa5]+\\|月薪：");
                                            m = r.Match(getTxtWorkTemp);
                                            gc = m.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                twork.strTitle = gc[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                //公司保险|月薪：
                                                r = new Regex("公司[a-zA-Z\u4e00-\u9fa5]+\\|月薪：");
                                                m = r.Match(getTxtWorkTemp);
                                                gc = m.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    twork.strTitle = gc[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The text after the 公司性质 (company nature) label, up to the next
                            // sub-label, with colons and pipes removed, is stored in strCity. The
                            // same sentinel rule applies: with no later sub-label, nothing is
                            // stored.
                            if (intao2 >= 0)
                            {
                                int pp1s = 1000000;
                                foreach (FlagItem dd in alwork)
                                {
                                    if (dd.Index > intao2)
                                    {
                                        if (dd.Index < pp1s)
                                        {
                                            pp1s = dd.Index;
                                            string strdd = dd.Value;
                                        }
                                    }
                                }
                                if (pp1s - intao2 - pppa2.Length < getTxtWorkTemp.Length)
                                {
                                    string CompanySub1 = getTxtWorkTemp.Substring(intao2 + pppa2.Length, pp1s - intao2 - pppa2.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                    twork.strCity = CompanySub1;
                                }
                            }
                            // The detail is everything after the first occurrence of the company
                            // name in the entry, reformatted with line breaks around the known
                            // labels. A company found at position 0 leaves the detail empty,
                            // because the check requires pp1a1 > 0.
                            if (twork.strCompany.Trim() != "")
                            {
                                int pp1a1 = getTxtWorkTemp.IndexOf(twork.strCompany);
                                if (pp1a1 > 0)
                                {
                                    twork.strDetail = getTxtWorkTemp.Substring(pp1a1 + twork.strCompany.Length, getTxtWorkTemp.Length - pp1a1 - twork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("\r\n公司介绍：", "公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // A "）" among the first 10 characters of the detail is treated
                                    // as the end of a short parenthesized note right after the
                                    // company name, such as a duration, and everything through it
                                    // is dropped. Example: "（2年）Responsible…" becomes
                                    // "Responsible…".
                                    pp1a1 = twork.strDetail.IndexOf("）");
                                    if (pp1a1 > 0 && pp1a1 < 10)
                                    {
                                        twork.strDetail = twork.strDetail.Substring(pp1a1 + 1, twork.strDetail.Length - pp1a1 - 1);
                                    }
                                }
                            }

                            // An entry is kept only when it has a company or a title. Pipes are
                            // removed from the title, the company is normalized by
                            // FormatCompanyName, and the title text is removed from the company
                            // when both are present, so a line "CompanyTitle" is not stored twice.
                            if (twork.strCompany.Trim() != "" || twork.strTitle.Trim() != "")
                            {
                                twork.strTitle = twork.strTitle.Trim().Replace("|", "");
                                twork.strCompany = GetBaseInfo.FormatCompanyName(twork.strCompany.Trim());
                                if (twork.strTitle.Trim() != "")
                                {
                                    twork.strCompany = twork.strCompany.Trim().Replace(twork.strTitle, "");
                                }
                                if (twork.strTitle.Trim() != "")
                                {
                                    strXmGw = twork.strTitle.Trim();
                                }
                                altwork.Add(twork);
                            }

                            if (getTxtWork == "")
                            {
                                //工作经历结束
                                break;
                            }
                        }
                        catch (Exception er)
                        {
                            // Any failure inside one entry stops the whole loop. Entries already
                            // added are kept, and the remaining text is skipped instead of being
                            // retried.
                            break;
                        }
                    }
                }
                catch (Exception er) { }
                #endregion

                #region 3－2－7－解析教育经历
                
                
                string getTxt41="";
                try
                {
                    // The education text runs from after the education heading to the
                    // language-skills heading, and only when language comes after education. It is
                    // written to A0110 by the update after the insert; the extension-table update
                    // rewrites A0110 again if that step runs.
                    if (intIndex3 > 0 && intIndex4 > intIndex3)
                    {
                        getTxt41=getTxt.Substring(intIndex3+4,intIndex4-intIndex3-4);
                        getTxt41=getTxt41.Replace("教育背景","");
                        // Tabs follow school suffixes, and each degree word (本科, 大专, 硕士, 博士) is
                        // surrounded by a tab and a line break. As a result, every school/degree
                        // pair becomes a tab-separated line.
                        getTxt41=getTxt41.Replace("大学","大学\t").Replace("学院","学院\t");
                        getTxt41=getTxt41.Replace("本科","\t本科\r\n").Replace("大专","\t大专\r\n").Replace("硕士","\t硕士\r\n").Replace("博士","\t博士\r\n");
                        string strSchool="";
                        
                        // The first 2–10 CJK characters ending in 大学, or else in 学院, form the
                        // first school name, and every occurrence of it gets a leading tab. The
                        // range 一-龥 is a CJK ideograph span.
                        r = new Regex("[一-龥]{2,10}大学");
                        m = r.Match(getTxt41);
                        gc = m.Groups;
                        if (gc[0].Value.Trim() != "")
                        {
                            strSchool = gc[0].Value.Trim();
                            if (strSchool.Trim() != "")
                            {
                                getTxt41 = getTxt41.Replace(strSchool, "\t" + strSchool);
                            }
                        }
                        else
                        {
                            r = new Regex("[一-龥]{2,10}学院");
                            m = r.Match(getTxt41);
                            gc = m.Groups;
                            if (gc[0].Value.Trim() != "")
                            {
                                strSchool = gc[0].Value.Trim();
                                if (strSchool.Trim() != "")
                                {
                                    getTxt41 = getTxt41.Replace(strSchool, "\t" + strSchool);
                                }
                            }
                        }
                    }
                }
                catch { }

                #endregion
                
                #region 3－2－1解析【项目经验】

                string getTxt43 = "";
                try
                {
                    // The project text runs from the project heading to the education heading,
                    // with line breaks inserted before the project labels and after full stops,
                    // semicolons and 工作任务：.
                    if (intIndex2 > 0 && intIndex3 > intIndex2)
                    {
                        getTxt43 = getTxt.Substring(intIndex2 + 4, intIndex3 - intIndex2 - 4);
                        getTxt43 = getTxt43.Replace("项目经验","");
                        getTxt43 = getTxt43.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");

                    }
                }
                catch { }

                #endregion

                #region 3－2－3－解析求职者性别


                string strXb= "";
                // Gender decision: if only one of 男/女 occurs (at a position above 0), that one is
                // used; if both occur, the one that appears first is used. If neither decides, the
                // honorifics 先生 (male) and 小姐 (female) are checked in that order. The result stays
                // empty when nothing matches.
                if ((lngPosMan > 0) && (lngPosFemale == -1))
                {
                    strXb = Man;
                    lngPos1 = lngPosMan - str1.Length;
                }
                else if ((lngPosFemale > 0) && (lngPosMan == -1))
                {
                    strXb = Female;
                    lngPos1 = lngPosFemale - str1.Length;
                }
                else if ((lngPosMan) != -1 && (lngPosFemale != -1) && (lngPosMan < lngPosFemale))
                {
                    strXb = "男";
                }
                else if ((lngPosMan != -1) && (lngPosFemale != -1) && (lngPosFemale < lngPosMan))
                {
                    strXb = "女";
                }
                else if (hp.GetMatchIndex("先生", getTxt) > 0)
                {
                    strXb = "男";
                }
                else if (hp.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strXb = "女";
                }

                #endregion

                #region 3－2－2－解析姓名
                // 解析简历内容，得到姓名信息
                string strXM = "";

                try
                {
                    // The most specific name form is tried first: "姓名：Name|男|" or "|女|". The name
                    // is the text between the label and the first "|". Example: "姓名：AB|女|" gives
                    // "AB".
                    r = new Regex("姓名：[a-zA-Z\u4e00-\u9fa5]+\\|[男女]{1}\\|");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strXM = gc[0].Value;
                    if (strXM.Trim() != "")
                    {
                        strXM = strXM.Replace("姓名：", "").Trim();
                        int p5 = strXM.IndexOf("|");
                        if (p5 > 0)
                        {
                            strXM = strXM.Substring(0, p5);
                        }
                    }
                }
                catch { }

                // The label-based name is the text from the 姓名 label to the nearest later label,
                // with colons removed. Example: 姓名 at 10 and 性别 at 16 gives Substring(12, 4). With
                // no later label, the sentinel makes the length check fail for texts under about a
                // million characters, so the name stays empty.
                if (lngPos0 >= 0 && strXM.Trim() == "")
                {
                    int pp1s = 1000000;
                    string strdd = "";
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos0)
                        {
                            if (dd.Index < pp1s)
                            {
                                pp1s = dd.Index;
                                strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (pp1s - lngPos0 - str0.Length))
                    {
                        strXM = getTxt.Substring(lngPos0 + str0.Length, pp1s - lngPos0 - str0.Length).Replace("：", "").Replace(":", "");
                    }

                    // A value that starts with CandidateName and contains 推荐日期 (recommendation
                    // date) is cut before the date label, and CandidateName is removed.
                    if (strXM.IndexOf("CandidateName")==0 && strXM.IndexOf("推荐日期")>0)
                    {
                        strXM = strXM.Substring(0, strXM.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();

                    }
                    // The name is cut to 3 characters unless the next label is 性别. If the next
                    // label is 性别 but the value is over 30 characters, the name is taken from a
                    // "姓名 + 2–3 CJK + 性别 + 男/女" pattern anywhere in the text.
                    if (strXM.Length > 3 && strdd!="性别")
                    {
                        strXM = strXM.Substring(0, 3);
                    }
                    else if (strdd == "性别" && strXM.Length > 30)
                    {
                        r = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strXM = gc[0].Value;
                        if (strXM.Trim() != "")
                        {
                            strXM = strXM.Substring(0, strXM.IndexOf("性别")).Replace("姓名", "").Replace("：","");
                        }
                    }

                    // A name still longer than 5 characters is shortened to its first 3 or first 2
                    // characters, whichever of those prefixes appears in the subject line. If
                    // neither appears, the long value is left as it is.
                    if (strXM.Length > 5)
                    {
                        if (getSubject.IndexOf(strXM.Substring(0, 3)) >= 0)
                        {
                            strXM = strXM.Substring(0, 3);
                        }
                        else if (getSubject.IndexOf(strXM.Substring(0, 2)) >= 0)
                        {
                            strXM = strXM.Substring(0, 2);
                        }
                    }
                }
                else if (strXM.Trim() == "")
                {
                    // Without a name label, the first run of three CJK characters in the text is
                    // accepted only if it also appears in getSubject. Otherwise the "Name（男/25岁）"
                    // form is tried, and the name ends before the first opening parenthesis,
                    // full-width or ASCII.
                    r = new Regex("[\u4e00-\u9fa5]{3}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    string strName = gc[0].Value;
                    if (strName.Trim() != "")
                    {
                        strXM = strName;
                        if (getSubject.IndexOf(strXM) < 0)
                        {
                            strXM = "";
                        }
                    }
                    if (strXM == "")
                    {
                        r = new Regex("[\u4e00-\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strXM = gc[0].Value;
                        if (strXM.Trim() != "")
                        {
                            if (strXM.IndexOf("（") > 0)
                            {
                                strXM = strXM.Substring(0, strXM.IndexOf("（"));
                            }
                            else if (strXM.IndexOf("(") > 0)
                            {
                                strXM = strXM.Substring(0, strXM.IndexOf("("));
                            }
                        }
                    }

                }

                #endregion

                #region 3－2－4－解析求职者年龄
                string strNL = "";
                // This chain of fallbacks runs only while no name has been found. Each pattern
                // anchors a 2–3 character name to text that usually follows it: a
                // years-of-experience phrase, 应届毕业生 (new graduate), 匹配度 (match score), a
                // resume-view prefix, a mobile number, or an age in parentheses. The first pattern
                // that matches decides.
                if (strXM.Trim() == "")
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    string strName = gc[0].Value;
                    if (strName != "")
                    {
                        // The first three characters of the match have the digits 1–9 removed, so
                        // a two-character name followed by a digit shrinks to two characters.
                        // Example: "AB5年工作经验|" gives "AB5" and then "AB". The digit 0 is not in
                        // the removal list.
                        strName = strName.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        strXM = strName;
                    }
                    if (strName == "")
                    {
                        r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strName = gc[0].Value;
                        if (strName != "" && strName.Length > 3)
                        {
                            strName = strName.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            strXM = strName;
                        }
                    }
                    if (strXM == "")
                    {
                        r = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strXM = gc[0].Value;
                        if (strXM.Trim().Length > 3)
                        {
                            strXM = strXM.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        }
                    }
                    if (strName == "" && strXM == "")
                    {
                        // With six or seven CJK characters before 工作经验, the name's exact span is
                        // unknown. Candidates are tried against getSubject in this order:
                        // characters 0–2, characters 1–2, characters 0–1. When none appears in the
                        // subject, the first three characters are used.
                        r = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strName = gc[0].Value;
                        if (strName.Trim() != "" && strName.Length > 5)
                        {
                            strXM = strName.Substring(0, 3);
                            if (getSubject.IndexOf(strXM) < 0)
                            {
                                strXM = strName.Substring(1, 2);
                                if (getSubject.IndexOf(strXM) < 0)
                                {
                                    strXM = strName.Substring(0, 2);
                                    if (getSubject.IndexOf(strXM) < 0)
                                    {
                                        strXM = strName.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            r = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strName = gc[0].Value;
                            if (strName.Trim() != "" && strName.Length > 5)
                            {
                                strXM = strName.Substring(0, 3);
                                if (getSubject.IndexOf(strXM) < 0)
                                {
                                    strXM = strName.Substring(1, 2);
                                    if (getSubject.IndexOf(strXM) < 0)
                                    {
                                        strXM = strName.Substring(0, 2);
                                        if (getSubject.IndexOf(strXM) < 0)
                                        {
                                            strXM = strName.Substring(0, 3);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The match is 5 or 6 characters long, so the "Length > 5" test
                                // passes only for a three-character name. A two-character name is
                                // skipped and falls through to the next patterns.
                                r = new Regex("[\u4e00-\u9fa5]{2,3}匹配度：");
                                m = r.Match(getTxt);
                                gc = m.Groups;
                                strName = gc[0].Value;
                                if (strName.Trim() != "" && strName.Length > 5)
                                {
                                    strXM = strName.Replace("匹配度：", "");
                                }
                                else
                                {
                                    r = new Regex("查看简历设置[\u4e00-\u9fa5]{2,3}（[男女]{1}，");
                                    m = r.Match(getTxt);
                                    gc = m.Groups;
                                    strXM = gc[0].Value;
                                    if (strXM != "")
                                    {
                                        strXM = strXM.Replace("查看简历设置", "").Replace("（男，", "").Replace("（女，", "");

                                    }
                                    else
                                    {
                                        r = new Regex("简历[\u4e00-\u9fa5]{2,3}（[男女]{1}，");
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                        strXM = gc[0].Value;
                                        if (strXM != "")
                                        {
                                            strXM = strXM.Replace("简历", "").Replace("（男，", "").Replace("（女，", "");
                                        }
                                        else
                                        {
                                            // The name is the first three characters, or
                                            // characters 1–2 when the match begins with 端, so that
                                            // one leading character taken from preceding text is
                                            // dropped.
                                            r = new Regex("[\u4e00-\u9fa5]{2,3}手机：[0-9]+[男女]{1}[0-9]{2}岁");
                                            m = r.Match(getTxt);
                                            gc = m.Groups;
                                            strXM = gc[0].Value;
                                            if (strXM != "")
                                            {
                                                if (strXM.Substring(0, 1) == "端")
                                                {
                                                    strXM = strXM.Substring(1, 2);
                                                }
                                                else
                                                {
                                                    strXM = strXM.Substring(0, 3);
                                                }

                                            }
                                            else
                                            {
                                                // Age and name come from "Name（男，25岁）". The two
                                                // digits before 岁） sit at Length − 4. Example:
                                                // "AB（男，25岁）" has Length 9, so Substring(5, 2) is
                                                // "25". That age becomes a birth year (current year
                                                // − 25) in strNL. The name is the first three
                                                // characters, minus a leading 出.
                                                r = new Regex("[\u4e00-\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                                                m = r.Match(getTxt);
                                                gc = m.Groups;
                                                strXM = gc[0].Value;
                                                if (strXM != "")
                                                {
                                                    strNL = strXM.Substring(strXM.Length - 4, 2);
                                                    if (GetBaseInfo.IsNum(strNL))
                                                    {
                                                        DateTime d1 = DateTime.Now;
                                                        strNL = Convert.ToString(d1.Year - Int32.Parse(strNL));
                                                    }
                                                    strXM = strXM.Substring(0, 3);
                                                    if (strXM.Substring(0, 1) == "出")
                                                    {
                                                        strXM = strXM.Substring(1, 2);
                                                    }


                                                }
                                                else
                                                {
                                                    r = new Regex("[\u4e00-\u9fa5]{2}[0-9\\-]{1,5}年工作经验\\|[男女]{1}\\|[0-9]{2}岁");
                                                    m = r.Match(getTxt);
                                                    gc = m.Groups;
                                                    strXM = gc[0].Value;
                                                    if (strXM != "")
                                                    {
                                                        strXM = strXM.Substring(0, 2);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // These generic patterns run only when every pattern above failed. Each one
                    // pulls 2–3 CJK characters from around the 名： or 性别 labels. The bare "…性"
                    // pattern is tried only when the text contains the Ounin marker string.
                    if (strXM.Trim() == "")
                    {
                        r = new Regex("名\\：[\u4e00-\u9fa5]{2,3}性");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strXM = gc[0].Value;
                        if (strXM.Trim() != "")
                        {
                            strXM = strXM.Replace("名：", "").Replace("性", "");
                        }
                        if (strXM.Trim() == "")
                        {
                            r = new Regex("[\u4e00-\u9fa5]{2,3}性别");
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strXM = gc[0].Value;
                            if (strXM.Trim() != "")
                            {
                                strXM = strXM.Replace("性别", "");
                            }
                        }
                        if (strXM.Trim() == "" && getTxt.IndexOf("Ounin") > 0)
                        {
                            r = new Regex("[\u4e00-\u9fa5]{2,3}性");
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strXM = gc[0].Value;
                            if (strXM.Trim() != "")
                            {
                                strXM = strXM.Replace("性", "");
                            }
                        }
                        if (strXM.Trim() == "")
                        {
                            r = new Regex("[\u4e00-\u9fa5]{2,3}\\([男女]{1}\\)现工作单位及职务现工作单位：");
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strXM = gc[0].Value;
                            if (strXM.Trim() != "")
                            {
                                strXM = strXM.Replace("(女)现工作单位及职务现工作单位：", "").Replace("(男)现工作单位及职务现工作单位：", "");
                            }
                        }
                    }
                }
                // A final set of fallbacks. 名： followed by 2–3 CJK characters; then "Name性别:" with
                // an ASCII colon; then, on getSubject, a three- and then two-character run that
                // starts with one of a fixed set of leading characters.
                if (strXM.Trim() == "")
                {
                    r = new Regex("名：[\u4e00-\u9fa5]{2,3}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strXM = gc[0].Value;
                    if (strXM.Trim() != "")
                    {
                        strXM = strXM.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        r = new Regex("[\u4e00-\u9fa5]{2,3}性别\\:");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strXM = gc[0].Value;
                        if (strXM.Trim() != "")
                        {
                            strXM = strXM.Replace("性别:", "");
                        }
                        else
                        {
                            r = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{2}");
                            m = r.Match(getSubject);
                            gc = m.Groups;
                            strXM = gc[0].Value;
                            if (strXM.Trim() == "")
                            {
                                r = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{1}");
                                m = r.Match(getSubject);
                                gc = m.Groups;
                                strXM = gc[0].Value;
                            }
                        }
                    }
                }
                if (strXM.Trim() == "")
                {
                    // "Name男25岁（" is cut to its first three characters. If the third of those is 男
                    // or 女, the name has only two characters, so it is cut to two.
                    r = new Regex("[\u4e00-\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strXM = gc[0].Value;
                    if (strXM.Trim() != "")
                    {
                        strXM = strXM.Trim().Substring(0, 3);
                        if (strXM.Substring(2, 1) == "男" || strXM.Substring(2, 1) == "女")
                        {
                            strXM = strXM.Substring(0, 2);
                        }
                    }
                }
                if (strXM.Trim() == "")
                {
                    // The name is everything before the first "1" in the match, with 手机： removed.
                    // The mobile number starts with 1, so the cut falls at the start of the
                    // number.
                    r = new Regex("[\u4e00-\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strXM = gc[0].Value;
                    if (strXM.Trim() != "")
                    {
                        int pp1a1 = strXM.IndexOf("1");
                        if (pp1a1 > 0)
                        {
                            strXM = strXM.Substring(0, pp1a1).Replace("手机：", "");
                        }
                    }
                }
                // As a last resort, a subject shorter than 30 characters becomes the name, with
                // document file extensions removed. FromatName then normalizes whatever was found,
                // and pipes are removed.
                if (strXM.Trim() == "" && getSubject.Length < 30)
                {
                    strXM = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                }
                strXM = GetBaseInfo.FromatName(strXM).Trim();
                strXM = strXM.Replace("|", "");

                string strSD = "";

                // strNL gets birth information from the first label present, in this order:
                // DateofBirth：, 出生日期, 出生年月, 出身年月, 生日：. Each is cut to the nearest later label.
                // Only the DateofBirth branch also skips an empty or negative span. strNL may
                // already hold a year computed from an age, and any branch that runs replaces it.
                if (lngPos98 > 0)
                {
                    int pp1s = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos98)
                        {
                            if (dd.Index < pp1s)
                            {
                                pp1s = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > pp1s - lngPos98 - str98.Length)
                    {
                        if (pp1s - lngPos98 - str98.Length > 0)
                        {
                            strNL = getTxt.Substring(lngPos98 + str98.Length, pp1s - lngPos98 - str98.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                    }
                }
                else if (lngPos27 > 0)
                {
                    int pp1s = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos27)
                        {
                            if (dd.Index < pp1s)
                            {
                                pp1s = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > pp1s - lngPos27 - str27.Length)
                    {
                        strNL = getTxt.Substring(lngPos27 + str27.Length, pp1s - lngPos27 - str27.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos30 > 0)
                {
                    int pp1s = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos30)
                        {
                            if (dd.Index < pp1s)
                            {
                                pp1s = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > pp1s - lngPos30 - str30.Length)
                    {
                        strNL = getTxt.Substring(lngPos30 + str30.Length, pp1s - lngPos30 - str30.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos31 > 0)
                {
                    int pp1s = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos31)
                        {
                            if (dd.Index < pp1s)
                            {
                                pp1s = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > pp1s - lngPos31 - str31.Length)
                    {
                        strNL = getTxt.Substring(lngPos31 + str31.Length, pp1s - lngPos31 - str31.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos74 > 0)
                {
                    int pp1s = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos74)
                        {
                            if (dd.Index < pp1s)
                            {
                                pp1s = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > pp1s - lngPos74 - str74.Length)
                    {
                        strNL = getTxt.Substring(lngPos74 + str74.Length, pp1s - lngPos74 - str74.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos15 > 0)
                {
                    // With only a 年龄 (age) label, strNL holds the two-digit age itself, for
                    // example "30". It is not converted to a year the way the other age branches
                    // convert it, so the stored A0103 value can be either an age or a birth date
                    // or year.
                    r = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strNL = gc[0].Value;
                    if (strNL.Trim() != "")
                    {
                        strNL = strNL.Substring(strNL.Length - 2, 2);
                    }
                }
                else
                {
                    // "NN岁（YYYY年M月D日）" keeps only the date inside the parentheses. Example:
                    // "30岁（1990年5月1日）" gives "1990年5月1日". When that pattern fails,
                    // getBirthForOther searches the whole text.
                    r = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");

                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strNL = gc[0].Value;
                    if (strNL.Trim() != "")
                    {
                        int pp1a1 = strNL.IndexOf("（");
                        strNL = strNL.Substring(pp1a1 + 1, strNL.Length - pp1a1 - 1).Replace("）", "");
                    }
                    if (strNL == "")
                    {
                        strNL = hp.getBirthForOther(getTxt);                        
                    }
                }
                // For texts containing the TalentPower marker, a two-digit number before 国 is read
                // as an age and converted to a year: current year − NN.
                if (strNL == "" && getTxt.IndexOf("TalentPower") >= 0)
                {
                    r = new Regex("[1-9]{1}[0-9]{1}国");

                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strNL = gc[0].Value;
                    if (strNL.Trim() != "")
                    {
                        strNL = strNL.Replace("国", "");
                        if (GetBaseInfo.IsNum(strNL))
                        {
                            DateTime d1 = DateTime.Now;
                            strNL = Convert.ToString(d1.Year - Int32.Parse(strNL));
                        }
                    }
                }
                // Only when no birth-date label exists at all: the first "NN岁" (three characters
                // exactly) is converted to a year, for example 30岁 in year Y gives Y − 30. Finally
                // strNL is capped at 10 characters, enough for a "yyyy-MM-dd" date.
                if (lngPos27 < 0 && lngPos30 < 0 && lngPos31 < 0 && strNL.Trim() == "")
                {
                    r = new Regex("[1-9]{1}[0-9]{1}岁");

                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strNL = gc[0].Value;
                    if (strNL.Length == 3)
                    {
                        strNL = strNL.Replace("岁", "");
                        if (GetBaseInfo.IsNum(strNL))
                        {
                            DateTime d1 = DateTime.Now;
                            strNL = Convert.ToString(d1.Year - Int32.Parse(strNL));
                        }
                    }
                }
                if (strNL.Length > 10)
                {
                    strNL = strNL.Substring(0, 10);
                }

                #endregion

                #region 3－2－6－解析电话

                /*解析手机--strSJ*/

                string strSJ = "";
                // The phone is looked for first in the text from the name label onward. The whole
                // text is searched only when that finds nothing. This raw helper result is what
                // the duplicate check below compares. The label-based fallback and the
                // normalization of strSJ happen only after that check.
                if (lngPos0 > 0)
                {
                    strSJ = Getphone51job(getTxt.Substring(lngPos0, getTxt.Length - lngPos0));
                }
                if (strSJ.Trim() == "")
                {
                    strSJ = GetphoneZhaoPin1(getTxt);
                    if (strSJ.Trim()=="")
                    {
                        strSJ=Getphone51job(getTxt);
                    }
                }


                #endregion

                #region 3－2－7－解析电子邮箱

                // The email helper is also run on the text from the name label onward. Known
                // prefixes that stick to the address (电子邮件, 邮箱, e-mail) are cut off by position,
                // the address is lowercased, ".comm" is fixed to ".com", and the result is capped
                // at 100 characters. If nothing is found, the whole text is searched again.
                string strEMAIL = "";
                if (lngPos0 > 0)
                {
                    strEMAIL = hp.getEmail(getTxt.Substring(lngPos0, getTxt.Length - lngPos0));
                }
                else
                {
                    strEMAIL = hp.getEmail(getTxt);
                }
                if (strEMAIL != "")
                {
                    strEMAIL = strEMAIL.ToLower().Replace(".comm", ".com");
                    if (strEMAIL.IndexOf("电子邮件") >= 0)
                    {
                        int pos = strEMAIL.IndexOf("电子邮件");
                        strEMAIL = strEMAIL.Substring(pos + 4, strEMAIL.Length - pos - 4);
                    }
                    else if (strEMAIL.IndexOf("邮箱") >= 0)
                    {
                        int pos = strEMAIL.IndexOf("邮箱");
                        strEMAIL = strEMAIL.Substring(pos + 2, strEMAIL.Length - pos - 2);
                    }
                    else if (strEMAIL.IndexOf("e-mail") >= 0)
                    {
                        int pos = strEMAIL.IndexOf("e-mail");
                        strEMAIL = strEMAIL.Substring(pos + 6, strEMAIL.Length - pos - 6);
                    }
                    if (strEMAIL.Length > 100)
                    {
                        strEMAIL = strEMAIL.Substring(0, 100);
                    }
                }
                else
                {
                    strEMAIL = hp.getEmail(getTxt);
                }

                #endregion

                #region   5根据CV信息数据记录判断相同求职者
                LsDataAccess.TDataAccess Da = new TDataAccess();
                // Duplicate detection runs one else-if chain, so exactly one query is executed:
                // the first branch whose inputs are present wins. If that query finds no row, no
                // other criterion is tried and parsing continues to the insert. On a hit,
                // SameResume and SameResumeID are set and true is returned without inserting
                // anything.
                if (blSameCV)
                {

                    // 根据电子邮箱，判断是否CV已经存在
                    if (strEMAIL.Trim() != "" && lngPos0>0)
                    {
                        string strSqlTemp = "";
                        strSqlTemp = "";
                        strSqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strEMAIL.Replace("'", "''") + "'";
                        object objtemp = Da.ExecuteScalar(strSqlTemp);
                        if (objtemp != null)
                        {
                            SameResume = true;
                            SameResumeID = Int32.Parse(objtemp.ToString());
                            return true;
                        }
                    }
                    else if (strEMAIL.Trim() != "" && (strEMAIL.IndexOf("163.") > 0 || strEMAIL.IndexOf("126.") > 0 || strEMAIL.IndexOf("hotmail.") > 0 || strEMAIL.IndexOf("yahoo.") > 0 || strEMAIL.IndexOf("qq.com") > 0 || strEMAIL.IndexOf("sina.") > 0 || strEMAIL.IndexOf("sohu.") > 0 || strEMAIL.IndexOf("gmail.") > 0))
                    {
                        // Without a name label, an email is still trusted when it contains one of
                        // a fixed list of common mailbox domain fragments.
                        string strSqlTemp = "";
                        strSqlTemp = "";
                        strSqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strEMAIL.Replace("'", "''") + "'";
                        object objtemp = Da.ExecuteScalar(strSqlTemp);
                        if (objtemp != null)
                        {
                            SameResume = true;
                            SameResumeID = Int32.Parse(objtemp.ToString());
                            return true;
                        }
                    }
                    // 根据电话号码，判断是否CV已经存在
                    else if (strSJ.Trim() != "")
                    {
                        // A0118 holds the phone. The value used here is the raw helper result,
                        // before the later length and character normalization, so its form can
                        // differ from what gets stored for new rows.
                        string strSqlTemp = "";

                        strSqlTemp = "";
                        strSqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + strSJ.Trim().Replace("'", "''") + "'";
                        object objtemp = Da.ExecuteScalar(strSqlTemp);
                        if (objtemp != null)
                        {
                            SameResume = true;
                            SameResumeID = Int32.Parse(objtemp.ToString());
                            return true;
                        }
                    }
                    else if (strXM.Trim() != "" && strXb.Trim() != "" && strNL.Trim() != "")
                    {
                        // Name, gender and birth (A0101, A0102, A0103) must all be non-empty for
                        // this check. Gender is inserted without escaping, because it can only be
                        // 男, 女 or empty.
                        string strSqlTemp = "";

                        strSqlTemp = "";
                        strSqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + strXM.Replace("'", "''") + "' and A0102='" + strXb + "' and A0103='" + strNL.Replace("'", "''") + "'";
                        object objtemp = Da.ExecuteScalar(strSqlTemp);
                        if (objtemp != null)
                        {
                            SameResume = true;
                            SameResumeID = Int32.Parse(objtemp.ToString());
                            return true;
                        }
                    }

                    else if (strEMAIL.Trim() != "" && strSJ.Trim() != "")
                    {
                        string strSqlTemp = "";

                        strSqlTemp = "";
                        strSqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strEMAIL.Replace("'", "''") + "' and A0118='" + strSJ.Trim().Replace("'", "''") + "'";
                        object objtemp = Da.ExecuteScalar(strSqlTemp);
                        if (objtemp != null)
                        {
                            SameResume = true;
                            SameResumeID = Int32.Parse(objtemp.ToString());
                            return true;

                        }
                    }
                    else
                    {
                        //同一个客户的CV
                        LsDataAccess.TDataAccess da = new TDataAccess();
                        // When no strong identifier exists, the match is the same subject line
                        // plus whichever of name, gender and phone are non-empty. When all three
                        // are empty, any active row with the same subject counts as a duplicate.
                        string strSqlTemp = "";

                        strSqlTemp = "";
                        strSqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                        if (strXM!= "")
                        {
                            strSqlTemp = strSqlTemp + " and A0101='" + strXM.Replace("'", "''") + "'";
                        }
                        if (strXb != "")
                        {
                            strSqlTemp = strSqlTemp + " and A0102='" + strXb + "'";
                        }
                        if (strSJ != "")
                        {
                            strSqlTemp = strSqlTemp + " and A0118='" + strSJ.Replace("'", "''") + "'";
                        }
                        object objtemp = da.ExecuteScalar(strSqlTemp);
                        if (objtemp != null)
                        {
                            SameResumeID = Int32.Parse(objtemp.ToString());
                            SameResume = true;
                            return true;
                        }
                    }
                }
                #endregion

                #region 3－2－8－解析婚姻状况

                string strHym = "";
                // 未婚 (single) is checked before 已婚 (married), so a text containing both is
                // recorded as single. A word at position 0 does not count.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strHym = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strHym = "已婚";
                }

                #endregion

                #region 断定求职者的住地
                /*解析求职者住地--strDZ*/
                string strDZ = "";

                // Residence is taken from the first label present: 居住地, 目前所在地,
                // CurrentWorkingPlace:, 现住址. Each value is cut to the nearest later label. For
                // 居住地, the 地址 label is excluded as a stop, so an address label inside the value
                // does not cut it short.
                if (lngPos2 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos2)
                        {
                            if (dd.Index < lngTemp && dd.Value!="地址")
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > lngTemp - lngPos2 - str2.Length)
                    {
                        if (lngTemp - lngPos2 - str2.Length > 0)
                        {
                            strDZ = getTxt.Substring(lngPos2 + str2.Length, lngTemp - lngPos2 - str2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (lngPos92 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos92)
                        {
                            if (dd.Index < lngTemp && dd.Value != "所在地")
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > lngTemp - lngPos92 - str92.Length)
                    {
                        if (lngTemp - lngPos92 - str92.Length > 0)
                        {
                            strDZ = getTxt.Substring(lngPos92 + str92.Length, lngTemp - lngPos92 - str92.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                        }
                    }
                }
                else if (lngPos97 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos97)
                        {
                            if (dd.Index < lngTemp && dd.Value != "所在地")
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > lngTemp - lngPos97 - str97.Length && lngTemp - lngPos97 - str97.Length>0)
                    {
                        strDZ = getTxt.Substring(lngPos97 + str97.Length, lngTemp - lngPos97 - str97.Length).Replace("：", "").Replace(":", "").Replace("最高","");
                    }
                }
                else if (lngPos28 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos28)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (getTxt.Length > lngTemp - lngPos28 - str28.Length)
                    {
                        if (lngTemp - lngPos28 - str28.Length > 0)
                        {
                            strDZ = getTxt.Substring(lngPos28 + str28.Length, lngTemp - lngPos28 - str28.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // A value longer than 50 characters is reduced to its first 2 characters. A value
                // that is empty or longer than 10 characters is replaced by GetA0112's result. For
                // Ounin-marked texts, the 2–3 characters before 目前年薪： are the last fallback.
                strDZ=strDZ.Trim();
                if (strDZ.Length > 50)
                {
                    strDZ = strDZ.Substring(0, 2);
                }
                if (strDZ.Trim() == "" || strDZ.Length > 10)
                {
                    strDZ = hp.GetA0112(getTxt);
                }
                if (strDZ.Trim()=="" && getTxt.IndexOf("Ounin") > 0)
                {
                    r = new Regex("[\u4e00-\u9fa5]{2,3}目前年薪：");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strDZ = gc[0].Value;
                    if (strDZ.Trim() != "")
                    {
                        strDZ = strDZ.Replace("目前年薪：", "");
                    }
                }

                #endregion

                #region 计算工作年限
                //求职者“工作年限”



                string strGZNX = "";
                // Work years come from GetnianxianJob first, then from the 工作年限 label value. That
                // label branch requires a later stop label, because with the sentinel the
                // substring length would go far past the end of the text. The value is capped at
                // 49 characters.
                strGZNX = GetnianxianJob(getTxt);
                if (strGZNX.Trim() == "")
                {
                    if (lngPos2a > 0)
                    {
                        int lngTemp = 1000000;

                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos2a)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp != 1000000)
                        {
                            strGZNX = getTxt.Substring(lngPos2a + str2a.Length, lngTemp - lngPos2a - str2a.Length).Replace("：", "").Replace(":", "");
                        }
                        if (strGZNX.Length > 50)
                        {
                            strGZNX = strGZNX.Substring(0, 49);
                        }
                    }
                }
                if (strGZNX.Trim() == "")
                {
                    string str2020 = "在读学生";
                    string str2021 = "应届毕业生";
                    string str2010 = "一年以上";
                    string str2011 = "二年以上";
                    string str2012 = "三年以上";
                    string str2013 = "五年以上";
                    string str2014 = "八年以上";
                    string str2015 = "十年以上";
                    string str2000 = "一年半";
                    string str2001 = "一年";
                    string str2002 = "二年半";
                    string str2003 = "二年";
                    string str2004 = "三年半";
                    string str2005 = "三年";
                    string str2006 = "四年半";
                    string str2007 = "四年";
                    string str2008 = "五年半";
                    string str2009 = "五年";
                    string str2022 = "半年";

                    string str2016 = "1年以上";
                    string str2017 = "2年以上";
                    string str2018 = "3年以上";

                    // Phrases are checked in array order and the first one found (above position
                    // 0) wins. This is why 一年半 comes before 一年: in a text containing 一年半, checking
                    // 一年 first would record only 一年. Longer 以上 phrases come before the bare year
                    // counts for the same reason.
                    string[] scdProjecttemp = { str2020, str2021, str2010, str2011, str2012, str2013, str2014, str2015, str2000, str2001, str2002, str2003, str2004, str2005,
                                                    str2006, str2007, str2008, str2009, str2022, str2016, str2017, str2018
                                            };
                    for (int i = 0; i < scdProjecttemp.Length; i++)
                    {
                        if (hp.GetMatchIndex(scdProjecttemp[i].ToString(), getTxt) > 0)
                        {
                            strGZNX = scdProjecttemp[i].Trim().ToString();
                            break;
                        }
                    }
                }

                # endregion

                #region 计算年薪
                string strNX = "";
                // Current annual salary comes from the 目前年薪 value (capped at 50 characters), else
                // from GetNianXin. The length check is true only when a later stop label exists,
                // except in texts of about a million characters.
                if (lngPos2c > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos2c)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp - lngPos2c - str2c.Length < getTxt.Length)
                    {
                        strNX = getTxt.Substring(lngPos2c + str2c.Length, lngTemp - lngPos2c - str2c.Length).Replace("：", "").Replace(":", "");
                        if (strNX.Length > 50)
                        {
                            strNX = strNX.Substring(0, 50);
                        }
                    }
                }
                if (strNX.Trim() == "")
                {
                    strNX = hp.GetNianXin(getTxt);
                }

                // Fallback from 目前薪资: only the first two characters are kept. When they are
                // numeric, they are read as units of ten thousand. Example: "25万元/年" gives "25"
                // and then "250000". Values of three characters or fewer are kept as they are.
                // Only a numeric strNX is later written to A01099.
                if (strNX.Trim() == "" && lngPos82 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos82)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp - lngPos82 - str82.Length < getTxt.Length)
                    {
                        strNX = getTxt.Substring(lngPos82 + str82.Length, lngTemp - lngPos82 - str82.Length).Replace("：", "").Replace(":", "");

                    }
                    else if (lngTemp == 1000000)
                    {
                        strNX = getTxt.Substring(lngPos82 + str82.Length, getTxt.Length - lngPos82 - str82.Length).Replace("'", "''");
                    }
                    if (strNX.Length > 3)
                    {
                        strNX = strNX.Substring(0, 2);
                        if (GetBaseInfo.IsNum(strNX))
                        {
                            strNX = Convert.ToString(Int32.Parse(strNX) * 10000);
                        }
                    }
                }

                #endregion

                #region 计算专业

                string strZY = "";
                // Education text comes from 教育背景, 教育经历 or 教育培训, cut to the nearest later label. 专业
                // (major) and 毕业院校 (school) are skipped as stops, so they stay inside the text.
                // With no later label, the rest of the text, up to 400 characters, is used. strZY
                // is used here only to derive the degree.
                if (lngPos41 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos41)
                        {
                            if (dd.Index < lngTemp && dd.Value != "专业" && dd.Value!="毕业院校")
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp - lngPos41 - str41.Length < getTxt.Length)
                    {
                        strZY = getTxt.Substring(lngPos41 + str41.Length, lngTemp - lngPos41 - str41.Length).Replace("：", "").Replace(":", "");

                    }
                    else if (lngTemp == 1000000)
                    {
                        strZY = getTxt.Substring(lngPos41 + str41.Length, getTxt.Length - lngPos41 - str41.Length).Replace("'", "''");
                        if (strZY.Length > 400)
                        {
                            strZY = strZY.Substring(0, 400);
                        }
                    }
                }
                else if (lngPos42 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos42)
                        {
                            if (dd.Index < lngTemp && dd.Value != "专业")
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp - lngPos42 - str42.Length < getTxt.Length)
                    {
                        strZY = getTxt.Substring(lngPos42 + str42.Length, lngTemp - lngPos42 - str42.Length).Replace("：", "").Replace(":", "");

                    }
                    else if (lngTemp == 1000000)
                    {
                        strZY = getTxt.Substring(lngPos42 + str42.Length, getTxt.Length - lngPos42 - str42.Length).Replace("'", "''");
                        if (strZY.Length > 400)
                        {
                            strZY = strZY.Substring(0, 400);
                        }
                    }
                }
                else if (lngPos63 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos63)
                        {
                            if (dd.Index < lngTemp && dd.Value != "专业")
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp - lngPos63 - str63.Length < getTxt.Length)
                    {
                        strZY = getTxt.Substring(lngPos63 + str63.Length, lngTemp - lngPos63 - str63.Length).Replace("：", "").Replace(":", "");

                    }
                    else if (lngTemp == 1000000)
                    {
                        strZY = getTxt.Substring(lngPos63 + str63.Length, getTxt.Length - lngPos63 - str63.Length).Replace("'", "''");
                        if (strZY.Length > 400)
                        {
                            strZY = strZY.Substring(0, 400);
                        }
                    }
                }
                strZY = strZY.Replace("'", "''");
                string strXL = "";
                if (strZY != "")
                {
                    // The degree comes from getXueLiWgx2, run on the education text first and then
                    // on the whole text. Both an empty result and 未填写 (not filled in) count as "no
                    // degree" and move on to the next source.
                    strXL = hp.getXueLiWgx2(strZY);
                }
                if (strXL == "" || strXL == "未填写")
                {
                    strXL = hp.getXueLiWgx2(getTxt);
                }
                // Label fallbacks: 学历以及专业 (skipping 专业 as a stop), else 学历. A result longer than
                // 20 characters is dropped, since it is more likely running text than a degree.
                if (strXL == "" || strXL == "未填写")
                {
                    if (lngPos34 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos34)
                            {
                                if (dd.Index < lngTemp && dd.Value != str29)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp != 1000000)
                        {
                            strXL = getTxt.Substring(lngPos34 + str34.Length, lngTemp - lngPos34 - str34.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (lngPos13 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos13)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp - lngPos13 - str13.Length < getTxt.Length)
                        {
                            strXL = getTxt.Substring(lngPos13 + str13.Length, lngTemp - lngPos13 - str13.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (strXL.Length > 20)
                    {
                        strXL = "";
                    }
                }

                #endregion

                #region 解析自我评语
                string strZWPY = "";

                #endregion

                #region 解析个人简历

                string strGRJL = "";
                // strGRJL is the parse time, in yyyy-MM-dd HH:mm:ss form, and is stored in A0117.
                DateTime ddd = DateTime.Now;
                strGRJL = ddd.ToString("yyyy-MM-dd HH:mm:ss");
                // This label-based phone fallback runs after the duplicate check. It tries 移动电话,
                // then 联系电话, 电话 and 手机. When a later stop label exists, the value runs up to it;
                // when none does, it takes at most 8 characters, or 11 for 手机, clamped by Math.Min
                // to the characters that remain.
                if (lngPos6 > 0 && strSJ.Trim() == "")
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos6)
                        {
                            if (dd.Index < lngTemp && dd.Value != "电话")
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp - lngPos6 - str6.Length > 0 && lngTemp - lngPos6 - str6.Length < getTxt.Length)
                    {
                        strSJ = getTxt.Substring(lngPos6 + str6.Length, lngTemp - lngPos6 - str6.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (lngTemp == 1000000)
                    {
                        strSJ = getTxt.Substring(lngPos6 + str6.Length, getTxt.Length - lngPos6 - str6.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strSJ.Trim() == "")
                {
                    if (lngPos14 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos14)
                            {
                                if (dd.Index < lngTemp && dd.Value != str24)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp == 1000000 || lngTemp - lngPos14 - str14.Length > getTxt.Length)
                        {
                            strSJ = getTxt.Substring(lngPos14 + str14.Length, Math.Min(8, getTxt.Length - lngPos14 - str14.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strSJ = getTxt.Substring(lngPos14 + str14.Length, lngTemp - lngPos14 - str14.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (lngPos24 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos24)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp == 1000000 || lngTemp - lngPos24 - str24.Length > getTxt.Length)
                        {
                            strSJ = getTxt.Substring(lngPos24 + str24.Length, Math.Min(8, getTxt.Length - lngPos24 - str24.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strSJ = getTxt.Substring(lngPos24 + str24.Length, lngTemp - lngPos24 - str24.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (lngPos46 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos46)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp == 1000000 || lngTemp - lngPos46 - str46.Length > getTxt.Length)
                        {
                            strSJ = getTxt.Substring(lngPos46 + str46.Length, Math.Min(11, getTxt.Length - lngPos46 - str46.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strSJ = getTxt.Substring(lngPos46 + str46.Length, lngTemp - lngPos46 - str46.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }

                // Normalization: a value over 20 characters that starts with 1 is cut to 11
                // characters, the length of a mobile number; any other value over 20 characters is
                // dropped. Shorter values lose every character outside \x00–\xff and every ASCII
                // letter. Example: "Tel：12345678" gives ":12345678"… minus the full-width colon,
                // leaving "12345678".
                if (strSJ.Length > 20 && strSJ.Substring(0, 1) == "1")
                {
                    strSJ = strSJ.Substring(0, 11);
                }
                else if (strSJ.Length > 20)
                {
                    strSJ = "";
                }
                else
                {
                    strSJ = System.Text.RegularExpressions.Regex.Replace(strSJ, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                }

                /*解析户口所在地--strHKSZD*/

                string strHKSZD = "";

                // Registered residence comes from 户口所在地. When no usable stop label follows, only
                // the next 4 characters are taken, clamped to the end of the text. Otherwise 户口 is
                // used, but only when it lies after the name label, then 原籍, 籍贯 or 户籍. A result
                // over 100 characters is reduced to 2.
                if (lngPos61 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos61)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp == 1000000 || lngTemp - lngPos61 - str61.Length > getTxt.Length || lngTemp - lngPos61 - str61.Length < 0)
                    {
                        strHKSZD = getTxt.Substring(lngPos61 + str61.Length, Math.Min(4, getTxt.Length - lngPos61 - str61.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strHKSZD = getTxt.Substring(lngPos61 + str61.Length, lngTemp - lngPos61 - str61.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos2b > 0 && lngPos2b > lngPos0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos2b)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000)
                    {
                        strHKSZD = getTxt.Substring(lngPos2b + str2b.Length, lngTemp - lngPos2b - str2b.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos36 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos36)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000)
                    {
                        strHKSZD = getTxt.Substring(lngPos36 + str36.Length, lngTemp - lngPos36 - str36.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos51 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos51)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000)
                    {
                        strHKSZD = getTxt.Substring(lngPos51 + str51.Length, lngTemp - lngPos51 - str51.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (lngPos66 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos66)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000)
                    {
                        strHKSZD = getTxt.Substring(lngPos66 + str66.Length, lngTemp - lngPos66 - str66.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strHKSZD.Length > 100)
                {
                    strHKSZD = strHKSZD.Substring(0, 2);
                }

                #endregion

                #region 继续初始化机关
                // strValues is the quoted, comma-separated middle part of the insert's VALUES
                // list, with apostrophes doubled. Its order must match A0101…A0124 in strFields:
                // name, gender, birth, residence, salary, an empty A0110, email, A0116, parse
                // time, phone, work years, registered residence, A0125, degree.
                strValues = "'";
                strValues = strValues + strXM.Replace("'", "''") + "','" + strXb + "','" + strNL.Replace("'", "''");
                strValues = strValues + "','" + strDZ.Replace("'", "''") + "','" + strNX.Replace("'", "''") + "'";
                strValues = strValues + ",'','" + strEMAIL.Replace("'", "''") + "','" + strZWPY + "','" + strGRJL + "','" + strSJ.Replace("'", "''") + "'";
                strValues = strValues + ",'" + strGZNX.Replace("'", "''") + "','" + strHKSZD.Replace("'", "''") + "','" + strSD + "','" + (strXL ?? "").Replace("'", "''") + "'";
                string strWorkNL = "";
                // 寻求职位 stands in for the 目标职能 label when that label is missing. Both are four
                // characters, so the offset lngPos55 + str55.Length still lands right after
                // whichever label was found.
                if (lngPos55 < 0)
                {
                    lngPos55 = hp.GetMatchIndex("寻求职位", getTxt);
                }
                // 期望行业、期望地点、期望薪资、求职意向
                string strQWHY = "";
                string strQWDD = "";
                string strQWXZ = "";
                string strYXGW = "";
                // Expected location, salary, job and industry are each cut between their label and
                // the nearest later label. The secondary labels 期望工作地点 and 期望职位 are used only when
                // the primary 目标地点 or 目标职能 was not found. Expected industry uses 期望行业 only when
                // 希望行业 is absent.
                if (lngPos53 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos53)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000)
                    {
                        strQWDD = getTxt.Substring(lngPos53 + str53.Length, lngTemp - lngPos53 - str53.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (lngPos54 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos54)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000)
                    {
                        strQWXZ = getTxt.Substring(lngPos54 + str54.Length, lngTemp - lngPos54 - str54.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strQWXZ.Length > 20)
                    {
                        strQWXZ = strQWXZ.Substring(0, 20);
                    }
                }
                else if (lngPos79 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos79)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000)
                    {
                        strQWXZ = getTxt.Substring(lngPos79 + str79.Length, lngTemp - lngPos79 - str79.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strQWXZ.Length > 20)
                    {
                        strQWXZ = strQWXZ.Substring(0, 20);
                    }
                }
                if (lngPos55 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos55)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp - lngPos55 - str55.Length > 0 && lngTemp - lngPos55 - str55.Length < getTxt.Length)
                    {
                        strYXGW = getTxt.Substring(lngPos55 + str55.Length, lngTemp - lngPos55 - str55.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (lngPos52 < 0 && lngPos21 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos21)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000 && lngTemp - lngPos21 - str21.Length > 0)
                    {
                        strQWHY = getTxt.Substring(lngPos21 + str21.Length, lngTemp - lngPos21 - str21.Length).Replace("：", "").Replace(":", "");
                        if (strQWHY.Length > 500)
                        {
                            strQWHY = strQWHY.Substring(0, 500);
                        }
                    }
                }
                if (strQWHY.Length > 500)
                {
                    strQWHY = strQWHY.Substring(0, 300);
                }
                if (lngPos53 < 0 && lngPos20 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos20)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000 && lngTemp - lngPos20 - str20.Length > 0)
                    {
                        strQWDD = getTxt.Substring(lngPos20 + str20.Length, lngTemp - lngPos20 - str20.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // An expected location longer than 90 characters is reduced to its first 2
                // characters. Expected job is capped at 100 characters, and expected salary at 20
                // characters in both of its branches.
                if (strQWDD.Length > 90)
                {
                    strQWDD = strQWDD.Substring(0, 2);
                }
                if (lngPos55 < 0 && lngPos18 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos18)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000 && lngTemp - lngPos18 - str18.Length > 0)
                    {
                        strYXGW = getTxt.Substring(lngPos18 + str18.Length, lngTemp - lngPos18 - str18.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strYXGW.Length > 100)
                {
                    strYXGW = strYXGW.Substring(0, 100);
                }
                // 当前公司
                string strDQGS = "";
                // Current company comes from 公司名称：, ]公司：, 公司： or 现工作单位：, in that order. Text after
                // the first two of these has its full-width colons and "]" removed, and each
                // branch has its own length cap.
                if (lngPos89 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos89 && dd.Value != str75)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000 && lngTemp - lngPos89 - str89.Length > 0)
                    {
                        strDQGS = getTxt.Substring(lngPos89 + str89.Length, lngTemp - lngPos89 - str89.Length).Replace("：", "").Replace("]", "");
                        if (strDQGS.Length > 30)
                        {
                            strDQGS = strDQGS.Substring(0, 26);
                        }
                    }
                }
                else if (lngPos81 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        // The 公司： label is skipped as a stop here. When its first match is the
                        // tail of "]公司：", it sits one character after lngPos81 and would end the
                        // value before it starts.
                        if (dd.Index > lngPos81 && dd.Value != str75)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000 && lngTemp - lngPos81 - str81.Length > 0)
                    {
                        strDQGS = getTxt.Substring(lngPos81 + str81.Length, lngTemp - lngPos81 - str81.Length).Replace("：", "").Replace("]", "");
                        if (strDQGS.Length > 99)
                        {
                            strDQGS = strDQGS.Substring(0, 99);
                        }
                    }
                }
                else if (lngPos75 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos75)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000 && lngTemp - lngPos75 - str75.Length > 0)
                    {
                        strDQGS = getTxt.Substring(lngPos75 + str75.Length, lngTemp - lngPos75 - str75.Length).Replace("：", "");
                        if (strDQGS.Length > 99)
                        {
                            strDQGS = strDQGS.Substring(0, 99);
                        }
                    }
                }
                else if (lngPos95 > 0)
                {
                    int lngTemp = 1000000;
                    foreach (FlagItem dd in altemp)
                    {
                        if (dd.Index > lngPos95)
                        {
                            if (dd.Index < lngTemp)
                            {
                                lngTemp = dd.Index;
                                string strdd = dd.Value;
                            }
                        }
                    }
                    if (lngTemp != 1000000 && lngTemp - lngPos95 - str95.Length > 0)
                    {
                        strDQGS = getTxt.Substring(lngPos95 + str95.Length, lngTemp - lngPos95 - str95.Length).Replace("：", "");
                        if (strDQGS.Length > 99)
                        {
                            strDQGS = strDQGS.Substring(0, 30);
                        }
                    }
                }
                // These label fallbacks run only when the work loop produced no title: 所任职位：,
                // 现任职务：, 职务：, 职位：, 岗位名称. A long value is cut to 12 characters, with 期望 or 所在
                // removed; a 岗位名称 value is cut before 月薪 when 月薪 appears. Otherwise Get51jobA0206
                // fills strXmGw by reference.
                if (strXmGw.Trim() == "")
                {                    
                    if (lngPos90 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos90)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp != 1000000 && lngTemp - lngPos90 - str90.Length > 0)
                        {
                            strXmGw = getTxt.Substring(lngPos90 + str90.Length, lngTemp - lngPos90 - str90.Length).Replace("：", "");
                            if (strXmGw.Length > 20)
                            {
                                strXmGw = strXmGw.Substring(0, 12).Replace("期望", "");
                            }
                        }
                    }
                    else if (lngPos96 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos96)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp != 1000000 && lngTemp - lngPos96 - str96.Length > 0)
                        {
                            strXmGw = getTxt.Substring(lngPos96 + str96.Length, lngTemp - lngPos96 - str96.Length).Replace("：", "");
                            if (strXmGw.Length > 20)
                            {
                                strXmGw = strXmGw.Substring(0, 12).Replace("期望", "");
                            }
                        }
                    }
                    else if (lngPos83 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos83)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp != 1000000)
                        {
                            strXmGw = getTxt.Substring(lngPos83 + str83.Length, lngTemp - lngPos83 - str83.Length).Replace("：", "");
                            if (strXmGw.Length > 20)
                            {
                                strXmGw = strXmGw.Substring(0, 12).Replace("所在", "");
                            }
                        }
                    }
                    else if (lngPos76 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos76)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp != 1000000)
                        {
                            strXmGw = getTxt.Substring(lngPos76 + str76.Length, lngTemp - lngPos76 - str76.Length).Replace("：", "");
                            if (strXmGw.Length > 20)
                            {
                                strXmGw = strXmGw.Substring(0, 12).Replace("期望","");
                            }
                            strXmGw = strXmGw.Replace("最高", "");
                        }
                    }
                    else if (lngPos88 > 0)
                    {
                        int lngTemp = 1000000;
                        foreach (FlagItem dd in altemp)
                        {
                            if (dd.Index > lngPos88)
                            {
                                if (dd.Index < lngTemp)
                                {
                                    lngTemp = dd.Index;
                                    string strdd = dd.Value;
                                }
                            }
                        }
                        if (lngTemp != 1000000 && lngTemp - lngPos88 - str88.Length > 0)
                        {
                            strXmGw = getTxt.Substring(lngPos88 + str88.Length, lngTemp - lngPos88 - str88.Length).Replace("：", "");
                            if (strXmGw.Length > 20)
                            {
                                int pp2 = strXmGw.IndexOf("月薪");
                                if (pp2 > 0 && pp2 < strXmGw.Length)
                                {
                                    strXmGw = strXmGw.Substring(0, pp2);
                                }
                                else
                                {
                                    strXmGw = strXmGw.Substring(0, 12).Replace("期望", "");
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        Get51jobA0206(getTxt, ref strXmGw);
                    }
                    if (strXmGw.Trim() == "")
                    {
                        // As a last try, a title of 2–25 CJK characters, brackets or slashes
                        // between 所任职位： and 工作地点： is taken. Any title longer than 30 characters is
                        // then reduced to 10.
                        r = new Regex("所任职位：[\u4e00-\u9fa5\\（\\/\\）]{2,25}工作地点：");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strXmGw = gc[0].Value;
                        if (strXmGw.Trim() != "")
                        {
                            strXmGw = strXmGw.Replace("所任职位：", "").Replace("工作地点：", "");
                        }
                    }
                }
                if (strXmGw.Length > 30)
                {
                    strXmGw = strXmGw.Substring(0, 10);
                }
                LsDataAccess.TDataAccess daZP = new TDataAccess();
                try
                {
                    string strZJLX = "";
                    strZJLX = getUser;

                    // An empty getDate becomes the current time. Any other value is parsed and
                    // reformatted. A value Convert.ToDateTime cannot parse throws, the catch after
                    // the insert block takes over, nothing is inserted and the method returns
                    // false.
                    if (getDate == "")
                    {
                        DateTime d10 = DateTime.Now;
                        getDate = d10.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        DateTime d11 = Convert.ToDateTime(getDate);
                        getDate = d11.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    string strValuesZP = "";
                    // strValuesZP follows strFields exactly. The first five values fill
                    // A0201–A0205: strWorkNL, which is still empty at this point and is filled by
                    // the update after the insert, then expected location, industry, job and
                    // salary. After strValues come CreUser (getUser), subject, RDate, A0105
                    // (marital status), F4 (company) and A0206 (title).
                    strValuesZP = strValuesZP + "'" + strWorkNL + "','" + strQWDD.Replace("'", "''") + "'";
                    strValuesZP = strValuesZP + ",'" + strQWHY.Replace("'", "''") + "','" + strYXGW.Replace("'", "''") + "','" + strQWXZ.Replace("'", "''") + "'";
                    strValuesZP = strValuesZP + "," + strValues + ",'" + (strZJLX ?? "").Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + strHym + "','" + strDQGS.Replace("'", "''") + "','" + strXmGw.Replace("'", "''") + "' ";

                    string strFields = "";
                    strFields = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strFields = strFields + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";
                    strSQL = "";
                    strSQL = "insert into ZPResumeInfo(";
                    strSQL = strSQL + strFields;
                    strSQL = strSQL + ")values(";
                    strSQL = strSQL + strValuesZP;
                    strSQL = strSQL + ")";
                    // The batch ends with "select @@IDentity", so ExecuteScalar returns the new
                    // row's ID. obj is used as that ID in every later update and child insert. A
                    // null result skips all follow-up work and the method returns false.
                    strSQL = strSQL + "; select @@IDentity";
                    object obj = daZP.ExecuteScalar(strSQL);
                    if (obj != null)
                    {
                        try
                        {
                            int intNLBegin;
                            int intNLEnd;
                            int intEducationPos;
                            int intZskPos;
                            int intYyPos;
                            int intItskPos;
                            int intPxjlPos;
                            strSQL = "";
                            intNLBegin = -1;
                            intNLEnd = -1;
                            intEducationPos = -1;
                            intZskPos = -1;
                            intYyPos = -1;
                            intItskPos = -1;
                            intPxjlPos = -1;
                            string strCS = "";
                            strCS = getTxt;
                            // The section headings are located only now and added to altemp. They
                            // act as extra stops only for the work-history text cut below, because
                            // every field read earlier has already been computed. When 教育经历 is
                            // missing, 教育背景 is used in its place.
                            intNLBegin = hp.GetMatchIndex(strzwpj, strCS);
                            altemp.Add(new FlagItem(intNLBegin, strzwpj));
                            intNLEnd = hp.GetMatchIndex(strXmjy, strCS);
                            altemp.Add(new FlagItem(intNLEnd, strXmjy));
                            intEducationPos = hp.GetMatchIndex(strjyjl, strCS);
                            if (intEducationPos < 0)
                            {
                                strjyjl = "教育背景";
                                intEducationPos = hp.GetMatchIndex(strjyjl, strCS);
                                altemp.Add(new FlagItem(intEducationPos, strjyjl));
                            }
                            else
                            {
                                altemp.Add(new FlagItem(intEducationPos, strjyjl));
                            }
                            intZskPos = hp.GetMatchIndex(strSkill, strCS);
                            altemp.Add(new FlagItem(intZskPos, strSkill));
                            // The language heading is searched from the education heading onward,
                            // else from the pre-date work heading, else anywhere. This way an
                            // earlier occurrence of 语言能力 does not become the stop.
                            if (intEducationPos > 0)
                            {
                                intYyPos = strCS.IndexOf(strLanguage, intEducationPos);
                                altemp.Add(new FlagItem(intYyPos, strLanguage));
                            }
                            else if (lngPos59a > 0)
                            {
                                intYyPos = strCS.IndexOf(strLanguage, lngPos59a);
                                altemp.Add(new FlagItem(intYyPos, strLanguage));
                            }
                            else
                            {
                                intYyPos = hp.GetMatchIndex(strLanguage, strCS);
                                altemp.Add(new FlagItem(intYyPos, strLanguage));
                            }
                            intItskPos = hp.GetMatchIndex(strItSkill, strCS);
                            altemp.Add(new FlagItem(intItskPos, strItSkill));
                            intPxjlPos = hp.GetMatchIndex(strPxjl, strCS);
                            altemp.Add(new FlagItem(intPxjlPos, strPxjl));
                            string strgrjj = "";
                            string strA0201 = "";
                            //计算求职者经历
                            strA0201 = hp.GetF2(getTxt);
                            if (strA0201.Length > 20)
                            {
                                strA0201 = strA0201.Substring(0, 8);
                            }
                            // strgrjj, the work-history text stored in F1, runs from the 工作经历
                            // heading (lngPos59), else from the pre-date heading (lngPos59a), to
                            // the nearest later label. 居住地 and 专业 are skipped as stops. With no
                            // later label, the rest of the text up to 800 characters is taken.
                            // Apostrophes are doubled.
                            if (lngPos59 > 0)
                            {
                                int lngTemp = 1000000;
                                foreach (FlagItem dd in altemp)
                                {
                                    if (dd.Index > lngPos59)
                                    {
                                        if (dd.Index < lngTemp && dd.Value!=str2 && dd.Value!=str29)
                                        {
                                            lngTemp = dd.Index;
                                            string strdd = dd.Value;
                                        }
                                    }
                                }
                                if (lngTemp != 1000000 && lngTemp - lngPos59 - str59.Length < strCS.Length)
                                {
                                    strgrjj = strCS.Substring(lngPos59 + str59.Length, lngTemp - lngPos59 - str59.Length).Replace("'", "''");
                                }
                                else if (lngTemp == 1000000)
                                {
                                    strgrjj = strCS.Substring(lngPos59 + str59.Length, strCS.Length - lngPos59 - str59.Length).Replace("'", "''");
                                    if (strgrjj.Length > 800)
                                    {
                                        strgrjj = strgrjj.Substring(0, 800);
                                    }
                                }
                            }
                            else if (lngPos59a > 0)
                            {

                                int lngTemp = 1000000;
                                foreach (FlagItem dd in altemp)
                                {
                                    if (dd.Index > lngPos59a)
                                    {
                                        if (dd.Index < lngTemp && dd.Value != str2 && dd.Value != str29)
                                        {
                                            lngTemp = dd.Index;
                                            string strdd = dd.Value;
                                        }
                                    }
                                }
                                if (lngTemp != 1000000 && lngTemp - lngPos59a - str32.Length < strCS.Length)
                                {
                                    strgrjj = strCS.Substring(lngPos59a + str32.Length, lngTemp - lngPos59a - str32.Length).Replace("'", "''");
                                }
                                else if (lngTemp == 1000000)
                                {
                                    strgrjj = strCS.Substring(lngPos59a + str32.Length, strCS.Length - lngPos59a - str32.Length).Replace("'", "''");
                                    if (strgrjj.Length > 800)
                                    {
                                        strgrjj = strgrjj.Substring(0, 800);
                                    }
                                }
                            }
                            // The year work began is derived from the work text. The current
                            // company is taken from the work text first, then from the whole text,
                            // then from the saved work section, and finally from the whole text
                            // through GetF4ForChinaHR. Everything from 行业 onward is cut off the
                            // result.
                            if (strgrjj.Trim() != "")
                            {
                                strWorkNL = hp.GetBeginWorkYear(strgrjj);
                                if (strDQGS.Trim() == "")
                                {
                                    strDQGS = hp.GetF4(strgrjj);
                                }
                            }
                            if (strDQGS.Trim() == "")
                            {
                                strDQGS = hp.GetF4(getTxt);
                                if(strDQGS.Trim()=="")
                                {
                                    if (getTxtWorkbak.Trim() != "")
                                    {
                                        strDQGS = hp.GetF4ForChinaHR(getTxtWorkbak);
                                    }
                                    if(strDQGS=="")
                                    {
                                        strDQGS = hp.GetF4ForChinaHR(getTxt);
                                    }
                                }
                            }
                            if (strDQGS != "")
                            {
                                int lngS = strDQGS.IndexOf("行业");
                                if (lngS > 0)
                                {
                                    strDQGS = strDQGS.Substring(0, lngS);
                                }
                            }

                            strSQL = "";
                            // The update removes "?" from title, name and birth, and sets A0125 to
                            // the row's own ID. Through parameters it writes F4 (company), A0201
                            // (start year), A0110 (education text), F1 (work text, apostrophes
                            // turned into ’) and F2.
                            strSQL = strSQL + "update ZPResumeInfo set A0206=replace(A0206,'?',''),a0101=replace(a0101,'?',''),A0103=replace(A0103,'?','') ";
                            strSQL = strSQL + ",F4=@F4";
                            strSQL = strSQL + ",A0125='" + obj.ToString() + "'";
                            strSQL = strSQL + ",A0201=@A0201";
                            strSQL = strSQL + ",A0110=@A0110";
                            strSQL = strSQL + ",F1=@strF2,F2=@F2 where ID=" + obj.ToString() + "";
                            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(strSQL);
                            System.Data.SqlClient.SqlParameter parameterF3 = myCommand.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                            parameterF3.Value = strgrjj.Replace("'", "’");
                            myCommand.Parameters.AddWithValue("@F4", strDQGS);
                            myCommand.Parameters.AddWithValue("@A0201", strWorkNL ?? "");
                            myCommand.Parameters.AddWithValue("@A0110", getTxt41);
                            myCommand.Parameters.AddWithValue("@F2", strA0201);
                            Da.ExecuteNonQuery(myCommand);
                            try
                            {
                                // A copy of the full text with name, email and phone appended,
                                // each followed by "$$$", goes to ZPResumeInfo_3 under the new ID.
                                // A failure here is caught and does not stop the steps that
                                // follow.
                                strSQL = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + obj.ToString() + ",@Content)";
                                System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(strSQL);
                                System.Data.SqlClient.SqlParameter parameterF4 = myCommand1.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                                parameterF4.Value = getTxt.Replace("'", "’") + "$$$" + strXM.Replace("'", "’") + "$$$" + strEMAIL.Replace("'", "’") + "$$$" + strSJ.Replace("'", "’") + "$$$";
                                Da.ExecuteNonQuery(myCommand1);
                                
                            }
                            catch (System.Exception ex) { }
                            //更新扩展表
                            try
                            {
                                // A second parser, FlagFoxmailResumeAnanly, reads the same text.
                                // Its integer result becomes the CVSource value through
                                // GetCVSource, and its alWork, alEducation and P… properties
                                // supply the child rows and overrides below. Any failure in this
                                // block skips the rest of it, but the method still returns true.
                                FlagFoxmailResumeAnanly FFoxme = new FlagFoxmailResumeAnanly();
                                int intIscn = FFoxme.AnanlyResumeForNewWWW(strSource, getTxt, getUser.ToString(), getSubject, true, true);
                                string strA0164 = GetBaseInfo.GetCVSource(intIscn);
                                string strGSMC = "";
                                string strZWMC = "";
                                if (FFoxme.alWork != null)
                                {
                                    if (FFoxme.alWork.Count > 0)
                                    {
                                        string strWorkInfoList = "";
                                        System.Data.SqlClient.SqlCommand workCommand = new System.Data.SqlClient.SqlCommand();
                                        int intWorkIndex = 0;

                                        foreach (TWork twork in FFoxme.alWork)
                                        {
                                            try
                                            {
                                                // Each work row gets its own parameter names
                                                // (@WYearB0, @WYearB1, …), because all inserts are
                                                // joined into one command text and share one
                                                // SqlCommand. An item that throws is left out of the
                                                // batch text, and the later items still get the next
                                                // index.
                                                string strWorkIdx = (intWorkIndex++).ToString();
                                                int intWorkState = 0;
                                                // Dates are normalized by turning 年, 月, "/" and "."
                                                // into "-" and removing 至. Example: "2010年1月"
                                                // becomes "2010-1-". A leading "-" on the end date
                                                // is removed first when the end is longer than 3
                                                // characters.
                                                string strWorkBegin = twork.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                                string strWorkEnd = twork.strEnd;
                                                if (strWorkEnd.IndexOf("-") == 0 && strWorkEnd.Length > 3)
                                                {
                                                    strWorkEnd = strWorkEnd.Substring(1, strWorkEnd.Length - 1);
                                                }
                                                strWorkEnd = strWorkEnd.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                                // An end date containing 至 or 今 ("to" / "now") marks
                                                // the current job. YearE is stored empty and IsCur
                                                // is set to 1.
                                                if (twork.strEnd.IndexOf("至") >= 0 || twork.strEnd.IndexOf("今") >= 0)
                                                {
                                                    strWorkEnd = "";
                                                    intWorkState = 1;

                                                }
                                                string strTitle = twork.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                                string strDetail = twork.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                                string strCompany = twork.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                                // The first work row's company and title become F4
                                                // and A0206 in the info update below. Those values
                                                // override what the main parse stored there.
                                                if (strGSMC.Trim() == "")
                                                {
                                                    strGSMC = strCompany;
                                                }
                                                if (strZWMC.Trim() == "")
                                                {
                                                    strZWMC = strTitle;
                                                }
                                                strSQL = strWorkInfoList;
                                                strSQL = strSQL + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (";
                                                strSQL = strSQL + obj.ToString() + ",@WYearB" + strWorkIdx + ",@WYearE" + strWorkIdx + ",@WCompany" + strWorkIdx + ",@WF1" + strWorkIdx + ",@WF5" + strWorkIdx + "," + intWorkState + ") "; 
                                                workCommand.Parameters.AddWithValue("@WYearB" + strWorkIdx, strWorkBegin);
                                                workCommand.Parameters.AddWithValue("@WYearE" + strWorkIdx, strWorkEnd);
                                                workCommand.Parameters.AddWithValue("@WCompany" + strWorkIdx, strCompany);
                                                workCommand.Parameters.AddWithValue("@WF1" + strWorkIdx, strTitle);
                                                workCommand.Parameters.AddWithValue("@WF5" + strWorkIdx, strDetail);
                                                strWorkInfoList = strSQL;
                                            }
                                            catch (Exception er) { }
                                        }
                                        if (strWorkInfoList.Trim() != "")
                                        {
                                            workCommand.CommandText = strWorkInfoList;
                                            Da.ExecuteNonQuery(workCommand);
                                        }
                                    }
                                }
                                string strEducationgsmc = "";
                                string strEducationzy = "";
                                try
                                {

                                    string strEducationInfoList = "";
                                    System.Data.SqlClient.SqlCommand eduCommand = new System.Data.SqlClient.SqlCommand();
                                    int intEduIndex = 0;

                                    if (FFoxme.alEducation != null)
                                    {
                                        if (FFoxme.alEducation.Count > 0)
                                        {
                                            foreach (TWork twork in FFoxme.alEducation)
                                            {
                                                // The school and major for the info row come from
                                                // the first education entry. Later entries whose
                                                // title is 大专 or 本科 replace them, so the last such
                                                // entry wins. Example: entries titled 本科 and then 硕士
                                                // keep the 本科 entry.
                                                if (strEducationgsmc == "")
                                                {
                                                    strEducationgsmc = twork.strCompany;
                                                    strEducationzy = twork.strDept;
                                                }
                                                else if (twork.strTitle == "大专" || twork.strTitle == "本科")
                                                {
                                                    strEducationgsmc = twork.strCompany;
                                                    strEducationzy = twork.strDept;
                                                }
                                                strSQL = strEducationInfoList;
                                                strSQL = strSQL + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (";
                                                string strEduIdx = (intEduIndex++).ToString();
                                                strSQL = strSQL + obj.ToString() + ",@EYearB" + strEduIdx + ",@EYearE" + strEduIdx + ",@ESchool" + strEduIdx + ",@EF1" + strEduIdx + ",@EF2" + strEduIdx + ",@EDetail" + strEduIdx + ")"; 
                                                eduCommand.Parameters.AddWithValue("@EYearB" + strEduIdx, twork.strBegin ?? "");
                                                eduCommand.Parameters.AddWithValue("@EYearE" + strEduIdx, twork.strEnd ?? "");
                                                eduCommand.Parameters.AddWithValue("@ESchool" + strEduIdx, twork.strCompany.Replace("'", "'"));
                                                eduCommand.Parameters.AddWithValue("@EF1" + strEduIdx, twork.strDept.Replace("'", "'"));
                                                eduCommand.Parameters.AddWithValue("@EF2" + strEduIdx, twork.strTitle.Replace("'", "'"));
                                                eduCommand.Parameters.AddWithValue("@EDetail" + strEduIdx, twork.strDetail.Replace("'", "'"));
                                                strEducationInfoList = strSQL;
                                            }
                                            if (strEducationInfoList != "")
                                            {
                                                eduCommand.CommandText = strEducationInfoList;
                                                Da.ExecuteNonQuery(eduCommand);
                                            }
                                        }
                                    }
                                }
                                catch (Exception er) { }

                                string strPA0110qc = FFoxme.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                string strPPX1 = FFoxme.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                System.Data.SqlClient.SqlCommand infoCommand = new System.Data.SqlClient.SqlCommand();
                                // A0110 and PX1 are always rewritten from the second parser, which
                                // replaces the education text written earlier. Company, title,
                                // name, residence (through FormatCity), email and CVSource are
                                // added only when the second parser produced a non-empty value.
                                strSQL = "update zpresumeinfo set A0110=@A0110,PX1=@PX1";
                                infoCommand.Parameters.AddWithValue("@A0110", strPA0110qc);
                                infoCommand.Parameters.AddWithValue("@PX1", strPPX1);
                                if (strGSMC.Trim() != "")
                                {
                                    strSQL = strSQL + ",F4=@F4";
                                    infoCommand.Parameters.AddWithValue("@F4", strGSMC);
                                }
                                if (strZWMC.Trim() != "")
                                {
                                    strSQL = strSQL + ",A0206=@A0206";
                                    infoCommand.Parameters.AddWithValue("@A0206", strZWMC);
                                }

                                if (FFoxme.Pusernamejob.Trim() != "")
                                {
                                    strSQL = strSQL + ",A0101=@A0101";
                                    infoCommand.Parameters.AddWithValue("@A0101", FFoxme.Pusernamejob);
                                }

                                if (FFoxme.PjuzhuAdd.Trim() != "")
                                {
                                    strSQL = strSQL + ",A0112=@A0112";
                                    infoCommand.Parameters.AddWithValue("@A0112", hp.FormatCity(FFoxme.PjuzhuAdd));
                                }
                                if (FFoxme.Pemail.Trim() != "")
                                {
                                    strSQL = strSQL + ",A0122=@A0122";
                                    infoCommand.Parameters.AddWithValue("@A0122", FFoxme.Pemail);
                                }
                                if (strA0164.Trim() != "")
                                {
                                    strSQL = strSQL + ",CVSource=@CVSource";
                                    infoCommand.Parameters.AddWithValue("@CVSource", strA0164);
                                }
                                strSQL = strSQL + " where id=" + obj.ToString() + "";
                                infoCommand.CommandText = strSQL;
                                Da.ExecuteNonQuery(infoCommand);
                                // School and Major are updated only when both are non-empty.
                                if (strEducationgsmc.Trim() != "" && strEducationzy.Trim() != "")
                                {
                                    strSQL = "update zpresumeinfo set School=@School,Major=@Major where ID=" + obj.ToString() + "";
                                    System.Data.SqlClient.SqlCommand schoolCommand = new System.Data.SqlClient.SqlCommand(strSQL);
                                    schoolCommand.Parameters.AddWithValue("@School", strEducationgsmc);
                                    schoolCommand.Parameters.AddWithValue("@Major", strEducationzy);
                                    Da.ExecuteNonQuery(schoolCommand);
                                }
                            }
                            catch (System.Exception ef) { }
                            // Annual salary goes to A01099 only when strNX is all numeric, as in
                            // the 目前薪资 ×10000 case. That update sits outside the extension-table
                            // try, so a failure there is caught by the outer handler, which still
                            // returns true.
                            if (strNX != "" && GetBaseInfo.IsNum(strNX))
                            {
                                strSQL = "update ZPResumeInfo set A01099=@A01099 where ID=" + obj.ToString() + "";
                                System.Data.SqlClient.SqlCommand nxCommand = new System.Data.SqlClient.SqlCommand(strSQL);
                                nxCommand.Parameters.AddWithValue("@A01099", strNX);
                                Da.ExecuteNonQuery(nxCommand);
                            }
                            return true;
                        }
                        catch (System.Exception ee)
                        {
                            // Once the insert has returned an ID, the result is true even if a
                            // follow-up step failed, so callers cannot tell whether the row is
                            // complete.
                            return true;
                        }
                    }
                }
                catch
                {
                }

                #endregion

            }
            catch (System.Exception ex)
            {
               
            }
            // Reached when the insert returned no ID, when the insert or date handling threw, or
            // when earlier parsing threw. No duplicate is reported in any of these cases.
            return false;
        }
    }
}
