using LsDataAccess;
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Parses one résumé into the P* output fields and the alWork list. getTxt is the plain
        /// text and is searched throughout; sourceHtml is only used for a few name patterns and the
        /// A0206 helpers. strFileName is a last-resort source for a job title. fromFlag selects the
        /// extra date handling at the end (4 and 2). Returns true when the whole pass completes and
        /// false if anything escapes the outer catch, so a false result can leave some P* fields
        /// already set.
        /// </summary>
        public bool FlagFoxmailInfoFor58Com20180706(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName)
        {
            // Created here so the phone-based lookup further down can reuse it; it is only used
            // once.
            TDataAccess tDataAccess = new TDataAccess();
            // Kept outside the try so the text of the last query is still in scope if something
            // fails.
            string sql = "";
            try
            {
                // Vertical tab characters are removed before any index is taken, so every position
                // computed below refers to the cleaned text.
                getTxt = getTxt.Replace("\u000b", "");
                GetBaseInfo getBaseInfo = new GetBaseInfo();
                ClearHtml clearHtml = new ClearHtml();
                string baseInfoFlag = "基本信息";
                // num is never read again in this method, so neither this search nor its fallback
                // below affects the output.
                int num = getBaseInfo.GetMatchIndex(baseInfoFlag, getTxt);
                if (num < 0)
                {
                    num = getBaseInfo.GetMatchIndex("个人信息", getTxt);
                }
                // Every label found in the text is added here as (position, label). A field's
                // value is later cut from the end of its own label up to the nearest label that
                // follows it. Adding or removing a label here therefore moves the end of every
                // field that sits just before it in a résumé.
                ArrayList arrayList = new ArrayList();
                // The full-width colon variant is tried first, then the half-width one, then the
                // bare word. The label length used to cut the value has to match the variant
                // actually found, or one colon character stays in the name.
                string text = "姓名：";
                string text2 = "性别";
                string text3 = "居住地";
                string text4 = "工作年限";
                string text5 = "户口";
                string text6 = "目前年薪";
                string text7 = "地址";
                string text8 = "邮编";
                string homePhoneFlag = "家庭电话";
                string text9 = "移动电话";
                string text10 = "个人主页";
                string text11 = "公司电话";
                string text12 = "传呼机";
                string text13 = "证件类型";
                string text14 = "证件号";
                string text15 = "毕业学校";
                string text16 = "学历";
                string text17 = "联系电话";
                string text18 = "年龄";
                string text19 = "工作类型";
                string text20 = "教育程度";
                // This label is matched literally and is unlikely to occur in real text, so it
                // rarely adds a boundary; text100 and the regex fallbacks are what actually find
                // the expected position.
                string text21 = "期望职位xxxx";
                string text22 = "期望薪资";
                string text23 = "期望工作地点";
                string text24 = "期望行业";
                string text25 = "职业专长";
                string text26 = "电子邮箱";
                string text27 = "电话";
                string text28 = "求职意向";
                string text29 = "到岗所需时间";
                string text30 = "出生日期";
                string text31 = "现住址";
                string text32 = "专业";
                string text33 = "出生年月";
                string text34 = "出身年月";
                string text35 = "工作经验";
                string text36 = "学历以及专业";
                string text37 = "E-mail";
                string text38 = "原籍";
                string text39 = "政治面貌";
                string text40 = "民族：";
                string text41 = "毕业院校";
                string text42 = "自我评价";
                string text43 = "教育经历";
                string text44 = "教育背景";
                string text45 = "项目经验";
                string text46 = "语言能力";
                string text47 = "手机";
                string text48 = "Email";
                string text49 = "IT技能";
                string text50 = "电子邮件";
                string text51 = "特长技能";
                string text52 = "籍贯";
                string text53 = "希望行业";
                string text54 = "目标地点";
                string text55 = "期望工资";
                string text56 = "目标职能";
                string text57 = "期望薪金";
                string text58 = "英语水平";
                string text59 = "技术特长";
                string workExpFlag = "工作经历";
                string text60 = "出生地";
                string dormPhoneFlag = "宿舍电话";
                string text61 = "户口所在地";
                string text62 = "期望工作地区";
                string text63 = "目前单位";
                string text64 = "个人评价";
                string text65 = "培训经历";
                string projectFlag = "项目经历";
                string text66 = "国籍";
                string text67 = "QQ";
                string text68 = "期望从事职业";
                string text69 = "教育培训";
                string text70 = "语言水平";
                string text71 = "目前状况";
                string text72 = "到岗时间";
                string text73 = "婚姻状况";
                string text74 = "期望年薪";
                string text75 = "家庭地址";
                string text76 = "附加信息";
                string text77 = "期望从事行业";
                string text78 = "期望月薪";
                string sexFlag2 = "性別";
                string text79 = "身高";
                string text80 = "公司性质";
                string text81 = "工作性质";
                string text82 = "期望薪水";
                string text83 = "身份证号";
                string text84 = "薪酬要求";
                string currentWorkFlag = "目前从事工作情况";
                string text85 = "工作简历";
                string text86 = "个人技能及特长";
                string text87 = "学习简历";
                string text88 = "外语及水平";
                string text89 = "目前从事岗位";
                string householdFlag = "户籍所在地";
                string text90 = "从事现岗位时间";
                string text91 = "公司名称：";
                string text92 = "所任职位：";
                string text93 = "目前薪金：";
                string text94 = "职业发展意向：";
                string text95 = "期望地点：";
                string text96 = "期望月薪：";
                string text97 = "所在地：";
                string text98 = "个人信息";
                string text99 = "所属行业";
                string text100 = "期望职位：";
                string text101 = "目前岗位：";
                string text102 = "目前薪资：";
                string text103 = "公司：";
                string text104 = "行业：";
                string text105 = "]公司：";
                string text106 = "所在公司：";
                string text107 = "工作描叙：";
                string text108 = "工作职位：";
                string text109 = "最近工作";
                string text110 = "推荐职位：";
                string text111 = "CurrentWorkingPlace:";
                string text112 = "DateofBirth：";
                string text113 = "中文名：";
                string text114 = "学校：";
                string text115 = "汇报对象";
                string text116 = "教育培训";
                string text117 = "其它技能";
                string text118 = "部门：";
                string text119 = "查看简历联系方式";
                string text120 = "薪酬福利";
                string text121 = "拟推荐岗位：";
                string text122 = "外语和技能";
                // Finds the first "year-month to year-month" range in the text, with a leading 1
                // or 2 on each year. A match would read like "2015.03-2018.07" or
                // "2015年3月至2018年7月". It is used only to pick the work-history heading that comes
                // just before the first date range.
                int num2 = getBaseInfo.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                // The name label, with position -1 when it is not found. A position of 0 is
                // treated as "not found" by several checks below (for example num3 > 0 before the
                // phone search), but the name extraction itself accepts num3 >= 0.
                int num3 = getBaseInfo.GetMatchIndex(text, getTxt);
                if (num3 < 0)
                {
                    text = "姓名:";
                    num3 = getBaseInfo.GetMatchIndex(text, getTxt);
                    if (num3 < 0)
                    {
                        text = "姓名";
                        num3 = getBaseInfo.GetMatchIndex(text, getTxt);
                    }
                }
                // Entries are added even when the index is -1. Every boundary search below only
                // takes entries with an index greater than the field start, so the -1 entries
                // never act as boundaries.
                arrayList.Add(new FlagItem(num3, text));
                int matchIndex = getBaseInfo.GetMatchIndex(text2, getTxt);
                arrayList.Add(new FlagItem(matchIndex, text2));
                int num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                // Residence label fallbacks, tried in order. text3 is overwritten with the label
                // that matched so the later cut skips the correct number of characters. If none
                // match, text3 ends up as the last candidate and num4 stays -1.
                if (num4 < 0)
                {
                    text3 = "目前所在城市";
                    num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                    if (num4 < 0)
                    {
                        text3 = "现居：";
                        num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                        if (num4 < 0)
                        {
                            text3 = "家庭住址：";
                            num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                            if (num4 < 0)
                            {
                                text3 = "目前所在地：";
                                num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                                if (num4 < 0)
                                {
                                    text3 = "所在地：";
                                    num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                                    if (num4 < 0)
                                    {
                                        text3 = "工作地：";
                                        num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                                        if (num4 < 0)
                                        {
                                            text3 = "地址：";
                                            num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                                            if (num4 < 0)
                                            {
                                                text3 = "城市：";
                                                num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                                                if (num4 < 0)
                                                {
                                                    text3 = "所在地区：";
                                                    num4 = getBaseInfo.GetMatchIndex(text3, getTxt);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                arrayList.Add(new FlagItem(num4, text3));
                int matchIndex2 = getBaseInfo.GetMatchIndex(text4, getTxt);
                arrayList.Add(new FlagItem(matchIndex2, text4));
                int matchIndex3 = getBaseInfo.GetMatchIndex(text5, getTxt);
                arrayList.Add(new FlagItem(matchIndex3, text5));
                int matchIndex4 = getBaseInfo.GetMatchIndex(text6, getTxt);
                arrayList.Add(new FlagItem(matchIndex4, text6));
                int matchIndex5 = getBaseInfo.GetMatchIndex(text7, getTxt);
                arrayList.Add(new FlagItem(matchIndex5, text7));
                int matchIndex6 = getBaseInfo.GetMatchIndex(text8, getTxt);
                arrayList.Add(new FlagItem(matchIndex6, text8));
                int matchIndex7 = getBaseInfo.GetMatchIndex(text9, getTxt);
                arrayList.Add(new FlagItem(matchIndex7, text9));
                int matchIndex8 = getBaseInfo.GetMatchIndex(homePhoneFlag, getTxt);
                arrayList.Add(new FlagItem(matchIndex8, homePhoneFlag));
                int matchIndex9 = getBaseInfo.GetMatchIndex(text10, getTxt);
                arrayList.Add(new FlagItem(matchIndex9, text10));
                int matchIndex10 = getBaseInfo.GetMatchIndex(text11, getTxt);
                arrayList.Add(new FlagItem(matchIndex10, text11));
                int matchIndex11 = getBaseInfo.GetMatchIndex(text12, getTxt);
                arrayList.Add(new FlagItem(matchIndex11, text12));
                int matchIndex12 = getBaseInfo.GetMatchIndex(text13, getTxt);
                arrayList.Add(new FlagItem(matchIndex12, text13));
                int matchIndex13 = getBaseInfo.GetMatchIndex(text14, getTxt);
                arrayList.Add(new FlagItem(matchIndex13, text14));
                int matchIndex14 = getBaseInfo.GetMatchIndex(text15, getTxt);
                arrayList.Add(new FlagItem(matchIndex14, text15));
                int matchIndex15 = getBaseInfo.GetMatchIndex(text16, getTxt);
                arrayList.Add(new FlagItem(matchIndex15, text16));
                int matchIndex16 = getBaseInfo.GetMatchIndex(text17, getTxt);
                arrayList.Add(new FlagItem(matchIndex16, text17));
                int matchIndex17 = getBaseInfo.GetMatchIndex(text18, getTxt);
                arrayList.Add(new FlagItem(matchIndex17, text18));
                int matchIndex18 = getBaseInfo.GetMatchIndex(text19, getTxt);
                arrayList.Add(new FlagItem(matchIndex18, text19));
                int matchIndex19 = getBaseInfo.GetMatchIndex(text20, getTxt);
                arrayList.Add(new FlagItem(matchIndex19, text20));
                int matchIndex20 = getBaseInfo.GetMatchIndex(text21, getTxt);
                arrayList.Add(new FlagItem(matchIndex20, text21));
                int matchIndex21 = getBaseInfo.GetMatchIndex(text22, getTxt);
                arrayList.Add(new FlagItem(matchIndex21, text22));
                int matchIndex22 = getBaseInfo.GetMatchIndex(text23, getTxt);
                arrayList.Add(new FlagItem(matchIndex22, text23));
                int matchIndex23 = getBaseInfo.GetMatchIndex(text24, getTxt);
                arrayList.Add(new FlagItem(matchIndex23, text24));
                int matchIndex24 = getBaseInfo.GetMatchIndex(text25, getTxt);
                arrayList.Add(new FlagItem(matchIndex24, text25));
                int matchIndex25 = getBaseInfo.GetMatchIndex(text26, getTxt);
                arrayList.Add(new FlagItem(matchIndex25, text26));
                int matchIndex26 = getBaseInfo.GetMatchIndex(text27, getTxt);
                arrayList.Add(new FlagItem(matchIndex26, text27));
                int matchIndex27 = getBaseInfo.GetMatchIndex(text28, getTxt);
                arrayList.Add(new FlagItem(matchIndex27, text28));
                int matchIndex28 = getBaseInfo.GetMatchIndex(text29, getTxt);
                arrayList.Add(new FlagItem(matchIndex28, text29));
                int matchIndex29 = getBaseInfo.GetMatchIndex(text30, getTxt);
                arrayList.Add(new FlagItem(matchIndex29, text30));
                int matchIndex30 = getBaseInfo.GetMatchIndex(text31, getTxt);
                arrayList.Add(new FlagItem(matchIndex30, text31));
                int matchIndex31 = getBaseInfo.GetMatchIndex(text33, getTxt);
                arrayList.Add(new FlagItem(matchIndex31, text33));
                int matchIndex32 = getBaseInfo.GetMatchIndex(text34, getTxt);
                arrayList.Add(new FlagItem(matchIndex32, text34));
                // Uses the last occurrence of this label rather than the first, so a summary line
                // near the top does not count as the start of the experience section.
                int num5 = getTxt.LastIndexOf(text35);
                arrayList.Add(new FlagItem(num5, text35));
                int matchIndex33 = getBaseInfo.GetMatchIndex(text36, getTxt);
                arrayList.Add(new FlagItem(matchIndex33, text36));
                int matchIndex34 = getBaseInfo.GetMatchIndex(text37, getTxt);
                arrayList.Add(new FlagItem(matchIndex34, text37));
                int matchIndex35 = getBaseInfo.GetMatchIndex(text38, getTxt);
                arrayList.Add(new FlagItem(matchIndex35, text38));
                int matchIndex36 = getBaseInfo.GetMatchIndex(text39, getTxt);
                arrayList.Add(new FlagItem(matchIndex36, text39));
                int matchIndex37 = getBaseInfo.GetMatchIndex(text40, getTxt);
                arrayList.Add(new FlagItem(matchIndex37, text40));
                int matchIndex38 = getBaseInfo.GetMatchIndex(text41, getTxt);
                arrayList.Add(new FlagItem(matchIndex38, text41));
                int matchIndex39 = getBaseInfo.GetMatchIndex(text42, getTxt);
                // Whichever self-assessment label matched is stored, so the boundary list holds
                // the actual wording.
                if (matchIndex39 < 0)
                {
                    text42 = "自我描述";
                    matchIndex39 = getBaseInfo.GetMatchIndex(text42, getTxt);
                }
                arrayList.Add(new FlagItem(matchIndex39, text42));
                // Education heading fallbacks. The first hit wins, and text43 keeps the label that
                // matched so num6 + text43.Length lands just after it.
                int num6 = getBaseInfo.GetMatchIndex(text43, getTxt);
                if (num6 < 0)
                {
                    text43 = "教育/培训";
                    num6 = getBaseInfo.GetMatchIndex(text43, getTxt);
                }
                if (num6 < 0)
                {
                    text43 = "学历教育";
                    num6 = getBaseInfo.GetMatchIndex(text43, getTxt);
                }
                if (num6 < 0)
                {
                    text43 = "教育背景";
                    num6 = getBaseInfo.GetMatchIndex(text43, getTxt);
                }
                if (num6 < 0)
                {
                    text43 = "教育培训经历";
                    num6 = getBaseInfo.GetMatchIndex(text43, getTxt);
                }
                if (num6 < 0)
                {
                    text43 = "教育状况：";
                    num6 = getBaseInfo.GetMatchIndex(text43, getTxt);
                }
                arrayList.Add(new FlagItem(num6, text43));
                int matchIndex40 = getBaseInfo.GetMatchIndex(text44, getTxt);
                arrayList.Add(new FlagItem(matchIndex40, text44));
                // The project heading is searched with several wordings. text45 keeps the last
                // candidate tried, and its length is used when cutting the project text.
                int num7 = getBaseInfo.GetMatchIndex(text45, getTxt);
                if (num7 < 0)
                {
                    text45 = "项目经历：";
                    num7 = getBaseInfo.GetMatchIndex(text45, getTxt);
                    if (num7 < 0)
                    {
                        text45 = "项目经历";
                        num7 = getBaseInfo.GetMatchIndex(text45, getTxt);
                    }
                    if (num7 < 0)
                    {
                        text45 = "项目经验";
                        num7 = getBaseInfo.GetMatchIndex(text45, getTxt);
                    }
                    if (num7 < 0)
                    {
                        text45 = "项目背景";
                        num7 = getBaseInfo.GetMatchIndex(text45, getTxt);
                    }
                }
                arrayList.Add(new FlagItem(num7, text45));
                int num8 = getBaseInfo.GetMatchIndex(text46, getTxt);
                if (num8 < 0)
                {
                    text46 = "语言:";
                    num8 = getBaseInfo.GetMatchIndex(text46, getTxt);
                }
                arrayList.Add(new FlagItem(num8, text46));
                int matchIndex41 = getBaseInfo.GetMatchIndex(text47, getTxt);
                arrayList.Add(new FlagItem(matchIndex41, text47));
                // Case-insensitive search for "email". Lowercasing keeps all character positions
                // the same, so the index is valid in getTxt.
                int matchIndex42 = getTxt.ToLower().IndexOf("email");
                arrayList.Add(new FlagItem(matchIndex42, text48));
                // Case-insensitive for the same reason as the email search, so "IT技能" and "it技能"
                // both match.
                int matchIndex43 = getTxt.ToLower().IndexOf("it技能");
                arrayList.Add(new FlagItem(matchIndex43, text49));
                int matchIndex44 = getBaseInfo.GetMatchIndex(text50, getTxt);
                arrayList.Add(new FlagItem(matchIndex44, text50));
                int num9 = getBaseInfo.GetMatchIndex(text51, getTxt);
                if (num9 < 0)
                {
                    text51 = "技能特长";
                    num9 = getBaseInfo.GetMatchIndex(text51, getTxt);
                }
                if (num9 < 0)
                {
                    text51 = "学识技能：";
                    num9 = getBaseInfo.GetMatchIndex(text51, getTxt);
                }
                arrayList.Add(new FlagItem(num9, text51));
                int matchIndex45 = getBaseInfo.GetMatchIndex(text52, getTxt);
                arrayList.Add(new FlagItem(matchIndex45, text52));
                int matchIndex46 = getBaseInfo.GetMatchIndex(text53, getTxt);
                arrayList.Add(new FlagItem(matchIndex46, text53));
                int matchIndex47 = getBaseInfo.GetMatchIndex(text54, getTxt);
                arrayList.Add(new FlagItem(matchIndex47, text54));
                int matchIndex48 = getBaseInfo.GetMatchIndex(text55, getTxt);
                arrayList.Add(new FlagItem(matchIndex48, text55));
                int matchIndex49 = getBaseInfo.GetMatchIndex(text56, getTxt);
                arrayList.Add(new FlagItem(matchIndex49, text56));
                int matchIndex50 = getBaseInfo.GetMatchIndex(text57, getTxt);
                arrayList.Add(new FlagItem(matchIndex50, text57));
                int matchIndex51 = getBaseInfo.GetMatchIndex(text58, getTxt);
                arrayList.Add(new FlagItem(matchIndex51, text58));
                int matchIndex52 = getBaseInfo.GetMatchIndex(text59, getTxt);
                arrayList.Add(new FlagItem(matchIndex52, text59));
                // The work-history heading is taken as the last occurrence that comes before the
                // first date range (num2). That skips earlier mentions such as a table of
                // contents. If there is no such occurrence, the first occurrence anywhere is used.
                int num10 = -1;
                // num2 must be positive: Substring(0, 0) would give an empty string, and a
                // negative length would throw.
                if (num2 > 0)
                {
                    num10 = getTxt.Substring(0, num2).LastIndexOf(workExpFlag);
                }
                if (num10 == -1)
                {
                    num10 = getBaseInfo.GetMatchIndex(workExpFlag, getTxt);
                }
                arrayList.Add(new FlagItem(num10, workExpFlag));
                int matchIndex53 = getBaseInfo.GetMatchIndex(text60, getTxt);
                arrayList.Add(new FlagItem(matchIndex53, text60));
                int matchIndex54 = getBaseInfo.GetMatchIndex(dormPhoneFlag, getTxt);
                arrayList.Add(new FlagItem(matchIndex54, dormPhoneFlag));
                int matchIndex55 = getBaseInfo.GetMatchIndex(text61, getTxt);
                arrayList.Add(new FlagItem(matchIndex55, text61));
                int matchIndex56 = getBaseInfo.GetMatchIndex(text62, getTxt);
                arrayList.Add(new FlagItem(matchIndex56, text62));
                int matchIndex57 = getBaseInfo.GetMatchIndex(text63, getTxt);
                arrayList.Add(new FlagItem(matchIndex57, text63));
                int matchIndex58 = getBaseInfo.GetMatchIndex(text64, getTxt);
                arrayList.Add(new FlagItem(matchIndex58, text64));
                int matchIndex59 = getBaseInfo.GetMatchIndex(text65, getTxt);
                arrayList.Add(new FlagItem(matchIndex59, text65));
                int matchIndex60 = getBaseInfo.GetMatchIndex(projectFlag, getTxt);
                arrayList.Add(new FlagItem(matchIndex60, projectFlag));
                int matchIndex61 = getBaseInfo.GetMatchIndex(text66, getTxt);
                arrayList.Add(new FlagItem(matchIndex61, text66));
                int matchIndex62 = getBaseInfo.GetMatchIndex(text67, getTxt);
                arrayList.Add(new FlagItem(matchIndex62, text67));
                int matchIndex63 = getBaseInfo.GetMatchIndex(text68, getTxt);
                arrayList.Add(new FlagItem(matchIndex63, text68));
                int matchIndex64 = getBaseInfo.GetMatchIndex(text69, getTxt);
                arrayList.Add(new FlagItem(matchIndex64, text69));
                int matchIndex65 = getBaseInfo.GetMatchIndex(text70, getTxt);
                arrayList.Add(new FlagItem(matchIndex65, text70));
                int matchIndex66 = getBaseInfo.GetMatchIndex(text71, getTxt);
                arrayList.Add(new FlagItem(matchIndex66, text71));
                int matchIndex67 = getBaseInfo.GetMatchIndex(text72, getTxt);
                arrayList.Add(new FlagItem(matchIndex67, text72));
                int matchIndex68 = getBaseInfo.GetMatchIndex(text73, getTxt);
                arrayList.Add(new FlagItem(matchIndex68, text73));
                int matchIndex69 = getBaseInfo.GetMatchIndex(text74, getTxt);
                arrayList.Add(new FlagItem(matchIndex69, text74));
                int matchIndex70 = getBaseInfo.GetMatchIndex(text75, getTxt);
                arrayList.Add(new FlagItem(matchIndex70, text75));
                int matchIndex71 = getBaseInfo.GetMatchIndex(text76, getTxt);
                arrayList.Add(new FlagItem(matchIndex71, text76));
                int matchIndex72 = getBaseInfo.GetMatchIndex(text77, getTxt);
                arrayList.Add(new FlagItem(matchIndex72, text77));
                int matchIndex73 = getBaseInfo.GetMatchIndex(text78, getTxt);
                arrayList.Add(new FlagItem(matchIndex73, text78));
                int matchIndex74 = getBaseInfo.GetMatchIndex(sexFlag2, getTxt);
                arrayList.Add(new FlagItem(matchIndex74, sexFlag2));
                int matchIndex75 = getBaseInfo.GetMatchIndex(text79, getTxt);
                arrayList.Add(new FlagItem(matchIndex75, text79));
                int matchIndex76 = getBaseInfo.GetMatchIndex(text80, getTxt);
                arrayList.Add(new FlagItem(matchIndex76, text80));
                int matchIndex77 = getBaseInfo.GetMatchIndex(text81, getTxt);
                arrayList.Add(new FlagItem(matchIndex77, text81));
                int matchIndex78 = getBaseInfo.GetMatchIndex(text82, getTxt);
                arrayList.Add(new FlagItem(matchIndex78, text82));
                int matchIndex79 = getBaseInfo.GetMatchIndex(text83, getTxt);
                arrayList.Add(new FlagItem(matchIndex79, text83));
                int matchIndex80 = getBaseInfo.GetMatchIndex(text84, getTxt);
                arrayList.Add(new FlagItem(matchIndex80, text84));
                int matchIndex81 = getBaseInfo.GetMatchIndex(currentWorkFlag, getTxt);
                arrayList.Add(new FlagItem(matchIndex81, currentWorkFlag));
                int matchIndex82 = getBaseInfo.GetMatchIndex(text85, getTxt);
                arrayList.Add(new FlagItem(matchIndex82, text85));
                int matchIndex83 = getBaseInfo.GetMatchIndex(text86, getTxt);
                arrayList.Add(new FlagItem(matchIndex83, text86));
                int matchIndex84 = getBaseInfo.GetMatchIndex(text87, getTxt);
                arrayList.Add(new FlagItem(matchIndex84, text87));
                int matchIndex85 = getBaseInfo.GetMatchIndex(text88, getTxt);
                arrayList.Add(new FlagItem(matchIndex85, text88));
                int matchIndex86 = getBaseInfo.GetMatchIndex(text89, getTxt);
                arrayList.Add(new FlagItem(matchIndex86, text89));
                int matchIndex87 = getBaseInfo.GetMatchIndex(householdFlag, getTxt);
                arrayList.Add(new FlagItem(matchIndex87, householdFlag));
                int matchIndex88 = getBaseInfo.GetMatchIndex(text90, getTxt);
                arrayList.Add(new FlagItem(matchIndex88, text90));
                int matchIndex89 = getBaseInfo.GetMatchIndex(text91, getTxt);
                arrayList.Add(new FlagItem(matchIndex89, text91));
                int matchIndex90 = getBaseInfo.GetMatchIndex(text92, getTxt);
                arrayList.Add(new FlagItem(matchIndex90, text92));
                int matchIndex91 = getBaseInfo.GetMatchIndex(text93, getTxt);
                arrayList.Add(new FlagItem(matchIndex91, text93));
                int matchIndex92 = getBaseInfo.GetMatchIndex(text94, getTxt);
                arrayList.Add(new FlagItem(matchIndex92, text94));
                int matchIndex93 = getBaseInfo.GetMatchIndex(text95, getTxt);
                arrayList.Add(new FlagItem(matchIndex93, text95));
                int matchIndex94 = getBaseInfo.GetMatchIndex(text96, getTxt);
                arrayList.Add(new FlagItem(matchIndex94, text96));
                int matchIndex95 = getBaseInfo.GetMatchIndex(text97, getTxt);
                arrayList.Add(new FlagItem(matchIndex95, text97));
                int matchIndex96 = getBaseInfo.GetMatchIndex(text98, getTxt);
                arrayList.Add(new FlagItem(matchIndex96, text98));
                int matchIndex97 = getBaseInfo.GetMatchIndex(text99, getTxt);
                arrayList.Add(new FlagItem(matchIndex97, text99));
                int matchIndex99 = getBaseInfo.GetMatchIndex(text101, getTxt);
                arrayList.Add(new FlagItem(matchIndex99, text101));
                int matchIndex100 = getBaseInfo.GetMatchIndex(text102, getTxt);
                arrayList.Add(new FlagItem(matchIndex100, text102));
                int matchIndex101 = getBaseInfo.GetMatchIndex(text103, getTxt);
                arrayList.Add(new FlagItem(matchIndex101, text103));
                // The expected-position label is first searched only after the company label. This
                // avoids picking up a copy that sits in a header above the company. The result is
                // shifted back to a position in the full text by adding matchIndex101.
                int num11 = 0;
                // The bounds check keeps Substring from throwing when the company label is at the
                // very end of the text.
                if (matchIndex101 > 0 && matchIndex101 < getTxt.Length)
                {
                    num11 = getBaseInfo.GetMatchIndex(text100, getTxt.Substring(matchIndex101, getTxt.Length - matchIndex101));
                    if (num11 > 0)
                    {
                        num11 += matchIndex101;
                    }
                    arrayList.Add(new FlagItem(num11, text100));
                }
                // The fallback searches the whole text and adds a second entry. The list can then
                // hold this label twice; both entries only serve as boundaries.
                if (num11 <= 0)
                {
                    num11 = getBaseInfo.GetMatchIndex(text100, getTxt);
                    arrayList.Add(new FlagItem(num11, text100));
                }
                int matchIndex102 = getBaseInfo.GetMatchIndex(text104, getTxt);
                arrayList.Add(new FlagItem(matchIndex102, text104));
                int matchIndex103 = getBaseInfo.GetMatchIndex(text105, getTxt);
                arrayList.Add(new FlagItem(matchIndex103, text105));
                // Tries "所在公司：" first and then "公司："; text106 keeps whichever matched.
                int num12 = getBaseInfo.GetMatchIndex(text106, getTxt);
                if (num12 < 0)
                {
                    text106 = "公司：";
                    num12 = getBaseInfo.GetMatchIndex(text106, getTxt);
                }
                arrayList.Add(new FlagItem(num12, text106));
                int matchIndex104 = getBaseInfo.GetMatchIndex(text107, getTxt);
                arrayList.Add(new FlagItem(matchIndex104, text107));
                int matchIndex105 = getBaseInfo.GetMatchIndex(text108, getTxt);
                arrayList.Add(new FlagItem(matchIndex105, text108));
                int matchIndex106 = getBaseInfo.GetMatchIndex(text109, getTxt);
                arrayList.Add(new FlagItem(matchIndex106, text109));
                int matchIndex107 = getBaseInfo.GetMatchIndex(text110, getTxt);
                arrayList.Add(new FlagItem(matchIndex107, text110));
                int matchIndex108 = getBaseInfo.GetMatchIndex(text111, getTxt);
                arrayList.Add(new FlagItem(matchIndex108, text111));
                // Date-of-birth label fallback to "生日："; text112 keeps the label that matched.
                int num13 = getBaseInfo.GetMatchIndex(text112, getTxt);
                if (num13 < 0)
                {
                    text112 = "生日：";
                    num13 = getBaseInfo.GetMatchIndex(text112, getTxt);
                }
                arrayList.Add(new FlagItem(num13, text112));
                int matchIndex109 = getBaseInfo.GetMatchIndex(text113, getTxt);
                arrayList.Add(new FlagItem(matchIndex109, text113));
                int matchIndex110 = getBaseInfo.GetMatchIndex(text114, getTxt);
                arrayList.Add(new FlagItem(matchIndex110, text114));
                int matchIndex111 = getBaseInfo.GetMatchIndex(text115, getTxt);
                arrayList.Add(new FlagItem(matchIndex111, text115));
                int matchIndex112 = getBaseInfo.GetMatchIndex(text116, getTxt);
                arrayList.Add(new FlagItem(matchIndex112, text116));
                int num14 = getBaseInfo.GetMatchIndex(text117, getTxt);
                if (num14 < 0)
                {
                    text117 = "其他：";
                    num14 = getBaseInfo.GetMatchIndex(text117, getTxt);
                }
                arrayList.Add(new FlagItem(num14, text117));
                int matchIndex113 = getBaseInfo.GetMatchIndex(text118, getTxt);
                arrayList.Add(new FlagItem(matchIndex113, text118));
                int matchIndex114 = getBaseInfo.GetMatchIndex(text119, getTxt);
                arrayList.Add(new FlagItem(matchIndex114, text119));
                int matchIndex115 = getBaseInfo.GetMatchIndex(text120, getTxt);
                arrayList.Add(new FlagItem(matchIndex115, text120));
                int matchIndex116 = getBaseInfo.GetMatchIndex(text121, getTxt);
                arrayList.Add(new FlagItem(matchIndex116, text121));
                int matchIndex117 = getBaseInfo.GetMatchIndex(text122, getTxt);
                arrayList.Add(new FlagItem(matchIndex117, text122));
                // Phone numbers are filled by the helper calls below. homePhone and workPhone are
                // only set further down, from their labels.
                string phone = "";
                string homePhone = "";
                string workPhone = "";
                try
                {
                    // One format's phone pattern is tried first. If it gives nothing, the text
                    // after the name label is tried, then the whole text. Starting after the name
                    // keeps a number in a page header from being taken first.
                    phone = GetphoneZhaoPin1(getTxt);
                    if (phone.Trim() == "")
                    {
                        if (num3 > 0)
                        {
                            phone = Getphone51job(getTxt.Substring(num3, getTxt.Length - num3));
                        }
                        if (phone.Trim() == "")
                        {
                            phone = Getphone51job(getTxt);
                        }
                    }
                    // When a phone number is found, the most recent earlier content stored for
                    // that number is put in front of the text. Single quotes are doubled so the
                    // phone value cannot end the SQL literal early.
                    if (phone.Trim() != "")
                    {
                        sql = "select top 1 Content from Key58ComTemp where Phone='" + phone.Replace("'", "''") + "' order by id desc ";
                        object obj = tDataAccess.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(obj) && obj != null)
                        {
                            // All positions in arrayList and all numN/matchIndexN values were
                            // taken before this prepend. From here on they point into the shorter
                            // original text and no longer line up with getTxt, except for searches
                            // that are run again on the new text.
                            getTxt = obj.ToString() + getTxt;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The sex is whichever of male or female is found earliest in the text, not male
                // first. Honorifics are used only if neither character is present. A position of 0
                // counts as "not found" here.
                string text124 = "男";
                string text125 = "女";
                int matchIndex118 = getBaseInfo.GetMatchIndex(text124, getTxt);
                int matchIndex119 = getBaseInfo.GetMatchIndex(text125, getTxt);
                string text126 = "";
                if (matchIndex118 > 0 && (matchIndex119 <= 0 || matchIndex118 < matchIndex119))
                {
                    text126 = text124;
                    // Moves the sex label position back so that the sex value becomes a boundary
                    // for the name field. matchIndex is reused later as that boundary, not as the
                    // position of the label.
                    matchIndex = matchIndex118 - text2.Length;
                }
                else if (matchIndex119 > 0)
                {
                    text126 = text125;
                    matchIndex = matchIndex119 - text2.Length;
                }
                else if (getBaseInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    text126 = "男";
                }
                else
                {
                    if (getBaseInfo.GetMatchIndex("小姐", getTxt) > 0)
                    {
                        text126 = "女";
                    }
                }
                Regex regex = null;
                Match match = null;
                GroupCollection groups = null;
                string text127 = "";
                string text128 = "";
                string text129 = "";
                try
                {
                    // Length of the experience heading that is skipped before the body starts. It
                    // is 4 because text35 has four characters.
                    int num15 = 4;
                    // Mode flag for the date search. It starts at 0 and is only compared to 3 and
                    // 4 below; nothing in this method sets it to 3 or 4, so the branches that
                    // depend on those values are not taken.
                    int num16 = 0;
                    // Last occurrence of the experience heading. If the character just before it
                    // is 年, the hit belongs to a phrase such as "N年工作经验". It is discarded by
                    // setting num17 to -1, and the loop below then does not run.
                    int num17 = getTxt.LastIndexOf(text35);
                    if (num17 > 0 && getTxt.Substring(num17 - 1, 1) == "年")
                    {
                        num17 = -1;
                    }
                    // End of the experience block. It stays -1 in this method, so the first two
                    // branches that use it are not taken and the end is chosen from num19, num20
                    // or num21.
                    int num18 = -1;
                    int num19 = getBaseInfo.GetMatchIndex("教育经历", getTxt);
                    // A trailing page block whose start also ends the experience section.
                    int num20 = getBaseInfo.GetMatchIndex("您的同行还查看了以下简历", getTxt);
                    // End markers tried in order when there is no education heading:
                    // self-assessment, other skills, certificates, and so on.
                    int num21 = getBaseInfo.GetMatchIndex("自我评价", getTxt);
                    if (num21 < 0)
                    {
                        num21 = getBaseInfo.GetMatchIndex("其它技能", getTxt);
                    }
                    if (num21 < 0)
                    {
                        num21 = getBaseInfo.GetMatchIndex("技能证书[：★◆\\:]{0,1}", getTxt);
                    }
                    if (num21 < 0)
                    {
                        num21 = getBaseInfo.GetMatchIndex("能力与证书情况", getTxt);
                    }
                    if (num21 < 0)
                    {
                        num21 = getBaseInfo.GetMatchIndex("学识技能：", getTxt);
                    }
                    if (num21 < 0)
                    {
                        num21 = getBaseInfo.GetMatchIndex("求职自述：", getTxt);
                    }
                    if (num21 < 0)
                    {
                        num21 = getBaseInfo.GetMatchIndex("在校实践经验", getTxt);
                    }
                    if (num18 > 0 && num19 > 0 && num19 < num18 && num17 < num18 && num17 < num19)
                    {
                        num18 = num19;
                    }
                    // The experience body runs from just after the heading to the first end marker
                    // that lies after it. If there is no usable end, it runs to the end of the
                    // text, but only when at least 10 characters follow the heading.
                    if (num17 > 0 && num18 > 0 && num18 - num17 - num15 > 0)
                    {
                        text127 = getTxt.Substring(num17 + num15, num18 - num17 - num15);
                    }
                    else if (num17 > 0 && num19 > 0 && num19 - num17 - num15 > 0)
                    {
                        text127 = getTxt.Substring(num17 + num15, num19 - num17 - num15);
                    }
                    else if (num17 > 0 && num20 > 0 & num20 > num17 && num20 - num17 - num15 > 0)
                    {
                        text127 = getTxt.Substring(num17 + num15, num20 - num17 - num15);
                    }
                    else if (num17 > 0 && num21 > 0 & num21 > num17 && num21 - num17 - num15 > 0)
                    {
                        text127 = getTxt.Substring(num17 + num15, num21 - num17 - num15);
                    }
                    else if (num17 > 0 && getTxt.Length > num17 + 10)
                    {
                        text127 = getTxt.Substring(num17 + num15, getTxt.Length - num17 - num15);
                    }
                    // Removes the "worked N years M months, held K jobs" summary so its numbers
                    // are not taken for a date range. For example "（工作了5年3个月，做了3份工作）" is deleted.
                    if (text127.Trim() != "" && getTxt.IndexOf("工作经验（工作了") > 0)
                    {
                        text127 = Regex.Replace(text127, "（工作了[0-9]{1,2}年[0-9]{1,2}个月，做了[0-9]{1,2}份工作）", "");
                    }
                    // Keeps the whole experience block before the loop consumes it. It is used
                    // later to find the current company.
                    text128 = text127;
                    alWork = new ArrayList();
                    int num22 = 0;
                    // Each pass cuts one job entry from the front of text127. The loop stops when
                    // the text is empty, after 20 passes, or on any exception, so one bad entry
                    // ends the parsing of all jobs after it.
                    while (num17 > 0 && text127.Length > 0)
                    {
                        try
                        {
                            num22++;
                            if (num22 > 20)
                            {
                                break;
                            }
                            if (text127.Trim() != "")
                            {
                                text127 = text127.Trim();
                                // Leading headings and bullets are removed one after another. Each
                                // Substring length equals the length of the literal just tested;
                                // if a literal is edited, its number must change with it.
                                if (text127.IndexOf("（由近及远）") == 0)
                                {
                                    text127 = text127.Substring(6, text127.Length - 6);
                                }
                                // Strips a single leading punctuation or bullet character. The
                                // check is run again after all the heading removals, because
                                // removing a heading can expose another bullet.
                                if (text127.Trim().IndexOf("：") == 0 || text127.Trim().IndexOf(":") == 0 || text127.Trim().IndexOf("★") == 0 || text127.Trim().IndexOf("◆") == 0 || text127.Trim().IndexOf("u") == 0 || text127.Trim().IndexOf("ü") == 0 || text127.Trim().IndexOf("于") == 0 || text127.Trim().IndexOf("·") == 0 || text127.Trim().IndexOf("*") == 0)
                                {
                                    text127 = text127.Substring(1, text127.Length - 1);
                                }
                                if (text127.IndexOf("在职时间：") == 0)
                                {
                                    text127 = text127.Substring(5, text127.Length - 5);
                                }
                                if (text127.IndexOf("时间/企业：") == 0)
                                {
                                    text127 = text127.Substring(6, text127.Length - 6);
                                }
                                if (text127.IndexOf("如下：") == 0)
                                {
                                    text127 = text127.Substring(3, text127.Length - 3);
                                }
                                if (text127.IndexOf("搜索同事") == 0)
                                {
                                    text127 = text127.Substring(4, text127.Length - 4);
                                }
                                if (text127.IndexOf("1.") == 0)
                                {
                                    text127 = text127.Substring(2, text127.Length - 2);
                                }
                                if (text127.IndexOf("I.") == 0)
                                {
                                    text127 = text127.Substring(2, text127.Length - 2);
                                }
                                if (text127.IndexOf("II.") == 0)
                                {
                                    text127 = text127.Substring(3, text127.Length - 3);
                                }
                                if (text127.IndexOf("III.") == 0)
                                {
                                    text127 = text127.Substring(4, text127.Length - 4);
                                }
                                if (text127.IndexOf("（按时间倒序方式）") == 0)
                                {
                                    text127 = text127.Substring(9, text127.Length - 9);
                                }
                                if (text127.IndexOf("WorkExperience") == 0)
                                {
                                    text127 = text127.Substring(14, text127.Length - 14);
                                }
                                if (text127.IndexOf("经经验验") == 0)
                                {
                                    text127 = text127.Substring(4, text127.Length - 4);
                                }
                                if (text127.IndexOf("一、") == 0)
                                {
                                    text127 = text127.Substring(2, text127.Length - 2);
                                }
                                if (text127.IndexOf("必填添加") == 0)
                                {
                                    text127 = text127.Substring(4, text127.Length - 4);
                                }
                                if (text127.IndexOf("开始填写）时间（年.月）单位名称部门职位年收入证明人及职务（三选一）") == 0)
                                {
                                    text127 = text127.Substring(34, text127.Length - 34);
                                }
                                if (text127.IndexOf("公司名称：起止年月：") == 0)
                                {
                                    text127 = text127.Substring(10, text127.Length - 10);
                                }
                                if (text127.IndexOf("时间：") == 0)
                                {
                                    text127 = text127.Substring(3, text127.Length - 3);
                                }
                                if (text127.IndexOf("Experience:") == 0)
                                {
                                    text127 = text127.Substring(11, text127.Length - 11);
                                }
                                if (text127.IndexOf("时期：") == 0)
                                {
                                    text127 = text127.Substring(3, text127.Length - 3);
                                }
                                if (text127.IndexOf("最长") == 0)
                                {
                                    text127 = text127.Substring(2, text127.Length - 2);
                                }
                                if (text127.IndexOf("背景：") == 0)
                                {
                                    text127 = text127.Substring(3, text127.Length - 3);
                                }
                                if (text127.IndexOf("Workexperience") == 0)
                                {
                                    text127 = text127.Substring(14, text127.Length - 14);
                                }
                                if (text127.IndexOf("工作背景") == 0)
                                {
                                    text127 = text127.Substring(4, text127.Length - 4);
                                }
                                if (text127.Trim().IndexOf("：") == 0 || text127.Trim().IndexOf(":") == 0 || text127.Trim().IndexOf("★") == 0 || text127.Trim().IndexOf("◆") == 0 || text127.Trim().IndexOf("u") == 0 || text127.Trim().IndexOf("ü") == 0 || text127.Trim().IndexOf("于") == 0 || text127.Trim().IndexOf("·") == 0 || text127.Trim().IndexOf("*") == 0)
                                {
                                    text127 = text127.Substring(1, text127.Length - 1);
                                }
                            }
                            string text130 = "";
                            ArrayList arrayList2 = new ArrayList();
                            TWork tWork = new TWork();
                            string pattern = "[0-9]{4}年[0-9]{1,2}月\\-\\-";
                            string matchText = "";
                            // Date-range search on the entry without its first character. An index
                            // of 0 would then mean a date right at the second character, and the
                            // position is shifted back by 1 when cutting (num23 + 1). Starting at
                            // index 1 keeps the date of the current entry from being found again,
                            // so the match is the start of the next entry.
                            int num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            int num24 = 0;
                            // CityIndex may move the position; the code reads it only through ref
                            // num23.
                            CityIndex(text127.Substring(1, text127.Length - 1), ref num23);
                            // num24 = 1 records that the first pattern (year年month月--) matched.
                            // With that flag set, the whole text up to the next date is taken as
                            // this entry, without the prefix handling below.
                            if (num23 > 0)
                            {
                                num24 = 1;
                            }
                            // Patterns are tried from the most specific to the loosest. The first
                            // one that matches anywhere decides both the cut point and the pattern
                            // used for the next-entry lookahead. Putting a looser pattern earlier
                            // would change where entries are split.
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                                // A slash-date match more than 1000 characters in is checked
                                // against an em-dash form that may appear earlier; the earlier one
                                // is used.
                                if (num23 > 0 && num23 > 1000)
                                {
                                    int matchIndex120 = getBaseInfo.GetMatchIndex("[0-9]{4}\\/[0-9]{1,2}—", text127.Substring(1, text127.Length - 1), ref matchText);
                                    if (matchIndex120 > 0 && matchIndex120 < num23)
                                    {
                                        pattern = "[0-9]{4}\\/[0-9]{1,2}—";
                                        num23 = matchIndex120;
                                    }
                                }
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}[～\\-—–至－]{1,2}[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}[\\.。]{1}[0-9]{1,2}\\-";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                // This search uses the "至今" (to present) form, but afterwards
                                // pattern is set to a closed range. The lookahead below then
                                // searches with that closed-range pattern and not with the one
                                // that matched.
                                pattern = "[0-9]{4}\\-[0-9]{1,2}\\-至今";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                                pattern = "[0-9]{4}\\-[0-9]{1,2}\\-[0-9]{4}\\-[0-9]{1,2}";
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至－]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[0-9]{1,2}月\\-";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[0-9]{1,2}月–";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[0-9]{1,2}月至";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[\\-]{2,3}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                // Six-digit year+month form, for example 201503-201807.
                                pattern = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                // Year-only range limited to 2000–2999, for example 2012-2015.
                                pattern = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[到—]{1}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}[\\.．]{1,2}[0-9]{1,2}[\\/\\-][0-9]{4}[\\.．]{1,2}[0-9]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~\\/]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}\\/[0-9]{1,2}[－\\-]{1}[0-9]{4}\\/[0-9]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[0-9]{1,2}[－\\-—]{1}[0-9]{4}年[0-9]{1,2}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~一]{1,2}[0-9]{4}年[0-9]{1,2}月";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            if (num23 < 0)
                            {
                                pattern = "[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}[0-9]{1,2}[～\\-—–至－月]{1,2}[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}[0-9]{1,2}[月]{0,1}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(1, text127.Length - 1), ref matchText);
                            }
                            // Day/month-first layout. It starts two characters in, so num23 is
                            // shifted by 2 when cutting (see num16 == 4).
                            if (num23 < 0 && num16 == 4)
                            {
                                pattern = "[0-9]{1,2}[～\\-—–~\\.\\/．年]{1,2}[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/．年]{1,2}[0-9]{4}";
                                num23 = getBaseInfo.GetMatchIndex(pattern, text127.Substring(2, text127.Length - 2), ref matchText);
                            }
                            string text131 = "";
                            string prefixText = "";
                            // A positive num23 means another date follows. The text before it is
                            // this entry, and text127 keeps the remainder.
                            if (num23 > 0)
                            {
                                if (num16 == 4)
                                {
                                    text131 = text127.Substring(0, num23 + 2);
                                }
                                else
                                {
                                    text131 = text127.Substring(0, num23 + 1);
                                }
                                // The text before the first date contains no date of its own and
                                // does not start with digits. It is a label or a company name that
                                // comes before the date, so the entry is extended to the next date
                                // and the leading text is kept in prefixText as a candidate
                                // company.
                                if (num24 == 0 && getBaseInfo.GetMatchIndex(pattern, text131) < 0 && !GetBaseInfo.IsNum(text131.Substring(0, 2)))
                                {
                                    // Short section captions that sit before the first date are
                                    // dropped and the loop restarts on the rest. Replace removes
                                    // every copy of the caption, not only the leading one.
                                    if (text131.Trim() != "" && text131.Length < 20 && (text131.IndexOf("按时间") >= 0 || text131.IndexOf("一") == 0 || text131 == "时间："))
                                    {
                                        text127 = text127.Replace(text131, "");
                                        continue;
                                    }
                                    try
                                    {
                                        if (text131.Trim() != "" && text127.Length > text131.Length)
                                        {
                                            string text132 = text127;
                                            text132 = text132.Substring(text131.Length, text132.Length - text131.Length);
                                            if (text132.Length > 10)
                                            {
                                                string nextMatchText = "";
                                                // Looks for the date after the next one, skipping
                                                // the first 10 characters so that the current date
                                                // is not found again.
                                                int matchIndex121 = getBaseInfo.GetMatchIndex(pattern, text132.Substring(10, text132.Length - 10), ref nextMatchText);
                                                if (matchIndex121 > 0 && nextMatchText.Trim() != "" && matchIndex121 > 10)
                                                {
                                                    try
                                                    {
                                                        // The entry is cut to the last sentence end or
                                                        // separator before that later date. This keeps the
                                                        // next entry's leading company name out of the
                                                        // current entry.
                                                        text132 = text132.Substring(0, matchIndex121 + 10);
                                                        ArrayList arrayList3 = new ArrayList();
                                                        arrayList3.Add(".");
                                                        arrayList3.Add("。");
                                                        arrayList3.Add(";");
                                                        arrayList3.Add("；");
                                                        arrayList3.Add("：");
                                                        arrayList3.Add("!");
                                                        arrayList3.Add("！");
                                                        arrayList3.Add("/");
                                                        arrayList3.Add("企业名称：");
                                                        arrayList3.Add("公司名称：");
                                                        int num25 = 0;
                                                        string text133 = "";
                                                        foreach (string text134 in arrayList3)
                                                        {
                                                            // Only separators at positions greater than 0 count.
                                                            // The latest separator wins, and its length is added
                                                            // so it stays with the current entry.
                                                            if (text132.LastIndexOf(text134) > 0 && text132.LastIndexOf(text134) > num25)
                                                            {
                                                                num25 = text132.LastIndexOf(text134);
                                                                text133 = text134;
                                                            }
                                                        }
                                                        // num25 starts at 0, so the 9999999 comparison never
                                                        // decides anything; the num25 > 0 check does.
                                                        if (num25 != 9999999 && num25 > 0 && text132.Length >= num25 + text133.Length)
                                                        {
                                                            prefixText = text131;
                                                            text132 = text131 + text132.Substring(0, num25 + text133.Length);
                                                            text131 = text132;
                                                            // The entry is removed from the remaining text with
                                                            // Replace. Any identical text later in the résumé is
                                                            // removed too.
                                                            text127 = text127.Replace(text131, "");
                                                        }
                                                        else
                                                        {
                                                            // No separator found: everything left becomes this
                                                            // one entry and the loop ends after it.
                                                            text131 = text127;
                                                            text127 = "";
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                                else
                                                {
                                                    prefixText = text131;
                                                    text131 = text127;
                                                    text127 = "";
                                                }
                                            }
                                            else
                                            {
                                                text131 = text127;
                                                text127 = "";
                                            }
                                        }
                                        else
                                        {
                                            text131 = text127;
                                            text127 = "";
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        text131 = text127;
                                        text127 = "";
                                    }
                                }
                                else
                                {
                                    // Normal case: the date is not preceded by a label, so the
                                    // entry is cut at the next date. The +1 or +2 undoes the shift
                                    // from searching at offset 1 or 2.
                                    if (num16 == 4)
                                    {
                                        text127 = text127.Substring(num23 + 2, text127.Length - num23 - 2);
                                    }
                                    else
                                    {
                                        text127 = text127.Substring(num23 + 1, text127.Length - num23 - 1);
                                    }
                                }
                            }
                            else
                            {
                                // No further date: the rest of the text is the last entry.
                                text131 = text127;
                                text127 = "";
                            }
                            int num26 = 0;
                            // The "至今" (ongoing) forms are tried first. A closed range is only
                            // tried when none of them is present, so an entry with both forms is
                            // recorded as ongoing.
                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            match = regex.Match(text131);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}[\\.。]{1}[0-9]{1,2}\\-至今");
                                match = regex.Match(text131);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                    match = regex.Match(text131);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                        match = regex.Match(text131);
                                        groups = match.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            regex = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
                                            match = regex.Match(text131);
                                            groups = match.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月[\\-－]{1}至今");
                                                match = regex.Match(text131);
                                                groups = match.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                    match = regex.Match(text131);
                                                    groups = match.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");
                                                        match = regex.Match(text131);
                                                        groups = match.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                            match = regex.Match(text131);
                                                            groups = match.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                                                                match = regex.Match(text131);
                                                                groups = match.Groups;
                                                                if (groups[0].Value == "")
                                                                {
                                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                                                                    match = regex.Match(text131);
                                                                    groups = match.Groups;
                                                                    if (groups[0].Value == "")
                                                                    {
                                                                        regex = new Regex("[0-9]{4}年[0-9]{1,2}月至今");
                                                                        match = regex.Match(text131);
                                                                        groups = match.Groups;
                                                                        if (groups[0].Value == "")
                                                                        {
                                                                            regex = new Regex("[0-9]{4}年[\\-]{2,3}至今");
                                                                            match = regex.Match(text131);
                                                                            groups = match.Groups;
                                                                            if (groups[0].Value == "")
                                                                            {
                                                                                regex = new Regex("[0-9]{4}[\\-]{1,2}至今");
                                                                                match = regex.Match(text131);
                                                                                groups = match.Groups;
                                                                                if (groups[0].Value == "")
                                                                                {
                                                                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
                                                                                    match = regex.Match(text131);
                                                                                    groups = match.Groups;
                                                                                    if (groups[0].Value == "")
                                                                                    {
                                                                                        regex = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
                                                                                        match = regex.Match(text131);
                                                                                        groups = match.Groups;
                                                                                        if (groups[0].Value == "")
                                                                                        {
                                                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月[―～\\-—–~一]{1,2}至今");
                                                                                            match = regex.Match(text131);
                                                                                            groups = match.Groups;
                                                                                            if (groups[0].Value == "")
                                                                                            {
                                                                                                regex = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                                                                                                match = regex.Match(text131);
                                                                                                groups = match.Groups;
                                                                                                if (groups[0].Value == "")
                                                                                                {
                                                                                                    regex = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                                                                                    match = regex.Match(text131);
                                                                                                    groups = match.Groups;
                                                                                                    if (groups[0].Value == "")
                                                                                                    {
                                                                                                        regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.－]{1,2}至今");
                                                                                                        match = regex.Match(text131);
                                                                                                        groups = match.Groups;
                                                                                                        if (groups[0].Value == "")
                                                                                                        {
                                                                                                            regex = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                            match = regex.Match(text131);
                                                                                                            groups = match.Groups;
                                                                                                            if (groups[0].Value == "")
                                                                                                            {
                                                                                                                regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}至今");
                                                                                                                match = regex.Match(text131);
                                                                                                                groups = match.Groups;
                                                                                                                if (groups[0].Value == "")
                                                                                                                {
                                                                                                                    regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/．－]{1,2}至今");
                                                                                                                    match = regex.Match(text131);
                                                                                                                    groups = match.Groups;
                                                                                                                    if (groups[0].Value == "")
                                                                                                                    {
                                                                                                                        regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}至合计");
                                                                                                                        match = regex.Match(text131);
                                                                                                                        groups = match.Groups;
                                                                                                                        if (groups[0].Value == "")
                                                                                                                        {
                                                                                                                            regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}[0-9]{1,2}[\\-至－月—–]{1,2}[现在目前]{2}");
                                                                                                                            match = regex.Match(text131);
                                                                                                                            groups = match.Groups;
                                                                                                                            if (groups[0].Value == "")
                                                                                                                            {
                                                                                                                                regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/．－]{1,2}Present");
                                                                                                                                match = regex.Match(text131);
                                                                                                                                groups = match.Groups;
                                                                                                                                // The loosest ongoing forms are tried only when
                                                                                                                                // num16 is 3 or when no job has been recorded yet.
                                                                                                                                // This limits year-only matches to the first entry.
                                                                                                                                if (groups[0].Value == "" && (num16 == 3 || alWork.Count == 0))
                                                                                                                                {
                                                                                                                                    if (num16 == 3)
                                                                                                                                    {
                                                                                                                                        num16 = 0;
                                                                                                                                    }
                                                                                                                                    regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}至今");
                                                                                                                                    match = regex.Match(text131);
                                                                                                                                    groups = match.Groups;
                                                                                                                                    if (groups[0].Value == "" && (num16 == 3 || alWork.Count == 0))
                                                                                                                                    {
                                                                                                                                        if (num16 == 3)
                                                                                                                                        {
                                                                                                                                            num16 = 0;
                                                                                                                                        }
                                                                                                                                        regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}今");
                                                                                                                                        match = regex.Match(text131);
                                                                                                                                        groups = match.Groups;
                                                                                                                                        if (groups[0].Value == "" && (num16 == 4 || alWork.Count == 0))
                                                                                                                                        {
                                                                                                                                            regex = new Regex("[0-9]{1,2}[～\\-—–~\\.\\/．年]{1,2}[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[至今目前现在]{2}");
                                                                                                                                            match = regex.Match(text131);
                                                                                                                                            groups = match.Groups;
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
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            string text135 = "";
                            int num27 = 0;
                            // No ongoing form matched, so closed year-month ranges are tried,
                            // again from most to least specific.
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(text131);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                    match = regex.Match(text131);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                        match = regex.Match(text131);
                                        groups = match.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                            match = regex.Match(text131);
                                            groups = match.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月[\\-－]{1}[0-9]{4}年[0-9]{1,2}月");
                                                match = regex.Match(text131);
                                                groups = match.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                                    match = regex.Match(text131);
                                                    groups = match.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        regex = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                        match = regex.Match(text131);
                                                        groups = match.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月[—一]{1}[0-9]{4}年[0-9]{1,2}月");
                                                            match = regex.Match(text131);
                                                            groups = match.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                                match = regex.Match(text131);
                                                                groups = match.Groups;
                                                                if (groups[0].Value == "")
                                                                {
                                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                    match = regex.Match(text131);
                                                                    groups = match.Groups;
                                                                    if (groups[0].Value == "")
                                                                    {
                                                                        regex = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                                                        match = regex.Match(text131);
                                                                        groups = match.Groups;
                                                                        if (groups[0].Value == "")
                                                                        {
                                                                            regex = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                                                            match = regex.Match(text131);
                                                                            groups = match.Groups;
                                                                            if (groups[0].Value == "")
                                                                            {
                                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                                match = regex.Match(text131);
                                                                                groups = match.Groups;
                                                                                if (groups[0].Value == "")
                                                                                {
                                                                                    regex = new Regex("[0-9]{4}[～\\-—–~\\/\\.．]{1,2}[0-9]{1,2}[～\\-—–~－]{1,2}[0-9]{4}[～\\-—–~\\/\\.．]{1,2}[0-9]{1,2}");
                                                                                    match = regex.Match(text131);
                                                                                    groups = match.Groups;
                                                                                    // num26 = 1 marks the generic separator form. The
                                                                                    // end date is then re-cut one character after the
                                                                                    // separator, so a separator of two characters such
                                                                                    // as "--" is not split.
                                                                                    if (groups[0].Value != "")
                                                                                    {
                                                                                        num26 = 1;
                                                                                    }
                                                                                    if (groups[0].Value == "")
                                                                                    {
                                                                                        regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                                                                        match = regex.Match(text131);
                                                                                        groups = match.Groups;
                                                                                        if (groups[0].Value == "")
                                                                                        {
                                                                                            regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                                                                            match = regex.Match(text131);
                                                                                            groups = match.Groups;
                                                                                            if (groups[0].Value == "")
                                                                                            {
                                                                                                regex = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                                                                                match = regex.Match(text131);
                                                                                                groups = match.Groups;
                                                                                                if (groups[0].Value == "")
                                                                                                {
                                                                                                    regex = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                    match = regex.Match(text131);
                                                                                                    groups = match.Groups;
                                                                                                    if (groups[0].Value == "")
                                                                                                    {
                                                                                                        regex = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                        match = regex.Match(text131);
                                                                                                        groups = match.Groups;
                                                                                                        if (groups[0].Value == "")
                                                                                                        {
                                                                                                            regex = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                                            match = regex.Match(text131);
                                                                                                            groups = match.Groups;
                                                                                                            if (groups[0].Value == "")
                                                                                                            {
                                                                                                                regex = new Regex("[0-9]{4}\\-[0-9]{1,2}\\/[0-9]{4}\\-[0-9]{1,2}");
                                                                                                                match = regex.Match(text131);
                                                                                                                groups = match.Groups;
                                                                                                                // num26 = 2 marks a range whose halves are split on
                                                                                                                // "/" (for example 2015-03/2018-07). It is set
                                                                                                                // before the match is tested and reset to 0 two
                                                                                                                // steps later when the match fails.
                                                                                                                num26 = 2;
                                                                                                                if (groups[0].Value == "")
                                                                                                                {
                                                                                                                    regex = new Regex("[0-9]{4}[\\.．]{1,2}[0-9]{1,2}[\\/\\-][0-9]{4}[\\.．]{1,2}[0-9]{1,2}");
                                                                                                                    match = regex.Match(text131);
                                                                                                                    groups = match.Groups;
                                                                                                                    if (groups[0].Value == "")
                                                                                                                    {
                                                                                                                        regex = new Regex("[0-9]{4}[\\.．\\/]{1,2}[0-9]{1,2}[\\/\\-]{6}[0-9]{4}[\\.．\\/]{1,2}[0-9]{1,2}");
                                                                                                                        match = regex.Match(text131);
                                                                                                                        groups = match.Groups;
                                                                                                                        if (groups[0].Value == "")
                                                                                                                        {
                                                                                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}[—\\-]{1}[0-9]{4}年[0-9]{1,2}");
                                                                                                                            match = regex.Match(text131);
                                                                                                                            groups = match.Groups;
                                                                                                                            if (groups[0].Value == "")
                                                                                                                            {
                                                                                                                                regex = new Regex("[0-9]{4}[～\\-—–~\\/\\.．年]{1,2}[0-9]{1,2}[月]{0,1}[～\\-—–~－]{1,4}[0-9]{4}[年～\\-—–~\\/\\.．]{1,2}[0-9]{1,2}[月]{0,1}");
                                                                                                                                match = regex.Match(text131);
                                                                                                                                groups = match.Groups;
                                                                                                                                num26 = 0;
                                                                                                                                if (groups[0].Value == "" && num16 == 4)
                                                                                                                                {
                                                                                                                                    regex = new Regex("[0-9]{1,2}[～\\-—–~\\.\\/．年]{1,2}[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/．年]{1,2}[0-9]{4}");
                                                                                                                                    match = regex.Match(text131);
                                                                                                                                    groups = match.Groups;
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
                                            }
                                        }
                                    }
                                }
                                // Finds the position of the separator between start and end.
                                // Double hyphen and 到 are checked first because they are
                                // unambiguous. The single dash forms come last, because "-" also
                                // appears inside dates such as 2015-03.
                                if (groups[0].Value != "")
                                {
                                    int num28 = groups[0].Value.IndexOf("--");
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("到");
                                    }
                                    // For the generic form, the split point is the last character
                                    // of "year-sep-month-sep". That puts the split on the range
                                    // separator and not on the separator inside the start date.
                                    if (num28 < 0 && num26 == 1)
                                    {
                                        string input = groups[0].Value;
                                        regex = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}");
                                        match = regex.Match(input);
                                        GroupCollection groups2 = match.Groups;
                                        if (groups2[0].Value != "")
                                        {
                                            num28 = groups2[0].Value.Length - 1;
                                        }
                                    }
                                    if (num28 < 0)
                                    {
                                        string input2 = groups[0].Value;
                                        regex = new Regex("[0-9]{4}[～\\-—–~年]{1,2}[0-9]{1,2}[月]{0,1}[～\\-—–~至]{1,2}");
                                        match = regex.Match(input2);
                                        GroupCollection groups3 = match.Groups;
                                        if (groups3[0].Value != "")
                                        {
                                            num28 = groups3[0].Value.Length - 1;
                                        }
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("—");
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("–");
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("~");
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("～");
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("－");
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("―");
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("-");
                                    }
                                    // 至 is only used as the separator when the value is not "至今";
                                    // otherwise the end would become 今.
                                    if (num28 < 0 && groups[0].Value.IndexOf("至今") < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("至");
                                    }
                                    if (num28 < 0)
                                    {
                                        num28 = groups[0].Value.IndexOf("一");
                                    }
                                    // A separator at index 0 would give an empty start date, so
                                    // only positive positions are accepted.
                                    if (num28 > 0)
                                    {
                                        tWork.strBegin = groups[0].Value.Substring(0, num28);
                                        tWork.strEnd = groups[0].Value.Substring(num28, groups[0].Value.Length - num28);
                                        if (tWork.strEnd.Length > 2 && tWork.strEnd.Substring(0, 1) == "到")
                                        {
                                            tWork.strEnd = tWork.strEnd.Substring(1, tWork.strEnd.Length - 1);
                                        }
                                        else
                                        {
                                            // A two-character separator is stripped only when at
                                            // least 8 characters are left, so an end date like
                                            // "2018年07月" is not cut short.
                                            if (tWork.strEnd.Trim().Length >= 8 && (tWork.strEnd.Substring(0, 2) == "--" || tWork.strEnd.Substring(0, 2) == "——" || tWork.strEnd.Substring(0, 2) == "––" || tWork.strEnd.Substring(0, 2) == "～～" || tWork.strEnd.Substring(0, 2) == "~~"))
                                            {
                                                tWork.strEnd = tWork.strEnd.Substring(2, tWork.strEnd.Length - 2);
                                            }
                                            else
                                            {
                                                if (tWork.strEnd.Trim().Length >= 8 && (tWork.strEnd.Substring(0, 1) == "-" || tWork.strEnd.Substring(0, 1) == "—" || tWork.strEnd.Substring(0, 1) == "–" || tWork.strEnd.Substring(0, 1) == "～" || tWork.strEnd.Substring(0, 1) == "~" || tWork.strEnd.Substring(0, 1) == "至"))
                                                {
                                                    tWork.strEnd = tWork.strEnd.Substring(1, tWork.strEnd.Length - 1);
                                                }
                                                else
                                                {
                                                    // Short ends, for example a separator followed by
                                                    // only a few digits, have all dash forms removed
                                                    // instead of losing just one character.
                                                    tWork.strEnd = tWork.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                                }
                                            }
                                        }
                                        if (tWork.strEnd.Length > 3)
                                        {
                                            string firstChar = tWork.strEnd.Substring(0, 1);
                                            if (firstChar == "―" || firstChar == "－" || firstChar == "～" || firstChar == "~" || firstChar == "–" || firstChar == "—" || firstChar == "-")
                                            {
                                                tWork.strEnd = tWork.strEnd.Substring(1, tWork.strEnd.Length - 1);
                                            }
                                        }
                                        if (num26 == 1)
                                        {
                                            tWork.strEnd = groups[0].Value.Substring(num28, groups[0].Value.Length - num28);
                                            tWork.strEnd = tWork.strEnd.Substring(1, tWork.strEnd.Length - 1);
                                        }
                                        else if (num26 == 2)
                                        {
                                            int num29 = groups[0].Value.IndexOf("/");
                                            if (num29 > 0)
                                            {
                                                tWork.strBegin = groups[0].Value.Substring(0, num29);
                                                tWork.strEnd = groups[0].Value.Substring(num29 + 1, groups[0].Value.Length - num29 - 1);
                                            }
                                        }
                                        if (tWork.strEnd.Trim() != "" && tWork.strEnd.IndexOf("至今") < 0)
                                        {
                                            tWork.strEnd = tWork.strEnd.Replace("至", "");
                                        }
                                        // A leading "一" that was taken as a dash before a year is
                                        // dropped. For example "一2018年" becomes "2018年".
                                        if (tWork.strEnd.Length > 5 && (tWork.strEnd.Substring(0, 2) == "一1" || tWork.strEnd.Substring(0, 2) == "一2"))
                                        {
                                            tWork.strEnd = tWork.strEnd.Substring(1, tWork.strEnd.Length - 1);
                                        }
                                        // The stored label has the same length as the matched date
                                        // text, so the boundary search can skip it with
                                        // text135.Length. The literal is 20 characters long, and a
                                        // date match longer than that makes Substring throw; the
                                        // exception is caught by the loop's catch.
                                        text135 = "2011年04月--2011年04月----".Substring(0, groups[0].Value.Length);
                                        num27 = groups[0].Index;
                                        arrayList2.Add(new FlagItem(num27, text135));
                                    }
                                }
                            }
                            else
                            {
                                // Ongoing range: only the start is split out, and the end is
                                // always stored as "至今".
                                int num30 = groups[0].Value.IndexOf("--");
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("到");
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("-");
                                    // When "-至今" is present, the split goes before it, so a dash
                                    // inside the start date (2015-03) is not used.
                                    if (num30 > 0 && groups[0].Value.IndexOf("-至今") > 0)
                                    {
                                        num30 = groups[0].Value.IndexOf("-至今");
                                    }
                                    else
                                    {
                                        if (num30 > 0 && groups[0].Value.IndexOf("至合计") > 0)
                                        {
                                            num30 = groups[0].Value.IndexOf("至合计");
                                        }
                                    }
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("–");
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("—");
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("~");
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("～");
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("－");
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("―");
                                }
                                if (num30 < 0)
                                {
                                    num30 = groups[0].Value.IndexOf("至");
                                }
                                if (num30 > 0)
                                {
                                    tWork.strBegin = groups[0].Value.Substring(0, num30);
                                    tWork.strEnd = "至今";
                                }
                                // Placeholder label with the same length as the match, as for
                                // closed ranges; the literal is 16 characters long.
                                text135 = "2011年04月--至今-----".Substring(0, groups[0].Value.Length);
                                num27 = groups[0].Index;
                                arrayList2.Add(new FlagItem(num27, text135));
                            }
                            try
                            {
                                if (!Convert.IsDBNull(groups[0].Value) && groups[0].Value != null)
                                {
                                    text130 = groups[0].Value;
                                }
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                // An entry with the same start and end as an earlier one is
                                // appended to that earlier job, and the job is moved to the end of
                                // alWork. The loop then stops, so the moved job is not matched
                                // again.
                                if (tWork.strBegin.Trim() != "" && tWork.strEnd.Trim() != "")
                                {
                                    for (int i = 0; i < alWork.Count; i++)
                                    {
                                        TWork tWork2 = (TWork)alWork[i];
                                        if (tWork2.strBegin == tWork.strBegin && tWork2.strEnd == tWork.strEnd)
                                        {
                                            alWork.RemoveAt(i);
                                            // Line breaks are put at sentence ends and before
                                            // known sub-headings so that the merged detail reads
                                            // as separate lines.
                                            tWork2.strDetail = tWork2.strDetail + text131.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            if (tWork2.strTitle.Trim() == "" && tWork2.strDetail.Trim() != "")
                                            {
                                                // A title is recovered from a run of letters or
                                                // Chinese characters that directly comes before a
                                                // "yyyy.m" date.
                                                regex = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                match = regex.Match(tWork2.strDetail.Trim());
                                                groups = match.Groups;
                                                if (groups[0].Value != "")
                                                {
                                                    tWork2.strTitle = groups[0].Value;
                                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    match = regex.Match(tWork2.strTitle.Trim());
                                                    groups = match.Groups;
                                                    if (groups[0].Value.Trim() != "")
                                                    {
                                                        tWork2.strTitle = tWork2.strTitle.Replace(groups[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (tWork2.strTitle.Trim() != "")
                                                        {
                                                            string titleText = "";
                                                            GetWorkInfoTitleIndex(tWork2.strTitle, ref titleText);
                                                            if (titleText.Trim() != "")
                                                            {
                                                                tWork2.strTitle = titleText;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            alWork.Add(tWork2);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // Each sub-label found in the entry is added to arrayList2. The
                            // company and title are cut up to the nearest following label; the
                            // full-width colon variant is tried first.
                            string text136 = "公司介绍：";
                            int num31 = text131.IndexOf(text136);
                            if (num31 < 0)
                            {
                                text136 = "公司介绍:";
                                num31 = text131.IndexOf(text136);
                            }
                            arrayList2.Add(new FlagItem(num31, text136));
                            string text137 = "所属行业：";
                            int num32 = text131.IndexOf(text137);
                            arrayList2.Add(new FlagItem(num32, text137));
                            string text138 = "公司性质：";
                            int num33 = text131.IndexOf(text138);
                            if (num33 < 0)
                            {
                                text138 = "单位性质：";
                                num33 = text131.IndexOf(text138);
                            }
                            arrayList2.Add(new FlagItem(num33, text138));
                            string text139 = "公司规模：";
                            int num34 = text131.IndexOf(text139);
                            arrayList2.Add(new FlagItem(num34, text139));
                            string text140 = "职位类别：";
                            int num35 = text131.IndexOf(text140);
                            arrayList2.Add(new FlagItem(num35, text140));
                            string text141 = "汇报对象：";
                            int num36 = text131.IndexOf(text141);
                            arrayList2.Add(new FlagItem(num36, text141));
                            string text142 = "下属人数：";
                            int num37 = text131.IndexOf(text142);
                            if (num37 < 0)
                            {
                                text142 = "下属人数";
                                num37 = text131.IndexOf(text142);
                            }
                            arrayList2.Add(new FlagItem(num37, text142));
                            string text143 = "职位月薪（税前）：";
                            int num38 = text131.IndexOf(text143);
                            arrayList2.Add(new FlagItem(num38, text143));
                            string text144 = "工作地点：";
                            int num39 = text131.IndexOf(text144);
                            if (num39 < 0)
                            {
                                text144 = "工作地点:";
                                num39 = text131.IndexOf(text144);
                            }
                            arrayList2.Add(new FlagItem(num39, text144));
                            string text145 = "职责描述：";
                            int num40 = text131.IndexOf(text145);
                            arrayList2.Add(new FlagItem(num40, text145));
                            string text146 = "工作业绩及成果：";
                            int num41 = text131.IndexOf(text146);
                            arrayList2.Add(new FlagItem(num41, text146));
                            string text147 = "薪资水平：";
                            int num42 = text131.IndexOf(text147);
                            if (num42 < 0)
                            {
                                text147 = "月薪:";
                                num42 = text131.IndexOf(text147);
                                if (num42 < 0)
                                {
                                    text147 = "收入：";
                                    num42 = text131.IndexOf(text147);
                                }
                            }
                            arrayList2.Add(new FlagItem(num42, text147));
                            string text148 = "企业性质：";
                            int num43 = text131.IndexOf(text148);
                            if (num43 < 0)
                            {
                                text148 = "企业性质/规模：";
                                num43 = text131.IndexOf(text148);
                            }
                            arrayList2.Add(new FlagItem(num43, text148));
                            string text149 = "工作描述：";
                            int num44 = text131.IndexOf(text149);
                            if (num44 < 0)
                            {
                                text149 = "工作描述:";
                                num44 = text131.IndexOf(text149);
                            }
                            arrayList2.Add(new FlagItem(num44, text149));
                            string text150 = "公司描述：";
                            int num45 = text131.IndexOf(text150);
                            if (num45 < 0)
                            {
                                text150 = "公司描述:";
                                num45 = text131.IndexOf(text150);
                            }
                            arrayList2.Add(new FlagItem(num45, text150));
                            string text151 = "公司行业：";
                            int num46 = text131.IndexOf(text151);
                            if (num46 < 0)
                            {
                                text151 = "公司行业:";
                                num46 = text131.IndexOf(text151);
                                // The bare industry label is only used when the "所属行业：" label is
                                // absent, so the same text is not counted as two boundaries.
                                if (num46 < 0 && num32 < 0)
                                {
                                    text151 = "行业：";
                                    num46 = text131.IndexOf(text151);
                                }
                            }
                            arrayList2.Add(new FlagItem(num46, text151));
                            string text152 = "主要工作职责：";
                            int num47 = text131.IndexOf(text152);
                            if (num47 < 0)
                            {
                                text152 = "主要工作职责";
                                num47 = text131.IndexOf(text152);
                            }
                            if (num47 < 0)
                            {
                                text152 = "工作职责：";
                                num47 = text131.IndexOf(text152);
                            }
                            if (num47 < 0)
                            {
                                text152 = "工作职责和业绩：";
                                num47 = text131.IndexOf(text152);
                                if (num47 < 0)
                                {
                                    text152 = "工作职责";
                                    num47 = text131.IndexOf(text152);
                                }
                            }
                            arrayList2.Add(new FlagItem(num47, text152));
                            string text153 = "职务：";
                            int num48 = text131.IndexOf(text153);
                            // "担任职务：" only replaces "职务：" when it appears after the first
                            // character. The "担任：" fallback inside cannot be reached, because that
                            // branch runs only when "担任职务：" was found.
                            if (text131.IndexOf("担任职务：") > 0)
                            {
                                text153 = "担任职务：";
                                num48 = text131.IndexOf(text153);
                                if (num48 < 0)
                                {
                                    text153 = "担任：";
                                    num48 = text131.IndexOf(text153);
                                }
                            }
                            arrayList2.Add(new FlagItem(num48, text153));
                            string text154 = "在职职位：";
                            int num49 = text131.IndexOf(text154);
                            if (num49 < 0)
                            {
                                text154 = "职位:";
                                num49 = text131.IndexOf(text154);
                            }
                            if (num49 < 0)
                            {
                                text154 = "工作职位";
                                num49 = text131.IndexOf(text154);
                            }
                            arrayList2.Add(new FlagItem(num49, text154));
                            if (num34 < 0)
                            {
                                string text155 = "规模:";
                                int num50 = text131.IndexOf(text155);
                                arrayList2.Add(new FlagItem(num50, text155));
                            }
                            string text156 = "所在部门：";
                            int num51 = text131.IndexOf(text156);
                            // Department labels are only added when found at a position greater
                            // than 0, unlike the other labels.
                            if (num51 > 0)
                            {
                                arrayList2.Add(new FlagItem(num51, text156));
                            }
                            else
                            {
                                text156 = "部门：";
                                num51 = text131.IndexOf(text156);
                                if (num51 > 0)
                                {
                                    arrayList2.Add(new FlagItem(num51, text156));
                                }
                                else
                                {
                                    text156 = "部门:";
                                    num51 = text131.IndexOf(text156);
                                    if (num51 > 0)
                                    {
                                        arrayList2.Add(new FlagItem(num51, text156));
                                    }
                                    else
                                    {
                                        text156 = "所属部门";
                                        num51 = text131.IndexOf(text156);
                                        if (num51 > 0)
                                        {
                                            arrayList2.Add(new FlagItem(num51, text156));
                                        }
                                        else
                                        {
                                            text156 = "工作部门：";
                                            num51 = text131.IndexOf(text156);
                                            if (num51 > 0)
                                            {
                                                arrayList2.Add(new FlagItem(num51, text156));
                                            }
                                        }
                                    }
                                }
                            }
                            string text157 = "公司简介：";
                            int num52 = text131.IndexOf(text157);
                            if (num52 < 0)
                            {
                                text157 = "企业简介：";
                                num52 = text131.IndexOf(text157);
                            }
                            if (num52 < 0)
                            {
                                text157 = "简介：";
                                num52 = text131.IndexOf(text157);
                            }
                            arrayList2.Add(new FlagItem(num52, text157));
                            string text158 = "主要职责：";
                            int num53 = text131.IndexOf(text158);
                            if (num53 < 0)
                            {
                                text158 = "主要职责:";
                                num53 = text131.IndexOf(text158);
                            }
                            arrayList2.Add(new FlagItem(num53, text158));
                            string text159 = "工作内容：";
                            int num54 = text131.IndexOf(text159);
                            if (num54 < 0)
                            {
                                text159 = "工作内容:";
                                num54 = text131.IndexOf(text159);
                                if (num54 < 0)
                                {
                                    text159 = "主要工作内容和成绩：";
                                    num54 = text131.IndexOf(text159);
                                    if (num54 < 0)
                                    {
                                        text159 = "工作内容";
                                        num54 = text131.IndexOf(text159);
                                        if (num54 < 0)
                                        {
                                            text159 = "主要负责的是";
                                            num54 = text131.IndexOf(text159);
                                        }
                                    }
                                }
                            }
                            arrayList2.Add(new FlagItem(num54, text159));
                            string text160 = "工作职责及内容：";
                            int num55 = text131.IndexOf(text160);
                            if (num55 < 0)
                            {
                                text160 = "工作职责及内容";
                                num55 = text131.IndexOf(text160);
                                if (num55 < 0)
                                {
                                    text160 = "具体内容：";
                                    num55 = text131.IndexOf(text160);
                                }
                            }
                            if (num55 < 0)
                            {
                                text160 = "主要承担工作：";
                                num55 = text131.IndexOf(text160);
                            }
                            if (num55 < 0)
                            {
                                text160 = "主要承担工作:";
                                num55 = text131.IndexOf(text160);
                            }
                            arrayList2.Add(new FlagItem(num55, text160));
                            string text161 = "历任：";
                            int matchIndex122 = text131.IndexOf(text161);
                            arrayList2.Add(new FlagItem(matchIndex122, text161));
                            string text162 = "任职：";
                            int num56 = text131.IndexOf(text162);
                            if (num56 < 0)
                            {
                                text162 = "任职";
                                num56 = text131.IndexOf(text162);
                            }
                            arrayList2.Add(new FlagItem(num56, text162));
                            // The bare duties label is only used when neither main-duties label is
                            // present, so the same word is not split twice.
                            if (num53 < 0 && num47 < 0)
                            {
                                string text163 = "职责：";
                                int num57 = text131.IndexOf(text163);
                                if (num57 < 0)
                                {
                                    text163 = "职责";
                                    num57 = text131.IndexOf(text163);
                                }
                                arrayList2.Add(new FlagItem(num57, text163));
                            }
                            string text164 = "任职岗位：";
                            int num58 = text131.IndexOf(text164);
                            if (num58 < 0)
                            {
                                text164 = "岗位：";
                                num58 = text131.IndexOf(text164);
                                if (num58 < 0)
                                {
                                    text164 = "职位名称：";
                                    num58 = text131.IndexOf(text164);
                                    if (num58 < 0)
                                    {
                                        text164 = "职位名称//u3d";
                                        num58 = text131.IndexOf(text164);
                                    }
                                    if (num58 < 0)
                                    {
                                        text164 = "职位名称";
                                        num58 = text131.IndexOf(text164);
                                    }
                                }
                            }
                            arrayList2.Add(new FlagItem(num58, text164));
                            string text165 = "所在地区：";
                            int num59 = text131.IndexOf(text165);
                            if (num59 < 0)
                            {
                                text165 = "所在地区:";
                                num59 = text131.IndexOf(text165);
                            }
                            if (num59 < 0)
                            {
                                text165 = "负责区域：";
                                num59 = text131.IndexOf(text165);
                            }
                            if (num59 < 0)
                            {
                                text165 = "负责区域:";
                                num59 = text131.IndexOf(text165);
                            }
                            arrayList2.Add(new FlagItem(num59, text165));
                            string text166 = "单位名称：";
                            int num60 = text131.IndexOf(text166);
                            if (num60 < 0)
                            {
                                text166 = "单位名称:";
                                num60 = text131.IndexOf(text166);
                            }
                            if (num60 < 0)
                            {
                                text166 = "公司名称：";
                                num60 = getBaseInfo.GetMatchIndex("公司名称[：:]{1}", text131);
                            }
                            if (num60 < 0)
                            {
                                text166 = "公司名称:";
                                num60 = text131.IndexOf(text166);
                            }
                            if (num60 < 0)
                            {
                                text166 = "公司：";
                                num60 = getBaseInfo.GetMatchIndex("公司[：:]{1}", text131);
                            }
                            if (num60 < 0)
                            {
                                text166 = "公司名：";
                                num60 = getBaseInfo.GetMatchIndex("公司名：", text131);
                            }
                            if (num60 < 0)
                            {
                                text166 = "就职于";
                                num60 = getBaseInfo.GetMatchIndex("就职于", text131);
                                // "就职于" (employed at) counts only if "公司" appears after it;
                                // otherwise the phrase is not taken as a company name.
                                if (text131.IndexOf("公司") < num60)
                                {
                                    num60 = -1;
                                }
                            }
                            arrayList2.Add(new FlagItem(num60, text166));
                            string text167 = "主要产品：";
                            int num61 = text131.IndexOf(text167);
                            if (num61 < 0)
                            {
                                text167 = "主要产品:";
                                num61 = text131.IndexOf(text167);
                            }
                            if (num61 < 0)
                            {
                                text167 = "公司产品：";
                                num61 = text131.IndexOf(text167);
                            }
                            arrayList2.Add(new FlagItem(num61, text167));
                            string text168 = "汇报上级：";
                            int num62 = text131.IndexOf(text168);
                            if (num62 < 0)
                            {
                                text168 = "汇报对象";
                                num62 = text131.IndexOf(text168);
                            }
                            arrayList2.Add(new FlagItem(num62, text168));
                            string text169 = "管理下级：";
                            int num63 = text131.IndexOf(text169);
                            arrayList2.Add(new FlagItem(num63, text169));
                            string text170 = "直线上级：";
                            int num64 = text131.IndexOf(text170);
                            if (num64 < 0)
                            {
                                text170 = "直接上级：";
                                num64 = text131.IndexOf(text170);
                            }
                            arrayList2.Add(new FlagItem(num64, text170));
                            string text171 = "薪酬状况：";
                            int num65 = text131.IndexOf(text171);
                            if (num65 < 0)
                            {
                                text171 = "薪酬状况:";
                                num65 = text131.IndexOf(text171);
                            }
                            arrayList2.Add(new FlagItem(num65, text171));
                            string text172 = "工作时间：";
                            int matchIndex123 = text131.IndexOf(text172);
                            arrayList2.Add(new FlagItem(matchIndex123, text172));
                            // Text before a work-time label is taken as the company. A later
                            // company label overrides it.
                            if (matchIndex123 > 0 && text131.Length > matchIndex123)
                            {
                                tWork.strCompany = text131.Substring(0, matchIndex123);
                            }
                            if (num60 >= 0)
                            {
                                // 1000000 means "no later label". The check below then keeps
                                // Substring within the entry; when no label follows, the cut only
                                // succeeds if the length happens to fit and otherwise throws into
                                // the loop's catch.
                                int num66 = 1000000;
                                foreach (FlagItem flagItem in arrayList2)
                                {
                                    if (flagItem.Index > num60 && flagItem.Index < num66)
                                    {
                                        num66 = flagItem.Index;
                                    }
                                }
                                if (num66 - num60 - text166.Length < text131.Length)
                                {
                                    tWork.strCompany = text131.Substring(num60 + text166.Length, num66 - num60 - text166.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // When the company is still unknown, the text before the first date
                            // (prefixText) is used after removing any title found in it. A
                            // trailing opening bracket is trimmed, for example "某公司（" becomes
                            // "某公司".
                            if (tWork.strCompany.Trim() == "" && prefixText.Trim() != "" && prefixText.Length > 1)
                            {
                                GetWorkInfoTitleIndex(prefixText, ref tWork.strTitle);
                                if (tWork.strTitle != "")
                                {
                                    prefixText = prefixText.Replace(tWork.strTitle, "");
                                }
                                tWork.strCompany = prefixText;
                                if (tWork.strCompany.Length > 1 && (tWork.strCompany.Substring(tWork.strCompany.Length - 1, 1) == "（" || tWork.strCompany.Substring(tWork.strCompany.Length - 1, 1) == "("))
                                {
                                    tWork.strCompany = tWork.strCompany.Substring(0, tWork.strCompany.Length - 1);
                                }
                            }
                            else
                            {
                                // Otherwise the company is taken from the text right after the
                                // date, up to the next label.
                                if (tWork.strCompany.Trim() == "" && num27 >= 0)
                                {
                                    int num67 = 1000000;
                                    foreach (FlagItem flagItem in arrayList2)
                                    {
                                        if (flagItem.Index > num27 && flagItem.Index < num67)
                                        {
                                            num67 = flagItem.Index;
                                        }
                                    }
                                    if (num67 - num27 - text135.Length < text131.Length)
                                    {
                                        string text173 = text131.Substring(num27 + text135.Length, num67 - num27 - text135.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                        if (text173.Trim() == "，" || text173.Trim() == "：" || text173.Trim() == "|")
                                        {
                                            text173 = "";
                                        }
                                        int num68 = text173.IndexOf("|");
                                        if (num68 < 0)
                                        {
                                            num68 = text173.IndexOf("，");
                                        }
                                        // A "|" or full-width comma separates the parts. If the
                                        // part after it has a legal-form suffix (有限公司 and the
                                        // like), that part is the company and the part before it
                                        // is the title; otherwise the company comes first.
                                        if (num68 > 0)
                                        {
                                            if (num68 < text173.Length + 2 && (text173.Substring(num68, text173.Length - num68).IndexOf("有限公司") > 0 || text173.Substring(num68, text173.Length - num68).IndexOf("有限责任公司") > 0 || text173.Substring(num68, text173.Length - num68).IndexOf("集团公司") > 0 || text173.Substring(num68, text173.Length - num68).IndexOf("分公司") > 0))
                                            {
                                                GetWorkInfoTitleIndex(text173.Substring(0, num68), ref tWork.strTitle);
                                                tWork.strCompany = text173.Substring(num68 + 1, text173.Length - num68 - 1);
                                            }
                                            else
                                            {
                                                tWork.strCompany = text173.Substring(0, num68);
                                            }
                                            text173 = text173.Substring(num68 + 1, text173.Length - num68 - 1);
                                            num68 = text173.LastIndexOf("（");
                                            // A trailing bracket is treated as the start of extra
                                            // detail and cut off, unless it is one of the listed
                                            // city names in brackets, which are part of company
                                            // names.
                                            if (num68 > 0 && text173.IndexOf("（北京）") < 0 && text173.IndexOf("（上海）") < 0 && text173.IndexOf("（广州）") < 0 && text173.IndexOf("（深圳）") < 0 && text173.IndexOf("（杭州）") < 0 && text173.IndexOf("（成都）") < 0 && text173.IndexOf("（重庆）") < 0 && text173.IndexOf("（南京）") < 0 && text173.IndexOf("（苏州）") < 0 && text173.IndexOf("（厦门）") < 0 && text173.IndexOf("（大连）") < 0 && text173.IndexOf("（武汉）") < 0)
                                            {
                                                text173 = text173.Substring(0, num68);
                                                num68 = text173.IndexOf("|");
                                                if (num68 > 0)
                                                {
                                                    tWork.strTitle = text173.Substring(num68 + 1, text173.Length - num68 - 1);
                                                }
                                                else
                                                {
                                                    tWork.strTitle = text173;
                                                }
                                            }
                                            else
                                            {
                                                if (text173.IndexOf("|") > 0)
                                                {
                                                    GetWorkInfoTitleIndex(text173, ref tWork.strTitle);
                                                    if (tWork.strTitle.Trim() == "")
                                                    {
                                                        // In the "size人|type" layout, the title follows "人|"
                                                        // and the ownership-type words are removed.
                                                        int num69 = text173.IndexOf("人|");
                                                        if (num69 > 0 && num69 < text173.Length - 3)
                                                        {
                                                            tWork.strTitle = text173.Substring(num69 + 1, text173.Length - num69 - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                                        }
                                                        else
                                                        {
                                                            tWork.strTitle = text173;
                                                        }
                                                        if (tWork.strTitle.IndexOf("|") >= 0 && num49 > 0)
                                                        {
                                                            tWork.strTitle = "";
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (text173.Length >= 3 && text173.IndexOf("保密") == 0)
                                                    {
                                                        tWork.strTitle = text173.Substring(2, text173.Length - 2);
                                                    }
                                                    else
                                                    {
                                                        tWork.strTitle = text173;
                                                    }
                                                }
                                            }
                                            // A title that still contains a dash, a salary unit, a
                                            // pipe or a closing bracket is not a clean title, so a
                                            // title is searched for in the whole entry.
                                            if (tWork.strTitle.IndexOf("-") > 0 || tWork.strTitle.IndexOf("元/月") > 0 || tWork.strTitle.IndexOf("|") > 0 || tWork.strTitle.IndexOf("）") > 0)
                                            {
                                                GetWorkInfoTitleIndex(text131, ref tWork.strTitle);
                                            }
                                        }
                                        else
                                        {
                                            // Without a separator, text shorter than 40 characters
                                            // is taken as the company, minus the date text.
                                            if (text173.Length < 40)
                                            {
                                                if (text130.Trim() != "")
                                                {
                                                    tWork.strCompany = text173.Replace(text130, "");
                                                }
                                                if (tWork.strCompany == "")
                                                {
                                                    tWork.strCompany = text173;
                                                }
                                                if (tWork.strCompany == "）" || tWork.strCompany == ")")
                                                {
                                                    tWork.strCompany = "";
                                                }
                                            }
                                        }
                                        if (tWork.strCompany.Trim() != "" && tWork.strTitle.Trim() == "")
                                        {
                                            // When the title is still missing, it is taken from
                                            // the words before a monthly salary such as
                                            // "销售经理5000元/月". The salary figure is then removed.
                                            regex = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                            match = regex.Match(text131);
                                            groups = match.Groups;
                                            if (groups[0].Value != "")
                                            {
                                                tWork.strTitle = groups[0].Value;
                                                regex = new Regex("[0-9]+元\\/月");
                                                match = regex.Match(text131);
                                                groups = match.Groups;
                                                if (groups[0].Value != "")
                                                {
                                                    tWork.strTitle = tWork.strTitle.Replace(groups[0].Value, "").Replace("未填写", "");
                                                }
                                            }
                                            else
                                            {
                                                regex = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                match = regex.Match(text131);
                                                groups = match.Groups;
                                                if (groups[0].Value != "")
                                                {
                                                    tWork.strTitle = groups[0].Value.Replace("|", "").Replace("月薪：", "");
                                                }
                                                else
                                                {
                                                    regex = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                    match = regex.Match(text131);
                                                    groups = match.Groups;
                                                    if (groups[0].Value != "")
                                                    {
                                                        tWork.strTitle = groups[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The "company nature" value is stored in strCity, cut up to the next
                            // label.
                            if (num33 >= 0)
                            {
                                int num71 = 1000000;
                                foreach (FlagItem flagItem in arrayList2)
                                {
                                    if (flagItem.Index > num33 && flagItem.Index < num71)
                                    {
                                        num71 = flagItem.Index;
                                    }
                                }
                                if (num71 - num33 - text138.Length < text131.Length)
                                {
                                    tWork.strCity = text131.Substring(num33 + text138.Length, num71 - num33 - text138.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // The detail is the text after the company name. A closing bracket
                            // within the first 10 characters (for example the end of "（3年）") is
                            // cut off together with what comes before it. A company at index 0 is
                            // handled separately, and only when more than 3 characters follow it.
                            if (tWork.strCompany.Trim() != "")
                            {
                                int num72 = text131.IndexOf(tWork.strCompany);
                                if (num72 > 0)
                                {
                                    tWork.strDetail = text131.Substring(num72 + tWork.strCompany.Length, text131.Length - num72 - tWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    num72 = tWork.strDetail.IndexOf("）");
                                    if (num72 > 0 && num72 < 10)
                                    {
                                        tWork.strDetail = tWork.strDetail.Substring(num72 + 1, tWork.strDetail.Length - num72 - 1);
                                    }
                                }
                                else
                                {
                                    if (num72 == 0 && text131.Length > tWork.strCompany.Length + 3)
                                    {
                                        tWork.strDetail = text131.Substring(tWork.strCompany.Length, text131.Length - tWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    }
                                }
                            }
                            if (tWork.strTitle.Trim() != "" && tWork.strDetail.Trim() == "")
                            {
                                int num73 = text131.IndexOf(tWork.strTitle.Trim());
                                if (num73 > 0 && text131.Length - num73 - tWork.strTitle.Length > 0)
                                {
                                    tWork.strDetail = text131.Substring(num73 + tWork.strTitle.Length, text131.Length - num73 - tWork.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                }
                            }
                            if (tWork.strCompany.Trim() != "" || tWork.strTitle.Trim() != "")
                            {
                                tWork.strTitle = tWork.strTitle.Trim().Replace("|", "");
                                tWork.strCompany = FormatCompanyName(tWork.strCompany);
                                if (tWork.strTitle.Trim() != "")
                                {
                                    // The title is removed from the company text so the two fields
                                    // do not overlap.
                                    tWork.strCompany = tWork.strCompany.Trim().Replace(tWork.strTitle, "");
                                }
                                if (tWork.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        if (num48 >= 0)
                                        {
                                            int num74 = 1000000;
                                            foreach (FlagItem flagItem in arrayList2)
                                            {
                                                // The bare label "任职" is skipped as a boundary here;
                                                // it would otherwise end the title right after the
                                                // job-title label.
                                                if (flagItem.Index > num48 && flagItem.Index < num74 && !(flagItem.Value == "任职"))
                                                {
                                                    num74 = flagItem.Index;
                                                }
                                            }
                                            if (num74 - num48 - text153.Length < text131.Length && num74 - num48 - text153.Length > 0)
                                            {
                                                tWork.strTitle = text131.Substring(num48 + text153.Length, num74 - num48 - text153.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else
                                        {
                                            if (num49 >= 0)
                                            {
                                                int num75 = 1000000;
                                                foreach (FlagItem flagItem in arrayList2)
                                                {
                                                    if (flagItem.Index > num49 && flagItem.Index < num75)
                                                    {
                                                        num75 = flagItem.Index;
                                                    }
                                                }
                                                if (num75 - num49 - text154.Length < text131.Length && num75 - num49 - text154.Length > 0)
                                                {
                                                    tWork.strTitle = text131.Substring(num49 + text154.Length, num75 - num49 - text154.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                                }
                                                else
                                                {
                                                    if (text131.Length > num49 + 5)
                                                    {
                                                        tWork.strTitle = text131.Substring(num49, text131.Length - num49).Replace("在职职位：", "");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (num58 >= 0)
                                                {
                                                    int num76 = 1000000;
                                                    foreach (FlagItem flagItem in arrayList2)
                                                    {
                                                        if (flagItem.Index > num58 && flagItem.Index < num76)
                                                        {
                                                            num76 = flagItem.Index;
                                                        }
                                                    }
                                                    if (num76 - num58 - text164.Length < text131.Length && num76 - num58 - text164.Length > 0)
                                                    {
                                                        tWork.strTitle = text131.Substring(num58 + text164.Length, num76 - num58 - text164.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                                    }
                                                }
                                            }
                                        }
                                        // Titles longer than 30 characters are shortened to a
                                        // recognised title. If none is recognised, the first 10
                                        // characters are kept.
                                        if (tWork.strTitle.Trim() != "" && tWork.strTitle.Length > 30)
                                        {
                                            string shortTitle = "";
                                            GetWorkInfoTitleIndex(tWork.strTitle, ref shortTitle);
                                            if (shortTitle.Trim() != "")
                                            {
                                                tWork.strTitle = shortTitle;
                                            }
                                            else
                                            {
                                                tWork.strTitle = tWork.strTitle.Substring(0, 10);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                try
                                {
                                    // A duration in brackets inside the company, such as
                                    // "某公司（3年）销售", splits it. The text before the bracket is the
                                    // company and the text after the last closing bracket is the
                                    // title.
                                    regex = new Regex("（[0-9]+年");
                                    match = regex.Match(tWork.strCompany);
                                    groups = match.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        string text174 = tWork.strCompany.Substring(0, groups[0].Index);
                                        if (text174.Trim() != "")
                                        {
                                            int num77 = tWork.strCompany.LastIndexOf("）");
                                            if (num77 > 0 && tWork.strCompany.Length - num77 - 1 > 0)
                                            {
                                                tWork.strTitle = tWork.strCompany.Substring(num77 + 1, tWork.strCompany.Length - num77 - 1);
                                            }
                                            tWork.strCompany = text174;
                                        }
                                    }
                                    else
                                    {
                                        regex = new Regex("（[0-9]+个月");
                                        match = regex.Match(tWork.strCompany);
                                        groups = match.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            string text175 = tWork.strCompany.Substring(0, groups[0].Index);
                                            if (text175.Trim() != "")
                                            {
                                                int num78 = tWork.strCompany.LastIndexOf("）");
                                                if (num78 > 0 && tWork.strCompany.Length - num78 - 1 > 0)
                                                {
                                                    tWork.strTitle = tWork.strCompany.Substring(num78 + 1, tWork.strCompany.Length - num78 - 1);
                                                }
                                                tWork.strCompany = text175;
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    // If the title contains a city position, title and company are
                                    // probably swapped. The part from the city (or from a
                                    // department) on becomes the company and the old company
                                    // becomes the title.
                                    if (tWork.strTitle.Trim() != "" && TitleCityIndex(tWork.strTitle) > 0)
                                    {
                                        if (tWork.strTitle.IndexOf("年") > 0 || tWork.strTitle.IndexOf("月") > 0)
                                        {
                                            if (tWork.strTitle.IndexOf("部") > 0 && (tWork.strTitle.IndexOf("（北京）") > 0 || tWork.strTitle.IndexOf("（上海）") > 0 || tWork.strTitle.IndexOf("（广州）") > 0 || tWork.strTitle.IndexOf("（深圳）") > 0 || tWork.strTitle.IndexOf("（成都）") > 0 || tWork.strTitle.IndexOf("（重庆）") > 0 || tWork.strTitle.IndexOf("（南京）") > 0 || tWork.strTitle.IndexOf("（厦门）") > 0 || tWork.strTitle.IndexOf("（杭州）") > 0 || tWork.strTitle.IndexOf("（南京）") > 0 || tWork.strTitle.IndexOf("（苏州）") > 0 || tWork.strTitle.IndexOf("（无锡）") > 0 || tWork.strTitle.IndexOf("（大连）") > 0))
                                            {
                                                string text176 = tWork.strTitle;
                                                int num79 = tWork.strTitle.LastIndexOf("部门");
                                                if (num79 < 0)
                                                {
                                                    num79 = tWork.strTitle.LastIndexOf("部");
                                                }
                                                text176 = text176.Substring(num79, text176.Length - num79);
                                                tWork.strTitle = tWork.strCompany;
                                                num79 = text176.IndexOf("[");
                                                if (num79 > 0)
                                                {
                                                    text176 = text176.Substring(0, num79);
                                                }
                                                if (text176.Length > 3 && text176.Substring(0, 1) == "部")
                                                {
                                                    text176 = text176.Substring(1, text176.Length - 1);
                                                }
                                                tWork.strCompany = text176;
                                            }
                                            else
                                            {
                                                string text177 = tWork.strTitle;
                                                int num80 = TitleCityIndex(tWork.strTitle);
                                                text177 = text177.Substring(num80, text177.Length - num80);
                                                tWork.strTitle = tWork.strCompany;
                                                num80 = text177.IndexOf("[");
                                                if (num80 > 0)
                                                {
                                                    text177 = text177.Substring(0, num80);
                                                }
                                                tWork.strCompany = text177;
                                            }
                                        }
                                    }
                                    else if (tWork.strTitle.Trim() == "" && TitleCityIndex(tWork.strCompany) > 0)
                                    {
                                        int num81 = TitleCityIndex(tWork.strCompany);
                                        string text178 = "";
                                        string restText = "";
                                        text178 = tWork.strCompany.Substring(0, num81);
                                        restText = tWork.strCompany.Replace(text178, "");
                                        // The company is split at the city position only when the
                                        // leading part is shorter than the rest and is not itself
                                        // a company name.
                                        if (restText.Length > text178.Length && text178.IndexOf("中国") < 0 && text178.IndexOf("公司") < 0 && text178.IndexOf("(") < 0 && text178.IndexOf("（") < 0)
                                        {
                                            tWork.strTitle = tWork.strCompany.Substring(0, num81);
                                            tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                        }
                                    }
                                    if (tWork.strCompany.Trim() != "" && tWork.strTitle.Trim() == "")
                                    {
                                        GetWorkInfoTitleIndex(tWork.strCompany, ref tWork.strTitle);
                                        if (tWork.strTitle.Trim() != "")
                                        {
                                            string lastName = "";
                                            int companyLastName = GetCompanyLastName(tWork.strCompany, ref lastName);
                                            if (companyLastName > 0 && companyLastName < tWork.strCompany.Length - 1)
                                            {
                                                tWork.strCompany = tWork.strCompany.Substring(0, companyLastName) + lastName.Replace(tWork.strTitle, "");
                                            }
                                            else
                                            {
                                                tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                            }
                                            if (tWork.strCompany.Trim() != "" && tWork.strTitle.Trim() != "")
                                            {
                                                tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                            }
                                        }
                                        else
                                        {
                                            GetWorkInfoTitleIndex(text131, ref tWork.strTitle);
                                            if (tWork.strTitle.Trim() != "")
                                            {
                                                tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                            }
                                            else
                                            {
                                                // The file name is only used as a title source for
                                                // the first job, when nothing in the entry gives
                                                // one.
                                                if (alWork.Count == 0 && strFileName.Trim() != "" && tWork.strCompany.Trim() != "")
                                                {
                                                    GetWorkInfoTitleIndex(strFileName, ref tWork.strTitle);
                                                    if (tWork.strTitle.Trim() != "")
                                                    {
                                                        tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                                    }
                                                }
                                            }
                                        }
                                        if (tWork.strTitle.Trim() == "")
                                        {
                                            // Anything after a legal-form suffix that contains no
                                            // company words is taken as the title. For example
                                            // "某某有限公司销售经理" gives the title "销售经理".
                                            int num82 = tWork.strCompany.IndexOf("有限公司");
                                            if (num82 < 0)
                                            {
                                                num82 = tWork.strCompany.IndexOf("有限责任公司");
                                            }
                                            if (num82 < 0)
                                            {
                                                num82 = tWork.strCompany.IndexOf("集团公司");
                                            }
                                            if (num82 > 0 && tWork.strCompany.Length > num82 + 1)
                                            {
                                                string text179 = tWork.strCompany.Substring(num82, tWork.strCompany.Length - num82);
                                                if (text179.IndexOf("中国") < 0 && text179.IndexOf("公司") < 0)
                                                {
                                                    tWork.strTitle = tWork.strCompany.Substring(num82, tWork.strCompany.Length - num82).Replace("有限公司", "").Replace("有限责任公司", "").Replace("集团公司", "");
                                                    if (tWork.strTitle.Trim() != "")
                                                    {
                                                        tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                if (tWork.strTitle.Trim() != "")
                                {
                                    tWork.strTitle = tWork.strTitle.Replace("，", "").Replace(",", "");
                                }
                                if (tWork.strCompany.Trim() != "")
                                {
                                    // Duration notes in ASCII brackets, such as "(3年)" or "(6个月)",
                                    // are removed from the company.
                                    tWork.strCompany = Regex.Replace(tWork.strCompany, "\\([0-9]{1,2}年[0-9]{0,1}月{0,1}\\)", "");
                                    tWork.strCompany = Regex.Replace(tWork.strCompany, "\\([0-9]{1,2}个月{0,1}\\)", "");
                                    tWork.strCompany = Regex.Replace(tWork.strCompany, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                                    tWork.strCompany = Regex.Replace(tWork.strCompany, "\\([0-9]{1,2}个月\\)", "");
                                    tWork.strCompany = tWork.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                                }
                                if (tWork.strDetail.Trim() != "")
                                {
                                    tWork.strDetail = tWork.strDetail.Replace("汇报上级：", "\r\n汇报上级：").Replace("管理下级：", "\r\n管理下级：").Replace("本人职位：", "\r\n本人职位：").Replace("直接上级：", "\r\n直接上级：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("主要职责:", "\r\n主要职责:").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    // Numbered points are put on separate lines only when 1., 2.
                                    // and 3. are all present, so decimals are not split. The next
                                    // two lines repair numbers such as 11. that the first pass
                                    // split.
                                    if (tWork.strDetail.IndexOf("1.") >= 0 && tWork.strDetail.IndexOf("2.") > 0 && tWork.strDetail.IndexOf("3.") > 0)
                                    {
                                        tWork.strDetail = tWork.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        tWork.strDetail = tWork.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                        tWork.strDetail = tWork.strDetail.Replace("\r\n1\r\n", "\r\n1").Replace("\r\n2\r\n", "\r\n2");
                                    }
                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                    match = regex.Match(tWork.strDetail);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        tWork.strDetail = tWork.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                }
                                // If the previous job has the same dates, this entry only fills
                                // its missing company or title and adds to its detail. Nothing new
                                // is added to alWork.
                                if (alWork.Count > 0 && tWork.strBegin.Trim() != "" && tWork.strEnd.Trim() != "")
                                {
                                    try
                                    {
                                        int index = alWork.Count - 1;
                                        TWork tWork3 = (TWork)alWork[index];
                                        if (tWork3.strBegin == tWork.strBegin && tWork3.strEnd == tWork.strEnd)
                                        {
                                            if (tWork3.strCompany == "" && tWork.strCompany != "")
                                            {
                                                ((TWork)alWork[index]).strCompany = tWork.strCompany;
                                            }
                                            if (tWork3.strTitle == "" && tWork.strTitle != "")
                                            {
                                                ((TWork)alWork[index]).strTitle = tWork.strTitle;
                                            }
                                            if (tWork.strDetail != "")
                                            {
                                                ((TWork)alWork[index]).strDetail = ((TWork)alWork[index]).strDetail + tWork.strDetail;
                                            }
                                            continue;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (tWork.strTitle.Trim() != "" && tWork.strTitle.Length > 50)
                                {
                                    string longTitle = "";
                                    GetWorkInfoTitleIndex(tWork.strTitle, ref longTitle);
                                    if (longTitle != "")
                                    {
                                        tWork.strTitle = longTitle;
                                    }
                                }
                                if (tWork.strCompany.Trim() != "")
                                {
                                    tWork.strCompany = FormatCompanyName(tWork.strCompany.Trim());
                                }
                                if (tWork.strDetail.Trim() != "")
                                {
                                    tWork.strDetail = FormatCompanyDetail(tWork.strDetail);
                                }
                                if (tWork.strTitle.Trim() != "")
                                {
                                    tWork.strTitle = GetBaseInfo.FormatTitle(tWork.strTitle);
                                }
                                // Detail is filled from the entry text after the company name, or
                                // after the title, when it is still empty after formatting.
                                if (tWork.strDetail.Trim() == "")
                                {
                                    if (tWork.strCompany.Trim() != "")
                                    {
                                        int num83 = text131.IndexOf(tWork.strCompany);
                                        if (num83 > 0)
                                        {
                                            tWork.strDetail = text131.Substring(num83 + tWork.strCompany.Length, text131.Length - num83 - tWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            num83 = tWork.strDetail.IndexOf("）");
                                            if (num83 > 0 && num83 < 10)
                                            {
                                                tWork.strDetail = tWork.strDetail.Substring(num83 + 1, tWork.strDetail.Length - num83 - 1);
                                            }
                                        }
                                        else
                                        {
                                            if (num83 == 0 && text131.Length > tWork.strCompany.Length + 3)
                                            {
                                                tWork.strDetail = text131.Substring(tWork.strCompany.Length, text131.Length - tWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            }
                                        }
                                    }
                                    if (tWork.strDetail.Trim() == "" && tWork.strTitle.Trim() != "")
                                    {
                                        int num84 = text131.IndexOf(tWork.strTitle);
                                        if (num84 > 0)
                                        {
                                            tWork.strDetail = text131.Substring(num84 + tWork.strTitle.Length, text131.Length - num84 - tWork.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            num84 = tWork.strDetail.IndexOf("）");
                                            if (num84 > 0 && num84 < 10)
                                            {
                                                tWork.strDetail = tWork.strDetail.Substring(num84 + 1, tWork.strDetail.Length - num84 - 1);
                                            }
                                        }
                                        else
                                        {
                                            if (num84 == 0 && text131.Length > tWork.strTitle.Length + 3)
                                            {
                                                tWork.strDetail = text131.Substring(tWork.strTitle.Length, text131.Length - tWork.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            }
                                        }
                                    }
                                    if (tWork.strDetail.Trim() != "")
                                    {
                                        tWork.strDetail = FormatCompanyDetail(tWork.strDetail);
                                    }
                                }
                                alWork.Add(tWork);
                            }
                            else
                            {
                                // The entry has neither company nor title. It is tried once more:
                                // a recognised title splits the entry, and the text before the
                                // title is the company.
                                if (tWork.strCompany.Trim() == "" && tWork.strTitle.Trim() == "" && tWork.strDetail == "" && text131.Trim() != "")
                                {
                                    try
                                    {
                                        string titleFound = "";
                                        int workInfoTitleIndex = GetWorkInfoTitleIndex(text131, ref titleFound);
                                        if (titleFound.Trim() != "" && workInfoTitleIndex > 0)
                                        {
                                            tWork.strTitle = titleFound;
                                            tWork.strCompany = text131.Substring(0, workInfoTitleIndex);
                                            if (tWork.strCompany.IndexOf("，") > 0)
                                            {
                                                // When a comma splits the company text, the side
                                                // holding a company, group or firm word is kept.
                                                int num85 = tWork.strCompany.IndexOf("，");
                                                if (num85 > 0 && num85 < tWork.strCompany.Length)
                                                {
                                                    string text180 = tWork.strCompany.Substring(0, num85);
                                                    if (text180.IndexOf("公司") > 0 || text180.IndexOf("集团") > 0 || text180.IndexOf("事务所") > 0)
                                                    {
                                                        tWork.strCompany = text180;
                                                    }
                                                    else
                                                    {
                                                        text180 = tWork.strCompany.Substring(num85, tWork.strCompany.Length - num85);
                                                        if (text180.IndexOf("公司") > 0 || text180.IndexOf("集团") > 0 || text180.IndexOf("事务所") > 0)
                                                        {
                                                            tWork.strCompany = text180;
                                                        }
                                                        else
                                                        {
                                                            tWork.strCompany = tWork.strCompany.Substring(0, num85).Replace("至今", "");
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    tWork.strCompany = tWork.strCompany.Substring(0, num85).Replace("至今", "");
                                                }
                                            }
                                            else
                                            {
                                                if (tWork.strCompany.IndexOf(",") > 0)
                                                {
                                                    int num86 = tWork.strCompany.IndexOf(",");
                                                    string text181 = tWork.strCompany.Substring(0, num86).Replace("至今", "");
                                                    if (tWork.strBegin.Trim() == "" || text181.IndexOf(tWork.strBegin) < 0)
                                                    {
                                                        tWork.strCompany = text181;
                                                    }
                                                }
                                                else
                                                {
                                                    if (tWork.strCompany.IndexOf("搜索同事") > 0)
                                                    {
                                                        int num87 = tWork.strCompany.IndexOf("搜索同事");
                                                        tWork.strCompany = tWork.strCompany.Substring(0, num87).Replace("至今", "");
                                                    }
                                                }
                                            }
                                            // A company without a legal-form suffix is replaced by
                                            // the text that runs from a listed city name up to the
                                            // first "有限公司" in the entry.
                                            if (tWork.strCompany.Trim() != "" && tWork.strCompany.IndexOf("有限公司") < 0 && tWork.strCompany.IndexOf("有限责任公司") < 0 && tWork.strCompany.IndexOf("集团公司") < 0 && tWork.strCompany.IndexOf("事务所") < 0 && tWork.strCompany.IndexOf("分公司") < 0 && tWork.strCompany.IndexOf("分所") < 0 && text131.IndexOf("有限公司") > 0)
                                            {
                                                int num88 = text131.IndexOf("有限公司");
                                                if (num88 < text131.Length)
                                                {
                                                    string input3 = text131.Substring(0, num88);
                                                    regex = new Regex("[北京上海广州深圳杭南中山东莞厦门青岛成都重庆天津福苏宁波温无锡常济昌郑武汉合肥大连沈阳西安泉晋江昆明]{2}.+");
                                                    match = regex.Match(input3);
                                                    groups = match.Groups;
                                                    if (groups[0].Value != "")
                                                    {
                                                        tWork.strCompany = groups[0].Value + "有限公司";
                                                    }
                                                }
                                            }
                                            if (tWork.strBegin.Trim() != "")
                                            {
                                                tWork.strCompany = tWork.strCompany.Replace(tWork.strBegin.Trim(), "");
                                            }
                                            if (tWork.strEnd.Trim() != "")
                                            {
                                                tWork.strCompany = tWork.strCompany.Replace(tWork.strEnd.Trim(), "");
                                            }
                                            // Dashes, colons and filler words are removed. Every
                                            // "在" character is removed too, including any inside
                                            // the name.
                                            tWork.strCompany = tWork.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在", "");
                                            tWork.strDetail = text131.Substring(workInfoTitleIndex + titleFound.Length, text131.Length - workInfoTitleIndex - titleFound.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            bool flag = false;
                                            // The entry is added only if no job with the same
                                            // non-empty dates is already in alWork.
                                            foreach (TWork tWork4 in alWork)
                                            {
                                                if (tWork4.strBegin.Trim() != "" && tWork4.strEnd.Trim() != "" && tWork4.strBegin == tWork.strBegin && tWork4.strEnd == tWork.strEnd)
                                                {
                                                    flag = true;
                                                }
                                            }
                                            if (!flag)
                                            {
                                                if (tWork.strDetail.Trim() != "")
                                                {
                                                    tWork.strDetail = tWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                    tWork.strDetail = FormatCompanyDetail(tWork.strDetail);
                                                }
                                                if (tWork.strCompany != "")
                                                {
                                                    tWork.strCompany = Regex.Replace(tWork.strCompany, "\\([0-9]{1,2}年[0-9]{1,2}月\\)", "");
                                                    tWork.strCompany = Regex.Replace(tWork.strCompany, "\\([0-9]{1,2}月\\)", "");
                                                }
                                                if (tWork.strCompany.Trim() != "")
                                                {
                                                    tWork.strCompany = FormatCompanyName(tWork.strCompany.Trim());
                                                }
                                                alWork.Add(tWork);
                                            }
                                        }
                                        else
                                        {
                                            if (text131.Trim() != "" && tWork.strBegin != "" && tWork.strEnd != "")
                                            {
                                                // Last fallback: a known large company name found in
                                                // the entry becomes the company, and the rest
                                                // becomes the detail.
                                                string bigCompany = "";
                                                int workInfoBigCompanyIndex = GetWorkInfoBigCompanyIndex(text131, ref bigCompany);
                                                if (bigCompany.Trim() != "" && workInfoBigCompanyIndex > 0)
                                                {
                                                    tWork.strCompany = bigCompany;
                                                    tWork.strDetail = text131.Substring(workInfoBigCompanyIndex + bigCompany.Length, text131.Length - workInfoBigCompanyIndex - bigCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                    bool flag2 = false;
                                                    foreach (TWork tWork5 in alWork)
                                                    {
                                                        if (tWork5.strBegin.Trim() != "" && tWork5.strEnd.Trim() != "" && tWork5.strBegin == tWork.strBegin && tWork5.strEnd == tWork.strEnd)
                                                        {
                                                            flag2 = true;
                                                        }
                                                    }
                                                    if (!flag2)
                                                    {
                                                        if (tWork.strDetail.Trim() != "")
                                                        {
                                                            tWork.strDetail = tWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                            tWork.strDetail = FormatCompanyDetail(tWork.strDetail);
                                                        }
                                                        if (tWork.strCompany.Trim() != "")
                                                        {
                                                            tWork.strCompany = FormatCompanyName(tWork.strCompany.Trim());
                                                        }
                                                        alWork.Add(tWork);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            // Empty remaining text means the last entry was consumed; this is the
                            // normal way out of the loop.
                            if (text127 == "")
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception in one entry stops the parsing of all remaining jobs.
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
                string text182 = "";
                try
                {
                    // Project text runs from the project heading to the next label. The listed
                    // project sub-labels are skipped as boundaries, so they stay inside the block.
                    if (num7 > 0)
                    {
                        int num89 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > num7 && flagItem.Index < num89 && !(flagItem.Value == "手机") && !(flagItem.Value == "公司：") && !(flagItem.Value == "项目职务：") && !(flagItem.Value == "所在公司：") && !(flagItem.Value == "项目简介：") && !(flagItem.Value == "项目职责：") && !(flagItem.Value == "项目业绩：") && !(flagItem.Value == "职务："))
                            {
                                num89 = flagItem.Index;
                            }
                        }
                        if (num89 - num7 - text45.Length < getTxt.Length && num89 - num7 - text45.Length > 0)
                        {
                            // Starts 4 characters before the end of the label and then removes the
                            // heading words, so a short label form still leaves no leftover. If
                            // text45 is shorter than 4 characters, the cut starts before the
                            // label.
                            text182 = getTxt.Substring(num7 + text45.Length - 4, num89 - num7 - text45.Length + 4).Replace("项目经历", "").Replace("目经历：", "");
                            text182 = text182.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            text182 = text182.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            PPX1 = text182;
                        }
                        else
                        {
                            // No later label: the text runs to the end. It starts 4 characters
                            // after the heading regardless of the label's length.
                            if (num89 == 1000000 && getTxt.Length - num7 - 4 > 0)
                            {
                                text182 = getTxt.Substring(num7 + 4, getTxt.Length - num7 - 4).Replace("项目经历", "").Replace("目经历：", "");
                                text182 = text182.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                                text182 = text182.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                                PPX1 = text182;
                            }
                        }
                    }
                    // The English heading is cut by 17 characters, which is its length.
                    if (text182.IndexOf("ProjectExperience") == 0 && text182.Length > 18)
                    {
                        text182 = text182.Substring(17, text182.Length - 17);
                    }
                }
                catch (Exception)
                {
                }
                string text183 = "";
                string text185 = "";
                // The name is cut from the name label to the nearest following label. Unless the
                // next label is sex, it is limited to 3 characters.
                if (num3 >= 0)
                {
                    int num90 = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > num3 && flagItem.Index < num90)
                        {
                            num90 = flagItem.Index;
                            nextFlag = flagItem.Value;
                        }
                    }
                    if (num90 - num3 - text.Length < getTxt.Length)
                    {
                        text183 = getTxt.Substring(num3 + text.Length, num90 - num3 - text.Length).Replace("：", "").Replace(":", "");
                    }
                    if (text183.IndexOf("CandidateName") == 0 && text183.IndexOf("推荐日期") > 0)
                    {
                        text183 = text183.Substring(0, text183.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }
                    if (text183.Length > 3 && nextFlag != "性别")
                    {
                        text183 = text183.Substring(0, 3);
                    }
                    else
                    {
                        // When the text before the sex label is long, the name is taken from a
                        // compact "姓名XX性别男" pattern instead.
                        if (nextFlag == "性别" && text183.Length > 30)
                        {
                            regex = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            text183 = groups[0].Value;
                            if (text183.Trim() != "")
                            {
                                text183 = text183.Substring(0, text183.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                            }
                        }
                    }
                }
                else
                {
                    if (matchIndex109 > 0)
                    {
                        int num91 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex109 && flagItem.Index < num91)
                            {
                                num91 = flagItem.Index;
                            }
                        }
                        if (num91 - matchIndex109 - text113.Length < getTxt.Length && num91 - matchIndex109 - text113.Length > 0)
                        {
                            text183 = getTxt.Substring(matchIndex109 + text113.Length, num91 - matchIndex109 - text113.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                        if (text183.Trim().Length > 3)
                        {
                            text183 = text183.Substring(0, 3);
                        }
                    }
                    else
                    {
                        // No name label: the text between the personal-info heading and the sex
                        // label is used. The +6 skips a 6-character span after the heading, and
                        // more than 20 characters are cut to 3.
                        if (matchIndex96 >= 0 && matchIndex2 > 0 && matchIndex2 > matchIndex96 + 6)
                        {
                            text183 = getTxt.Substring(matchIndex96 + 6, matchIndex2 - 6 - matchIndex96);
                            if (text183.Length > 20)
                            {
                                text183 = text183.Substring(0, 3);
                            }
                        }
                        else
                        {
                            // Last in this branch: the name is taken from an H1/H2 heading of the
                            // HTML. Results longer than 20 characters are discarded.
                            string text184 = "";
                            regex = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                            match = regex.Match(sourceHtml);
                            groups = match.Groups;
                            text184 = groups[0].Value;
                            if (text184.Trim() == "")
                            {
                                regex = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                                match = regex.Match(sourceHtml);
                                groups = match.Groups;
                                text184 = groups[0].Value;
                                if (text184.Trim() == "")
                                {
                                    regex = new Regex("<H1 style=.*|<h1 style=.*");
                                    match = regex.Match(sourceHtml);
                                    groups = match.Groups;
                                    text184 = groups[0].Value;
                                }
                            }
                            text184 = clearHtml.parsehtml(text184);
                            text184 = Regex.Replace(text184, "\\r", "");
                            text184 = text184.ToUpper().Replace("<SPAN", "");
                            if (text184.Trim().Length > 20)
                            {
                                text184 = "";
                            }
                            if (text184.Trim() == "")
                            {
                                regex = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                text184 = groups[0].Value;
                                if (text184.Trim() != "")
                                {
                                    text184 = text184.Substring(0, text184.IndexOf("("));
                                }
                                else
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    text184 = groups[0].Value;
                                    if (text184.Trim() != "")
                                    {
                                        text184 = text184.Substring(0, text184.IndexOf("("));
                                    }
                                    else
                                    {
                                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                        match = regex.Match(getTxt);
                                        groups = match.Groups;
                                        text184 = groups[0].Value;
                                        if (text184.Trim() != "")
                                        {
                                            text184 = text184.Substring(0, text184.IndexOf("（"));
                                        }
                                    }
                                }
                                // A birth date in the form "30岁（1990年5月1日）" is kept as the date
                                // inside the brackets.
                                regex = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                text185 = groups[0].Value;
                                if (text185.Trim() != "")
                                {
                                    int num92 = text185.IndexOf("（");
                                    text185 = text185.Substring(num92 + 1, text185.Length - num92 - 1).Replace("）", "");
                                }
                                // With no birth-date labels, an age such as "30岁" is turned into a
                                // birth year using the current year. For example in 2024, 30 gives
                                // 1994.
                                if (matchIndex29 < 0 && matchIndex31 < 0 && matchIndex32 < 0 && text185.Trim() == "")
                                {
                                    regex = new Regex("[1-9]{1}[0-9]{1}岁");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    text185 = groups[0].Value;
                                    if (text185.Length == 3)
                                    {
                                        text185 = text185.Replace("岁", "");
                                        if (GetBaseInfo.IsNum(text185))
                                        {
                                            DateTime now = DateTime.Now;
                                            text185 = Convert.ToString(now.Year - int.Parse(text185));
                                        }
                                    }
                                }
                                if (text185.Trim() == "")
                                {
                                    regex = new Regex("[男女]{1}\\|[0-9]{2}\\|[未已婚]\\|");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    text185 = groups[0].Value;
                                    if (text185.Trim() != "")
                                    {
                                        text185 = text185.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                                        if (GetBaseInfo.IsNum(text185))
                                        {
                                            DateTime now = DateTime.Now;
                                            text185 = Convert.ToString(now.Year - int.Parse(text185));
                                        }
                                    }
                                }
                            }
                            text183 = text184;
                        }
                    }
                }
                // Name fallbacks, each run only while the name is still empty. They are tried in
                // order, and the first hit wins.
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Replace("简历编号：", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    // The first 3 characters of a long run before a fixed suffix are taken as the
                    // name; this assumes the name opens the run.
                    regex = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    string matchedName = groups[0].Value;
                    if (matchedName.Trim() != "" && matchedName.Length > 5)
                    {
                        text183 = matchedName.Substring(0, 3);
                    }
                    else
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        matchedName = groups[0].Value;
                        if (matchedName.Trim() != "" && matchedName.Length > 5)
                        {
                            text183 = matchedName.Substring(0, 3);
                        }
                        else
                        {
                            regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            matchedName = groups[0].Value;
                            if (matchedName.Trim() != "" && matchedName.Length > 5)
                            {
                                // Digits are removed, so a two-character name followed by a digit
                                // (for example "张三5") becomes "张三".
                                text183 = matchedName.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                matchedName = groups[0].Value;
                                if (matchedName.Trim() != "" && matchedName.Length > 5)
                                {
                                    text183 = matchedName.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    matchedName = groups[0].Value;
                                    if (matchedName.Trim() != "" && matchedName.Length > 5)
                                    {
                                        text183 = matchedName.Substring(0, 3);
                                    }
                                    else
                                    {
                                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                        match = regex.Match(getTxt);
                                        groups = match.Groups;
                                        matchedName = groups[0].Value;
                                        if (matchedName.Trim() != "" && matchedName.Length > 5)
                                        {
                                            text183 = matchedName.Substring(0, 3);
                                        }
                                        else
                                        {
                                            regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                            match = regex.Match(getTxt);
                                            groups = match.Groups;
                                            matchedName = groups[0].Value;
                                            if (matchedName.Trim() != "" && matchedName.Length > 5)
                                            {
                                                text183 = matchedName.Substring(0, 3);
                                            }
                                            else
                                            {
                                                regex = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                match = regex.Match(getTxt);
                                                groups = match.Groups;
                                                text183 = groups[0].Value;
                                                text183 = text183.Replace("流程状态：", "").Replace("%", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim().Length > 4)
                    {
                        text183 = text183.Substring(0, 2);
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Length > 4)
                    {
                        int num93 = text183.LastIndexOf("男");
                        if (num93 > 0)
                        {
                            text183 = text183.Substring(0, num93);
                        }
                        else
                        {
                            num93 = text183.LastIndexOf("女");
                            if (num93 > 0)
                            {
                                text183 = text183.Substring(0, num93);
                            }
                        }
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    text183 = getBaseInfo.getName(sourceHtml, getTxt);
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Substring(0, text183.IndexOf("简历编号："));
                    }
                    else
                    {
                        if (text183.Trim() == "")
                        {
                            regex = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            text183 = groups[0].Value;
                            if (text183.Trim() != "")
                            {
                                string ageText = text183;
                                int num94 = ageText.IndexOf("（");
                                if (num94 > 0)
                                {
                                    text183 = ageText.Substring(0, num94).Replace("出", "");
                                    ageText = ageText.Substring(num94 + 1, ageText.Length - num94 - 1);
                                    text185 = ageText.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }
                            }
                        }
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        int num95 = text183.IndexOf("男");
                        if (num95 > 0)
                        {
                            text183 = text183.Substring(0, num95);
                        }
                        else
                        {
                            num95 = text183.IndexOf("女");
                            if (num95 > 0)
                            {
                                text183 = text183.Substring(0, num95);
                            }
                        }
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Replace("性别:", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Trim().Substring(0, 3);
                        if (text183.Substring(2, 1) == "男" || text183.Substring(2, 1) == "女")
                        {
                            text183 = text183.Substring(0, 2);
                        }
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        int num96 = text183.IndexOf("1");
                        if (num96 > 0)
                        {
                            text183 = text183.Substring(0, num96).Replace("手机：", "");
                        }
                    }
                }
                if (text183.Trim() == "")
                {
                    try
                    {
                        regex = new Regex("[A-Z]{1}[a-zA-Z]+性别：[男女]{1}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        text183 = groups[0].Value;
                        if (text183.Trim() != "")
                        {
                            text183 = Regex.Replace(text183, "性别：[男女]{1}", "").Replace("MsoNormalTable", "");
                            if (text183.Length > 12)
                            {
                                regex = new Regex("[A-Z]{1}[a-z]+[A-Z]{1}[a-z]+");
                                match = regex.Match(text183);
                                groups = match.Groups;
                                text183 = groups[0].Value;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("匹配度：[0-9]{2,3}%[\\u4e00-\\u9fa5]{2,3}ID\\:[0-9]{5}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = Regex.Replace(text183, "匹配度：[0-9]{2,3}%", "");
                        text183 = Regex.Replace(text183, "ID\\:[0-9]{5}", "");
                    }
                    else
                    {
                        regex = new Regex("匹配度：[0-9]{2,3}%.+ID\\:[0-9]{5}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        text183 = groups[0].Value;
                        if (text183.Trim() != "")
                        {
                            text183 = Regex.Replace(text183, "匹配度：[0-9]{2,3}%", "");
                            text183 = Regex.Replace(text183, "ID\\:[0-9]{5}", "");
                            if (text183.Length > 20)
                            {
                                text183 = "";
                            }
                        }
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("CandidateName[\\u4e00-\\u9fa5]{2,3}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = Regex.Replace(text183, "CandidateName", "");
                    }
                }
                if (text183.Trim() == "" && sourceHtml.IndexOf("csrc91.com") > 0)
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[先生女士小姐]{2}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = Regex.Replace(text183, "[先生女士小姐]{2}", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(离职\\,正在找工作\\)");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = Regex.Replace(text183, "\\(离职\\,正在找工作\\)", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{2}岁\\([0-9]{4}\\-[0-9]{1,2}\\)\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = Regex.Replace(text183, "[男女]{1}\\|[0-9]{2}岁\\([0-9]{4}\\-[0-9]{1,2}\\)\\|", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("个人中心退出[\\u4e00-\\u9fa5]{2,3}手机认证");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Replace("个人中心退出", "").Replace("手机认证", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[0-9]{2}[\\u4e00-\\u9fa5]{2,3}手机认证");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Replace("手机认证", "");
                        text183 = Regex.Replace(text183, "[0-9]{2}", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    regex = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}口手机认证");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Replace("口手机认证", "");
                        text183 = Regex.Replace(text183, "[0-9]{1}", "");
                    }
                }
                if (text183.Trim() == "")
                {
                    GetNameIndex(getTxt, ref text183, strFileName);
                }
                // These three values are known false hits of the search above; only for them the
                // name is searched again next to the phone-verified marker.
                if (text183.Trim() == "任心强" || text183 == "周边求" || text183 == "常使用")
                {
                    regex = new Regex("当前在线[\\u4e00-\\u9fa5]{2,3}手机认证");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = text183.Replace("当前在线", "").Replace("手机认证", "");
                    }
                }
                if (text183.Trim() == "任心强" || text183 == "周边求" || text183 == "常使用")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}手机认证");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text183 = groups[0].Value;
                    if (text183.Trim() != "")
                    {
                        text183 = Regex.Replace(text183, "手机认证", "");
                    }
                }
                else
                {
                    // A "口" inside the name is a leftover checkbox glyph, so the name is searched
                    // again next to that marker.
                    if (text183.Trim().IndexOf("口") > 0)
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[口]{0,1}手机认证");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        text183 = groups[0].Value;
                        if (text183.Trim() != "")
                        {
                            text183 = text183.Replace("口手机认证", "").Replace("手机认证", "");
                        }
                    }
                }
                if (text183.Trim() != "")
                {
                    text183 = FormatName(text183.Trim());
                }
                if (text183.Trim() != "")
                {
                    // PPYDM is derived from the final name with Convert(name, false).
                    PPYDM = GetBaseInfo.Convert(text183, false);
                }
                string text186 = "";
                string text187 = "";
                // The residence is cut from the residence label, then from the home-address label,
                // the current-location label, and the current-address label, in that order. The
                // bare address label is skipped as a boundary so "…地址" inside the value does not
                // end it.
                if (num4 > 0)
                {
                    int num97 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > num4 && flagItem.Index < num97 && !(flagItem.Value == "地址"))
                        {
                            num97 = flagItem.Index;
                        }
                    }
                    if (num97 - num4 - text3.Length < getTxt.Length && num97 - num4 - text3.Length > 0)
                    {
                        text187 = getTxt.Substring(num4 + text3.Length, num97 - num4 - text3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (matchIndex70 > 0)
                    {
                        int num98 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex70 && flagItem.Index < num98 && !(flagItem.Value == "地址"))
                            {
                                num98 = flagItem.Index;
                            }
                        }
                        if (num98 - matchIndex70 - text75.Length < getTxt.Length && num98 - matchIndex70 - text75.Length > 0)
                        {
                            text187 = getTxt.Substring(matchIndex70 + text75.Length, num98 - matchIndex70 - text75.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex108 > 0)
                        {
                            int num99 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex108 && flagItem.Index < num99 && !(flagItem.Value == "地址"))
                                {
                                    num99 = flagItem.Index;
                                }
                            }
                            if (num99 - matchIndex108 - text111.Length < getTxt.Length && num99 - matchIndex108 - text111.Length > 0)
                            {
                                text187 = getTxt.Substring(matchIndex108 + text111.Length, num99 - matchIndex108 - text111.Length).Replace("：", "").Replace(":", "").Trim();
                            }
                        }
                        else
                        {
                            if (matchIndex30 > 0)
                            {
                                int num100 = 1000000;
                                foreach (FlagItem flagItem in arrayList)
                                {
                                    if (flagItem.Index > matchIndex30 && flagItem.Index < num100)
                                    {
                                        num100 = flagItem.Index;
                                    }
                                }
                                if (num100 - matchIndex30 - text31.Length < getTxt.Length && num100 - matchIndex30 - text31.Length > 0)
                                {
                                    text187 = getTxt.Substring(matchIndex30 + text31.Length, num100 - matchIndex30 - text31.Length).Replace("：", "").Replace(":", "");
                                }
                            }
                        }
                    }
                }
                if (text187.Trim() == "")
                {
                    string liveFlag = "现居住于";
                    int liveIndex = getBaseInfo.GetMatchIndex(liveFlag, getTxt);
                    if (liveIndex > 0)
                    {
                        // Takes only the two characters after "现居住于". Throws into the outer catch
                        // if the label is within two characters of the end.
                        text187 = getTxt.Substring(liveIndex + liveFlag.Length, 2).Trim();
                    }
                }
                if (text187.Trim() == "")
                {
                    text187 = getBaseInfo.GetA0112(getTxt);
                }
                // The city of the first recorded company is used as the last source for residence.
                if (text187.Trim() == "" && alWork.Count > 0)
                {
                    text129 = ((TWork)alWork[0]).strCompany;
                    text187 = GetCompanyCity(text129);
                }
                if (text187.Length > 2)
                {
                    // Punctuation and listed province names are removed, and the result is limited
                    // to 2 characters. For example "广东省深圳市" becomes "深圳".
                    text187 = text187.Replace(",", "").Replace("，", "").Replace("—", "").Replace("|", "").Replace(".", "").Replace("。", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (text187.Length > 2)
                    {
                        text187 = text187.Substring(0, 2);
                    }
                }
                if (text187.Trim() == "")
                {
                    regex = new Regex("住址：[\\u4e00-\\u9fa5]{2}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text187 = groups[0].Value;
                    if (text187.Trim() != "")
                    {
                        text187 = text187.Replace("住址：", "");
                    }
                }
                // "公司" is what remains when the residence came from a company name, so it is
                // cleared.
                if (text187.Trim() == "公司")
                {
                    text187 = "";
                }
                if (text185.Trim() == "")
                {
                    regex = new Regex("CandidateAge[0-9]{2}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text185 = groups[0].Value;
                    if (text185.Trim() != "")
                    {
                        text185 = text185.Replace("CandidateAge", "");
                    }
                }
                if (num13 > 0)
                {
                    int num101 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > num13 && flagItem.Index < num101)
                        {
                            num101 = flagItem.Index;
                        }
                    }
                    if (num101 - num13 - text112.Length < getTxt.Length && num101 - num13 - text112.Length > 0)
                    {
                        text185 = getTxt.Substring(num13 + text112.Length, num101 - num13 - text112.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    // A birth value longer than 15 characters is reduced to its first 4
                    // characters, the year.
                    if (text185.Length > 15)
                    {
                        text185 = text185.Substring(0, 4);
                    }
                }
                else
                {
                    if (matchIndex29 > 0)
                    {
                        int num102 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex29 && flagItem.Index < num102)
                            {
                                num102 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num102 - matchIndex29 - text30.Length)
                        {
                            // A value span longer than 12 characters is cut to 10 characters,
                            // enough for "1990-05-01".
                            if (num102 - matchIndex29 - text30.Length > 12)
                            {
                                text185 = getTxt.Substring(matchIndex29 + text30.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                text185 = getTxt.Substring(matchIndex29 + text30.Length, num102 - matchIndex29 - text30.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else
                    {
                        if (matchIndex31 > 0)
                        {
                            int num103 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex31 && flagItem.Index < num103)
                                {
                                    num103 = flagItem.Index;
                                }
                            }
                            if (getTxt.Length > num103 - matchIndex31 - text33.Length)
                            {
                                if (num103 - matchIndex31 - text33.Length > 12)
                                {
                                    text185 = getTxt.Substring(matchIndex31 + text33.Length, 10).Replace("：", "").Replace(":", "");
                                }
                                else
                                {
                                    text185 = getTxt.Substring(matchIndex31 + text33.Length, num103 - matchIndex31 - text33.Length).Replace("：", "").Replace(":", "");
                                }
                            }
                        }
                        else
                        {
                            if (matchIndex32 > 0)
                            {
                                int num104 = 1000000;
                                foreach (FlagItem flagItem in arrayList)
                                {
                                    if (flagItem.Index > matchIndex32 && flagItem.Index < num104)
                                    {
                                        num104 = flagItem.Index;
                                    }
                                }
                                if (getTxt.Length > num104 - matchIndex32 - text34.Length)
                                {
                                    if (num104 - matchIndex32 - text34.Length > 12)
                                    {
                                        text185 = getTxt.Substring(matchIndex32 + text34.Length, 10).Replace("：", "").Replace(":", "");
                                    }
                                    else
                                    {
                                        text185 = getTxt.Substring(matchIndex32 + text34.Length, num104 - matchIndex32 - text34.Length).Replace("：", "").Replace(":", "");
                                    }
                                }
                            }
                            else
                            {
                                if (matchIndex17 > 0)
                                {
                                    regex = new Regex("年龄[：:]{0,1}[0-9]{2}");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    text185 = groups[0].Value;
                                    if (text185.Trim() != "")
                                    {
                                        text185 = text185.Substring(text185.Length - 2, 2);
                                    }
                                    else
                                    {
                                        int num105 = 1000000;
                                        foreach (FlagItem flagItem in arrayList)
                                        {
                                            if (flagItem.Index > matchIndex17 && flagItem.Index < num105)
                                            {
                                                num105 = flagItem.Index;
                                            }
                                        }
                                        if (getTxt.Length > num105 - matchIndex17 - text18.Length)
                                        {
                                            text185 = getTxt.Substring(matchIndex17 + text18.Length, num105 - matchIndex17 - text18.Length).Replace("：", "").Replace(":", "");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (text185.Trim() == "")
                {
                    regex = new Regex("[男女]{1}\\|[0-9]{2}\\|[未已婚]{2}\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text185 = groups[0].Value;
                    if (text185.Trim() != "")
                    {
                        text185 = text185.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                        if (GetBaseInfo.IsNum(text185))
                        {
                            DateTime now = DateTime.Now;
                            text185 = Convert.ToString(now.Year - int.Parse(text185));
                        }
                    }
                }
                if (text185.Trim() == "")
                {
                    regex = new Regex("CandidateAge[0-9]{2}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text185 = groups[0].Value;
                    if (text185.Trim() != "")
                    {
                        text185 = text185.Replace("CandidateAge", "");
                    }
                }
                if (text185.Trim() == "")
                {
                    text185 = getBaseInfo.getBirthForZhiLian(getTxt).ToString();
                }
                // A two-digit value is read as an age and turned into a birth year. For example in
                // 2024, 28 gives 1996.
                text185 = text185.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "").Replace("现", "");
                if (text185.Length == 2 && GetBaseInfo.IsNum(text185))
                {
                    DateTime now = DateTime.Now;
                    text185 = Convert.ToString(now.Year - int.Parse(text185));
                }
                if (text185.Trim() == "")
                {
                    regex = new Regex("\\|[1,2]{1}[0-9]{3}[～\\-—–－\\/]{1}[0-9]{1,2}[～\\-—–－\\/]{1}[0-9]{1,2}\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text185 = groups[0].Value;
                    if (text185.Trim() != "")
                    {
                        text185 = text185.Replace("|", "");
                    }
                }
                if (text185.Trim() == "")
                {
                    regex = new Regex("\\|[1,2]{1}[0-9]{3}[～\\-—–－\\/年]{1}[0-9]{1,2}[～\\-—–－\\/月]{0,1}\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    text185 = groups[0].Value;
                    if (text185.Trim() != "")
                    {
                        text185 = text185.Replace("|", "");
                    }
                }
                string text188 = "";
                // Marital status is found by a plain search. "未婚" is checked first, and a hit at
                // index 0 is ignored.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    text188 = "未婚";
                }
                else
                {
                    if (getTxt.IndexOf("已婚") > 0)
                    {
                        text188 = "已婚";
                    }
                }
                string text189 = getBaseInfo.getEmail(getTxt).ToString();
                if (text189 != "")
                {
                    text189 = text189.ToLower();
                    // Label text in front of the address is removed by cutting after the label;
                    // each Substring length matches its label.
                    if (text189.IndexOf("电子邮件") >= 0)
                    {
                        int num106 = text189.IndexOf("电子邮件");
                        text189 = text189.Substring(num106 + 4, text189.Length - num106 - 4);
                    }
                    else
                    {
                        if (text189.IndexOf("email") >= 0)
                        {
                            int num107 = text189.IndexOf("email");
                            text189 = text189.Substring(num107 + 5, text189.Length - num107 - 5);
                        }
                        else
                        {
                            if (text189.IndexOf("e-mail") >= 0)
                            {
                                int num108 = text189.IndexOf("e-mail");
                                text189 = text189.Substring(num108 + 6, text189.Length - num108 - 6);
                            }
                            else
                            {
                                if (text189.IndexOf("邮件") >= 0)
                                {
                                    int num109 = text189.IndexOf("邮件");
                                    if (num109 < text189.Length - 5)
                                    {
                                        text189 = text189.Substring(num109 + 2, text189.Length - num109 - 2);
                                    }
                                }
                            }
                        }
                    }
                }
                if (text189.Length > 80)
                {
                    text189 = getBaseInfo.getEmailFor51job(getTxt);
                    if (text189.Length > 80)
                    {
                        text189 = "";
                    }
                }
                // Addresses longer than 20 characters are dropped, so only short addresses
                // survive.
                if (text189.Length > 20)
                {
                    text189 = "";
                }
                string text190 = "";
                text190 = GetnianxianJob(getTxt);
                if (text190 == "")
                {
                    // Fallback work-experience phrases, matched in list order. Longer phrases must
                    // stay before their prefixes, for example "一年半" before "一年", or the shorter
                    // one wins.
                    string[] workYears = new string[]
                    {
                        "在读学生",
                        "应届毕业生",
                        "一年以上",
                        "二年以上",
                        "三年以上",
                        "五年以上",
                        "八年以上",
                        "十年以上",
                        "一年半",
                        "一年",
                        "二年半",
                        "二年",
                        "三年半",
                        "三年",
                        "四年半",
                        "四年",
                        "五年半",
                        "五年",
                        "半年",
                        "1年工作经验",
                        "2年工作经验",
                        "3年工作经验",
                        "4年工作经验",
                        "5年工作经验",
                        "6年工作经验",
                        "7年工作经验",
                        "8年工作经验",
                        "9年工作经验",
                        "10年工作经验"
                    };
                    for (int i = 0; i < workYears.Length; i++)
                    {
                        string yearText = workYears[i];
                        if (getBaseInfo.GetMatchIndex(yearText.ToString(), getTxt) > 0)
                        {
                            text190 = yearText.Trim().ToString();
                            break;
                        }
                    }
                }
                if (text190.Trim() == "")
                {
                    text190 = "";
                    if (matchIndex2 > 0)
                    {
                        int num110 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex2 && flagItem.Index < num110)
                            {
                                num110 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num110 - matchIndex2 - text4.Length)
                        {
                            text190 = getTxt.Substring(matchIndex2 + text4.Length, num110 - matchIndex2 - text4.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (num5 > 0 && matchIndex39 > num5)
                        {
                            int num111 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (!(flagItem.Value == "所属行业") && flagItem.Index > num5 && flagItem.Index < num111)
                                {
                                    num111 = flagItem.Index;
                                }
                            }
                            if (getTxt.Length > num111 - num5 - text35.Length)
                            {
                                text190 = getTxt.Substring(num5 + text35.Length, num111 - num5 - text35.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    if (text190.Length > 15)
                    {
                        text190 = "";
                    }
                }
                // Two quote characters are the "label present" default; they are replaced with the
                // cut text or cleared when the label is absent.
                string yearSalary = "''";
                string bizhong = "''";
                if (matchIndex4 > 0)
                {
                    int num112 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex4 && flagItem.Index < num112)
                        {
                            num112 = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > num112 - matchIndex4 - text6.Length)
                    {
                        yearSalary = getTxt.Substring(matchIndex4 + text6.Length, num112 - matchIndex4 - text6.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    yearSalary = "";
                    bizhong = "";
                }
                if (matchIndex8 > 0)
                {
                    int num113 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex8 && flagItem.Index < num113 && !(flagItem.Value == "电话"))
                        {
                            num113 = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > num113 - matchIndex8 - homePhoneFlag.Length && num113 - matchIndex8 - homePhoneFlag.Length > 0)
                    {
                        homePhone = getTxt.Substring(matchIndex8 + homePhoneFlag.Length, num113 - matchIndex8 - homePhoneFlag.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (matchIndex10 > 0)
                {
                    // The company phone is up to 16 characters after its label, fewer when the
                    // text ends sooner.
                    workPhone = getTxt.Substring(matchIndex10 + text11.Length, Math.Min(16, getTxt.Length - matchIndex10 - text11.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    workPhone = "";
                }
                // Removes non-ASCII characters and letters from the phone. The pattern matches an
                // empty string at every position, which removes nothing there.
                phone = Regex.Replace(phone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                text189 = text189.Replace("目前正在找工作", "");
                try
                {
                    // When the email starts with the phone and the phone is not its local part,
                    // the phone was stuck to the address. The first 11 characters (a mobile
                    // number) are cut off.
                    if (text189.Trim() != "" && phone.Trim() != "" && text189.IndexOf(phone) == 0 && text189.IndexOf(phone + "@") != 0 && text189.IndexOf("@139.com") < 0)
                    {
                        if (text189.Length > 13)
                        {
                            text189 = text189.Substring(11, text189.Length - 11);
                        }
                        int num114 = text189.IndexOf("@");
                        if (num114 > 0 && text189.Substring(0, num114).Length > 15)
                        {
                            text189 = text189.Replace(phone, "").Replace(".coml", ".com");
                        }
                    }
                    else
                    {
                        if (phone.Trim() != "" && text189.Trim() != "" && text189.IndexOf(phone + "@") < 0 && text189.IndexOf(phone) > 0)
                        {
                            int num115 = text189.IndexOf(phone);
                            if (text189.Length - num115 - phone.Length > 0)
                            {
                                text189 = text189.Substring(num115 + phone.Length, text189.Length - num115 - phone.Length);
                            }
                        }
                    }
                    if (text189.Trim() != "")
                    {
                        text189 = FormatEmail(text189);
                    }
                }
                catch (Exception)
                {
                }
                string text197 = "";
                if (matchIndex55 > 0)
                {
                    int num116 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex55 && flagItem.Index < num116 && !(flagItem.Value == "户口"))
                        {
                            num116 = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > num116 - matchIndex55 - text61.Length && num116 - matchIndex55 - text61.Length > 0)
                    {
                        text197 = getTxt.Substring(matchIndex55 + text61.Length, num116 - matchIndex55 - text61.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (matchIndex3 > 0)
                    {
                        int num117 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex3 && flagItem.Index < num117)
                            {
                                num117 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num117 - matchIndex3 - text5.Length)
                        {
                            text197 = getTxt.Substring(matchIndex3 + text5.Length, num117 - matchIndex3 - text5.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex35 > 0)
                        {
                            int num118 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex35 && flagItem.Index < num118)
                                {
                                    num118 = flagItem.Index;
                                }
                            }
                            if (getTxt.Length > num118 - matchIndex35 - text38.Length)
                            {
                                text197 = getTxt.Substring(matchIndex35 + text38.Length, num118 - matchIndex35 - text38.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else
                        {
                            if (matchIndex45 > 0)
                            {
                                int num120 = 1000000;
                                foreach (FlagItem flagItem in arrayList)
                                {
                                    if (flagItem.Index > matchIndex45 && flagItem.Index < num120)
                                    {
                                        num120 = flagItem.Index;
                                    }
                                }
                                if (getTxt.Length > num120 - matchIndex45 - text52.Length)
                                {
                                    if (num120 - matchIndex45 - text52.Length > 20)
                                    {
                                        text197 = getTxt.Substring(matchIndex45 + text52.Length, 3).Replace("：", "").Replace(":", "");
                                    }
                                    else
                                    {
                                        text197 = getTxt.Substring(matchIndex45 + text52.Length, num120 - matchIndex45 - text52.Length).Replace("：", "").Replace(":", "");
                                    }
                                }
                            }
                            else
                            {
                                if (matchIndex53 > 0)
                                {
                                    int num121 = 1000000;
                                    foreach (FlagItem flagItem in arrayList)
                                    {
                                        if (flagItem.Index > matchIndex53 && flagItem.Index < num121)
                                        {
                                            num121 = flagItem.Index;
                                        }
                                    }
                                    if (getTxt.Length > num121 - matchIndex53 - text60.Length)
                                    {
                                        text197 = getTxt.Substring(matchIndex53 + text60.Length, num121 - matchIndex53 - text60.Length).Replace("：", "").Replace(":", "");
                                    }
                                }
                                else
                                {
                                    if (matchIndex87 > 0)
                                    {
                                        int num122 = 1000000;
                                        foreach (FlagItem flagItem in arrayList)
                                        {
                                            if (flagItem.Index > matchIndex87 && flagItem.Index < num122)
                                            {
                                                num122 = flagItem.Index;
                                            }
                                        }
                                        if (getTxt.Length > num122 - matchIndex87 - householdFlag.Length && num122 - matchIndex87 - householdFlag.Length > 0)
                                        {
                                            text197 = getTxt.Substring(matchIndex87 + householdFlag.Length, num122 - matchIndex87 - householdFlag.Length).Replace("：", "").Replace(":", "");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A registered-residence value longer than 20 characters is cut to 2 characters.
                if (text197.Length > 20)
                {
                    text197 = text197.Substring(0, 2);
                }
                if (text197.Trim() == "")
                {
                    string text198 = "户口：";
                    int matchIndex124 = getBaseInfo.GetMatchIndex(text198, getTxt);
                    if (matchIndex124 > 0)
                    {
                        text197 = getTxt.Substring(matchIndex124 + text198.Length, 2).Trim();
                    }
                }
                string text199 = "";
                string eduFlag = "教育经历";
                text199 = getBaseInfo.getXueLi(getTxt, eduFlag);
                if (text199 == "未填写" || text199 == "")
                {
                    if (matchIndex15 > 0)
                    {
                        int num128 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex15 && flagItem.Index < num128)
                            {
                                num128 = flagItem.Index;
                            }
                        }
                        // Education text is only accepted when it is shorter than 20 characters.
                        if (num128 - matchIndex15 - text16.Length < getTxt.Length && num128 - matchIndex15 - text16.Length < 20)
                        {
                            text199 = getTxt.Substring(matchIndex15 + text16.Length, num128 - matchIndex15 - text16.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex33 > 0)
                        {
                            int num129 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex33 && flagItem.Index < num129 && !(flagItem.Value == text32))
                                {
                                    num129 = flagItem.Index;
                                }
                            }
                            if (getTxt.Length > num129 - matchIndex33 - text36.Length && num129 - matchIndex33 - text36.Length < 20)
                            {
                                text199 = getTxt.Substring(matchIndex33 + text36.Length, num129 - matchIndex33 - text36.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                }
                if (text199.Trim() == "")
                {
                    string text200 = "教育经历";
                    text199 = getBaseInfo.getXueLi(getTxt, text200);
                }
                string text205 = "";
                if (matchIndex49 < 0)
                {
                    matchIndex49 = getBaseInfo.GetMatchIndex("寻求职位", getTxt);
                }
                string qiwangJob = "";
                string qiwangAddress = "";
                string qiwangSalary = "";
                string qiwangZhineng = "";
                if (matchIndex46 > 0)
                {
                    int num130 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex46 && flagItem.Index < num130)
                        {
                            num130 = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > num130 - matchIndex46 - text53.Length && num130 - matchIndex46 - text53.Length > 0)
                    {
                        qiwangJob = getTxt.Substring(matchIndex46 + text53.Length, num130 - matchIndex46 - text53.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (matchIndex72 > 0)
                    {
                        int num131 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex72 && flagItem.Index < num131)
                            {
                                num131 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num131 - matchIndex72 - text77.Length && num131 - matchIndex72 - text77.Length > 0)
                        {
                            qiwangJob = getTxt.Substring(matchIndex72 + text77.Length, num131 - matchIndex72 - text77.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (matchIndex47 > 0)
                {
                    int num132 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex47 && flagItem.Index < num132)
                        {
                            num132 = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > num132 - matchIndex47 - text54.Length && num132 - matchIndex47 - text54.Length > 0)
                    {
                        qiwangAddress = getTxt.Substring(matchIndex47 + text54.Length, num132 - matchIndex47 - text54.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (matchIndex48 > 0)
                {
                    int num133 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex48 && flagItem.Index < num133)
                        {
                            num133 = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > num133 - matchIndex48 - text55.Length && num133 - matchIndex48 - text55.Length > 0)
                    {
                        qiwangSalary = getTxt.Substring(matchIndex48 + text55.Length, num133 - matchIndex48 - text55.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (matchIndex69 > 0)
                    {
                        int num134 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex69 && flagItem.Index < num134)
                            {
                                num134 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num134 - matchIndex69 - text74.Length && num134 - matchIndex69 - text74.Length > 0)
                        {
                            // A value found under the expected-annual-salary label is marked with
                            // "年薪".
                            qiwangSalary = getTxt.Substring(matchIndex69 + text74.Length, num134 - matchIndex69 - text74.Length).Replace("：", "").Replace(":", "") + "年薪";
                        }
                    }
                }
                if (matchIndex49 > 0)
                {
                    int num135 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex49 && flagItem.Index < num135)
                        {
                            num135 = flagItem.Index;
                        }
                    }
                    if (num135 - matchIndex49 - text56.Length < getTxt.Length && num135 - matchIndex49 - text56.Length > 0)
                    {
                        // Expected-function text is limited to 99 characters.
                        if (num135 - matchIndex49 - text56.Length > 100)
                        {
                            qiwangZhineng = getTxt.Substring(matchIndex49 + text56.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            qiwangZhineng = getTxt.Substring(matchIndex49 + text56.Length, num135 - matchIndex49 - text56.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else
                {
                    if (matchIndex86 > 0)
                    {
                        int num136 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex86 && flagItem.Index < num136)
                            {
                                num136 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num136 - matchIndex86 - text89.Length && num136 - matchIndex86 - text89.Length > 0)
                        {
                            qiwangZhineng = getTxt.Substring(matchIndex86 + text89.Length, num136 - matchIndex86 - text89.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (matchIndex46 < 0 && matchIndex23 > 0)
                {
                    int num137 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex23 && flagItem.Index < num137)
                        {
                            num137 = flagItem.Index;
                        }
                    }
                    if (getTxt.Length > num137 - matchIndex23 - text24.Length && num137 - matchIndex23 - text24.Length > 0)
                    {
                        qiwangJob = getTxt.Substring(matchIndex23 + text24.Length, num137 - matchIndex23 - text24.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (matchIndex47 < 0)
                {
                    if (matchIndex22 > 0)
                    {
                        int num138 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex22 && flagItem.Index < num138)
                            {
                                num138 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num138 - matchIndex22 - text23.Length && num138 - matchIndex22 - text23.Length > 0)
                        {
                            qiwangAddress = getTxt.Substring(matchIndex22 + text23.Length, num138 - matchIndex22 - text23.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex56 > 0)
                        {
                            int num139 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex56 && flagItem.Index < num139)
                                {
                                    num139 = flagItem.Index;
                                }
                            }
                            if (num139 - matchIndex56 - text62.Length < getTxt.Length && num139 - matchIndex56 - text62.Length > 0)
                            {
                                qiwangAddress = getTxt.Substring(matchIndex56 + text62.Length, num139 - matchIndex56 - text62.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                }
                if (matchIndex48 < 0)
                {
                    if (matchIndex21 > 0)
                    {
                        int num140 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex21 && flagItem.Index < num140)
                            {
                                num140 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num140 - matchIndex21 - text22.Length && num140 - matchIndex21 - text22.Length > 0)
                        {
                            qiwangSalary = getTxt.Substring(matchIndex21 + text22.Length, num140 - matchIndex21 - text22.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex50 > 0)
                        {
                            int num141 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex50 && flagItem.Index < num141)
                                {
                                    num141 = flagItem.Index;
                                }
                            }
                            if (getTxt.Length > num141 - matchIndex50 - text57.Length)
                            {
                                qiwangSalary = getTxt.Substring(matchIndex50 + text57.Length, num141 - matchIndex50 - text57.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else
                        {
                            if (matchIndex73 > 0)
                            {
                                int num142 = 1000000;
                                foreach (FlagItem flagItem in arrayList)
                                {
                                    if (flagItem.Index > matchIndex73 && flagItem.Index < num142)
                                    {
                                        num142 = flagItem.Index;
                                    }
                                }
                                if (getTxt.Length > num142 - matchIndex73 - text78.Length)
                                {
                                    qiwangSalary = getTxt.Substring(matchIndex73 + text78.Length, num142 - matchIndex73 - text78.Length).Replace("：", "").Replace(":", "");
                                }
                            }
                        }
                    }
                }
                if (matchIndex49 < 0)
                {
                    if (matchIndex20 > 0)
                    {
                        int num143 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex20 && flagItem.Index < num143)
                            {
                                num143 = flagItem.Index;
                            }
                        }
                        if (getTxt.Length > num143 - matchIndex20 - text21.Length && num143 - matchIndex20 - text21.Length > 0)
                        {
                            qiwangZhineng = getTxt.Substring(matchIndex20 + text21.Length, num143 - matchIndex20 - text21.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex63 > 0)
                        {
                            int num144 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex63 && flagItem.Index < num144)
                                {
                                    num144 = flagItem.Index;
                                }
                            }
                            if (getTxt.Length > num144 - matchIndex63 - text68.Length)
                            {
                                qiwangZhineng = getTxt.Substring(matchIndex63 + text68.Length, num144 - matchIndex63 - text68.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                }
                string text201 = "";
                string text202 = "";
                if (matchIndex40 > 0)
                {
                    int num145 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex40 && flagItem.Index < num145)
                        {
                            num145 = flagItem.Index;
                        }
                    }
                    if (num145 - matchIndex40 - text44.Length < getTxt.Length && num145 - matchIndex40 - text44.Length > 0)
                    {
                        text201 = getTxt.Substring(matchIndex40 + text44.Length, num145 - matchIndex40 - text44.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (num6 > 0)
                    {
                        int num146 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > num6 && flagItem.Index < num146)
                            {
                                num146 = flagItem.Index;
                            }
                        }
                        if (num146 - num6 - text43.Length < getTxt.Length && num146 - num6 - text43.Length > 0)
                        {
                            text201 = getTxt.Substring(num6 + text43.Length, num146 - num6 - text43.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex64 > 0)
                        {
                            int num147 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex64 && flagItem.Index < num147)
                                {
                                    num147 = flagItem.Index;
                                }
                            }
                            if (num147 - matchIndex64 - text69.Length < getTxt.Length && num147 - matchIndex64 - text69.Length > 0)
                            {
                                text201 = getTxt.Substring(matchIndex64 + text69.Length, num147 - matchIndex64 - text69.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else
                        {
                            if (matchIndex84 > 0)
                            {
                                int num148 = 1000000;
                                foreach (FlagItem flagItem in arrayList)
                                {
                                    if (flagItem.Index > matchIndex84 && flagItem.Index < num148)
                                    {
                                        num148 = flagItem.Index;
                                    }
                                }
                                if (num148 - matchIndex84 - text87.Length < getTxt.Length && num148 - matchIndex84 - text87.Length > 0)
                                {
                                    text201 = getTxt.Substring(matchIndex84 + text87.Length, num148 - matchIndex84 - text87.Length).Replace("：", "").Replace(":", "");
                                }
                            }
                        }
                    }
                }
                if (num10 > 0)
                {
                    int num149 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > num10 && flagItem.Index < num149)
                        {
                            num149 = flagItem.Index;
                        }
                    }
                    if (num149 - num10 - workExpFlag.Length < getTxt.Length && num149 - num10 - workExpFlag.Length > 0)
                    {
                        text202 = getTxt.Substring(num10 + workExpFlag.Length, num149 - num10 - workExpFlag.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (num5 > 0)
                    {
                        int num150 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > num5 && flagItem.Index < num150 && !(flagItem.Value == "所属行业"))
                            {
                                num150 = flagItem.Index;
                            }
                        }
                        if (num150 - num5 - text35.Length < getTxt.Length && num150 - num5 - text35.Length > 0)
                        {
                            text202 = getTxt.Substring(num5 + text35.Length, num150 - num5 - text35.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex82 > 0)
                        {
                            int num151 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex82 && flagItem.Index < num151)
                                {
                                    num151 = flagItem.Index;
                                }
                            }
                            if (num151 - matchIndex82 - text85.Length < getTxt.Length && num151 - matchIndex82 - text85.Length > 0)
                            {
                                text202 = getTxt.Substring(matchIndex82 + text85.Length, num151 - matchIndex82 - text85.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                }
                if (num8 > 0)
                {
                    int num152 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > num8 && flagItem.Index < num152)
                        {
                            num152 = flagItem.Index;
                        }
                    }
                    if (num152 - num8 - text46.Length < getTxt.Length && num152 - num8 - text46.Length > 0)
                    {
                        // These language results are computed and then dropped; no field is set
                        // from them.
                        getTxt.Substring(num8 + text46.Length, num152 - num8 - text46.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (matchIndex65 > 0)
                    {
                        int num153 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex65 && flagItem.Index < num153)
                            {
                                num153 = flagItem.Index;
                            }
                        }
                        if (num153 - matchIndex65 - text70.Length < getTxt.Length && num153 - matchIndex65 - text70.Length > 0)
                        {
                            getTxt.Substring(matchIndex65 + text70.Length, num153 - matchIndex65 - text70.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex85 > 0)
                        {
                            int num154 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex85 && flagItem.Index < num154)
                                {
                                    num154 = flagItem.Index;
                                }
                            }
                            if (num154 - matchIndex85 - text88.Length < getTxt.Length && num154 - matchIndex85 - text88.Length > 0)
                            {
                                getTxt.Substring(matchIndex85 + text88.Length, num154 - matchIndex85 - text88.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                }
                string text204 = "";
                // The current position is tried with two site-specific helpers first. The label
                // cuts are used only if both leave it empty. It is limited to 149 characters.
                Get51jobA0206(sourceHtml, ref text204, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref text204, ref PA0206, "");
                }
                if (PA0206 == "" && matchIndex99 > 0)
                {
                    int num155 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex99 && flagItem.Index < num155)
                        {
                            num155 = flagItem.Index;
                        }
                    }
                    if (num155 != 1000000 && num155 - matchIndex99 - text101.Length > 0)
                    {
                        PA0206 = getTxt.Substring(matchIndex99 + text101.Length, num155 - matchIndex99 - text101.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else
                {
                    if (PA0206 == "" && matchIndex90 > 0)
                    {
                        int num156 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex90 && flagItem.Index < num156)
                            {
                                num156 = flagItem.Index;
                            }
                        }
                        if (num156 != 1000000 && num156 - matchIndex90 - text92.Length > 0)
                        {
                            PA0206 = getTxt.Substring(matchIndex90 + text92.Length, num156 - matchIndex90 - text92.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                        }
                    }
                }
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                // Sets WorkBegin1 and WorkEnd1 from the whole text. For fromFlag 4 or 2 they may
                // be overwritten below.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                // With no experience text, the text after the first "简历" label is used. That label
                // is added to arrayList, so later boundary searches see it.
                if (text202.Trim() == "")
                {
                    string text207 = "简历";
                    int num157 = getBaseInfo.GetMatchIndex(text207, getTxt);
                    arrayList.Add(new FlagItem(num157, text207));
                    if (num157 > 0)
                    {
                        int num158 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > num157 && flagItem.Index < num158)
                            {
                                num158 = flagItem.Index;
                            }
                        }
                        if (num158 - num157 - text207.Length < getTxt.Length && num158 - num157 - text207.Length > 0)
                        {
                            text202 = getTxt.Substring(num157 + text207.Length, num158 - num157 - text207.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (text202.Trim() != "")
                {
                    text205 = getBaseInfo.GetBeginWorkYearForBZ(text202);
                }
                // Quotes are doubled in these two values.
                PF1 = text201.Replace("'", "''");
                PF2 = text202.Replace("'", "''");
                PF3 = getBaseInfo.GetF2(getTxt);
                Pusernamejob = text183;
                PjobuseSex = text126;
                // Birth text longer than 15 characters is cut to 12.
                if (text185.Length > 15)
                {
                    text185 = text185.Substring(0, 12);
                }
                PbirthDay = text185;
                if (text187.Trim() == "")
                {
                    text187 = getBaseInfo.GetA0112ChinaHr(getTxt);
                }
                if (text187.Trim() == "")
                {
                    text187 = getBaseInfo.GetA0112(getTxt);
                }
                PjuzhuAdd = text187;
                if (num12 > 0)
                {
                    int num159 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > num12 && flagItem.Index < num159 && !(flagItem.Value == "公司"))
                        {
                            num159 = flagItem.Index;
                        }
                    }
                    if (num159 != 1000000 && num159 - num12 - text106.Length > 0)
                    {
                        PF4 = getTxt.Substring(num12 + text106.Length, num159 - num12 - text106.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (matchIndex89 > 0)
                    {
                        int num160 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex89 && flagItem.Index < num160)
                            {
                                num160 = flagItem.Index;
                            }
                        }
                        if (num160 != 1000000 && num160 - matchIndex89 - text91.Length > 0)
                        {
                            PF4 = getTxt.Substring(matchIndex89 + text91.Length, num160 - matchIndex89 - text91.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                    {
                        if (matchIndex103 > 0)
                        {
                            int num161 = 1000000;
                            foreach (FlagItem flagItem in arrayList)
                            {
                                if (flagItem.Index > matchIndex103 && flagItem.Index < num161 && !(flagItem.Value == text103))
                                {
                                    num161 = flagItem.Index;
                                }
                            }
                            if (num161 != 1000000 && num161 - matchIndex103 - text105.Length > 0)
                            {
                                PF4 = getTxt.Substring(matchIndex103 + text105.Length, num161 - matchIndex103 - text105.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else
                        {
                            if (matchIndex101 > 0)
                            {
                                int num162 = 1000000;
                                foreach (FlagItem flagItem in arrayList)
                                {
                                    if (flagItem.Index > matchIndex101 && flagItem.Index < num162)
                                    {
                                        num162 = flagItem.Index;
                                    }
                                }
                                if (num162 != 1000000 && num162 - matchIndex101 - text103.Length > 0)
                                {
                                    PF4 = getTxt.Substring(matchIndex101 + text103.Length, num162 - matchIndex101 - text103.Length).Replace("：", "").Replace(":", "");
                                }
                            }
                        }
                    }
                }
                // The current company is searched in the experience block first, then in the whole
                // text. After that, the text after an ongoing range ("…至今公司名") is used.
                if (PF4 == "")
                {
                    GetBaseInfo getBaseInfo2 = new GetBaseInfo();
                    if (text128 != "")
                    {
                        PF4 = getBaseInfo2.GetF4ForChinaHR(text128);
                    }
                    if (PF4 == "")
                    {
                        PF4 = getBaseInfo2.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                        match = regex.Match(getTxt);
                                        groups = match.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            regex = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                            match = regex.Match(getTxt);
                                            groups = match.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                match = regex.Match(getTxt);
                                                groups = match.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    match = regex.Match(getTxt);
                                                    groups = match.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        match = regex.Match(getTxt);
                                                        groups = match.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            match = regex.Match(getTxt);
                                                            groups = match.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                match = regex.Match(getTxt);
                                                                groups = match.Groups;
                                                                if (groups[0].Value == "")
                                                                {
                                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                    match = regex.Match(getTxt);
                                                                    groups = match.Groups;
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
                            if (groups[0].Value != "")
                            {
                                string matchedValue = groups[0].Value;
                                int num163 = matchedValue.IndexOf("至今");
                                if (num163 > 0)
                                {
                                    PF4 = matchedValue.Substring(num163, matchedValue.Length - num163).Replace("至今", "");
                                }
                            }
                            else
                            {
                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                        match = regex.Match(getTxt);
                                        groups = match.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                            match = regex.Match(getTxt);
                                            groups = match.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                match = regex.Match(getTxt);
                                                groups = match.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    match = regex.Match(getTxt);
                                                    groups = match.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        regex = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        match = regex.Match(getTxt);
                                                        groups = match.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            match = regex.Match(getTxt);
                                                            groups = match.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                match = regex.Match(getTxt);
                                                                groups = match.Groups;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (PF4.Trim() == "")
                            {
                                PF4 = getBaseInfo2.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }
                if (PjuzhuAdd.Trim() == "" && matchIndex95 > 0)
                {
                    int num164 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex95 && flagItem.Index < num164)
                        {
                            num164 = flagItem.Index;
                        }
                    }
                    if (num164 - matchIndex95 - text97.Length < getTxt.Length && num164 - matchIndex95 - text97.Length > 0)
                    {
                        PjuzhuAdd = getTxt.Substring(matchIndex95 + text97.Length, num164 - matchIndex95 - text97.Length).Replace("：", "").Replace(":", "");
                    }
                    // A residence value longer than 5 characters is cut to 4 characters.
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                if (yearSalary.Length > 20)
                {
                    yearSalary = yearSalary.Substring(0, 19);
                }
                if (yearSalary == "")
                {
                    yearSalary = getBaseInfo.GetNianXinW(getTxt);
                }
                PnianxinJob = yearSalary;
                if (PnianxinJob.Trim() == "" && matchIndex91 > 0)
                {
                    int num165 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex91 && flagItem.Index < num165)
                        {
                            num165 = flagItem.Index;
                        }
                    }
                    if (num165 - matchIndex91 - text93.Length < getTxt.Length && num165 - matchIndex91 - text93.Length > 0)
                    {
                        PnianxinJob = getTxt.Substring(matchIndex91 + text93.Length, num165 - matchIndex91 - text93.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    if (PnianxinJob.Trim() == "" && matchIndex100 > 0)
                    {
                        int num166 = 1000000;
                        foreach (FlagItem flagItem in arrayList)
                        {
                            if (flagItem.Index > matchIndex100 && flagItem.Index < num166)
                            {
                                num166 = flagItem.Index;
                            }
                        }
                        if (num166 - matchIndex100 - text102.Length < getTxt.Length && num166 - matchIndex100 - text102.Length > 0)
                        {
                            PnianxinJob = getTxt.Substring(matchIndex100 + text102.Length, num166 - matchIndex100 - text102.Length).Replace("：", "").Replace(":", "");
                            // Salary from this label is limited to 2 characters.
                            if (PnianxinJob.Length > 2)
                            {
                                PnianxinJob = PnianxinJob.Substring(0, 2);
                            }
                        }
                    }
                }
                PbizhongJob = bizhong;
                Pemail = text189;
                Phomephone51job = homePhone;
                Pworkphone51job = workPhone;
                if (phone.Length > 20)
                {
                    phone = phone.Substring(0, 19);
                }
                // The phone is limited to 19 characters, and quotes are doubled.
                Pphone51job = phone.Replace("'", "''");
                PnianxianJob = text190;
                PhukouAdd = text197;
                PnamePYDM = text186;
                Pxueli = text199;
                PjobXingzhi = text205;
                if (qiwangAddress.Length > 100)
                {
                    qiwangAddress = qiwangAddress.Substring(0, 99);
                }
                PqiwangWorkAddress = qiwangAddress;
                if (PqiwangWorkAddress.Trim() == "" && matchIndex93 > 0)
                {
                    int num167 = 1000000;
                    foreach (FlagItem flagItem in arrayList)
                    {
                        if (flagItem.Index > matchIndex93 && flagItem.Index < num167)
                        {
                            num167 = flagItem.Index;
                        }
                    }
                    if (num167 - matchIndex93 - text95.Length < getTxt.Length && num167 - matchIndex93 - text95.Length > 0)
                    {
                        PqiwangWorkAddress = getTxt.Substring(matchIndex93 + text95.Length, num167 - matchIndex93 - text95.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = qiwangJob;
                PqiwangZhineng = qiwangZhineng;
                if (qiwangSalary.Length > 20)
                {
                    qiwangSalary = qiwangSalary.Substring(0, 19);
                }
                PqiwangGZ = qiwangSalary;
                PA0105 = text188;
                // fromFlag 4: the first and last work dates come from the date range right after
                // the work-history heading, which may start with a year or a month. Both are split
                // on the first "-".
                if (fromFlag == 4)
                {
                    regex = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    string text208 = groups[0].Value;
                    if (text208.Trim() != "")
                    {
                        text208 = text208.Replace("工作经历", "").Replace("：", "");
                        int num168 = text208.IndexOf("-");
                        if (num168 > 0)
                        {
                            WorkBegin1 = text208.Substring(0, num168);
                            WorkEnd1 = text208.Substring(num168 + 1, text208.Length - num168 - 1);
                        }
                    }
                    else
                    {
                        regex = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        text208 = groups[0].Value;
                        if (text208.Trim() != "")
                        {
                            text208 = text208.Replace("工作经历", "").Replace("：", "");
                            int num169 = text208.IndexOf("-");
                            if (num169 > 0)
                            {
                                WorkBegin1 = text208.Substring(0, num169);
                                WorkEnd1 = text208.Substring(num169 + 1, text208.Length - num169 - 1);
                            }
                        }
                    }
                }
                else
                {
                    // fromFlag 2: dates come from "工作经验start--end：". The work-section slice
                    // computed below is not stored.
                    if (fromFlag == 2)
                    {
                        int num170 = 0;
                        int num171 = 0;
                        int num172 = 0;
                        regex = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        num170 = groups[0].Index;
                        string text209 = groups[0].Value;
                        if (text209.Trim() != "")
                        {
                            text209 = text209.Replace("工作经验", "");
                            int num173 = text209.IndexOf("--");
                            if (num173 > 0)
                            {
                                WorkBegin1 = text209.Substring(0, num173);
                                WorkEnd1 = text209.Substring(num173 + 2, text209.Length - num173 - 2);
                            }
                        }
                        regex = new Regex("项目经验[0-9\\/\\-至今]{2,30}：");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        num171 = groups[0].Index;
                        regex = new Regex("教育经历[0-9\\/]{5}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        num172 = groups[0].Index;
                        if (num170 > 0)
                        {
                            string workSection = "";
                            if (num171 > num170)
                            {
                                workSection = getTxt.Substring(num170, num171 - num170);
                            }
                            else
                            {
                                if (num172 > num170)
                                {
                                    workSection = getTxt.Substring(num170, num172 - num170);
                                }
                            }
                        }
                    }
                }
                // Reached only when every step above completed; all results are in the P* fields
                // and alWork.
                return true;
            }
            catch (Exception)
            {
            }
            // Returned after any exception that escapes the inner catches.
            return false;
        }
    }
}
