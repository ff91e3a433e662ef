/*
 * Pulls candidate fields out of a résumé that arrives twice: as HTML (sourceHtml) and as plain
 * text (getTxt). The results go into class members such as PF1, Pemail, PA0206 and alWork, and the
 * method returns true, or false if any exception escapes the outer try. Most fields are read the
 * same way. The position of every known label in getTxt is recorded in alFlag, and a field's value
 * is the text from the end of its label to the nearest recorded label that starts after it. When a
 * label is missing, the code tries alternate labels, regular expressions over the text or the
 * HTML, and GetBaseInfo helpers in a fixed order, and keeps the first nonempty result. Work
 * history is cut into TWork entries, and fromFlag selects a final format-specific override of the
 * work dates and PF1.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Text;
using System.Data;

using System.Net.Mail;



//消除代码中的warning 
#pragma warning disable 219,168,169,618,672,693,659

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        #region 来自FoxMail服务端
        /// <summary>
        /// 提取FoxMail解析Jobcn的结果
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        public bool FlagFoxmailInfoForJobcn(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            // oInfo is declared before the try so the whole method can use it. Every label lookup
            // goes through its GetMatchIndex. The code treats a negative result as absent, and
            // most checks use "> 0", so a label found at position 0 is also ignored.
            GetBaseInfo oInfo;
            try
            {
                oInfo = new GetBaseInfo();
                // ph is used once, in the HTML name search, to strip markup from the heading
                // snippet before it is trimmed and measured.
                ClearHtml ph = new ClearHtml();
                // A0195 is filled near the end with the main personal fields as one
                // comma-separated list of single-quoted values.
                string A0195 = "";



                string TextWantJob = "基本信息";
                string TextWantJob1 = "求职意向";
                // The 基本信息 heading is located here, with 个人信息 as the fallback when the first label
                // is not found.
                int posWantJob = oInfo.GetMatchIndex(TextWantJob, getTxt);
                if (posWantJob < 0)
                {
                    posWantJob = oInfo.GetMatchIndex("个人信息", getTxt);
                }

                // alFlag holds one FlagItem (position, label) for every label searched below,
                // including labels that were not found, which carry a negative position. Each
                // extraction later scans alFlag for the smallest position greater than its own
                // label's position and cuts the value there. For example, with 姓名 at 10 and 性别 at
                // 15 as the nearest later label, the name is getTxt.Substring(12, 3): the three
                // characters between the two labels.
                ArrayList alFlag = new ArrayList();
                // These are the label texts searched with GetMatchIndex. Several are alternate
                // wordings for one field, such as 期望薪资, 期望工资, 期望薪金 and 期望月薪, or 出生年月 and 出身年月. The
                // extraction code tries them in a fixed priority order, so adding a wording means
                // adding both a search here and a branch in the matching extraction chain.
                string textX1 = "姓名";
                string textX2 = "性别";
                string textX3 = "居住地";
                string textX4 = "工作年限";
                string textX5 = "户口";
                string textX0 = "目前年薪";
                string textX6 = "地址";
                string textX6_1 = "邮编";
                string textX7 = "家庭电话";
                string textX8 = "移动电话";
                string textX8_2 = "个人主页";
                string textX9 = "公司电话";
                string textX9_1 = "传呼机";
                string textX10 = "证件类型";
                string textX11 = "证件号";
                string textX12 = "毕业学校";
                string textX13 = "学历";
                string textX14 = "联系电话";
                string textX15 = "年龄";
                string textX16 = "工作类型";
                string textX17 = "教育程度";
                string textX18 = "期望职位";
                string textX19 = "期望薪资";
                string textX20 = "期望工作地点";
                string textX21 = "期望行业";
                string textX22 = "职业专长";
                string textX23 = "电子邮箱";
                string textX24 = "电话";
                string textX25 = "求职意向";
                string textX26 = "到岗所需时间";
                string textX27 = "出生日期";
                string textX28 = "现住址";
                string textX29 = "专业";
                string textX30 = "出生年月";
                string textX31 = "出身年月";
                string textX32 = "工作经验";
                string textX33 = "学历以及专业";
                string textX34 = "E-mail";
                string textX35 = "原籍";
                string textX36 = "政治面貌";
                string textX37 = "民族";
                string textX38 = "毕业院校";
                string textX39 = "自我评价";
                string textX40 = "教育背景";
                string textX41 = "教育经历";
                string textX42 = "项目经验";
                string textX43 = "语言能力";
                string textX44 = "手机";
                string textX45 = "Email";
                string textX46 = "IT技能";
                string textX47 = "电子邮件";
                string textX48 = "特长技能";
                string textX49 = "籍贯";
                string textX50 = "希望行业";
                string textX51 = "目标地点";
                string textX52 = "期望工资";
                string textX53 = "目标职能";
                string textX54 = "期望薪金";
                string textX55 = "英语水平";
                string textX56 = "技术特长";
                string textX57 = "工作经历";
                string textX58 = "出生地";
                string textX59 = "宿舍电话";
                string textX60 = "户口所在地";
                string textX61 = "期望工作地区";
                string textX62 = "目前单位";
                string textX63 = "个人评价";
                string textX64 = "培训经历";
                string textX65 = "项目经历";
                string textX66 = "国籍";
                string textX67 = "QQ";
                string textX68 = "期望从事职业";
                string textX69 = "教育培训";
                string textX70 = "语言水平";
                string textX71 = "目前状况";
                string textX72 = "到岗时间";
                string textX73 = "婚姻状况";
                string textXxx0 = "期望年薪";
                string textX74 = "家庭地址";
                string textX75 = "附加信息";
                string textX76 = "期望从事行业";
                string textX77 = "期望月薪";
                string textX78 = "性別";
                string textX79 = "身高";
                string textX80 = "公司性质";
                string textX81 = "工作性质";
                string textX82 = "期望薪水";
                string textX83 = "身份证号";
                string textX84 = "薪酬要求";
                string textX85 = "目前从事工作情况";
                string textX86 = "工作简历";
                string textX87 = "个人技能及特长";
                string textX88 = "学习简历";
                string textX89 = "外语及水平";
                string textX90 = "目前从事岗位";
                string textX91 = "户籍所在地";
                string textX92 = "从事现岗位时间";
                // From here on most labels include the full-width colon. The colon is then part of
                // the label length skipped before the value starts, and the usual Replace of "："
                // removes nothing extra.
                string textX93 = "公司名称：";
                string textX94 = "所任职位：";
                string textX95 = "目前薪金：";
                string textX96 = "职业发展意向：";
                string textX97 = "期望地点：";
                string textX98 = "期望月薪：";
                string textX99 = "所在地：";
                string textX100 = "个人信息";
                string textX102 = "所属行业";
                string textX103 = "职位：";
                string textX104 = "目前岗位：";
                string textX105 = "目前薪资：";
                string textX106 = "公司：";
                string textX107 = "行业：";
                string textX108 = "]公司：";
                string textX109 = "所在公司：";
                string textX110 = "工作描叙：";
                string textXWorkDepict1 = "工作职位：";
                string textXWorkDepict2 = "最近工作";
                string textX111 = "推荐职位：";
                string textX112 = "CurrentWorkingPlace:";
                string textX113 = "DateofBirth：";
                string textX113_1 = "中文名：";
                string textX114 = "学校：";

                // posOKJobTime is the position of the first date range in the text. A range is a
                // year starting with 1 or 2, an optional separator and month, one to three
                // dash-like characters or 至, and then a second year and month. Examples are
                // "2010年3月-2012年5月" and "2010.03～2012.05". Its only use is choosing which 工作经历
                // heading to trust.
                int posOKJobTime = oInfo.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);
                // Each position is added to alFlag right after its search, so the list order
                // follows this code and not the text. The scans below compare positions, so they
                // do not depend on list order.
                int posA0111 = oInfo.GetMatchIndex(textX1, getTxt);
                alFlag.Add(new FlagItem(posA0111, textX1));

                int posA0136 = oInfo.GetMatchIndex(textX2, getTxt);
                alFlag.Add(new FlagItem(posA0136, textX2));

                int posA0142 = oInfo.GetMatchIndex(textX3, getTxt);
                alFlag.Add(new FlagItem(posA0142, textX3));

                int posA0147 = oInfo.GetMatchIndex(textX4, getTxt);
                alFlag.Add(new FlagItem(posA0147, textX4));

                int posA0162 = oInfo.GetMatchIndex(textX5, getTxt);
                alFlag.Add(new FlagItem(posA0162, textX5));

                int posXXX0 = oInfo.GetMatchIndex(textX0, getTxt);
                alFlag.Add(new FlagItem(posXXX0, textX0));

                int posA0154 = oInfo.GetMatchIndex(textX6, getTxt);
                alFlag.Add(new FlagItem(posA0154, textX6));

                int posA0155 = oInfo.GetMatchIndex(textX6_1, getTxt);
                alFlag.Add(new FlagItem(posA0155, textX6_1));

                int posA0157 = oInfo.GetMatchIndex(textX8, getTxt);
                alFlag.Add(new FlagItem(posA0157, textX8));

                int posA0159 = oInfo.GetMatchIndex(textX7, getTxt);
                alFlag.Add(new FlagItem(posA0159, textX7));

                int posA0195 = oInfo.GetMatchIndex(textX8_2, getTxt);
                alFlag.Add(new FlagItem(posA0195, textX8_2));

                int posA0160 = oInfo.GetMatchIndex(textX9, getTxt);
                alFlag.Add(new FlagItem(posA0160, textX9));

                int posA0193 = oInfo.GetMatchIndex(textX9_1, getTxt);
                alFlag.Add(new FlagItem(posA0193, textX9_1));

                int posA0196 = oInfo.GetMatchIndex(textX10, getTxt);
                alFlag.Add(new FlagItem(posA0196, textX10));

                int posA0197 = oInfo.GetMatchIndex(textX11, getTxt);
                alFlag.Add(new FlagItem(posA0197, textX11));

                int posA0199 = oInfo.GetMatchIndex(textX12, getTxt);
                alFlag.Add(new FlagItem(posA0199, textX12));

                int posA0165 = oInfo.GetMatchIndex(textX13, getTxt);
                alFlag.Add(new FlagItem(posA0165, textX13));

                int posA0158 = oInfo.GetMatchIndex(textX14, getTxt);
                alFlag.Add(new FlagItem(posA0158, textX14));

                int posA0107 = oInfo.GetMatchIndex(textX15, getTxt);
                alFlag.Add(new FlagItem(posA0107, textX15));

                int posA0125 = oInfo.GetMatchIndex(textX16, getTxt);
                alFlag.Add(new FlagItem(posA0125, textX16));

                int posA0166 = oInfo.GetMatchIndex(textX17, getTxt);
                alFlag.Add(new FlagItem(posA0166, textX17));

                int posA0200 = oInfo.GetMatchIndex(textX18, getTxt);
                alFlag.Add(new FlagItem(posA0200, textX18));

                int posA0201 = oInfo.GetMatchIndex(textX19, getTxt);
                alFlag.Add(new FlagItem(posA0201, textX19));

                int posA0202 = oInfo.GetMatchIndex(textX20, getTxt);
                alFlag.Add(new FlagItem(posA0202, textX20));

                int posA0203 = oInfo.GetMatchIndex(textX21, getTxt);
                alFlag.Add(new FlagItem(posA0203, textX21));

                int posA0204 = oInfo.GetMatchIndex(textX22, getTxt);
                alFlag.Add(new FlagItem(posA0204, textX22));

                int posA0205 = oInfo.GetMatchIndex(textX23, getTxt);
                alFlag.Add(new FlagItem(posA0205, textX23));

                int posA0158G = oInfo.GetMatchIndex(textX24, getTxt);
                alFlag.Add(new FlagItem(posA0158G, textX24));

                int posA0201G = oInfo.GetMatchIndex(textX25, getTxt);
                alFlag.Add(new FlagItem(posA0201G, textX25));

                int posA0205G = oInfo.GetMatchIndex(textX26, getTxt);
                alFlag.Add(new FlagItem(posA0205G, textX26));

                int posA0128 = oInfo.GetMatchIndex(textX27, getTxt);
                alFlag.Add(new FlagItem(posA0128, textX27));

                int posA0142G = oInfo.GetMatchIndex(textX28, getTxt);
                alFlag.Add(new FlagItem(posA0142G, textX28));

                int posA0171 = oInfo.GetMatchIndex(textX29, getTxt);
                alFlag.Add(new FlagItem(posA0171, textX29));

                int posA0126 = oInfo.GetMatchIndex(textX30, getTxt);
                alFlag.Add(new FlagItem(posA0126, textX30));//出生年月

                int posA0127 = oInfo.GetMatchIndex(textX31, getTxt);
                alFlag.Add(new FlagItem(posA0127, textX31));

                // Unlike the other labels, 工作经验 is located by its last occurrence, so posA0191
                // points at the final mention. The years-of-experience and work-text fallbacks
                // read from there.
                int posA0191 = getTxt.LastIndexOf(textX32);
                alFlag.Add(new FlagItem(posA0191, textX32));

                int posA0192 = oInfo.GetMatchIndex(textX33, getTxt);
                alFlag.Add(new FlagItem(posA0192, textX33));

                int posA0190 = oInfo.GetMatchIndex(textX34, getTxt);
                alFlag.Add(new FlagItem(posA0190, textX34));

                int posA0141 = oInfo.GetMatchIndex(textX35, getTxt);
                alFlag.Add(new FlagItem(posA0141, textX35));

                int posA0115 = oInfo.GetMatchIndex(textX36, getTxt);
                alFlag.Add(new FlagItem(posA0115, textX36));

                int posA0117 = oInfo.GetMatchIndex(textX37, getTxt);
                alFlag.Add(new FlagItem(posA0117, textX37));

                int posA0181 = oInfo.GetMatchIndex(textX38, getTxt);
                alFlag.Add(new FlagItem(posA0181, textX38));

                int posA1701 = oInfo.GetMatchIndex(textX39, getTxt);
                alFlag.Add(new FlagItem(posA1701, textX39));

                int posA1601 = oInfo.GetMatchIndex(textX40, getTxt);
                alFlag.Add(new FlagItem(posA1601, textX40));

                int posA1601A = oInfo.GetMatchIndex(textX41, getTxt);
                alFlag.Add(new FlagItem(posA1601A, textX41));

                int posA16011 = oInfo.GetMatchIndex(textX42, getTxt);
                alFlag.Add(new FlagItem(posA16011, textX42));

                int posA1602 = oInfo.GetMatchIndex(textX43, getTxt);
                alFlag.Add(new FlagItem(posA1602, textX43));

                int posA1501 = oInfo.GetMatchIndex(textX44, getTxt);
                alFlag.Add(new FlagItem(posA1501, textX44));

                // Email and IT技能 are searched in a lowercased copy of the text, so spellings such
                // as "EMAIL" or "IT技能" are also found. The FlagItem still carries the original
                // label text.
                int posA1502 = getTxt.ToLower().IndexOf("email");
                alFlag.Add(new FlagItem(posA1502, textX45));

                int posA1503 = getTxt.ToLower().IndexOf("it技能");
                alFlag.Add(new FlagItem(posA1503, textX46));

                int posA1504 = oInfo.GetMatchIndex(textX47, getTxt);
                alFlag.Add(new FlagItem(posA1504, textX47));

                int posA1505 = oInfo.GetMatchIndex(textX48, getTxt);
                alFlag.Add(new FlagItem(posA1505, textX48));

                int posA1506 = oInfo.GetMatchIndex(textX49, getTxt);
                alFlag.Add(new FlagItem(posA1506, textX49));

                int posA1507 = oInfo.GetMatchIndex(textX50, getTxt);
                alFlag.Add(new FlagItem(posA1507, textX50));

                int posA1508 = oInfo.GetMatchIndex(textX51, getTxt);
                alFlag.Add(new FlagItem(posA1508, textX51));

                int posA1509 = oInfo.GetMatchIndex(textX52, getTxt);
                alFlag.Add(new FlagItem(posA1509, textX52));

                int posA1510 = oInfo.GetMatchIndex(textX53, getTxt);
                alFlag.Add(new FlagItem(posA1510, textX53));

                int posA15010 = oInfo.GetMatchIndex(textX54, getTxt);
                alFlag.Add(new FlagItem(posA15010, textX54));

                int posA16012 = oInfo.GetMatchIndex(textX55, getTxt);
                alFlag.Add(new FlagItem(posA16012, textX55));

                int posA16013 = oInfo.GetMatchIndex(textX56, getTxt);
                alFlag.Add(new FlagItem(posA16013, textX56));

                // This 工作经历 position prefers the last occurrence that lies before the first date
                // range, so the heading closest above the dated entries wins over earlier
                // mentions. With no date range, or no heading before it, the first occurrence from
                // GetMatchIndex is used. The "> 0" test also ignores a range that starts at
                // position 0.
                int posA1602G = -1;
                if (posOKJobTime > 0)
                {
                    posA1602G = getTxt.Substring(0, posOKJobTime).LastIndexOf(textX57);
                }
                if (posA1602G == -1)
                {
                    posA1602G = oInfo.GetMatchIndex(textX57, getTxt);
                }

                alFlag.Add(new FlagItem(posA1602G, textX57));

                int posA1107 = oInfo.GetMatchIndex(textX58, getTxt);
                alFlag.Add(new FlagItem(posA1107, textX58));

                int posA1108 = oInfo.GetMatchIndex(textX59, getTxt);
                alFlag.Add(new FlagItem(posA1108, textX59));

                int posA1118 = oInfo.GetMatchIndex(textX60, getTxt);
                alFlag.Add(new FlagItem(posA1118, textX60));

                int posA1109 = oInfo.GetMatchIndex(textX61, getTxt);
                alFlag.Add(new FlagItem(posA1109, textX61));

                int posA1110 = oInfo.GetMatchIndex(textX62, getTxt);
                alFlag.Add(new FlagItem(posA1110, textX62));

                int posA1112 = oInfo.GetMatchIndex(textX63, getTxt);
                alFlag.Add(new FlagItem(posA1112, textX63));

                int posA1113 = oInfo.GetMatchIndex(textX64, getTxt);
                alFlag.Add(new FlagItem(posA1113, textX64));

                int posA1114 = oInfo.GetMatchIndex(textX65, getTxt);
                alFlag.Add(new FlagItem(posA1114, textX65));

                int posA1115 = oInfo.GetMatchIndex(textX66, getTxt);
                alFlag.Add(new FlagItem(posA1115, textX66));

                int posA1119 = oInfo.GetMatchIndex(textX67, getTxt);
                alFlag.Add(new FlagItem(posA1119, textX67));

                int posA1120 = oInfo.GetMatchIndex(textX68, getTxt);
                alFlag.Add(new FlagItem(posA1120, textX68));

                int posA1121 = oInfo.GetMatchIndex(textX69, getTxt);
                alFlag.Add(new FlagItem(posA1121, textX69));

                int posA1201B = oInfo.GetMatchIndex(textX70, getTxt);
                alFlag.Add(new FlagItem(posA1201B, textX70));

                int posA1201H = oInfo.GetMatchIndex(textX71, getTxt);
                alFlag.Add(new FlagItem(posA1201H, textX71));

                int posA1209 = oInfo.GetMatchIndex(textX72, getTxt);
                alFlag.Add(new FlagItem(posA1209, textX72));

                int posA1206 = oInfo.GetMatchIndex(textX73, getTxt);
                alFlag.Add(new FlagItem(posA1206, textX73));

                int posA1211 = oInfo.GetMatchIndex(textXxx0, getTxt);
                alFlag.Add(new FlagItem(posA1211, textXxx0));

                int posA1401 = oInfo.GetMatchIndex(textX74, getTxt);
                alFlag.Add(new FlagItem(posA1401, textX74));

                int posA1202 = oInfo.GetMatchIndex(textX75, getTxt);
                alFlag.Add(new FlagItem(posA1202, textX75));

                int posA2005 = oInfo.GetMatchIndex(textX76, getTxt);
                alFlag.Add(new FlagItem(posA2005, textX76));

                int posA2006 = oInfo.GetMatchIndex(textX77, getTxt);
                alFlag.Add(new FlagItem(posA2006, textX77));

                int posA2007 = oInfo.GetMatchIndex(textX78, getTxt);
                alFlag.Add(new FlagItem(posA2007, textX78));

                int posA2008 = oInfo.GetMatchIndex(textX79, getTxt);
                alFlag.Add(new FlagItem(posA2008, textX79));

                int posA2009 = oInfo.GetMatchIndex(textX80, getTxt);
                alFlag.Add(new FlagItem(posA2009, textX80));

                int posA2010 = oInfo.GetMatchIndex(textX81, getTxt);
                alFlag.Add(new FlagItem(posA2010, textX81));

                int posA2011 = oInfo.GetMatchIndex(textX82, getTxt);
                alFlag.Add(new FlagItem(posA2011, textX82));

                int posA2012 = oInfo.GetMatchIndex(textX83, getTxt);
                alFlag.Add(new FlagItem(posA2012, textX83));

                int posA2013 = oInfo.GetMatchIndex(textX84, getTxt);
                alFlag.Add(new FlagItem(posA2013, textX84));

                int posA2014 = oInfo.GetMatchIndex(textX85, getTxt);
                alFlag.Add(new FlagItem(posA2014, textX85));

                int posA2015 = oInfo.GetMatchIndex(textX86, getTxt);
                alFlag.Add(new FlagItem(posA2015, textX86));

                int posA2016 = oInfo.GetMatchIndex(textX87, getTxt);
                alFlag.Add(new FlagItem(posA2016, textX87));

                int posA2017 = oInfo.GetMatchIndex(textX88, getTxt);
                alFlag.Add(new FlagItem(posA2017, textX88));

                int posA2018 = oInfo.GetMatchIndex(textX89, getTxt);
                alFlag.Add(new FlagItem(posA2018, textX89));

                int posA2019 = oInfo.GetMatchIndex(textX90, getTxt);
                alFlag.Add(new FlagItem(posA2019, textX90));

                int posA2020 = oInfo.GetMatchIndex(textX91, getTxt);
                alFlag.Add(new FlagItem(posA2020, textX91));

                int posA2021 = oInfo.GetMatchIndex(textX92, getTxt);
                alFlag.Add(new FlagItem(posA2021, textX92));

                int posA2022 = oInfo.GetMatchIndex(textX93, getTxt);
                alFlag.Add(new FlagItem(posA2022, textX93));

                int posA2023 = oInfo.GetMatchIndex(textX94, getTxt);
                alFlag.Add(new FlagItem(posA2023, textX94));

                int posA2024 = oInfo.GetMatchIndex(textX95, getTxt);
                alFlag.Add(new FlagItem(posA2024, textX95));

                int posA2025 = oInfo.GetMatchIndex(textX96, getTxt);
                alFlag.Add(new FlagItem(posA2025, textX96));

                int posA2026 = oInfo.GetMatchIndex(textX97, getTxt);
                alFlag.Add(new FlagItem(posA2026, textX97));

                int posA2027 = oInfo.GetMatchIndex(textX98, getTxt);
                alFlag.Add(new FlagItem(posA2027, textX98));

                int posA2028 = oInfo.GetMatchIndex(textX99, getTxt);
                alFlag.Add(new FlagItem(posA2028, textX99));

                int posA2029 = oInfo.GetMatchIndex(textX100, getTxt);
                alFlag.Add(new FlagItem(posA2029, textX100));

                int posA2030 = oInfo.GetMatchIndex(textX102, getTxt);
                alFlag.Add(new FlagItem(posA2030, textX102));

                int posA2031 = oInfo.GetMatchIndex(textX104, getTxt);
                alFlag.Add(new FlagItem(posA2031, textX104));

                int posA2032 = oInfo.GetMatchIndex(textX105, getTxt);
                alFlag.Add(new FlagItem(posA2032, textX105));

                int posA2033 = oInfo.GetMatchIndex(textX106, getTxt);
                alFlag.Add(new FlagItem(posA2033, textX106));

                // posA2034 locates 职位：, preferably after the first 公司：. The search runs on the
                // tail that starts at 公司：, so a hit is relative and is shifted back by posA2033.
                // For example, 公司： at 200 and 职位： 35 characters into the tail gives 235.
                int posA2034 = 0;
                if (posA2033 > 0)
                {
                    if (posA2033 < getTxt.Length)
                    {
                        posA2034 = oInfo.GetMatchIndex(textX103, getTxt.Substring(posA2033, getTxt.Length - posA2033));
                        if (posA2034 > 0)
                        {
                            posA2034 += posA2033;
                        }
                        alFlag.Add(new FlagItem(posA2034, textX103));
                    }
                }
                // When 公司： is missing or the tail search found nothing, the whole text is
                // searched. If the tail search had run, alFlag then holds two 职位： items, one with
                // the failed position.
                if (posA2034 <= 0)
                {
                    posA2034 = oInfo.GetMatchIndex(textX103, getTxt);
                    alFlag.Add(new FlagItem(posA2034, textX103));
                }


                int posA2035 = oInfo.GetMatchIndex(textX107, getTxt);
                alFlag.Add(new FlagItem(posA2035, textX107));

                int posA2036 = oInfo.GetMatchIndex(textX108, getTxt);
                alFlag.Add(new FlagItem(posA2036, textX108));

                int posA2037 = oInfo.GetMatchIndex(textX109, getTxt);
                alFlag.Add(new FlagItem(posA2037, textX109));


                int posA2038 = oInfo.GetMatchIndex(textX110, getTxt);
                alFlag.Add(new FlagItem(posA2038, textX110));

                int posAA2038 = oInfo.GetMatchIndex(textXWorkDepict1, getTxt);
                alFlag.Add(new FlagItem(posAA2038, textXWorkDepict1));

                int posB2038 = oInfo.GetMatchIndex(textXWorkDepict2, getTxt);
                alFlag.Add(new FlagItem(posB2038, textXWorkDepict2));

                int posA2039 = oInfo.GetMatchIndex(textX111, getTxt);
                alFlag.Add(new FlagItem(posA2039, textX111));


                int posA2040 = oInfo.GetMatchIndex(textX112, getTxt);
                alFlag.Add(new FlagItem(posA2040, textX112));

                int posA2041 = oInfo.GetMatchIndex(textX113, getTxt);
                alFlag.Add(new FlagItem(posA2041, textX113));

                int posA2041A = oInfo.GetMatchIndex(textX113_1, getTxt);
                alFlag.Add(new FlagItem(posA2041A, textX113_1));


                int posA2042 = oInfo.GetMatchIndex(textX114, getTxt);
                alFlag.Add(new FlagItem(posA2042, textX114));


                // Gender is the first of 男 or 女 found anywhere, whichever comes first.
                string textA0104 = "男";
                string textA0104_1 = "女";
                int posA01041 = oInfo.GetMatchIndex(textA0104, getTxt);
                int posA010411 = oInfo.GetMatchIndex(textA0104_1, getTxt);
                string A0104 = "";
                // 男 is chosen when it occurs and 女 either does not occur or occurs later;
                // otherwise 女 is chosen if it occurs. Both characters are searched in the whole
                // text, not only next to 性别. Because the checks use "> 0", a character at position
                // 0 counts as absent.
                if (posA01041 > 0 && (posA010411 <= 0 || posA01041 < posA010411))
                {
                    A0104 = textA0104;
                    posA0136 = posA01041 - textX2.Length;
                }
                else if (posA010411 > 0)
                {
                    A0104 = textA0104_1;
                    posA0136 = posA010411 - textX2.Length;
                }
                else if (oInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    A0104 = "男";
                }
                else if (oInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    A0104 = "女";
                }
                #region A05
                // oReqH, oMaH and oMH are shared by every regex step in the work section and by
                // later steps. Each step overwrites them, so a value must be read from oMH before
                // the next match replaces it. A failed match leaves oMH[0].Value as the empty
                // string, which is how every step tests for success.
                Regex oReqH = null;

                Match oMaH = null;
                GroupCollection oMH = null;
                // WorkInfo keeps the whole work-history slice after the loop below has consumed
                // its copy. The PF4 fallback uses it when no company label is found.
                string WorkInfo = "";
                try
                {

                    int WorkInfoBeginA05 = 0;
                    // The work section starts at 工作经验 or 工作经历 followed directly by a four-digit
                    // year. The next choice is 工作经验WorkingExperience, and the last is a bare 工作经历.
                    WorkInfoBeginA05 = oInfo.GetMatchIndex(@"工作经验[0-9]{4}", getTxt);
                    if (WorkInfoBeginA05 < 0)
                    {
                        WorkInfoBeginA05 = oInfo.GetMatchIndex(@"工作经历[0-9]{4}", getTxt);
                        if (WorkInfoBeginA05 < 1)
                        {
                            WorkInfoBeginA05 = oInfo.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    if (WorkInfoBeginA05 < 0)
                    {
                        WorkInfoBeginA05 = oInfo.GetMatchIndex("工作经历", getTxt);
                    }
                    // Possible ends of the work section are found independently. They are the
                    // project heading (with a year, with its English title, or bare), the
                    // education heading, 语言能力 or 技能专长, and 自我评价 or 培训经历.
                    int WorkInfoEndA05 = oInfo.GetMatchIndex(@"项目经验[0-9]{4}", getTxt);

                    if (WorkInfoEndA05 < 0)
                        WorkInfoEndA05 = oInfo.GetMatchIndex("项目经验ProjectExperience", getTxt);

                    if (WorkInfoEndA05 < 0)
                        WorkInfoEndA05 = oInfo.GetMatchIndex("项目经验", getTxt);

                    int WorkInfoEndA051 = oInfo.GetMatchIndex(@"教育背景[0-9]{4}", getTxt);
                    if (WorkInfoEndA051 < 0)
                    {
                        WorkInfoEndA051 = oInfo.GetMatchIndex(@"教育经历[0-9]{4}", getTxt);
                        if (WorkInfoEndA051 < 0)
                        {
                            WorkInfoEndA051 = oInfo.GetMatchIndex(@"教育经历", getTxt);
                        }
                    }

                    int WorkInfoEndA052 = oInfo.GetMatchIndex(@"语言能力", getTxt);
                    if (WorkInfoEndA052 < 0)
                    {
                        WorkInfoEndA052 = oInfo.GetMatchIndex(@"技能专长", getTxt);
                    }

                    int WorkInfoEndA053 = oInfo.GetMatchIndex(@"自我评价", getTxt);
                    if (WorkInfoEndA053 < 0)
                    {
                        WorkInfoEndA053 = oInfo.GetMatchIndex(@"培训经历", getTxt);
                    }

                    string WorkInfoA05 = "";
                    // The first usable end wins, in the order project, education, language and
                    // self-evaluation. The slice starts four characters after the start heading,
                    // skipping a four-character heading such as 工作经验. With the start at 100 and
                    // the project heading at 500, this is Substring(104, 396). The positive-length
                    // test rejects an end that lies before the start.
                    if (WorkInfoBeginA05 > 0 && WorkInfoEndA05 > 0 && WorkInfoEndA05 - WorkInfoBeginA05 - 4 > 0)
                    {
                        WorkInfoA05 = getTxt.Substring(WorkInfoBeginA05 + 4, WorkInfoEndA05 - WorkInfoBeginA05 - 4);
                    }
                    else if (WorkInfoBeginA05 > 0 && WorkInfoEndA051 > 0 && WorkInfoEndA051 - WorkInfoBeginA05 - 4 > 0)
                    {
                        WorkInfoA05 = getTxt.Substring(WorkInfoBeginA05 + 4, WorkInfoEndA051 - WorkInfoBeginA05 - 4);
                    }
                    else if (WorkInfoBeginA05 > 0 && WorkInfoEndA052 > 0 && WorkInfoEndA052 > WorkInfoBeginA05 && WorkInfoEndA052 - WorkInfoBeginA05 - 4 > 0)
                    {
                        WorkInfoA05 = getTxt.Substring(WorkInfoBeginA05 + 4, WorkInfoEndA052 - WorkInfoBeginA05 - 4);
                    }
                    else if (WorkInfoBeginA05 > 0 && WorkInfoEndA053 > 0 && WorkInfoEndA053 > WorkInfoBeginA05 && WorkInfoEndA053 - WorkInfoBeginA05 - 4 > 0)
                    {
                        WorkInfoA05 = getTxt.Substring(WorkInfoBeginA05 + 4, WorkInfoEndA053 - WorkInfoBeginA05 - 4);
                    }

                    WorkInfo = WorkInfoA05;
                    // alWork gets a new list on each call, so entries from an earlier résumé are
                    // not carried over.
                    alWork = new System.Collections.ArrayList();
                    int whilei = 0;
                    // Each pass cuts one entry off the front of WorkInfoA05 and parses it into a
                    // TWork. The loop needs a start heading, a project or education end, and text
                    // left to parse. It stops when the text is used up, after 20 passes, or when a
                    // pass throws.
                    while ((WorkInfoBeginA05 > 0) && ((WorkInfoEndA051 > 0 || WorkInfoEndA05 > 0)) && WorkInfoA05.Length > 0)
                    {
                        try
                        {
                            whilei++;
                            if (whilei > 20)
                            {
                                break;
                            }
                            string WorkTitleBegin = "";
                            ArrayList alFlagA02 = new ArrayList();
                            TWork oTW = new TWork();
                            // The next entry begins at the next date-range start. Searching from
                            // index 1 skips the date at the very front of the current entry. Three
                            // start formats are tried: "2010年3月--", "2010.3-" and "2010/3--".
                            int WorkInfoA051 = oInfo.GetMatchIndex(@"[0-9]{4}年[0-9]{1,2}月\-\-", WorkInfoA05.Substring(1, WorkInfoA05.Length - 1));
                            if (WorkInfoA051 < 0)
                            {
                                WorkInfoA051 = oInfo.GetMatchIndex(@"[0-9]{4}\.[0-9]{1,2}\-", WorkInfoA05.Substring(1, WorkInfoA05.Length - 1));
                            }
                            if (WorkInfoA051 < 0)
                            {
                                WorkInfoA051 = oInfo.GetMatchIndex(@"[0-9]{4}\/[0-9]{1,2}\-\-", WorkInfoA05.Substring(1, WorkInfoA05.Length - 1));
                            }
                            string oneWork = "";
                            if (WorkInfoA051 > 0)
                            {
                                // The search skipped the first character, so the relative hit is
                                // one short, and adding 1 gives the cut point. A hit at 79 in the
                                // shortened string means the next entry starts at 80, so oneWork
                                // is the first 80 characters and WorkInfoA05 keeps the rest.
                                oneWork = WorkInfoA05.Substring(0, WorkInfoA051 + 1);
                                WorkInfoA05 = WorkInfoA05.Substring(WorkInfoA051 + 1, WorkInfoA05.Length - WorkInfoA051 - 1);
                            }
                            else
                            {
                                // With no further date start, the rest is the last entry. Emptying
                                // WorkInfoA05 ends the loop at the bottom of this pass.
                                oneWork = WorkInfoA05;
                                WorkInfoA05 = "";
                            }

                            // The entry's own range is first sought as an open-ended range ending
                            // in 至今, in the same three formats. Closed ranges are tried only when
                            // no open range matches.
                            oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");
                            oMaH = oReqH.Match(oneWork);
                            oMH = oMaH.Groups;

                            if (oMH[0].Value == "")
                            {
                                oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                                oMaH = oReqH.Match(oneWork);
                                oMH = oMaH.Groups;

                                if (oMH[0].Value == "")
                                {
                                    oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                                    oMaH = oReqH.Match(oneWork);
                                    oMH = oMaH.Groups;
                                }
                            }
                            string FillMe = "";
                            int FillMePos = 0;
                            if (oMH[0].Value == "")
                            {
                                // Closed ranges use the same three formats. The start date is cut
                                // at "--", or at the first "-" when there is no double dash.
                                oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");
                                oMaH = oReqH.Match(oneWork);
                                oMH = oMaH.Groups;
                                if (oMH[0].Value == "")
                                {
                                    oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                                    oMaH = oReqH.Match(oneWork);
                                    oMH = oMaH.Groups;
                                    if (oMH[0].Value == "")
                                    {
                                        oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                                        oMaH = oReqH.Match(oneWork);
                                        oMH = oMaH.Groups;
                                    }
                                }
                                if (oMH[0].Value != "")
                                {

                                    // For "2010年3月--2012年5月", "--" is at 7. strBegin becomes
                                    // "2010年3月", and strEnd becomes "2012年5月" once the leading
                                    // "--" is removed.
                                    int iBsBs = oMH[0].Value.IndexOf("--");
                                    if (iBsBs < 0)
                                    {
                                        iBsBs = oMH[0].Value.IndexOf("-");
                                    }
                                    oTW.strBegin = oMH[0].Value.Substring(0, iBsBs);
                                    oTW.strEnd = oMH[0].Value.Substring(iBsBs, oMH[0].Value.Length - iBsBs).Replace("--", "");
                                    // FillMe is a fixed template cut to the matched range's
                                    // length, so its length is what later code relies on.
                                    // FillMePos + FillMe.Length points just past the range, where
                                    // the company text begins. The same item goes into alFlagA02,
                                    // so the range itself counts as a marker.
                                    FillMe = "2011年04月--2011年04月----".Substring(0, oMH[0].Value.Length);
                                    FillMePos = oMH[0].Index;
                                    alFlagA02.Add(new FlagItem(FillMePos, FillMe));
                                }
                            }
                            else
                            {
                                int iBsBs = oMH[0].Value.IndexOf("--");
                                if (iBsBs < 0)
                                {
                                    iBsBs = oMH[0].Value.IndexOf("-");
                                }
                                oTW.strBegin = oMH[0].Value.Substring(0, iBsBs);
                                // For an open range the end is set to 至今 directly, and only the
                                // start is cut from the match.
                                oTW.strEnd = "至今";
                                FillMe = "2011年04月--至今-----".Substring(0, oMH[0].Value.Length);
                                FillMePos = oMH[0].Index;
                                alFlagA02.Add(new FlagItem(FillMePos, FillMe));
                            }
                            try
                            {
                                // WorkTitleBegin keeps the matched range text, or an empty string
                                // when no range matched. It is later removed from a short company
                                // slice that still contains it.
                                if (!Convert.IsDBNull(oMH[0].Value) && oMH[0].Value != null)
                                {
                                    WorkTitleBegin = oMH[0].Value;
                                }
                            }
                            catch (Exception e)
                            {
                            }

                            try
                            {
                                // If an earlier entry has the same start and end, this entry's
                                // text is appended to that entry's strDetail, with line breaks
                                // around known sub-labels. That entry is then moved to the end of
                                // alWork. If it still has no title, one is taken from letters or
                                // CJK text that directly precede a "yyyy.m" date, with the date
                                // and 未填写 removed. The current entry is still parsed below.
                                if (oTW.strBegin.Trim() != "" && oTW.strEnd.Trim() != "")
                                {
                                    for (int i = 0; i < alWork.Count; i++)
                                    {
                                        TWork tmpWork = (TWork)alWork[i];
                                        if (tmpWork.strBegin == oTW.strBegin && tmpWork.strEnd == oTW.strEnd)
                                        {
                                            alWork.RemoveAt(i);
                                            tmpWork.strDetail = tmpWork.strDetail + oneWork.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            if (tmpWork.strTitle.Trim() == "" && tmpWork.strDetail.Trim() != "")
                                            {
                                                oReqH = new System.Text.RegularExpressions.Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]{4}\.[0-9]{1,2}");
                                                oMaH = oReqH.Match(tmpWork.strDetail.Trim());
                                                oMH = oMaH.Groups;
                                                if (oMH[0].Value != "")
                                                {
                                                    tmpWork.strTitle = oMH[0].Value;
                                                    oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}");
                                                    oMaH = oReqH.Match(tmpWork.strTitle.Trim());
                                                    oMH = oMaH.Groups;
                                                    if (oMH[0].Value.Trim() != "")
                                                    {
                                                        tmpWork.strTitle = tmpWork.strTitle.Replace(oMH[0].Value.Trim(), "").Replace("未填写", "");
                                                    }
                                                }
                                            }
                                            alWork.Add(tmpWork);
                                            break;

                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }

                            // Positions of the sub-labels inside this entry become end markers in
                            // alFlagA02, the per-entry counterpart of alFlag. IndexOf returns -1
                            // for an absent label, and -1 never counts as a marker after a
                            // position of 0 or more.
                            string textGsjs = @"公司介绍：";
                            int posGsjs = oneWork.IndexOf(textGsjs);
                            alFlagA02.Add(new FlagItem(posGsjs, textGsjs));

                            string textSshy = @"所属行业：";
                            int posSshy = oneWork.IndexOf(textSshy);
                            alFlagA02.Add(new FlagItem(posSshy, textSshy));

                            string textGszx = @"公司性质：";
                            int posGszx = oneWork.IndexOf(textGszx);
                            alFlagA02.Add(new FlagItem(posGszx, textGszx));

                            string textGsgm = @"公司规模：";
                            int posGsgm = oneWork.IndexOf(textGsgm);
                            alFlagA02.Add(new FlagItem(posGsgm, textGsgm));

                            string textXxbm = @"职位类别：";
                            int posXxbm = oneWork.IndexOf(textXxbm);
                            alFlagA02.Add(new FlagItem(posXxbm, textXxbm));

                            string textHbdx = @"汇报对象：";
                            int posHbdx = oneWork.IndexOf(textHbdx);
                            alFlagA02.Add(new FlagItem(posHbdx, textHbdx));

                            string textXsrs = @"下属人数：";
                            int posXsrs = oneWork.IndexOf(textXsrs);
                            alFlagA02.Add(new FlagItem(posXsrs, textXsrs));

                            string textGzdd = @"职位月薪（税前）：";

                            int posGzdd = oneWork.IndexOf(textGzdd);
                            alFlagA02.Add(new FlagItem(posGzdd, textGzdd));

                            string textGzxc = @"工作地点：";
                            int posGzxc = oneWork.IndexOf(textGzxc);
                            alFlagA02.Add(new FlagItem(posGzxc, textGzxc));

                            string textGzzr = @"职责描述：";
                            int posGzzr = oneWork.IndexOf(textGzzr);
                            alFlagA02.Add(new FlagItem(posGzzr, textGzzr));

                            string textGzyj = @"工作业绩及成果：";
                            int posGzyj = oneWork.IndexOf(textGzyj);
                            alFlagA02.Add(new FlagItem(posGzyj, textGzyj));

                            string textYx = @"月薪：";
                            int posYx = oneWork.IndexOf(textYx);
                            alFlagA02.Add(new FlagItem(posYx, textYx));

                            string textQyxz = @"企业性质：";
                            int posQyxz = oneWork.IndexOf(textQyxz);
                            alFlagA02.Add(new FlagItem(posQyxz, textQyxz));

                            string textGzss = @"工作描述：";
                            int posGzss = oneWork.IndexOf(textGzss);
                            alFlagA02.Add(new FlagItem(posGzss, textGzss));

                            string textGsms = "公司描述：";
                            int posGsms = oneWork.IndexOf(textGsms);
                            alFlagA02.Add(new FlagItem(posGsms, textGsms));


                            string textGshy = "公司行业：";
                            int posGshy = oneWork.IndexOf(textGshy);
                            alFlagA02.Add(new FlagItem(posGshy, textGshy));


                            string textZzzz = "工作职责：";
                            int posZzzz = oneWork.IndexOf(textZzzz);
                            alFlagA02.Add(new FlagItem(posZzzz, textZzzz));

                            string textZw = "职务：";
                            int posZw = oneWork.IndexOf(textZw);
                            alFlagA02.Add(new FlagItem(posZw, textZw));

                            string textZw01 = "职位：";
                            int posZw01 = oneWork.IndexOf(textZw01);
                            alFlagA02.Add(new FlagItem(posZw01, textZw01));


                            // 规模: with an ASCII colon is added as a marker only when 公司规模： with a
                            // full-width colon is absent.
                            if (posGsgm < 0)
                            {
                                string textGszm = "规模:";
                                int posGszm = oneWork.IndexOf(textGszm);
                                alFlagA02.Add(new FlagItem(posGszm, textGszm));
                            }

                            // Company and title text lie between the end of the date range and the
                            // nearest marker after the range start. When no range was found,
                            // FillMePos stays 0 and FillMe is empty, so the text is taken from the
                            // start of the entry.
                            if (FillMePos >= 0)
                            {
                                // The value 1000000 means no later marker. When no marker follows,
                                // Next minus the start stays far above the entry length, so the
                                // length test below skips extraction.
                                int Next = 1000000;
                                foreach (FlagItem oneFlag in alFlagA02)
                                {
                                    if (oneFlag.Index > FillMePos)
                                    {
                                        if (oneFlag.Index < Next)
                                        {
                                            Next = oneFlag.Index;
                                            string tmpText = oneFlag.Value;
                                        }
                                    }
                                }

                                if (Next - FillMePos - FillMe.Length < oneWork.Length)
                                {
                                    string tmpStr = oneWork.Substring(FillMePos + FillMe.Length, Next - FillMePos - FillMe.Length).Replace("：", "").Replace(":", "");
                                    // Text with "|" separators is split: the part before the first
                                    // bar is the company and the rest is the title. The comment
                                    // below traces how a full-width bracket and a second bar
                                    // narrow the title.
                                    int tmpObjPos = tmpStr.IndexOf("|");
                                    if (tmpObjPos > 0)
                                    {
                                        oTW.strCompany = tmpStr.Substring(0, tmpObjPos);
                                        tmpStr = tmpStr.Substring(tmpObjPos + 1, tmpStr.Length - tmpObjPos - 1);
                                        //计算机软件|市场专员|2012.06--2012.09
                                        //工作职位则变成了：“市场专员|2012.06--2012.09”；
                                        //其中公司名称：计算机软件|市场专员|2012.06--2012.09（网络部门）
                                        //工作职位为：市场专员|2012.06--2012.09
                                        tmpObjPos = tmpStr.LastIndexOf("（");
                                        if (tmpObjPos > 0)
                                        {
                                            tmpStr = tmpStr.Substring(0, tmpObjPos);
                                            tmpObjPos = tmpStr.IndexOf("|");
                                            if (tmpObjPos > 0)
                                            {
                                                oTW.strTitle = tmpStr.Substring(tmpObjPos + 1, tmpStr.Length - tmpObjPos - 1);
                                            }
                                            else
                                            {
                                                oTW.strTitle = tmpStr;
                                            }
                                        }
                                        else
                                        {
                                            oTW.strTitle = tmpStr;
                                        }
                                    }
                                    else
                                    {
                                        // Without a bar, a slice shorter than 40 characters
                                        // becomes the company, but only when a date range was
                                        // matched. In that case the range text is removed from it.
                                        if (tmpStr.Length < 40)
                                        {
                                            if (WorkTitleBegin.Trim() != "")
                                            {
                                                oTW.strCompany = tmpStr.Replace(WorkTitleBegin, "");
                                            }
                                        }
                                    }

                                    // A company with no title gets one from salary text. The first
                                    // choice is letters or CJK directly before "N元/月", with the
                                    // amount removed. The second is the text between bars before
                                    // "|月薪：", and the third is the text after 公司 before "|月薪：".
                                    // For example, "经理8000元/月" gives "经理".
                                    if (oTW.strCompany.Trim() != "" && oTW.strTitle.Trim() == "")
                                    {
                                        oReqH = new System.Text.RegularExpressions.Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\/月");
                                        oMaH = oReqH.Match(oneWork);
                                        oMH = oMaH.Groups;
                                        if (oMH[0].Value != "")
                                        {
                                            oTW.strTitle = oMH[0].Value;
                                            oReqH = new System.Text.RegularExpressions.Regex(@"[0-9]+元\/月");
                                            oMaH = oReqH.Match(oneWork);
                                            oMH = oMaH.Groups;
                                            if (oMH[0].Value != "")
                                            {
                                                oTW.strTitle = oTW.strTitle.Replace(oMH[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            oReqH = new System.Text.RegularExpressions.Regex(@"\|[a-zA-Z\u4e00-\u9fa5]+\|月薪：");
                                            oMaH = oReqH.Match(oneWork);
                                            oMH = oMaH.Groups;
                                            if (oMH[0].Value != "")
                                            {
                                                oTW.strTitle = oMH[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                oReqH = new System.Text.RegularExpressions.Regex(@"公司[a-zA-Z\u4e00-\u9fa5]+\|月薪：");
                                                oMaH = oReqH.Match(oneWork);
                                                oMH = oMaH.Groups;
                                                if (oMH[0].Value != "")
                                                {
                                                    oTW.strTitle = oMH[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }

                                    }

                                }
                            }

                            // The text after 公司性质：, up to the next marker, is stored in strCity
                            // with colons and bars removed.
                            if (posGszx >= 0)
                            {
                                int Next = 1000000;
                                foreach (FlagItem oneFlag in alFlagA02)
                                {
                                    if (oneFlag.Index > posGszx)
                                    {
                                        if (oneFlag.Index < Next)
                                        {
                                            Next = oneFlag.Index;
                                            string tmpText = oneFlag.Value;
                                        }
                                    }
                                }

                                if (Next - posGszx - textGszx.Length < oneWork.Length)
                                {
                                    oTW.strCity = oneWork.Substring(posGszx + textGszx.Length, Next - posGszx - textGszx.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            if (oTW.strCompany.Trim() != "")
                            {

                                // strDetail is everything after the first occurrence of the
                                // company name. Line breaks are added after full stops and
                                // semicolons and around known sub-labels. bsObjPos must be above
                                // 0, so a name at the very start of the entry produces no detail.
                                int bsObjPos = oneWork.IndexOf(oTW.strCompany);
                                if (bsObjPos > 0)
                                {
                                    oTW.strDetail = oneWork.Substring(bsObjPos + oTW.strCompany.Length, oneWork.Length - bsObjPos - oTW.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // A closing full-width bracket within the first ten characters
                                    // ends a bracketed suffix, and the detail starts after it. In
                                    // "（销售部）职责…" the bracket is at 4, so the text from index 5 is
                                    // kept.
                                    bsObjPos = oTW.strDetail.IndexOf("）");
                                    if (bsObjPos > 0 && bsObjPos < 10)
                                    {
                                        oTW.strDetail = oTW.strDetail.Substring(bsObjPos + 1, oTW.strDetail.Length - bsObjPos - 1);
                                    }
                                }
                            }
                            // Only entries with a company or a title are kept. Bars are removed
                            // from the title, two industry phrases are removed from the company,
                            // and the title text is also removed from the company when a title
                            // exists.
                            if (oTW.strCompany.Trim() != "" || oTW.strTitle.Trim() != "")
                            {
                                oTW.strTitle = oTW.strTitle.Trim().Replace("|", "");
                                oTW.strCompany = oTW.strCompany.Trim().Replace("互联网/移动互联网/电子商务", "").Replace("计算机软件", "");
                                if (oTW.strTitle.Trim() != "")
                                {
                                    oTW.strCompany = oTW.strCompany.Trim().Replace(oTW.strTitle, "");
                                }
                                if (oTW.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        // When there is still no title, the text after 职务：, or
                                        // else after 职位：, up to the next marker becomes the title.
                                        // The extra "> 0" test rejects an empty or negative slice.
                                        if (posZw >= 0)
                                        {
                                            int Next = 1000000;
                                            foreach (FlagItem oneFlag in alFlagA02)
                                            {
                                                if (oneFlag.Index > posZw)
                                                {
                                                    if (oneFlag.Index < Next && oneFlag.Value != "任职")
                                                    {
                                                        Next = oneFlag.Index;
                                                        string tmpText = oneFlag.Value;
                                                    }
                                                }
                                            }

                                            if (Next - posZw - textZw.Length < oneWork.Length && Next - posZw - textZw.Length > 0)
                                            {
                                                oTW.strTitle = oneWork.Substring(posZw + textZw.Length, Next - posZw - textZw.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else
                                        {
                                            if (posZw01 >= 0)
                                            {
                                                int Next = 1000000;
                                                foreach (FlagItem oneFlag in alFlagA02)
                                                {
                                                    if (oneFlag.Index > posZw01)
                                                    {
                                                        if (oneFlag.Index < Next)
                                                        {
                                                            Next = oneFlag.Index;
                                                            string tmpText = oneFlag.Value;
                                                        }
                                                    }
                                                }

                                                if (Next - posZw01 - textZw01.Length < oneWork.Length && Next - posZw01 - textZw01.Length > 0)
                                                {
                                                    oTW.strTitle = oneWork.Substring(posZw01 + textZw01.Length, Next - posZw01 - textZw01.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                                }
                                            }
                                        }
                                        // A title longer than 30 characters is narrowed by
                                        // GetWorkInfoTitleIndex. If that returns nothing, the
                                        // first ten characters are kept.
                                        if (oTW.strTitle.Trim() != "" && oTW.strTitle.Length > 30)
                                        {

                                            string FillMeA0206 = "";
                                            GetWorkInfoTitleIndex(oTW.strTitle, ref FillMeA0206);
                                            if (FillMeA0206.Trim() != "")
                                            {
                                                oTW.strTitle = FillMeA0206;
                                            }
                                            else
                                            {
                                                oTW.strTitle = oTW.strTitle.Substring(0, 10);
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }
                                if (oTW.strDetail.Trim() != "")
                                {
                                    // Numbered items and 工作职责及业绩： start on new lines, then blank
                                    // lines are collapsed. Each double-break replacement halves a
                                    // run of breaks, so two passes turn four breaks into two and
                                    // then into one.
                                    oTW.strDetail = oTW.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                                // The entry is appended whether or not its text was also merged
                                // into an earlier entry above.
                                alWork.Add(oTW);
                            }

                            if (WorkInfoA05 == "")
                            {
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            // An exception while parsing one entry ends the loop, and the entries
                            // already added stay. The catch that follows keeps the rest of the
                            // method running even if the work section as a whole fails.
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                }
                #endregion
                #region A15
                string fuCHY15 = "";
                try
                {
                    // The education text runs from the 教育背景 heading, or else from 教育经历, to the
                    // next label in alFlag. Both labels are four characters, so "pos + Length - 4"
                    // starts the slice at the heading itself, and 教育经历 is then removed. With the
                    // heading at 300 and the next label at 520, this is Substring(300, 220). The
                    // result goes to PA0110.
                    if (posA1601 > 0)
                    {

                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA1601)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }

                        if (Next - posA1601 - textX40.Length < getTxt.Length)
                        {
                            fuCHY15 = getTxt.Substring(posA1601 + textX40.Length - 4, Next - posA1601 - textX40.Length + 4).Replace("教育经历", "");
                            // A line break after each 是否统招 answer and a tab before 专业, 学历 and 是否统招
                            // lay out each school's fields on tab-separated lines.
                            fuCHY15 = fuCHY15.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            fuCHY15 = fuCHY15.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = fuCHY15;
                        }
                    }
                    else if (posA1601A > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA1601A)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (Next - posA1601A - textX41.Length < getTxt.Length)
                        {
                            fuCHY15 = getTxt.Substring(posA1601A + textX41.Length - 4, Next - posA1601A - textX41.Length + 4).Replace("教育经历", "");
                            fuCHY15 = fuCHY15.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            fuCHY15 = fuCHY15.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");

                            PA0110 = fuCHY15;
                        }
                    }
                    // GetEducationalExperience is given the whole text and runs whether or not a
                    // heading was found above.
                    GetEducationalExperience(getTxt, 0);

                }
                catch (Exception e)
                {
                }
                #endregion

                #region A16
                string FillMeA16 = "";
                try
                {
                    // The project text runs from 项目经验 to the next label and, as in the education
                    // block, starts at the heading itself. Markers labelled with project
                    // sub-labels, 手机, 公司：, 所在公司： or 职务： are not accepted as ends, so those labels
                    // stay inside the text.
                    if (posA16011 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA16011)
                            {
                                if (oneFlag.Index < Next && oneFlag.Value != "手机" && oneFlag.Value != "公司：" && oneFlag.Value != "项目职务：" && oneFlag.Value != "所在公司：" && oneFlag.Value != "项目简介：" && oneFlag.Value != "项目职责：" && oneFlag.Value != "项目业绩：" && oneFlag.Value != "职务：")
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }

                        if (Next - posA16011 - textX42.Length < getTxt.Length)
                        {
                            FillMeA16 = getTxt.Substring(posA16011 + textX42.Length - 4, Next - posA16011 - textX42.Length + 4).Replace("项目经历", "");
                            // Line breaks go before the project sub-labels and after 工作任务：, full
                            // stops and semicolons. The result is stored in PPX1.
                            FillMeA16 = FillMeA16.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            PPX1 = FillMeA16;
                        }
                    }

                }
                catch (Exception e)
                {
                }
                #endregion




                string A0101 = "";
                string BirthDay = "";
                // The name is the text after 姓名 up to the nearest later label. tmpText records
                // which label ended it, because the 性别 case is handled differently below.
                if (posA0111 >= 0)
                {
                    int Next = 1000000;
                    string tmpText = "";
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0111 && oneFlag.Index < Next)
                        {
                            Next = oneFlag.Index;
                            tmpText = oneFlag.Value;
                        }
                    }

                    // This test rejects the 1000000 value left when no later label exists. With a
                    // 5000-character text and 姓名 at 10, 1000000 − 10 − 2 is far above 5000, so
                    // nothing is taken.
                    if (Next - posA0111 - textX1.Length < getTxt.Length)
                    {
                        A0101 = getTxt.Substring(posA0111 + textX1.Length, Next - posA0111 - textX1.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value that begins with CandidateName and contains 推荐日期 keeps only the
                    // trimmed part between the two.
                    if (A0101.IndexOf("CandidateName") == 0 && A0101.IndexOf("推荐日期") > 0)
                    {
                        A0101 = A0101.Substring(0, A0101.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }
                    // A name longer than three characters is cut to three, unless the next label
                    // was 性别. If 性别 follows but the slice is longer than 30, a "姓名…性别男/女" pattern
                    // with a two- or three-character name is matched instead. The name is then the
                    // part between the labels.
                    if (A0101.Length > 3 && tmpText != "性别")
                    {
                        A0101 = A0101.Substring(0, 3);
                    }
                    else if (tmpText == "性别" && A0101.Length > 30)
                    {
                        oReqH = new System.Text.RegularExpressions.Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        oMaH = oReqH.Match(getTxt);
                        oMH = oMaH.Groups;
                        A0101 = oMH[0].Value;
                        if (A0101.Trim() != "")
                        {
                            A0101 = A0101.Substring(0, A0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }

                    }
                }
                else if (posA2041A > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2041A)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    // The slice after 中文名： must be non-empty, and longer results are cut to three
                    // characters.
                    if (Next - posA2041A - textX113_1.Length < getTxt.Length && Next - posA2041A - textX113_1.Length > 0)
                    {
                        A0101 = getTxt.Substring(posA2041A + textX113_1.Length, Next - posA2041A - textX113_1.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (A0101.Trim().Length > 3)
                    {
                        A0101 = A0101.Substring(0, 3);
                    }
                }
                else if (posA2029 >= 0 && posA0147 > 0 && posA0147 > posA2029 + 6)
                {
                    // Without 姓名 or 中文名：, the name is the text from six characters past the start
                    // of 个人信息 up to 工作年限. It is cut to three characters when it is longer than 20.
                    A0101 = getTxt.Substring(posA2029 + 6, posA0147 - 6 - posA2029);
                    if (A0101.Length > 20)
                    {
                        A0101 = A0101.Substring(0, 3);
                    }

                }
                else
                {
                    //<H1>小姐或<H1>先生<SPAN class=bas>
                    string tmpCandidateID = "";
                    // Otherwise the name is sought in the HTML. The first choice is the content of
                    // the first H1 or H2 heading up to a following span, then looser tag forms,
                    // then an H1 with an inline style. The snippet is stripped by parsehtml,
                    // carriage returns are removed, and it is uppercased before leftover "<SPAN"
                    // text is removed, which also uppercases Latin letters. Anything over 20
                    // characters is discarded.
                    Regex oReqH0001 = new System.Text.RegularExpressions.Regex(@"<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    Match oMaH0001 = oReqH0001.Match(sourceHtml);
                    GroupCollection oMH0001 = oMaH0001.Groups;
                    tmpCandidateID = oMH0001[0].Value;
                    if (tmpCandidateID.Trim() == "")
                    {
                        oReqH0001 = new System.Text.RegularExpressions.Regex(@"<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        oMaH0001 = oReqH0001.Match(sourceHtml);
                        oMH0001 = oMaH0001.Groups;
                        tmpCandidateID = oMH0001[0].Value;
                        if (tmpCandidateID.Trim() == "")
                        {
                            oReqH0001 = new System.Text.RegularExpressions.Regex(@"<H1 style=.*|<h1 style=.*");
                            oMaH0001 = oReqH0001.Match(sourceHtml);
                            oMH0001 = oMaH0001.Groups;
                            tmpCandidateID = oMH0001[0].Value;
                        }
                    }
                    tmpCandidateID = ph.parsehtml(tmpCandidateID);
                    tmpCandidateID = System.Text.RegularExpressions.Regex.Replace(tmpCandidateID, "\\r", "");
                    tmpCandidateID = tmpCandidateID.ToUpper().Replace("<SPAN", "");
                    if (tmpCandidateID.Trim().Length > 20)
                    {
                        tmpCandidateID = "";
                    }
                    if (tmpCandidateID.Trim() == "")
                    {
                        // If the heading gives nothing, the name is the two or three CJK
                        // characters before "(男,25岁)"-style text. The next choices are the same
                        // with a bracketed part in between, and then the full-width "（男25岁）" form.
                        // Everything from the bracket on is dropped.
                        oReqH0001 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}\([男女]{1},[0-9]{2}岁\)");
                        oMaH0001 = oReqH0001.Match(getTxt);
                        oMH0001 = oMaH0001.Groups;
                        tmpCandidateID = oMH0001[0].Value;
                        if (tmpCandidateID.Trim() != "")
                        {
                            tmpCandidateID = tmpCandidateID.Substring(0, tmpCandidateID.IndexOf("("));
                        }
                        else
                        {
                            oReqH0001 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}\(.*\)\([男女]{1},[0-9]{2}岁\)");
                            oMaH0001 = oReqH0001.Match(getTxt);
                            oMH0001 = oMaH0001.Groups;
                            tmpCandidateID = oMH0001[0].Value;
                            if (tmpCandidateID.Trim() != "")
                            {
                                tmpCandidateID = tmpCandidateID.Substring(0, tmpCandidateID.IndexOf("("));
                            }
                            else
                            {
                                oReqH0001 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                oMaH0001 = oReqH0001.Match(getTxt);
                                oMH0001 = oMaH0001.Groups;
                                tmpCandidateID = oMH0001[0].Value;
                                if (tmpCandidateID.Trim() != "")
                                {
                                    tmpCandidateID = tmpCandidateID.Substring(0, tmpCandidateID.IndexOf("（"));
                                }
                            }
                        }
                        //25岁（1985年09月06日）
                        oReqH0001 = new System.Text.RegularExpressions.Regex(@"[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        oMaH0001 = oReqH0001.Match(getTxt);
                        oMH0001 = oMaH0001.Groups;
                        BirthDay = oMH0001[0].Value;
                        if (BirthDay.Trim() != "")
                        {
                            // Only the date between the full-width brackets is kept, so the
                            // example in the comment above yields "1985年09月06日".
                            int bsDis = BirthDay.IndexOf("（");
                            BirthDay = BirthDay.Substring(bsDis + 1, BirthDay.Length - bsDis - 1).Replace("）", "");

                        }
                        // With no birth-date label and no bracketed date, a bare two-digit age
                        // such as "28岁" becomes a year. The match is three characters long, 岁 is
                        // removed, and the year is the current year minus 28.
                        if (posA0126 < 0 && posA0127 < 0 && posA0128 < 0 && BirthDay.Trim() == "")
                        {
                            oReqH0001 = new System.Text.RegularExpressions.Regex(@"[1-9]{1}[0-9]{1}岁");
                            oMaH0001 = oReqH0001.Match(getTxt);
                            oMH0001 = oMaH0001.Groups;
                            BirthDay = oMH0001[0].Value;
                            if (BirthDay.Length == 3)
                            {
                                BirthDay = BirthDay.Replace("岁", "");
                                if (GetBaseInfo.IsNum(BirthDay))
                                {
                                    DateTime dt = DateTime.Now;
                                    BirthDay = Convert.ToString(dt.Year - int.Parse(BirthDay));
                                }
                            }

                        }
                    }
                    // Whatever the HTML or age-pattern search found, possibly nothing, becomes the
                    // name for this branch.
                    A0101 = tmpCandidateID;
                }

                // From here on each fallback runs only while the name is still empty, so the first
                // one that yields text wins. The order of these blocks is therefore the priority
                // order.
                if (A0101.Trim() == "")
                {
                    // This step takes two or three CJK characters directly before 简历编号：.
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Trim() != "")
                    {
                        A0101 = A0101.Replace("简历编号：", "");
                    }
                }
                if (A0101.Trim() == "")
                {
                    // The next step takes the three characters before 简历编号, with "p" removed. The
                    // position must be at least 3 so that the slice stays inside the text.
                    int Pos7719 = getTxt.IndexOf("简历编号");
                    if (Pos7719 >= 3)
                    {
                        A0101 = getTxt.Substring(Pos7719 - 3, 3);
                        A0101 = A0101.Replace("p", "");
                    }
                }

                if (A0101.Trim() == "")
                {
                    // This chain matches patterns that end in "工作经验|男|" or similar, with six to
                    // ten leading characters, a year count, or 应届毕业生. It keeps the first three
                    // characters of the match. Its last resort is the text before 匹配度：.
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    string tmpCn = oMH0002[0].Value;
                    if (tmpCn.Trim() != "" && tmpCn.Length > 5)
                    {
                        A0101 = tmpCn.Substring(0, 3);
                    }
                    else
                    {
                        oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5,：]{9,10}工作经验\|[男,女]+\|");
                        oMaH0002 = oReqH0002.Match(getTxt);
                        oMH0002 = oMaH0002.Groups;
                        tmpCn = oMH0002[0].Value;
                        if (tmpCn.Trim() != "" && tmpCn.Length > 5)
                        {
                            A0101 = tmpCn.Substring(0, 3);
                        }
                        else
                        {
                            oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|");
                            oMaH0002 = oReqH0002.Match(getTxt);
                            oMH0002 = oMaH0002.Groups;
                            tmpCn = oMH0002[0].Value;
                            if (tmpCn.Trim() != "" && tmpCn.Length > 5)
                            {
                                // Removing the digits 1 to 9 from the three kept characters turns
                                // a two-character name followed by a year count, such as "AB3",
                                // into "AB".
                                A0101 = tmpCn.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|[男,女]+\|");
                                oMaH0002 = oReqH0002.Match(getTxt);
                                oMH0002 = oMaH0002.Groups;
                                tmpCn = oMH0002[0].Value;
                                if (tmpCn.Trim() != "" && tmpCn.Length > 5)
                                {
                                    A0101 = tmpCn.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}应届毕业生\|[男,女]+\|");
                                    oMaH0002 = oReqH0002.Match(getTxt);
                                    oMH0002 = oMaH0002.Groups;
                                    tmpCn = oMH0002[0].Value;
                                    if (tmpCn.Trim() != "" && tmpCn.Length > 5)
                                    {
                                        A0101 = tmpCn.Substring(0, 3);
                                    }
                                    else
                                    {
                                        oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\|");
                                        oMaH0002 = oReqH0002.Match(getTxt);
                                        oMH0002 = oMaH0002.Groups;
                                        tmpCn = oMH0002[0].Value;
                                        if (tmpCn.Trim() != "" && tmpCn.Length > 5)
                                        {
                                            A0101 = tmpCn.Substring(0, 3);
                                        }
                                        else
                                        {
                                            oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|");
                                            oMaH0002 = oReqH0002.Match(getTxt);
                                            oMH0002 = oMaH0002.Groups;
                                            tmpCn = oMH0002[0].Value;
                                            if (tmpCn.Trim() != "" && tmpCn.Length > 5)
                                            {
                                                A0101 = tmpCn.Substring(0, 3);
                                            }
                                            else
                                            {
                                                oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}匹配度：");
                                                oMaH0002 = oReqH0002.Match(getTxt);
                                                oMH0002 = oMaH0002.Groups;
                                                A0101 = oMH0002[0].Value;
                                                A0101 = A0101.Replace("匹配度：", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (A0101.Trim() == "")
                {
                    // This step matches a two-character name before "N-M年工作经验|" and keeps those
                    // two characters.
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Trim().Length > 4)
                    {
                        A0101 = A0101.Substring(0, 2);
                    }
                }
                if (A0101.Trim() == "")
                {
                    // The name may come before a gender character and 目前公司：. The match is cut at
                    // the last 男, or else the last 女, so "AB男目前公司：" is cut at 2 and gives "AB".
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[男女]{1}目前公司：");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Length > 4)
                    {
                        int posNan = A0101.LastIndexOf("男");
                        if (posNan > 0)
                        {
                            A0101 = A0101.Substring(0, posNan);
                        }
                        else
                        {
                            posNan = A0101.LastIndexOf("女");
                            if (posNan > 0)
                            {
                                A0101 = A0101.Substring(0, posNan);
                            }
                        }
                    }

                }
                if (A0101.Trim() == "")
                {
                    // GetBaseInfo.getName is given both the HTML and the text.
                    A0101 = oInfo.getName(sourceHtml, getTxt);
                }
                //简历编号
                if (A0101.Trim() == "")
                {
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Trim() != "")
                    {
                        A0101 = A0101.Substring(0, A0101.IndexOf("简历编号："));
                    }
                    else
                    {
                        // The next choices are the name before "性别：男/女" and then the name before
                        // "（男，25岁）". In the bracketed case the age is also put into BirthDay, with
                        // 男, 女, the comma, 岁 and the bracket removed, for example "25". A
                        // two-digit value left in BirthDay is converted to a year further down.
                        oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}性别：[男女]{1}");
                        oMaH0002 = oReqH0002.Match(getTxt);
                        oMH0002 = oMaH0002.Groups;
                        A0101 = oMH0002[0].Value;
                        if (A0101.Trim() != "")
                        {
                            A0101 = A0101.Substring(0, A0101.IndexOf("性别："));
                        }
                        else
                        {
                            oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            oMaH0002 = oReqH0002.Match(getTxt);
                            oMH0002 = oMaH0002.Groups;
                            A0101 = oMH0002[0].Value;
                            if (A0101.Trim() != "")
                            {
                                string tmpStrsrsr = A0101;
                                int Pos10073 = tmpStrsrsr.IndexOf("（");
                                if (Pos10073 > 0)
                                {
                                    A0101 = tmpStrsrsr.Substring(0, Pos10073).Replace("出", "");
                                    tmpStrsrsr = tmpStrsrsr.Substring(Pos10073 + 1, tmpStrsrsr.Length - Pos10073 - 1);
                                    BirthDay = tmpStrsrsr.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }
                            }
                        }
                    }
                }

                if (A0101.Trim() == "")
                {
                    // This step matches a name, gender, age and "(yyyy年m月)". The cut is at the
                    // first 男, or else the first 女.
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[男女][0-9]{2}岁\([0-9]{4}年[0-9]{1,2}月\)");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Trim() != "")
                    {
                        int po23 = A0101.IndexOf("男");
                        if (po23 > 0)
                        {
                            A0101 = A0101.Substring(0, po23);
                        }
                        else
                        {
                            po23 = A0101.IndexOf("女");
                            if (po23 > 0)
                            {
                                A0101 = A0101.Substring(0, po23);
                            }
                        }

                    }

                }
                if (A0101.Trim() == "")
                {
                    // "名：" followed by two or three CJK characters is the tail of 姓名：. 性 is
                    // removed in case the match ran into 性别. The fallback is the text before "性别:"
                    // with an ASCII colon.
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"名：[\u4e00-\u9fa5]{2,3}");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Trim() != "")
                    {
                        A0101 = A0101.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}性别\:");
                        oMaH0002 = oReqH0002.Match(getTxt);
                        oMH0002 = oMaH0002.Groups;
                        A0101 = oMH0002[0].Value;
                        if (A0101.Trim() != "")
                        {
                            A0101 = A0101.Replace("性别:", "");
                        }
                    }
                }
                if (A0101.Trim() == "")
                {
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Trim() != "")
                    {
                        // The first three characters are kept, then cut to two when the third is a
                        // gender character. For example, "AB男28岁（" gives "AB".
                        A0101 = A0101.Trim().Substring(0, 3);
                        if (A0101.Substring(2, 1) == "男" || A0101.Substring(2, 1) == "女")
                        {
                            A0101 = A0101.Substring(0, 2);
                        }
                    }
                }

                if (A0101.Trim() == "")
                {
                    Regex oReqH0002 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    Match oMaH0002 = oReqH0002.Match(getTxt);
                    GroupCollection oMH0002 = oMaH0002.Groups;
                    A0101 = oMH0002[0].Value;
                    if (A0101.Trim() != "")
                    {
                        // The cut is made at the first "1", where the mobile number starts, and
                        // 手机： is removed. "AB手机：1…" gives "AB".
                        int posDH = A0101.IndexOf("1");
                        if (posDH > 0)
                        {
                            A0101 = A0101.Substring(0, posDH).Replace("手机：", "");
                        }
                    }
                }

                if (A0101.Trim() == "")
                {
                    // GetNameIndex is the last resort and fills A0101 through its ref parameter.
                    GetNameIndex(getTxt, ref A0101, "");
                }
                if (A0101.Trim() != "")
                {
                    A0101 = FormatName(A0101.Trim());
                }

                // PPYDM is computed from the final, formatted name by GetBaseInfo.Convert, and
                // only when a name exists.
                if (A0101.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(A0101, false);
                }
                string A0101_1 = "";
                string A0111 = "";

                // The residence comes from 居住地, else 家庭地址, else CurrentWorkingPlace:, else 现住址,
                // each read up to the next label. In the first three cases a 地址 marker is not
                // accepted as the end.
                if (posA0142 > 0)//住址
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0142)
                        {
                            if (oneFlag.Index < Next && oneFlag.Value != "地址")
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA0142 - textX3.Length < getTxt.Length && Next - posA0142 - textX3.Length > 0)
                    {
                        A0111 = getTxt.Substring(posA0142 + textX3.Length, Next - posA0142 - textX3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA1401 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1401)
                        {
                            if (oneFlag.Index < Next && oneFlag.Value != "地址")
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (Next - posA1401 - textX74.Length < getTxt.Length)
                    {
                        A0111 = getTxt.Substring(posA1401 + textX74.Length, Next - posA1401 - textX74.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (posA2040 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2040)
                        {
                            if (oneFlag.Index < Next && oneFlag.Value != "地址")
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (Next - posA2040 - textX112.Length < getTxt.Length && Next - posA2040 - textX112.Length > 0)
                    {
                        A0111 = getTxt.Substring(posA2040 + textX112.Length, Next - posA2040 - textX112.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (posA0142G > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0142G)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (Next - posA0142G - textX28.Length < getTxt.Length)
                    {
                        A0111 = getTxt.Substring(posA0142G + textX28.Length, Next - posA0142G - textX28.Length).Replace("：", "").Replace(":", "");
                    }

                }

                if (A0111.Trim() == "")
                {
                    string strFindObjADr = "现居住于";
                    int posFindObjADr = oInfo.GetMatchIndex(strFindObjADr, getTxt);
                    if (posFindObjADr > 0)
                    {
                        // When no labelled value exists, the two characters after 现居住于 are used.
                        A0111 = getTxt.Substring(posFindObjADr + strFindObjADr.Length, 2).Trim();
                    }
                }
                // An empty value, or one longer than 20 characters, is replaced by
                // GetBaseInfo.GetA0112.
                if (A0111.Trim() == "" || A0111.Length > 20)
                {
                    A0111 = oInfo.GetA0112(getTxt);
                }
                // Values longer than two characters lose hyphens and a set of province names, with
                // and without 省, and are then cut to two characters. For example, "广东省深圳市" becomes
                // "深圳市" and then "深圳".
                if (A0111.Length > 2)
                {

                    A0111 = A0111.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (A0111.Length > 2)
                    {
                        A0111 = A0111.Substring(0, 2);
                    }
                }
                // The birth date comes from the first label present, in the order DateofBirth：,
                // 出生日期, 出生年月, 出身年月, 年龄. When its slice succeeds, it replaces any value found
                // during the name search.
                if (posA2041 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2041)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (Next - posA2041 - textX113.Length < getTxt.Length && Next - posA2041 - textX113.Length > 0)
                    {
                        BirthDay = getTxt.Substring(posA2041 + textX113.Length, Next - posA2041 - textX113.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    // A DateofBirth value longer than 15 characters is cut to its first four
                    // characters.
                    if (BirthDay.Length > 15)
                    {
                        BirthDay = BirthDay.Substring(0, 4);
                    }
                }
                else if (posA0128 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0128)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA0128 - textX27.Length)
                    {

                        // When the next label is more than 12 characters away, only the ten
                        // characters after the label are taken, which is the length of a date such
                        // as "1985-09-06". Otherwise the text up to the next label is used.
                        if (Next - posA0128 - textX27.Length > 12)
                        {
                            BirthDay = getTxt.Substring(posA0128 + textX27.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            BirthDay = getTxt.Substring(posA0128 + textX27.Length, Next - posA0128 - textX27.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posA0126 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0126)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA0126 - textX30.Length)
                    {

                        if (Next - posA0126 - textX30.Length > 12)
                        {
                            BirthDay = getTxt.Substring(posA0126 + textX30.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            BirthDay = getTxt.Substring(posA0126 + textX30.Length, Next - posA0126 - textX30.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posA0127 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0127)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA0127 - textX31.Length)
                    {

                        if (Next - posA0127 - textX31.Length > 12)
                        {
                            BirthDay = getTxt.Substring(posA0127 + textX31.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            BirthDay = getTxt.Substring(posA0127 + textX31.Length, Next - posA0127 - textX31.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posA0107 > 0)
                {
                    // When only 年龄 exists, the two digits after it and an optional colon are
                    // taken, so "年龄：28" gives "28". If the pattern fails, the text up to the next
                    // label is used.
                    oReqH = new System.Text.RegularExpressions.Regex(@"年龄[：:]{0,1}[0-9]{2}");
                    oMaH = oReqH.Match(getTxt);
                    oMH = oMaH.Groups;
                    BirthDay = oMH[0].Value;
                    if (BirthDay.Trim() != "")
                    {
                        BirthDay = BirthDay.Substring(BirthDay.Length - 2, 2);
                    }
                    else
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0107)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA0107 - textX15.Length)
                        {
                            BirthDay = getTxt.Substring(posA0107 + textX15.Length, Next - posA0107 - textX15.Length).Replace("：", "").Replace(":", "");
                        }

                    }

                }

                // If the birth date is still empty, GetBaseInfo.getBirthForZhiLian searches the
                // whole text.
                if (BirthDay.Trim() == "")
                {

                    BirthDay = oInfo.getBirthForZhiLian(getTxt).ToString();

                }

                BirthDay = BirthDay.Trim();
                // A two-digit numeric value is an age and becomes a year: an age of 28 gives the
                // current year minus 28. Four-digit years and full dates pass through unchanged.
                if (BirthDay.Length == 2 && GetBaseInfo.IsNum(BirthDay))
                {
                    DateTime dt = DateTime.Now;
                    BirthDay = Convert.ToString(dt.Year - int.Parse(BirthDay));
                }



                string A0107 = "";
                // Marital status is 未婚 if that word occurs after position 0, otherwise 已婚 under
                // the same rule, otherwise empty. The value ends up in PA0105.
                if (getTxt.IndexOf(@"未婚") > 0)
                {
                    A0107 = "未婚";
                }
                else if (getTxt.IndexOf(@"已婚") > 0)
                {
                    A0107 = "已婚";
                }


                // The address from getEmail is lowercased. If it still contains a label such as
                // 电子邮件, email or e-mail, everything up to the end of the first label found is
                // dropped. The labels are checked in that order.
                string xxx7 = oInfo.getEmail(getTxt).ToString();
                if (xxx7 != "")
                {
                    xxx7 = xxx7.ToLower();
                    if (xxx7.IndexOf("电子邮件") >= 0)
                    {
                        int pos111 = xxx7.IndexOf("电子邮件");
                        xxx7 = xxx7.Substring(pos111 + 4, xxx7.Length - pos111 - 4);
                    }
                    else if (xxx7.IndexOf("email") >= 0)
                    {
                        int pos112 = xxx7.IndexOf("email");
                        xxx7 = xxx7.Substring(pos112 + 5, xxx7.Length - pos112 - 5);
                    }
                    else if (xxx7.IndexOf("e-mail") >= 0)
                    {
                        int pos113 = xxx7.IndexOf("e-mail");
                        xxx7 = xxx7.Substring(pos113 + 6, xxx7.Length - pos113 - 6);
                    }

                }
                // A result longer than 80 characters is replaced by getEmailFor51job, and the
                // field is cleared if that result is also longer than 80.
                if (xxx7.Length > 80)
                {
                    xxx7 = oInfo.getEmailFor51job(getTxt);
                    if (xxx7.Length > 80)
                    {
                        xxx7 = "";
                    }
                }
                string A0114 = "";
                // Years of experience come from GetnianxianJob first. The phrase list below is
                // used only when that returns an empty string.
                A0114 = GetnianxianJob(getTxt);
                if (A0114 == "")
                {
                    string strTimeXx = "在读学生";
                    string strTimeCu = "应届毕业生";
                    string strTimeKO = "一年以上";
                    string strTimeOP = "二年以上";
                    string strTimeJS = "三年以上";
                    string strTimeSE = "五年以上";
                    string strTimeSEOJ = "八年以上";
                    string strTimeSEOR = "十年以上";
                    string strTimeOKJobA = "一年半";
                    string strTimeOKJobB = "一年";
                    string strTimeOKJobC = "二年半";
                    string strTimeOKJobD = "二年";
                    string strTimeOKJobE = "三年半";
                    string strTimeOKJobF = "三年";
                    string strTimeOKJobG = "四年半";
                    string strTimeOKJobH = "四年";
                    string strTimeOKJobI = "五年半";
                    string strTimeOKJobG1 = "五年";
                    string strTimeOKJobJ = "半年";



                    string strOKJob1 = "1年工作经验";
                    string strOKJob2 = "2年工作经验";
                    string strOKJob3 = "3年工作经验";
                    string strOKJob4 = "4年工作经验";
                    string strOKJob5 = "5年工作经验";
                    string strOKJob6 = "6年工作经验";
                    string strOKJob7 = "7年工作经验";
                    string strOKJob8 = "8年工作经验";
                    string strOKJob9 = "9年工作经验";
                    string strOKJob10 = "10年工作经验";
                    // The phrases are tried in array order, and the first one found after position
                    // 0 wins. 一年 also occurs inside 一年半 and 一年以上, so the longer phrases come
                    // first; otherwise "一年半" would be reported as 一年.
                    string[] aryOKJob = { strTimeXx, strTimeCu, strTimeKO, strTimeOP, strTimeJS, strTimeSE, strTimeSEOJ, strTimeSEOR, strTimeOKJobA, strTimeOKJobB, strTimeOKJobC, strTimeOKJobD, strTimeOKJobE, strTimeOKJobF, strTimeOKJobG, strTimeOKJobH, strTimeOKJobI, strTimeOKJobG1, strTimeOKJobJ, strOKJob1, strOKJob2, strOKJob3, strOKJob4, strOKJob5, strOKJob6, strOKJob7, strOKJob8, strOKJob9, strOKJob10 };
                    foreach (string textOneWorkTime in aryOKJob)
                    {
                        if (oInfo.GetMatchIndex(textOneWorkTime.ToString(), getTxt) > 0)
                        {
                            A0114 = textOneWorkTime.Trim().ToString();
                            break;
                        }
                    }
                }

                if (A0114.Trim() == "")
                {
                    A0114 = "";
                    // If the value is still empty, it is the text after 工作年限, or else after the
                    // last 工作经验 when 自我评价 comes later. In the second case 所属行业 is not accepted as
                    // an end. Results longer than 15 characters are discarded.
                    if (posA0147 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0147)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA0147 - textX4.Length)
                        {
                            A0114 = getTxt.Substring(posA0147 + textX4.Length, Next - posA0147 - textX4.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posA0191 > 0 && posA1701 > posA0191)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0191)
                            {
                                if (oneFlag.Index < Next && oneFlag.Value != "所属行业")
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA0191 - textX32.Length)
                        {
                            A0114 = getTxt.Substring(posA0191 + textX32.Length, Next - posA0191 - textX32.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (A0114.Length > 15)
                    {
                        A0114 = "";
                    }
                }

                string A01 = "人民币";
                string A01_1 = "港币";
                string A01_2 = "美元";
                string A01_3 = "日元";
                string A01_4 = "欧元";
                string A01_5 = "其他";
                string A1211 = "''";
                string A1212 = "''";

                // The current annual salary is the text after 目前年薪. Without that label, A1211 and
                // A1212 both become empty; with it, A1212 keeps its initial value.
                if (posXXX0 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posXXX0)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posXXX0 - textX0.Length)
                    {
                        A1211 = getTxt.Substring(posXXX0 + textX0.Length, Next - posXXX0 - textX0.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    A1211 = "";
                    A1212 = "";
                }

                string A0141 = "";
                string A0142 = "";
                string A0143 = "";
                try
                {
                    // The mobile number is tried with GetphoneZhaoPin1 on the whole text, then
                    // with Getphone51job on the text from 姓名 onward, then on the whole text. An
                    // exception here keeps whatever was found so far.
                    A0141 = GetphoneZhaoPin1(getTxt);
                    if (A0141.Trim() == "")
                    {
                        if (posA0111 > 0)
                        {

                            A0141 = Getphone51job(getTxt.Substring(posA0111, getTxt.Length - posA0111));
                        }

                        if (A0141.Trim() == "")
                        {
                            A0141 = Getphone51job(getTxt);

                        }

                    }
                }
                catch (Exception e)
                {
                }


                if (posA0159 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0159)
                        {
                            // 电话 is not accepted as an end. Its first occurrence can be the tail
                            // of 家庭电话 itself, two characters after posA0159, which would give a
                            // negative length.
                            if (oneFlag.Index < Next && oneFlag.Value != "电话")
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posA0159 - textX7.Length && Next - posA0159 - textX7.Length > 0)
                    {
                        A0142 = getTxt.Substring(posA0159 + textX7.Length, Next - posA0159 - textX7.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (posA0160 > 0)
                {
                    // The company phone is up to 16 characters after its label.
                    A0143 = getTxt.Substring(posA0160 + textX9.Length, Math.Min(16, getTxt.Length - posA0160 - textX9.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    A0143 = "";
                }
                // The regex deletes every character outside the range 0x00 to 0xFF and every ASCII
                // letter, leaving digits and punctuation. For example, "手机Tel13900" becomes
                // "13900".
                A0141 = Regex.Replace(A0141, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                string A0118 = "";
                // Household registration comes from the first of 户口所在地, 户口, 原籍, 籍贯, 出生地 and 户籍所在地
                // that is present.
                if (posA1118 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        // The ">=" test against the end of 户口所在地, together with the exclusion of
                        // 户口, stops the shorter 户口 label, which occurs inside 户口所在地, from ending
                        // the value.
                        if (oneFlag.Index >= posA1118 + textX60.Length)
                        {
                            if (oneFlag.Index < Next && oneFlag.Value != "户口")
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posA1118 - textX60.Length && Next - posA1118 - textX60.Length > 0)
                    {
                        A0118 = getTxt.Substring(posA1118 + textX60.Length, Next - posA1118 - textX60.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA0162 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0162)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posA0162 - textX5.Length)
                    {
                        A0118 = getTxt.Substring(posA0162 + textX5.Length, Next - posA0162 - textX5.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA0141 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0141)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posA0141 - textX35.Length)
                    {
                        A0118 = getTxt.Substring(posA0141 + textX35.Length, Next - posA0141 - textX35.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA1506 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1506)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posA1506 - textX49.Length)
                    {
                        // A 籍贯 value more than 20 characters long is cut to three characters.
                        if (Next - posA1506 - textX49.Length > 20)
                        {
                            A0118 = getTxt.Substring(posA1506 + textX49.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            A0118 = getTxt.Substring(posA1506 + textX49.Length, Next - posA1506 - textX49.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posA1107 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1107)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posA1107 - textX58.Length)
                    {
                        A0118 = getTxt.Substring(posA1107 + textX58.Length, Next - posA1107 - textX58.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA2020 > 0)
                {

                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2020)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }

                    if (getTxt.Length > Next - posA2020 - textX91.Length && Next - posA2020 - textX91.Length > 0)
                    {
                        A0118 = getTxt.Substring(posA2020 + textX91.Length, Next - posA2020 - textX91.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Any result longer than 20 characters is cut to two characters. An empty result
                // falls back to the two characters after 户口：.
                if (A0118.Length > 20)
                {
                    A0118 = A0118.Substring(0, 2);
                }

                if (A0118.Trim() == "")
                {
                    string textRequestObjSex = "户口：";
                    int tmpPoint = oInfo.GetMatchIndex(textRequestObjSex, getTxt);
                    if (tmpPoint > 0)
                    {
                        A0118 = getTxt.Substring(tmpPoint + textRequestObjSex.Length, 2).Trim();
                    }
                }
                string xxx5 = "";



                string strTitleXueLi = "教育经历";
                // The education level comes from getXueLi with the 教育经历 heading. If that gives 未填写
                // or nothing, the text after 学历, or else after 学历以及专业, is used when it is under 20
                // characters. 专业 is not accepted as an end in the second case because it is the
                // tail of that label, four characters after its start.
                xxx5 = oInfo.getXueLi(getTxt, strTitleXueLi);
                if (xxx5 == "未填写" || xxx5 == "")
                {
                    if (posA0165 > 0)
                    {

                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0165)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }

                        if (Next - posA0165 - textX13.Length < getTxt.Length && Next - posA0165 - textX13.Length < 20)
                        {
                            xxx5 = getTxt.Substring(posA0165 + textX13.Length, Next - posA0165 - textX13.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (posA0192 > 0)
                    {

                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0192)
                            {
                                if (oneFlag.Index < Next && oneFlag.Value != textX29)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }

                        if (getTxt.Length > Next - posA0192 - textX33.Length && Next - posA0192 - textX33.Length < 20)
                        {
                            xxx5 = getTxt.Substring(posA0192 + textX33.Length, Next - posA0192 - textX33.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                }

                // If the level is still empty, getXueLi is called once more with the same heading
                // text.
                if (xxx5.Trim() == "")
                {
                    string strTitleXueLiB = "教育经历";
                    xxx5 = oInfo.getXueLi(getTxt, strTitleXueLiB);
                }

                // A0195 joins, in this order: name, gender, birth date, residence, the two salary
                // values, e-mail, home phone, company phone, mobile, years, household
                // registration, A0101_1 and education level. Each is wrapped in single quotes and
                // separated by commas. Embedded single quotes are doubled only in the name, birth
                // date and residence.
                A0195 = "'" + A0101.Replace("'", "''") + "','" + A0104 + "','" + BirthDay.Replace("'", "''") + "','" + A0111.Replace("'", "''") + "','" + A1211 + "'" + ",'" + A1212 + "','" + xxx7 + "','" + A0142 + "','" + A0143 + "','" + A0141 + "'," + "'" + A0114 + "','" + A0118 + "'" + ",'" + A0101_1 + "','" + xxx5 + "'";

                oInfo.GetMatchIndex(TextWantJob1, getTxt);
                string strTi1 = "";
                // 寻求职位 stands in for 目标职能 when that label is missing. Both are four characters, so
                // the offset by textX53.Length below fits either.
                if (posA1510 < 0)
                {
                    posA1510 = oInfo.GetMatchIndex("寻求职位", getTxt);
                }

                string strQiwangWorkJob = "";
                string strQiwangWorkLocation = "";
                string strQiwangGZ = "";
                string qiWangZhiWei = "";

                // The desired industry comes from 希望行业, else 期望从事行业, read up to the next label.
                if (posA1507 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1507)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA1507 - textX50.Length && Next - posA1507 - textX50.Length > 0)
                    {
                        strQiwangWorkJob = getTxt.Substring(posA1507 + textX50.Length, Next - posA1507 - textX50.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA2005 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2005)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA2005 - textX76.Length && Next - posA2005 - textX76.Length > 0)
                    {
                        strQiwangWorkJob = getTxt.Substring(posA2005 + textX76.Length, Next - posA2005 - textX76.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // The desired location comes from 目标地点 here. Other labels are tried further down
                // only when this one is absent.
                if (posA1508 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1508)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA1508 - textX51.Length && Next - posA1508 - textX51.Length > 0)
                    {
                        strQiwangWorkLocation = getTxt.Substring(posA1508 + textX51.Length, Next - posA1508 - textX51.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // The desired salary comes from 期望工资, or else from 期望年薪 with 年薪 appended to the
                // value.
                if (posA1509 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1509)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA1509 - textX52.Length && Next - posA1509 - textX52.Length > 0)
                    {
                        strQiwangGZ = getTxt.Substring(posA1509 + textX52.Length, Next - posA1509 - textX52.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA1211 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1211)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA1211 - textXxx0.Length && Next - posA1211 - textXxx0.Length > 0)
                    {
                        strQiwangGZ = getTxt.Substring(posA1211 + textXxx0.Length, Next - posA1211 - textXxx0.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }

                // The desired position comes from 目标职能 or 寻求职位, else from 目前从事岗位. A slice longer
                // than 100 characters is cut to its first 99.
                if (posA1510 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1510)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA1510 - textX53.Length < getTxt.Length)
                    {
                        if (Next - posA1510 - textX53.Length > 100)
                        {
                            qiWangZhiWei = getTxt.Substring(posA1510 + textX53.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            qiWangZhiWei = getTxt.Substring(posA1510 + textX53.Length, Next - posA1510 - textX53.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (posA2019 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2019)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA2019 - textX90.Length && Next - posA2019 - textX90.Length > 0)
                    {
                        qiWangZhiWei = getTxt.Substring(posA2019 + textX90.Length, Next - posA2019 - textX90.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // When 希望行业 is absent, 期望行业 replaces the industry found so far, including one read
                // after 期望从事行业.
                if (posA1507 < 0 && posA0203 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0203)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (getTxt.Length > Next - posA0203 - textX21.Length && Next - posA0203 - textX21.Length > 0)
                    {
                        strQiwangWorkJob = getTxt.Substring(posA0203 + textX21.Length, Next - posA0203 - textX21.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Without 目标地点, the location comes from 期望工作地点, else from 期望工作地区.
                if (posA1508 < 0)
                {
                    if (posA0202 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0202)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA0202 - textX20.Length && Next - posA0202 - textX20.Length > 0)
                        {
                            strQiwangWorkLocation = getTxt.Substring(posA0202 + textX20.Length, Next - posA0202 - textX20.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posA1109 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA1109)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (Next - posA1109 - textX61.Length < getTxt.Length)
                        {
                            strQiwangWorkLocation = getTxt.Substring(posA1109 + textX61.Length, Next - posA1109 - textX61.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                // Without 期望工资, the salary comes from 期望薪资, 期望薪金 or 期望月薪. This replaces a value
                // read after 期望年薪.
                if (posA1509 < 0)
                {
                    if (posA0201 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0201)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA0201 - textX19.Length && Next - posA0201 - textX19.Length > 0)
                        {
                            strQiwangGZ = getTxt.Substring(posA0201 + textX19.Length, Next - posA0201 - textX19.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posA15010 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA15010)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA15010 - textX54.Length)
                        {
                            strQiwangGZ = getTxt.Substring(posA15010 + textX54.Length, Next - posA15010 - textX54.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posA2006 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA2006)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA2006 - textX77.Length)
                        {
                            strQiwangGZ = getTxt.Substring(posA2006 + textX77.Length, Next - posA2006 - textX77.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                // Without 目标职能 or 寻求职位, the position comes from 期望职位, else from 期望从事职业. This
                // replaces a value read after 目前从事岗位.
                if (posA1510 < 0)
                {
                    if (posA0200 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA0200)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA0200 - textX18.Length && Next - posA0200 - textX18.Length > 0)
                        {
                            qiWangZhiWei = getTxt.Substring(posA0200 + textX18.Length, Next - posA0200 - textX18.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posA1120 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA1120)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (getTxt.Length > Next - posA1120 - textX68.Length)
                        {
                            qiWangZhiWei = getTxt.Substring(posA1120 + textX68.Length, Next - posA1120 - textX68.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }


                string sxFS1 = "";
                string sxFS2 = "";

                // sxFS1, the education text, is read after 教育经历, 教育背景, 教育培训 or 学习简历, in that
                // order. Unlike the earlier education block, it starts after the label.
                if (posA1601A > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1601A)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA1601A - textX41.Length < getTxt.Length)
                    {
                        sxFS1 = getTxt.Substring(posA1601A + textX41.Length, Next - posA1601A - textX41.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (posA1601 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1601)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA1601 - textX40.Length < getTxt.Length)
                    {
                        sxFS1 = getTxt.Substring(posA1601 + textX40.Length, Next - posA1601 - textX40.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (posA1121 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1121)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA1121 - textX69.Length < getTxt.Length && Next - posA1121 - textX69.Length > 0)
                    {
                        sxFS1 = getTxt.Substring(posA1121 + textX69.Length, Next - posA1121 - textX69.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (posA2017 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2017)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA2017 - textX88.Length < getTxt.Length)
                    {
                        sxFS1 = getTxt.Substring(posA2017 + textX88.Length, Next - posA2017 - textX88.Length).Replace("：", "").Replace(":", "");
                    }

                }

                // sxFS2, the work text, is read after the chosen 工作经历 position, else after the
                // last 工作经验 with 所属行业 not accepted as an end, else after 工作简历.
                if (posA1602G > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1602G)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA1602G - textX57.Length < getTxt.Length)
                    {
                        sxFS2 = getTxt.Substring(posA1602G + textX57.Length, Next - posA1602G - textX57.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (posA0191 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA0191)
                        {
                            if (oneFlag.Index < Next && oneFlag.Value != "所属行业")
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA0191 - textX32.Length < getTxt.Length)
                    {
                        sxFS2 = getTxt.Substring(posA0191 + textX32.Length, Next - posA0191 - textX32.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (posA2015 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2015)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA2015 - textX86.Length < getTxt.Length)
                    {
                        sxFS2 = getTxt.Substring(posA2015 + textX86.Length, Next - posA2015 - textX86.Length).Replace("：", "").Replace(":", "");
                    }

                }

                string tmpLanguage = "";
                if (posA1602 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1602)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA1602 - textX43.Length < getTxt.Length)
                    {
                        tmpLanguage = getTxt.Substring(posA1602 + textX43.Length, Next - posA1602 - textX43.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA1201B > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA1201B)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA1201B - textX70.Length < getTxt.Length)
                    {
                        tmpLanguage = getTxt.Substring(posA1201B + textX70.Length, Next - posA1201B - textX70.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (posA2018 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2018)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next - posA2018 - textX89.Length < getTxt.Length)
                    {
                        tmpLanguage = getTxt.Substring(posA2018 + textX89.Length, Next - posA2018 - textX89.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string tmpA0206 = "";
                // The current position PA0206 is first sought in the HTML by Get51jobA0206, then
                // by GetZhaopinA0206. Only if both leave it empty are the labels 目前岗位：, 所任职位： and
                // 职位： tried.
                Get51jobA0206(sourceHtml, ref tmpA0206, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref tmpA0206, ref PA0206, "");
                }
                if (PA0206 == "" && posA2031 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2031)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    // "Next != 1000000" requires a real following label. Without one, the value is
                    // not read to the end of the text.
                    if (Next != 1000000 && Next - posA2031 - textX104.Length > 0)
                    {
                        PA0206 = getTxt.Substring(posA2031 + textX104.Length, Next - posA2031 - textX104.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && posA2023 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2023)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next != 1000000 && Next - posA2023 - textX94.Length > 0)
                    {
                        PA0206 = getTxt.Substring(posA2023 + textX94.Length, Next - posA2023 - textX94.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && posA2034 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2034)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next != 1000000 && Next - posA2034 - textX103.Length > 0)
                    {
                        // For 职位：, the text from 最近工作 onward is dropped, along with 最高 and
                        // surrounding spaces.
                        PA0206 = getTxt.Substring(posA2034 + textX103.Length, Next - posA2034 - textX103.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                // A current position longer than 150 characters is cut to 149.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                // GetWorkBeginEndDateFor51Job fills WorkBegin1 and WorkEnd1 through ref
                // parameters. The fromFlag 4 branch at the end can overwrite both.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);

                // With no work text, the text after the first 简历 is used. Its position is also
                // added to alFlag, so every later alFlag scan in this method, such as the company
                // and salary lookups, can end at it.
                if (sxFS2.Trim() == "")
                {
                    string szStrXX = "简历";

                    int xxxPosB = oInfo.GetMatchIndex(szStrXX, getTxt);
                    alFlag.Add(new FlagItem(xxxPosB, szStrXX));
                    if (xxxPosB > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > xxxPosB)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (Next - xxxPosB - szStrXX.Length < getTxt.Length)
                        {
                            sxFS2 = getTxt.Substring(xxxPosB + szStrXX.Length, Next - xxxPosB - szStrXX.Length).Replace("：", "").Replace(":", "");
                        }
                    }


                }
                if (sxFS2.Trim() != "")
                {
                    // strTi1 is derived from the work text by GetBeginWorkYearForBZ and is stored
                    // in PjobXingzhi.
                    strTi1 = oInfo.GetBeginWorkYearForBZ(sxFS2);
                }
                // PF1 and PF2 receive the education and work text with single quotes doubled. PF3
                // comes from GetF2 on the whole text.
                PF1 = sxFS1.Replace("'", "''");
                PF2 = sxFS2.Replace("'", "''");
                PF3 = oInfo.GetF2(getTxt);

                Pusernamejob = A0101;
                PjobuseSex = A0104;
                // A birth date longer than 15 characters is cut to 12 before it is stored in
                // PbirthDay.
                if (BirthDay.Length > 15)
                {
                    BirthDay = BirthDay.Substring(0, 12);
                }
                PbirthDay = BirthDay;
                // An empty residence falls back to GetA0112ChinaHr, then to GetA0112, before it is
                // stored.
                if (A0111.Trim() == "")
                {
                    A0111 = oInfo.GetA0112ChinaHr(getTxt);
                }
                if (A0111.Trim() == "")
                {
                    A0111 = oInfo.GetA0112(getTxt);
                }
                PjuzhuAdd = A0111;


                // PF4 is read after 所在公司：, else 公司名称：, else "]公司：", else 公司：, and only when a
                // later label exists.
                if (posA2037 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2037)
                        {
                            // "公司：" is skipped as an end marker, because it is part of the label
                            // itself.
                            if (oneFlag.Index < Next && oneFlag.Value != textX106)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next != 1000000)
                    {
                        if (Next - posA2037 - textX109.Length > 0)
                        {
                            PF4 = getTxt.Substring(posA2037 + textX109.Length, Next - posA2037 - textX109.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }
                else if (posA2022 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2022)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next != 1000000)
                    {
                        if (Next - posA2022 - textX93.Length > 0)
                        {
                            PF4 = getTxt.Substring(posA2022 + textX93.Length, Next - posA2022 - textX93.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }
                else if (posA2036 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2036)
                        {
                            // The 公司： inside "]公司：" starts one character after posA2036. Used as
                            // the end, it would give a length of 1 − 4 = −3 and no value, so it is
                            // skipped.
                            if (oneFlag.Index < Next && oneFlag.Value != textX106)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next != 1000000)
                    {
                        if (Next - posA2036 - textX108.Length > 0)
                        {
                            PF4 = getTxt.Substring(posA2036 + textX108.Length, Next - posA2036 - textX108.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }
                else if (posA2033 > 0)
                {
                    int Next = 1000000;
                    foreach (FlagItem oneFlag in alFlag)
                    {
                        if (oneFlag.Index > posA2033)
                        {
                            if (oneFlag.Index < Next)
                            {
                                Next = oneFlag.Index;
                                string tmpText = oneFlag.Value;
                            }
                        }
                    }
                    if (Next != 1000000)
                    {
                        if (Next - posA2033 - textX106.Length > 0)
                        {
                            PF4 = getTxt.Substring(posA2033 + textX106.Length, Next - posA2033 - textX106.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }

                // Without a labelled company, GetF4ForChinaHR runs on the work section. Then GetF4
                // and GetF4ForChinaHR run on the whole text until one yields a value.
                if (PF4 == "")
                {
                    GetBaseInfo myJob = new GetBaseInfo();
                    if (WorkInfo != "")
                    {
                        PF4 = myJob.GetF4ForChinaHR(WorkInfo);

                    }
                    if (PF4 == "")
                    {
                        PF4 = myJob.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            PF4 = myJob.GetF4ForChinaHR(getTxt);
                        }
                    }
                }


                // If the residence is still empty, the text after 所在地： is used. It is cut to four
                // characters when it is longer than five.
                if (PjuzhuAdd.Trim() == "")
                {
                    if (posA2028 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA2028)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (Next - posA2028 - textX99.Length < getTxt.Length)
                        {
                            PjuzhuAdd = getTxt.Substring(posA2028 + textX99.Length, Next - posA2028 - textX99.Length).Replace("：", "").Replace(":", "");
                        }
                        if (PjuzhuAdd.Length > 5)
                        {
                            PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                        }
                    }
                }
                //当前年收入
                if (A1211.Length > 20)
                {
                    // A current salary longer than 20 characters is cut to 19. An empty one is
                    // taken from GetNianXinW.
                    A1211 = A1211.Substring(0, 19);
                }
                if (A1211 == "")
                {
                    A1211 = oInfo.GetNianXinW(getTxt);
                }
                PnianxinJob = A1211;
                
                // If the salary is still empty, it is the text after 目前薪金：, or else the first two
                // characters after 目前薪资：.
                if (PnianxinJob.Trim() == "")
                {
                    if (posA2024 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA2024)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (Next - posA2024 - textX95.Length < getTxt.Length)
                        {
                            PnianxinJob = getTxt.Substring(posA2024 + textX95.Length, Next - posA2024 - textX95.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posA2032 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA2032)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (Next - posA2032 - textX105.Length < getTxt.Length)
                        {
                            PnianxinJob = getTxt.Substring(posA2032 + textX105.Length, Next - posA2032 - textX105.Length).Replace("：", "").Replace(":", "");
                            if (PnianxinJob.Length > 2)
                            {
                                PnianxinJob = PnianxinJob.Substring(0, 2);
                            }
                        }
                    }

                }

                // From here the remaining local values are copied into the output members, with a
                // few final length caps and fallbacks.
                PbizhongJob = A1212;

                Pemail = xxx7;
                Phomephone51job = A0142;
                Pworkphone51job = A0143;
                // A mobile number longer than 20 characters is cut to 19, and its single quotes
                // are doubled when it is stored.
                if (A0141.Length > 20)
                {
                    A0141 = A0141.Substring(0, 19);
                }


                Pphone51job = A0141.Replace("'", "''");


                PnianxianJob = A0114;
                PhukouAdd = A0118;
                PnamePYDM = A0101_1;
                Pxueli = xxx5;
                PjobXingzhi = strTi1;
                // A desired location longer than 100 characters is cut to 99. If it is empty, the
                // text after 期望地点： is used instead.
                if (strQiwangWorkLocation.Length > 100)
                {
                    strQiwangWorkLocation = strQiwangWorkLocation.Substring(0, 99);
                }

                PqiwangWorkAddress = strQiwangWorkLocation;
                if (PqiwangWorkAddress.Trim() == "")
                {
                    if (posA2026 > 0)
                    {
                        int Next = 1000000;
                        foreach (FlagItem oneFlag in alFlag)
                        {
                            if (oneFlag.Index > posA2026)
                            {
                                if (oneFlag.Index < Next)
                                {
                                    Next = oneFlag.Index;
                                    string tmpText = oneFlag.Value;
                                }
                            }
                        }
                        if (Next - posA2026 - textX97.Length < getTxt.Length)
                        {
                            PqiwangWorkAddress = getTxt.Substring(posA2026 + textX97.Length, Next - posA2026 - textX97.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                PqiwangWorkJob = strQiwangWorkJob;
                PqiwangZhineng = qiWangZhiWei;

                // A desired salary longer than 20 characters is cut to 19 before it is stored in
                // PqiwangGZ.
                if (strQiwangGZ.Length > 20)
                {
                    strQiwangGZ = strQiwangGZ.Substring(0, 19);
                }

                PqiwangGZ = strQiwangGZ;

                PA0105 = A0107;
                #region checkValue
                // fromFlag selects a format-specific override. The value 4 reads the work range
                // right after "工作经历", which may start with a year or a month, and splits it at
                // the first "-".
                if (fromFlag == 4)//ChinaHrWork
                {
                    // The first pattern requires a four-digit year after the label. If it fails, a
                    // looser pattern that allows any mix of digits, dots, slashes, dashes and 至今
                    // is tried. For example, "工作经历：2008.07-至今" loses its label and colon to give
                    // "2008.07-至今"; "-" is at 7, so WorkBegin1 is "2008.07" and WorkEnd1 is "至今".
                    Regex oReq = new System.Text.RegularExpressions.Regex(@"工作经历[：]{0,1}[0-9]{4}[\.0-9\/\-至今]{2,30}");
                    Match oMa = oReq.Match(getTxt);
                    GroupCollection oM = oMa.Groups;
                    int tmpPos = oM[0].Index;
                    string tmpSubStrB1 = oM[0].Value;

                    if (tmpSubStrB1.Trim() != "")
                    {
                        tmpSubStrB1 = tmpSubStrB1.Replace("工作经历", "").Replace("：", "");
                        int tmpPosB1 = tmpSubStrB1.IndexOf("-");
                        // When no "-" follows a nonempty start, WorkBegin1 and WorkEnd1 keep the
                        // values set by GetWorkBeginEndDateFor51Job.
                        if (tmpPosB1 > 0)
                        {
                            WorkBegin1 = tmpSubStrB1.Substring(0, tmpPosB1);
                            WorkEnd1 = tmpSubStrB1.Substring(tmpPosB1 + 1, tmpSubStrB1.Length - tmpPosB1 - 1);
                        }

                    }
                    else
                    {
                        Regex oRe = new System.Text.RegularExpressions.Regex(@"工作经历[：]{0,1}[\.0-9\/\-至今]{2,30}");
                        Match oMa1 = oRe.Match(getTxt);
                        GroupCollection oM1 = oMa1.Groups;
                        int tmpPos1 = oM1[0].Index;
                        string tmpSubStrB = oM1[0].Value;
                        if (tmpSubStrB.Trim() != "")
                        {
                            tmpSubStrB = tmpSubStrB.Replace("工作经历", "").Replace("：", "");
                            int tmpPosB1 = tmpSubStrB.IndexOf("-");
                            if (tmpPosB1 > 0)
                            {
                                WorkBegin1 = tmpSubStrB.Substring(0, tmpPosB1);
                                WorkEnd1 = tmpSubStrB.Substring(tmpPosB1 + 1, tmpSubStrB.Length - tmpPosB1 - 1);
                            }

                        }
                    }
                }
                else if (fromFlag == 2)//zhilian
                {
                    // fromFlag 2 reads the range after 工作经验, which must end with a full-width
                    // colon, and splits it at "--". For example, "工作经验2008/07--至今：" gives
                    // WorkBegin1 "2008/07" and WorkEnd1 "至今：", keeping the colon that the pattern
                    // requires.
                    int gznjBegin = 0;
                    int gznjEnd = 0;
                    int gznjEndA = 0;
                    Regex oReq = new System.Text.RegularExpressions.Regex(@"工作经验[0-9\/\-至今]{2,30}：");
                    Match oMa = oReq.Match(getTxt);
                    GroupCollection oM = oMa.Groups;
                    // A failed Match reports Index 0, so the "> 0" tests below treat a missing
                    // heading as absent.
                    gznjBegin = oM[0].Index;
                    string tmpSubStrB1 = oM[0].Value;

                    if (tmpSubStrB1.Trim() != "")
                    {
                        tmpSubStrB1 = tmpSubStrB1.Replace("工作经验", "");
                        int tmpPosB1 = tmpSubStrB1.IndexOf("--");
                        if (tmpPosB1 > 0)
                        {
                            WorkBegin1 = tmpSubStrB1.Substring(0, tmpPosB1);
                            WorkEnd1 = tmpSubStrB1.Substring(tmpPosB1 + 2, tmpSubStrB1.Length - tmpPosB1 - 2);
                        }

                    }
                    oReq = new System.Text.RegularExpressions.Regex(@"项目经验[0-9\/\-至今]{2,30}：");
                    oMa = oReq.Match(getTxt);
                    oM = oMa.Groups;
                    gznjEnd = oM[0].Index;


                    Regex oReqA = new System.Text.RegularExpressions.Regex(@"教育经历[0-9\/]{5}");
                    Match oMaA = oReqA.Match(getTxt);
                    GroupCollection oMA = oMaA.Groups;
                    gznjEndA = oMA[0].Index;

                    // PF1 is replaced by the text from the 工作经验 range heading up to the dated 项目经验
                    // heading. The fallback end is 教育经历 followed by five digits or slashes. If
                    // neither end is found, PF1 becomes empty.
                    if (gznjBegin > 0)
                    {
                        sxFS1 = "";
                        if (gznjEnd > 0)
                        {
                            sxFS1 = getTxt.Substring(gznjBegin, gznjEnd - gznjBegin);
                        }
                        else
                        {
                            if (gznjEndA > 0)
                            {
                                sxFS1 = getTxt.Substring(gznjBegin, gznjEndA - gznjBegin);
                            }
                        }
                        PF1 = sxFS1.Replace("'", "''");
                    }
                }

                #endregion


            }
            catch
            {
                // Any exception that escapes the inner catch blocks ends the method with false.
                // Members assigned before the failure keep their new values.
                return false;
            }
            // Reaching the end returns true, whether or not any field was found.
            return true;
        }
        #endregion
    }
}
