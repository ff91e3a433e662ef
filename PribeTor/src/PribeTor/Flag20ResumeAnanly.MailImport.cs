/*
 * Parses the plain text of one received resume into a ZPResumeInfo row and its child rows.
 * Flag20Info records where each of a fixed set of Chinese field labels appears in the text. It
 * then cuts each value as the text between its label and the nearest later recorded label, with
 * regex and helper fallbacks when a label is missing. Before inserting, it looks for an existing
 * active row by phone, by name with gender and birth date, or by mail subject. A match sets
 * SameResume and SameResumeID and stops. Otherwise the new row's ID drives follow-up updates, a
 * raw-text copy, and work and education rows built by FlagFoxmailResumeAnanly.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace PribeTor
{
    public partial class Flag20ResumeAnanly
    {
      
        /// <summary>
        /// Returns true in two cases: the resume matches an existing row (SameResume is then set),
        /// or the main insert yields an ID. Returns false when the insert yields nothing or when
        /// anything between building the insert and reading its ID throws. Failures after the ID is
        /// obtained are swallowed, so the result stays true. Date must be parseable by
        /// Convert.ToDateTime, or the insert path fails. getUser is stored as CreUser and is also
        /// passed to the second analyser.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID,
         string ResumeName,  string subject, string Date, string strSource)
        {

            // Result flag. It becomes true only after the insert returns an ID, and no later code
            // resets it.
            bool XS004 = false;
            GetBaseInfo gb = new GetBaseInfo();
            ClearHtml h1 = new ClearHtml();

            string strFlag1 = "";


            #region 定位标志
            // strFlag2 to strFlag9 are section headings. They are searched only after the insert,
            // where their positions are added as extra end markers for the work-experience
            // section. strFlag5 may be swapped for a different heading there.
            strFlag1 = "基本信息";
            string strFlag2 = "求职意向";
            string strFlag3 = "自我评价";
            string strFlag4 = "项目经验";
            string strFlag5 = "教育经历";
            string strFlag6 = "证书";
            string strFlag7 = "语言能力";
            string strFlag8 = "IT技能";
            string strFlag9 = "培训经历";
            // Each strCodeFlag label's position goes into arrcode and serves as an end marker for
            // every other field. Several labels contain others: 电话 sits inside 移动电话, 家庭电话, 公司电话
            // and 联系电话; 户口 sits inside 户口所在地; 专业 sits inside 学历以及专业. This is why some scans below
            // exclude particular labels or test the longer label first.
            string strCodeFlag1 = "姓名";
            string strCodeFlag2 = "性别";
            string strCodeFlag3 = "居住地";
            string strCodeFlag4 = "工作年限";
            string strCodeFlag5 = "户口";
            string strCodeFlag6 = "目前年薪";
            string strCodeFlag7 = "地址";
            string strCodeFlag8 = "邮编";
            string strCodeFlag9 = "家庭电话";
            string strCodeFlag10 = "移动电话";
            string strCodeFlag11 = "个人主页";
            string strCodeFlag12 = "公司电话";
            string strCodeFlag13 = "传呼机";
            string strCodeFlag13_01 = "证件类型";
            string strCodeFlag13_02 = "证件号";
            string strCodeFlag14 = "毕业学校";
            string strCodeFlag15 = "学历";
            string strCodeFlag16 = "联系电话";
            string strCodeFlag17 = "年龄";
            string strCodeFlag18 = "工作类型";
            string strCodeFlag19 = "教育程度";
            string strCodeFlag20 = "期望职位";
            string strCodeFlag21 = "期望薪资";
            string strCodeFlag22 = "期望工作地点";
            string strCodeFlag23 = "期望行业";
            string strCodeFlag24 = "职业专长";
            string strCodeFlag25 = "电子邮箱";
            string strCodeFlag26 = "电话";
            string strCodeFlag27 = "求职意向";
            string strCodeFlag28 = "到岗所需时间";
            string strCodeFlag29 = "出生日期";
            string strCodeFlag30 = "现住址";
            string strCodeFlag31 = "目前所在地";
            string strCodeFlag32 = "专业";
            string strCodeFlag33 = "出生年月";
            string strCodeFlag34 = "出身年月";
            string strCodeFlag35 = "工作经验";
            string strCodeFlag36 = "学历以及专业";
            string strCodeFlag37 = "E-mail";
            string strCodeFlag38 = "原籍";
            string strCodeFlag39 = "政治面貌";
            string strCodeFlag40 = "民族";
            string strCodeFlag41 = "毕业院校";
            string strCodeFlag42 = "自我评价";
            string strCodeFlag43 = "教育背景";
            string strCodeFlag44 = "教育经历";
            string strCodeFlag45 = "项目经验";
            string strCodeFlag46 = "语言能力";
            string strCodeFlag47 = "现居住地";
            string strCodeFlag48 = "手机";
            string strCodeFlag49 = "Email";
            string strCodeFlag50 = "IT技能";
            string strCodeFlag51 = "电子邮件";
            string strCodeFlag52 = "特长技能";
            string strCodeFlag53 = "籍贯";
            string strCodeFlag54 = "希望行业";
            string strCodeFlag55 = "目标地点";
            string strCodeFlag56 = "期望工资";
            string strCodeFlag57 = "目标职能";
            string strCodeFlag58 = "期望薪金";
            string strCodeFlag59 = "英语水平";
            string strCodeFlag60 = "技术特长";
            string strCodeFlag61 = "工作经历";

            string strCodeFlag62 = "国籍";
            string strCodeFlag63 = "户口所在地";
            string strCodeFlag64 = "婚姻状况";
            string strCodeFlag65 = "教育培训";
            string strCodeFlag66 = "联系方式";
            string strCodeFlag67 = "所在地区";
            string strCodeFlag68 = "健康状况";
            string strCodeFlag69 = "婚否";
            string strCodeFlag70 = "身高";
            string strCodeFlag71 = "户籍";
            string strCodeFlag72 = "希望职能";
            #endregion

            // Position of the first date range in the text, such as "2008.09-2012.06". Tracing it:
            // [1-2]\d{3} takes 2008, "." is the optional separator, \d{0,2} takes 09, the dash is
            // the range sign, and the second half takes 2012.06. Forms like 2010年3月至2013年5月 also
            // match. Values of 0 or below are treated as no range. The position is used to find
            // the work heading just before the first dated entry.
            int jiantou1 = gb.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);


            #region  开始分析
            // arrcode holds (position, label) pairs, including -1 for labels that were not found.
            // Every later scan requires Index to be greater than a start position that is itself
            // at least 0, so -1 entries never end a value. Because each scan takes the smallest
            // qualifying position, the order of entries in the list does not matter.
            int xss1 = gb.GetMatchIndex(strCodeFlag1, getTxt);
            ArrayList arrcode = new ArrayList();
            arrcode.Add(new FlagItem(xss1, strCodeFlag1));
            int xss2 = gb.GetMatchIndex(strCodeFlag2, getTxt);
            arrcode.Add(new FlagItem(xss2, strCodeFlag2));
            int xss3 = gb.GetMatchIndex(strCodeFlag3, getTxt);
            arrcode.Add(new FlagItem(xss3, strCodeFlag3));
            int xss4 = gb.GetMatchIndex(strCodeFlag4, getTxt);
            arrcode.Add(new FlagItem(xss4, strCodeFlag4));
            int xss5 = gb.GetMatchIndex(strCodeFlag5, getTxt);
            arrcode.Add(new FlagItem(xss5, strCodeFlag5));
            int xss6 = gb.GetMatchIndex(strCodeFlag6, getTxt);
            arrcode.Add(new FlagItem(xss6, strCodeFlag6));
            int xss7 = gb.GetMatchIndex(strCodeFlag7, getTxt);
            arrcode.Add(new FlagItem(xss7, strCodeFlag7));
            int xss8 = gb.GetMatchIndex(strCodeFlag8, getTxt);
            arrcode.Add(new FlagItem(xss8, strCodeFlag8));
            // xss9 holds the position of 移动电话 and xss10 holds 家庭电话, the reverse of the label
            // numbering. The phone logic below relies on xss9 being the mobile label.
            int xss9 = gb.GetMatchIndex(strCodeFlag10, getTxt);
            arrcode.Add(new FlagItem(xss9, strCodeFlag10));
            int xss10 = gb.GetMatchIndex(strCodeFlag9, getTxt);
            arrcode.Add(new FlagItem(xss10, strCodeFlag9));
            int xat11 = gb.GetMatchIndex(strCodeFlag11, getTxt);
            arrcode.Add(new FlagItem(xat11, strCodeFlag11));
            int xat12 = gb.GetMatchIndex(strCodeFlag12, getTxt);
            arrcode.Add(new FlagItem(xat12, strCodeFlag12));
            int xat13 = gb.GetMatchIndex(strCodeFlag13, getTxt);
            arrcode.Add(new FlagItem(xat13, strCodeFlag13));
            int xat13_01 = gb.GetMatchIndex(strCodeFlag13_01, getTxt);
            arrcode.Add(new FlagItem(xat13_01, strCodeFlag13_01));
            int xat13_02 = gb.GetMatchIndex(strCodeFlag13_02, getTxt);
            arrcode.Add(new FlagItem(xat13_02, strCodeFlag13_02));
            int xat14 = gb.GetMatchIndex(strCodeFlag14, getTxt);
            arrcode.Add(new FlagItem(xat14, strCodeFlag14));
            int xat15 = gb.GetMatchIndex(strCodeFlag15, getTxt);
            arrcode.Add(new FlagItem(xat15, strCodeFlag15));
            int xat16 = gb.GetMatchIndex(strCodeFlag16, getTxt);
            arrcode.Add(new FlagItem(xat16, strCodeFlag16));
            int xat17 = gb.GetMatchIndex(strCodeFlag17, getTxt);
            arrcode.Add(new FlagItem(xat17, strCodeFlag17));
            int xat18 = gb.GetMatchIndex(strCodeFlag18, getTxt);
            arrcode.Add(new FlagItem(xat18, strCodeFlag18));
            int xat19 = gb.GetMatchIndex(strCodeFlag19, getTxt);
            arrcode.Add(new FlagItem(xat19, strCodeFlag19));
            int xat20 = gb.GetMatchIndex(strCodeFlag20, getTxt);
            arrcode.Add(new FlagItem(xat20, strCodeFlag20));
            int xat21 = gb.GetMatchIndex(strCodeFlag21, getTxt);
            arrcode.Add(new FlagItem(xat21, strCodeFlag21));
            int xat22 = gb.GetMatchIndex(strCodeFlag22, getTxt);
            arrcode.Add(new FlagItem(xat22, strCodeFlag22));
            int xat23 = gb.GetMatchIndex(strCodeFlag23, getTxt);
            arrcode.Add(new FlagItem(xat23, strCodeFlag23));
            int xat24 = gb.GetMatchIndex(strCodeFlag24, getTxt);
            arrcode.Add(new FlagItem(xat24, strCodeFlag24));
            int xat25 = gb.GetMatchIndex(strCodeFlag25, getTxt);
            arrcode.Add(new FlagItem(xat25, strCodeFlag25));
            int xat26 = gb.GetMatchIndex(strCodeFlag26, getTxt);
            arrcode.Add(new FlagItem(xat26, strCodeFlag26));
            int xat27 = gb.GetMatchIndex(strCodeFlag27, getTxt);
            arrcode.Add(new FlagItem(xat27, strCodeFlag27));
            int xat28 = gb.GetMatchIndex(strCodeFlag28, getTxt);
            arrcode.Add(new FlagItem(xat28, strCodeFlag28));
            int xat29 = gb.GetMatchIndex(strCodeFlag29, getTxt);
            arrcode.Add(new FlagItem(xat29, strCodeFlag29));
            int xat30 = gb.GetMatchIndex(strCodeFlag30, getTxt);
            arrcode.Add(new FlagItem(xat30, strCodeFlag30));
            int xat31 = gb.GetMatchIndex(strCodeFlag31, getTxt);
            arrcode.Add(new FlagItem(xat31, strCodeFlag31));
            int xat32 = gb.GetMatchIndex(strCodeFlag32, getTxt);
            arrcode.Add(new FlagItem(xat32, strCodeFlag32));
            int xat33 = gb.GetMatchIndex(strCodeFlag33, getTxt);
            arrcode.Add(new FlagItem(xat33, strCodeFlag33));
            int xat34 = gb.GetMatchIndex(strCodeFlag34, getTxt);
            arrcode.Add(new FlagItem(xat34, strCodeFlag34));
            int xat36 = gb.GetMatchIndex(strCodeFlag36, getTxt);
            arrcode.Add(new FlagItem(xat36, strCodeFlag36));
            int xat37 = gb.GetMatchIndex(strCodeFlag37, getTxt);
            arrcode.Add(new FlagItem(xat37, strCodeFlag37));
            int xat38 = gb.GetMatchIndex(strCodeFlag38, getTxt);
            arrcode.Add(new FlagItem(xat38, strCodeFlag38));
            int xat39 = gb.GetMatchIndex(strCodeFlag39, getTxt);
            arrcode.Add(new FlagItem(xat39, strCodeFlag39));
            int xat40 = gb.GetMatchIndex(strCodeFlag40, getTxt);
            arrcode.Add(new FlagItem(xat40, strCodeFlag40));
            int xat41 = gb.GetMatchIndex(strCodeFlag41, getTxt);
            arrcode.Add(new FlagItem(xat41, strCodeFlag41));

            int xat42 = gb.GetMatchIndex(strCodeFlag42, getTxt);
            arrcode.Add(new FlagItem(xat42, strCodeFlag42));

            int xat43 = gb.GetMatchIndex(strCodeFlag43, getTxt);
            arrcode.Add(new FlagItem(xat43, strCodeFlag43));

            int xat44 = gb.GetMatchIndex(strCodeFlag44, getTxt);
            arrcode.Add(new FlagItem(xat44, strCodeFlag44));
            int xat45 = gb.GetMatchIndex(strCodeFlag45, getTxt);
            arrcode.Add(new FlagItem(xat45, strCodeFlag45));
            int xat46 = gb.GetMatchIndex(strCodeFlag46, getTxt);
            arrcode.Add(new FlagItem(xat46, strCodeFlag46));
            int xat47 = gb.GetMatchIndex(strCodeFlag47, getTxt);
            arrcode.Add(new FlagItem(xat47, strCodeFlag47));
            int xat48 = gb.GetMatchIndex(strCodeFlag48, getTxt);
            arrcode.Add(new FlagItem(xat48, strCodeFlag48));
            // Searched on a lower-cased copy so that Email, EMAIL and email all match, and IT技能
            // matches in any letter case. The lower-cased text keeps the same positions as getTxt
            // for ASCII and Chinese characters.
            int xat49 = getTxt.ToLower().IndexOf("email");
            arrcode.Add(new FlagItem(xat49, strCodeFlag49));
            int xat50 = getTxt.ToLower().IndexOf("it技能");
            arrcode.Add(new FlagItem(xat50, strCodeFlag50));
            int xat51 = gb.GetMatchIndex(strCodeFlag51, getTxt);
            arrcode.Add(new FlagItem(xat51, strCodeFlag51));
            int xat52 = gb.GetMatchIndex(strCodeFlag52, getTxt);
            arrcode.Add(new FlagItem(xat52, strCodeFlag52));
            int xat53 = gb.GetMatchIndex(strCodeFlag53, getTxt);
            arrcode.Add(new FlagItem(xat53, strCodeFlag53));
            int xat54 = gb.GetMatchIndex(strCodeFlag54, getTxt);
            arrcode.Add(new FlagItem(xat54, strCodeFlag54));
            int xat55 = gb.GetMatchIndex(strCodeFlag55, getTxt);
            arrcode.Add(new FlagItem(xat55, strCodeFlag55));
            int xat56 = gb.GetMatchIndex(strCodeFlag56, getTxt);
            arrcode.Add(new FlagItem(xat56, strCodeFlag56));
            int xat57 = gb.GetMatchIndex(strCodeFlag57, getTxt);
            arrcode.Add(new FlagItem(xat57, strCodeFlag57));
            int xat58 = gb.GetMatchIndex(strCodeFlag58, getTxt);
            arrcode.Add(new FlagItem(xat58, strCodeFlag58));
            int xat59 = gb.GetMatchIndex(strCodeFlag59, getTxt);
            arrcode.Add(new FlagItem(xat59, strCodeFlag59));
            int xat60 = gb.GetMatchIndex(strCodeFlag60, getTxt);
            arrcode.Add(new FlagItem(xat60, strCodeFlag60));

            // xat61 is the start of the 工作经历 work section. xat61kong is the alternative start used
            // when 工作经验 or another work heading is chosen instead. Both stay -1 until a heading is
            // found.
            int xat61 = -1;
            int xat61kong = -1;
            if (jiantou1 > 0)
            {
                // Only the text before the first date range is searched, and the last heading in
                // it wins. With headings at 40 and 300 and the first range at 320, the heading at
                // 300 is used. If 工作经历 is absent, 工作经验 is tried the same way, and xat61kong
                // mirrors whichever was found.
                xat61 = getTxt.Substring(0, jiantou1).LastIndexOf(strCodeFlag61);
                if (xat61 == -1)
                {
                    xat61 = getTxt.Substring(0, jiantou1).LastIndexOf(strCodeFlag35);
                }
                xat61kong = xat61;
            }
            // With no date range, or no heading before it, the last 工作经历 anywhere in the text is
            // used.
            if (xat61 == -1)
            {
                xat61 = getTxt.LastIndexOf(strCodeFlag61);
            }
            arrcode.Add(new FlagItem(xat61, strCodeFlag61));
            // When no alternative start is set yet, 工作经验 is looked up. If 求职意向 exists, the first
            // occurrence after it is taken, so earlier mentions are ignored; otherwise the last
            // occurrence is taken. The result is also recorded as an end marker.
            if(xat61kong==-1)
            {
                if (xat27 > 0)
                {
                    xat61kong = getTxt.IndexOf(strCodeFlag35, xat27);
                    arrcode.Add(new FlagItem(xat61kong, strCodeFlag35));
                }
                else
                {
                    xat61kong = getTxt.LastIndexOf(strCodeFlag35);
                    arrcode.Add(new FlagItem(xat61kong, strCodeFlag35));
                }
            }

            int xat62 = gb.GetMatchIndex(strCodeFlag62, getTxt);
            arrcode.Add(new FlagItem(xat62, strCodeFlag62));
            int xat63 = gb.GetMatchIndex(strCodeFlag63, getTxt);
            arrcode.Add(new FlagItem(xat63, strCodeFlag63));
            int xat64 = gb.GetMatchIndex(strCodeFlag64, getTxt);
            arrcode.Add(new FlagItem(xat64, strCodeFlag64));
            int xat65 = gb.GetMatchIndex(strCodeFlag65, getTxt);
            arrcode.Add(new FlagItem(xat65, strCodeFlag65));
            int xat66 = gb.GetMatchIndex(strCodeFlag66, getTxt);
            arrcode.Add(new FlagItem(xat66, strCodeFlag66));
            int xat67 = gb.GetMatchIndex(strCodeFlag67, getTxt);
            arrcode.Add(new FlagItem(xat67, strCodeFlag67));
            int xat68 = gb.GetMatchIndex(strCodeFlag68, getTxt);
            arrcode.Add(new FlagItem(xat68, strCodeFlag68));
            int xat69 = gb.GetMatchIndex(strCodeFlag69, getTxt);
            arrcode.Add(new FlagItem(xat69, strCodeFlag69));
            int xat70 = gb.GetMatchIndex(strCodeFlag70, getTxt);
            arrcode.Add(new FlagItem(xat70, strCodeFlag70));
            int xat71 = gb.GetMatchIndex(strCodeFlag71, getTxt);
            arrcode.Add(new FlagItem(xat71, strCodeFlag71));
            int xat72 = gb.GetMatchIndex(strCodeFlag72, getTxt);
            arrcode.Add(new FlagItem(xat72, strCodeFlag72));





            string SqlStr2 = "";
            string SqlStr = "";
            string GrName = "";

            // Gender rules. If only 男 or only 女 appears (at a position above 0), that character is
            // used. If both appear, the earlier one wins: "性别：女 … 男" gives 女. If neither appears,
            // the honorifics 先生 and then 小姐 decide. Otherwise A0102 stays empty.
            string strMan = "男";
            string strWan = "女";
            int nman = gb.GetMatchIndex(strMan, getTxt);
            int nwan = gb.GetMatchIndex(strWan, getTxt);
            string A0102 = "";
            if (nman > 0 && nwan == -1)
            {
                A0102 = strMan;
                xss2 = nman - strCodeFlag2.Length;
            }
            else if (nwan > 0 && nman == -1)
            {
                A0102 = strWan;
                xss2 = nwan - strCodeFlag2.Length;
            }
            else if (nman != -1 && nwan != -1 && nman < nwan)
            {
                A0102 = strMan;
            }
            else if (nman != -1 && nwan != -1 && nwan < nman)
            {
                A0102 = strWan;
            }
            else if (gb.GetMatchIndex("先生", getTxt) > 0)
            {
                A0102 = strMan;
            }
            else if (gb.GetMatchIndex("小姐", getTxt) > 0)
            {
                A0102 = strWan;
            }

            #region 开始取值
            //取人名

            if (xss1 >= 0)
            {
                // 1000000 is the "no later label" sentinel. The loop keeps the smallest recorded
                // position after the name label, and ss keeps that label.
                int xend = 1000000;
                string ss = "";
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xss1 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        ss = oitem.Value;
                    }
                }
                // The cut happens only when a later label exists; with the sentinel, the computed
                // length exceeds the text length. Tracing "姓名：张三性别：男": xss1=0 and 性别 is at 5, so
                // the length is 5-0-2=3. Substring(2,3) gives "：张三", and colon removal leaves
                // "张三".
                if (getTxt.Length > xend - xss1 - strCodeFlag1.Length)
                {
                    GrName = getTxt.Substring(xss1 + strCodeFlag1.Length, xend - xss1 - strCodeFlag1.Length).Replace("：", "").Replace(":", "");
                }

                // Names longer than three characters are cut to their first three, whichever label
                // ended them.
                if (GrName.Length > 3 && ss != strCodeFlag2)
                {
                    GrName = GrName.Substring(0, 3);
                }
                else if (GrName.Length > 3)
                {
                    GrName = GrName.Substring(0, 3);
                }
            }
            // Fallback pattern: two or three Chinese characters directly followed by 简历编号： and two
            // digits. Everything before 简历编号： is kept as the name.
            if (GrName.Trim() == "")
            {
                System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：[0-9]{2}");
                System.Text.RegularExpressions.Match mat = rg.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection gc = mat.Groups;
                GrName = gc[0].Value;
                if (GrName.Trim() != "")
                {
                    int endindex = GrName.IndexOf("简历编号：");
                    GrName = GrName.Substring(0, endindex);
                }
            }


            #endregion
            //取住址
            string A0112 = "";

            // A0112 is always empty at this point, so this pattern always runs. It takes exactly
            // two Chinese characters after 现居住地：, so "现居住地：上海市" gives "上海".
            if (A0112.Trim() == "")
            {
                System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("现居住地：[\\u4e00-\\u9fa5]{2}");
                System.Text.RegularExpressions.Match mat = rg.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection gc = mat.Groups;
                A0112 = gc[0].Value;
                if (A0112.Trim() != "")
                {
                    A0112 = A0112.Replace("现居住地：", "");
                }
            }
            if (A0112.Trim() == "")
            {
                if (xat31 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xat31 && oitem.Index < xend && oitem.Value == "所在地")
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }

                    }
                    if (xend != 1000000 && xend - xat31 - strCodeFlag31.Length > 0)
                    {
                        A0112 = getTxt.Substring(xat31 + strCodeFlag31.Length, xend - xat31 - strCodeFlag31.Length).Replace("：", "").Replace(":", "");
                    }
                }


                // 居住地 is cut up to the next label other than 地址. A length of zero or less leaves
                // the value unchanged.
                if (xss3 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xss3 && oitem.Index < xend && oitem.Value != strCodeFlag7)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }

                    }
                    if (xend != 1000000 && xend - xss3 - strCodeFlag3.Length > 0)
                    {
                        A0112 = getTxt.Substring(xss3 + strCodeFlag3.Length, xend - xss3 - strCodeFlag3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (xat30 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xat30 && oitem.Index < xend)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }

                    }
                    if (xend != 1000000 && xend - xat30 - strCodeFlag30.Length > 0)
                    {
                        A0112 = getTxt.Substring(xat30 + strCodeFlag30.Length, xend - xat30 - strCodeFlag30.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            // Values longer than 50 characters keep only their first two characters.
            if (A0112.Length > 50)
            {
                A0112 = A0112.Substring(0, 2);
            }

            //年龄
            string birthday = "";
            // Birth-date sources are tried in order: 出生日期, 出生年月, the 出身年月 variant, a two-digit age
            // after 年龄, and finally getBirthForOther on the whole text. Each label cut requires a
            // later label to exist.
            if (xat29 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat29 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    birthday = getTxt.Substring(xat29 + strCodeFlag29.Length, xend - xat29 - strCodeFlag29.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (xat33 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat33 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    birthday = getTxt.Substring(xat33 + strCodeFlag33.Length, xend - xat33 - strCodeFlag33.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (xat34 > 0)//出身年月
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat34 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    birthday = getTxt.Substring(xat34 + strCodeFlag34.Length, xend - xat34 - strCodeFlag34.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (xat17 > 0)
            {
                // Matches 年龄 with an optional colon and two digits, then keeps the last two
                // characters, so "年龄：28" yields "28".
                System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("年龄[：:]{0,1}[0-9]{2}");
                System.Text.RegularExpressions.Match mat = rg.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection gc = mat.Groups;
                birthday = gc[0].Value;
                if (birthday.Trim() != "")
                {

                    birthday = birthday.Substring(birthday.Length - 2, 2);
                }
            }
            else
            {
                birthday = gb.getBirthForOther(getTxt);
            }

            // Longer values are cut to 12 characters. Otherwise, an age-with-date pattern takes
            // precedence over whatever was found: "28岁（1990年5月3日）|" becomes "1990年5月3日".
            if (birthday.Length > 12)
            {
                birthday = birthday.Substring(0, 12);
            }
            else
            {
                System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("岁\\（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日\\）\\|");
                System.Text.RegularExpressions.Match mat = rg.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection gc = mat.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    birthday = gc[0].Value.Replace("岁（", "").Replace("）|", "");
                }
            }

            // Getphone51job is tried first. Label cuts run only when it returns blank text. A0120
            // is the import time, stored in column A0117.
            string A0118 = "";
            A0118 = Getphone51job(getTxt);
            string A0104 = "";
            string A0120 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The 电话 item is skipped as an end marker because it may be recorded inside 移动电话
            // itself. In that case it would end the value before the label does and give a
            // negative length.
            if (xss9 > 0 && A0118.Trim() == "")
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xss9 && oitem.Index < xend && oitem.Value != strCodeFlag26)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    A0118 = getTxt.Substring(xss9 + strCodeFlag10.Length, xend - xss9 - strCodeFlag10.Length).Replace("：", "").Replace(":", "");
                }
            }
            // Runs only when none of 移动电话, 家庭电话 or 公司电话 was found and no phone is known yet.
            // Labels are tried in order: 联系电话, then 电话, then 手机. When no later label exists, a
            // fixed count of 8 characters (11 after 手机) is taken, clipped to the end of the text.
            if (xss9 == -1 && xss10 == -1 && xat12 == -1 && A0118.Trim() == "")
            {
                if (xat16 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xat16 && oitem.Index < xend && oitem.Value != strCodeFlag26)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }

                    }
                    if (xend == 1000000 || xend - xat16 - strCodeFlag16.Length > getTxt.Length)
                    {
                        A0118 = getTxt.Substring(xat16 + strCodeFlag16.Length, Math.Min(8, getTxt.Length - xat16 - strCodeFlag16.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0118 = getTxt.Substring(xat16 + strCodeFlag16.Length, xend - xat16 - strCodeFlag16.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (xat26 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xat26 && oitem.Index < xend)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }
                    }
                    if (xend == 1000000 || xend - xat26 - strCodeFlag26.Length > getTxt.Length)
                    {
                        A0118 = getTxt.Substring(xat26 + strCodeFlag26.Length, Math.Min(8, getTxt.Length - xat26 - strCodeFlag26.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0118 = getTxt.Substring(xat26 + strCodeFlag26.Length, xend - xat26 - strCodeFlag26.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (xat48 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xat48 && oitem.Index < xend)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }
                    }
                    if (xend == 1000000 || xend - xat48 - strCodeFlag48.Length > getTxt.Length)
                    {
                        A0118 = getTxt.Substring(xat48 + strCodeFlag48.Length, Math.Min(11, getTxt.Length - xat48 - strCodeFlag48.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0118 = getTxt.Substring(xat48 + strCodeFlag48.Length, xend - xat48 - strCodeFlag48.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Over-long cuts are reduced to 30 characters before character filtering.
                if (A0118.Length > 40)
                {
                    A0118 = A0118.Substring(0, 30);
                }
            }

            // Removes every character above U+00FF and every ASCII letter, keeping digits, spaces
            // and ASCII punctuation. Tracing "Tel：138-1234-5678": the full-width colon and "Tel"
            // go, leaving "138-1234-5678" (13 characters).
            A0118 = System.Text.RegularExpressions.Regex.Replace(A0118, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
            // Results longer than 20 characters keep their first 18.
            if (A0118.Length > 20)
            {
                A0118 = A0118.Substring(0, 18);
            }


            //判断重复
            LsDataAccess.TDataAccess td1 = new LsDataAccess.TDataAccess();
            // Duplicate check in three tiers. Only a phone of exactly 11 characters, such as
            // "13812345678", is matched by phone alone. isnull(active,1)=1 counts rows whose
            // active is 1 or NULL. The found ID is parsed with int.Parse. Returning true here
            // skips the insert, so callers must read SameResume to tell a duplicate from a new
            // row.
            if (A0118.Length == 11)
            {
                string hasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + A0118.Replace("'", "''") + "'";
                object obj3 = td1.ExecuteScalar(hasResume);
                if (obj3 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(obj3.ToString());
                    return true;
                }
            }
            else if (GrName.Trim() != "" && A0102.Trim() != "" && birthday.Trim() != "")
            {
                string hasResume = "";
                hasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + EscapeSql(GrName) + "' and A0102='" + A0102 + "' and A0103='" + EscapeSql(birthday) + "'";
                object obj3 = td1.ExecuteScalar(hasResume);
                if (obj3 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(obj3.ToString());
                    return true;
                }
            }
            else
            {
                // Last tier: subject always filters, and name, phone and birth text are added only
                // when known. With all three empty, any active row with the same subject counts as
                // a duplicate.
                string hasResume = "";
                hasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + EscapeSql(subject) + "' ";

                if (GrName != "")
                {
                    hasResume = hasResume + " and A0101='" + EscapeSql(GrName) + "'";
                }
                if (A0118.Trim() != "")
                {
                    hasResume = hasResume + " and A0118='" + EscapeSql(A0118.Trim()) + "'";
                }
                if (birthday != "")
                {
                    hasResume = hasResume + " and A0103='" + EscapeSql(birthday) + "'";
                }
                object obj3 = td1.ExecuteScalar(hasResume);
                if (obj3 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(obj3.ToString());
                    return true;
                }
            }




            //取值
            string isMarried = "";
            // A hit at position 0 is ignored. If both terms appear, 未婚 wins.
            if (getTxt.IndexOf("未婚") > 0)
            {
                isMarried = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                isMarried = "已婚";
            }

            string A0122 = "";
            // When the name label is after the start, the email search begins at it, so text
            // before the name is not searched.
            if (xss1 > 0)
            {
                A0122 = gb.getEmail(getTxt.Substring(xss1, getTxt.Length - xss1));
            }
            else
            {
                A0122 = gb.getEmail(getTxt);
            }
            // The email is lower-cased. If the helper's result still contains a label, everything
            // up to and including the label is dropped: +4 skips 电子邮件, +2 skips 邮箱 and +6 skips
            // e-mail. The result is capped at 100 characters.
            if (A0122 != "")
            {
                A0122 = A0122.ToLower();
                if (A0122.IndexOf("电子邮件") >= 0)
                {
                    int index1 = A0122.IndexOf("电子邮件");
                    A0122 = A0122.Substring(index1 + 4, A0122.Length - index1 - 4);
                }
                else if (A0122.IndexOf("邮箱") >= 0)
                {
                    int index1 = A0122.IndexOf("邮箱");
                    A0122 = A0122.Substring(index1 + 2, A0122.Length - index1 - 2);
                }
                else if (A0122.IndexOf("e-mail") >= 0)
                {
                    int index1 = A0122.IndexOf("e-mail");
                    A0122 = A0122.Substring(index1 + 6, A0122.Length - index1 - 6);
                }
                if (A0122.Length > 100)
                {
                    A0122 = A0122.Substring(0, 100);
                }

            }

            string A0123 = "";
            // Years of work come from GetnianxianJob first. The 工作年限 label cut is used only when
            // that is blank, and label values over 50 characters keep 49.
            A0123 = GetnianxianJob(getTxt);
            if (A0123.Trim() == "")
            {

                if (xss4 > 0)
                {

                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xss4 && oitem.Index < xend)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }

                    }
                    if (xend != 1000000)
                    {
                        A0123 = getTxt.Substring(xss4 + strCodeFlag4.Length, xend - xss4 - strCodeFlag4.Length).Replace("：", "").Replace(":", "");
                        if (A0123.Length > 50)
                        {
                            A0123 = A0123.Substring(0, 49);
                        }
                    }
                }
            }



            // Last resort is a fixed phrase list, where the first phrase found (at a position
            // above 0) wins. Longer phrases come before the shorter phrases they contain, so text
            // with "三年半" yields 三年半 rather than 三年, and "一年以上" beats "一年".
            if (A0123.Trim() == "")
            {
                string zhunzhu = "在读学生";
                string yingjiebiyeSheng = "应届毕业生";
                string yongjiu = "一年以上";
                string liangKuai = "二年以上";
                string sanNian = "三年以上";
                string wiNian = "五年以上";
                string baNian = "八年以上";
                string shiNian = "十年以上";
                string yiYao = "一年半";
                string yiNian = "一年";
                string erban = "二年半";
                string erNian = "二年";
                string sanban = "三年半";
                string sanNian1 = "三年";
                string sibnan = "四年半";
                string siNain = "四年";
                string wuban = "五年半";
                string wunian = "五年";
                string banNina = "半年";

                string j1 = "1年以上";
                string j2 = "2年以上";
                string j3 = "3年以上";
                string[] kong = new string[] {
												zhunzhu,
												yingjiebiyeSheng,
												yongjiu,liangKuai,sanNian,wiNian,baNian,shiNian,
												yiYao,yiNian,erban,erNian,sanban,sanNian1,
												sibnan,siNain,wuban,wunian,banNina,
												j1,j2,j3
												};
                for (int mm = 0; mm < kong.Length; mm++)
                {
                    if (gb.GetMatchIndex(kong[mm].ToString(), getTxt) > 0)
                    {
                        A0123 = kong[mm].Trim().ToString();
                        break;
                    }
                }
            }

            string A0117 = "";

            //取薪资
            string strSalary = "";
            // Current salary is the text after 目前年薪 up to the next label, taken only when a later
            // label exists and capped at 50 characters.
            if (xss6 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xss6 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend - xss6 - strCodeFlag6.Length < getTxt.Length)
                {
                    strSalary = getTxt.Substring(xss6 + strCodeFlag6.Length, xend - xss6 - strCodeFlag6.Length).Replace("：", "").Replace(":", "");
                    if (strSalary.Length > 50)
                    {
                        strSalary = strSalary.Substring(0, 50);
                    }
                }
            }
            // The education block comes from the first heading found among 教育背景, 教育经历 and 教育培训. 专业
            // lines (and, under 教育背景, 毕业院校 lines) are not treated as an end, so they stay inside
            // the block.
            string str2 = "";
            if (xat43 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {

                    if (oitem.Index > xat43 && oitem.Index < xend && oitem.Value != strCodeFlag32 && oitem.Value != strCodeFlag41)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }


                if (xend - xat43 - strCodeFlag43.Length < getTxt.Length)
                {
                    str2 = getTxt.Substring(xat43 + strCodeFlag43.Length, xend - xat43 - strCodeFlag43.Length).Replace("：", "").Replace(":", "");
                }
                else if (xend == 1000000)
                {
                    str2 = getTxt.Substring(xat43 + strCodeFlag43.Length, getTxt.Length - xat43 - strCodeFlag43.Length).Replace("'", "''");
                    if (str2.Length > 400)
                    {
                        str2 = str2.Substring(0, 400);
                    }
                }

            }
            else if (xat44 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat44 && oitem.Index < xend && oitem.Value != strCodeFlag32)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend - xat44 - strCodeFlag44.Length < getTxt.Length)
                {
                    str2 = getTxt.Substring(xat44 + strCodeFlag44.Length, xend - xat44 - strCodeFlag44.Length).Replace("：", "").Replace(":", "");
                }
                else if (xend == 1000000)
                {
                    str2 = getTxt.Substring(xat44 + strCodeFlag44.Length, getTxt.Length - xat44 - strCodeFlag44.Length).Replace("'", "''");
                    if (str2.Length > 400)
                    {
                        str2 = str2.Substring(0, 400);
                    }
                }

            }
            else if (xat65 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat65 && oitem.Index < xend && oitem.Value != strCodeFlag32)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend - xat65 - strCodeFlag65.Length < getTxt.Length)
                {
                    str2 = getTxt.Substring(xat65 + strCodeFlag65.Length, xend - xat65 - strCodeFlag65.Length).Replace("：", "").Replace(":", "");
                }
                else if (xend == 1000000)
                {
                    str2 = getTxt.Substring(xat65 + strCodeFlag65.Length, getTxt.Length - xat65 - strCodeFlag65.Length).Replace("'", "''");
                    if (str2.Length > 400)
                    {
                        str2 = str2.Substring(0, 400);
                    }
                }

            }

            // str2 later goes into the A0110 update without EscapeSql, so its quotes are doubled
            // here.
            str2 = str2.Replace("'", "''");
            #region 取学历
            // Degree is read from the education block, then from the whole text, treating 未填写 the
            // same as empty. The label cuts run only after both attempts fail.
            string A0121 = "";
            if (str2 != "")
            {
                A0121 = gb.getXueLiWgx2(str2);
            }
            if (A0121 == "" || A0121 == "未填写")
            {

                A0121 = gb.getXueLiWgx2(getTxt);
            }
            if (A0121 == "" || A0121 == "未填写")
            {
                // 学历以及专业 is tried before 学历, with 专业 skipped as an end because it sits inside the
                // first label. Label results over 20 characters are discarded.
                if (xat36 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xat36 && oitem.Index < xend && oitem.Value != strCodeFlag32)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }

                    }
                    if (xend - xat36 - strCodeFlag36.Length < getTxt.Length)
                    {
                        A0121 = getTxt.Substring(xat36 + strCodeFlag36.Length, xend - xat36 - strCodeFlag36.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (xat15 > 0)
                {
                    int xend = 1000000;
                    foreach (FlagItem oitem in arrcode)
                    {
                        if (oitem.Index > xat15 && oitem.Index < xend)
                        {
                            xend = oitem.Index;
                            string ss = oitem.Value;
                        }
                    }
                    if (xend - xat15 - strCodeFlag15.Length < getTxt.Length)
                    {
                        A0121 = getTxt.Substring(xat15 + strCodeFlag15.Length, xend - xat15 - strCodeFlag15.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0121.Length > 20)
                {
                    A0121 = "";
                }
            }
            #endregion

            // Household registration. 户口所在地 is tested before 户口, which it contains. With no usable
            // end, up to 4 characters after the label are taken. 户口 is used only when it appears
            // after the name label, then 原籍, 籍贯 and 户籍 follow in order.
            string A0125 = "";
            if (xat63 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat63 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend == 1000000 || xend - xat63 - strCodeFlag63.Length > getTxt.Length || xend - xat63 - strCodeFlag63.Length < 0)
                {
                    A0125 = getTxt.Substring(xat63 + strCodeFlag63.Length, Math.Min(4, getTxt.Length - xat63 - strCodeFlag63.Length)).Replace("：", "").Replace(":", "");
                }
                else
                {
                    A0125 = getTxt.Substring(xat63 + strCodeFlag63.Length, xend - xat63 - strCodeFlag63.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (xss5 > 0 && xss5 > xss1)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xss5 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    A0125 = getTxt.Substring(xss5 + strCodeFlag5.Length, xend - xss5 - strCodeFlag5.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (xat38 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat38 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    A0125 = getTxt.Substring(xat38 + strCodeFlag38.Length, xend - xat38 - strCodeFlag38.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (xat53 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat53 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    A0125 = getTxt.Substring(xat53 + strCodeFlag53.Length, xend - xat53 - strCodeFlag53.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (xat71 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat71 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    A0125 = getTxt.Substring(xat71 + strCodeFlag71.Length, xend - xat71 - strCodeFlag71.Length).Replace("：", "").Replace(":", "");
                }
            }
            // Values over 100 characters keep only their first two characters.
            if (A0125.Length > 100)
            {
                A0125 = A0125.Substring(0, 2);
            }

            if (A0122.Trim() != "" && A0118.Trim() != "" && A0122.IndexOf(A0118) == 0)
            {
                int fgg = A0122.IndexOf("@");
                if (fgg > 0 && A0122.Substring(0, fgg).Length > 15)
                {
                    A0122 = A0122.Replace(A0118, "");
                }
            }
            else if (A0122.Trim() != "" && A0118.Trim() != "" && A0122.IndexOf(A0118) > 0)
            {
                int gg = A0122.IndexOf(A0118);
                if (gg > 0 && A0122.Length > gg && A0122.IndexOf("@") > gg + A0118.Length)
                {
                    A0122 = A0122.Substring(gg, A0122.Length - gg).Replace(A0118.Trim(), "");
                }
            }

            // Fourteen quoted values in a fixed order: name, gender, birth, address, salary, an
            // empty string, email, A0104, import time, phone, work years, household registration,
            // A0117 and degree. They are matched to columns only by position in the insert below.
            string[] arrval = new string[]{
                           
												"'" +GrName.Replace("'", "''")+"','"
												+ A0102 + "','" + EscapeSql(birthday) + "','"
												+ EscapeSql(A0112) + "','" + EscapeSql(strSalary) + "'"
												, ",'','" + EscapeSql(A0122) + "','" + A0104 + "','"
												+ A0120 + "','" + EscapeSql(A0118) + "'"
                                                , ",'" + EscapeSql(A0123) + "','" + EscapeSql(A0125) + "','" + A0117 + "','"
                                                + EscapeSql(A0121) + "'"	
										};

            SqlStr = arrval[0] + arrval[1] + arrval[2];

            #endregion

            #region 求职者信息
            // Exp70 and F14 to F17 are the first five values of the insert. Exp70 is still empty
            // at insert time and is filled by the later update.
            string Exp70 = "";

            string F14 = "";
            string F15 = "";
            string F16 = "";
            string F17 = "";

            #region 取值
            // When 目标职能 is missing, 寻求职位 is used in its place. Both are four characters, so
            // skipping strCodeFlag57.Length still lands after the label.
            if (xat57 < 0)
            {
                xat57 = gb.GetMatchIndex("寻求职位", getTxt);
            }
            // F15 comes from 希望行业, F14 from 目标地点, F17 from 期望工资 (capped at 20) and F16 from 目标职能.
            // Each is cut to the next label and only when one exists.
            if (xat54 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat54 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    F15 = getTxt.Substring(xat54 + strCodeFlag54.Length, xend - xat54 - strCodeFlag54.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (xat55 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat55 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    F14 = getTxt.Substring(xat55 + strCodeFlag55.Length, xend - xat55 - strCodeFlag55.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (xat56 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat56 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000)
                {
                    F17 = getTxt.Substring(xat56 + strCodeFlag56.Length, xend - xat56 - strCodeFlag56.Length).Replace("：", "").Replace(":", "");
                }
                if (F17.Length > 20)
                {
                    F17 = F17.Substring(0, 20);
                }
            }
            if (xat57 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {

                    if (oitem.Index > xat57 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                // The cut requires a positive length so that a marker recorded inside the label
                // does not produce a negative length.
                if (xend - xat57 - strCodeFlag57.Length > 0 && xend - xat57 - strCodeFlag57.Length < getTxt.Length)
                {
                    F16 = getTxt.Substring(xat57 + strCodeFlag57.Length, xend - xat57 - strCodeFlag57.Length).Replace("：", "").Replace(":", "");
                }

            }
            // 期望行业 is used only when 希望行业 is absent, capped at 500 characters.
            if (xat54 < 0 && xat23 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat23 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000 && xend - xat23 - strCodeFlag23.Length > 0)
                {
                    F15 = getTxt.Substring(xat23 + strCodeFlag23.Length, xend - xat23 - strCodeFlag23.Length).Replace("：", "").Replace(":", "");
                    if (F15.Length > 500)
                    {
                        F15 = F15.Substring(0, 500);
                    }
                }
            }
            // Values over 500 characters are cut to 300.
            if (F15.Length > 500)
            {
                F15 = F15.Substring(0, 300);
            }
            // 期望工作地点 is used only when 目标地点 is absent. Results over 90 characters keep two
            // characters.
            if (xat55 < 0 && xat22 > 0)
            {

                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat22 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000 && xend - xat22 - strCodeFlag22.Length > 0)
                {
                    F14 = getTxt.Substring(xat22 + strCodeFlag22.Length, xend - xat22 - strCodeFlag22.Length).Replace("：", "").Replace(":", "");
                }

            }
            if (F14.Length > 90)
            {
                F14 = F14.Substring(0, 2);
            }
            // 期望职位 is used only when neither 目标职能 nor 寻求职位 was found. The result is capped at 100.
            if (xat57 < 0 && xat20 > 0)
            {
                int xend = 1000000;
                foreach (FlagItem oitem in arrcode)
                {
                    if (oitem.Index > xat20 && oitem.Index < xend)
                    {
                        xend = oitem.Index;
                        string ss = oitem.Value;
                    }

                }
                if (xend != 1000000 && xend - xat20 - strCodeFlag20.Length > 0)
                {
                    F16 = getTxt.Substring(xat20 + strCodeFlag20.Length, xend - xat20 - strCodeFlag20.Length).Replace("：", "").Replace(":", "");
                }

            }
            if (F16.Length > 100)
            {
                F16 = F16.Substring(0, 100);
            }
            // F16 is spliced into SqlStr2 without EscapeSql, so its quotes are doubled here.
            F16 = F16.Replace("'", "''");

            #endregion

            // td runs the insert and the raw-text copy, while td1 runs the duplicate checks and
            // the updates.
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            try
            {

                string checkUserID = "";
                checkUserID = getUser;
                SqlStr2 = "";
                // The first five values (Exp70, F14, F15, F16, F17), then the fourteen from
                // SqlStr, then CreUser, give twenty of the twenty-five values.
                SqlStr2 = SqlStr2 + "'" + Exp70 + "','" + EscapeSql(F14) + "'"
                                      + ",'" + EscapeSql(F15) + "','" + F16 + "','" + EscapeSql(F17) + "'"
                                      + "," + SqlStr + ",'" + EscapeSql(checkUserID) + "'";


                string FieldStr = "";
                // Values map to columns by position only. As a result, the work-years value lands
                // in A0104, household registration in A0111, degree in A0124, the import time in
                // A0117, ResumeName in A0123 and marital status in A0105.
                FieldStr = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                FieldStr += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";
                // Date is parsed and reformatted as yyyy-MM-dd HH:mm:ss. An unparseable Date
                // throws here, and the outer catch returns false.
                string delsql1 = "insert into ZPResumeInfo(" + FieldStr + ")values(" + SqlStr2 + ",'" + EscapeSql(MessageID) + "','" + EscapeSql(ResumeName) + "','" + EscapeSql(subject) + "','"
                    + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + isMarried + "')";

                // @@IDENTITY returns the last identity value generated in the session. The
                // returned ID keys every later update and child insert.
                delsql1 += "; select @@IDentity";
                object obj3 = td.ExecuteScalar(delsql1);
                if (obj3 != null)
                {
                    // From here on, every failure is swallowed by inner catches, so the method
                    // returns true even if later enrichment fails.
                    XS004 = true;
                    try
                    {

                        string InsertSql = "";
                        // Section heading positions are added to arrcode so that the work section
                        // stops at the next section heading as well as at field labels.
                        int a1 = gb.GetMatchIndex(strFlag2, getTxt);
                        arrcode.Add(new FlagItem(a1, strFlag2));
                        int a2 = -1;
                        int a3 = -1;
                        int a4 = -1;
                        int a5 = -1;
                        int a6 = -1;
                        int a7 = -1;
                        int a8 = -1;

                        #region 分段
                        string Txt = "";
                        Txt = getTxt;
                        a2 = gb.GetMatchIndex(strFlag3, Txt);
                        arrcode.Add(new FlagItem(a2, strFlag3));
                        a3 = gb.GetMatchIndex(strFlag4, Txt);
                        arrcode.Add(new FlagItem(a3, strFlag4));

                        // If 教育经历 is missing, strFlag5 switches to 教育背景 before searching, so the
                        // recorded label matches what was found.
                        a4 = gb.GetMatchIndex(strFlag5, Txt);
                        if (a4 < 0)
                        {
                            strFlag5 = "教育背景";
                            a4 = gb.GetMatchIndex(strFlag5, Txt);
                            arrcode.Add(new FlagItem(a4, strFlag5));
                        }
                        else
                        {
                            arrcode.Add(new FlagItem(a4, strFlag5));
                        }
                        a5 = gb.GetMatchIndex(strFlag6, Txt);
                        arrcode.Add(new FlagItem(a5, strFlag6));
                        // 语言能力 is searched only from the education heading onward, so a mention
                        // earlier in the text is not recorded.
                        if (a4 > 0)
                        {
                            a6 = Txt.IndexOf(strFlag7, a4);
                            arrcode.Add(new FlagItem(a6, strFlag7));
                        }
                        else
                        {
                            a6 = gb.GetMatchIndex(strFlag7, Txt);
                            arrcode.Add(new FlagItem(a6, strFlag7));
                        }
                        a7 = gb.GetMatchIndex(strFlag8, Txt);
                        arrcode.Add(new FlagItem(a7, strFlag8));
                        a8 = gb.GetMatchIndex(strFlag9, Txt);
                        arrcode.Add(new FlagItem(a8, strFlag9));
                        string str3 = "";
                        string F1 = "";
                        // The value from GetF2 is stored in column F2. Values over 20 characters
                        // keep only 8.
                        F1 = gb.GetF2(getTxt);
                        if (F1.Length > 20)
                        {
                            F1 = F1.Substring(0, 8);
                        }
                        string F4 = "";
                        // The work text runs from 工作经历 to the next marker other than 居住地 and 专业.
                        // With no later marker, the rest of the text is taken and capped at 800
                        // characters.
                        if (xat61 > 0)
                        {

                            int xend = 1000000;
                            foreach (FlagItem oitem in arrcode)
                            {
                                if (oitem.Index > xat61 && oitem.Index < xend && oitem.Value != strCodeFlag3 && oitem.Value != strCodeFlag32)
                                {
                                    xend = oitem.Index;
                                    string ss = oitem.Value;
                                }

                            }

                            if (xend != 1000000 && xend - xat61 - strCodeFlag61.Length < Txt.Length)
                            {
                                str3 = Txt.Substring(xat61 + strCodeFlag61.Length, xend - xat61 - strCodeFlag61.Length).Replace("'", "''");

                            }
                            else if (xend == 1000000)
                            {
                                str3 = Txt.Substring(xat61 + strCodeFlag61.Length, Txt.Length - xat61 - strCodeFlag61.Length).Replace("'", "''");
                                if (str3.Length > 800)
                                {
                                    str3 = str3.Substring(0, 800);
                                }
                            }


                        }
                        else
                        {
                            // The alternative headings are tried only when the text has a date
                            // range but no 工作经验 position. The last occurrence of the first heading
                            // found is used. All six headings are four characters long, matching
                            // the strCodeFlag35.Length used to skip past the heading.
                            if (jiantou1 > 0 && xat61kong < 0)
                            {
                                string[] arr1 = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int xx = 0; xx < 6; xx++)
                                {
                                    int bb = getTxt.LastIndexOf(arr1[xx]);
                                    if (bb > 0)
                                    {
                                        xat61kong = bb;
                                        break;
                                    }
                                }
                            }

                            if (xat61kong > 0)
                            {

                                int xend = 1000000;
                                foreach (FlagItem oitem in arrcode)
                                {
                                    if (oitem.Index > xat61kong && oitem.Index < xend && oitem.Value != strCodeFlag3 && oitem.Value != strCodeFlag32)
                                    {
                                        xend = oitem.Index;
                                        string ss = oitem.Value;
                                    }

                                }

                                if (xend != 1000000 && xend - xat61kong - strCodeFlag35.Length < Txt.Length)
                                {
                                    str3 = Txt.Substring(xat61kong + strCodeFlag35.Length, xend - xat61kong - strCodeFlag35.Length).Replace("'", "''");

                                }
                                else if (xend == 1000000)
                                {
                                    str3 = Txt.Substring(xat61kong + strCodeFlag35.Length, Txt.Length - xat61kong - strCodeFlag35.Length).Replace("'", "''");
                                    if (str3.Length > 800)
                                    {
                                        str3 = str3.Substring(0, 800);
                                    }
                                }
                            }
                        }

                        // The start-of-work year and F4 come from the work text. F4 falls back to
                        // the whole text, then to a pattern.
                        if (str3.Trim() != "")
                        {
                            Exp70 = gb.GetBeginWorkYear(str3);
                            F4 = gb.GetF4(str3);
                        }

                        if (F4.Trim() == "")
                        {
                            F4 = gb.GetF4(getTxt);
                        }
                        if (F4.Trim() == "")
                        {
                            // Matches "月：", then 2 to 30 Chinese characters ending in two
                            // characters drawn from 公司集团, then "[". Stripping "月：" and "[" leaves
                            // the name between them.
                            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("月：[\\u4e00-\\u9fa5]{2,30}[公司集团]{2}\\[");
                            System.Text.RegularExpressions.Match mat = rg.Match(getTxt);
                            System.Text.RegularExpressions.GroupCollection gc = mat.Groups;
                            F4 = gc[0].Value;
                            if (F4.Trim() != "")
                            {
                                F4 = F4.Replace("月：", "").Replace("[", "");
                            }
                        }
                        // F11 is always empty here, so the pattern always runs. "所任职位：X工作地点："
                        // yields X, where X is 2 to 25 Chinese characters, full-width parentheses
                        // or slashes.
                        string F11 = "";
                        if (F11.Trim() == "")
                        {
                            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("所任职位：[\\u4e00-\\u9fa5\\（\\/\\）]{2,25}工作地点：");
                            System.Text.RegularExpressions.Match mat = rg.Match(getTxt);
                            System.Text.RegularExpressions.GroupCollection gc = mat.Groups;
                            F11 = gc[0].Value;
                            if (F11.Trim() != "")
                            {
                                F11 = F11.Replace("所任职位：", "").Replace("工作地点：", "");
                            }
                        }



                        // Writes F11 to A0206, F4 to F4, the new row ID to A0125, Exp70 to A0201
                        // and the education block to A0110. The work text goes to column F1
                        // through the @strF2 Text parameter, and the GetF2 value goes to column
                        // F2.
                        InsertSql = "update ZPResumeInfo set A0206='" + F11.Replace("'", "''") + "'," +
                                        "F4='" + F4.Replace("'", "''") + "',A0125='" + obj3.ToString() + "',A0201='" + EscapeSql(Exp70) + "',A0110='" + str2 + "',F1=@strF2,F2='" + EscapeSql(F1) + "' where ID=" + obj3.ToString();
                        SqlCommand cmd = new SqlCommand(InsertSql);
                        SqlParameter sqlparam1 = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                        sqlparam1.Value = str3.Replace("'", "’");
                        td1.ExecuteNonQuery(cmd);

                        InsertSql = "insert into ZPResumeInfo_3 (ResumeID,Content) values ("
                                            + obj3.ToString() + ",'"
                                            + getTxt.Replace("'", "''") + "$$$" + GrName.Replace("'", "’") + "$$$"
                                            + A0122.Replace("'", "’") + "$$$" + A0118.Replace("'", "’") + "$$$')";
                        td.ExecuteNonQuery(InsertSql);
                        #endregion

                    }
                    catch (Exception)
                    { }

                    #region 教育经历 + 工作经历
                    try
                    {
                        #region 工作
                        // The source text is analysed again by FlagFoxmailResumeAnanly. Its
                        // returned code is mapped to a source name by GetCVSource, and its lists
                        // fill the work and education tables.
                        FlagFoxmailResumeAnanly f1 = new FlagFoxmailResumeAnanly();

                        int sourcePlace = f1.AnanlyResumeForNewWWW(strSource, getTxt, getUser.ToString(), subject, true, true);
                        string CVSource = GetBaseInfo.GetCVSource(sourcePlace);
                        string company1 = "";
                        string dept1 = "";

                        if (f1.alWork != null && f1.alWork.Count > 0)
                        {
                            string AddWorkSql = "";
                            foreach (TWork twork in f1.alWork)
                            {

                                try
                                {
                                    #region  提取信息
                                    int ISCUR = 0;
                                    // Dates are normalised to dashes: "2015.03" becomes "2015-03",
                                    // and "2015年3月" becomes "2015-3-"; 至 is removed.
                                    string str11 = twork.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                    string str12 = twork.strEnd;
                                    // A leading dash is dropped when the end text is longer than
                                    // 3, so "-2018.07" becomes "2018-07".
                                    if (str12.IndexOf("-") == 0 && str12.Length > 3)
                                    {
                                        str12 = str12.Substring(1, str12.Length - 1);
                                    }
                                    str12 = str12.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                    // An end containing 至 or 今 marks a current job, with an empty
                                    // end date and IsCur 1.
                                    if (twork.strEnd.IndexOf("至") >= 0 || twork.strEnd.IndexOf("今") >= 0)
                                    {
                                        str12 = "";
                                        ISCUR = 1;
                                    }
                                    // Removes &#160; entities, turns &#x20; into a space, and
                                    // drops any leftover "&#".
                                    string str13 = twork.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                    string str14 = twork.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                    string str15 = twork.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                    // The first non-blank company and title are kept for the
                                    // summary update of F4 and A0206.
                                    if (company1.Trim() == "")
                                    {
                                        company1 = str15;
                                    }
                                    if (dept1.Trim() == "")
                                    {
                                        dept1 = str13;
                                    }
                                    #endregion
                                    // All inserts are concatenated and run in one ExecuteNonQuery.
                                    // An error while building one entry skips only that entry. An
                                    // error in the batch itself jumps to the outer catch, which
                                    // skips the education rows and the summary update.
                                    AddWorkSql = AddWorkSql + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values ("
                                                + obj3.ToString()
                                                + ",'" + EscapeSql(str11) + "','" + EscapeSql(str12) + "','" + str15.Replace("'", "''") + "','" + str13.Replace("'", "''") + "','" + str14.Replace("'", "''") + "'," + ISCUR + ") ";

                                }
                                catch (Exception)
                                {
                                }
                            }
                            if (AddWorkSql.Trim() != "")
                            {
                                td1.ExecuteNonQuery(AddWorkSql);
                            }
                        }
                        # endregion
                        #region 教育经历
                        // School and major come from the first entry. A later entry whose title is
                        // 大专 or 本科 replaces them, so with entries 硕士 then 本科, 本科's school is kept.
                        string School = "";
                        string Major = "";
                        // This block has its own catch, so an education failure does not stop the
                        // summary update below.
                        try
                        {
                            string AddEduSql = "";
                            if (f1.alEducation != null && f1.alEducation.Count > 0)
                            {
                                foreach (TWork twork in f1.alEducation)
                                {
                                    if (School == "")
                                    {
                                        School = twork.strCompany;
                                        Major = twork.strDept;//是专业
                                    }
                                    else if (twork.strTitle == "大专" || twork.strTitle == "本科")
                                    {
                                        School = twork.strCompany;
                                        Major = twork.strDept;//是专业
                                    }


                                    AddEduSql = AddEduSql + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values ("
                                            + obj3.ToString()
                                            + ",'" + EscapeSql(twork.strBegin) + "','" + EscapeSql(twork.strEnd) + "'"
                                            + ",'" + twork.strCompany.Replace("'", "''") + "','" + twork.strDept.Replace("'", "''")
                                            + "','" + twork.strTitle.Replace("'", "''") + "'"
                                            + ",'" + twork.strDetail.Replace("'", "''") + "')";
                                }
                                if (AddEduSql != "")
                                {
                                    td1.ExecuteNonQuery(AddEduSql);

                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        #endregion

                        // A0110 and PX1 are always overwritten from the analyser. The other
                        // columns are set only when non-blank and replace the values written
                        // earlier. "?" is stripped from company and title.
                        string AddInfo = "";//更新基本信息
                        string fddf = f1.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                        string fddf2 = f1.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                        AddInfo = "update zpresumeinfo set A0110='"
                            + fddf.Replace("'", "''") + "',PX1='" + fddf2.Replace("'", "''") + "'";
                        if (company1.Trim() != "")
                        {
                            AddInfo = AddInfo + ",F4='" + company1.Replace("'", "''").Replace("?", "") + "'";
                        }
                        if (dept1.Trim() != "")
                        {
                            AddInfo = AddInfo + ",A0206='" + dept1.Replace("'", "''").Replace("?", "") + "'";
                        }
                        if (f1.Pusernamejob.Trim() != "")
                        {
                            AddInfo = AddInfo + ",A0101='" + f1.Pusernamejob.Replace("'", "''") + "'";
                        }

                        if (CVSource.Trim() != "")
                        {
                            AddInfo = AddInfo + ",CVSource='" + CVSource + "'";
                        }
                        if (f1.PjuzhuAdd.Trim() != "")
                        {
                            AddInfo = AddInfo + ",A0112='" + gb.FormatCity(f1.PjuzhuAdd).Replace("'", "''") + "'";
                        }
                        if (f1.Pemail.Trim() != "")
                        {
                            AddInfo = AddInfo + ",A0122='" + f1.Pemail.Replace("'", "''") + "'";
                        }
                        AddInfo = AddInfo + " where id=" + obj3.ToString();
                        td1.ExecuteNonQuery(AddInfo);
                        // School and major are written only when both are non-blank.
                        if (School.Trim() != "" && Major.Trim() != "")
                        {
                            AddInfo = "update zpresumeinfo set School='" + School.Replace("'", "''") + "',"
                                + "Major='" + Major.Replace("'", "''") + "' where ID="
                                + obj3.ToString();
                            td1.ExecuteNonQuery(AddInfo);
                        }
                    }
                    catch (Exception)
                    {

                    }

                    #endregion
                }
                else
                {
                    // An empty ID result counts as a failed insert.
                    XS004 = false;
                }
            }
            catch
            {
                // Any exception from building the insert through reading its ID returns false. The
                // duplicate queries run before this try and are not covered by it.
                XS004 = false;
            }

            #endregion
            return XS004;
        }

        /// <summary>
        /// Null becomes an empty string, and each single quote is doubled so the value fits inside
        /// a single-quoted SQL literal: O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }


    }
}
