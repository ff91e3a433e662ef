/*
 * Parses one plain-text resume (getTxt) by finding Chinese field captions and cutting the text
 * between each caption and the nearest caption after it, with regex patterns, keyword lists and
 * helper parsers as fallbacks. Every caption position goes into the list al, which each later cut
 * scans, so all positions are gathered before any cutting starts. If an active ZPResumeInfo row
 * already matches, it sets SameResume and SameResumeID and returns true without inserting.
 * Otherwise it inserts one row, reads back its identity, then adds work, education and full-text
 * rows and updates the row from a second parse of sourceHtml.
 */
using System;
using System.Collections;
using System.Data;
using LsDataAccess;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace PribeTor
{
    public partial class www51jobcom
    {

        /// <summary>
        /// 网站简历（51job）解析并保存
        /// </summary>
        /// <param name="getTxt">简历正文</param>
        /// <returns>保存成功或已有相同简历时为 true</returns>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date, string sourceHtml)
        {
            // Flag becomes true only when the main insert returns an ID. The duplicate path
            // returns true directly, and any exception thrown before the enrichment stage lands in
            // the outer catch and yields false.
            bool Flag = false;
            try
            {
                // GetBaseInfoClass supplies GetMatchIndex, which is used for nearly every caption
                // lookup. The code treats a negative result as "caption not present". Most checks
                // below test for a position greater than zero, so a caption at the very start of
                // the text counts as absent there.
                GetBaseInfo GetBaseInfoClass = new GetBaseInfo();

                ClearHtml ClearHtmlClass = new ClearHtml();
                // vsql first collects the quoted values of the basic fields and is later reused
                // for each SQL statement in turn; vsql2 holds the complete value list of the
                // insert.
                string vsql = "";
                string vsql2 = "";
                // al holds one FlagItem per caption lookup, pairing the position found with the
                // caption text. It is the boundary table for every field cut: to read a value, the
                // code scans al for the smallest Index greater than the field's own caption
                // position and takes the text in between. Entries with a negative index never
                // qualify, and duplicate captions with equal positions do not change the minimum.
                ArrayList al = new ArrayList();
                // Section captions: each marks the start of a resume block, and through al its
                // position ends any field value read from the basic-information area in front of
                // it.
                string A014 = "求职意向";
                string A055 = "自我评价";
                string A041 = "工作经验";
                string A043 = "项目经验";
                string A052 = "教育经历";
                string A058 = "证书";

                string A056 = "语言能力";
                string A059 = "IT技能";

                string A050 = "培训经历";




                // All section positions start at -1, the not-found value, so a section that a
                // branch below never searches still compares as absent.
                int A014No = -1;
                int A055No = -1;
                int A041No = -1;
                int A043No = -1;
                int A052No = -1;
                int A058No = -1;
                int A056No = -1;
                int A059No = -1;

                int A050No = -1;

                // Each lookup is added to al whether or not it succeeded. An unfound caption
                // becomes an entry with a negative index that no later boundary scan will pick.
                A014No = GetBaseInfoClass.GetMatchIndex(A014, getTxt);
                al.Add(new FlagItem(A014No, A014));

                A055No = GetBaseInfoClass.GetMatchIndex(A055, getTxt);
                al.Add(new FlagItem(A055No, A055));

                A043No = GetBaseInfoClass.GetMatchIndex(A043, getTxt);
                al.Add(new FlagItem(A043No, A043));

                // When 教育经历 is not found, the alternative caption 教育背景 is tried, and A052 itself
                // is reassigned, so the FlagItem records whichever wording the resume actually
                // uses.
                A052No = GetBaseInfoClass.GetMatchIndex(A052, getTxt);
                if (A052No < 0)
                {
                    A052 = "教育背景";
                    A052No = GetBaseInfoClass.GetMatchIndex(A052, getTxt);
                    al.Add(new FlagItem(A052No, A052));
                }
                else
                {
                    al.Add(new FlagItem(A052No, A052));
                }
                A058No = GetBaseInfoClass.GetMatchIndex(A058, getTxt);
                al.Add(new FlagItem(A058No, A058));

                // When the education caption was found, 语言能力 is searched with string.IndexOf
                // starting at that position, so any occurrence before the education block is
                // ignored. Otherwise the whole text is searched through GetMatchIndex.
                if (A052No > 0)
                {
                    A056No = getTxt.IndexOf(A056, A052No);
                    al.Add(new FlagItem(A056No, A056));
                }
                else if (A041No > 0)
                {
                    A056No = getTxt.IndexOf(A056, A041No);
                    al.Add(new FlagItem(A056No, A056));
                }
                else
                {
                    A056No = GetBaseInfoClass.GetMatchIndex(A056, getTxt);
                    al.Add(new FlagItem(A056No, A056));
                }


                // IT技能 uses LastIndexOf, so only its final occurrence acts as a boundary, and an
                // earlier mention of the phrase is not recorded.
                A059No = getTxt.LastIndexOf(A059);
                al.Add(new FlagItem(A059No, A059));


                A050No = GetBaseInfoClass.GetMatchIndex(A050, getTxt);
                al.Add(new FlagItem(A050No, A050));

                // When 求职意向 was found, 工作经验 is searched from that caption onward, so occurrences
                // before it are skipped. Without it, GetMatchIndex searches the whole text.
                if (A014No > 0)
                {
                    A041No = getTxt.IndexOf(A041, A014No);

                    al.Add(new FlagItem(A041No, A041));
                }
                else
                {
                    A041No = GetBaseInfoClass.GetMatchIndex(A041, getTxt);
                    al.Add(new FlagItem(A041No, A041));
                }
                //基本信息

                string A005 = "姓名";
                // Captions of the basic-information area. Several are alternative wordings of one
                // field (for example 期望工资, 期望薪金, 期望月薪： and 期望薪水), and the code tries them one
                // after another. The captions ending in a full-width colon match only their
                // labelled form.
                string A004 = "性别";
                string A008 = "居住地";
                string A035 = "工作年限";
                string A007 = "户口";
                string A061 = "目前年薪";
                string A011 = "地址";
                string A010 = "邮编";
                string A021 = "家庭电话";
                string A027 = "移动电话";
                string A026 = "个人主页";
                string A031 = "公司电话";
                string A049 = "证件类型";
                string A048 = "证件号";
                string A051 = "毕业学校";
                string A057 = "学历";
                string A020 = "联系电话";
                string A047 = "工作类型";
                string A053 = "教育程度";
                string A062 = "期望职位";
                string A063 = "期望薪资";
                string A065 = "期望工作地点";
                string A068 = "期望行业";
                string A070 = "职业专长";
                string A025 = "电子邮箱";
                string A015 = "求职意向";
                string A066 = "到岗所需时间";
                string A034 = "出生日期";
                string A042 = "工作经验";
                string A030 = "政治面貌";
                string A006 = "民族";
                string A013 = "教育背景";
                string A053_1 = "教育经历";
                string A074 = "电子邮件";
                string A071 = "特长技能";
                string A069 = "希望行业";
                string A064 = "目标地点";
                string A062_1 = "期望工资";
                string A062_2 = "目标职能";
                string A063_1 = "期望薪金";
                string A070_1 = "技术特长";
                string A044 = "工作经历";
                string A004_1 = "国籍";
                string A045 = "婚姻状况";
                string A015_1 = "婚否";
                string A036 = "身高";
                string A015_5 = "希望职能";
                string A022 = "手机";
                string A014_1 = "简历个人信息";
                string A062_3 = "职位：";

                string A057_1 = "最高学历";
                string A044_1 = "]公司：";
                string A068_1 = "所属行业：";
                string A057_2 = "学历：";
                string A051_1 = "学校：";
                string A041_1 = "学校行业：";
                string A063_2 = "期望月薪：";
                string A062_4 = "期望薪水";
                string A053_2 = "专业：";
                string A020_1 = "电话：";
                string A008_5 = "居住地：";





                // 姓名 and 性别 are found with plain IndexOf, which takes the first occurrence; the
                // other captions go through GetMatchIndex.
                int A005No = getTxt.IndexOf(A005);
                al.Add(new FlagItem(A005No, A005));

                int A004No = getTxt.IndexOf(A004);
                al.Add(new FlagItem(A004No, A004));

                // Every caption position is added to al in this block before any value is cut,
                // because each cut needs the positions of all captions that may follow it. A
                // caption added only after the cuts would not stop the earlier fields.
                int A008No = GetBaseInfoClass.GetMatchIndex(A008, getTxt);
                al.Add(new FlagItem(A008No, A008));

                int A035No = GetBaseInfoClass.GetMatchIndex(A035, getTxt);
                al.Add(new FlagItem(A035No, A035));

                int A007No = GetBaseInfoClass.GetMatchIndex(A007, getTxt);
                al.Add(new FlagItem(A007No, A007));

                int A061No = GetBaseInfoClass.GetMatchIndex(A061, getTxt);
                al.Add(new FlagItem(A061No, A061));

                int A011No = GetBaseInfoClass.GetMatchIndex(A011, getTxt);
                al.Add(new FlagItem(A011No, A011));

                int A010No = GetBaseInfoClass.GetMatchIndex(A010, getTxt);
                al.Add(new FlagItem(A010No, A010));

                int A027No = GetBaseInfoClass.GetMatchIndex(A027, getTxt);
                al.Add(new FlagItem(A027No, A027));

                int A021No = GetBaseInfoClass.GetMatchIndex(A021, getTxt);
                al.Add(new FlagItem(A021No, A021));

                int A026No = GetBaseInfoClass.GetMatchIndex(A026, getTxt);
                al.Add(new FlagItem(A026No, A026));

                int A031No = GetBaseInfoClass.GetMatchIndex(A031, getTxt);
                al.Add(new FlagItem(A031No, A031));

                int A049No = GetBaseInfoClass.GetMatchIndex(A049, getTxt);
                al.Add(new FlagItem(A049No, A049));

                int A048No = GetBaseInfoClass.GetMatchIndex(A048, getTxt);
                al.Add(new FlagItem(A048No, A048));

                int A051No = GetBaseInfoClass.GetMatchIndex(A051, getTxt);
                al.Add(new FlagItem(A051No, A051));

                int A057No = GetBaseInfoClass.GetMatchIndex(A057, getTxt);
                al.Add(new FlagItem(A057No, A057));

                int A020No = GetBaseInfoClass.GetMatchIndex(A020, getTxt);
                al.Add(new FlagItem(A020No, A020));

                int A047No = GetBaseInfoClass.GetMatchIndex(A047, getTxt);
                al.Add(new FlagItem(A047No, A047));

                int A053No = GetBaseInfoClass.GetMatchIndex(A053, getTxt);
                al.Add(new FlagItem(A053No, A053));

                int A062No = GetBaseInfoClass.GetMatchIndex(A062, getTxt);
                al.Add(new FlagItem(A062No, A062));

                int A063No = GetBaseInfoClass.GetMatchIndex(A063, getTxt);
                al.Add(new FlagItem(A063No, A063));

                int A065No = GetBaseInfoClass.GetMatchIndex(A065, getTxt);
                al.Add(new FlagItem(A065No, A065));

                int A068No = GetBaseInfoClass.GetMatchIndex(A068, getTxt);
                al.Add(new FlagItem(A068No, A068));

                int A070No = GetBaseInfoClass.GetMatchIndex(A070, getTxt);
                al.Add(new FlagItem(A070No, A070));

                int A025No = GetBaseInfoClass.GetMatchIndex(A025, getTxt);
                al.Add(new FlagItem(A025No, A025));

                int A015No = GetBaseInfoClass.GetMatchIndex(A015, getTxt);
                al.Add(new FlagItem(A015No, A015));

                int A066No = GetBaseInfoClass.GetMatchIndex(A066, getTxt);
                al.Add(new FlagItem(A066No, A066));

                int A034No = GetBaseInfoClass.GetMatchIndex(A034, getTxt);
                al.Add(new FlagItem(A034No, A034));

                int A030No = GetBaseInfoClass.GetMatchIndex(A030, getTxt);
                al.Add(new FlagItem(A030No, A030));

                int A006No = GetBaseInfoClass.GetMatchIndex(A006, getTxt);
                al.Add(new FlagItem(A006No, A006));

                int A013No = GetBaseInfoClass.GetMatchIndex(A013, getTxt);
                al.Add(new FlagItem(A013No, A013));

                int A053_1No = GetBaseInfoClass.GetMatchIndex(A053_1, getTxt);
                al.Add(new FlagItem(A053_1No, A053_1));

                int A074No = GetBaseInfoClass.GetMatchIndex(A074, getTxt);
                al.Add(new FlagItem(A074No, A074));

                int A071No = GetBaseInfoClass.GetMatchIndex(A071, getTxt);
                al.Add(new FlagItem(A071No, A071));

                int A069No = GetBaseInfoClass.GetMatchIndex(A069, getTxt);
                al.Add(new FlagItem(A069No, A069));

                int A064No = GetBaseInfoClass.GetMatchIndex(A064, getTxt);
                al.Add(new FlagItem(A064No, A064));

                int A062_1No = GetBaseInfoClass.GetMatchIndex(A062_1, getTxt);
                al.Add(new FlagItem(A062_1No, A062_1));

                int A062_2No = GetBaseInfoClass.GetMatchIndex(A062_2, getTxt);
                al.Add(new FlagItem(A062_2No, A062_2));

                int A063_1No = GetBaseInfoClass.GetMatchIndex(A063_1, getTxt);
                al.Add(new FlagItem(A063_1No, A063_1));

                int A070_1No = GetBaseInfoClass.GetMatchIndex(A070_1, getTxt);
                al.Add(new FlagItem(A070_1No, A070_1));

                int A044No = GetBaseInfoClass.GetMatchIndex(A044, getTxt);
                al.Add(new FlagItem(A044No, A044));

                int A004_1No = GetBaseInfoClass.GetMatchIndex(A004_1, getTxt);
                al.Add(new FlagItem(A004_1No, A004_1));

                int A045No = GetBaseInfoClass.GetMatchIndex(A045, getTxt);
                al.Add(new FlagItem(A045No, A045));

                int A015_1No = GetBaseInfoClass.GetMatchIndex(A015_1, getTxt);
                al.Add(new FlagItem(A015_1No, A015_1));

                int A036No = GetBaseInfoClass.GetMatchIndex(A036, getTxt);
                al.Add(new FlagItem(A036No, A036));

                int A015_5No = GetBaseInfoClass.GetMatchIndex(A015_5, getTxt);
                al.Add(new FlagItem(A015_5No, A015_5));

                int A022No = GetBaseInfoClass.GetMatchIndex(A022, getTxt);
                al.Add(new FlagItem(A022No, A022));

                int A014_1No = GetBaseInfoClass.GetMatchIndex(A014_1, getTxt);
                al.Add(new FlagItem(A014_1No, A014_1));


                // 职位： is taken from its last occurrence, so the job title is read from the final
                // labelled position in the text.
                int A062_3No = getTxt.LastIndexOf(A062_3);
                al.Add(new FlagItem(A062_3No, A062_3));

                int A057_1No = GetBaseInfoClass.GetMatchIndex(A057_1, getTxt);
                al.Add(new FlagItem(A057_1No, A057_1));

                int A044_1No = GetBaseInfoClass.GetMatchIndex(A044_1, getTxt);
                al.Add(new FlagItem(A044_1No, A044_1));

                int A068_1No = GetBaseInfoClass.GetMatchIndex(A068_1, getTxt);
                al.Add(new FlagItem(A068_1No, A068_1));

                int A057_2No = GetBaseInfoClass.GetMatchIndex(A057_2, getTxt);
                al.Add(new FlagItem(A057_2No, A057_2));

                int A051_1No = GetBaseInfoClass.GetMatchIndex(A051_1, getTxt);
                al.Add(new FlagItem(A051_1No, A051_1));

                int A041_1No = GetBaseInfoClass.GetMatchIndex(A041_1, getTxt);
                al.Add(new FlagItem(A041_1No, A041_1));

                int A063_2No = GetBaseInfoClass.GetMatchIndex(A063_2, getTxt);
                al.Add(new FlagItem(A063_2No, A063_2));

                int A062_4No = GetBaseInfoClass.GetMatchIndex(A062_4, getTxt);
                al.Add(new FlagItem(A062_4No, A062_4));

                int A053_2No = GetBaseInfoClass.GetMatchIndex(A053_2, getTxt);
                al.Add(new FlagItem(A053_2No, A053_2));

                int A020_1No = GetBaseInfoClass.GetMatchIndex(A020_1, getTxt);
                al.Add(new FlagItem(A020_1No, A020_1));

                int A008_5No = GetBaseInfoClass.GetMatchIndex(A008_5, getTxt);
                al.Add(new FlagItem(A008_5No, A008_5));



                if (A062_3No < A008_5No)
                {
                    A062_3No = getTxt.LastIndexOf(A062_3);
                    al.Add(new FlagItem(A062_3No, A062_3));
                }
                //工作经验


                int A042No = -1;

                // The 工作经验 caption used for the work-years field (A042) is searched after 求职意向
                // when that caption is present, and otherwise taken from its last occurrence.
                // Either result goes into al as one more boundary.
                if (A015No > 0)
                {
                    A042No = getTxt.IndexOf(A042, A015No);

                    al.Add(new FlagItem(A042No, A042));
                }
                else
                {
                    A042No = getTxt.LastIndexOf(A042);
                    al.Add(new FlagItem(A042No, A042));
                }


                //性别
                string sex = "男";
                string sex2 = "女";

                // 男 and 女 are first located anywhere in the text. When the combined caption 先生/女士
                // appears, both are searched again only in the text after it (5 characters), so
                // the 女 inside the caption itself is not taken as the answer. The re-searched
                // positions are relative to that remaining text.
                int sexNo = GetBaseInfoClass.GetMatchIndex(sex, getTxt);
                int sex2No = GetBaseInfoClass.GetMatchIndex(sex2, getTxt);

                string sexV = "";
                int xiansheng = GetBaseInfoClass.GetMatchIndex("先生/女士", getTxt);

                if (xiansheng > 0)
                {
                    if (getTxt.Length > xiansheng + 5)
                    {

                        sexNo = GetBaseInfoClass.GetMatchIndex(sex, getTxt.Substring(xiansheng + 5, getTxt.Length - xiansheng - 5));
                        sex2No = GetBaseInfoClass.GetMatchIndex(sex2, getTxt.Substring(xiansheng + 5, getTxt.Length - xiansheng - 5));
                    }

                }
                // Gender is decided in this order: if only one of 男 and 女 was found, it is used;
                // if both were found, the earlier one wins; if neither, the honorific 先生 is tried
                // and then 小姐, anywhere in the text. Example: 男 at 40 and 女 at 120 give 男. If
                // nothing matches, sexV stays empty, and the duplicate check and insert use the
                // empty string.
                if (sexNo > 0 && sex2No == -1)
                {
                    sexV = sex;
                    A004No = sexNo - A004.Length;
                }
                else if (sex2No > 0 && sexNo == -1)
                {
                    sexV = sex2;
                    A004No = sex2No - A004.Length;
                }
                else if (sexNo != -1 && sex2No != -1 && sexNo < sex2No)
                {
                    sexV = "男";
                }
                else if (sexNo != -1 && sex2No != -1 && sex2No < sexNo)
                {
                    sexV = "女";
                }
                else if (GetBaseInfoClass.GetMatchIndex("先生", getTxt) > 0)
                {
                    sexV = "男";
                }
                else if (GetBaseInfoClass.GetMatchIndex("小姐", getTxt) > 0)
                {
                    sexV = "女";
                }






                Regex rxe5 = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");//直接拿最前三个字
                Match ma5 = rxe5.Match(getTxt);
                GroupCollection gc = ma5.Groups;
                string A005V = "";
                // The name is read from its caption up to the nearest later caption in al, and
                // both full-width and ASCII colons are removed. Example: 姓名 at 10 (length 2) and
                // the next caption 性别 at 16 give Substring(12, 4). That is a colon plus a
                // three-character name, and removing the colon leaves the name.
                if (A005No >= 0)
                {
                    // 1000000 is the "no later caption" sentinel used by every boundary scan in
                    // this method. A scan that ends with it unchanged found no caption after the
                    // field.
                    int MinFlagNo = 1000000;
                    string MinFlag = "";
                    foreach (FlagItem Fitem in al)
                    {
                        if (Fitem.Index > A005No)
                        {
                            if (Fitem.Index < MinFlagNo)
                            {
                                MinFlagNo = Fitem.Index;
                                MinFlag = Fitem.Value;
                            }
                        }
                    }
                    // The test compares the text length with the length of the cut. When the
                    // sentinel is left in place, the cut length is near 1000000, so the cut is
                    // skipped and the name stays empty unless a fallback below fills it.
                    if (getTxt.Length > MinFlagNo - A005No - A005.Length)
                    {
                        A005V = getTxt.Substring(A005No + A005.Length, MinFlagNo - A005No - A005.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value longer than three characters is cut to three unless 性别 was the
                    // boundary. When 性别 follows but more than 30 characters lie in between, the
                    // regex 姓名…性别 is applied to the whole text instead. The name is then the part
                    // between 姓名 and 性别, with the colon removed.
                    if (A005V.Length > 3 && MinFlag != "性别")
                    {
                        A005V = A005V.Substring(0, 3);
                    }
                    else if (MinFlag == "性别" && A005V.Length > 30)
                    {
                        rxe5 = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");//直接拿最前三个字
                        ma5 = rxe5.Match(getTxt);
                        gc = ma5.Groups;
                        // gc[0] is the whole match, or an empty string when the regex did not
                        // match; the Trim test catches the empty case.
                        A005V = gc[0].Value;
                        if (A005V.Trim() != "")
                        {
                            A005V = A005V.Substring(0, A005V.IndexOf("性别")).Replace("姓名", "").Replace("：", "");

                        }
                    }

                }
                // When no name came from the 姓名 caption, the text between 简历个人信息 (6 characters)
                // and 工作年限 is used, provided 工作年限 lies more than 6 characters after it. A result
                // of more than 20 characters is cut to its first three.
                if (A005V.Trim() == "")
                {
                    if (A014_1No > 0 && A035No > 0 && A035No > A014_1No + 6)
                    {
                        A005V = getTxt.Substring(A014_1No + 6, A035No - 6 - A014_1No);
                        if (A005V.Length > 20)
                        {
                            A005V = A005V.Substring(0, 3);
                        }
                    }

                }

                // First fallback chain of name patterns. Each pattern is tried only when the
                // previous one did not match at all. Each looks for a name directly in front of a
                // run such as "…工作经验|男|", where years of experience and gender are separated by
                // pipes.
                if (A005V.Trim() == "")
                {
                    // This pattern takes 6 or 7 Chinese characters before 工作经验, that is, a name
                    // plus a worded duration. The first three characters are kept if the mail
                    // subject contains them; otherwise the first two are kept if the subject
                    // contains those. Failing both, three are kept, and a third character that is
                    // a numeral 一 to 八 is dropped. Example: a two-character name followed by 三年以上
                    // makes 6 characters. When the subject holds neither prefix, the first three
                    // end in 三, so only the two name characters remain.
                    Regex rxe = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");//X姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    // The Length > 5 test requires the match to be longer than a bare name before
                    // any characters are taken from it.
                    string strEst = gc[0].Value;
                    if (strEst.Trim() != "")
                    {
                        if (strEst.Trim() != "" && strEst.Length > 5)
                        {
                            A005V = strEst.Substring(0, 3);
                            if (subject.IndexOf(A005V) < 0)
                            {
                                A005V = strEst.Substring(0, 2);
                                if (subject.IndexOf(A005V) < 0)
                                {
                                    A005V = strEst.Substring(0, 3);
                                    string ddwww = A005V.Substring(2, 1);
                                    if (ddwww == "一" || ddwww == "二" || ddwww == "三" || ddwww == "四" || ddwww == "五" || ddwww == "六" || ddwww == "七" || ddwww == "八")
                                    {
                                        A005V = A005V.Substring(0, 2);
                                    }

                                }
                            }

                        }

                    }
                    else
                    {
                        // Here the name is 2 or 3 characters followed by a numeric range such as
                        // 3-5年工作经验. The first three characters are taken and the digits 1 to 9
                        // removed, so a two-character name loses the digit that follows it:
                        // "XY3-5…" gives "XY3" and then "XY".
                        rxe = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|");//姓名
                        ma = rxe.Match(getTxt);
                        gc = ma.Groups;
                        strEst = gc[0].Value;
                        if (strEst.Trim() != "")
                        {
                            if (strEst.Trim() != "" && strEst.Length > 5)
                            {
                                A005V = strEst.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                        }
                        else
                        {

                            // Here the pattern takes 9 or 10 characters made of Chinese
                            // characters, commas or full-width colons before 工作经验. Three or two
                            // leading characters are chosen by the same subject test as above,
                            // defaulting to three.
                            rxe = new Regex("[\u4e00-\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");//姓名
                            ma = rxe.Match(getTxt);
                            gc = ma.Groups;
                            strEst = gc[0].Value;
                            if (strEst.Trim() != "")
                            {
                                if (strEst.Trim() != "" && strEst.Length > 5)
                                {
                                    A005V = strEst.Substring(0, 3);
                                    if (subject.IndexOf(A005V) < 0)
                                    {
                                        A005V = strEst.Substring(0, 2);
                                        if (subject.IndexOf(A005V) < 0)
                                        {
                                            A005V = strEst.Substring(0, 3);
                                        }
                                    }

                                }

                            }
                            else
                            {
                                // The name between 简历个人信息 and 工作年限：, with both captions stripped
                                // from the match.
                                rxe = new Regex("简历个人信息[\u4e00-\u9fa5]{2,3}工作年限：");
                                ma = rxe.Match(getTxt);
                                gc = ma.Groups;
                                A005V = gc[0].Value;
                                if (A005V.Trim() != "")
                                {
                                    A005V = A005V.Replace("简历个人信息", "").Replace("工作年限：", "");
                                }

                                if (A005V.Trim() == "")
                                {
                                    // A name in front of 应届毕业生|男| or 应届毕业生|女|; removing those
                                    // suffixes leaves the 2- to 3-character name.
                                    rxe = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");//姓名
                                    ma = rxe.Match(getTxt);
                                    gc = ma.Groups;
                                    strEst = gc[0].Value;
                                    if (strEst.Trim() != "")
                                    {
                                        if (strEst.Trim() != "" && strEst.Length > 5)
                                        {
                                            A005V = strEst.Replace("应届毕业生|男|", "").Replace("应届毕业生|女|", "");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Second fallback chain, reached only when the first chain left the name blank. It
                // retries the same shapes in a different order without the subject test. It also
                // adds a pattern with a 标签： marker between the name and the experience text.
                if (A005V.Trim() == "")
                {

                    Regex rxe = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");//X姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    string strEst = gc[0].Value;
                    if (strEst.Trim() != "" && strEst.Length > 5)
                    {
                        A005V = strEst.Substring(0, 3);

                    }
                    else
                    {

                        rxe = new Regex("[\u4e00-\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");//姓名
                        ma = rxe.Match(getTxt);
                        gc = ma.Groups;
                        strEst = gc[0].Value;
                        if (strEst.Trim() != "" && strEst.Length > 5)
                        {
                            A005V = strEst.Substring(0, 3);

                        }
                        else
                        {
                            rxe = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|");//姓名
                            ma = rxe.Match(getTxt);
                            gc = ma.Groups;
                            strEst = gc[0].Value;
                            if (strEst.Trim() != "" && strEst.Length > 5)
                            {
                                A005V = strEst.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                rxe = new Regex("简历个人信息[\u4e00-\u9fa5]{2,3}工作年限：");
                                ma = rxe.Match(getTxt);
                                gc = ma.Groups;
                                A005V = gc[0].Value;
                                if (A005V.Trim() != "")
                                {
                                    A005V = A005V.Replace("简历个人信息", "").Replace("工作年限：", "");
                                }

                                if (A005V.Trim() == "")
                                {
                                    rxe = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");//姓名
                                    ma = rxe.Match(getTxt);
                                    gc = ma.Groups;
                                    strEst = gc[0].Value;
                                    if (strEst.Trim() != "" && strEst.Length > 5)
                                    {
                                        A005V = strEst.Replace("应届毕业生|男|", "").Replace("应届毕业生|女|", "");

                                    }
                                    else
                                    {
                                        // Only the text before 标签： is kept as the name.
                                        rxe = new Regex("[\u4e00-\u9fa5]{2,3}标签：[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|[男,女]+\\|");//姓名
                                        ma = rxe.Match(getTxt);
                                        gc = ma.Groups;
                                        strEst = gc[0].Value;
                                        if (strEst.Trim() != "" && strEst.Length > 5)
                                        {
                                            int findex = strEst.IndexOf("标签：");
                                            A005V = strEst.Substring(0, findex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Names wrapped as "%name|男|NN岁|": the text up to the first pipe is kept, with the
                // percent sign removed. The index test (> 0) requires at least one character
                // before that pipe.
                if (A005V.Trim() == "")
                {
                    Regex rxe = new Regex("\\%[\u4e00-\u9fa5]{2,3}\\|[男,女]{1}\\|[0-9]{2}岁\\|");//X姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value;
                    if (A005V.Trim() != "" && A005V.Length > 5)
                    {
                        int idexT = A005V.IndexOf("|");
                        if (idexT > 0)
                        {
                            A005V = A005V.Substring(0, idexT).Replace("%", "");
                        }
                    }


                }
                if (A005V.Trim() == "")
                {
                    // Same shape as the block above, but the age is followed by an opening
                    // parenthesis and four digits instead of a pipe.
                    Regex rxe = new Regex("\\%[\u4e00-\u9fa5]{2,3}\\|[男,女]{1}\\|[0-9]{2}岁\\([0-9]{4}");//X姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value;
                    if (A005V.Trim() != "" && A005V.Length > 5)
                    {
                        int idexT = A005V.IndexOf("|");
                        if (idexT > 0)
                        {
                            A005V = A005V.Substring(0, idexT).Replace("%", "");
                        }
                    }


                }


                if (A005V.Trim() == "")
                {

                    // Forms with a single number of years: "N年以上工作经验" here and "N年工作经验" in the
                    // next block. The first three characters are taken with all digits removed. A
                    // two-character name followed by a digit comes out as the two characters, and
                    // a three-character name stays as it is.
                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value;
                    if (A005V.Trim() != "")
                    {
                        if (A005V.Trim() != "" && A005V.Length > 5)
                        {
                            A005V = A005V.Substring(0, 3).Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        }

                    }

                }
                if (A005V.Trim() == "")
                {

                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|[男,女]+\\|");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value;
                    if (A005V.Trim() != "")
                    {
                        if (A005V.Trim() != "" && A005V.Length > 5)
                        {
                            A005V = A005V.Substring(0, 3).Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        }

                    }
                }

                if (A005V.Trim() == "")
                {

                    // Names directly before 标签： followed by an experience or graduate description;
                    // the text before 标签： is kept. These three blocks differ only in what must
                    // follow the marker.
                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}标签：[0-9]{1,2}年工作经验");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value;
                    if (A005V.Trim() != "")
                    {
                        A005V = A005V.Substring(0, A005V.IndexOf("标签："));
                    }


                }

                if (A005V.Trim() == "")
                {

                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}标签：[0-9]{1,2}年以上工作经验");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value;
                    if (A005V.Trim() != "")
                    {
                        A005V = A005V.Substring(0, A005V.IndexOf("标签："));
                    }


                }
                if (A005V.Trim() == "")
                {

                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}标签：应届毕业生");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value;
                    if (A005V.Trim() != "")
                    {
                        A005V = A005V.Substring(0, A005V.IndexOf("标签："));
                    }


                }
                if (A005V.Trim() == "")
                {

                    // Last resorts: the 2 to 3 characters just before 流程状态： (first with the 标签：ID
                    // tail, then without it), or before 匹配度：.
                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}流程状态：标签：ID");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value.Replace("流程状态：标签：ID", "");
                }
                if (A005V.Trim() == "")
                {

                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}流程状态：");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value.Replace("流程状态：", "");
                }

                if (A005V.Trim() == "")
                {

                    Regex rxe = new Regex("[\u4e00-\u9fa5]{2,3}匹配度：");//姓名
                    Match ma = rxe.Match(getTxt);
                    gc = ma.Groups;
                    A005V = gc[0].Value.Replace("匹配度：", "");
                }




                // A three-character result whose first character is not a surname according to
                // IsExistsSurname loses that character. A 2-to-3-character regex class matches
                // from the leftmost possible start, so it can pull one extra character in front of
                // a two-character name, and this step removes it.
                if (A005V.Length == 3 && GetBaseInfo.IsExistsSurname(A005V.Substring(0, 1)) == false)
                {
                    A005V = A005V.Substring(1, A005V.Length - 1);
                }



                //出生日期
                string A0125V = "";
                string A034V = "";
                // Birth date: cut from 出生日期 to the next caption when that caption was found at a
                // position above zero. Otherwise the 51job helper runs first, and a general helper
                // runs when the first returns blank.
                if (A034No > 0)
                {
                    int MinFlagNo_12 = 1000000;
                    string MinFlag_12 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A034No && Fitem.Index < MinFlagNo_12)
                        {
                            MinFlagNo_12 = Fitem.Index;
                            MinFlag_12 = Fitem.Value;
                        }

                    }
                    if (getTxt.Length > MinFlagNo_12 - A034No - A034.Length)
                    {
                        A034V = getTxt.Substring(A034No + A034.Length, MinFlagNo_12 - A034No - A034.Length).Replace("：", "").Replace(":", "");
                    }
                }

                else
                {
                    A034V = GetBaseInfoClass.getBirthFor51job(getTxt);
                    if (A034V.Trim() == "")
                    {
                        A034V = GetBaseInfoClass.getBirthForOther(getTxt);
                    }
                }
                // A value over 20 characters is cut to its first 10, the width of a yyyy-MM-dd
                // date. Values of 11 to 20 characters are kept as they are.
                if (A034V.Length > 20)
                {
                    A034V = A034V.Substring(0, 10);
                }

                //E-mail
                string A025V = "";

                // The email search starts at the name caption when one was found, or at 工作年限 in
                // the 简历个人信息 layout, so an address appearing earlier in the text is not picked up.
                // Otherwise the whole text is searched.
                if (A005No > 0)
                {
                    A025V = GetBaseInfoClass.getEmail(getTxt.Substring(A005No, getTxt.Length - A005No));

                }
                else if (A014_1No > 0 && A035No > 0 && A035No > A014_1No + 6)
                {
                    A025V = GetBaseInfoClass.getEmail(getTxt.Substring(A035No, getTxt.Length - A035No));
                }
                else
                {
                    A025V = GetBaseInfoClass.getEmail(getTxt);

                }

                //修改电子邮件


                if (A025V != "")
                {
                    A025V = A025V.ToLower().Replace(".comd", ".com").Replace(".cnd", ".cn");
                    if (A025V.IndexOf("电子邮件") >= 0)
                    {
                        int wwwxxxzzzV = A025V.IndexOf("电子邮件");
                        A025V = A025V.Substring(wwwxxxzzzV + 4, A025V.Length - wwwxxxzzzV - 4);

                    }
                    else if (A025V.IndexOf("email") >= 0)
                    {
                        int wwwxxxzzzV = A025V.IndexOf("email");
                        A025V = A025V.Substring(wwwxxxzzzV + 5, A025V.Length - wwwxxxzzzV - 5);

                    }
                    else if (A025V.IndexOf("e-mail") >= 0)
                    {
                        int wwwxxxzzzV = A025V.IndexOf("e-mail");

                        A025V = A025V.Substring(wwwxxxzzzV + 6, A025V.Length - wwwxxxzzzV - 6);

                    }
                }

                //相同简历检查
                LsDataAccess.TDataAccess myda = new LsDataAccess.TDataAccess();
                string vsql3 = "";
                // The duplicate check tries three tests in order of preference. First, the email
                // alone. Otherwise, name, gender and birth date together, when all three are
                // known. Otherwise, the mail subject plus whichever of those three are non-empty.
                // Rows whose active flag is NULL count as active. A hit records the existing ID
                // and ends the method with true, so nothing is inserted and no later step runs.
                if (A025V.Trim() != "")
                {
                    vsql3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A025V.Replace("'", "''") + "'";
                    object objSame = myda.ExecuteScalar(vsql3);
                    if (objSame != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(objSame.ToString());
                        return true;
                    }
                }
                else if (A005V.Trim() != "" && sexV.Trim() != "" && A034V.Trim() != "")
                {
                    vsql3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + A005V.Replace("'", "''") + "' and A0102='" + sexV + "' and A0103='" + A034V.Replace("'", "''") + "'";
                    object objSame = myda.ExecuteScalar(vsql3);
                    if (objSame != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(objSame.ToString());
                        return true;
                    }
                }
                else
                {
                    vsql3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + (subject ?? "").Replace("'", "''") + "' ";
                    if (A005V != "")
                    {
                        vsql3 = vsql3 + " and A0101='" + A005V.Replace("'", "''") + "'";
                    }
                    if (sexV != "")
                    {
                        vsql3 = vsql3 + " and A0102='" + sexV + "'";
                    }
                    if (A034V != "")
                    {
                        vsql3 = vsql3 + " and A0103='" + A034V.Replace("'", "''") + "'";
                    }
                    object objSame = myda.ExecuteScalar(vsql3);
                    if (objSame != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(objSame.ToString());
                        return true;
                    }
                }

                //居住地
                string A008V = "";
                if (A008No > 0)
                {
                    int MinFlagNo_2 = 1000000;
                    string MinFlag_2 = "";
                    foreach (FlagItem Fitem in al)
                    {
                        // 地址 is not accepted as the end boundary. In a caption such as 居住地址 it
                        // would start two characters after 居住地, before the value itself begins.
                        if (Fitem.Index > A008No && Fitem.Index < MinFlagNo_2 && (Fitem.Value != "地址"))
                        {
                            MinFlagNo_2 = Fitem.Index;
                            MinFlag_2 = Fitem.Value;
                        }
                    }
                    if (getTxt.Length > MinFlagNo_2 - A008No - A008.Length)
                    {
                        A008V = getTxt.Substring(A008No + A008.Length, MinFlagNo_2 - A008No - A008.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A residence value longer than 10 characters keeps only its first 2.
                if (A008V.Length > 10)
                {

                    A008V = A008V.Substring(0, 2);
                }

                //婚姻状况
                string A045V = "";
                // Marital status is a keyword test over the whole text. 未婚 is checked first, so a
                // text that mentions both words yields 未婚. A match at position 0 does not count.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    A045V = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    A045V = "已婚";
                }

                // A042V starts empty, so the 工作年限 cut below always runs when that caption exists.
                // The cut needs a later caption, and a value of more than 10 characters keeps its
                // first 9.
                string A042V = "";
                //工作年限

                if (A042V.Trim() == "")
                {
                    if (A035No > 0)
                    {
                        int MinFlagNo_3 = 1000000;
                        string MinFlag_3 = "";
                        foreach (FlagItem Fitem in al)
                        {
                            if (Fitem.Index > A035No && Fitem.Index < MinFlagNo_3)
                            {
                                MinFlagNo_3 = Fitem.Index;
                                MinFlag_3 = Fitem.Value;
                            }
                        }
                        if (MinFlagNo_3 != 1000000)
                        {
                            A042V = getTxt.Substring(A035No + A035.Length, MinFlagNo_3 - A035No - A035.Length).Replace("：", "").Replace(":", "");
                        }
                        if (A042V.Length > 10)
                        {
                            A042V = A042V.Substring(0, 9);
                        }
                    }
                }

                if (A042V.Trim() == "")
                {
                    // Fallback keyword scan: the first entry of cool found anywhere in the text
                    // wins, so the order of the list matters. Longer phrases precede their
                    // prefixes; for example, 一年以上 and 一年半 come before 一年, so a text containing 一年半
                    // yields 一年半 and not 一年. A match at position 0 is ignored.
                    string zaidu = "在读学生";
                    string yingjie = "应届毕业生";
                    string jiubanian = "一年以上";
                    string liangniannian = "二年以上";
                    string sannian = "三年以上";
                    string wuniann = "五年以上";
                    string bajian = "八年以上";
                    string shijian = "十年以上";
                    string yiniabn = "一年半";
                    string yiniab = "一年";
                    string liangniab = "二年半";
                    string liagniab = "二年";
                    string sanniab = "三年半";
                    string sanniab_1 = "三年";
                    string siniab = "四年半";
                    string siniab_1 = "四年";
                    string wuniab = "五年半";
                    string wuniab_1 = "五年";
                    string banan = "半年";
                    string onnian = "1年以上";
                    string twonnian = "2年以上";
                    string threennian = "3年以上";
                    string[] cool = { zaidu, yingjie, jiubanian, liangniannian, sannian, wuniann, bajian, shijian, yiniabn, yiniab, liangniab, liagniab, sanniab, sanniab_1, siniab, siniab_1, wuniab, wuniab_1, banan, onnian, twonnian, threennian };
                    for (int i = 0; i < cool.Length; i++)
                    {

                        int threennianNo = GetBaseInfoClass.GetMatchIndex(cool[i].ToString(), getTxt);
                        if (threennianNo > 0)
                        {
                            A042V = cool[i].Trim().ToString();
                            break;

                        }

                    }
                }
                // When neither a caption nor a keyword gave a value, GetnianxianJob derives the
                // work years from the whole text.
                if (A042V.Trim() == "")
                {
                    A042V = GetnianxianJob(getTxt);
                }
                //目前年薪

                string A061V_2 = "";
                // Current annual salary: the text is cut up to the next caption and limited to 9
                // characters. When no caption follows, the computed length is near 1000000, so the
                // length test fails and the value stays empty unless the text is even longer.
                if (A061No > 0)
                {
                    int MinFlagNo_3 = 1000000;
                    string MinFlag_3 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A061No && Fitem.Index < MinFlagNo_3)
                        {
                            MinFlagNo_3 = Fitem.Index;
                            MinFlag_3 = Fitem.Value;
                        }

                    }
                    if (MinFlagNo_3 - A061No - A061.Length < getTxt.Length)
                    {
                        A061V_2 = getTxt.Substring(A061No + A061.Length, MinFlagNo_3 - A061No - A061.Length).Replace("：", "").Replace(":", "");
                        if (A061V_2.Length > 9)
                        {
                            A061V_2 = A061V_2.Substring(0, 9);
                        }
                    }



                }






                //教育背景
                string A011V = "";
                // Education block: the text from 教育背景 (or from 教育经历 when the former is missing) up
                // to the next caption. If no caption follows, the rest of the text is taken, its
                // quotes are doubled, and it is cut to 400 characters.
                if (A013No > 0)
                {
                    int MinFlagNo_3 = 1000000;
                    string MinFlag_3 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A013No && Fitem.Index < MinFlagNo_3 && (Fitem.Value != "专业") && (Fitem.Value != "毕业院校"))
                        {
                            MinFlagNo_3 = Fitem.Index;
                            MinFlag_3 = Fitem.Value;
                        }

                    }
                    if (MinFlagNo_3 - A013No - A013.Length < getTxt.Length)
                    {
                        A011V = getTxt.Substring(A013No + A013.Length, MinFlagNo_3 - A013No - A013.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (MinFlagNo_3 == 1000000)
                    {
                        A011V = getTxt.Substring(A013No + A013.Length, getTxt.Length - A013No - A013.Length).Replace("'", "''");
                        if (A011V.Length > 400)
                        {
                            A011V = A011V.Substring(0, 400);
                        }
                    }
                }
                else
                {
                    if (A053_1No > 0)
                    {
                        int MinFlagNo_3 = 1000000;
                        string MinFlag_3 = "";
                        foreach (FlagItem Fitem in al)
                        {

                            if (Fitem.Index > A053_1No && Fitem.Index < MinFlagNo_3 && (Fitem.Value != "专业"))
                            {
                                MinFlagNo_3 = Fitem.Index;
                                MinFlag_3 = Fitem.Value;
                            }

                        }
                        if (MinFlagNo_3 - A053_1No - A053_1.Length < getTxt.Length)
                        {
                            A011V = getTxt.Substring(A053_1No + A053_1.Length, MinFlagNo_3 - A053_1No - A053_1.Length).Replace("：", "").Replace(":", "");
                        }
                        else
                        {

                            if (MinFlagNo_3 == 1000000)
                            {
                                A011V = getTxt.Substring(A053_1No + A053_1.Length, getTxt.Length - A053_1No - A053_1.Length).Replace("'", "''"); ;
                                if (A011V.Length > 400)
                                {
                                    A011V = A011V.Substring(0, 400);
                                }
                            }
                        }
                    }
                }
                // Single quotes are doubled here because A011V is placed into the insert text
                // later without a further Replace.
                A011V = A011V.Replace("'", "''");
                string A053V = "";
                if (A011V.Trim() != "")
                {
                    // The education level comes from getXueLiWgx2 applied to the education block.
                    // A blank block, an empty result or 未填写 makes it run on the whole text
                    // instead.
                    A053V = GetBaseInfoClass.getXueLiWgx2(A011V);

                }
                if (A053V == "未填写" || A053V == "")
                {
                    A053V = GetBaseInfoClass.getXueLiWgx2(getTxt);
                }

                //职位


                string A070V = "";

                // Job title: the text after the last 职位： caption, ended by the next caption in al.
                if (A062_3No > 0)
                {
                    int MinFlagNo_5 = 1000000;
                    string MinFlag_5 = "";
                    foreach (FlagItem Fitem in al)
                    {
                        if (Fitem.Index > A062_3No && Fitem.Index < MinFlagNo_5)
                        {
                            MinFlagNo_5 = Fitem.Index;
                            MinFlag_5 = Fitem.Value;

                        }
                    }

                    // With no later label, a window of up to 11 characters is taken, shorter when
                    // fewer characters remain before the end of the text.
                    if (MinFlagNo_5 == 1000000 || MinFlagNo_5 - A062_3No - A062_3.Length > getTxt.Length)
                    {
                        A070V = getTxt.Substring(A062_3No + A062_3.Length, Math.Min(11, getTxt.Length - A062_3No - A062_3.Length)).Replace("：", "").Replace(":", "").Replace("'", "''");
                    }
                    else
                    {
                        A070V = getTxt.Substring(A062_3No + A062_3.Length, MinFlagNo_5 - A062_3No - A062_3.Length).Replace("：", "").Replace(":", "").Replace("'", "''");
                    }


                }
                // A title over 40 characters keeps only its first 10.
                if (A070V.Length > 40)
                {
                    A070V = A070V.Substring(0, 10);
                }
                //公司
                string A068V = "";

                // Company name after the ]公司： caption; the bracket is part of the caption. The
                // same 11-character window applies when no caption follows. A value over 40
                // characters is cut to 38. Anything from 行业 onward is dropped when 行业 is not at
                // the start, so "XX公司所属行业…" keeps "XX公司".
                if (A044_1No > 0)
                {
                    int MinFlagNo_6 = 1000000;
                    string MinFlag_6 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A044_1No && Fitem.Index < MinFlagNo_6)
                        {
                            MinFlagNo_6 = Fitem.Index;
                            MinFlag_6 = Fitem.Value;
                        }

                    }
                    if (MinFlagNo_6 == 1000000 || MinFlagNo_6 - A044_1No - A044_1.Length > getTxt.Length)
                    {
                        A068V = getTxt.Substring(A044_1No + A044_1.Length, Math.Min(11, getTxt.Length - A044_1No - A044_1.Length)).Replace("：", "").Replace(":", "").Replace("'", "''");
                    }
                    else
                    {
                        A068V = getTxt.Substring(A044_1No + A044_1.Length, MinFlagNo_6 - A044_1No - A044_1.Length).Replace("：", "").Replace(":", "").Replace("'", "''");
                    }


                }
                if (A068V.Length > 40)
                {
                    A068V = A068V.Substring(0, 38);
                }
                if (A068V != "")
                {
                    if (A068V.IndexOf("行业") > 0)
                    {
                        A068V = A068V.Substring(0, A068V.IndexOf("行业"));
                    }

                }


                //联系电话
                string A020V = "";
                string A0116V = "";
                // NowTime goes into column A0117 in yyyy-MM-dd HH:mm:ss form.
                string NowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Phone: two helper extractors are tried first, and the caption-based cuts below
                // run only when both return blank.
                A020V = GetphoneZhaoPin1(getTxt);
                if (A020V.Trim() == "")
                {
                    A020V = Getphone51job(getTxt);
                }





                // The 移动电话 caption is used only when the helpers found nothing; with no caption
                // after it, the rest of the text is taken.
                if (A027No > 0)
                {
                    if (A020V.Trim() == "")
                    {


                        int MinFlagNo_14 = 1000000;
                        string MinFlag_14 = "";
                        foreach (FlagItem Fitem in al)
                        {

                            // The 电话： label is skipped as an end marker, so that a second phone
                            // caption does not cut off the mobile number.
                            if (Fitem.Index > A027No && Fitem.Index < MinFlagNo_14 && Fitem.Value != A020_1)
                            {
                                MinFlagNo_14 = Fitem.Index;
                                MinFlag_14 = Fitem.Value;
                            }

                        }
                        if (MinFlagNo_14 - A027No - A027.Length < getTxt.Length)
                        {
                            A020V = getTxt.Substring(A027No + A027.Length, MinFlagNo_14 - A027No - A027.Length).Replace("：", "").Replace(":", "");
                        }
                        else if (MinFlagNo_14 == 1000000)
                        {
                            A020V = getTxt.Substring(A027No + A027.Length, getTxt.Length - A027No - A027.Length).Replace("：", "").Replace(":", "");


                        }
                    }
                }
                // The bare 手机 caption is used only when none of 移动电话, 家庭电话 and 公司电话 was found and
                // no phone is known yet. Without a later caption, leading colons are trimmed and
                // at most 11 characters are kept, the length of a mainland mobile number.
                if (A027No == -1 && A021No == -1 && A031No == -1 && A020V == "" && A022No > 0)
                {
                    int MinFlagNo_15 = 1000000;
                    string MinFlag_15 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A022No && Fitem.Index < MinFlagNo_15)
                        {
                            MinFlagNo_15 = Fitem.Index;
                            MinFlag_15 = Fitem.Value;
                        }

                    }
                    if (MinFlagNo_15 == 1000000 || MinFlagNo_15 - A022No - A022.Length > getTxt.Length)
                    {
                        string strPhoneTail = getTxt.Substring(A022No + A022.Length).TrimStart('：', ':');
                        A020V = strPhoneTail.Substring(0, Math.Min(11, strPhoneTail.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A020V = getTxt.Substring(A022No + A022.Length, MinFlagNo_15 - A022No - A022.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Removes every character outside \x00-\xff and every ASCII letter, so "电话：138x"
                // becomes "138". If more than 20 characters remain, the first 18 are kept.
                A020V = Regex.Replace(A020V, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                if (A020V.Length > 20)
                {
                    A020V = A020V.Substring(0, 18);
                }


                //户口

                string A007V = "";

                // 户口 is cut only when a later caption exists; a value of more than 50 characters
                // keeps only its first 3.
                if (A007No > 0)
                {
                    int MinFlagNo_16 = 1000000;
                    string MinFlag_16 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A007No && Fitem.Index < MinFlagNo_16)
                        {
                            MinFlagNo_16 = Fitem.Index;
                            MinFlag_16 = Fitem.Value;

                        }

                    }
                    if (MinFlagNo_16 != 1000000)
                    {
                        A007V = getTxt.Substring(A007No + A007.Length, MinFlagNo_16 - A007No - A007.Length).Replace("：", "").Replace(":", "");
                    }
                    if (A007V.Length > 50)
                    {
                        A007V = A007V.Substring(0, 3);
                    }
                }



                // vsql lists 14 quoted values in the exact order of columns A0101, A0102, A0103,
                // A0112, A0109, A0110, A0122, A0116, A0117, A0118, A0104, A0111, A0125 and A0124
                // in addCont. Changing the order in either list misaligns every later column.
                // A0116V and A0125V are empty here; A0125 receives the row ID after the insert.
                vsql = "'" + A005V.Replace("'", "''") + "','" + sexV + "','" + A034V.Replace("'", "''") + "','" + A008V.Replace("'", "''") + "','" + A061V_2.Replace("'", "''") + "'";
                vsql = vsql + ",'" + A011V + "','" + A025V.Replace("'", "''") + "','" + A0116V + "','" + NowTime + "','" + A020V.Replace("'", "''") + "'";
                vsql = vsql + ",'" + (A042V ?? "").Replace("'", "''") + "','" + A007V.Replace("'", "''") + "','" + A0125V + "','" + (A053V ?? "").Replace("'", "''") + "'";

                string A0057 = "";
                // When 目标职能 is absent, 寻求职位 is looked up in its place. Its position is not added
                // to al, so it does not end any other field.
                if (A062_2No < 0)
                {
                    A062_2No = GetBaseInfoClass.GetMatchIndex("寻求职位", getTxt);
                }
                string A044V = "";
                string A043V = "";
                string A064_2_V = "";
                string A057_1V = "";
                string A059_1V = "";
                string A058_2V = "";
                // This branch needs 所属行业： beyond position 50 and at least 50 more characters after
                // it. A 38-character window starting at the caption goes to GetA0203, which
                // returns a position and, through aa, a name inside the window. When that position
                // lies inside the window, aa becomes A044V and the rest after it A057_1V.
                // Otherwise the whole window fills both. Any exception here is swallowed, and the
                // fields keep their current values.
                if (A068_1No > 50)
                {
                    try
                    {
                        if (getTxt.Length > A068_1No + 50)
                        {
                            string aa = "";
                            // The window includes the 所属行业： caption itself. With the caption at
                            // 120 it spans positions 120 to 157, and the text must extend past 170
                            // for this branch to run.
                            string Company = getTxt.Substring(A068_1No, 38);
                            int int_num = GetA0203(Company, ref aa);
                            if (int_num > 0 && int_num < Company.Length)
                            {
                                A044V = aa;
                                A057_1V = Company.Substring(int_num + aa.Length, Company.Length - int_num - aa.Length);
                                if (A070V.Trim() == "")
                                {
                                    A070V = A057_1V;
                                }
                            }
                            else
                            {
                                A044V = Company;
                                A057_1V = Company;

                                if (A070V.Trim() == "")
                                {
                                    A070V = Company;

                                }

                            }
                            if (aa != "")
                            {

                                // The code table bm_a0203_Find is matched by containment: a row
                                // qualifies when its mc0000 text occurs anywhere in aa. Its bm0000
                                // goes to A058_2V, which is stored in column A02031. ExecuteScalar
                                // returns the first column of the first qualifying row.
                                vsql3 = "select bm0000 from bm_a0203_Find where '" + aa.Replace("'", "''") + "' like '%'+mc0000+'%'";

                                object objA0203 = myda.ExecuteScalar(vsql3);
                                if (!Convert.IsDBNull(objA0203) && objA0203 != null)
                                {
                                    A058_2V = objA0203.ToString();
                                }

                            }


                        }
                    }
                    catch (Exception)
                    {
                    }

                }
                else
                {
                    // Without the 所属行业： layout, the industry comes from 希望行业, or else from 期望行业.
                    // The desired function comes from 目标职能 or 寻求职位, or else from 期望职位. Each cut
                    // needs a later caption, and the function text is capped at 400 characters.
                    if (A069No > 0)
                    {

                        int MinFlagNo_13 = 1000000;
                        string MinFlag_13 = "";
                        foreach (FlagItem Fitem in al)
                        {

                            if (Fitem.Index > A069No && Fitem.Index < MinFlagNo_13)
                            {
                                MinFlagNo_13 = Fitem.Index;
                                MinFlag_13 = Fitem.Value;
                            }

                        }
                        if (MinFlagNo_13 != 1000000 && MinFlagNo_13 - A069No - A069.Length < getTxt.Length && MinFlagNo_13 - A069No - A069.Length > 0)
                        {
                            A044V = getTxt.Substring(A069No + A069.Length, MinFlagNo_13 - A069No - A069.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                    if (A062_2No > 0)
                    {

                        int MinFlagNo_13 = 1000000;
                        string MinFlag_13 = "";
                        foreach (FlagItem Fitem in al)
                        {

                            if (Fitem.Index > A062_2No && Fitem.Index < MinFlagNo_13)
                            {
                                MinFlagNo_13 = Fitem.Index;
                                MinFlag_13 = Fitem.Value;
                            }
                        }
                        if (MinFlagNo_13 != 1000000 && MinFlagNo_13 - A062_2No - A062_2.Length < getTxt.Length && MinFlagNo_13 - A062_2No - A062_2.Length > 0)
                        {
                            A057_1V = getTxt.Substring(A062_2No + A062_2.Length, MinFlagNo_13 - A062_2No - A062_2.Length).Replace("：", "").Replace(":", "");
                            if (A057_1V.Length > 400)
                            {
                                A057_1V = A057_1V.Substring(0, 400);
                            }

                        }
                    }
                    if (A069No < 0)
                    {
                        if (A068No > 0)
                        {
                            int MinFlagNo_13 = 1000000;
                            string MinFlag_13 = "";
                            foreach (FlagItem Fitem in al)
                            {

                                if (Fitem.Index > A068No && Fitem.Index < MinFlagNo_13)
                                {
                                    MinFlagNo_13 = Fitem.Index;
                                    MinFlag_13 = Fitem.Value;
                                }

                            }
                            if (MinFlagNo_13 != 1000000)
                            {
                                A044V = getTxt.Substring(A068No + A068.Length, MinFlagNo_13 - A068No - A068.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    if (A044V != "")
                    {
                        // The same containment lookup as above, applied to the industry text that
                        // was cut.
                        vsql3 = "select bm0000 from bm_a0203_Find where '" + (A044V ?? "").Replace("'", "''") + "' like '%'+mc0000+'%'";
                        object objA0203 = myda.ExecuteScalar(vsql3);
                        if (!Convert.IsDBNull(objA0203) && objA0203 != null)
                        {
                            A058_2V = objA0203.ToString();
                        }
                    }
                    if (A062_2No < 0)
                    {
                        if (A062No > 0)
                        {
                            int MinFlagNo_13 = 1000000;
                            string MinFlag_13 = "";
                            foreach (FlagItem Fitem in al)
                            {

                                if (Fitem.Index > A062No && Fitem.Index < MinFlagNo_13)
                                {
                                    MinFlagNo_13 = Fitem.Index;
                                    MinFlag_13 = Fitem.Value;
                                }

                            }
                            if (MinFlagNo_13 != 1000000 && MinFlagNo_13 - A062No - A062.Length > 0 && getTxt.Length > A062No + A062.Length)
                            {
                                A057_1V = getTxt.Substring(A062No + A062.Length, MinFlagNo_13 - A062No - A062.Length).Replace("：", "").Replace(":", "");
                                if (A057_1V.Length > 400)
                                {
                                    A057_1V = A057_1V.Substring(0, 400);
                                }
                            }
                        }
                    }
                }

                //工作地点
                if (A064No > 0)
                {
                    // Work location comes from 目标地点, cut at the next caption and capped at 10
                    // characters.
                    int MinFlagNo_12 = 1000000;
                    string MinFlag_12 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A064No && Fitem.Index < MinFlagNo_12)
                        {
                            MinFlagNo_12 = Fitem.Index;
                            MinFlag_12 = Fitem.Value;
                        }

                    }
                    if (MinFlagNo_12 != 1000000)
                    {
                        A043V = getTxt.Substring(A064No + A064.Length, MinFlagNo_12 - A064No - A064.Length).Replace("：", "").Replace(":", "");
                        if (A043V.Length > 10)
                        {
                            A043V = A043V.Substring(0, 10);
                        }
                    }
                }
                //期望工资
                if (A062_1No > 0)
                {
                    // Expected salary comes from 期望工资. The cut needs a later caption and a
                    // positive length, and it is not capped.
                    int MinFlagNo_12 = 1000000;
                    string MinFlag_12 = "";
                    foreach (FlagItem Fitem in al)
                    {

                        if (Fitem.Index > A062_1No && Fitem.Index < MinFlagNo_12)
                        {
                            MinFlagNo_12 = Fitem.Index;
                            MinFlag_12 = Fitem.Value;
                        }

                    }
                    if (MinFlagNo_12 != 1000000 && MinFlagNo_12 - A062_1No - A062_1.Length < getTxt.Length && MinFlagNo_12 - A062_1No - A062_1.Length > 0)
                    {
                        A064_2_V = getTxt.Substring(A062_1No + A062_1.Length, MinFlagNo_12 - A062_1No - A062_1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The 期望工作地点 fallback runs only when 目标地点 was not found at all, not when it was
                // found but gave an empty cut.
                if (A064No < 0)
                {
                    if (A065No > 0)
                    {
                        int MinFlagNo_12 = 1000000;
                        string MinFlag_12 = "";
                        foreach (FlagItem Fitem in al)
                        {

                            if (Fitem.Index > A065No && Fitem.Index < MinFlagNo_12)
                            {
                                MinFlagNo_12 = Fitem.Index;
                                MinFlag_12 = Fitem.Value;
                            }

                        }
                        if (MinFlagNo_12 != 1000000)
                        {
                            A043V = getTxt.Substring(A065No + A065.Length, MinFlagNo_12 - A065No - A065.Length).Replace("：", "").Replace(":", "");
                            if (A043V.Length > 10)
                            {
                                A043V = A043V.Substring(0, 10);
                            }
                        }
                    }
                }
                // The same rule applies here: 期望薪资 and then 期望薪金 are used only when 期望工资 was not
                // found at all. A cut with no later caption gets a length near 1000000 and fails
                // the length test.
                if (A062_1No < 0)
                {
                    if (A063No > 0)
                    {
                        int MinFlagNo_13 = 1000000;
                        string MinFlag_13 = "";
                        foreach (FlagItem Fitem in al)
                        {

                            if (Fitem.Index > A063No && Fitem.Index < MinFlagNo_13)
                            {
                                MinFlagNo_13 = Fitem.Index;
                                MinFlag_13 = Fitem.Value;
                            }

                        }
                        if (MinFlagNo_13 - A063No - A063.Length < getTxt.Length && MinFlagNo_13 - A063No - A063.Length > 0)
                        {
                            A064_2_V = getTxt.Substring(A063No + A063.Length, MinFlagNo_13 - A063No - A063.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (A063_1No > 0)
                    {
                        int MinFlagNo_13 = 1000000;
                        string MinFlag_13 = "";
                        foreach (FlagItem Fitem in al)
                        {

                            if (Fitem.Index > A063_1No && Fitem.Index < MinFlagNo_13)
                            {
                                MinFlagNo_13 = Fitem.Index;
                                MinFlag_13 = Fitem.Value;
                            }

                        }
                        if (MinFlagNo_13 - A063_1No - A063_1.Length < getTxt.Length && MinFlagNo_13 - A063_1No - A063_1.Length > 0)
                        {
                            A064_2_V = getTxt.Substring(A063_1No + A063_1.Length, MinFlagNo_13 - A063_1No - A063_1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }




                //进入网络简历库

                string yyyyy = "";
                string D009V = "";

                // Get51jobA0206 reads the HTML source and fills D009V (column A0209) and yyyyy
                // through ref parameters. yyyyy replaces the title only when it is non-empty and
                // the current title contains a "2" after its first character.
                Get51jobA0206(sourceHtml, ref D009V, ref yyyyy);
                if (yyyyy != "" && A070V.IndexOf("2") > 0)
                {
                    A070V = yyyyy;

                }
                LsDataAccess.TDataAccess myda2 = new LsDataAccess.TDataAccess();
                string A006V_2 = "";
                // The calling user goes into column CreUser.
                A006V_2 = getUser;
                vsql2 = "";
                vsql2 = vsql2 + "'" + A0057 + "','" + A043V.Replace("'", "''") + "'";
                vsql2 = vsql2 + ",'" + (A044V ?? "").Replace("'", "''") + "','" + A057_1V.Replace("'", "''") + "','" + A064_2_V.Replace("'", "''") + "'";
                vsql2 = vsql2 + "," + vsql + ",'" + (A006V_2 ?? "").Replace("'", "''") + "'";

                // addCont's 29 columns must line up with the values. The first five come from
                // vsql2's head: A0057, A043V, A044V, A057_1V and A064_2_V for A0201 to A0205. Then
                // come the 14 from vsql and getUser for CreUser. After those come MessageID,
                // ResumeName, subject, Date, A045V, A070V, A059_1V, A058_2V and D009V. A0057 and
                // A059_1V are still empty at the insert; A0201 and F4 are overwritten by the
                // update that follows.
                string addCont = "";
                addCont = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                addCont += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105,A0206,F4,A02031,A0209 ";

                //收藏简历
                vsql = "insert into ZPResumeInfo(" + addCont + ")values(" + vsql2 + ",'" + (MessageID ?? "").Replace("'", "''") + "','" + (ResumeName ?? "").Replace("'", "''") + "','" + (subject ?? "").Replace("'", "''") + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + A045V + "','" + A070V.Replace("'", "''") + "','" + A059_1V.Replace("'", "''") + "','" + A058_2V.Replace("'", "''") + "','" + D009V.Replace("'", "''") + "')";
                // select @@IDentity is sent in the same batch, so ExecuteScalar returns the
                // identity of the row just inserted. IDstr1 is then concatenated as the numeric
                // key in every following statement. Convert.ToDateTime(Date) in the insert throws
                // on an unparseable date, and the outer catch turns that into false.
                vsql += "; select @@IDentity";
                object IDstr1 = myda2.ExecuteScalar(vsql);
                // From here on Flag is true. Each enrichment step below has its own catch, so its
                // failures never change the return value.
                if (IDstr1 != null)
                {
                    Flag = true;
                    try
                    {
                        string F5V = "";


                        string F4V = "";
                        // The GetF2 result goes to column F2; a result over 20 characters keeps
                        // only its first 8.
                        F4V = GetBaseInfoClass.GetF2(getTxt);
                        if (F4V.Length > 20)
                        {
                            F4V = F4V.Substring(0, 8);
                        }
                        // The work-experience text F5V runs from 工作经验 (or from 工作经历 when that is
                        // missing) to the next caption, except that 居住地 and 职位： are not accepted
                        // as the end. With no later caption, the rest of the text is used, capped
                        // at 800 characters.
                        if (A041No > 0)
                        {
                            int MinFlagNo_13 = 1000000;
                            string MinFlag_13 = "";
                            foreach (FlagItem Fitem in al)
                            {

                                if (Fitem.Index > A041No && Fitem.Index < MinFlagNo_13 && (Fitem.Value != A008) && (Fitem.Value != A062_3))
                                {
                                    MinFlagNo_13 = Fitem.Index;
                                    MinFlag_13 = Fitem.Value;
                                }

                            }
                            if (MinFlagNo_13 != 1000000 && MinFlagNo_13 - A041No - A041.Length < getTxt.Length)
                            {
                                F5V = getTxt.Substring(A041No + A041.Length, MinFlagNo_13 - A041No - A041.Length).Replace("'", "''");
                            }
                            else if (MinFlagNo_13 == 1000000)
                            {
                                F5V = getTxt.Substring(A041No + A041.Length, getTxt.Length - A041No - A041.Length).Replace("'", "''");
                                if (F5V.Length > 800)
                                {
                                    F5V = F5V.Substring(0, 800);
                                }
                            }
                        }
                        else
                        {
                            if (A044No > 0)
                            {
                                int MinFlagNo_13 = 1000000;
                                string MinFlag_13 = "";
                                foreach (FlagItem Fitem in al)
                                {

                                    if (Fitem.Index > A044No && Fitem.Index < MinFlagNo_13 && (Fitem.Value != A008) && (Fitem.Value != A062_3))
                                    {
                                        MinFlagNo_13 = Fitem.Index;

                                        MinFlag_13 = Fitem.Value;
                                    }

                                }
                                if (MinFlagNo_13 != 1000000 && MinFlagNo_13 - A044No - A044.Length < getTxt.Length)
                                {
                                    F5V = getTxt.Substring(A044No + A044.Length, MinFlagNo_13 - A044No - A044.Length).Replace("'", "''");
                                }
                                else if (MinFlagNo_13 == 1000000)
                                {
                                    F5V = getTxt.Substring(A044No + A044.Length, getTxt.Length - A044No - A044.Length).Replace("'", "''");
                                    if (F5V.Length > 800)
                                    {
                                        F5V = F5V.Substring(0, 800);
                                    }
                                }
                            }
                        }
                        string A099 = "附加信息";
                        int A099No = GetBaseInfoClass.GetMatchIndex(A099, getTxt);
                        al.Add(new FlagItem(A099No, A099));
                        if (F5V.Trim() != "")
                        {

                            // From the experience text, GetBeginWorkYearForBZ supplies A0057 for
                            // column A0201, and GetF4 fills the company when none was cut earlier.
                            A0057 = GetBaseInfoClass.GetBeginWorkYearForBZ(F5V);
                            if (A068V == "")
                            {
                                A068V = GetBaseInfoClass.GetF4(F5V);

                            }
                        }
                        // F5V is passed as the Text parameter @strF2 into column F1 instead of
                        // being concatenated, with straight single quotes turned into ’. The other
                        // columns are still built as text, and A0125 is set to the row's own ID.
                        vsql = "update ZPResumeInfo set F4='" + A068V.Replace("'", "''") + "',A0125='" + IDstr1 + "',A0201='" + A0057 + "',F1=@strF2,F2='" + F4V.Replace("'", "''") + "' where ID=" + IDstr1;
                        SqlCommand tCommand = new SqlCommand(vsql);

                        SqlParameter pra = tCommand.Parameters.Add("@strF2", SqlDbType.Text);
                        pra.Value = F5V.Replace("'", "’");
                        myda.ExecuteNonQuery(tCommand);


                        // The full text goes into ZPResumeInfo_3 under the new ID, with name,
                        // email and phone appended and separated by $$$. The appended values use ’
                        // for quotes, while the text itself has its quotes doubled.
                        vsql = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + IDstr1 + ",'" + getTxt.Replace("'", "''") + "$$$" + A005V.Replace("'", "’") + "$$$" + A025V.Replace("'", "’") + "$$$" + A020V.Replace("'", "’") + "$$$')";
                        myda2.ExecuteNonQuery(vsql);

                    }
                    catch (Exception)
                    {

                    }

                    //网站简历分析
                    try
                    {

                        // The second analysis parses sourceHtml and getTxt again. GetCVSource maps
                        // its integer result to the CVSource value. Its collections and properties
                        // such as PA0110 and Pemail supply the work, education and summary updates
                        // below.
                        FlagFoxmailResumeAnanly FlagFoxmailResumeAnanlyClass = new FlagFoxmailResumeAnanly();

                        int ReSize = FlagFoxmailResumeAnanlyClass.AnanlyResumeForNewWWW(sourceHtml, getTxt, getUser.ToString(), subject, true, true);

                        string CvSource = GetBaseInfo.GetCVSource(ReSize);
                        string F4V_2 = "";
                        string A06022 = "";



                        if (FlagFoxmailResumeAnanlyClass.alWork != null)
                        {
                            if (FlagFoxmailResumeAnanlyClass.alWork.Count > 0)
                            {
                                vsql = "";
                                foreach (TWork Item in FlagFoxmailResumeAnanlyClass.alWork)
                                {
                                    try
                                    {
                                        int IsCur = 0;
                                        // Dates are normalised by turning /, ., 年 and 月 into "-"
                                        // and removing 至, so "2018年3月" becomes "2018-3-". A
                                        // leading "-" on an end date longer than 3 characters is
                                        // removed first. An end date containing 至 or 今 is stored
                                        // empty with IsCur = 1.
                                        string BeginYear = Item.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        string EndYear = Item.strEnd;
                                        if (EndYear.IndexOf("-") == 0 && EndYear.Length > 3)
                                        {
                                            EndYear = EndYear.Substring(1, EndYear.Length - 1);
                                        }
                                        EndYear = EndYear.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        if (Item.strEnd.IndexOf("至") >= 0 || Item.strEnd.IndexOf("今") >= 0)
                                        {
                                            EndYear = "";
                                            IsCur = 1;

                                        }
                                        // Leftover HTML entities are cleaned: &#160; is removed,
                                        // &#x20; becomes a space, and any remaining "&#" is
                                        // removed. The first company and the first position in the
                                        // list are kept for the summary update of F4 and A0206.
                                        string Position = Item.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string Content = Item.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        string Company = Item.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        if (F4V_2.Trim() == "")
                                        {
                                            F4V_2 = Company;
                                        }
                                        if (A06022.Trim() == "")
                                        {
                                            A06022 = Position;

                                        }
                                        // All work rows are concatenated into one batch and run
                                        // with a single ExecuteNonQuery after the loop. An item
                                        // that throws while being built is skipped. If the batch
                                        // itself fails, no row is written, and the education, ID
                                        // and summary steps of this try block are skipped too.
                                        vsql = vsql + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" + IDstr1
                                         + ",'" + BeginYear.Replace("'", "''") + "','" + EndYear.Replace("'", "''") + "','" + Company.Replace("'", "''")
                                         + "','" + Position.Replace("'", "''") + "','" + Content.Replace("'", "''") + "',"
                                         + IsCur + ")";

                                    }
                                    catch (Exception)
                                    {
                                    }

                                }
                                // vsql was reset before the loop, so only the work inserts are
                                // executed here.
                                if (vsql.Trim() != "")
                                {
                                    myda.ExecuteNonQuery(vsql);

                                }
                            }
                        }

                        string school = "";
                        string major = "";
                        #region 大学信息

                        try
                        {
                            string EduVsql = "";
                            if (FlagFoxmailResumeAnanlyClass.alEducation != null && FlagFoxmailResumeAnanlyClass.alEducation.Count > 0)
                            {
                                // School and major come from the first education entry and are
                                // replaced by any later entry titled 大专 or 本科, so the last such
                                // entry wins. All education rows go in as one batch. Failures here
                                // are caught locally and do not stop the updates after it.
                                foreach (TWork Item in FlagFoxmailResumeAnanlyClass.alEducation)
                                {
                                    if (school == "")
                                    {
                                        school = Item.strCompany;
                                        major = Item.strDept;
                                    }
                                    else
                                    {
                                        if (Item.strTitle == "大专" || Item.strTitle == "本科")
                                        {
                                            school = Item.strCompany;
                                            major = Item.strDept;
                                        }
                                    }


                                    // Unlike work dates, the begin and end values are stored
                                    // unchanged, and a null begin or end is stored as an empty
                                    // string.
                                    EduVsql = EduVsql + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (" + IDstr1
                                        + ",'" + (Item.strBegin ?? "").Replace("'", "''") + "','" + (Item.strEnd ?? "").Replace("'", "''") + "','" + Item.strCompany.Replace("'", "''")
                                        + "','" + Item.strDept.Replace("'", "''") + "','" + Item.strTitle.Replace("'", "''") + "','" + Item.strDetail.Replace("'", "''") + "')";
                                }
                                if (EduVsql != "")
                                    myda.ExecuteNonQuery(EduVsql);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        #endregion




                        #region 简历ID

                        try
                        {
                            // The first "ID：" followed by digits in the text replaces the
                            // MessageID stored at insert with just those digits.
                            Regex rxe = new Regex("ID：[0-9]+");
                            Match ma = rxe.Match(getTxt);
                            gc = ma.Groups;
                            string gcV = gc[0].Value;
                            if (gcV != "")
                            {
                                vsql = "update zpresumeinfo set MessageID='" + gcV.Replace("ID：", "") + "' where id=" + IDstr1;
                                myda.ExecuteNonQuery(vsql);

                            }

                        }
                        catch (Exception)
                        {
                        }


                        #endregion

                        #region 简历信息更新
                        vsql = "";

                        // The summary update always writes A0110 and PX1 from the second parse. It
                        // overwrites F4, A0206, the name, the birth date, the residence (through
                        // FormatCity) and the email only when the second parse produced a value,
                        // so those results take precedence over the values cut from the text.
                        string A0110V = FlagFoxmailResumeAnanlyClass.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                        string PX1V = FlagFoxmailResumeAnanlyClass.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                        vsql = vsql + "update zpresumeinfo set A0110='" + A0110V.Replace("'", "''") + "',PX1='" + PX1V.Replace("'", "''") + "'";
                        if (F4V_2.Trim() != "")
                        {
                            vsql = vsql + ",F4='" + F4V_2.Replace("'", "''") + "'";
                        }
                        if (A06022.Trim() != "")
                        {
                            vsql = vsql + ",A0206='" + A06022.Replace("'", "''") + "'";
                        }
                        if (FlagFoxmailResumeAnanlyClass.Pusernamejob.Trim() != "")
                        {
                            vsql = vsql + ",A0101='" + FlagFoxmailResumeAnanlyClass.Pusernamejob.Replace("'", "''") + "'";
                        }
                        if (!Convert.IsDBNull(FlagFoxmailResumeAnanlyClass.PbirthDay) && FlagFoxmailResumeAnanlyClass.PbirthDay != null)
                        {
                            vsql = vsql + ",A0103='" + FlagFoxmailResumeAnanlyClass.PbirthDay.Replace("'", "''") + "'";

                        }

                        if (FlagFoxmailResumeAnanlyClass.PjuzhuAdd.Trim() != "")
                        {
                            vsql = vsql + ",A0112='" + GetBaseInfoClass.FormatCity(FlagFoxmailResumeAnanlyClass.PjuzhuAdd).Replace("'", "''") + "'";

                        }
                        if (FlagFoxmailResumeAnanlyClass.Pemail.Trim() != "")
                        {
                            vsql = vsql + ",A0122='" + FlagFoxmailResumeAnanlyClass.Pemail.Replace("'", "''") + "'";

                        }
                        if (CvSource.Trim() != "")
                        {

                            vsql = vsql + ",CVSource='" + CvSource + "'";

                        }

                        vsql = vsql + " where id=" + IDstr1;
                        myda.ExecuteNonQuery(vsql);
                        // School and Major are written only when both are non-blank.
                        if (school.Trim() != "" && major.Trim() != "")
                        {
                            vsql = "update zpresumeinfo set School='" + school.Replace("'", "''") + "',Major='" + major.Replace("'", "''") + "' where ID=" + IDstr1;
                            myda.ExecuteNonQuery(vsql);
                        }
                        #endregion

                    }
                    catch (Exception)
                    {
                    }

                }
                else
                {
                    // ExecuteScalar returned null, so no identity came back and none of the steps
                    // after the insert ran.
                    Flag = false;
                }

            }
            catch (Exception)
            {

                // Any exception from parsing, the duplicate query or the insert ends here, and the
                // caller gets false with no indication of which step failed.
                Flag = false;
            }

            return Flag;


        }


    }

}
