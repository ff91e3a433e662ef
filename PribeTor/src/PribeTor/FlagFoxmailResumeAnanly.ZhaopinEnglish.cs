/*
 * Parses one resume received as HTML in an English-labelled layout and copies the extracted values
 * into members of the partial class FlagFoxmailResumeAnanly. ClearHtml.parsehtmlEnglish first
 * reduces the HTML to plain text, and nearly every later step searches that text with fixed labels
 * or regular expressions, tries a chain of patterns and keeps the first non-empty result. Section
 * bodies are cut out by recording the positions of known headings in FlagItem lists and taking the
 * text from one heading to the nearest heading after it. Work history is split into TWork entries
 * collected in alWork, and education, project, expectation and salary text fill further members.
 * The method returns false only when the final assignment block throws; the other try blocks
 * swallow their exceptions, and steps outside them, including the basic fields, are not wrapped at
 * all.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using System.Data.SqlClient;
using System.Data.OleDb;

using System.Collections;
using System.Web;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Fills the class's resume members as side effects; the return value only reports whether
        /// the final assignment block finished. The getTxt argument is replaced at once by text
        /// derived from sourceHtml, so its incoming value plays no part.
        /// </summary>
        public bool FlagFoxmailInfoZhaoPinForEnglish(string sourceHtml, string getTxt,string getUser)
        {
            bool RS = true;
            GetBaseInfo gbi = new GetBaseInfo();
            ClearHtml ch = new ClearHtml();
            // All later text searches use this plain-text form. sourceHtml itself is used again
            // only by getName, getEmail, the last phone helper and GetZhaopinA02061.
            getTxt = ch.parsehtmlEnglish(sourceHtml);
            string gsql = "";
            string gf1 = "";
            string gf2 = "";
            string gf3 = "";
            string gf4 = "";
            string gf6 = "";
            string gf7 = "";
            string gf8 = "";
            string gf9 = "";
            string gf10 = "";
            string gf11 = "";

            // Name resolution starts with getName. Each block below runs only while gf3 is still
            // blank, so the first pattern that yields a value wins and the later ones are skipped.
            gf3 = gbi.getName(sourceHtml, getTxt);
            if(gf3.Trim() == "")
            {
                // Matches a space, two capitalised Latin words separated by a space, then 当前状态.
                // For ' Ab Cd当前状态' the label is removed and Trim drops the leading space, giving
                // 'Ab Cd'.
                Regex reData6 = new Regex("\\ [A-Z]{1}[a-z]+\\ [A-Z]{1}[a-z]+当前状态");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                // Group 0 of a failed Match is an empty string, and every block here uses that
                // empty value to detect no match.
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    gf3 = gf3.Replace("当前状态", "").Trim();
                }
            }
            if (gf3.Trim() == "")
            {
                // Matches two or three CJK characters, a gender character, a two-digit age with 岁
                // and a parenthesised year and month with 年 and 月. The name is the text in front
                // of the gender character.
                Regex reData6 = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    // IndexOf must return more than zero, so the cut happens only when at least
                    // one character stands before 男. If 男 is not found that way, 女 is tried the
                    // same way.
                    int iii = gf3.IndexOf("男");
                    if (iii > 0)
                    {
                        gf3 = gf3.Substring(0, iii);
                    }
                    else
                    {
                        iii = gf3.IndexOf("女");
                        if (iii > 0)
                        {
                            gf3 = gf3.Substring(0, iii);
                        }
                    }
                }
            }
            if (gf3.Trim() == "")
            {
                // Two or three CJK characters directly in front of the full-width-colon label
                // 当前状态：, with the label then removed.
                Regex reData6 = new Regex("[\\u4e00-\\u9fa5]{2,3}当前状态：");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    gf3 = gf3.Replace("当前状态：", "");
                }
            }
            if (gf3.Trim() == "")
            {
                // Requires the name to be followed by 手机：, exactly eleven digits, one gender
                // character and a two-digit age with 岁. The name is everything before 手机.
                Regex reData6 = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：[0-9]{11}[男女]{1}[0-9]{2}岁");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    int iii = gf3.IndexOf("手机");
                    if (iii > 0)
                    {
                        gf3 = gf3.Substring(0, iii);
                    }
                }
            }
            if (gf3.Trim() == "")
            {
                // Name enclosed by the literals 邀请加入 and 联系方式1. Both literals are removed and the
                // characters between them remain.
                Regex reData6 = new Regex("邀请加入[\\u4e00-\\u9fa5]{2,3}联系方式1");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    gf3 = gf3.Replace("邀请加入", "").Replace("联系方式1", "");
                }
            }
            if (gf3.Trim() == "")
            {
                // Looser form of the phone pattern: any two or three CJK characters before 手机：,
                // with nothing checked after the label.
                Regex reData6 = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    gf3 = gf3.Replace("手机：", "");
                }
            }
            if (gf3.Trim() == "")
            {
                // Name followed by a gender character, a bar, a one- or two-digit year count with
                // 年工作经验, and another bar. Cutting at 男| or 女| keeps only the name.
                Regex reData6 = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{1,2}年工作经验\\|");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    int iii = gf3.IndexOf("男|");
                    if (iii > 0)
                    {
                        gf3 = gf3.Substring(0, iii);
                    }
                    else
                    {
                        iii = gf3.IndexOf("女|");
                        if (iii > 0)
                        {
                            gf3 = gf3.Substring(0, iii);
                        }
                    }
                }
            }
            if (gf3.Trim() == "")
            {
                // Same steps as the previous block, but for the 年以上工作经验 wording of the experience
                // field.
                Regex reData6 = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{1,2}年以上工作经验\\|");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    int iii = gf3.IndexOf("男|");
                    if (iii > 0)
                    {
                        gf3 = gf3.Substring(0, iii);
                    }
                    else
                    {
                        iii = gf3.IndexOf("女|");
                        if (iii > 0)
                        {
                            gf3 = gf3.Substring(0, iii);
                        }
                    }
                }
            }
            if (gf3.Trim() == "")
            {
                // Fixed prefix, name, gender character, bar, birth year and month with 生, bar.
                // Regex.Replace deletes everything from the gender character onward and the prefix
                // literal is then removed, so only the name is left.
                Regex reData6 = new Regex("智联招聘[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月生\\|");
                Match ma6 = reData6.Match(getTxt);
                GroupCollection g6 = ma6.Groups;
                gf3 = g6[0].Value;
                if (gf3.Trim() != "")
                {
                    int iii = gf3.IndexOf("|");
                    if (iii > 0)
                    {
                        gf3 = Regex.Replace(gf3, "[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月生\\|", "").Replace("智联招聘", "");
                    }
                }
            }
            if (gf3.Trim() == "")
            {
                // Last resort for the name: GetNameIndex fills gf3 through its ref parameter.
                GetNameIndex(getTxt, ref gf3, "");
            }

            if(gf3.Trim() != "")
            {
                // The raw name passes through GetBaseInfo.FromatName and Trim. The result feeds
                // the pinyin code below and, much later, Pusernamejob after a few leading
                // characters are checked.
                gf3 = GetBaseInfo.FromatName(gf3).Trim();
            }

            if (gf3.Trim() != "")
            {
                PPYDM = GetBaseInfo.Convert(gf3, false);//姓名拼音
            }
            string gf13 = "";
            string strFemale = "FemaleAge";
            // Gender defaults to 男. Only the literal FemaleAge at a position above zero selects 女,
            // so a resume with no such marker, or with it at position 0, is recorded as male.
            if (getTxt.IndexOf(strFemale) > 0)
            {
                gf1 = "女";
            }
            else
            {
                gf1 = "男";
            }
            string str未婚 = "未婚";
            string str已婚 = "已婚";
            string str保密 = "保密";
            // All three markers are located first, and the if-chain then prefers 未婚 over 已婚 over
            // 保密, whichever appears earlier in the text. A result of zero or below counts as not
            // found, so gf2 stays empty when none of them occurs.
            int ii未婚 = gbi.GetMatchIndex(str未婚, getTxt);
            int ii已婚 = gbi.GetMatchIndex(str已婚, getTxt);
            int ii保密 = gbi.GetMatchIndex(str保密, getTxt);
            if (ii未婚 > 0)
            {
                gf2 = str未婚;
            }
            else if (ii已婚 > 0)
            {
                gf2 = str已婚;
            }
            else if (ii保密 > 0)
            {
                gf2 = str保密;
            }

            // Birth text comes from getBirthForZhiLianEnglish, with full-width opening and closing
            // parentheses then removed.
            gf4 = gbi.getBirthForZhiLianEnglish(getTxt).ToString();
            gf4 = gf4.Replace("（", "").Replace("）", "");
            // Email is read from the raw HTML rather than from the plain text.
            gf11 = gbi.getEmail(sourceHtml).ToString();
            // Phone extraction tries the helpers in the order 1, 3, 4, 2 on the plain text, and
            // only then helper 5 on the raw HTML. The first non-blank result is kept.
            string sphone = GetphoneZhaoPin1(getTxt);
            if (sphone.Trim() == "")
            {
                sphone = GetphoneZhaoPin3(getTxt);
            }
            if (sphone.Trim() == "")
            {
                sphone = GetphoneZhaoPin4(getTxt);
            }
            if (sphone.Trim() == "")
            {
                sphone = GetphoneZhaoPin2(getTxt);
            }
            if (sphone.Trim() == "")
            {
                sphone = GetphoneZhaoPin5(sourceHtml);
            }
            // Local time of parsing in 'yyyy-MM-dd HH:mm:ss' form. Of the values in this method,
            // only the gsql list uses it.
            gf9 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The residency value must be one run of Latin letters followed by a space and a bar,
            // so a two-word place name does not match and gf7 stays empty. The label and bar are
            // stripped, and GetBaseInfo.CityEnglishToChinese converts the remaining English name.
            Regex re = new Regex("Residency：[a-zA-Z]+\\ \\|");
            Match ma1 = re.Match(getTxt);
            GroupCollection g1 = ma1.Groups;
            gf7 = g1[0].Value;
            if (gf7.Trim() != "")
            {
                gf7 = GetBaseInfo.CityEnglishToChinese(gf7.Replace("Residency：", "").Replace("|", ""));
            }
            string strhukou = "户口：";
            // Household registration: the two characters right after 户口： are taken and trimmed.
            // Substring throws if fewer than two characters follow, and because this step is
            // outside every try block, that exception reaches the caller.
            int ihukou = gbi.GetMatchIndex(strhukou, getTxt);
            if (ihukou > 0)
            {
                gf8 = getTxt.Substring(ihukou + strhukou.Length, 2).Trim();
            }
            string gf5 = "";
            string strxueli = "教育经历";
            // getXueLi is given the text and the heading 教育经历 and returns the education level
            // placed in gf5.
            gf5 = gbi.getXueLi(getTxt, strxueli);

            // Builds a list of twelve single-quoted, comma-separated values in a fixed order. gf6,
            // gf10 and gf13 are still empty at this point.
            gsql = "'" + gf3 + "','" + gf1 + "','" + gf2 + "','" + gf4 + "','" + gf6 + "','" + gf9 + "'";
            gsql += ",'" + gf10 + "','" + gf7 + "','" + gf8 + "','" + gf11 + "','" + gf13 + "','" + gf5 + "'";
            // al holds the positions of the job-expectation labels. Each FlagItem pairs a position
            // in getTxt with its label, and a later block reads from one label up to the nearest
            // label after it.
            ArrayList al = new ArrayList();
            #region ArrayList排序
            string str7 = "期望工作性质";
            string str6 = "期望从事职业";
            string str8 = "期望从事行业";
            string str9 = "期望工作地区";
            string str10 = "期望月薪";
            string str11 = "目前状况";
            int ii7 = 0, ii6 = 0, ii8 = 0, ii9 = 0, ii10 = 0, ii11 = 0;
            string PeopleXingzhi = "";
            string PeopleJob = "";
            string PeopleIndus = "";
            string PeopleCity = "";
            ii7 = gbi.GetMatchIndex(str7, getTxt);
            al.Add(new FlagItem(ii7, str7));
            ii6 = gbi.GetMatchIndex(str6, getTxt);
            al.Add(new FlagItem(ii6, str6));
            ii8 = gbi.GetMatchIndex(str8, getTxt);
            al.Add(new FlagItem(ii8, str8));
            ii9 = gbi.GetMatchIndex(str9, getTxt);
            al.Add(new FlagItem(ii9, str9));
            ii10 = gbi.GetMatchIndex(str10, getTxt);
            al.Add(new FlagItem(ii10, str10));
            ii11 = gbi.GetMatchIndex(str11, getTxt);
            al.Add(new FlagItem(ii11, str11));

            // alWorkTitle holds positions of the major section headings. The education and project
            // blocks end their section at the nearest heading in this list that lies after the
            // section's own start.
            ArrayList alWorkTitle = new ArrayList();
            int ii工作经历1 = gbi.GetMatchIndex(" Work Experience ", getTxt);
            // Records whether the English heading was found before the index is replaced by the
            // Chinese pattern's result. The English work branch needs this flag as well as a
            // positive index.
            bool b英文工作经历 = ii工作经历1 >= 0;
            if (ii工作经历1 < 0)
            {
                ii工作经历1 = gbi.GetMatchIndex("工作经历[0-9]{4}\\/[0-9]{2}\\-", getTxt);
            }
            // Only the position of this entry decides section boundaries. Its text is a fixed
            // sample of the heading form.
            string str工作经历1 = "工作经历2011.11-";
            alWorkTitle.Add(new FlagItem(ii工作经历1, str工作经历1));
            // Project heading: 项目经历 followed by four digits, else 项目经验 followed by four digits.
            // str工作经历2 is set to whichever form was searched last, and its length enters the bound
            // check in the project block.
            int ii工作经历2 = gbi.GetMatchIndex("项目经历[0-9]{4}", getTxt);
            string str工作经历2 = "项目经历2011";
            if (ii工作经历2 < 0)
            {
                ii工作经历2 = gbi.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                str工作经历2 = "项目经验2011";
            }
            alWorkTitle.Add(new FlagItem(ii工作经历2, str工作经历2));
            // The education heading is searched with a space on each side, and the same spaced
            // string supplies the length that the education block skips.
            int ii教育经历 = gbi.GetMatchIndex(" Education ", getTxt);
            string str教育经历 = " Education ";
            alWorkTitle.Add(new FlagItem(ii教育经历, str教育经历));
            int ii培训经历 = gbi.GetMatchIndex(" Training ", getTxt);
            string str培训经历 = " Training ";
            alWorkTitle.Add(new FlagItem(ii培训经历, str培训经历));
            int iiIT技能 = gbi.GetMatchIndex(" Language Skills ", getTxt);
            string strIT技能 = " Language Skills ";
            alWorkTitle.Add(new FlagItem(iiIT技能, strIT技能));
            int ii语言能力 = gbi.GetMatchIndex(" Language Skills ", getTxt);
            string str语言能力 = " Language Skills ";
            alWorkTitle.Add(new FlagItem(ii语言能力, str语言能力));
            int ii专业技能 = gbi.GetMatchIndex(" Professional Skills ", getTxt);
            string str专业技能 = " Professional Skills ";
            alWorkTitle.Add(new FlagItem(ii专业技能, str专业技能));
            int ii宗教信仰 = gbi.GetMatchIndex("宗教信仰", getTxt);
            string str宗教信仰 = "宗教信仰";
            alWorkTitle.Add(new FlagItem(ii宗教信仰, str宗教信仰));
            int ii简历内容 = gbi.GetMatchIndex("简历内容", getTxt);
            string str简历内容 = "简历内容";
            alWorkTitle.Add(new FlagItem(ii简历内容, str简历内容));
            int ii附件简历 = gbi.GetMatchIndex("附件简历", getTxt);
            string str附件简历 = "附件简历";
            alWorkTitle.Add(new FlagItem(ii附件简历, str附件简历));
            int ii保存到我的电脑 = gbi.GetMatchIndex("保存到我的电脑", getTxt);
            string str保存到我的电脑 = "保存到我的电脑";
            alWorkTitle.Add(new FlagItem(ii保存到我的电脑, str保存到我的电脑));
            #endregion
            
            // Any exception inside this try, for example a negative length when the headings
            // appear in an unexpected order, is caught and ignored. alWork then keeps whatever
            // entries were added before the failure.
            try
            {
                string strWorkHistory = "";
                // English work section: it starts 17 characters after the heading position,
                // exactly the length of ' Work Experience ', and ends at the project heading, or
                // at the education heading when no project heading was found. Both positions must
                // be above zero.
                if (b英文工作经历 && ii工作经历1 > 0 && ii工作经历2 > 0)
                {
                    strWorkHistory = getTxt.Substring(ii工作经历1 + 17, ii工作经历2 - ii工作经历1 - 17);
                }
                else if (b英文工作经历 && ii工作经历1 > 0 && ii教育经历 > 0)
                {
                    strWorkHistory = getTxt.Substring(ii工作经历1 + 17, ii教育经历 - ii工作经历1 - 17);
                }

                // alWork is reset before either branch fills it, so entries left from an earlier
                // call are dropped.
                alWork = new ArrayList();
                if (strWorkHistory.Trim() != "")
                {
                    #region   工作经历
                    int iii = 0;
                    // Leftover tag fragments '/td>' and 'br>' are removed before the section is
                    // split into entries.
                    strWorkHistory = strWorkHistory.Replace("/td>", "").Replace("br>", "");
                    while (strWorkHistory.Trim() != "")
                    {
                        iii = iii + 1;
                        // Caps the split at 20 entries. The counter rises before the check, so the
                        // loop exits at the start of the 21st pass.
                        if (iii > 20)
                        {
                            break;
                        }
                        ArrayList alWork1 = new ArrayList();
                        TWork twork1 = new TWork();
                        // Finds where the next entry's date range begins. Searching from the
                        // second character skips the date that opens the current entry, and
                        // because the position is relative to that shortened string, adding 1
                        // converts it back. Example: if the next 'yyyy.mm - ' begins at character
                        // 40, the search returns 39, strWorkWo takes characters 0 to 39 and
                        // strWorkHistory resumes at 40.
                        int ii工作日期结束 = gbi.GetMatchIndex("[0-9]{4}\\.[0-9]{2} \\- ", strWorkHistory.Substring(1, strWorkHistory.Length - 1));
                        if (ii工作日期结束 < 0)
                        {
                            ii工作日期结束 = gbi.GetMatchIndex("[0-9]{4}\\/[0-9]{2}\\-", strWorkHistory.Substring(1, strWorkHistory.Length - 1));
                        }
                        string strWorkWo = "";
                        // A result of zero, meaning the next date starts at character 1, is
                        // treated like no further entry. The whole remainder then becomes the last
                        // entry, and the loop ends after it.
                        if (ii工作日期结束 > 0)
                        {
                            strWorkWo = strWorkHistory.Substring(0, ii工作日期结束 + 1);
                            strWorkHistory = strWorkHistory.Substring(ii工作日期结束 + 1, strWorkHistory.Length - ii工作日期结束 - 1);
                        }
                        else
                        {
                            strWorkWo = strWorkHistory;
                            strWorkHistory = "";
                        }
                        int ii至今 = 0;
                        // Detects an open-ended range in the dot form, then the slash form with
                        // one dash, then the slash form with two dashes. ii至今 becomes 1 only for
                        // the double-dash form, which selects the wider skip labels below.
                        Regex re0 = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今");
                        Match ma0 = re0.Match(strWorkWo);
                        GroupCollection g0 = ma0.Groups;
                        if (g0[0].Value == "")
                        {
                            re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-至今");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value == "")
                            {
                                re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-至今");
                                ma0 = re0.Match(strWorkWo);
                                g0 = ma0.Groups;
                                if (g0[0].Value != "")
                                {
                                    ii至今 = 1;
                                }
                            }
                        }
                        string str工作日期1 = "";
                        string str工作日期2 = "";
                        int ii工作日期1index = 0;
                        int ii工作日期2index = 0;
                        // No open-ended range: closed ranges are tried in the order 'yyyy.mm -
                        // yyyy.mm', 'yyyy/mm-yyyy/mm', 'yyyy/mm--yyyy/mm'. Again, only the
                        // double-dash form sets ii至今.
                        if (g0[0].Value == "")
                        {
                            re0 = new Regex("[0-9]{4}\\.[0-9]{2} \\- [0-9]{4}\\.[0-9]{2}");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value == "")
                            {
                                re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-[0-9]{4}\\/[0-9]{2}");
                                ma0 = re0.Match(strWorkWo);
                                g0 = ma0.Groups;
                                if (g0[0].Value == "")
                                {
                                    re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-[0-9]{4}\\/[0-9]{2}");
                                    ma0 = re0.Match(strWorkWo);
                                    g0 = ma0.Groups;
                                    if (g0[0].Value != "")
                                    {
                                        ii至今 = 1;
                                    }
                                }
                            }
                            if (g0[0].Value != "")
                            {
                                // The first 7 characters give the start month, for example
                                // "2011.04". The last 7 characters give the end month.
                                twork1.strBegin = g0[0].Value.Substring(0, 7);
                                twork1.strEnd = g0[0].Value.Substring(g0[0].Value.Length - 7, 7);
                                if (ii至今 == 0)
                                {
                                    // The matched range's own length is what gets skipped to
                                    // reach the company name.
                                    str工作日期1 = g0[0].Value;
                                    ii工作日期1index = g0[0].Index;
                                    alWork1.Add(new FlagItem(ii工作日期1index, str工作日期1));
                                    // Only the Index of alWork1 entries is read later, when
                                    // looking for the nearest marker after a field, so this label
                                    // text is a sample. The end-date search skips the first 15
                                    // characters of the entry, and its result is relative to that
                                    // offset.
                                    str工作日期2 = "-2011.04";
                                    ii工作日期2index = strWorkWo.Substring(15, strWorkWo.Length - 15).IndexOf("-" + twork1.strEnd);
                                    alWork1.Add(new FlagItem(ii工作日期2index, str工作日期2));
                                }
                                else
                                {
                                    // Double-dash range: the sample label '2011.04 -- 2011.04' is
                                    // 18 characters long, and that length is skipped from the
                                    // match start to reach the company name.
                                    str工作日期1 = "2011.04 -- 2011.04";
                                    ii工作日期1index = g0[0].Index;
                                    alWork1.Add(new FlagItem(ii工作日期1index, str工作日期1));
                                    str工作日期2 = "-- 2011.04";
                                    ii工作日期2index = strWorkWo.Substring(15, strWorkWo.Length - 15).IndexOf("-" + twork1.strEnd);
                                    alWork1.Add(new FlagItem(ii工作日期2index, str工作日期2));
                                }
                            }
                        }
                        else
                        {
                            // Open-ended range: the start month is the first seven characters of
                            // the match and the end is fixed to 至今.
                            twork1.strBegin = g0[0].Value.Substring(0, 7);
                            twork1.strEnd = "至今";
                            if (ii至今 == 0)
                            {
                                str工作日期1 = g0[0].Value;
                                ii工作日期1index = g0[0].Index;
                                alWork1.Add(new FlagItem(ii工作日期1index, str工作日期1));
                                str工作日期2 = "- 至今";
                                // The search for '-至今' skips the first 10 characters of the entry,
                                // so the stored position is relative to character 10.
                                ii工作日期2index = strWorkWo.Substring(10, strWorkWo.Length - 10).IndexOf("-至今");
                                alWork1.Add(new FlagItem(ii工作日期2index, str工作日期2));
                            }
                            else
                            {
                                str工作日期1 = "2011.04 -- 至今";
                                ii工作日期1index = g0[0].Index;
                                alWork1.Add(new FlagItem(ii工作日期1index, str工作日期1));
                                str工作日期2 = "-- 至今";
                                ii工作日期2index = strWorkWo.Substring(10, strWorkWo.Length - 10).IndexOf("--至今");
                                alWork1.Add(new FlagItem(ii工作日期2index, str工作日期2));
                            }
                        }
                        // Duration in full-width brackets is tried as 'years and months', then
                        // years only, then months only; each later pattern runs only while the
                        // previous one failed. With no match, iiExperience stays 0 and
                        // strExperience stays '(', and the 0 position later turns off the title
                        // step that depends on it.
                        string strExperience = "(";
                        int iiExperience = 0;
                        re0 = new Regex("（[0-9]{0,2}\\ years\\ and\\ [0-9]{1,2}\\ months）");
                        ma0 = re0.Match(strWorkWo);
                        g0 = ma0.Groups;
                        if (g0[0].Value != "")
                        {
                            iiExperience = g0[0].Index;
                            strExperience = g0[0].Value;
                        }
                        if (g0[0].Value == "")
                        {
                            re0 = new Regex("（[0-9]{0,2}\\ years）");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value != "")
                            {
                                iiExperience = g0[0].Index;
                                strExperience = g0[0].Value;
                            }
                        }
                        if (g0[0].Value == "")
                        {
                            re0 = new Regex("（[0-9]{1,2}\\ months）");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value != "")
                            {
                                iiExperience = g0[0].Index;
                                strExperience = g0[0].Value;
                            }
                        }

                        alWork1.Add(new FlagItem(iiExperience, strExperience));
                       
                        // Industry is the first name from GetZhaoPinIndustryList that is followed
                        // by a bar at a position above zero. When none matches, strIndustry keeps
                        // the last name in the list (or stays empty for an empty list) and
                        // iiIndustry that name's search result, and both are still added to
                        // alWork1.
                        int iiIndustry = 0;
                        string strIndustry = "";
                        foreach (string stsd1 in GetZhaoPinIndustryList())
                        {
                            strIndustry = stsd1;
                            iiIndustry = strWorkWo.IndexOf(strIndustry + "|");
                            if (iiIndustry > 0)
                            {
                                twork1.strIndustry = strIndustry;
                                break;
                            }
                        }
                        alWork1.Add(new FlagItem(iiIndustry, strIndustry));
                        #region 月薪
                        // Salary: a 'min-maxRMB/Month' range, then an 'nRMB/Month以上' floor, then
                        // '|保密', then a 月薪： range. Each later pattern runs only while iWorkGz is
                        // 0, so a match at position 0 counts as no match and the next pattern is
                        // tried.
                        string sWorkGz = "";
                        int iWorkGz = 0;
                        re0 = new Regex("[0-9]{3,7}\\-[0-9]{3,7}RMB\\/Month");
                        ma0 = re0.Match(strWorkWo);
                        g0 = ma0.Groups;
                        if (g0[0].Value != "")
                        {
                            iWorkGz = g0[0].Index;
                            sWorkGz = g0[0].Value;
                            twork1.strGZ = sWorkGz;
                        }
                        if (iWorkGz == 0)
                        {
                            re0 = new Regex("[0-9]{3,7}RMB\\/Month以上");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value != "")
                            {
                                iWorkGz = g0[0].Index;
                                sWorkGz = g0[0].Value;
                                twork1.strGZ = sWorkGz;
                            }
                        }
                        if (iWorkGz == 0)
                        {
                            re0 = new Regex("\\|保密");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value != "")
                            {
                                iWorkGz = g0[0].Index;
                                sWorkGz = g0[0].Value;
                                twork1.strGZ = sWorkGz;
                            }
                        }
                        if (iWorkGz == 0)
                        {
                            re0 = new Regex("月薪：[0-9]{4,5}\\-[0-9]{4,5}");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value != "")
                            {
                                iWorkGz = g0[0].Index;
                                sWorkGz = g0[0].Value;
                                twork1.strGZ = sWorkGz;
                            }
                        }
                        #endregion
                        alWork1.Add(new FlagItem(iWorkGz, sWorkGz));

                        // For each label the English form is tried first, and the Chinese form is
                        // used only when the English one is absent. The chosen label's own length
                        // is later skipped when slicing, so the stored string must be the form
                        // that was found.
                        string str企业性质 = "Type Of Company：";
                        int ii企业性质 = strWorkWo.IndexOf(str企业性质);
                        if (ii企业性质 < 0)
                        {
                            str企业性质 = "企业性质:";
                            ii企业性质 = strWorkWo.IndexOf(str企业性质);
                        }
                        alWork1.Add(new FlagItem(ii企业性质, str企业性质));

                        string str规模 = "Company Size：";
                        int ii规模 = strWorkWo.IndexOf(str规模);
                        if (ii规模 < 0)
                        {
                            str规模 = "规模:";
                            ii规模 = strWorkWo.IndexOf(str规模);
                        }
                        alWork1.Add(new FlagItem(ii规模, str规模));

                        string str工作描述 = "Description：";
                        int ii工作描述 = strWorkWo.IndexOf(str工作描述);
                        if (ii工作描述 < 0)
                        {
                            str工作描述 = "工作描述";
                            ii工作描述 = strWorkWo.IndexOf(str工作描述);
                        }
                        alWork1.Add(new FlagItem(ii工作描述, str工作描述));

                        string str工作业绩 = "工作业绩：";
                        int ii工作业绩 = strWorkWo.IndexOf(str工作业绩);
                        if (ii工作业绩 < 0)
                        {
                            str工作业绩 = "工作业绩:";
                            ii工作业绩 = strWorkWo.IndexOf(str工作业绩);
                        }
                        alWork1.Add(new FlagItem(ii工作业绩, str工作业绩));

                        string str月薪 = "月薪：";
                        int ii月薪 = strWorkWo.IndexOf(str月薪);
                        if (ii月薪 < 0)
                        {
                            str月薪 = "月薪:";
                            ii月薪 = strWorkWo.IndexOf(str月薪);
                        }
                        alWork1.Add(new FlagItem(ii月薪, str月薪));

                        // Company name: the text from the end of the date label to the nearest
                        // marker in alWork1 after the date. Example: for '2011.04 - 2011.11Abcd
                        // Efg（1 years）...', the date is at 0 with length 17 and the duration
                        // bracket is the nearest marker at 25, so the company is the 8 characters
                        // 'Abcd Efg'. Markers that were not found carry -1 and are never chosen.
                        if (ii工作日期1index >= 0)
                        {
                            int index = 1000000;
                            foreach (FlagItem fi in alWork1)
                            {
                                if (fi.Index > ii工作日期1index && fi.Index < index)
                                {
                                    index = fi.Index;
                                }
                            }
                            // When no marker follows the date, index stays 1000000 and this bound
                            // check fails for any shorter text. strCompany then keeps the value
                            // TWork gives it, and the bar-based fallback below may apply.
                            if (index - ii工作日期1index - str工作日期1.Length < getTxt.Length)
                            {
                                twork1.strCompany = strWorkWo.Substring(ii工作日期1index + str工作日期1.Length, index - ii工作日期1index - str工作日期1.Length).Replace("：", "").Replace(":", "");
                            }

                            if (twork1.strCompany != "")
                            {
                                // Only the part before the first bar is kept as the company.
                                int ii1 = twork1.strCompany.IndexOf("|");
                                if (ii1 > 0 && twork1.strCompany.Length > ii1)
                                {
                                    twork1.strCompany = twork1.strCompany.Substring(0, ii1);
                                }
                            }


                        }
                        if (twork1.strCompany.Trim() == "")
                        {
                            // Fallback company when the step above left it blank: the text before
                            // the first bar, with the start and end months and every dash removed.
                            // Spaces are not trimmed, so '2011.04 - 2011.11 Abc|...' gives '
                            // Abc' with three leading spaces.
                            int iidefault = strWorkWo.IndexOf("|");
                            if (iidefault > 0)
                            {
                                string strdefault = strWorkWo.Substring(0, iidefault);
                                if (twork1.strBegin != "")
                                {
                                    strdefault = strdefault.Replace(twork1.strBegin, "");
                                }
                                if (twork1.strEnd != "")
                                {
                                    strdefault = strdefault.Replace(twork1.strEnd, "");
                                }
                                strdefault = strdefault.Replace("-", "");
                                twork1.strCompany = strdefault;
                            }
                        }

                        // Company type: the text after its label up to the nearest later marker,
                        // with colons and bars removed, stored in strCity of the entry.
                        if (ii企业性质 >= 0)
                        {
                            int index = 1000000;
                            foreach (FlagItem fi in alWork1)
                            {
                                if (fi.Index > ii企业性质 && fi.Index < index)
                                {
                                    index = fi.Index;
                                }
                            }
                            if (index - ii企业性质 - str企业性质.Length < getTxt.Length)
                            {
                                twork1.strCity = strWorkWo.Substring(ii企业性质 + str企业性质.Length, index - ii企业性质 - str企业性质.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        // Title: the text after the duration bracket up to the nearest later
                        // marker. A trailing bar is dropped; if a bar remains after position 0,
                        // the part after it is kept unless that part is blank, in which case only
                        // the bars are removed. Example: 'Internet|Sales Manager|' becomes
                        // 'Internet|Sales Manager' and then 'Sales Manager'. The industry name is
                        // then deleted from the title.
                        if (iiExperience > 0)
                        {
                            int index = 1000000;
                            foreach (FlagItem fi in alWork1)
                            {
                                if (fi.Index > iiExperience && fi.Index < index)
                                {
                                    index = fi.Index;
                                }
                            }
                            if (index - iiExperience - strExperience.Length < getTxt.Length)
                            {
                                string strDefaultTitle = strWorkWo.Substring(iiExperience + strExperience.Length, index - iiExperience - strExperience.Length);
                                #region     岗位名称
                                if (strDefaultTitle.Length > 0 && strDefaultTitle.Substring(strDefaultTitle.Length - 1, 1) == "|")
                                {
                                    strDefaultTitle = strDefaultTitle.Substring(0, strDefaultTitle.Length - 1);
                                }
                                twork1.strTitle = strDefaultTitle;
                                int ii前面工作经历 = twork1.strTitle.IndexOf("|");
                                if (ii前面工作经历 > 0)
                                {
                                    if (twork1.strTitle.Substring(ii前面工作经历 + 1, twork1.strTitle.Length - ii前面工作经历 - 1).Trim() == "")
                                    {
                                        twork1.strTitle = twork1.strTitle.Replace("|", "").Trim();
                                    }
                                    else
                                    {
                                        twork1.strTitle = twork1.strTitle.Substring(ii前面工作经历 + 1, twork1.strTitle.Length - ii前面工作经历 - 1);
                                    }
                                }
                                if (strIndustry.Trim() != "")
                                {
                                    twork1.strTitle = twork1.strTitle.Replace(strIndustry, "");
                                }
                                #endregion
                            }
                        }
                        else
                        {
                            // Without a duration bracket but with a company-size label, each
                            // industry name is tried in a pattern '|…name|'. The loop does not
                            // stop at a match, so the last matching name sets the title. The name
                            // goes into the pattern as raw regex text, and the inner catch passes
                            // over any name for which building or matching the pattern throws.
                            if (ii规模 > 0)
                            {
                                ArrayList listIndus = GetZhaoPinIndustryList();
                                foreach (string sss in listIndus)
                                {
                                    try
                                    {
                                        re0 = new System.Text.RegularExpressions.Regex("\\|.+" + sss + "\\|");
                                        ma0 = re0.Match(strWorkWo);
                                        g0 = ma0.Groups;
                                        if (g0[0].Value != "")
                                        {
                                            // After 'name|' is removed, only the text after the
                                            // last bar is kept, provided that bar has at least two
                                            // characters after it.
                                            twork1.strTitle = g0[0].Value.Replace(sss + "|", "");
                                            int iindex = twork1.strTitle.LastIndexOf("|");
                                            if (iindex > 0 && iindex < twork1.strTitle.Length - 2)
                                            {
                                                twork1.strTitle = twork1.strTitle.Substring(iindex + 1, twork1.strTitle.Length - iindex - 1);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                            }
                            else if (iWorkGz > 0 && twork1.strGZ.Trim() != "")
                            {
                                // With a salary but no size label, the title is the text between
                                // bars that ends with the salary text, with the bars and the
                                // salary then removed.
                                re0 = new System.Text.RegularExpressions.Regex("\\|.+\\|" + twork1.strGZ);
                                ma0 = re0.Match(strWorkWo);
                                g0 = ma0.Groups;
                                if (g0[0].Value != "")
                                {
                                    twork1.strTitle = g0[0].Value;
                                    twork1.strTitle = twork1.strTitle.Replace("|", "").Replace(twork1.strGZ, "");
                                }
                            }
                        }

                        // Detail text runs from the description label to the end of the entry,
                        // else from the size label, else from the salary position. Line breaks are
                        // added after 。, ； and ; and before the lettered items A、 through L、.
                        if (ii工作描述 > 0)
                        {
                            twork1.strDetail = strWorkWo.Substring(ii工作描述, strWorkWo.Length - ii工作描述).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "").Replace("A、","\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (ii规模 > 0)
                        {
                            twork1.strDetail = strWorkWo.Substring(ii规模, strWorkWo.Length - ii规模).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (iWorkGz > 0)
                        {
                            twork1.strDetail = strWorkWo.Substring(iWorkGz, strWorkWo.Length - iWorkGz).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        // An entry is stored only when a company or a title was found. Otherwise
                        // it is dropped and the loop moves on to the next piece.
                        if (twork1.strCompany.Trim() != "" || twork1.strTitle.Trim() != "")
                        {
                            string strdefaultIndustry = "";
                            if (twork1.strTitle.Trim() != "")
                            {
                                // ZhaopinTitleReplaceIndustry returns the cleaned title and
                                // reports an industry through its ref argument, and that value
                                // replaces whatever the industry loop set.
                                twork1.strTitle = ZhaopinTitleReplaceIndustry(twork1.strTitle.Trim(), ref strdefaultIndustry);
                                twork1.strIndustry = strdefaultIndustry;
                            }

                            if (twork1.strTitle.Trim() == "")
                            {
                                // Title fallback from the size field: one digit with 人, an
                                // optional 以上, the title, a bar and one digit. For
                                // '500-999人销售经理|2' the match is '9人销售经理|2'; removing '9人' gives
                                // '销售经理|2', and dropping the last two characters leaves '销售经理'.
                                Regex userJobTest7_1 = new Regex("[0-9]{1}人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z\\/]+\\|[0-9]{1}");
                                Match mUserJobTest7_1 = userJobTest7_1.Match(strWorkWo);
                                GroupCollection gUserJobTest7_1 = mUserJobTest7_1.Groups;
                                twork1.strTitle = gUserJobTest7_1[0].Value;
                                if (twork1.strTitle.Trim() != "")
                                {
                                    twork1.strTitle = twork1.strTitle.Replace("0人", "").Replace("9人", "").Replace("以上", "");
                                    if (twork1.strTitle.Length > 3)
                                    {
                                        twork1.strTitle = twork1.strTitle.Substring(0, twork1.strTitle.Length-2);
                                    }
                                }
                                if (twork1.strTitle.Trim() == "")
                                {
                                    // Same pattern without the trailing digit. Only the final bar
                                    // is dropped, and only when more than two characters remain.
                                    userJobTest7_1 = new Regex("[0-9]{1}人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z\\/]+\\|");
                                    mUserJobTest7_1 = userJobTest7_1.Match(strWorkWo);
                                    gUserJobTest7_1 = mUserJobTest7_1.Groups;
                                    twork1.strTitle = gUserJobTest7_1[0].Value;
                                    if (twork1.strTitle.Trim() != "")
                                    {
                                        twork1.strTitle = twork1.strTitle.Replace("0人", "").Replace("9人", "").Replace("以上", "");
                                        if (twork1.strTitle.Length > 2)
                                        {
                                            twork1.strTitle = twork1.strTitle.Substring(0, twork1.strTitle.Length - 1);
                                        }
                                    } 
                                }
                                
                            }

                            if (twork1.strTitle.Trim() == "")
                            {
                                // Last title fallback: GetWorkInfoTitleIndex fills the title
                                // through its ref parameter.
                                GetWorkInfoTitleIndex(strWorkWo, ref twork1.strTitle);
                            }

                            if (twork1.strDetail.Trim() != "")
                            {
                                // Adds line breaks before bullets, the report-to, subordinate and
                                // achievement labels, and 1、, （1）, 1。. The double-CRLF replacement
                                // runs twice, so runs of up to four breaks collapse to one.
                                twork1.strDetail = twork1.strDetail.Replace("●", "\r\n●").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("业绩描述：", "\r\n业绩描述：").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                // When the detail contains no 'yyyy.m' date, the collapse of
                                // doubled breaks is applied twice more.
                                re0 = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                ma0 = re0.Match(twork1.strDetail);
                                g0 = ma0.Groups;
                                if (g0[0].Value == "")
                                {
                                    twork1.strDetail = twork1.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                            }
                            alWork.Add(twork1);
                        }
                        // The loop also ends once the remainder has been used up by the last
                        // entry.
                        if (strWorkHistory == "")
                        {
                            break;
                        }
                    }
                    #endregion
                }
                else
                {
                    // Chinese layout: the work heading directly followed by 'yyyy/mm--', else by
                    // 'yyyy/mm-'. The position is also added to alWorkTitle, so it can end the
                    // education or project section later.
                    ii工作经历1 = gbi.GetMatchIndex("工作经历[0-9]{4}\\/[0-9]{2}\\-\\-", getTxt);
                    str工作经历1 = "工作经历2011/11--";
                    if (ii工作经历1 < 0)
                    {
                        ii工作经历1 = gbi.GetMatchIndex("工作经历[0-9]{4}\\/[0-9]{2}\\-", getTxt);
                        str工作经历1 = "工作经历2011/11-";
                    }
                    alWorkTitle.Add(new FlagItem(ii工作经历1, str工作经历1));
                    strWorkHistory = "";
                    // The section starts 4 characters past the heading, the length of 工作经历, and
                    // ends at the project heading, or at the education heading when no project
                    // heading was found.
                    if (ii工作经历1 > 0 && ii工作经历2 > 0)
                    {
                        strWorkHistory = getTxt.Substring(ii工作经历1 + 4, ii工作经历2 - ii工作经历1 - 4);
                    }
                    else if (ii工作经历1 > 0 && ii教育经历 > 0)
                    {
                        strWorkHistory = getTxt.Substring(ii工作经历1 + 4, ii教育经历 - ii工作经历1 - 4);
                    }

                    alWork = new ArrayList();
                    if (strWorkHistory.Trim() != "")
                    {
                        #region   工作经历
                        int iii = 0;
                        while (strWorkHistory.Trim() != "")
                        {
                            iii = iii + 1;
                            if (iii > 20)
                            {
                                break;
                            }
                            ArrayList alWork1 = new ArrayList();
                            TWork twork1 = new TWork();
                            // In this layout entries are split only at the double-dash form
                            // 'yyyy/mm--', using the same one-character offset search as the
                            // English branch.
                            int ii工作日期结束 = gbi.GetMatchIndex("[0-9]{4}\\/[0-9]{2}\\-\\-", strWorkHistory.Substring(1, strWorkHistory.Length - 1));
                            string strWorkWo = "";
                            if (ii工作日期结束 > 0)
                            {
                                strWorkWo = strWorkHistory.Substring(0, ii工作日期结束 + 1);
                                strWorkHistory = strWorkHistory.Substring(ii工作日期结束 + 1, strWorkHistory.Length - ii工作日期结束 - 1);
                            }
                            else
                            {
                                strWorkWo = strWorkHistory;
                                strWorkHistory = "";
                            }
                            // Open-ended range, double-dash form first. Unlike the English branch
                            // no flag is set, and the matched text itself becomes the skip label.
                            Regex re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-至今");
                            Match ma0 = re0.Match(strWorkWo);
                            GroupCollection g0 = ma0.Groups;
                            if (g0[0].Value == "")
                            {
                                re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-至今");
                                ma0 = re0.Match(strWorkWo);
                                g0 = ma0.Groups;
                            }
                            string str工作日期1 = "";
                            string str工作日期2 = "";
                            int ii工作日期1index = 0;
                            int ii工作日期2index = 0;
                            if (g0[0].Value == "")
                            {
                                // Closed ranges: for '2011/04--2011/11' the end month is the text
                                // from character 9 on, '2011/11'. The single-dash form takes it
                                // from character 8. The sample labels have the same lengths as
                                // real matches, 16 and 15 characters.
                                re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-[0-9]{4}\\/[0-9]{2}");
                                ma0 = re0.Match(strWorkWo);
                                g0 = ma0.Groups;
                                if (g0[0].Value != "")
                                {
                                    twork1.strBegin = g0[0].Value.Substring(0, 7);
                                    twork1.strEnd = g0[0].Value.Substring(9, g0[0].Value.Length - 9);
                                    str工作日期1 = "2011/04--2011/04";
                                    ii工作日期1index = g0[0].Index;
                                    alWork1.Add(new FlagItem(ii工作日期1index, str工作日期1));
                                    str工作日期2 = "--2011.04";
                                    ii工作日期2index = strWorkWo.Substring(15, strWorkWo.Length - 15).IndexOf("-" + twork1.strEnd);
                                    alWork1.Add(new FlagItem(ii工作日期2index, str工作日期2));
                                }
                                else
                                {
                                    re0 = new Regex("[0-9]{4}\\/[0-9]{2}\\-[0-9]{4}\\/[0-9]{2}");
                                    ma0 = re0.Match(strWorkWo);
                                    g0 = ma0.Groups;
                                    if (g0[0].Value != "")
                                    {
                                        twork1.strBegin = g0[0].Value.Substring(0, 7);
                                        twork1.strEnd = g0[0].Value.Substring(8, g0[0].Value.Length - 8);
                                        str工作日期1 = "2011/04-2011/04";
                                        ii工作日期1index = g0[0].Index;
                                        alWork1.Add(new FlagItem(ii工作日期1index, str工作日期1));
                                        str工作日期2 = "-2011.04";
                                        ii工作日期2index = strWorkWo.Substring(14, strWorkWo.Length - 14).IndexOf("-" + twork1.strEnd);
                                        alWork1.Add(new FlagItem(ii工作日期2index, str工作日期2));
                                    }
                                }
                            }
                            else
                            {
                                twork1.strBegin = g0[0].Value.Substring(0, 7);
                                twork1.strEnd = "至今";
                                str工作日期1 = g0[0].Value;
                                ii工作日期1index = g0[0].Index;
                                alWork1.Add(new FlagItem(ii工作日期1index, str工作日期1));
                                str工作日期2 = "-至今";
                                ii工作日期2index = strWorkWo.Substring(10, strWorkWo.Length - 10).IndexOf("-至今");
                                alWork1.Add(new FlagItem(ii工作日期2index, str工作日期2));
                            }
                            string strExperience = "";
                            int iiExperience = -1;
                            // Duration such as '（2年3个月）' in full-width brackets. Every part inside
                            // is optional, so even '（）' matches. iiExperience stays -1 when
                            // nothing matches.
                            re0 = new Regex("（[0-9]{0,2}[年]{0,1}[0-9]{0,2}[个]{0,1}[月]{0,1}）");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value != "")
                            {
                                iiExperience = g0[0].Index;
                                strExperience = g0[0].Value;
                            }
                            alWork1.Add(new FlagItem(iiExperience, strExperience));
                            #region 行业
                            // Industry lookup works as in the English branch: the first list name
                            // followed by a bar above position 0, otherwise the last name tried.
                            int iiIndustry = 0;
                            string strIndustry = "";
                            foreach (string stsd1 in GetZhaoPinIndustryList())
                            {
                                strIndustry = stsd1;
                                iiIndustry = strWorkWo.IndexOf(strIndustry + "|");
                                if (iiIndustry > 0)
                                {
                                    twork1.strIndustry = strIndustry;
                                    break;
                                }
                            }
                            alWork1.Add(new FlagItem(iiIndustry, strIndustry));
                            #endregion
                            #region 月薪
                            // Salary patterns are tried in the order yuan-per-month range, 'n元以下',
                            // '|保密', then a 月薪： range. Here each is tried only when the previous
                            // pattern found nothing, whatever the position of a match.
                            string sWorkGz = "";
                            int iWorkGz = 0;
                            re0 = new Regex("[0-9]{3,7}\\-[0-9]{3,7}元\\/月");
                            ma0 = re0.Match(strWorkWo);
                            g0 = ma0.Groups;
                            if (g0[0].Value != "")
                            {
                                iWorkGz = g0[0].Index;
                                sWorkGz = g0[0].Value;
                                twork1.strGZ = sWorkGz;
                            }
                            else
                            {
                                re0 = new Regex("[0-9]{4,6}元以下");
                                ma0 = re0.Match(strWorkWo);
                                g0 = ma0.Groups;
                                if (g0[0].Value != "")
                                {
                                    iWorkGz = g0[0].Index;
                                    sWorkGz = g0[0].Value;
                                    twork1.strGZ = sWorkGz;
                                }
                                else
                                {
                                    re0 = new Regex("\\|保密");
                                    ma0 = re0.Match(strWorkWo);
                                    g0 = ma0.Groups;
                                    if (g0[0].Value != "")
                                    {
                                        iWorkGz = g0[0].Index;
                                        sWorkGz = g0[0].Value;
                                        twork1.strGZ = sWorkGz;
                                    }
                                    else
                                    {
                                        re0 = new Regex("月薪：[0-9]{4,5}\\-[0-9]{4,5}");
                                        ma0 = re0.Match(strWorkWo);
                                        g0 = ma0.Groups;
                                        if (g0[0].Value != "")
                                        {
                                            iWorkGz = g0[0].Index;
                                            sWorkGz = g0[0].Value;
                                            twork1.strGZ = sWorkGz;
                                        }
                                    }
                                }
                            }
                            alWork1.Add(new FlagItem(iWorkGz, sWorkGz));
                            #endregion

                            // The first bar in the entry serves as a marker. The title is read
                            // from just after it up to the next marker.
                            string str企业性质 = "|";
                            int ii企业性质 = strWorkWo.IndexOf(str企业性质);
                            alWork1.Add(new FlagItem(ii企业性质, str企业性质));

                            string str规模 = "规模:";
                            int ii规模 = strWorkWo.IndexOf(str规模);
                            alWork1.Add(new FlagItem(ii规模, str规模));

                            string str工作描述 = "工作描述：";
                            int ii工作描述 = strWorkWo.IndexOf(str工作描述);
                            alWork1.Add(new FlagItem(ii工作描述, str工作描述));

                            string str工作业绩 = "工作业绩：";
                            int ii工作业绩 = strWorkWo.IndexOf(str工作业绩);
                            alWork1.Add(new FlagItem(ii工作业绩, str工作业绩));

                            string str月薪 = "月薪：";
                            int ii月薪 = strWorkWo.IndexOf(str月薪);
                            alWork1.Add(new FlagItem(ii月薪, str月薪));

                            // Company: the text after the date label up to the nearest later
                            // marker, with colons removed. Because the first bar is itself a
                            // marker, a bar right after the company name ends it there.
                            if (ii工作日期1index >= 0)
                            {
                                int index = 1000000;
                                foreach (FlagItem fi in alWork1)
                                {
                                    if (fi.Index > ii工作日期1index && fi.Index < index)
                                    {
                                        index = fi.Index;
                                    }
                                }
                                if (index - ii工作日期1index - str工作日期1.Length < getTxt.Length)
                                {
                                    twork1.strCompany = strWorkWo.Substring(ii工作日期1index + str工作日期1.Length, index - ii工作日期1index - str工作日期1.Length).Replace("：", "").Replace(":", "");
                                }
                            }
                            // Title: a trailing bar is dropped; if a bar remains after position 0,
                            // the part after it is kept unless blank. The industry name is then
                            // removed, as in the English branch.
                            if (ii企业性质 > 0)
                            {
                                int index = 1000000;
                                foreach (FlagItem fi in alWork1)
                                {
                                    if (fi.Index > ii企业性质 && fi.Index < index)
                                    {
                                        index = fi.Index;
                                    }
                                }
                                if (index - ii企业性质 - str企业性质.Length < getTxt.Length)
                                {
                                    string strDefaultTitle = strWorkWo.Substring(ii企业性质 + str企业性质.Length, index - ii企业性质 - str企业性质.Length);
                                    if (strDefaultTitle.Length > 0 && strDefaultTitle.Substring(strDefaultTitle.Length - 1, 1) == "|")
                                    {
                                        strDefaultTitle = strDefaultTitle.Substring(0, strDefaultTitle.Length - 1);
                                    }
                                    twork1.strTitle = strDefaultTitle;
                                    int ii前面工作经历 = twork1.strTitle.IndexOf("|");
                                    if (ii前面工作经历 > 0)
                                    {
                                        if (twork1.strTitle.Substring(ii前面工作经历 + 1, twork1.strTitle.Length - ii前面工作经历 - 1).Trim() == "")
                                        {
                                            twork1.strTitle = twork1.strTitle.Replace("|", "").Trim();
                                        }
                                        else
                                        {
                                            twork1.strTitle = twork1.strTitle.Substring(ii前面工作经历 + 1, twork1.strTitle.Length - ii前面工作经历 - 1);
                                        }
                                    }
                                    if (strIndustry.Trim() != "")
                                    {
                                        twork1.strTitle = twork1.strTitle.Replace(strIndustry, "");
                                    }
                                }
                            }
                            // Detail starts at the salary match, else at the industry match. The
                            // salary text is removed and line breaks are added after 。, ； and ;.
                            if (iWorkGz > 0)
                            {
                                twork1.strDetail = strWorkWo.Substring(iWorkGz, strWorkWo.Length - iWorkGz).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "");
                                if (sWorkGz != null && sWorkGz != "")
                                {
                                    twork1.strDetail = twork1.strDetail.Replace(sWorkGz, "");
                                }
                            }
                            else if (iiIndustry > 0)
                            {
                                twork1.strDetail = strWorkWo.Substring(iiIndustry, strWorkWo.Length - iiIndustry).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "");
                                if (sWorkGz != null && sWorkGz != "")
                                {
                                    twork1.strDetail = twork1.strDetail.Replace(sWorkGz, "");
                                }
                            }
                            if (twork1.strCompany.Trim() != "" || twork1.strTitle.Trim() != "")
                            {
                                string strdefaultIndustry = "";
                                if (twork1.strTitle.Trim() != "")
                                {
                                    twork1.strTitle = ZhaopinTitleReplaceIndustry(twork1.strTitle.Trim(), ref strdefaultIndustry);
                                    // Here the helper's industry replaces the entry's industry
                                    // only if one had already been found in the entry.
                                    if (twork1.strIndustry.Trim() != "")
                                    {
                                        twork1.strIndustry = strdefaultIndustry;
                                    }
                                }
                                // When the title comes out as 保密, the text between a closing
                                // full-width bracket and '|保密' is used instead. It is cut to 25
                                // characters when longer than 30.
                                if (twork1.strTitle == "保密")
                                {
                                    re0 = new Regex("）[\\u4e00-\\u9fa5a-zA-Z]+\\|保密");
                                    ma0 = re0.Match(strWorkWo);
                                    g0 = ma0.Groups;
                                    if (g0[0].Value != "")
                                    {
                                        twork1.strTitle = g0[0].Value.Replace("）", "").Replace("|保密", "");
                                        if (twork1.strTitle.Length > 30)
                                        {
                                            twork1.strTitle = twork1.strTitle.Substring(0, 25);
                                        }
                                    }
                                }
                                if (twork1.strDetail.Trim() != "")
                                {
                                    // Line breaks are added before the report-to, subordinate,
                                    // achievement and numbered-item labels, and doubled breaks are
                                    // collapsed twice.
                                    twork1.strDetail = twork1.strDetail.Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("业绩描述：", "\r\n业绩描述：").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                                alWork.Add(twork1);

                            }
                            if (strWorkHistory == "")
                            {
                                break;
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
            }
            string strEduHistory = "";
            try
            {
                // Runs only when the English heading was found above position 0. The end is the
                // nearest alWorkTitle heading after it; with none, iii stays 1000000, the bound
                // check fails for ordinary texts, and the else-if branch takes everything to the
                // end of the text instead.
                if (ii教育经历 > 0)
                {
                    int iii = 1000000;
                    foreach (FlagItem fi in alWorkTitle)
                    {
                        if (fi.Index > ii教育经历 && fi.Index < iii)
                        {
                            iii = fi.Index;
                        }
                    }
                    if (iii - ii教育经历 - str教育经历.Length < getTxt.Length)
                    {
                        // The whole " Education " header, 11 characters long, is skipped. Any
                        // Chinese "教育经历" left in the text is removed.
                        strEduHistory = getTxt.Substring(ii教育经历 + str教育经历.Length, iii - ii教育经历 - str教育经历.Length).Replace("教育经历", "");
                        // Marks school names and degrees: a tab after 大学 and 学院, and a tab before
                        // plus a line break after Bachelor, 大专, Master, 博士 and MBA.
                        strEduHistory = strEduHistory.Replace("大学", "大学\t").Replace("学院", "学院\t");
                        strEduHistory = strEduHistory.Replace("Bachelor", "\tBachelor\r\n").Replace("大专", "\t大专\r\n").Replace("Master", "\tMaster\r\n").Replace("博士", "\t博士\r\n").Replace("MBA", "\tMBA\r\n");
                        //获取学历，学校，专业
                        PA0110 = strEduHistory;
                        // School: the first run of two to ten characters from 一 to 龥 ending in 大学,
                        // else ending in 学院. PA0110 then gets an extra tab before the school name.
                        Regex reSchool = new Regex("[一-龥]{2,10}大学");
                        Match ma = reSchool.Match(strEduHistory);
                        GroupCollection g = ma.Groups;
                        if (g[0].Value.Trim() != "")
                        {
                            PSchool = g[0].Value.Trim(); ;
                            PA0110 = PA0110.Replace(PSchool, "\t" + PSchool);
                        }
                        else
                        {
                            reSchool = new Regex("[一-龥]{2,10}学院");
                            ma = reSchool.Match(strEduHistory);
                            g = ma.Groups;
                            if (g[0].Value.Trim() != "")
                            {
                                PSchool = g[0].Value.Trim(); ;
                                PA0110 = PA0110.Replace(PSchool, "\t" + PSchool);
                            }
                        }
                    }
                    else if (iii ==1000000)
                    {
                        // The remainder is taken from 10 characters past the heading position,
                        // with 教育经历 and the fixed phrase 更多该职位人才精准推荐 removed wherever they appear.
                        strEduHistory = getTxt.Substring(ii教育经历 + 10, getTxt.Length - ii教育经历 - 10).Replace("教育经历", "").Replace("更多该职位人才精准推荐", "");
                        strEduHistory = strEduHistory.Replace("大学", "大学\t").Replace("学院", "学院\t");
                        strEduHistory = strEduHistory.Replace("Bachelor", "\tBachelor\r\n").Replace("大专", "\t大专\r\n").Replace("Master", "\tMaster\r\n").Replace("博士", "\t博士\r\n").Replace("MBA", "\tMBA\r\n");
                        //获取学历，学校，专业
                        PA0110 = strEduHistory;
                        Regex reSchool = new Regex("[一-龥]{2,10}大学");
                        Match ma = reSchool.Match(strEduHistory);
                        GroupCollection g = ma.Groups;
                        if (g[0].Value.Trim() != "")
                        {
                            PSchool = g[0].Value.Trim(); ;
                            PA0110 = PA0110.Replace(PSchool, "\t" + PSchool);
                        }
                        else
                        {
                            reSchool = new Regex("[一-龥]{2,10}学院");
                            ma = reSchool.Match(strEduHistory);
                            g = ma.Groups;
                            if (g[0].Value.Trim() != "")
                            {
                                PSchool = g[0].Value.Trim(); ;
                                PA0110 = PA0110.Replace(PSchool, "\t" + PSchool);
                            }
                        }
                    }
                }
                // GetEducationalExperience is called with the whole text whether or not the
                // English heading was found, inside the same try.
                GetEducationalExperience(getTxt, 0);
            }
            catch (Exception ex)
            {
            }

            string strProject = "";
            try
            {
                // Project section: from 4 characters past the project heading, the length of 项目经历
                // or 项目经验, to the nearest later heading in alWorkTitle. With no later heading,
                // index stays 1000000, the bound check fails and PPX1 is not set.
                if (ii工作经历2 > 0)
                {
                    int index = 1000000;
                    foreach (FlagItem fi in alWorkTitle)
                    {
                        if (fi.Index > ii工作经历2 && fi.Index < index)
                        {
                            // Entries whose label is one of these field names are passed over as
                            // boundaries, so the project text continues past them.
                            if (fi.Value == "手机" || fi.Value == "公司：" || fi.Value == "项目职务：" || fi.Value == "所在公司：" || fi.Value == "项目简介：" || fi.Value == "项目职责：" || fi.Value == "项目业绩：" || fi.Value == "职务：")
                            {
                            }
                            else
                            {
                                index = fi.Index;
                            }
                        }
                    }
                    if (index - ii工作经历2 - str工作经历2.Length < getTxt.Length)
                    {
                        strProject = getTxt.Substring(ii工作经历2 + 4, index - ii工作经历2 - 4).Replace("项目经历", "");
                        // Line breaks are added before the environment, tool, responsibility,
                        // description, browser and hardware labels, and after 。 and ；.
                        strProject = strProject.Replace("软件环境：", "\r\n软件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("责任描述：", "\r\n责任描述：").Replace("项目描述：", "\r\n项目描述：").Replace("兼容浏览器：", "\r\n兼容浏览器：").Replace("硬件环境：", "\r\n硬件环境：").Replace("。", "。\r\n").Replace("；", "；\r\n");
                        PPX1 = strProject;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Expectation fields: each value runs from the end of its label to the nearest other
            // expectation label that follows, with colons removed. When the label is the last one,
            // index stays 1000000, the check fails and the value stays empty.
            if (ii6 > 0)
            {
                int index = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ii6 && fi.Index < index)
                    {
                        index = fi.Index;
                    }
                }
                if (index != -10000 && getTxt.Length > (index - ii6 - str6.Length))
                {
                    PeopleJob = getTxt.Substring(ii6 + str6.Length, index - ii6 - str6.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (ii8 > 0)
            {
                int index = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ii8 && fi.Index < index)
                    {
                        index = fi.Index;
                    }
                }
                if (index != -10000 && getTxt.Length > (index - ii8 - str8.Length))
                {
                    PeopleIndus = getTxt.Substring(ii8 + str8.Length, index - ii8 - str8.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (ii9 > 0)
            {
                int index = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ii9 && fi.Index < index)
                    {
                        index = fi.Index;
                    }
                }
                if (index != -10000 && getTxt.Length > (index - ii9 - str9.Length))
                {
                    PeopleCity = getTxt.Substring(ii9 + str9.Length, index - ii9 - str9.Length).Replace("：", "").Replace(":", "");
                    // City text over 100 characters is cut to 99 and its single quotes are
                    // doubled. Shorter text keeps its quotes as they are.
                    if (PeopleCity.Length > 100)
                    {
                        PeopleCity = PeopleCity.Substring(0, 99).Replace("'", "''");
                    }
                }
            }

            #region
            string strGZ = "";
            string strCity = "";
            string sworkYear = "";
            // Job-seeking status: the first of these phrases found above position 0 becomes
            // sworkYear. Later steps may replace it, and PA0206 falls back to it at the end.
            string stremailFuX = "我目前处于离职状态，可立即上岗";
            string str0_1Fux = "我目前在职，正考虑换个新环境（如有合适的工作机会，到岗时间一个月左右）";
            string strateFux = "我对现有工作还算满意，如有更好的工作机会，我也可以考虑。（到岗时间另议）";
            string strNBFux = "应届毕业生";
            string strDfux = "目前暂无跳槽打算";
            {
                string[] strFuXAry = new string[] { stremailFuX, str0_1Fux, strateFux, strNBFux, strDfux };
                foreach (string stremailFuXTemp in strFuXAry)
                {
                    if (gbi.GetMatchIndex(stremailFuXTemp, getTxt) > 0)
                    {
                        sworkYear = stremailFuXTemp.ToString();
                        break;
                    }
                }
            }

            // Expected salary bracket: the first listed string found above position 0, tried from
            // lowest to highest and then 保密. The result ends up in PqiwangGZ.
            string str1000 = "1000元/月以下";
            string str1000_2000 = "1000-2000元/月";
            string str2000_4000 = "2001-4000元/月";
            string str4000_6000 = "4001-6000元/月";
            string str6000_8000 = "6001-8000元/月";
            string str8000_10000 = "8001-10000元/月";
            string str10000_15000 = "10001-15000元/月";
            string str15000_25000 = "15000-25000元/月";
            string str25000 = "25000元/月以上";
            string strSave = "保密";

            {
                string[] strMaoYiAry = new string[] { str1000, str1000_2000, str2000_4000, str4000_6000, str6000_8000, str8000_10000, str10000_15000, str15000_25000, str25000, strSave };
                foreach (string strMaoYiTemp in strMaoYiAry)
                {
                    if (gbi.GetMatchIndex(strMaoYiTemp, getTxt) > 0)
                    {
                        strGZ = strMaoYiTemp.ToString();
                        break;
                    }
                }
            }
            string str1年工作经验 = "1年工作经验";
            string str2年工作经验 = "2年工作经验";
            string str3年工作经验 = "3年工作经验";
            string str4年工作经验 = "4年工作经验";
            string str5年工作经验 = "5年工作经验";
            string str6年工作经验 = "6年工作经验";
            string str7年工作经验 = "7年工作经验";
            string str8年工作经验 = "8年工作经验";
            string str9年工作经验 = "9年工作经验";
            string str10年工作经验 = "10年工作经验";
            string str15年工作经验 = "15年工作经验";
            string str20年工作经验 = "20年工作经验";
            string str25年工作经验 = "25年工作经验";
            string str30年工作经验 = "30年工作经验";
            string str11年工作经验 = "11年工作经验";
            string str12年工作经验 = "12年工作经验";
            string str13年工作经验 = "13年工作经验";

            {
                // The two-digit values 11, 12, 13, 15 and 25 are tried first because each contains
                // a single-digit string, such as 1年工作经验 inside 11年工作经验, that would otherwise match
                // first. 10, 20 and 30 contain no other listed string, so they can come later. The
                // result goes into strCity and then PnianxinJob.
                string[] str工作年限Ary = new string[] { str11年工作经验, str12年工作经验, str13年工作经验, str15年工作经验, str25年工作经验, str1年工作经验, str2年工作经验, str3年工作经验, str4年工作经验, str5年工作经验, str6年工作经验, str7年工作经验, str8年工作经验, str9年工作经验, str10年工作经验, str20年工作经验, str30年工作经验 };

                foreach (string str_wk_6 in str工作年限Ary)
                {
                    if (gbi.GetMatchIndex(str_wk_6.ToString(), getTxt) > 0)
                    {
                        strCity = str_wk_6.Trim().ToString();
                        break;
                    }
                }
            }

            // If no year count was found, the coarser descriptive phrases are tried in list order.
            if (strCity == "")
            {
                string str在读学生 = "在读学生";
                string str应届毕业生 = "应届毕业生";
                string str一年以上 = "一年以上";
                string str二年以上 = "二年以上";
                string str三年以上 = "三年以上";
                string str五年以上 = "五年以上";
                string str八年以上 = "八年以上";
                string str十年以上 = "十年以上";
                string str两年以下 = "两年以下";
                string[] str对应年经Ary = new string[] { str在读学生, str应届毕业生, str一年以上, str二年以上, str三年以上, str五年以上, str八年以上, str十年以上, str两年以下 };
                foreach (string stN_1 in str对应年经Ary)
                {
                    if (gbi.GetMatchIndex(stN_1.ToString(), getTxt) > 0)
                    {
                        strCity = stN_1.Trim().ToString();
                        break;
                    }
                }
            }

            string PRemark = "";
            string PeopleWorkMiaoshu = "";
            string strLanguage = "";
            string PZhiye1 = "";
            try
            {
                // An exception in the section parsing below is caught and ignored, and the
                // assignments after it still run with whatever values had been set.
                try
                {
                    // Chinese section headings are collected in alQiw, so each section can be cut
                    // at the nearest heading that follows it.
                    string str期望职务 = "求职意向";
                    string str自我评价 = "自我评价";
                    string str工作经历 = "工作经历";
                    string str项目经验 = "项目经验";
                    string str教育经历Cn = "教育经历";
                    string str证书 = "证书";
                    string str语言能力Cn = "语言能力";
                    string strIT技能Cn = "IT技能";
                    string str培训经历Cn = "培训经历";
                    string str专业技能Cn = "专业技能";
                    string str特长职业目标 = "特长职业目标";
                    string str在校情况 = "在校情况";
                    string str实践经验 = "实践经验";
                    ArrayList alQiw = new ArrayList();

                    int ii期望职务 = gbi.GetMatchIndex(str期望职务, getTxt);
                    alQiw.Add(new FlagItem(ii期望职务, str期望职务));

                    int ii自我评价 = -1;
                    int ii工作经历 = -1;
                    int ii项目经验 = -1;
                    int ii教育经历Cn = -1;
                    int ii证书 = -1;
                    int ii语言能力Cn = -1;
                    int iiIT技能Cn = -1;
                    int ii培训经历Cn = -1;
                    int ii专业技能Cn = -1;
                    int ii特长职业目标 = -1;
                    int ii在校情况 = -1;
                    int ii实践经验 = -1;

                    string testC = "";

                    testC = getTxt;

                    ii自我评价 = gbi.GetMatchIndex(str自我评价, testC);
                    alQiw.Add(new FlagItem(ii自我评价, str自我评价));
                    ii工作经历 = gbi.GetMatchIndex(str工作经历, testC);
                    alQiw.Add(new FlagItem(ii工作经历, str工作经历));
                    ii项目经验 = gbi.GetMatchIndex(str项目经验, testC);
                    alQiw.Add(new FlagItem(ii项目经验, str项目经验));
                    ii教育经历Cn = gbi.GetMatchIndex(str教育经历Cn, testC);
                    alQiw.Add(new FlagItem(ii教育经历Cn, str教育经历Cn));
                    ii证书 = gbi.GetMatchIndex(str证书, testC);
                    alQiw.Add(new FlagItem(ii证书, str证书));
                    ii语言能力Cn = gbi.GetMatchIndex(str语言能力Cn, testC);
                    alQiw.Add(new FlagItem(ii语言能力Cn, str语言能力Cn));
                    iiIT技能Cn = gbi.GetMatchIndex(strIT技能Cn, testC);
                    alQiw.Add(new FlagItem(iiIT技能Cn, strIT技能Cn));
                    ii培训经历Cn = gbi.GetMatchIndex(str培训经历Cn, testC);
                    alQiw.Add(new FlagItem(ii培训经历Cn, str培训经历Cn));
                    ii专业技能Cn = gbi.GetMatchIndex(str专业技能Cn, testC);
                    alQiw.Add(new FlagItem(ii专业技能Cn, str专业技能Cn));
                    ii特长职业目标 = gbi.GetMatchIndex(str特长职业目标, testC);
                    alQiw.Add(new FlagItem(ii特长职业目标, str特长职业目标));
                    ii在校情况 = gbi.GetMatchIndex(str在校情况, testC);
                    alQiw.Add(new FlagItem(ii在校情况, str在校情况));
                    ii实践经验 = gbi.GetMatchIndex(str实践经验, testC);
                    alQiw.Add(new FlagItem(ii实践经验, str实践经验));

                    // 教育经历
                    if (ii教育经历Cn > 0)
                    {
                        // Education text for PRemark runs up to the next heading, or when none
                        // follows, to the end of the text capped at 400 characters. Single quotes
                        // are doubled.
                        int index = 1000000;
                        foreach (FlagItem fi in alQiw)
                        {
                            if (fi.Index > ii教育经历Cn && fi.Index < index)
                            {
                                index = fi.Index;
                            }
                        }
                        if (index != 1000000 && (index - ii教育经历Cn - str教育经历Cn.Length) < testC.Length)
                        {
                            PRemark = testC.Substring(ii教育经历Cn + str教育经历Cn.Length, index - ii教育经历Cn - str教育经历Cn.Length).Replace("'", "''");
                        }
                        else if (index == 1000000)
                        {
                            PRemark = getTxt.Substring(ii教育经历Cn + str教育经历Cn.Length, getTxt.Length - ii教育经历Cn - str教育经历Cn.Length).Replace("'", "''");
                            if (PRemark.Length > 400)
                            {
                                PRemark = PRemark.Substring(0, 400);
                            }
                        }
                    }
                    // 工作经历
                    if (ii工作经历 > 0)
                    {
                        // Work text runs up to the next heading and is trimmed. With no later
                        // heading it stays empty, and the field parsing below is skipped.
                        int index = 1000000;
                        foreach (FlagItem fi in alQiw)
                        {
                            if (fi.Index > ii工作经历 && fi.Index < index)
                            {
                                index = fi.Index;
                            }
                        }
                        if (index != 1000000 && (index - ii工作经历 - str工作经历.Length) < testC.Length)
                        {
                            PeopleWorkMiaoshu = testC.Substring(ii工作经历 + str工作经历.Length, index - ii工作经历 - str工作经历.Length).Replace("'", "''").Trim();
                        }
                        // The work text is read as bar-separated fields. Field 1 gives PZhiye1 as
                        // the text after its last full-width colon. Without such a colon, the text
                        // after the first '）' becomes sworkYear (cleared if over 20 characters),
                        // and PZhiye1 becomes the text between 至今 and '（' when both are found in
                        // that order. PZhiye1 is then cut to 90 characters.
                        if (PeopleWorkMiaoshu != "")
                        {
                            string strExp = PeopleWorkMiaoshu;
                            int ii = strExp.IndexOf("|");
                            if (ii > 0 && strExp.Length > ii + 2)
                            {
                                PZhiye1 = strExp.Substring(0, ii);
                                int iiandex5 = PZhiye1.LastIndexOf("：");
                                if (iiandex5 > 0 && iiandex5 < PZhiye1.Length)
                                {
                                    PZhiye1 = PZhiye1.Substring(iiandex5 + 1, PZhiye1.Length - iiandex5 - 1);
                                }
                                else
                                {
                                    int iiindex9 = PZhiye1.IndexOf("）");
                                    if (iiindex9 > 0 && iiindex9 < PZhiye1.Length - 2)
                                    {
                                        sworkYear = PZhiye1.Substring(iiindex9 + 1, PZhiye1.Length - iiindex9 - 1);
                                        if (sworkYear.Length > 20)
                                        {
                                            sworkYear = "";
                                        }
                                    }
                                    int iiend = PZhiye1.IndexOf("至今");
                                    int iiindex50 = PZhiye1.IndexOf("（");
                                    if (iiend > 0 && iiindex50 > iiend)
                                    {
                                        PZhiye1 = PZhiye1.Substring(iiend + 2, iiindex50 - iiend - 2).Trim();
                                    }
                                }
                                if (PZhiye1.Length > 90)
                                {
                                    PZhiye1 = PZhiye1.Substring(0, 90);
                                }
                                // Field 2 fills sworkYear only while it is blank. Field 3 becomes
                                // PeopleIndus unless it is shorter than 6 characters or has a
                                // colon after position 0, in which case sworkYear is used.
                                // PeopleJob is set to the same value, replacing the expectation
                                // values read earlier. Each step needs a bar above position 0 with
                                // at least two characters after it.
                                strExp = strExp.Substring(ii + 1, strExp.Length - ii - 1);
                                ii = strExp.IndexOf("|");
                                if (ii > 0 && strExp.Length > ii + 2)
                                {
                                    if (sworkYear.Trim() == "")
                                    {
                                        sworkYear = strExp.Substring(0, ii);
                                    }
                                    strExp = strExp.Substring(ii + 1, strExp.Length - ii - 1);
                                    ii = strExp.IndexOf("|");
                                    if (ii > 0 && strExp.Length > ii + 2)
                                    {
                                        PeopleIndus = strExp.Substring(0, ii);
                                        if (PeopleIndus.Length < 6 || PeopleIndus.IndexOf(":") > 0)
                                        {
                                            PeopleIndus = sworkYear;
                                        }
                                        PeopleJob = PeopleIndus;
                                    }
                                }
                            }
                        }
                    }
                    // 语言能力
                    if (ii语言能力Cn > 0)
                    {
                        // Language text runs up to the next heading, or when none follows, to the
                        // end of the text capped at 200 characters, with single quotes doubled.
                        int index = 1000000;
                        foreach (FlagItem fi in alQiw)
                        {
                            if (fi.Index > ii语言能力Cn && fi.Index < index)
                            {
                                index = fi.Index;
                            }
                        }
                        if (index != 1000000 && (index - ii语言能力Cn - str语言能力Cn.Length) < testC.Length)
                        {
                            strLanguage = testC.Substring(ii语言能力Cn + str语言能力Cn.Length, index - ii语言能力Cn - str语言能力Cn.Length).Replace("'", "''");
                        }
                        else if (index == 1000000)
                        {
                            strLanguage = getTxt.Substring(ii语言能力Cn + str语言能力Cn.Length, getTxt.Length - ii语言能力Cn - str语言能力Cn.Length).Replace("'", "''");
                            if (strLanguage.Length > 200)
                            {
                                strLanguage = strLanguage.Substring(0, 200);
                            }
                        }
                    }
                    if (PeopleWorkMiaoshu.Trim() != "")
                    {
                        // GetBeginWorkYearForBZ derives PeopleXingzhi from the work text. When the
                        // work text is blank, PeopleXingzhi stays empty.
                        PeopleXingzhi = gbi.GetBeginWorkYearForBZ(PeopleWorkMiaoshu);
                    }
                }
                catch (Exception)
                {
                }

                GetBaseInfo kbi = new GetBaseInfo();
                // PF1 and PF2 take the education and work text with single quotes doubled. PF3
                // comes from GetF2 on the whole text.
                PF1 = PRemark.Replace("'", "''");
                PF2 = PeopleWorkMiaoshu.Replace("'", "''");
                PF3 = kbi.GetF2(getTxt);
                // First job dates: the work heading followed by four digits and 2 to 30 characters
                // drawn from digits, dots, slashes, dashes, 至今 and '（'. For
                // '工作经历2011.04-2011.11Abc（...' the match yields '2011.04-2011.11', which is split
                // at the first dash into WorkBegin1 '2011.04' and WorkEnd1 '2011.11'.
                re = new Regex("工作经历[0-9]{4}[\\.0-9\\/\\-至今（]{2,30}");
                ma1 = re.Match(getTxt);
                g1 = ma1.Groups;
                string strWorkDate = g1[0].Value;
                if (strWorkDate.Trim() != "")
                {
                    strWorkDate = strWorkDate.Replace("工作经历", "").Replace("：", "");
                    int iiDate = strWorkDate.IndexOf("-");
                    if (iiDate > 0)
                    {
                        WorkBegin1 = strWorkDate.Substring(0, iiDate);
                        WorkEnd1 = strWorkDate.Substring(iiDate + 1, strWorkDate.Length - iiDate - 1);
                    }
                    // Company for PF4: the same heading and dates followed by 2 to 25 characters
                    // and a '（' or bar. PF4 is the text between the end of WorkEnd1 and the first
                    // '（', or the first bar when no '（' is found above position 0. In the example
                    // WorkEnd1 sits at 12, '（' at 22, and PF4 is the 3 characters 'Abc'.
                    re = new Regex("工作经历[0-9]{4}[\\.0-9\\/\\-至今]{2,30}.{2,25}[（|]{1}");
                    ma1 = re.Match(getTxt);
                    g1 = ma1.Groups;
                    strWorkDate = g1[0].Value;
                    if (strWorkDate.Trim() != "")
                    {
                        int iiEnd = strWorkDate.IndexOf(WorkEnd1);
                        int iiCompanyEnd = strWorkDate.IndexOf("（");
                        if (iiCompanyEnd < 1)
                        {
                            iiCompanyEnd = strWorkDate.IndexOf("|");
                        }
                        if (iiEnd > 0 && iiCompanyEnd > 0 && iiCompanyEnd > iiEnd && iiCompanyEnd - iiEnd - WorkEnd1.Length > 0)
                        {
                            PF4 = strWorkDate.Substring(iiEnd + WorkEnd1.Length, iiCompanyEnd - iiEnd - WorkEnd1.Length).Replace("：", "");
                        }
                    }
                }
                else
                {
                    // No date right after the heading: up to 100 characters may come before a date
                    // that starts with 1 or 2. That date run is then split at its first dash into
                    // WorkBegin1 and WorkEnd1.
                    re = new Regex("工作经历.{1,100}[12]{1}[0-9\\/\\-至今（]{2,30}");
                    ma1 = re.Match(getTxt);
                    g1 = ma1.Groups;
                    strWorkDate = g1[0].Value;
                    if (strWorkDate.Trim() != "")
                    {
                        re = new Regex("[12]{1}[\\.0-9\\/\\-至今]{2,30}");
                        ma1 = re.Match(strWorkDate);
                        g1 = ma1.Groups;
                        strWorkDate = g1[0].Value;
                        if (strWorkDate.Trim() != "")
                        {
                            int iiDate = strWorkDate.IndexOf("-");
                            if (iiDate > 0)
                            {
                                WorkBegin1 = strWorkDate.Substring(0, iiDate);
                                WorkEnd1 = strWorkDate.Substring(iiDate + 1, strWorkDate.Length - iiDate - 1);
                            }
                        }
                        // PF4 is the trimmed text between WorkEnd1 and the first '（'. When PF4
                        // starts with a dot and is longer than 6 characters, its first three
                        // characters move onto WorkEnd1, so '.05Abcd' adds '.05' to WorkEnd1 and
                        // leaves PF4 as 'Abcd'.
                        re = new Regex("工作经历.{1,100}[12]{1}[0-9\\/\\-至今（]{2,30}.{1,100}（");
                        ma1 = re.Match(getTxt);
                        g1 = ma1.Groups;
                        strWorkDate = g1[0].Value;
                        if (strWorkDate.Trim() != "")
                        {
                            int iiEnd = strWorkDate.IndexOf(WorkEnd1);
                            int iiCompanyEnd = strWorkDate.IndexOf("（");
                            if (iiEnd > 0 && iiCompanyEnd > 0 && iiCompanyEnd > iiEnd && iiCompanyEnd - iiEnd - WorkEnd1.Length > 0)
                            {
                                PF4 = strWorkDate.Substring(iiEnd + WorkEnd1.Length, iiCompanyEnd - iiEnd - WorkEnd1.Length).Trim();
                                if (PF4.IndexOf(".") == 0 && PF4.Length > 6)
                                {
                                    WorkEnd1 += PF4.Substring(0, 3);
                                    PF4 = PF4.Substring(3, PF4.Length - 3).Trim();
                                }
                            }
                        }
                    }
                }
                // When both patterns leave PF4 empty, GetF4 and then GetF4_1 are tried.
                // GetCompanyCity then derives PCompanyCity from the company name.
                if (PF4 == "")
                {
                    PF4 = kbi.GetF4(getTxt).Trim();
                }
                if (PF4 == "")
                {
                    PF4 = kbi.GetF4_1(getTxt).Trim();
                }
                PCompanyCity = GetCompanyCity(PF4);

                // When the name is longer than two characters and begins with 市, 省, 京 or 海, that
                // first character is dropped. A name of two characters or fewer is never changed
                // here.
                if (gf3.Length > 2)
                {
                    string strFirst = gf3.Substring(0, 1);
                    if (strFirst == "市" || strFirst == "省" || strFirst == "京" || strFirst == "海")
                    {
                        gf3 = gf3.Substring(1, gf3.Length - 1);
                    }
                }
                Pusernamejob = gf3;
                // Pusernamejob also loses a leading 聘 under the same length rule, while gf3 itself
                // keeps it.
                if (Pusernamejob.Length > 2 && Pusernamejob.Substring(0, 1) == "聘")
                {
                    Pusernamejob = Pusernamejob.Substring(1, Pusernamejob.Length - 1);
                }
                PjobuseSex = gf1;
                // Birth text longer than 15 characters is cut to its first 12.
                if (gf4.Length > 15)
                {
                    gf4 = gf4.Substring(0, 12);
                }
                PbirthDay = gf4;
                PjuzhuAdd = gf7;
                PnianxinJob = strCity;
                Pemail = gf11;
                Pphone51job = sphone;
                PhukouAdd = gf8;
                PnamePYDM = gf13;
                Pxueli = gf5;
                PjobXingzhi = PeopleXingzhi;
                if (PeopleCity.Length > 100)
                {
                    PeopleCity = PeopleCity.Substring(0, 99);
                }
                if (PeopleCity != "")
                {
                    PqiwangWorkAddress = PeopleCity;
                }
                else
                {
                    // When no expectation city was read, the two characters from 一 to 龥 right
                    // after 期望工作地区： are used instead.
                    re = new Regex("期望工作地区：[一-龥]{2}");
                    ma1 = re.Match(getTxt);
                    g1 = ma1.Groups;
                    if (g1[0].Value.Trim() != "")
                    {
                        PqiwangWorkAddress = g1[0].Value.Trim().Replace("期望工作地区：", "");
                    }
                }
                PqiwangWorkJob = PeopleIndus;
                PqiwangZhineng = PeopleJob;
                if (strGZ.Length > 20)
                {
                    strGZ = strGZ.Substring(0, 19);
                }
                PqiwangGZ = strGZ;
                PjobXingzhi = PeopleXingzhi;
                string strSex = "";
                string strMonthSalary = "";
                // GetZhaopinA02061 returns a gender, PA0206 and a monthly salary through its ref
                // parameters.
                GetZhaopinA02061(sourceHtml, getTxt, ref strSex, ref PA0206, ref strMonthSalary, "");
                // Annual salary is computed only while PannualSalary is still empty and the
                // monthly figure passes IsNum: monthly times 12, integer-divided by 10000, so 8000
                // gives 96000 / 10000 = 9. A value that int.Parse cannot handle throws and is
                // caught below, making the method return false.
                if (PannualSalary == "" && strMonthSalary.Trim() != "" && GetBaseInfo.IsNum(strMonthSalary))
                {
                    PannualSalary = Convert.ToString(int.Parse(strMonthSalary) * 12 / 10000);
                }
                // PA0206 falls back to sworkYear when the helper left it blank.
                if (PA0206.Trim() == "")
                {
                    PA0206 = sworkYear;
                }
                PqiwangWorkJob = PeopleIndus;
            }
            catch
            {
                RS = false;
            }
            #endregion
            // RS is false only when the final assignment block threw. Failures in the other try
            // blocks are swallowed, and failures outside any try reach the caller instead of
            // producing a result.
            return RS;

        }
    } 
}
