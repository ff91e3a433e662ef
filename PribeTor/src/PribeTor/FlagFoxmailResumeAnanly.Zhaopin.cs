/*
 * Extracts candidate data from one resume, given as source HTML plus its flattened text, into
 * fields of this instance, and collects work entries as TWork objects in alWork.
 * FlagFoxmailInfoZhaoPin runs a fixed sequence. It first tries chains of regular expressions for
 * name, sex, birth date, phone, email and residence. It then finds heading positions that mark
 * where the work, education, project, self-assessment and intention spans start and end. Work
 * entries are split at company names taken from the HTML when those names also occur in the text,
 * and otherwise at date ranges and cut marks. Later stages read values set by earlier ones, so the
 * order of the stages matters.
 */
namespace PribeTor
{
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;
    using System.Web;

    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Returns true unless an exception escapes the final block that assigns results.
        /// Exceptions in the work, education and project sections are caught and discarded inside
        /// their own try blocks, so true does not mean every section was parsed. sourceHtml is the
        /// page markup and getTxt its flattened text. strFileName picks the format branches: an
        /// empty name, or one containing '.htm', is treated as HTML, while '.doc' and '.pdf' get
        /// their own splitting rules. Results are written to instance fields, not returned.
        /// </summary>
        public bool FlagFoxmailInfoZhaoPin(string sourceHtml, string getTxt, string getUser, string strFileName,
                                           bool blAnanlyProject)
        {
            // One GetBaseInfo instance serves every marker search below. The code treats a
            // negative GetMatchIndex result as not found, and in most places a result of 0 as
            // unusable too.
            GetBaseInfo baseInfo = new GetBaseInfo();
            // All of these start empty. Each one is filled by a chain of attempts that stops at
            // the first non-blank result, so the order of the attempts sets their priority.
            string userName = "";
            string sex = "";
            string birthDay = "";
            string hukouAdd = "";
            string juzhuAdd = "";
            string email = "";
            // regex, match and groups are reused by every pattern step. groups[0].Value is the
            // whole match and is empty when the pattern finds nothing, which is what every 'still
            // blank' test below relies on.
            Regex regex;
            Match match;
            GroupCollection groups;
            // With project analysis on, the text is rebuilt from the HTML after some tags are
            // turned into separators. With it off, the caller's getTxt is used unchanged.
            if (blAnanlyProject)
            {
                // Prefixes each skill-tag span with '$$$'. That marker is turned into six spaces
                // when work details are formatted later in this method, which keeps adjacent skill
                // tags apart.
                sourceHtml = sourceHtml.Replace("<span class=\"new-resume-detail-skill-tag\">", "$$$<span class=\"new-resume-detail-skill-tag\">");
                // An empty file name is handled like an HTML page. IndexOf(...) > 0 needs the
                // extension to come after at least one character, so a name that starts with
                // '.htm' does not qualify.
                if ((strFileName.IndexOf(".htm") > 0) || (strFileName == ""))
                {
                    // Each skillTag span becomes a full-width full stop, so tag labels do not run
                    // together in the flattened text. The pattern is greedy and '.' does not cross
                    // a newline, so one match runs from the first such span to the last '</span>'
                    // on the same line.
                    sourceHtml = Regex.Replace(sourceHtml, "<span style=\"\" class=\"skillTag\">.+</span>", "。");
                    // getTxt is replaced by text rebuilt from the modified HTML. Every later
                    // search in the method reads this rebuilt text.
                    getTxt = new ClearHtml().parsehtml1(sourceHtml);
                    // Two passes shrink runs of full stops. A run of four becomes two and then
                    // one, and a run of three becomes two and then one. A run of five ends as two,
                    // because each pass only replaces pairs that do not overlap.
                    getTxt = getTxt.Replace("。。", "。").Replace("。。", "。");
                }
                else if (strFileName.IndexOf(".doc") > 0)
                {
                    // For Word-derived HTML, each paragraph opened with exactly this style and
                    // font span becomes a full stop. The text is then rebuilt and collapsed the
                    // same way as in the HTML branch.
                    sourceHtml = Regex.Replace(sourceHtml, "<p style=\"margin-top:0pt; margin-bottom:0pt; text-align:justify; widows:0; orphans:0; font-size:10pt\"><span style=\"font-family:'PINGFANG SC SEMIBOLD'\">", "。");
                    getTxt = new ClearHtml().parsehtml1(sourceHtml);
                    getTxt = getTxt.Replace("。。", "。").Replace("。。", "。");
                }
            }
            // With the flag off, name, sex, birth date, phone and email all stay empty and are
            // assigned empty to the result fields at the end.
            if (blAnanlyProject)
            {
                // Records that the name came from the first HTML class pattern. Such a name skips
                // FromatName further down.
                bool nameFromHtml = false;
                // The general extractor runs first. Every step below is a fallback that only runs
                // while userName is still blank, so earlier steps win.
                userName = baseInfo.getName(sourceHtml, getTxt);
                // A name that starts with an HTML numeric character reference is decoded into real
                // characters.
                if (userName.IndexOf("&#") == 0)
                {
                    userName = HttpUtility.HtmlDecode(userName);
                }
                if (userName.Trim() == "")
                {
                    regex = new Regex("class=\"resume-basic-new__name\">[\\u4e00-\\u9fa5]{2,4}</span>");
                    match = regex.Match(sourceHtml);
                    groups = match.Groups;
                    // The match still includes the markup around the name. An empty value means no
                    // match, and the chain moves on.
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        // Removing the fixed opening markup and the closing tag leaves only the
                        // matched characters.
                        userName = userName.Replace("class=\"resume-basic-new__name\">", "").Replace("</span>", "");
                        nameFromHtml = true;
                    }
                }
                // Only for pages with no file name. This layout puts the name in a title
                // attribute, so the match ends with the attribute's closing quote and '>', and
                // both are removed.
                if ((strFileName.Trim() == "") && (userName.Trim() == ""))
                {
                    regex = new Regex("<span class=\"resume-basic-new__name\" title=\"[\\u4e00-\\u9fa5]{2,3}\">");
                    match = regex.Match(sourceHtml);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("<span class=\"resume-basic-new__name\" title=\"", "").Replace("\">", "");
                    }
                }
                if ((strFileName.Trim() == "") && (userName.Trim() == ""))
                {
                    // Older class name for the same name element. The tag text is stripped the
                    // same way as above.
                    regex = new Regex("class=\"resume-basic__name\">[\\u4e00-\\u9fa5]{2,3}</span>");
                    match = regex.Match(sourceHtml);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("class=\"resume-basic__name\">", "").Replace("</span>", "");
                    }
                }
                if ((strFileName.Trim() == "") && (userName.Trim() == ""))
                {
                    // Layout with the name in an h6 inside a user-name block. '</' is removed as
                    // the closing fragment.
                    regex = new Regex("class=\"user-name-mess\"><h6>[\\u4e00-\\u9fa5]{2,3}</");
                    match = regex.Match(sourceHtml);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("class=\"user-name-mess\"><h6>", "").Replace("</", "");
                    }
                }
                if ((strFileName.Trim() == "") && (userName.Trim() == ""))
                {
                    // Same older class with an extra is-pointer class.
                    regex = new Regex("class=\"resume-basic__name is-pointer\">[\\u4e00-\\u9fa5]{2,3}</");
                    match = regex.Match(sourceHtml);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("class=\"resume-basic__name is-pointer\">", "").Replace("</", "");
                    }
                }
                // From here the chain reads the flattened text. The name is the 2 or 3 characters
                // directly before the status label 当前状态, followed by either a full-width or an
                // ASCII colon.
                if (userName.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}当前状态[：\\:]{1}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "当前状态[：\\:]{1}", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Matches a name, the phone label 手机, an 11-digit number, sex and a two-digit
                    // age. For a two-character name the label starts at index 2, so Substring(0,
                    // 2) keeps exactly the name. The pattern needs at least two characters before
                    // the label, so that index is never 0 here.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：[0-9]{11}[男女]{1}[0-9]{2}岁");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        int length = userName.IndexOf("手机");
                        if (length > 0)
                        {
                            userName = userName.Substring(0, length);
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // The name sits between the invitation phrase 邀请加入 and the contact label
                    // 联系方式1, and both fixed pieces are removed.
                    regex = new Regex("邀请加入[\\u4e00-\\u9fa5]{2,3}联系方式1");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("邀请加入", "").Replace("联系方式1", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Matches name, sex, '|', N年工作经验 (years of work experience) and '|'. The cut
                    // at the first '男|' or '女|' keeps only what precedes the sex. For
                    // '甲乙男|5年工作经验|' the cut is at index 2 and the result is '甲乙'.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{1,2}年工作经验\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        int length = userName.IndexOf("男|");
                        if (length > 0)
                        {
                            userName = userName.Substring(0, length);
                        }
                        else
                        {
                            length = userName.IndexOf("女|");
                            if (length > 0)
                            {
                                userName = userName.Substring(0, length);
                            }
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // Same as the previous step, for the 'N years or more' wording 年以上工作经验.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{1,2}年以上工作经验\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        int length = userName.IndexOf("男|");
                        if (length > 0)
                        {
                            userName = userName.Substring(0, length);
                        }
                        else
                        {
                            length = userName.IndexOf("女|");
                            if (length > 0)
                            {
                                userName = userName.Substring(0, length);
                            }
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // The name follows a fixed site prefix and precedes sex and a '|YYYY年M月生|'
                    // birth marker. The tail is removed by a regex and the prefix by a plain
                    // Replace. The '|' check only confirms that the match reached the separator.
                    regex = new Regex("智联招聘[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月生\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        int barIndex = userName.IndexOf("|");
                        if (barIndex > 0)
                        {
                            userName = Regex.Replace(userName, "[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月生\\|", "").Replace("智联招聘", "");
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // Name followed by a fixed run of button and status labels that the flattened
                    // page places straight after it. The whole label run is removed in one
                    // Replace.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}已标记为不合适马上约一下下载简历如需联系方式请下载简历");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("已标记为不合适马上约一下下载简历如需联系方式请下载简历", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Name before the label 已标记为暂不合适 and a sex/age pair. The name part is 2 or 3
                    // characters, so a 3-character result starting with 日 is treated as one
                    // character of preceding text: '日甲乙' becomes '甲乙'. A 2-character result is
                    // kept as it is.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}已标记为暂不合适[男女]{1}\\/[0-9]{2}岁（");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "已标记为暂不合适[男女]{1}\\/[0-9]{2}岁（", "");
                        if ((userName.Length > 2) && (userName.Substring(0, 1) == "日"))
                        {
                            userName = userName.Substring(1, userName.Length - 1);
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // The bracket is a character class, not a list of words. [待沟通处理不合适有意向]{3}
                    // accepts any three of those characters, which covers three-character status
                    // labels such as 待沟通, 不合适 and 有意向 between the name and the sex, age and
                    // '（YYYY' that follow.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[待沟通处理不合适有意向]{3}[男女]{1}[0-9]{2}岁（[0-9]{4}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "[待沟通处理不合适有意向]{3}[男女]{1}[0-9]{2}岁（[0-9]{4}", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Same idea for a six-character label made only of characters from 已发测评邀请面试.
                    // The label and everything after it in the pattern are removed.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[已发测评邀请面试]{6}[男女]{1}[0-9]{2}岁（[0-9]{4}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "[已发测评邀请面试]{6}[男女]{1}[0-9]{2}岁（[0-9]{4}", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Site prefix, name, sex, marital status and a year-month, separated by '|'.
                    // [未已婚]{2} is again a character class and covers 未婚 and 已婚.
                    regex = new Regex("智联招聘[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[未已婚]{2}\\|[0-9]{4}年[0-9]{1,2}月");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "[男女]{1}\\|[未已婚]{2}\\|[0-9]{4}年[0-9]{1,2}月", "").Replace("智联招聘", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Name, sex, birth year-month and age, each followed by '|'. The step after it
                    // accepts the same layout without the age.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月\\|[0-9]{2}岁\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月\\|[0-9]{2}岁\\|", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月\\|");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "[男女]{1}\\|[0-9]{4}年[0-9]{1,2}月\\|", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Name between the link texts 查看详情 (view details) and 点击此处 (click here).
                    regex = new Regex("查看详情[\\u4e00-\\u9fa5]{2,3}点击此处");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("查看详情", "").Replace("点击此处", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Name before the applied-position label 应聘职位：. The generic word 候选人
                    // (candidate) is rejected, so the chain continues with the name blank.
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}应聘职位：");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = Regex.Replace(userName, "应聘职位：", "");
                        if (userName == "候选人")
                        {
                            userName = "";
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // Name between the picture link 查看大图 and the last-active label 最近活跃时间：.
                    regex = new Regex("查看大图[\\u4e00-\\u9fa5]{2,3}最近活跃时间：");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("查看大图", "").Replace("最近活跃时间：", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Same picture link, followed by the label 人才洞察 and a sex and age. Both ends
                    // are stripped, the second one by regex.
                    regex = new Regex("查看大图[\\u4e00-\\u9fa5]{2,3}人才洞察[男女]{1}[0-9]{2}岁");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("查看大图", "");
                        userName = Regex.Replace(userName, "人才洞察[男女]{1}[0-9]{2}岁", "");
                    }
                }
                // Only runs when a file name is given. Matches name, sex, two-digit age and a
                // year-month in ASCII brackets. The result is cut before the first 男, or else
                // before the first 女, and the cut must be past index 0.
                if ((userName.Trim() == "") && (strFileName.Trim() != ""))
                {
                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    userName = groups[0].Value;
                    if (userName.Trim() != "")
                    {
                        int length = userName.IndexOf("男");
                        if (length > 0)
                        {
                            userName = userName.Substring(0, length);
                        }
                        else
                        {
                            length = userName.IndexOf("女");
                            if (length > 0)
                            {
                                userName = userName.Substring(0, length);
                            }
                        }
                        // A 2- or 3-character match can be the tail of a neighbouring word rather
                        // than a name. These resume words and city names are rejected, which
                        // leaves the name blank for the fallbacks below.
                        if ((userName == "件简历") || (userName == "简历") || (userName == "北京") || (userName == "上海") || (userName == "深圳") || (userName == "广州") || (userName == "杭州") || (userName == "南京") || (userName == "成都") || (userName == "重庆") || (userName == "东莞") || (userName == "苏州") || (userName == "青岛") || (userName == "西安"))
                        {
                            userName = "";
                        }
                    }
                }
                // FromatName normalises names found by the text patterns. It is skipped for the
                // first HTML class match and for file names containing '.pdf' in lower case.
                if (!nameFromHtml && ((userName.Trim() != "") && (strFileName.ToLower().IndexOf(".pdf") < 0)))
                {
                    userName = GetBaseInfo.FromatName(userName).Trim();
                }
                // Last resort: GetNameIndex searches the text and writes any name it finds through
                // ref.
                if (userName.Trim() == "")
                {
                    // The heading 工作经历 with every character doubled marks text in which characters
                    // are duplicated. In that case 网 is removed from the text before the search.
                    if (sourceHtml.IndexOf("工工作作经经历历") > 0)
                    {
                        this.GetNameIndex(getTxt.Replace("网", ""), ref userName, "");
                    }
                    else
                    {
                        // For Word files the search starts at 简历详情, so earlier page text is
                        // skipped. IndexOf > 0 means a heading at position 0 is ignored and the
                        // full text is searched instead.
                        if (strFileName.IndexOf(".doc") > 0)
                        {
                            int detailIndex = getTxt.IndexOf("简历详情");
                            if (detailIndex > 0)
                            {
                                this.GetNameIndex(getTxt.Substring(detailIndex, getTxt.Length - detailIndex), ref userName, "");
                            }
                        }
                        if (userName.Trim() == "")
                        {
                            this.GetNameIndex(getTxt, ref userName, "");
                            // If the third character is 点 and the text contains the name followed
                            // by 击, the search ran into the word 点击 (click), so the name is cut to
                            // its first two characters.
                            if ((userName.Trim() != "") && (userName.Length > 2) && (userName.Substring(2, 1) == "点") && (getTxt.IndexOf(userName + "击") >= 0))
                            {
                                userName = userName.Substring(0, 2);
                            }
                            // The same trim applies to a three-character result ending in 今 or 在
                            // when the text continues with 日活跃 or 线. In that case the third
                            // character belongs to 今日活跃 (active today) or 在线 (online).
                            if (userName.Length == 3)
                            {
                                if ((userName.Substring(2, 1) == "今") || (userName.Substring(2, 1) == "在"))
                                {
                                    if ((getTxt.IndexOf(userName + "日活跃") > 0) || (getTxt.IndexOf(userName + "线") > 0))
                                    {
                                        userName = userName.Substring(0, 2);
                                    }
                                }
                            }
                        }
                    }
                    // This path applies when the found name contains 应聘 after its first character,
                    // and the PDF file name contains the fixed resume marker and starts with the
                    // name's first character. The name is then taken from the file name up to '_'.
                    // The underscore must be at index 1 to 3 and more than five characters from
                    // the end, so '甲乙_xxxxxx.pdf' gives '甲乙'.
                    if ((userName.Trim() != "") && (userName.IndexOf("应聘") > 0) && (strFileName.IndexOf("智联简历") > 0) && (strFileName.IndexOf(".pdf") > 0) && (strFileName.IndexOf(userName.Substring(0, 1)) == 0))
                    {
                        int underscoreIndex = strFileName.IndexOf("_");
                        if ((underscoreIndex > 0) && (underscoreIndex < 4) && (underscoreIndex < (strFileName.Length - 5)))
                        {
                            userName = strFileName.Substring(0, underscoreIndex);
                        }
                    }
                }
                if (userName.Trim() != "")
                {
                    // PPYDM is set from GetBaseInfo.Convert only when a name was found. Otherwise
                    // this method leaves it untouched.
                    this.PPYDM = GetBaseInfo.Convert(userName, false);
                }
            }
            if (blAnanlyProject)
            {
                // sex is always empty at this point, so the sex-and-age pattern always runs first,
                // and its first match decides.
                if (sex == "")
                {
                    regex = new Regex("[男女]{1}[0-9]{2}岁");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    sex = groups[0].Value;
                    if (sex.Trim() != "")
                    {
                        if (sex.IndexOf("男") >= 0)
                        {
                            sex = "男";
                        }
                        else
                        {
                            sex = "女";
                        }
                    }
                }
                // Otherwise, whichever of 男 and 女 occurs earlier wins. A position of 0 counts as
                // absent, so in text starting with 男 only 女 can be picked.
                if (sex.Trim() == "")
                {
                    string male = "男";
                    string female = "女";
                    int maleIndex = baseInfo.GetMatchIndex(male, getTxt);
                    int femaleIndex = baseInfo.GetMatchIndex(female, getTxt);
                    if ((maleIndex > 0) && (femaleIndex > 0))
                    {
                        if (maleIndex < femaleIndex)
                        {
                            sex = male;
                        }
                        else
                        {
                            sex = female;
                        }
                    }
                    else if (maleIndex > 0)
                    {
                        sex = male;
                    }
                    else if (femaleIndex > 0)
                    {
                        sex = female;
                    }
                }
                // Final fallback: gender class names in the HTML, checking female before male.
                if (sex.Trim() == "")
                {
                    if (sourceHtml.IndexOf("gender-female") > 0)
                    {
                        sex = "女";
                    }
                    else if (sourceHtml.IndexOf("gender-male") > 0)
                    {
                        sex = "男";
                    }
                }
            }
            if (blAnanlyProject)
            {
                // Sex, birth year-month and age appear run together, as in '男YYYY年M月NN岁'. Removing
                // the sex and the age leaves 'YYYY年M月'.
                regex = new Regex("[男女]{1}[0-9]{4}年[0-9]{1,2}月[0-9]{2}岁");
                match = regex.Match(getTxt);
                groups = match.Groups;
                birthDay = groups[0].Value;
                if (birthDay.Trim() != "")
                {
                    birthDay = Regex.Replace(birthDay, "[男女]{1}", "");
                    birthDay = Regex.Replace(birthDay, "[0-9]{2}岁", "");
                }
                if (birthDay.Trim() == "")
                {
                    // 'NN岁(YYYY年' yields just the year, once the age part and 年 are removed.
                    regex = new Regex("[0-9]{2}岁\\([0-9]{4}年");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    birthDay = groups[0].Value;
                    if (birthDay.Trim() != "")
                    {
                        birthDay = Regex.Replace(birthDay, "[0-9]{2}岁\\(", "").Replace("年", "");
                    }
                }
                if (birthDay.Trim() == "")
                {
                    // Only an age is found. If IsNum accepts the digits, the age is subtracted
                    // from the current year, so an age of 30 gives the year thirty years before
                    // now. Any other capture is kept as text.
                    regex = new Regex("[0-9]{2}岁");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    birthDay = groups[0].Value;
                    if (birthDay.Trim() != "")
                    {
                        birthDay = birthDay.Replace("岁", "");
                        if (GetBaseInfo.IsNum(birthDay))
                        {
                            DateTime now = DateTime.Now;
                            birthDay = Convert.ToString(now.Year - int.Parse(birthDay));
                        }
                    }
                }
                if (birthDay.Trim() == "")
                {
                    // The dedicated extractor is the last try. Its result has full-width brackets
                    // and the suffix 生 (born) removed.
                    birthDay = baseInfo.getBirthForZhiLian(getTxt).ToString();
                    birthDay = birthDay.Replace("（", "").Replace("）", "").Replace("生", "");
                }
            }
            // Declared outside the flag so the email step and the final assignment can read it
            // even when no search ran.
            string phone = "";
            if (blAnanlyProject)
            {
                // The first search starts at the name, so a number earlier on the page is skipped.
                // It needs the name to be past position 0 with more than 10 characters after it.
                if (userName.Trim() != "")
                {
                    int nameIndex = getTxt.IndexOf(userName);
                    if ((nameIndex > 0) && ((getTxt.Length - 10) > nameIndex))
                    {
                        phone = this.Getphone51job(getTxt.Substring(nameIndex, getTxt.Length - nameIndex));
                    }
                }
                // Fallback extractors run in the fixed order 1, 3, 4, 2 on the text, then 5 on the
                // HTML. The first non-blank result wins, so reordering them changes which number
                // is kept.
                if (phone.Trim() == "")
                {
                    phone = this.GetphoneZhaoPin1(getTxt);
                }
                if (phone.Trim() == "")
                {
                    phone = this.GetphoneZhaoPin3(getTxt);
                }
                if (phone.Trim() == "")
                {
                    phone = this.GetphoneZhaoPin4(getTxt);
                }
                if (phone.Trim() == "")
                {
                    phone = this.GetphoneZhaoPin2(getTxt);
                }
                if (phone.Trim() == "")
                {
                    phone = this.GetphoneZhaoPin5(sourceHtml);
                }
            }
            // Email is only looked for once a phone number is known. The first search starts at
            // the phone's position in the text, which must be past 0 with more than 10 characters
            // after it.
            if (blAnanlyProject && (phone.Trim() != ""))
            {
                phone = phone.Trim();
                int phoneIndex = getTxt.IndexOf(phone);
                if ((phoneIndex > 0) && ((getTxt.Length - 10) > phoneIndex))
                {
                    email = baseInfo.getEmail(getTxt.Substring(phoneIndex, getTxt.Length - phoneIndex)).ToString().Trim();
                    // In flattened text the phone can run straight into the email. An email that
                    // starts with the phone digits, but not with phone+'@', loses that prefix, and
                    // a final '2' or '9' is then removed.
                    if ((email.Trim() != "") && (email.Length > phone.Length) && (email.IndexOf(phone) == 0) && (email.IndexOf(phone + "@") != 0))
                    {
                        email = email.Substring(phone.Length, email.Length - phone.Length);
                        if ((email.Substring(email.Length - 1, 1) == "2") || (email.Substring(email.Length - 1, 1) == "9"))
                        {
                            email = email.Substring(0, email.Length - 1);
                        }
                    }
                }
                if (email == "")
                {
                    // Second try: the phone is passed to the other getEmail overload. A result
                    // longer than 13 characters keeps only what follows its first 11 characters.
                    email = baseInfo.getEmail(phone.Trim(), getTxt).ToString();
                    if ((email.Trim() != "") && (email.Length > 13))
                    {
                        email = email.Substring(11, email.Length - 11);
                    }
                }
            }
            // Residence is read whether or not project analysis is on. The two characters after
            // the marker 现居住于 are taken.
            string juzhuMark = "现居住于";
            int juzhuIndex = baseInfo.GetMatchIndex(juzhuMark, getTxt);
            if (juzhuIndex > 0)
            {
                // 现居住于 has length 4, so a marker at index 10 yields characters 14 and 15.
                juzhuAdd = getTxt.Substring(juzhuIndex + juzhuMark.Length, 2).Trim();
            }
            else
            {
                // Fallback label 现居住地 with a full-width colon, which has length 5.
                juzhuMark = "现居住地：";
                juzhuIndex = baseInfo.GetMatchIndex(juzhuMark, getTxt);
                if (juzhuIndex > 0)
                {
                    juzhuAdd = getTxt.Substring(juzhuIndex + juzhuMark.Length, 2).Trim();
                }
            }
            if (juzhuAdd == "")
            {
                // 2 to 4 characters between 现居 and the hukou label 户籍.
                regex = new Regex("现居[\\u4e00-\\u9fa5]{2,4}户籍");
                match = regex.Match(getTxt);
                groups = match.Groups;
                juzhuAdd = groups[0].Value;
                if (juzhuAdd.Trim() != "")
                {
                    juzhuAdd = juzhuAdd.Replace("现居", "").Replace("户籍", "");
                }
            }
            if (juzhuAdd == "")
            {
                // Same as above, but the place ends at 考虑机会.
                regex = new Regex("现居[\\u4e00-\\u9fa5]{2,4}考虑机会");
                match = regex.Match(getTxt);
                groups = match.Groups;
                juzhuAdd = groups[0].Value;
                if (juzhuAdd.Trim() != "")
                {
                    juzhuAdd = juzhuAdd.Replace("现居", "").Replace("考虑机会", "");
                }
            }
            if (juzhuAdd == "")
            {
                // Last try: exactly the two characters after 现居.
                regex = new Regex("现居[\\u4e00-\\u9fa5]{2}");
                match = regex.Match(getTxt);
                groups = match.Groups;
                juzhuAdd = groups[0].Value;
                if (juzhuAdd.Trim() != "")
                {
                    juzhuAdd = juzhuAdd.Replace("现居", "");
                }
            }
            // A two-character slice cuts the three-character province 黑龙江 down to 黑龙, so the full
            // name is restored.
            if (juzhuAdd.Trim() == "黑龙")
            {
                juzhuAdd = "黑龙江";
            }
            // Hukou is the two characters after 户口：. There is no fallback.
            string hukouMark = "户口：";
            int hukouIndex = baseInfo.GetMatchIndex(hukouMark, getTxt);
            if (hukouIndex > 0)
            {
                hukouAdd = getTxt.Substring(hukouIndex + hukouMark.Length, 2).Trim();
            }
            string xueLi = "";
            string eduTitle = "教育经历";
            // The education level comes from getXueLi, using 教育经历 as the heading.
            xueLi = baseInfo.getXueLi(getTxt, eduTitle);
            // Positions of the job-intention labels. A field's value later runs from the end of
            // its label to the nearest label that starts after it. A missing label is stored with
            // its negative index, which never counts as 'after'.
            ArrayList intentionFlags = new ArrayList();
            string natureTitle = "期望工作性质";
            string jobTitle = "期望从事职业";
            string industryTitle = "期望从事行业";
            string addressTitle = "期望工作地区";
            string salaryTitle = "期望月薪";
            string statusTitle = "目前状况";
            string jobXingzhi = "";
            string expectOccupation = "";
            string expectIndustry = "";
            string expectAddress = "";
            int natureTitleIndex = baseInfo.GetMatchIndex(natureTitle, getTxt);
            intentionFlags.Add(new FlagItem(natureTitleIndex, natureTitle));
            int jobTitleIndex = baseInfo.GetMatchIndex(jobTitle, getTxt);
            intentionFlags.Add(new FlagItem(jobTitleIndex, jobTitle));
            int industryTitleIndex = baseInfo.GetMatchIndex(industryTitle, getTxt);
            intentionFlags.Add(new FlagItem(industryTitleIndex, industryTitle));
            // 期望工作地区 falls back to 期望工作地点. addressTitle keeps whichever text matched, because its
            // length is later used to skip the label.
            int addressTitleIndex = baseInfo.GetMatchIndex(addressTitle, getTxt);
            if (addressTitleIndex < 0)
            {
                addressTitle = "期望工作地点";
                addressTitleIndex = baseInfo.GetMatchIndex(addressTitle, getTxt);
            }
            intentionFlags.Add(new FlagItem(addressTitleIndex, addressTitle));
            int salaryTitleIndex = baseInfo.GetMatchIndex(salaryTitle, getTxt);
            intentionFlags.Add(new FlagItem(salaryTitleIndex, salaryTitle));
            int statusTitleIndex = baseInfo.GetMatchIndex(statusTitle, getTxt);
            intentionFlags.Add(new FlagItem(statusTitleIndex, statusTitle));
            // Positions of every known heading and page footer. A section is cut from its heading
            // to the nearest flagged position after it. The Value strings only matter where a flag
            // is excluded from a boundary search by name.
            ArrayList sectionFlags = new ArrayList();
            // The work heading is tried from most to least specific: followed by 'YYYY.MM-', then
            // by 'YYYY/MM-', then by any year, then alone. The specific forms pick a heading that
            // starts an actual date list.
            int workIndex = baseInfo.GetMatchIndex("工作经历[0-9]{4}\\.[0-9]{2}\\-", getTxt);
            if (workIndex < 0)
            {
                workIndex = baseInfo.GetMatchIndex("工作经历[0-9]{4}\\/[0-9]{2}\\-", getTxt);
            }
            if (workIndex < 0)
            {
                workIndex = baseInfo.GetMatchIndex("工作经历[0-9]{4}", getTxt);
            }
            if (workIndex < 0)
            {
                workIndex = baseInfo.GetMatchIndex("工作经历", getTxt);
            }
            // workMark is only a label here. The work span always skips 4 characters, the length
            // of 工作经历.
            string workMark = "工作经历2011.11-";
            sectionFlags.Add(new FlagItem(workIndex, workMark));
            // eduMark records which form matched. Its length is used in the boundary test of the
            // education span, which itself always skips 4 characters.
            int eduIndex = baseInfo.GetMatchIndex("教育经历[0-9]{4}", getTxt);
            string eduMark = "教育经历2011";
            if (eduIndex < 0)
            {
                eduIndex = baseInfo.GetMatchIndex("教育经历", getTxt);
                eduMark = "教育经历";
            }
            sectionFlags.Add(new FlagItem(eduIndex, eduMark));
            // Project heading variants: 项目经历 or 项目经验 followed by a year, or with the
            // collapse/expand words 收起 and 展开 in between. The final fallback takes the last plain
            // 项目经历 in the text, not the first.
            int projectIndex = baseInfo.GetMatchIndex("项目经历[0-9]{4}", getTxt);
            string projectMark = "项目经历2011";
            if (projectIndex < 0)
            {
                projectIndex = baseInfo.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                projectMark = "项目经验2011";
            }
            if (projectIndex < 0)
            {
                projectIndex = baseInfo.GetMatchIndex("项目经历收起[0-9]{4}", getTxt);
                projectMark = "项目经历收起2011";
            }
            if (projectIndex < 0)
            {
                projectIndex = baseInfo.GetMatchIndex("项目经历展开[0-9]{4}", getTxt);
                projectMark = "项目经历展开2011";
            }
            if (projectIndex < 0)
            {
                projectIndex = getTxt.LastIndexOf("项目经历");
                projectMark = "项目经历";
            }
            sectionFlags.Add(new FlagItem(projectIndex, projectMark));
            int trainIndex = baseInfo.GetMatchIndex("培训经历", getTxt);
            sectionFlags.Add(new FlagItem(trainIndex, "培训经历"));
            // Certificate headings: 证书2, then 证书1, then 所获证书.
            int certIndex = baseInfo.GetMatchIndex("证书2", getTxt);
            string certMark = "证书2";
            if (certIndex < 0)
            {
                certIndex = baseInfo.GetMatchIndex("证书1", getTxt);
                certMark = "证书1";
            }
            if (certIndex < 0)
            {
                certIndex = baseInfo.GetMatchIndex("所获证书", getTxt);
                certMark = "所获证书";
            }
            sectionFlags.Add(new FlagItem(certIndex, certMark));
            int languageIndex = baseInfo.GetMatchIndex("语言能力", getTxt);
            sectionFlags.Add(new FlagItem(languageIndex, "语言能力"));
            int skillIndex = baseInfo.GetMatchIndex("专业技能", getTxt);
            string skillMark = "专业技能";
            // When 专业技能 is missing, a fixed footer sentence serves as this boundary instead, and
            // skillMark holds that sentence.
            if (skillIndex < 0)
            {
                skillMark = "未经Zhaopin.com同意";
                skillIndex = baseInfo.GetMatchIndex(skillMark, getTxt);
            }
            sectionFlags.Add(new FlagItem(skillIndex, skillMark));
            int religionIndex = baseInfo.GetMatchIndex("宗教信仰", getTxt);
            sectionFlags.Add(new FlagItem(religionIndex, "宗教信仰"));
            int contentIndex = baseInfo.GetMatchIndex("简历内容", getTxt);
            sectionFlags.Add(new FlagItem(contentIndex, "简历内容"));
            int attachIndex = baseInfo.GetMatchIndex("附件简历", getTxt);
            sectionFlags.Add(new FlagItem(attachIndex, "附件简历"));
            int saveIndex = baseInfo.GetMatchIndex("保存到我的电脑", getTxt);
            sectionFlags.Add(new FlagItem(saveIndex, "保存到我的电脑"));
            // Comment heading with an opening bracket of either width, else 评语.
            int commentIndex = baseInfo.GetMatchIndex("全部评价[（\\(]{1}", getTxt);
            string commentMark = "全部评价(";
            if (commentIndex < 0)
            {
                commentIndex = baseInfo.GetMatchIndex("评语", getTxt);
                commentMark = "评语";
            }
            sectionFlags.Add(new FlagItem(commentIndex, commentMark));
            // Footers and side panels are flagged, so sections that run up to them stop there.
            int moreIndex = baseInfo.GetMatchIndex("更多靠谱人才", getTxt);
            sectionFlags.Add(new FlagItem(moreIndex, "更多靠谱人才"));
            int recordIndex = baseInfo.GetMatchIndex("操作记录最近一次", getTxt);
            sectionFlags.Add(new FlagItem(recordIndex, "操作记录最近一次"));
            string selfMark = "自我评价";
            // Self-assessment heading 自我评价, else 自我介绍. selfMark's length is later used to skip the
            // heading.
            int selfIndex = baseInfo.GetMatchIndex("自我评价", getTxt);
            if (selfIndex < 0)
            {
                selfMark = "自我介绍";
                selfIndex = baseInfo.GetMatchIndex("自我介绍", getTxt);
            }
            sectionFlags.Add(new FlagItem(selfIndex, selfMark));
            // 所获证书 is flagged again under its own name. Duplicate positions do not change the
            // nearest-flag searches.
            int certIndex2 = baseInfo.GetMatchIndex("所获证书", getTxt);
            sectionFlags.Add(new FlagItem(certIndex2, "所获证书"));
            int recommendIndex = baseInfo.GetMatchIndex("推荐同类简历", getTxt);
            sectionFlags.Add(new FlagItem(recommendIndex, "推荐同类简历"));
            int deliverIndex = baseInfo.GetMatchIndex("TA投递简历", getTxt);
            sectionFlags.Add(new FlagItem(deliverIndex, "TA投递简历"));
            // When set, titles are read from the text before each entry's start date. It becomes
            // true when the title-attribute HTML layout matches, or when any HTML company is
            // confirmed in the work text.
            bool companyFromHtml = false;
            // Filled from the HTML in page order. The two lists are used as parallel lists only
            // when their counts are equal; otherwise only companies is used.
            ArrayList companies = new ArrayList();
            ArrayList titles = new ArrayList();
            try
            {
                string workText = "";
                int pdfMerged = 0;
                // The work span runs from just after the 4-character heading to the project
                // heading if that comes later, else to the education heading if that comes later,
                // else to the nearest later flag.
                if ((workIndex > 0) && (projectIndex > 0) && (projectIndex > workIndex))
                {
                    workText = getTxt.Substring(workIndex + 4, projectIndex - workIndex - 4);
                }
                else if ((workIndex > 0) && (eduIndex > 0) && (eduIndex > workIndex))
                {
                    workText = getTxt.Substring(workIndex + 4, eduIndex - workIndex - 4);
                }
                else if (workIndex > 0)
                {
                    // 1000000 stands for 'no later flag'. Flags labelled 专业技能 are not considered
                    // as the end.
                    int nextIndex = 1000000;
                    foreach (FlagItem item in sectionFlags)
                    {
                        if ((item.Index > workIndex) && (item.Index < nextIndex) && !(item.Value == "专业技能"))
                        {
                            nextIndex = item.Index;
                        }
                    }
                    // If no later flag was found, the 1000000 value makes this length test fail
                    // for any ordinary text. The span then runs to the end of the text, provided
                    // more than 8 characters follow the heading position.
                    if (((nextIndex - workIndex - 4) < getTxt.Length) && ((nextIndex - workIndex - 4) > 0))
                    {
                        workText = getTxt.Substring(workIndex + 4, nextIndex - workIndex - 4);
                    }
                    else if ((workIndex > 0) && ((workIndex + 8) < getTxt.Length))
                    {
                        workText = getTxt.Substring(workIndex + 4, getTxt.Length - workIndex - 4);
                    }
                    if (workText.Trim() != "")
                    {
                        // The reply link 去回复&gt; ('&gt;' is an encoded '>') ends the work text,
                        // and anything after it is dropped.
                        int replyIndex = workText.IndexOf("去回复&gt;");
                        if (replyIndex > 0)
                        {
                            workText = workText.Substring(0, replyIndex);
                        }
                    }
                }
                // Encoded ampersands are decoded, so company names compare equal to the HTML
                // values, which are decoded the same way below.
                workText = workText.Replace("&amp;", "&");
                // Double newlines are parked as '$$$$$$$$', single newlines are removed, and the
                // doubles are restored, so only paragraph breaks survive. Highlight font tags are
                // removed and '&amp;' is decoded in the same chain.
                string html = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&");
                html = html.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                // Search-highlight wrappers and every '</span>' are stripped, so a company name
                // broken up by highlighting reads as one string. The stress span gets a leading
                // space because the first company pattern ends in ' <span'.
                html = html.Replace("<span class=\"keyword-highlight \" style=\"color: #000; background: #ffea92; padding: 1px; position: relative;\"><span style=\"position: absolute; bottom: -2px; left: 0; right: 0;background-image: linear-gradient(to right, #e39f04 0%, #e39f04 50%, transparent 50%);background-size: 2px 2px; background-repeat: repeat-x; display: block; height: 1px;\">", "").Replace("</span>", "").Replace("<span class=\"highlight__wrapper\" title=\"", "").Replace("\"><span class=\"highlight__stress\">", " <span class=\"highlight__stress\">");
                // The company scan starts at the first 工作经历 in the markup. If that is at index 0
                // or absent, the whole markup is scanned.
                int htmlWorkIndex = html.IndexOf("工作经历");
                if (htmlWorkIndex > 0)
                {
                    html = html.Substring(htmlWorkIndex, html.Length - htmlWorkIndex);
                }
                int htmlLoop = 0;
                // Skipped for PDF files. Each pass finds the first company element in the
                // remaining markup with one of four layout patterns, then moves past it. htmlLoop
                // stops the scan after 10 passes.
                while (strFileName.IndexOf(".pdf") < 0)
                {
                    htmlLoop++;
                    if (htmlLoop > 10)
                    {
                        break;
                    }
                    // The character class lists what a company name may contain: ideographs, Latin
                    // letters, digits and common punctuation of both widths. A name with any other
                    // character fails this pattern and the next one.
                    regex = new Regex("km-timeline__item-content\"><div class=\"resume-content__main\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+ <span");
                    match = regex.Match(html);
                    groups = match.Groups;
                    if (groups[0].Value == "")
                    {
                        regex = new Regex("class=\"resume-content__main\"><span class=\"is-mr-16\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\* ]+\\ <span>");
                        match = regex.Match(html);
                        groups = match.Groups;
                    }
                    if (groups[0].Value == "")
                    {
                        // Title-attribute layout. A match here sets companyFromHtml even before
                        // the name is checked against the text.
                        regex = new Regex("class=\"new-work-experiences__work-name[ a-zA-Z\">\\-]+<span title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\"");
                        match = regex.Match(html);
                        groups = match.Groups;
                        if (groups[0].Value != "")
                        {
                            companyFromHtml = true;
                        }
                    }
                    if (groups[0].Value == "")
                    {
                        regex = new Regex("class=\"company-info\"><span>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+<");
                        match = regex.Match(html);
                        groups = match.Groups;
                    }
                    // No layout matched in the remaining markup, so the scan ends.
                    if (!(groups[0].Value != ""))
                    {
                        break;
                    }
                    int htmlIndex = groups[0].Index;
                    // A match lying after the project or education heading belongs to another
                    // section and ends the scan. These headings are searched with a space on each
                    // side, as they appear in this markup.
                    int startIndex = html.IndexOf(" 项目经历 ");
                    if (startIndex < 0)
                    {
                        startIndex = html.IndexOf(" 教育经历 ");
                    }
                    if ((startIndex > 0) && (groups[0].Index > startIndex))
                    {
                        break;
                    }
                    string companyName = groups[0].Value;
                    // For the title layout, the class and any extra class words up to the title
                    // attribute are removed by regex. The Replace chain below then removes the
                    // other layouts' markup and any stray brackets and quotes.
                    if (companyFromHtml)
                    {
                        companyName = Regex.Replace(companyName, "class=\"new-work-experiences__work-name[ a-zA-Z\">\\-]+<span title=\"", "");
                    }
                    companyName = companyName.Replace("class=\"new-work-experiences__work-name disabled-search\"><span title=\"", "").Replace("class=\"new-work-experiences__work-name\"><span title=\"", "").Replace("class=\"resume-content__main\"><span class=\"is-mr-16\">", "").Replace("km-timeline__item-content\"><div class=\"resume-content__main\">", "").Replace(" <span", "").Replace("class=\"company-info\"><span>", "").Replace("<", "").Replace(">", "").Replace("\"", "");
                    if (companyName != "")
                    {
                        // A company is kept only if it also occurs in workText, either as is or
                        // with its spaces removed. This ties each HTML entry to the text that is
                        // split below.
                        if ((workText.IndexOf(companyName) >= 0) || (workText.IndexOf(companyName.Trim().Replace(" ", "")) >= 0))
                        {
                            companyFromHtml = true;
                            // Stored without spaces and with ampersands joined, the form later
                            // used to find the entry in workText.
                            companies.Add(companyName.Trim().Replace("& ", "&").Replace(" &", "&").Replace(" ", ""));
                            // The job title follows the company in the next span. The name is
                            // escaped because company names can contain regex characters such as
                            // '(' or '.'.
                            regex = new Regex(Regex.Escape(companyName) + " <span class=\"is-ml-16\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+</div>");
                            match = regex.Match(html);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex(Regex.Escape(companyName) + " <span>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+<");
                                match = regex.Match(html);
                                groups = match.Groups;
                            }
                            if (groups[0].Value != "")
                            {
                                // Both possible span openings, the closing div and any '<' are
                                // removed, leaving the title text.
                                string titleText = groups[0].Value.Replace(companyName + " <span class=\"is-ml-16\">", "").Replace(companyName + " <span>", "").Replace("</div>", "").Replace("<", "");
                                if (titleText.Trim() != "")
                                {
                                    titles.Add(titleText);
                                }
                            }
                        }
                    }
                    // The markup is advanced 70 characters past the start of the match, so the
                    // same company is not found again. With 70 or fewer characters left it
                    // advances by one. For a match at 100 in 500 characters, characters 170 to 499
                    // remain.
                    if (((html.Length - htmlIndex) - 70) > 0)
                    {
                        html = html.Substring(htmlIndex + 70, (html.Length - htmlIndex) - 70);
                    }
                    else
                    {
                        html = html.Substring(htmlIndex + 1, (html.Length - htmlIndex) - 1);
                    }
                }
                // alWork is rebuilt from scratch, and each accepted entry is appended as a TWork.
                this.alWork = new ArrayList();
                if (workText.Trim() != "")
                {
                    // Leftover tag fragments without their '<' are removed.
                    workText = workText.Replace("/td>", "").Replace("br>", "");
                    workText = workText.Replace("&amp;", "&");
                    // A leading collapse label 收起 is dropped.
                    if (workText.Substring(0, 2) == "收起")
                    {
                        workText = workText.Substring(2, workText.Length - 2);
                    }
                    // Possible end points for an entry's description when a block has to be cut
                    // without a date. The first 11 entries are punctuation, name labels, 的 and 其他.
                    // The rest are two-character starts of cities and provinces, plus 询问她 and 询问他.
                    // A mark's position in this list changes how the cut is shifted below.
                    string[] cutMarks = new string[] {
                        ".", "。", ";", "；", "!", "！", "等", "企业名称：", "公司名称：", "的", "其他",
                        "北京", "上海", "深圳", "广州", "成都", "杭州", "苏州", "重庆", "东莞", "厦门",
                        "宁波", "武汉", "南京", "无锡", "青岛", "西安", "郑州", "合肥", "张家", "天津",
                        "沈阳", "昆山", "长沙", "佛山", "济南", "福州", "泉州", "南通", "常州", "烟台",
                        "唐山", "徐州", "大连", "温州", "昆明", "长春", "潍坊", "绍兴", "扬州", "南昌",
                        "盐城", "石家", "嘉兴", "泰州", "台州", "临沂", "洛阳", "榆林", "金华", "哈尔",
                        "襄阳", "太原", "珠海", "陕西", "山东", "山西", "河南", "河北", "江苏", "浙江",
                        "江西", "福建", "湖北", "湖南", "广东", "广西", "海南", "新疆", "芜湖", "青海",
                        "甘肃", "询问她", "询问他" };
                    // At most 10 entries are cut from workText. Each pass takes one block from its
                    // front.
                    int loopCount = 0;
                    while (workText.Trim() != "")
                    {
                        loopCount++;
                        if (loopCount > 10)
                        {
                            break;
                        }
                        ArrayList workFlags = new ArrayList();
                        TWork work = new TWork();
                        string datePattern = "";
                        int splitIndex = -1;
                        // With HTML companies, the next entry starts where the next company
                        // appears, followed by its title when the lists are parallel. loopCount is
                        // already 1-based here, so companies[loopCount] is the entry after the
                        // current one.
                        if (companies.Count > 0)
                        {
                            if ((loopCount < companies.Count) && (companies.Count == titles.Count))
                            {
                                // The search skips character 0, so the current entry's own company
                                // is not found, and 1 is added to map the index back to workText.
                                // A miss gives -1 + 1 = 0, which fails the > 0 test below, so the
                                // whole remainder becomes the last block.
                                splitIndex = workText.Substring(1, workText.Length - 1).IndexOf(companies[loopCount].ToString() + titles[loopCount].ToString().Replace(" ", ""));
                                splitIndex++;
                            }
                            else if ((loopCount < companies.Count) && (companies.Count > titles.Count))
                            {
                                splitIndex = workText.Substring(1, workText.Length - 1).IndexOf(companies[loopCount].ToString());
                                splitIndex++;
                            }
                            else
                            {
                                splitIndex = -1;
                            }
                        }
                        else
                        {
                            // Without companies, the next entry starts at the next date. The
                            // open-ended form 'YYYY.MM-至今' is tried only while alWork is still
                            // empty.
                            if (this.alWork.Count == 0)
                            {
                                splitIndex = baseInfo.GetMatchIndex("[0-9]{4}\\.[0-9]{2}\\-至今", workText.Substring(1, workText.Length - 1));
                                datePattern = "[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}";
                            }
                            // Next tries are a full 'YYYY.MM-YYYY.MM' range, an open start
                            // 'YYYY.MM-', then 'YYYY/MM-'. datePattern keeps the pattern that
                            // produced the split, for the cut logic below.
                            if (splitIndex < 0)
                            {
                                datePattern = "[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}";
                                splitIndex = baseInfo.GetMatchIndex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}", workText.Substring(1, workText.Length - 1));
                            }
                            if (splitIndex < 0)
                            {
                                datePattern = "[0-9]{4}\\.[0-9]{2}\\-";
                                splitIndex = baseInfo.GetMatchIndex("[0-9]{4}\\.[0-9]{2}\\-", workText.Substring(1, workText.Length - 1));
                            }
                            if (splitIndex < 0)
                            {
                                datePattern = "[0-9]{4}\\/[0-9]{2}\\-";
                                splitIndex = baseInfo.GetMatchIndex("[0-9]{4}\\/[0-9]{2}\\-", workText.Substring(1, workText.Length - 1));
                            }
                            // PDF text also allows a one- or two-digit month, and in the last try
                            // a three-digit year.
                            if ((splitIndex < 0) && (strFileName.ToLower().IndexOf(".pdf") > 0))
                            {
                                datePattern = "[0-9]{4}[\\/\\.]{1}[0-9]{1,2}\\-";
                                splitIndex = baseInfo.GetMatchIndex("[0-9]{4}[\\/\\.]{1}[0-9]{1,2}\\-", workText.Substring(1, workText.Length - 1));
                            }
                            if ((splitIndex < 0) && (strFileName.ToLower().IndexOf(".pdf") > 0))
                            {
                                datePattern = "[0-9]{3,4}[\\/\\.]{1}[0-9]{1,2}\\-";
                                splitIndex = baseInfo.GetMatchIndex("[0-9]{3,4}[\\/\\.]{1}[0-9]{1,2}\\-", workText.Substring(1, workText.Length - 1));
                            }
                        }
                        string block = "";
                        bool splitFound = false;
                        // Without companies, the index is relative to workText minus its first
                        // character, so the block ends one character further on. For a date at
                        // index 40 of that substring, the block is characters 0 to 40 and the next
                        // block starts at the date.
                        if (splitIndex > 0)
                        {
                            if (companies.Count > 0)
                            {
                                block = workText.Substring(0, splitIndex);
                                workText = workText.Substring(splitIndex, workText.Length - splitIndex);
                            }
                            else
                            {
                                block = workText.Substring(0, splitIndex + 1);
                                workText = workText.Substring(splitIndex + 1, workText.Length - splitIndex - 1);
                            }
                            // Without companies, a block with no 'YYYY.MM' date was cut at
                            // date-like text inside a description. The split is undone and the
                            // block re-cut by marks. The try makes any failure take the rest of
                            // the text as one block.
                            if ((companies.Count == 0) && (baseInfo.GetMatchIndex("[0-9]{4}\\.[0-9]{2}", block) < 0))
                            {
                                try
                                {
                                    // workText again starts with the block, and rest is what
                                    // follows it.
                                    workText = block + workText;
                                    if ((block.Trim() != "") && (workText.Length > block.Length))
                                    {
                                        string rest = workText;
                                        rest = rest.Substring(block.Length, rest.Length - block.Length);
                                        // With 10 or fewer characters after the block there is
                                        // nothing to split, and everything becomes one entry.
                                        if (rest.Length > 10)
                                        {
                                            // Open-ended block ('至今' or '~今') with an open-start
                                            // datePattern: the cut is made inside the block
                                            // itself, at the last cut mark.
                                            if (((block.IndexOf("至今") > 0) || (block.IndexOf("~今") > 0)) && (datePattern == "[0-9]{4}\\.[0-9]{2}\\-"))
                                            {
                                                int cutIndex = 0;
                                                string cutMark = "";
                                                int markCount = 0;
                                                // For each mark, its last occurrence is taken if it
                                                // is later than the best so far. Two-character marks
                                                // are skipped when the block also has them right
                                                // after an opening bracket. Two-character marks
                                                // other than 其他 move the cut 2 back; later marks
                                                // move back by their own length. So 北京 at 30 gives
                                                // 28 and the block keeps characters 0–29, while '。'
                                                // at 30 keeps 0–30.
                                                foreach (string mark in cutMarks)
                                                {
                                                    markCount++;
                                                    if ((block.LastIndexOf(mark) > 0) && (block.LastIndexOf(mark) > cutIndex))
                                                    {
                                                        if ((mark.Length != 2) || ((block.IndexOf("(" + mark) <= 0) && (block.IndexOf("（" + mark) <= 0)))
                                                        {
                                                            cutIndex = block.LastIndexOf(mark);
                                                            if ((mark.Length == 2) && (mark != "工作") && (mark != "其他"))
                                                            {
                                                                cutIndex -= 2;
                                                            }
                                                            else if (markCount > 11)
                                                            {
                                                                cutIndex -= mark.Length;
                                                            }
                                                            cutMark = mark;
                                                        }
                                                    }
                                                }
                                                // A cut at 的 followed by 更换, 安装 or 处理 is inside a
                                                // phrase, so the cut moves three characters on.
                                                if (cutMark == "的")
                                                {
                                                    string afterMark = block.Substring(cutIndex, Math.Min(3, block.Length - cutIndex));
                                                    if ((afterMark == "的更换") || (afterMark == "的安装") || (afterMark == "的处理"))
                                                    {
                                                        cutIndex += 3;
                                                    }
                                                }
                                                // The cut is used only if at least three characters
                                                // of the block follow it; otherwise all remaining
                                                // text becomes this entry. Replace removes every
                                                // occurrence of the block text from workText.
                                                if ((cutIndex != 9999999) && (cutIndex > 0) && (block.Length > (cutIndex + cutMark.Length + 2)))
                                                {
                                                    splitFound = true;
                                                    block = block.Substring(0, cutIndex + cutMark.Length);
                                                    workText = workText.Replace(block, "");
                                                }
                                                else
                                                {
                                                    block = workText;
                                                    workText = "";
                                                }
                                            }
                                            else
                                            {
                                                // Otherwise the cut is searched between the block
                                                // and the next date found after the first 10
                                                // characters of rest; matched receives that date's
                                                // text. rest is shortened to end at that date, so a
                                                // date at 25 in rest.Substring(10) leaves 35
                                                // characters of rest.
                                                string matched = "";
                                                int nextDate = baseInfo.GetMatchIndex(datePattern, rest.Substring(10, rest.Length - 10), ref matched);
                                                // nextDate must be above 10 as well. A date closer
                                                // than that, or no date at all, leaves the whole
                                                // rest in this entry.
                                                if ((nextDate > 0) && (matched.Trim() != "") && (nextDate > 10))
                                                {
                                                    rest = rest.Substring(0, nextDate + 10);
                                                    int cutIndex = 0;
                                                    string cutMark = "";
                                                    int markCount = 0;
                                                    foreach (string mark in cutMarks)
                                                    {
                                                        markCount++;
                                                        if ((rest.LastIndexOf(mark) > 0) && (rest.LastIndexOf(mark) > cutIndex))
                                                        {
                                                            if ((mark.Length != 2) || ((rest.IndexOf("(" + mark) <= 0) && (rest.IndexOf("（" + mark) <= 0)))
                                                            {
                                                                cutIndex = rest.LastIndexOf(mark);
                                                                if ((mark.Length == 2) && (mark != "工作") && (mark != "其他"))
                                                                {
                                                                    cutIndex -= 2;
                                                                }
                                                                else if (markCount > 11)
                                                                {
                                                                    cutIndex -= mark.Length;
                                                                }
                                                                cutMark = mark;
                                                            }
                                                        }
                                                    }
                                                    if (cutMark == "的")
                                                    {
                                                        string afterMark = rest.Substring(cutIndex + 1, 3);
                                                        if ((afterMark == "的更换") || (afterMark == "的安装") || (afterMark == "的处理"))
                                                        {
                                                            cutIndex += 3;
                                                        }
                                                    }
                                                    // On success the block grows by the part of rest up
                                                    // to the cut, and that text leaves workText. If the
                                                    // cut fails, all remaining text is taken.
                                                    if ((cutIndex != 9999999) && (cutIndex > 0) && (rest.Length > (cutIndex + cutMark.Length)))
                                                    {
                                                        splitFound = true;
                                                        rest = block + rest.Substring(0, cutIndex + cutMark.Length);
                                                        block = rest;
                                                        workText = workText.Replace(block, "");
                                                    }
                                                    else
                                                    {
                                                        block = workText;
                                                        workText = "";
                                                    }
                                                }
                                                else
                                                {
                                                    // No later date: the rest belongs to this entry.
                                                    splitFound = true;
                                                    block = workText;
                                                    workText = "";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            block = workText;
                                            workText = "";
                                        }
                                    }
                                    else
                                    {
                                        block = workText;
                                        workText = "";
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any exception while re-cutting makes the rest of the text
                                    // one block.
                                    block = workText;
                                    workText = "";
                                }
                                if (!splitFound && (workText != ""))
                                {
                                    if (strFileName.IndexOf(".pdf") > 0)
                                    {
                                        if ((baseInfo.GetMatchIndex("[0-9]{4}\\.[0-9]{2}\\-", block) < 0) && !GetBaseInfo.IsNum(block.Substring(0, 2)))
                                        {
                                            try
                                            {
                                                if ((block.Trim() != "") && (workText.Length > block.Length))
                                                {
                                                    string pdfRest = workText;
                                                    if (pdfRest.Length > 10)
                                                    {
                                                        string pdfMatched = "";
                                                        int pdfNextDate = baseInfo.GetMatchIndex("[0-9]{4}\\.[0-9]{2}\\-", pdfRest.Substring(10, pdfRest.Length - 10), ref pdfMatched);
                                                        if ((pdfNextDate > 0) && (pdfMatched.Trim() != "") && (pdfNextDate > 10))
                                                        {
                                                            pdfRest = pdfRest.Substring(0, pdfNextDate + 10);
                                                            string[] pdfMarks = new string[] {
                                                                "，", ".", "。", ";", "；", "!", "！", "等", "企业名称：", "公司名称：", "工作",
                                                                "北京", "上海", "深圳", "广州", "成都", "杭州", "苏州", "重庆", "东莞", "厦门",
                                                                "宁波", "武汉", "南京", "无锡", "青岛", "西安", "郑州", "合肥", "张家口", "天津",
                                                                "沈阳", "昆山", "长沙", "佛山", "济南", "福州", "泉州", "南通", "常州", "烟台",
                                                                "唐山", "徐州", "大连", "温州", "昆明", "长春", "潍坊", "绍兴", "扬州", "南昌",
                                                                "盐城", "石家庄", "嘉兴", "泰州", "台州", "临沂", "洛阳", "榆林", "金华", "哈尔滨",
                                                                "襄阳", "太原", "柳州", "南宁", "漳州", "珠海", "湖州", "中山", "广西", "湖南",
                                                                "福建", "山西", "山东", "海南", "江西", "安徽", "陕西", "河北", "内蒙古", "辽宁",
                                                                "吉林", "黑龙江", "河南", "湖北", "四川", "贵州", "云南", "甘肃", "青海", "询问她",
                                                                "询问他" };
                                                            int pdfCutIndex = 0;
                                                            string pdfCutMark = "";
                                                            int pdfMarkCount = 0;
                                                            foreach (string pdfMark in pdfMarks)
                                                            {
                                                                pdfMarkCount++;
                                                                if ((pdfRest.LastIndexOf(pdfMark) > 0) && (pdfRest.LastIndexOf(pdfMark) > pdfCutIndex))
                                                                {
                                                                    if ((pdfMark.Length != 2) || ((block.IndexOf("(" + pdfMark) <= 0) && (block.IndexOf("（" + pdfMark) <= 0)))
                                                                    {
                                                                        pdfCutIndex = pdfRest.LastIndexOf(pdfMark);
                                                                        if ((pdfMark.Length == 2) && (pdfMark != "工作"))
                                                                        {
                                                                            pdfCutIndex -= 2;
                                                                        }
                                                                        else if (pdfMarkCount > 11)
                                                                        {
                                                                            pdfCutIndex -= pdfMark.Length;
                                                                        }
                                                                        pdfCutMark = pdfMark;
                                                                    }
                                                                }
                                                            }
                                                            if ((pdfCutIndex != 9999999) && (pdfCutIndex > 0) && (pdfRest.Length > (pdfCutIndex + pdfCutMark.Length)))
                                                            {
                                                                workText = block + workText;
                                                                pdfRest = block + pdfRest.Substring(0, pdfCutIndex + pdfCutMark.Length);
                                                                block = pdfRest;
                                                                workText = workText.Replace(block, "");
                                                                pdfMerged = 1;
                                                            }
                                                            else
                                                            {
                                                                pdfMerged = 1;
                                                                block += workText;
                                                                workText = "";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            pdfMerged = 1;
                                                            block += workText;
                                                            workText = "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        pdfMerged = 1;
                                                        block += workText;
                                                        workText = "";
                                                    }
                                                }
                                                else
                                                {
                                                    pdfMerged = 1;
                                                    block += workText;
                                                    workText = "";
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                pdfMerged = 1;
                                                block += workText;
                                                workText = "";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        pdfMerged = 1;
                                        block += workText;
                                        workText = "";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No split point was found, so the rest is the last block.
                            block = workText;
                            workText = "";
                        }
                        if ((strFileName.ToLower().IndexOf(".pdf") > 0) && (block.IndexOf(".1-") > 0))
                        {
                            block = block.Replace(".1-", ".11-");
                        }
                        // Dates. doubleDash is 1 when the range uses '--', which moves every
                        // offset after the separator by one character. An open range ('YYYY.MM-至今'
                        // with a hyphen or en dash, or the slash forms) is tried before a closed
                        // one.
                        int doubleDash = 0;
                        regex = new Regex("[0-9]{4}\\.[0-9]{2}[\\-–]{1}至今");
                        match = regex.Match(block);
                        groups = match.Groups;
                        if (groups[0].Value == "")
                        {
                            regex = new Regex("[0-9]{4}\\/[0-9]{2}[\\-–]{1}至今");
                            match = regex.Match(block);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-至今");
                                match = regex.Match(block);
                                groups = match.Groups;
                                if (groups[0].Value != "")
                                {
                                    doubleDash = 1;
                                }
                            }
                        }
                        string beginMark = "";
                        string endMark = "";
                        int beginIndex = 0;
                        int endIndex = 0;
                        // groups still holds the last open-range attempt. Empty means no open
                        // range, so closed ranges are tried.
                        if (groups[0].Value == "")
                        {
                            regex = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                            match = regex.Match(block);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}\\/[0-9]{2}\\-[0-9]{4}\\/[0-9]{2}");
                                match = regex.Match(block);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-[0-9]{4}\\/[0-9]{2}");
                                    match = regex.Match(block);
                                    groups = match.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        doubleDash = 1;
                                    }
                                }
                            }
                            if (groups[0].Value != "")
                            {
                                // The first 7 characters are the start 'YYYY.MM'. The end begins
                                // after the 1 or 2 separator characters, so for a 15-character
                                // 'YYYY.MM-YYYY.MM' match the end is characters 8 to 14.
                                work.strBegin = groups[0].Value.Substring(0, 7);
                                work.strEnd = groups[0].Value.Substring(8 + doubleDash, groups[0].Value.Length - 8 - doubleDash);
                                if (doubleDash == 0)
                                {
                                    // beginMark matters only for its length, 15 (16 with '--'), so
                                    // the company text can start right after the range. The end
                                    // flag's index comes from the block minus its first 15
                                    // characters, so it is relative to that offset.
                                    beginMark = "2011.04-2011.04";
                                    beginIndex = groups[0].Index;
                                    workFlags.Add(new FlagItem(beginIndex, beginMark));
                                    endMark = "-2011.04";
                                    endIndex = block.Substring(15, block.Length - 15).IndexOf("-" + work.strEnd);
                                    workFlags.Add(new FlagItem(endIndex, endMark));
                                }
                                else
                                {
                                    beginMark = "2011.04--2011.04";
                                    beginIndex = groups[0].Index;
                                    workFlags.Add(new FlagItem(beginIndex, beginMark));
                                    endMark = "--2011.04";
                                    endIndex = block.Substring(15, block.Length - 15).IndexOf("-" + work.strEnd);
                                    workFlags.Add(new FlagItem(endIndex, endMark));
                                }
                            }
                        }
                        else
                        {
                            // Open range: strEnd is 至今. The 10-character mark for 'YYYY.MM-至今', or
                            // 11 with '--', sets where the company text starts.
                            work.strBegin = groups[0].Value.Substring(0, 7);
                            work.strEnd = "至今";
                            if (doubleDash == 0)
                            {
                                beginMark = "2011.04-至今";
                                beginIndex = groups[0].Index;
                                workFlags.Add(new FlagItem(beginIndex, beginMark));
                                endMark = "-至今";
                                endIndex = block.Substring(10, block.Length - 10).IndexOf("-至今");
                                workFlags.Add(new FlagItem(endIndex, endMark));
                            }
                            else
                            {
                                beginMark = "2011.04--至今";
                                beginIndex = groups[0].Index;
                                workFlags.Add(new FlagItem(beginIndex, beginMark));
                                endMark = "--至今";
                                endIndex = block.Substring(10, block.Length - 10).IndexOf("--至今");
                                workFlags.Add(new FlagItem(endIndex, endMark));
                            }
                        }
                        // A bracketed duration such as '(N年N个月)' or '（N个月）' marks the end of the
                        // company part. Without one, the flag stays '(' at index 0, and the title
                        // step below treats 0 as no duration.
                        string durationMark = "(";
                        int durationIndex = 0;
                        regex = new Regex("[\\(（]{1}[0-9]{0,2}[年]{0,1}[0-9]{0,2}[个]{0,1}[月]{0,1}[）\\)]{1}");
                        match = regex.Match(block);
                        groups = match.Groups;
                        if (groups[0].Value != "")
                        {
                            durationIndex = groups[0].Index;
                            durationMark = groups[0].Value;
                        }
                        workFlags.Add(new FlagItem(durationIndex, durationMark));
                        int industryIndex = 0;
                        string industry = "";
                        // Industry takes three passes over GetZhaoPinIndustryList, from the most
                        // specific form (name followed by '|', then name followed by 工作描述) to a
                        // bare occurrence. Each pass stops at the first list entry found after
                        // position 0.
                        foreach (string industryName in this.GetZhaoPinIndustryList())
                        {
                            industry = industryName;
                            industryIndex = block.IndexOf(industry + "|");
                            if (industryIndex > 0)
                            {
                                work.strIndustry = industry;
                                break;
                            }
                        }
                        if (work.strIndustry.Trim() == "")
                        {
                            foreach (string industryName in this.GetZhaoPinIndustryList())
                            {
                                industry = industryName;
                                industryIndex = block.IndexOf(industry + "工作描述");
                                if (industryIndex > 0)
                                {
                                    work.strIndustry = industry;
                                    break;
                                }
                            }
                        }
                        if (work.strIndustry.Trim() == "")
                        {
                            foreach (string industryName in this.GetZhaoPinIndustryList())
                            {
                                industry = industryName;
                                industryIndex = block.IndexOf(industry);
                                if (industryIndex > 0)
                                {
                                    work.strIndustry = industry;
                                    break;
                                }
                            }
                        }
                        workFlags.Add(new FlagItem(industryIndex, industry));
                        string salary = "";
                        int salaryIndex = 0;
                        // Salary forms in order: 'N-N元/月', 'N/月以上', '|保密', '月薪：N-N', 'N/月以下'. A
                        // salaryIndex of 0 counts as not found, so a match at the very start of
                        // the block is overwritten by any later form that matches.
                        regex = new Regex("[0-9]{3,7}\\-[0-9]{3,7}[元]{0,1}\\/月");
                        match = regex.Match(block);
                        groups = match.Groups;
                        if (groups[0].Value != "")
                        {
                            salaryIndex = groups[0].Index;
                            salary = groups[0].Value;
                            work.strGZ = salary;
                        }
                        if (salaryIndex == 0)
                        {
                            regex = new Regex("[0-9]{3,7}[元]{0,1}\\/月以上");
                            match = regex.Match(block);
                            groups = match.Groups;
                            if (groups[0].Value != "")
                            {
                                salaryIndex = groups[0].Index;
                                salary = groups[0].Value;
                                work.strGZ = salary;
                            }
                        }
                        if (salaryIndex == 0)
                        {
                            regex = new Regex("\\|保密");
                            match = regex.Match(block);
                            groups = match.Groups;
                            if (groups[0].Value != "")
                            {
                                salaryIndex = groups[0].Index;
                                salary = groups[0].Value;
                                work.strGZ = salary;
                            }
                        }
                        if (salaryIndex == 0)
                        {
                            regex = new Regex("月薪：[0-9]{4,5}\\-[0-9]{4,5}");
                            match = regex.Match(block);
                            groups = match.Groups;
                            if (groups[0].Value != "")
                            {
                                salaryIndex = groups[0].Index;
                                salary = groups[0].Value;
                                work.strGZ = salary;
                            }
                        }
                        if (salaryIndex == 0)
                        {
                            regex = new Regex("[0-9]{3,7}[元]{0,1}\\/月以下");
                            match = regex.Match(block);
                            groups = match.Groups;
                            if (groups[0].Value != "")
                            {
                                salaryIndex = groups[0].Index;
                                salary = groups[0].Value;
                                work.strGZ = salary;
                            }
                        }
                        workFlags.Add(new FlagItem(salaryIndex, salary));
                        // Labelled fields are looked up with a full-width colon, then an ASCII
                        // one, and the label text is kept so its length can be skipped. All of
                        // them go into workFlags as boundaries for the company, city and title
                        // spans.
                        string natureMark = "企业性质：";
                        int natureIndex = block.IndexOf(natureMark);
                        if (natureIndex < 0)
                        {
                            natureMark = "企业性质:";
                            natureIndex = block.IndexOf(natureMark);
                        }
                        workFlags.Add(new FlagItem(natureIndex, natureMark));
                        string scaleMark = "规模：";
                        int scaleIndex = block.IndexOf(scaleMark);
                        if (scaleIndex < 0)
                        {
                            scaleMark = "规模:";
                            scaleIndex = block.IndexOf(scaleMark);
                        }
                        workFlags.Add(new FlagItem(scaleIndex, scaleMark));
                        // Job-description label with a colon, then without one, then the tenure
                        // label 在职时间：.
                        string descMark = "工作描述：";
                        int descIndex = block.IndexOf(descMark);
                        if (descIndex < 0)
                        {
                            descMark = "工作描述";
                            descIndex = block.IndexOf(descMark);
                        }
                        if (descIndex < 0)
                        {
                            descMark = "在职时间：";
                            descIndex = block.IndexOf(descMark);
                        }
                        workFlags.Add(new FlagItem(descIndex, descMark));
                        string achieveMark = "工作业绩：";
                        int achieveIndex = block.IndexOf(achieveMark);
                        if (achieveIndex < 0)
                        {
                            achieveMark = "工作业绩:";
                            achieveIndex = block.IndexOf(achieveMark);
                        }
                        workFlags.Add(new FlagItem(achieveIndex, achieveMark));
                        string monthlyMark = "月薪：";
                        int monthlyIndex = block.IndexOf(monthlyMark);
                        if (monthlyIndex < 0)
                        {
                            monthlyMark = "月薪:";
                            monthlyIndex = block.IndexOf(monthlyMark);
                        }
                        workFlags.Add(new FlagItem(monthlyIndex, monthlyMark));
                        // Company and title come from the HTML lists at index loopCount - 1 when
                        // both lists line up and enough entries remain.
                        if ((companies.Count > 0) && (companies.Count == titles.Count) && (companies.Count >= loopCount))
                        {
                            work.strCompany = companies[loopCount - 1].ToString();
                            work.strTitle = titles[loopCount - 1].ToString();
                        }
                        else if ((companies.Count > 0) && (companies.Count >= loopCount))
                        {
                            // Company only. With companyFromHtml set, the title is the text before
                            // the start date, with these removed: the company, a stale-entry
                            // notice, the ask links, the tenure label, and K, 万 or 千 per-month
                            // salary forms.
                            work.strCompany = companies[loopCount - 1].ToString();
                            if (companyFromHtml && (work.strBegin.Trim() != "") && (work.strTitle.Trim() == ""))
                            {
                                int beginPos = block.IndexOf(work.strBegin);
                                if (beginPos > 0)
                                {
                                    work.strTitle = block.Substring(0, beginPos).Replace(work.strCompany, "").Replace("最近一份工作经历可能未更新", "").Replace("询问他", "").Replace("询问她", "").Replace("在职时间：", "");
                                    work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,4}K\\-[0-9]{1,4}K\\/月", "");
                                    work.strTitle = Regex.Replace(work.strTitle, "[[0-9]{1,4}K以上\\/月", "");
                                    work.strTitle = Regex.Replace(work.strTitle, "[[0-9]{1,4}K以下\\/月", "");
                                    work.strTitle = Regex.Replace(work.strTitle, "[[0-9\\.]{1,4}万\\/月", "");
                                    work.strTitle = Regex.Replace(work.strTitle, "[[0-9\\.]{1,4}千\\/月", "");
                                    work.strTitle = Regex.Replace(work.strTitle, "1千以下\\/月", "");
                                    // A title of 8 or more characters containing 企业 after position
                                    // 0 keeps only what follows 企业.
                                    if (work.strTitle.Length >= 8)
                                    {
                                        beginPos = work.strTitle.IndexOf("企业");
                                        if ((beginPos > 0) && (((work.strTitle.Length - beginPos) - 2) > 0))
                                        {
                                            work.strTitle = work.strTitle.Substring(beginPos + 2, (work.strTitle.Length - beginPos) - 2);
                                        }
                                    }
                                }
                            }
                        }
                        else if (companies.Count == 0)
                        {
                            // No HTML companies, and the block came from a mark cut or merge. The
                            // head before the first 'YYYY.' is split into company and title at an
                            // organisation suffix.
                            if ((pdfMerged == 1) || splitFound)
                            {
                                regex = new Regex("[0-9]{4}\\.");
                                match = regex.Match(block);
                                groups = match.Groups;
                                int headIndex = groups[0].Index;
                                // That date must be past index 0 and more than 10 characters
                                // before the end of the block.
                                if ((headIndex > 0) && (headIndex < (block.Length - 10)))
                                {
                                    string head = block.Substring(0, headIndex);
                                    string companyMark = "";
                                    // Suffixes are tried in a fixed order, and the first present
                                    // one wins even if another occurs later: 公司, 幼儿园, 分所, 事务所, 集团,
                                    // 中心, 营业厅, 机场, 研究所, 研究院, 学校. LastIndexOf picks that suffix's
                                    // last occurrence.
                                    headIndex = head.LastIndexOf("公司");
                                    companyMark = "公司";
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("幼儿园");
                                        companyMark = "幼儿园";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("分所");
                                        companyMark = "分所";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("事务所");
                                        companyMark = "事务所";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("集团");
                                        companyMark = "集团";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("中心");
                                        companyMark = "中心";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("营业厅");
                                        companyMark = "营业厅";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("机场");
                                        companyMark = "机场";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("研究所");
                                        companyMark = "研究所";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("研究院");
                                        companyMark = "研究院";
                                    }
                                    if (headIndex < 0)
                                    {
                                        headIndex = head.LastIndexOf("学校");
                                        companyMark = "学校";
                                    }
                                    // The suffix must start more than two characters before the
                                    // end of the head. The company runs to the end of the suffix
                                    // and the rest of the head is the title. When a two-character
                                    // suffix ends the head, the branch below asks
                                    // GetWorkInfoTitleIndex for the title instead.
                                    if ((headIndex > 0) && (headIndex < (head.Length - 2)))
                                    {
                                        work.strCompany = head.Substring(0, headIndex) + companyMark;
                                        work.strTitle = head.Replace(work.strCompany, "").Replace("在职时间：", "");
                                        if (work.strTitle.Trim() != "")
                                        {
                                            work.strTitle = Regex.Replace(work.strTitle, "[0-9]{4,5}\\-[0-9]{4,5}元\\/月", "");
                                            work.strTitle = Regex.Replace(work.strTitle, "[0-9]{4,5}\\-[0-9]{4,5}\\/月", "");
                                            work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,3}K\\-[0-9]{1,3}K\\/月", "");
                                            work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,4}K以上\\/月", "");
                                            // Details start after the end date. A ')' within their
                                            // first 10 characters closes a duration, and it is
                                            // dropped along with everything before it.
                                            headIndex = block.IndexOf(work.strEnd);
                                            if (headIndex > 0)
                                            {
                                                work.strDetail = block.Substring(headIndex + work.strEnd.Length, (block.Length - headIndex) - work.strEnd.Length);
                                                headIndex = work.strDetail.IndexOf(")");
                                                if ((headIndex > 0) && (headIndex < 10))
                                                {
                                                    work.strDetail = work.strDetail.Substring(headIndex + 1, (work.strDetail.Length - headIndex) - 1);
                                                }
                                            }
                                            work.strCompany = work.strCompany.Replace("最近一份工作经历可能未更新", "").Replace("询问她", "").Replace("询问他", "");
                                        }
                                    }
                                    else
                                    {
                                        // Per-month salary ranges are removed from the head so
                                        // they are taken as neither title nor company.
                                        head = Regex.Replace(head, "[0-9]{4,5}\\-[0-9]{4,5}元\\/月", "");
                                        head = Regex.Replace(head, "[0-9]{4,5}\\-[0-9]{4,5}\\/月", "");
                                        this.GetWorkInfoTitleIndex(head, ref work.strTitle);
                                        if (work.strTitle.Trim() != "")
                                        {
                                            work.strCompany = head.Replace(work.strTitle.Trim(), "").Replace("在职时间：", "");
                                        }
                                        else
                                        {
                                            work.strCompany = head;
                                        }
                                    }
                                    // In PDF text, '§' separates entries. The part of the company
                                    // before the last '§' is appended to strDetail of the last
                                    // TWork read from alWork, and the company keeps only what
                                    // follows the '§'.
                                    if ((work.strCompany != "") && (strFileName.IndexOf(".pdf") > 0))
                                    {
                                        headIndex = work.strCompany.LastIndexOf("§");
                                        if ((headIndex > 0) && ((work.strCompany.Length - 2) > headIndex) && (((work.strCompany.Length - headIndex) - 1) > 0))
                                        {
                                            head = work.strCompany;
                                            work.strCompany = work.strCompany.Substring(headIndex + 1, (work.strCompany.Length - headIndex) - 1);
                                            if (this.alWork.Count > 0)
                                            {
                                                TWork previousWork = (TWork)this.alWork[this.alWork.Count - 1];
                                                previousWork.strDetail = previousWork.strDetail + head.Substring(0, headIndex);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Generic company fallback: the text from the end of the date range to the
                        // nearest later flag, with colons removed. With no range, beginIndex is 0
                        // and the mark is empty, so the span starts at the block start.
                        if ((work.strCompany.Trim() == "") && (beginIndex >= 0))
                        {
                            int companyEnd = 1000000;
                            foreach (FlagItem flagItem in workFlags)
                            {
                                if ((flagItem.Index > beginIndex) && (flagItem.Index < companyEnd))
                                {
                                    companyEnd = flagItem.Index;
                                }
                            }
                            // With no later flag, the 1000000 value makes the first test fail for
                            // ordinary text lengths. In PDF text, a zero-length span (a flag right
                            // after the range) takes the text before the range as the company
                            // instead.
                            if (((companyEnd - beginIndex - beginMark.Length) < getTxt.Length) && ((companyEnd - beginIndex - beginMark.Length) > 0))
                            {
                                work.strCompany = block.Substring(beginIndex + beginMark.Length, companyEnd - beginIndex - beginMark.Length).Replace("：", "").Replace(":", "");
                            }
                            else if (((companyEnd - beginIndex - beginMark.Length) == 0) && (strFileName.IndexOf(".pdf") > 0))
                            {
                                work.strCompany = block.Substring(0, beginIndex);
                            }
                            // Anything from the first '|' onward is dropped from the company.
                            if (work.strCompany != "")
                            {
                                int companyBar = work.strCompany.IndexOf("|");
                                if ((companyBar > 0) && (work.strCompany.Length > companyBar))
                                {
                                    work.strCompany = work.strCompany.Substring(0, companyBar);
                                }
                            }
                        }
                        // Last fallback: the text before the first '|', with the dates, '-' and
                        // bracketed durations (N年N个月, N年, N个月) removed.
                        if (work.strCompany.Trim() == "")
                        {
                            int firstBar = block.IndexOf("|");
                            if (firstBar > 0)
                            {
                                string companyText = block.Substring(0, firstBar);
                                if (work.strBegin != "")
                                {
                                    companyText = companyText.Replace(work.strBegin, "");
                                }
                                if (work.strEnd != "")
                                {
                                    companyText = companyText.Replace(work.strEnd, "");
                                }
                                companyText = companyText.Replace("-", "");
                                if (companyText.Trim() != "")
                                {
                                    companyText = Regex.Replace(companyText, "（[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                    companyText = Regex.Replace(companyText, "（[0-9]{1,2}年）", "");
                                    companyText = Regex.Replace(companyText, "（[0-9]{1,2}个月）", "");
                                }
                                work.strCompany = companyText;
                            }
                        }
                        // strCity receives the text after the company-nature label up to the next
                        // flag, without colons or bars. With no later flag, it stays as it was.
                        if (natureIndex >= 0)
                        {
                            int cityEnd = 1000000;
                            foreach (FlagItem flagItem in workFlags)
                            {
                                if ((flagItem.Index > natureIndex) && (flagItem.Index < cityEnd))
                                {
                                    cityEnd = flagItem.Index;
                                }
                            }
                            if ((cityEnd - natureIndex - natureMark.Length) < getTxt.Length)
                            {
                                work.strCity = block.Substring(natureIndex + natureMark.Length, cityEnd - natureIndex - natureMark.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        // Title runs from the bracketed duration to the next flag, and a trailing
                        // '|' is dropped. If another '|' remains, the part after it is the title;
                        // if that part is blank, the bars are simply removed. If the chosen part
                        // contains 元/月, a salary followed, so the part before the bar is used
                        // instead.
                        if (work.strTitle.Trim() == "")
                        {
                            if (durationIndex > 0)
                            {
                                int titleEnd = 1000000;
                                foreach (FlagItem flagItem in workFlags)
                                {
                                    if ((flagItem.Index > durationIndex) && (flagItem.Index < titleEnd))
                                    {
                                        titleEnd = flagItem.Index;
                                    }
                                }
                                if ((titleEnd - durationIndex - durationMark.Length) < getTxt.Length)
                                {
                                    string titleText = block.Substring(durationIndex + durationMark.Length, titleEnd - durationIndex - durationMark.Length);
                                    if ((titleText.Length > 0) && (titleText.Substring(titleText.Length - 1, 1) == "|"))
                                    {
                                        titleText = titleText.Substring(0, titleText.Length - 1);
                                    }
                                    work.strTitle = titleText;
                                    int titleBar = work.strTitle.IndexOf("|");
                                    if (titleBar > 0)
                                    {
                                        if (work.strTitle.Substring(titleBar + 1, (work.strTitle.Length - titleBar) - 1).Trim() == "")
                                        {
                                            work.strTitle = work.strTitle.Replace("|", "").Trim();
                                        }
                                        else
                                        {
                                            work.strTitle = work.strTitle.Substring(titleBar + 1, (work.strTitle.Length - titleBar) - 1);
                                        }
                                        if ((work.strTitle.IndexOf("元/月") >= 0) && (titleBar < (titleText.Length - 2)))
                                        {
                                            work.strTitle = titleText.Substring(0, titleBar);
                                        }
                                    }
                                    // The industry name, salary ranges and bars are removed from
                                    // the title.
                                    if (industry.Trim() != "")
                                    {
                                        work.strTitle = work.strTitle.Replace(industry, "");
                                    }
                                    if (work.strTitle.Trim() != "")
                                    {
                                        work.strTitle = Regex.Replace(work.strTitle, "[0-9]{4,5}\\-[0-9]{4,5}元\\/月", "");
                                        work.strTitle = Regex.Replace(work.strTitle, "[0-9]{4,5}元\\/月以上", "");
                                        work.strTitle = work.strTitle.Replace("|", "");
                                    }
                                }
                            }
                            else if (scaleIndex > 0)
                            {
                                // No duration, but a size label exists. Each industry is tried as
                                // '|…industry|', and the last '|' segment before it becomes the
                                // title. The industry name goes into the pattern unescaped, so the
                                // empty catch skips any entry that forms an invalid pattern. The
                                // loop never stops early, so a later matching industry overrides
                                // an earlier one.
                                ArrayList industryList = this.GetZhaoPinIndustryList();
                                foreach (string industryName in industryList)
                                {
                                    try
                                    {
                                        regex = new Regex("\\|.+" + industryName + "\\|");
                                        match = regex.Match(block);
                                        groups = match.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            work.strTitle = groups[0].Value.Replace(industryName + "|", "");
                                            int lastBar = work.strTitle.LastIndexOf("|");
                                            if ((lastBar > 0) && (lastBar < (work.strTitle.Length - 2)))
                                            {
                                                work.strTitle = work.strTitle.Substring(lastBar + 1, (work.strTitle.Length - lastBar) - 1);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else if ((salaryIndex > 0) && (work.strGZ.Trim() != ""))
                            {
                                // No duration or size, but a salary: the title is the '|…|'
                                // segment right before the salary. The leading '|' of '|保密' is
                                // trimmed and the salary is escaped for the pattern.
                                regex = new Regex("\\|.+\\|" + Regex.Escape(work.strGZ.TrimStart('|')));
                                match = regex.Match(block);
                                groups = match.Groups;
                                if (groups[0].Value != "")
                                {
                                    work.strTitle = groups[0].Value;
                                    work.strTitle = work.strTitle.Replace(work.strGZ, "").Replace("|", "");
                                }
                            }
                        }
                        // With HTML companies, the detail is the block after the title. A '月)' or
                        // '年)' that closes the duration is dropped along with what precedes it,
                        // provided more than five characters follow.
                        if ((work.strDetail.Trim() == "") && (work.strTitle.Trim() != "") && (companies.Count > 0))
                        {
                            if (blAnanlyProject)
                            {
                                string titleKey = work.strTitle.Trim().Replace(" ", "");
                                int titlePos = block.IndexOf(titleKey);
                                if ((titlePos > 0) && ((block.Length - titlePos - titleKey.Length - 2) > 0))
                                {
                                    work.strDetail = block.Substring(titlePos + titleKey.Length, block.Length - titlePos - titleKey.Length);
                                    if (blAnanlyProject && (work.strDetail.Trim() != ""))
                                    {
                                        titlePos = work.strDetail.IndexOf("月)");
                                        if ((titlePos > 0) && (work.strDetail.Length > (titlePos + 5)))
                                        {
                                            work.strDetail = work.strDetail.Substring(titlePos + 2, (work.strDetail.Length - titlePos) - 2);
                                        }
                                        else
                                        {
                                            titlePos = work.strDetail.IndexOf("年)");
                                            if ((titlePos > 0) && (work.strDetail.Length > (titlePos + 5)))
                                            {
                                                work.strDetail = work.strDetail.Substring(titlePos + 2, (work.strDetail.Length - titlePos) - 2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Otherwise the detail starts at the job-description label, else at the
                        // size label, else at the salary. Line breaks are added after sentence
                        // ends and before lettered items A、 to L、.
                        if (work.strDetail.Trim() == "")
                        {
                            if (blAnanlyProject)
                            {
                                if (descIndex > 0)
                                {
                                    work.strDetail = block.Substring(descIndex, block.Length - descIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "");
                                    if (work.strDetail.IndexOf("A、") >= 0)
                                    {
                                        work.strDetail = work.strDetail.Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                    }
                                    // When the tenure label is present, the detail skips past the
                                    // first 元/月, or else past '月）' or '年）'.
                                    if (work.strDetail.Trim().IndexOf("在职时间：") >= 0)
                                    {
                                        int detailPos = work.strDetail.IndexOf("元/月");
                                        if (detailPos > 0)
                                        {
                                            work.strDetail = work.strDetail.Substring(detailPos + 3, (work.strDetail.Length - detailPos) - 3);
                                        }
                                        else
                                        {
                                            detailPos = work.strDetail.IndexOf("月）");
                                            if (detailPos < 0)
                                            {
                                                detailPos = work.strDetail.IndexOf("年）");
                                            }
                                            if (detailPos > 0)
                                            {
                                                work.strDetail = work.strDetail.Substring(detailPos + 2, (work.strDetail.Length - detailPos) - 2);
                                            }
                                        }
                                    }
                                }
                                else if (scaleIndex > 0)
                                {
                                    work.strDetail = block.Substring(scaleIndex, block.Length - scaleIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (salaryIndex > 0)
                                {
                                    work.strDetail = block.Substring(salaryIndex, block.Length - salaryIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                            }
                        }
                        // Only entries with a company or a title are stored. A block with neither
                        // has still been removed from workText.
                        if ((work.strCompany.Trim() != "") || (work.strTitle.Trim() != ""))
                        {
                            string zhaoPinIndustry = "";
                            if (work.strTitle.Trim() != "")
                            {
                                // ZhaopinTitleReplaceIndustry returns the cleaned title and
                                // reports an industry through ref. strIndustry is overwritten with
                                // that value, blank or not.
                                work.strTitle = this.ZhaopinTitleReplaceIndustry(work.strTitle.Trim(), ref zhaoPinIndustry);
                                work.strIndustry = zhaoPinIndustry;
                            }
                            if (work.strTitle.Trim() == "")
                            {
                                // Title fallback from company-size text of the form
                                // 'N人[以上]title|d'. For '9人以上销售|1', removing 9人 and 以上 leaves
                                // '销售|1', and dropping the last two characters gives '销售'. A
                                // result ending in a digit is rejected.
                                regex = new Regex("[0-9]{1}人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z\\/]+\\|[0-9]{1}");
                                match = regex.Match(block);
                                groups = match.Groups;
                                work.strTitle = groups[0].Value;
                                if (work.strTitle.Trim() != "")
                                {
                                    work.strTitle = work.strTitle.Replace("0人", "").Replace("9人", "").Replace("以上", "");
                                    if (work.strTitle.Length > 3)
                                    {
                                        work.strTitle = work.strTitle.Substring(0, work.strTitle.Length - 2);
                                    }
                                    if (work.strTitle.Trim().Length > 0)
                                    {
                                        string lastChar = work.strTitle.Trim();
                                        lastChar = lastChar.Substring(lastChar.Length - 1, 1);
                                        if (GetBaseInfo.IsNum(lastChar))
                                        {
                                            work.strTitle = "";
                                        }
                                    }
                                }
                                if (work.strTitle.Trim() == "")
                                {
                                    // Same without the digit after '|': only the trailing '|' is
                                    // dropped, and a remainder of one character is discarded.
                                    regex = new Regex("[0-9]{1}人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z\\/]+\\|");
                                    match = regex.Match(block);
                                    groups = match.Groups;
                                    work.strTitle = groups[0].Value;
                                    if (work.strTitle.Trim() != "")
                                    {
                                        work.strTitle = work.strTitle.Replace("0人", "").Replace("9人", "").Replace("以上", "");
                                        if (work.strTitle.Length > 2)
                                        {
                                            work.strTitle = work.strTitle.Substring(0, work.strTitle.Length - 1);
                                        }
                                        else if (work.strTitle.Trim().Length == 1)
                                        {
                                            work.strTitle = "";
                                        }
                                        if (work.strTitle.Trim().Length > 0)
                                        {
                                            string lastChar = work.strTitle.Trim();
                                            lastChar = lastChar.Substring(lastChar.Length - 1, 1);
                                            if (GetBaseInfo.IsNum(lastChar))
                                            {
                                                work.strTitle = "";
                                            }
                                        }
                                    }
                                }
                            }
                            // With a known industry, the title is the text between a duration and
                            // a salary ('N-N元/月' or 保密) that runs straight into the industry name.
                            // Six variants combine full, year-only and month-only durations with
                            // the two salary forms, tried in that order. A '/' in the industry is
                            // escaped for the pattern.
                            if ((work.strTitle.Trim() == "") && (work.strIndustry.Trim() != ""))
                            {
                                regex = new Regex("[0-9]{1,2}年[0-9]{1,2}个月.+[0-9]{3,7}\\-[0-9]{3,7}元\\/月" + work.strIndustry.Replace("/", "\\/"));
                                match = regex.Match(block);
                                groups = match.Groups;
                                work.strTitle = groups[0].Value;
                                if (work.strTitle.Trim() != "")
                                {
                                    work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,2}年[0-9]{1,2}个月", "");
                                    work.strTitle = Regex.Replace(work.strTitle, "[0-9]{3,7}\\-[0-9]{3,7}元\\/月" + work.strIndustry.Replace("/", "\\/"), "");
                                }
                                else
                                {
                                    regex = new Regex("[0-9]{1,2}年.+[0-9]{3,7}\\-[0-9]{3,7}元\\/月" + work.strIndustry.Replace("/", "\\/"));
                                    match = regex.Match(block);
                                    groups = match.Groups;
                                    work.strTitle = groups[0].Value;
                                    if (work.strTitle.Trim() != "")
                                    {
                                        work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,2}年", "");
                                        work.strTitle = Regex.Replace(work.strTitle, "[0-9]{3,7}\\-[0-9]{3,7}元\\/月" + work.strIndustry.Replace("/", "\\/"), "");
                                    }
                                    else
                                    {
                                        regex = new Regex("[0-9]{1,2}个月.+[0-9]{3,7}\\-[0-9]{3,7}元\\/月" + work.strIndustry.Replace("/", "\\/"));
                                        match = regex.Match(block);
                                        groups = match.Groups;
                                        work.strTitle = groups[0].Value;
                                        if (work.strTitle.Trim() != "")
                                        {
                                            work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,2}个月", "");
                                            work.strTitle = Regex.Replace(work.strTitle, "[0-9]{3,7}\\-[0-9]{3,7}元\\/月" + work.strIndustry.Replace("/", "\\/"), "");
                                        }
                                        else
                                        {
                                            regex = new Regex("[0-9]{1,2}年[0-9]{1,2}个月.+保密" + work.strIndustry.Replace("/", "\\/"));
                                            match = regex.Match(block);
                                            groups = match.Groups;
                                            work.strTitle = groups[0].Value;
                                            if (work.strTitle.Trim() != "")
                                            {
                                                work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,2}年[0-9]{1,2}个月", "");
                                                work.strTitle = Regex.Replace(work.strTitle, "保密" + work.strIndustry.Replace("/", "\\/"), "");
                                            }
                                            else
                                            {
                                                regex = new Regex("[0-9]{1,2}年.+保密" + work.strIndustry.Replace("/", "\\/"));
                                                match = regex.Match(block);
                                                groups = match.Groups;
                                                work.strTitle = groups[0].Value;
                                                if (work.strTitle.Trim() != "")
                                                {
                                                    work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,2}年", "");
                                                    work.strTitle = Regex.Replace(work.strTitle, "保密" + work.strIndustry.Replace("/", "\\/"), "");
                                                }
                                                else
                                                {
                                                    regex = new Regex("[0-9]{1,2}个月.+保密" + work.strIndustry.Replace("/", "\\/"));
                                                    match = regex.Match(block);
                                                    groups = match.Groups;
                                                    work.strTitle = groups[0].Value;
                                                    if (work.strTitle.Trim() != "")
                                                    {
                                                        work.strTitle = Regex.Replace(work.strTitle, "[0-9]{1,2}个月", "");
                                                        work.strTitle = Regex.Replace(work.strTitle, "保密" + work.strIndustry.Replace("/", "\\/"), "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (work.strDetail.Trim() != "")
                            {
                                if (blAnanlyProject)
                                {
                                    // Line breaks go before bullets, report-to and subordinate
                                    // labels, performance labels and numbered items, and doubled
                                    // breaks are collapsed twice. The '$$$' skill-tag marker from
                                    // the top of the method becomes six spaces.
                                    work.strDetail = work.strDetail.Replace("●", "\r\n●").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("业绩描述：", "\r\n业绩描述：").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    work.strDetail = work.strDetail.Replace("$$$", "      ");
                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                    match = regex.Match(work.strDetail);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        work.strDetail = work.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                }
                            }
                            // A company without a title may hold the title after a duration.
                            // 'ABC公司2年3个月经理' splits at the duration into the company 'ABC公司' and
                            // the title '经理'. The duration must be past index 0.
                            if ((work.strCompany.Trim() != "") && (work.strTitle.Trim() == ""))
                            {
                                try
                                {
                                    regex = new Regex("[0-9]{1,2}年[0-9]{1,2}个月");
                                    match = regex.Match(work.strCompany);
                                    groups = match.Groups;
                                    string duration = groups[0].Value;
                                    if (duration.Trim() == "")
                                    {
                                        regex = new Regex("[0-9]{1,2}年");
                                        match = regex.Match(work.strCompany);
                                        groups = match.Groups;
                                        duration = groups[0].Value;
                                        if (duration.Trim() == "")
                                        {
                                            regex = new Regex("[0-9]{1,2}个月");
                                            match = regex.Match(work.strCompany);
                                            groups = match.Groups;
                                            duration = groups[0].Value;
                                        }
                                    }
                                    if (duration.Trim() != "")
                                    {
                                        int durationPos = work.strCompany.IndexOf(duration);
                                        if (durationPos > 0)
                                        {
                                            work.strTitle = work.strCompany.Substring(durationPos + duration.Length, (work.strCompany.Length - durationPos) - duration.Length);
                                            work.strCompany = work.strCompany.Substring(0, durationPos);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else if (work.strCompany.Trim() != "")
                            {
                                try
                                {
                                    // When a title already exists, only the company is cut before
                                    // any duration text.
                                    regex = new Regex("[0-9]{1,2}年[0-9]{1,2}个月");
                                    match = regex.Match(work.strCompany);
                                    groups = match.Groups;
                                    string duration = groups[0].Value;
                                    if (duration.Trim() == "")
                                    {
                                        regex = new Regex("[0-9]{1,2}年");
                                        match = regex.Match(work.strCompany);
                                        groups = match.Groups;
                                        duration = groups[0].Value;
                                        if (duration.Trim() == "")
                                        {
                                            regex = new Regex("[0-9]{1,2}个月");
                                            match = regex.Match(work.strCompany);
                                            groups = match.Groups;
                                            duration = groups[0].Value;
                                        }
                                    }
                                    if (duration.Trim() != "")
                                    {
                                        int durationPos = work.strCompany.IndexOf(duration);
                                        if (durationPos > 0)
                                        {
                                            work.strCompany = work.strCompany.Substring(0, durationPos);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // The title comes from the text before the start date, with the
                            // company, the company minus its first character, and K salary forms
                            // removed. If that is still blank, GetWorkInfoTitleIndex searches the
                            // whole block.
                            if (work.strTitle.Trim() == "")
                            {
                                if ((companies.Count > 0) && (work.strCompany.Trim().Length > 1) && (work.strBegin.Trim() != ""))
                                {
                                    int beginPos = block.IndexOf(work.strBegin);
                                    if (beginPos > 0)
                                    {
                                        string titleText = block.Substring(0, beginPos).Replace(work.strCompany, "").Replace(work.strCompany.Substring(1, work.strCompany.Length - 1), "");
                                        titleText = Regex.Replace(titleText, "[0-9]{1,4}K\\-[0-9]{1,4}K\\/月", "");
                                        titleText = Regex.Replace(titleText, "[[0-9]{2,4}K以上\\/月", "");
                                        work.strTitle = titleText.Replace("在职时间：", "");
                                    }
                                }
                                if (work.strTitle.Trim() == "")
                                {
                                    this.GetWorkInfoTitleIndex(block, ref work.strTitle);
                                }
                            }
                            // Company names found in the text are normalised; names taken from the
                            // HTML are kept as matched.
                            if ((work.strCompany.Trim() != "") && (companies.Count == 0))
                            {
                                work.strCompany = this.FormatCompanyName(work.strCompany);
                            }
                            if (blAnanlyProject && (work.strDetail.Trim() != ""))
                            {
                                // Detail cleanup: 收起全部 (collapse all) is removed, and everything
                                // from the last 两份工作间有 onward is cut off.
                                work.strDetail = this.FormatCompanyDetail(work.strDetail.Trim());
                                work.strDetail = work.strDetail.Replace("收起全部", "");
                                int gapIndex = work.strDetail.LastIndexOf("两份工作间有");
                                if (gapIndex > 0)
                                {
                                    work.strDetail = work.strDetail.Substring(0, gapIndex);
                                }
                            }
                            if (work.strTitle.Trim() != "")
                            {
                                // The separator characters '|', '§' and '^' are removed from the
                                // title.
                                work.strTitle = work.strTitle.Replace("|", "").Replace("§", "").Replace("^", "");
                            }
                            // For the first entry only, the company, title and '·' appearing again
                            // mark a repeated listing. workText is cut before it, or the detail is
                            // when no text is left. A second try strips brackets from the key
                            // only.
                            if (blAnanlyProject && (this.alWork.Count == 0) && (work.strCompany.Trim() != "") && (work.strTitle.Trim() != ""))
                            {
                                if (workText.Trim() != "")
                                {
                                    string repeatKey = work.strCompany.Trim() + work.strTitle.Trim() + "·";
                                    int repeatIndex = workText.IndexOf(repeatKey);
                                    if (repeatIndex > 0)
                                    {
                                        workText = workText.Substring(0, repeatIndex);
                                    }
                                    else if ((repeatKey.IndexOf("（") > 0) || (repeatKey.IndexOf("(") > 0))
                                    {
                                        repeatKey = repeatKey.Replace("(", "").Replace("（", "").Replace(")", "").Replace("）", "");
                                        repeatIndex = workText.IndexOf(repeatKey);
                                        if (repeatIndex > 0)
                                        {
                                            workText = workText.Substring(0, repeatIndex);
                                        }
                                    }
                                }
                                else
                                {
                                    string repeatKey = work.strCompany.Trim() + work.strTitle.Trim() + "·";
                                    int repeatIndex = work.strDetail.IndexOf(repeatKey);
                                    if (repeatIndex > 0)
                                    {
                                        work.strDetail = work.strDetail.Substring(0, repeatIndex);
                                    }
                                    else if ((repeatKey.IndexOf("（") > 0) || (repeatKey.IndexOf("(") > 0))
                                    {
                                        repeatKey = repeatKey.Replace("(", "").Replace("（", "").Replace(")", "").Replace("）", "");
                                        repeatIndex = work.strDetail.IndexOf(repeatKey);
                                        if (repeatIndex > 0)
                                        {
                                            work.strDetail = work.strDetail.Substring(0, repeatIndex);
                                        }
                                    }
                                }
                            }
                            // Entries are appended in parse order, so index 0 is the first block
                            // of the section.
                            this.alWork.Add(work);
                        }
                        // Nothing is left, so the loop stops before the 10-pass limit.
                        if (workText == "")
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Reached when the first attempt produced no work text. The heading is looked
                    // up again with slash dates, the double-dash form first, and the span ends at
                    // the project heading, else at the education heading.
                    workIndex = baseInfo.GetMatchIndex("工作经历[0-9]{4}\\/[0-9]{2}\\-\\-", getTxt);
                    workMark = "工作经历2011/11--";
                    if (workIndex < 0)
                    {
                        workIndex = baseInfo.GetMatchIndex("工作经历[0-9]{4}\\/[0-9]{2}\\-", getTxt);
                        workMark = "工作经历2011/11-";
                    }
                    if (workIndex < 0)
                    {
                        workIndex = baseInfo.GetMatchIndex("工作经历[0-9]{4}\\.[0-9]{2}\\-", getTxt);
                        workMark = "工作经历2011.11-";
                    }
                    // The new position is added as another flag, and the earlier work flag stays
                    // in the list too.
                    sectionFlags.Add(new FlagItem(workIndex, workMark));
                    workText = "";
                    if ((workIndex > 0) && (projectIndex > 0))
                    {
                        workText = getTxt.Substring(workIndex + 4, projectIndex - workIndex - 4);
                    }
                    else if ((workIndex > 0) && (eduIndex > 0))
                    {
                        workText = getTxt.Substring(workIndex + 4, eduIndex - workIndex - 4);
                    }
                    this.alWork = new ArrayList();
                    if (workText.Trim() != "")
                    {
                        // Up to 20 entries, each starting at a 'YYYY/MM--' date found after
                        // character 0. With no further date, the rest is one entry.
                        int slashLoop = 0;
                        while (workText.Trim() != "")
                        {
                            slashLoop++;
                            if (slashLoop > 20)
                            {
                                break;
                            }
                            ArrayList slashFlags = new ArrayList();
                            TWork slashWork = new TWork();
                            int slashSplit = baseInfo.GetMatchIndex("[0-9]{4}\\/[0-9]{2}\\-\\-", workText.Substring(1, workText.Length - 1));
                            string slashBlock = "";
                            if (slashSplit > 0)
                            {
                                slashBlock = workText.Substring(0, slashSplit + 1);
                                workText = workText.Substring(slashSplit + 1, workText.Length - slashSplit - 1);
                            }
                            else
                            {
                                slashBlock = workText;
                                workText = "";
                            }
                            // Open range with '--' first, then with '-'. The start is always the
                            // first 7 characters.
                            regex = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-至今");
                            match = regex.Match(slashBlock);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}\\/[0-9]{2}\\-至今");
                                match = regex.Match(slashBlock);
                                groups = match.Groups;
                            }
                            string slashBeginMark = "";
                            string slashEndMark = "";
                            int slashBeginIndex = 0;
                            int slashEndIndex = 0;
                            if (groups[0].Value == "")
                            {
                                // Closed ranges: with '--' the end starts at character 9, with '-'
                                // at 8. So 'YYYY/MM--YYYY/MM' has its end at characters 9 to 15.
                                regex = new Regex("[0-9]{4}\\/[0-9]{2}\\-\\-[0-9]{4}\\/[0-9]{2}");
                                match = regex.Match(slashBlock);
                                groups = match.Groups;
                                if (groups[0].Value != "")
                                {
                                    slashWork.strBegin = groups[0].Value.Substring(0, 7);
                                    slashWork.strEnd = groups[0].Value.Substring(9, groups[0].Value.Length - 9);
                                    slashBeginMark = "2011/04--2011/04";
                                    slashBeginIndex = groups[0].Index;
                                    slashFlags.Add(new FlagItem(slashBeginIndex, slashBeginMark));
                                    slashEndMark = "--2011.04";
                                    slashEndIndex = slashBlock.Substring(15, slashBlock.Length - 15).IndexOf("-" + slashWork.strEnd);
                                    slashFlags.Add(new FlagItem(slashEndIndex, slashEndMark));
                                }
                                else
                                {
                                    regex = new Regex("[0-9]{4}\\/[0-9]{2}\\-[0-9]{4}\\/[0-9]{2}");
                                    match = regex.Match(slashBlock);
                                    groups = match.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        slashWork.strBegin = groups[0].Value.Substring(0, 7);
                                        slashWork.strEnd = groups[0].Value.Substring(8, groups[0].Value.Length - 8);
                                        slashBeginMark = "2011/04-2011/04";
                                        slashBeginIndex = groups[0].Index;
                                        slashFlags.Add(new FlagItem(slashBeginIndex, slashBeginMark));
                                        slashEndMark = "-2011.04";
                                        slashEndIndex = slashBlock.Substring(14, slashBlock.Length - 14).IndexOf("-" + slashWork.strEnd);
                                        slashFlags.Add(new FlagItem(slashEndIndex, slashEndMark));
                                    }
                                }
                            }
                            else
                            {
                                slashWork.strBegin = groups[0].Value.Substring(0, 7);
                                slashWork.strEnd = "至今";
                                // The mark's length, 11 for '--' and 10 for '-', sets where the
                                // company text starts after the match.
                                slashBeginMark = (groups[0].Value.IndexOf("--") > 0) ? "2011.04--至今" : "2011.04-至今";
                                slashBeginIndex = groups[0].Index;
                                slashFlags.Add(new FlagItem(slashBeginIndex, slashBeginMark));
                                slashEndMark = "-至今";
                                slashEndIndex = slashBlock.Substring(10, slashBlock.Length - 10).IndexOf("-至今");
                                slashFlags.Add(new FlagItem(slashEndIndex, slashEndMark));
                            }
                            string slashDurationMark = "";
                            int slashDurationIndex = -1;
                            // In this layout only full-width brackets count as a duration. An
                            // index of -1 means there is none.
                            regex = new Regex("（[0-9]{0,2}[年]{0,1}[0-9]{0,2}[个]{0,1}[月]{0,1}）");
                            match = regex.Match(slashBlock);
                            groups = match.Groups;
                            if (groups[0].Value != "")
                            {
                                slashDurationIndex = groups[0].Index;
                                slashDurationMark = groups[0].Value;
                            }
                            slashFlags.Add(new FlagItem(slashDurationIndex, slashDurationMark));
                            int slashIndustryIndex = 0;
                            string slashIndustry = "";
                            foreach (string industryName in this.GetZhaoPinIndustryList())
                            {
                                slashIndustry = industryName;
                                // Here the industry is only matched in the 'name|' form.
                                slashIndustryIndex = slashBlock.IndexOf(slashIndustry + "|");
                                if (slashIndustryIndex > 0)
                                {
                                    slashWork.strIndustry = slashIndustry;
                                    break;
                                }
                            }
                            slashFlags.Add(new FlagItem(slashIndustryIndex, slashIndustry));
                            string slashSalary = "";
                            int slashSalaryIndex = 0;
                            // Salary forms, first match wins: 'N-N元/月', 'N元以下', '|保密', '月薪：N-N'.
                            regex = new Regex("[0-9]{3,7}\\-[0-9]{3,7}元\\/月");
                            match = regex.Match(slashBlock);
                            groups = match.Groups;
                            if (groups[0].Value != "")
                            {
                                slashSalaryIndex = groups[0].Index;
                                slashSalary = groups[0].Value;
                                slashWork.strGZ = slashSalary;
                            }
                            else
                            {
                                regex = new Regex("[0-9]{4,6}元以下");
                                match = regex.Match(slashBlock);
                                groups = match.Groups;
                                if (groups[0].Value != "")
                                {
                                    slashSalaryIndex = groups[0].Index;
                                    slashSalary = groups[0].Value;
                                    slashWork.strGZ = slashSalary;
                                }
                                else
                                {
                                    regex = new Regex("\\|保密");
                                    match = regex.Match(slashBlock);
                                    groups = match.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        slashSalaryIndex = groups[0].Index;
                                        slashSalary = groups[0].Value;
                                        slashWork.strGZ = slashSalary;
                                    }
                                    else
                                    {
                                        regex = new Regex("月薪：[0-9]{4,5}\\-[0-9]{4,5}");
                                        match = regex.Match(slashBlock);
                                        groups = match.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            slashSalaryIndex = groups[0].Index;
                                            slashSalary = groups[0].Value;
                                            slashWork.strGZ = slashSalary;
                                        }
                                    }
                                }
                            }
                            slashFlags.Add(new FlagItem(slashSalaryIndex, slashSalary));
                            // The first '|' is both a boundary and the place where the title
                            // starts.
                            string barMark = "|";
                            int barIndex = slashBlock.IndexOf(barMark);
                            slashFlags.Add(new FlagItem(barIndex, barMark));
                            string slashScaleMark = "规模:";
                            int slashScaleIndex = slashBlock.IndexOf(slashScaleMark);
                            slashFlags.Add(new FlagItem(slashScaleIndex, slashScaleMark));
                            string slashDescMark = "工作描述：";
                            int slashDescIndex = slashBlock.IndexOf(slashDescMark);
                            slashFlags.Add(new FlagItem(slashDescIndex, slashDescMark));
                            string slashAchieveMark = "工作业绩：";
                            int slashAchieveIndex = slashBlock.IndexOf(slashAchieveMark);
                            slashFlags.Add(new FlagItem(slashAchieveIndex, slashAchieveMark));
                            string slashMonthlyMark = "月薪：";
                            int slashMonthlyIndex = slashBlock.IndexOf(slashMonthlyMark);
                            slashFlags.Add(new FlagItem(slashMonthlyIndex, slashMonthlyMark));
                            // The company runs from the end of the date mark to the nearest later
                            // flag, with colons removed.
                            if (slashBeginIndex >= 0)
                            {
                                int companyEnd = 1000000;
                                foreach (FlagItem flagItem in slashFlags)
                                {
                                    if ((flagItem.Index > slashBeginIndex) && (flagItem.Index < companyEnd))
                                    {
                                        companyEnd = flagItem.Index;
                                    }
                                }
                                if ((companyEnd - slashBeginIndex - slashBeginMark.Length) < getTxt.Length)
                                {
                                    slashWork.strCompany = slashBlock.Substring(slashBeginIndex + slashBeginMark.Length, companyEnd - slashBeginIndex - slashBeginMark.Length).Replace("：", "").Replace(":", "");
                                }
                            }
                            // The title runs from after the first '|' to the next flag, with the
                            // same bar handling as the main branch, and then the industry is
                            // removed.
                            if (barIndex > 0)
                            {
                                int titleEnd = 1000000;
                                foreach (FlagItem flagItem in slashFlags)
                                {
                                    if ((flagItem.Index > barIndex) && (flagItem.Index < titleEnd))
                                    {
                                        titleEnd = flagItem.Index;
                                    }
                                }
                                if ((titleEnd - barIndex - barMark.Length) < getTxt.Length)
                                {
                                    string titleText = slashBlock.Substring(barIndex + barMark.Length, titleEnd - barIndex - barMark.Length);
                                    if ((titleText.Length > 0) && (titleText.Substring(titleText.Length - 1, 1) == "|"))
                                    {
                                        titleText = titleText.Substring(0, titleText.Length - 1);
                                    }
                                    slashWork.strTitle = titleText;
                                    int titleBar = slashWork.strTitle.IndexOf("|");
                                    if (titleBar > 0)
                                    {
                                        if (slashWork.strTitle.Substring(titleBar + 1, (slashWork.strTitle.Length - titleBar) - 1).Trim() == "")
                                        {
                                            slashWork.strTitle = slashWork.strTitle.Replace("|", "").Trim();
                                        }
                                        else
                                        {
                                            slashWork.strTitle = slashWork.strTitle.Substring(titleBar + 1, (slashWork.strTitle.Length - titleBar) - 1);
                                        }
                                    }
                                    if (slashIndustry.Trim() != "")
                                    {
                                        slashWork.strTitle = slashWork.strTitle.Replace(slashIndustry, "");
                                    }
                                }
                            }
                            // Detail starts at the salary, else at the industry. The salary text
                            // is removed and breaks are added after sentence ends.
                            if (slashSalaryIndex > 0)
                            {
                                slashWork.strDetail = slashBlock.Substring(slashSalaryIndex, slashBlock.Length - slashSalaryIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "");
                                if ((slashSalary != null) && (slashSalary != ""))
                                {
                                    slashWork.strDetail = slashWork.strDetail.Replace(slashSalary, "");
                                }
                            }
                            else if (slashIndustryIndex > 0)
                            {
                                slashWork.strDetail = slashBlock.Substring(slashIndustryIndex, slashBlock.Length - slashIndustryIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作描述：", "");
                                if ((slashSalary != null) && (slashSalary != ""))
                                {
                                    slashWork.strDetail = slashWork.strDetail.Replace(slashSalary, "");
                                }
                            }
                            if ((slashWork.strCompany.Trim() != "") || (slashWork.strTitle.Trim() != ""))
                            {
                                // The title goes through ZhaopinTitleReplaceIndustry, as in the
                                // main branch.
                                string titleIndustry = "";
                                if (slashWork.strTitle.Trim() != "")
                                {
                                    slashWork.strTitle = this.ZhaopinTitleReplaceIndustry(slashWork.strTitle.Trim(), ref titleIndustry);
                                    if (slashWork.strIndustry.Trim() != "")
                                    {
                                        slashWork.strIndustry = titleIndustry;
                                    }
                                }
                                // A title of just 保密 came from the salary slot. The title is
                                // re-read as the text between '）' and '|保密', and cut to 25
                                // characters when it is over 30.
                                if (slashWork.strTitle == "保密")
                                {
                                    regex = new Regex("）[\\u4e00-\\u9fa5a-zA-Z]+\\|保密");
                                    match = regex.Match(slashBlock);
                                    groups = match.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        slashWork.strTitle = groups[0].Value.Replace("）", "").Replace("|保密", "");
                                        if (slashWork.strTitle.Length > 30)
                                        {
                                            slashWork.strTitle = slashWork.strTitle.Substring(0, 25);
                                        }
                                    }
                                }
                                // Same detail formatting, company normalisation and detail
                                // formatting as the main branch.
                                if (slashWork.strDetail.Trim() != "")
                                {
                                    slashWork.strDetail = slashWork.strDetail.Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("业绩描述：", "\r\n业绩描述：").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                                if (slashWork.strCompany.Trim() != "")
                                {
                                    slashWork.strCompany = this.FormatCompanyName(slashWork.strCompany);
                                }
                                if (slashWork.strDetail.Trim() != "")
                                {
                                    slashWork.strDetail = this.FormatCompanyDetail(slashWork.strDetail.Trim());
                                }
                                this.alWork.Add(slashWork);
                            }
                            if (workText == "")
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Education runs from 4 characters past the heading to the nearest later section flag.
            // 教育经历 inside the span is removed, and a tab is put after each 大学 or 学院.
            string eduText = "";
            try
            {
                if (eduIndex > 0)
                {
                    int eduEnd = 1000000;
                    foreach (FlagItem flagItem in sectionFlags)
                    {
                        if ((flagItem.Index > eduIndex) && (flagItem.Index < eduEnd))
                        {
                            eduEnd = flagItem.Index;
                        }
                    }
                    if ((eduEnd - eduIndex - eduMark.Length) < getTxt.Length)
                    {
                        eduText = getTxt.Substring(eduIndex + 4, eduEnd - eduIndex - 4).Replace("教育经历", "");
                        eduText = eduText.Replace("大学", "大学\t").Replace("学院", "学院\t");
                        // When 统招 is present, lines end after it. Replacing 非统招 first gives
                        // '\t非统招\r\n'. The second Replace splits that into '\t非\t统招\r\n\r\n', and
                        // the next line turns it back into '\t非统招\r\n'.
                        if (eduText.IndexOf("统招") > 0)
                        {
                            eduText = eduText.Replace("非统招", "\t非统招\r\n").Replace("统招", "\t统招\r\n");
                            eduText = eduText.Replace("\t非\t统招", "\t非统招").Replace("统招\r\n\r\n", "统招\r\n");
                        }
                        else
                        {
                            // Without 统招, a degree word (本科, 大专, 硕士, 博士, MBA) ends a line.
                            eduText = eduText.Replace("本科", "\t本科\r\n").Replace("大专", "\t大专\r\n").Replace("硕士", "\t硕士\r\n").Replace("博士", "\t博士\r\n").Replace("MBA", "\tMBA\r\n");
                        }
                        // PA0110 holds the formatted text. PSchool is the first 2 to 10 ideographs
                        // ending in 大学, else in 学院, and a tab is inserted before it in PA0110.
                        this.PA0110 = eduText;
                        regex = new Regex("[一-龥]{2,10}大学");
                        match = regex.Match(eduText);
                        groups = match.Groups;
                        if (groups[0].Value.Trim() != "")
                        {
                            this.PSchool = groups[0].Value.Trim();
                            this.PA0110 = this.PA0110.Replace(this.PSchool, "\t" + this.PSchool);
                        }
                        else
                        {
                            regex = new Regex("[一-龥]{2,10}学院");
                            match = regex.Match(eduText);
                            groups = match.Groups;
                            if (groups[0].Value.Trim() != "")
                            {
                                this.PSchool = groups[0].Value.Trim();
                                this.PA0110 = this.PA0110.Replace(this.PSchool, "\t" + this.PSchool);
                            }
                        }
                    }
                    else if (eduEnd == 1000000)
                    {
                        // No later flag: the span runs to the end of the text, a recommendation
                        // footer is removed, and degree words always end lines.
                        eduText = getTxt.Substring(eduIndex + 4, getTxt.Length - eduIndex - 4).Replace("教育经历", "").Replace("更多该职位人才精准推荐", "");
                        eduText = eduText.Replace("大学", "大学\t").Replace("学院", "学院\t");
                        eduText = eduText.Replace("本科", "\t本科\r\n").Replace("大专", "\t大专\r\n").Replace("硕士", "\t硕士\r\n").Replace("博士", "\t博士\r\n").Replace("MBA", "\tMBA\r\n");
                        this.PA0110 = eduText;
                        regex = new Regex("[一-龥]{2,10}大学");
                        match = regex.Match(eduText);
                        groups = match.Groups;
                        if (groups[0].Value.Trim() != "")
                        {
                            this.PSchool = groups[0].Value.Trim();
                            this.PA0110 = this.PA0110.Replace(this.PSchool, "\t" + this.PSchool);
                        }
                        else
                        {
                            regex = new Regex("[一-龥]{2,10}学院");
                            match = regex.Match(eduText);
                            groups = match.Groups;
                            if (groups[0].Value.Trim() != "")
                            {
                                this.PSchool = groups[0].Value.Trim();
                                this.PA0110 = this.PA0110.Replace(this.PSchool, "\t" + this.PSchool);
                            }
                        }
                    }
                }
                // PA0110 is parsed with line breaks and tabs removed. Pages with HTML companies
                // and no tenure label go to the dedicated parser; the others go to the generic
                // one, which also receives the flag and the file name.
                if (this.PA0110.Trim() != "")
                {
                    if ((companies.Count > 0) && (getTxt.IndexOf("在职时间：") < 0))
                    {
                        this.GetEducationalExperienceForAllZhaoPin(this.PA0110.Replace("\r\n", "").Replace("\t", ""));
                    }
                    else
                    {
                        this.GetEducationalExperienceForAll(this.PA0110.Replace("\r\n", "").Replace("\t", ""), blAnanlyProject, strFileName);
                    }
                }
            }
            catch (Exception)
            {
            }
            string projectText = "";
            if (blAnanlyProject)
            {
                // Project text runs from 4 characters past the heading to the nearest later flag.
                // Flags whose Value is one of the listed labels are not used as the end.
                try
                {
                    if (projectIndex > 0)
                    {
                        int projectEnd = 1000000;
                        foreach (FlagItem flagItem in sectionFlags)
                        {
                            if ((flagItem.Index > projectIndex) && (flagItem.Index < projectEnd) && !(flagItem.Value == "手机") && !(flagItem.Value == "公司：") && !(flagItem.Value == "项目职务：") && !(flagItem.Value == "所在公司：") && !(flagItem.Value == "项目简介：") && !(flagItem.Value == "项目职责：") && !(flagItem.Value == "项目业绩：") && !(flagItem.Value == "职务："))
                            {
                                projectEnd = flagItem.Index;
                            }
                        }
                        if (((projectEnd - projectIndex - projectMark.Length) < getTxt.Length) && ((projectEnd - projectIndex - projectMark.Length) > 0))
                        {
                            projectText = getTxt.Substring(projectIndex + 4, projectEnd - projectIndex - 4);
                            // For texts over 10 characters, a leading collapse or expand word is
                            // dropped.
                            if (projectText.Length > 10)
                            {
                                if ((projectText.Substring(0, 2) == "收起") || (projectText.Substring(0, 2) == "展开"))
                                {
                                    projectText = projectText.Substring(2, projectText.Length - 2);
                                }
                            }
                            if (blAnanlyProject)
                            {
                                // Word files use the generic project parser. Other files use the
                                // dedicated one, which also receives the HTML.
                                if (strFileName.IndexOf(".doc") > 0)
                                {
                                    this.GetProjectExperienceForOtherAll(projectText, 0, strFileName, getTxt);
                                }
                                else
                                {
                                    this.GetProjectExperienceForZhaopin(getTxt, sourceHtml, projectText, strFileName, false,
                                                                        0);
                                }
                            }
                            // The raw text is then formatted for PPX1: line breaks before labels
                            // and numbered items, and after sentence ends.
                            projectText = projectText.Replace("项目经历", "").Replace("目经历：", "");
                            projectText = projectText.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("项目业绩：", "\r\n项目业绩：").Replace("项目描述：", "\r\n项目描述：").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            projectText = projectText.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            // Every '.' and ';' gets a break, then a break right after a digit and
                            // '.' is undone. So '3.5' becomes '3.\r\n5' and then '3.5' again, and
                            // numbered items like '1.' stay whole.
                            projectText = projectText.Replace(".", ".\r\n").Replace(";", ";\r\n");
                            projectText = projectText.Replace("0.\r\n", "0.").Replace("1.\r\n", "1.").Replace("2.\r\n", "2.").Replace("3.\r\n", "3.").Replace("4.\r\n", "4.").Replace("5.\r\n", "5.").Replace("6.\r\n", "6.").Replace("7.\r\n", "7.").Replace("8.\r\n", "8.").Replace("9.\r\n", "9.");
                            this.PPX1 = projectText;
                        }
                    }
                    // Self-assessment is the text after the heading up to the nearest later flag,
                    // at most 800 characters, formatted by FormatCompanyDetail into PAdvantage.
                    if (selfIndex > 0)
                    {
                        if (blAnanlyProject)
                        {
                            string selfText = "";
                            int selfEnd = 1000000;
                            foreach (FlagItem flagItem in sectionFlags)
                            {
                                if ((flagItem.Index > selfIndex) && (flagItem.Index < selfEnd))
                                {
                                    selfEnd = flagItem.Index;
                                }
                            }
                            if (((selfEnd - selfIndex - selfMark.Length) < getTxt.Length) && ((selfEnd - selfIndex - selfMark.Length) > 0))
                            {
                                selfText = getTxt.Substring(selfIndex + selfMark.Length, selfEnd - selfIndex - selfMark.Length);
                                if (selfText.Length > 800)
                                {
                                    selfText = selfText.Substring(0, 800);
                                }
                                this.PAdvantage = this.FormatCompanyDetail(selfText);
                            }
                            else if ((selfEnd == 1000000) && ((getTxt.Length - selfIndex - selfMark.Length) > 0))
                            {
                                // No later flag: the text runs to the end, then is cut at the chat
                                // label 沟通职位：, else at the reply link.
                                selfText = getTxt.Substring(selfIndex + selfMark.Length, getTxt.Length - selfIndex - selfMark.Length);
                                if (selfText.Length > 800)
                                {
                                    selfText = selfText.Substring(0, 800);
                                }
                                this.PAdvantage = this.FormatCompanyDetail(selfText);
                                if (this.PAdvantage != "")
                                {
                                    int cutPos = this.PAdvantage.IndexOf("沟通职位：");
                                    if ((cutPos > 0) && (cutPos < this.PAdvantage.Length))
                                    {
                                        this.PAdvantage = this.PAdvantage.Substring(0, cutPos);
                                    }
                                    else
                                    {
                                        cutPos = this.PAdvantage.IndexOf("去回复&gt;");
                                        if ((cutPos > 0) && (cutPos < this.PAdvantage.Length))
                                        {
                                            this.PAdvantage = this.PAdvantage.Substring(0, cutPos);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Occupation, industry and place each run from the end of their label to the nearest
            // later intention label, with colons removed. With no later label, the 1000000 value
            // makes the length test fail for ordinary text, so the field stays empty.
            if (jobTitleIndex > 0)
            {
                int jobEnd = 1000000;
                foreach (FlagItem flagItem in intentionFlags)
                {
                    if ((flagItem.Index > jobTitleIndex) && (flagItem.Index < jobEnd))
                    {
                        jobEnd = flagItem.Index;
                    }
                }
                if ((jobEnd != -10000) && (getTxt.Length > (jobEnd - jobTitleIndex - jobTitle.Length)))
                {
                    expectOccupation = getTxt.Substring(jobTitleIndex + jobTitle.Length, jobEnd - jobTitleIndex - jobTitle.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (industryTitleIndex > 0)
            {
                int industryEnd = 1000000;
                foreach (FlagItem flagItem in intentionFlags)
                {
                    if ((flagItem.Index > industryTitleIndex) && (flagItem.Index < industryEnd))
                    {
                        industryEnd = flagItem.Index;
                    }
                }
                if ((industryEnd != -10000) && (getTxt.Length > (industryEnd - industryTitleIndex - industryTitle.Length)))
                {
                    expectIndustry = getTxt.Substring(industryTitleIndex + industryTitle.Length, industryEnd - industryTitleIndex - industryTitle.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (addressTitleIndex > 0)
            {
                int addressEnd = 1000000;
                foreach (FlagItem flagItem in intentionFlags)
                {
                    if ((flagItem.Index > addressTitleIndex) && (flagItem.Index < addressEnd))
                    {
                        addressEnd = flagItem.Index;
                    }
                }
                if ((addressEnd != -10000) && (getTxt.Length > (addressEnd - addressTitleIndex - addressTitle.Length)))
                {
                    expectAddress = getTxt.Substring(addressTitleIndex + addressTitle.Length, addressEnd - addressTitleIndex - addressTitle.Length).Replace("：", "").Replace(":", "");
                    // The place is cut to 99 characters and its single quotes are doubled.
                    if (expectAddress.Length > 100)
                    {
                        expectAddress = expectAddress.Substring(0, 99).Replace("'", "''");
                    }
                }
            }
            // The first phrase of this fixed list found after position 0 wins, in list order
            // rather than text order.
            string currentStatus = "";
            string[] statusList = new string[] { "我目前处于离职状态，可立即上岗", "我目前在职，正考虑换个新环境（如有合适的工作机会，到岗时间一个月左右）", "我对现有工作还算满意，如有更好的工作机会，我也可以考虑。（到岗时间另议）", "应届毕业生", "目前暂无跳槽打算" };
            for (int statusIndex = 0; statusIndex < statusList.Length; statusIndex++)
            {
                if (baseInfo.GetMatchIndex(statusList[statusIndex], getTxt) > 0)
                {
                    currentStatus = statusList[statusIndex].ToString();
                    break;
                }
            }
            string expectSalary = "";
            // Same rule over fixed salary bands, with 保密 last.
            string[] salaryList = new string[] { "1000元/月以下", "1000-2000元/月", "2001-4000元/月", "4001-6000元/月", "6001-8000元/月", "8001-10000元/月", "10001-15000元/月", "15000-25000元/月", "25000元/月以上", "保密" };
            for (int salaryListIndex = 0; salaryListIndex < salaryList.Length; salaryListIndex++)
            {
                if (baseInfo.GetMatchIndex(salaryList[salaryListIndex], getTxt) > 0)
                {
                    expectSalary = salaryList[salaryListIndex].ToString();
                    break;
                }
            }
            string workYears = "";
            // The first listed entry found wins. '1年工作经验' occurs inside '11年工作经验', so 11 to 13 are
            // listed before the single digits.
            string[] yearsList = new string[] { "11年工作经验", "12年工作经验", "13年工作经验", "1年工作经验", "2年工作经验", "3年工作经验", "4年工作经验", "5年工作经验", "6年工作经验", "7年工作经验", "8年工作经验", "9年工作经验", "10年工作经验", "15年工作经验", "20年工作经验", "25年工作经验", "30年工作经验" };
            for (int yearsIndex = 0; yearsIndex < yearsList.Length; yearsIndex++)
            {
                if (baseInfo.GetMatchIndex(yearsList[yearsIndex].ToString(), getTxt) > 0)
                {
                    workYears = yearsList[yearsIndex].Trim().ToString();
                    break;
                }
            }
            if (workYears == "")
            {
                // Tried only if no numeric form matched: student, graduate and range wordings.
                string[] yearsList2 = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "两年以下" };
                for (int yearsIndex2 = 0; yearsIndex2 < yearsList2.Length; yearsIndex2++)
                {
                    if (baseInfo.GetMatchIndex(yearsList2[yearsIndex2].ToString(), getTxt) > 0)
                    {
                        workYears = yearsList2[yearsIndex2].Trim().ToString();
                        break;
                    }
                }
            }
            string eduSectionText = "";
            string workSectionText = "";
            string languageText = "";
            string lastCompany = "";
            bool success;
            // A second heading scan fills raw section strings, then the results are written to the
            // instance fields. Only an exception in this block makes the method return false.
            try
            {
                success = true;
                try
                {
                    string intentMark = "求职意向";
                    string selfMark2 = "自我评价";
                    string workMark2 = "工作经历";
                    string projectMark2 = "项目经验";
                    string eduMark2 = "教育经历";
                    string certMark2 = "证书";
                    string languageMark = "语言能力";
                    string itMark = "IT技能";
                    string trainMark = "培训经历";
                    string skillMark2 = "专业技能";
                    string specialMark = "特长职业目标";
                    string schoolMark = "在校情况";
                    string practiceMark = "实践经验";
                    // intentionFlags is reused for a separate heading list, and the earlier
                    // job-intention positions are discarded.
                    intentionFlags = new ArrayList();
                    int intentIndex = baseInfo.GetMatchIndex(intentMark, getTxt);
                    intentionFlags.Add(new FlagItem(intentIndex, intentMark));
                    string resumeText = getTxt;
                    int selfIndex2 = baseInfo.GetMatchIndex(selfMark2, resumeText);
                    intentionFlags.Add(new FlagItem(selfIndex2, selfMark2));
                    int workIndex2 = baseInfo.GetMatchIndex(workMark2, resumeText);
                    intentionFlags.Add(new FlagItem(workIndex2, workMark2));
                    int projectIndex2 = baseInfo.GetMatchIndex(projectMark2, resumeText);
                    intentionFlags.Add(new FlagItem(projectIndex2, projectMark2));
                    int eduIndex2 = baseInfo.GetMatchIndex(eduMark2, resumeText);
                    intentionFlags.Add(new FlagItem(eduIndex2, eduMark2));
                    int certIndex3 = baseInfo.GetMatchIndex(certMark2, resumeText);
                    intentionFlags.Add(new FlagItem(certIndex3, certMark2));
                    int languageIndex2 = baseInfo.GetMatchIndex(languageMark, resumeText);
                    intentionFlags.Add(new FlagItem(languageIndex2, languageMark));
                    int itIndex = baseInfo.GetMatchIndex(itMark, resumeText);
                    intentionFlags.Add(new FlagItem(itIndex, itMark));
                    int trainIndex2 = baseInfo.GetMatchIndex(trainMark, resumeText);
                    intentionFlags.Add(new FlagItem(trainIndex2, trainMark));
                    int skillIndex2 = baseInfo.GetMatchIndex(skillMark2, resumeText);
                    intentionFlags.Add(new FlagItem(skillIndex2, skillMark2));
                    int specialIndex = baseInfo.GetMatchIndex(specialMark, resumeText);
                    intentionFlags.Add(new FlagItem(specialIndex, specialMark));
                    int schoolIndex = baseInfo.GetMatchIndex(schoolMark, resumeText);
                    intentionFlags.Add(new FlagItem(schoolIndex, schoolMark));
                    int practiceIndex = baseInfo.GetMatchIndex(practiceMark, resumeText);
                    intentionFlags.Add(new FlagItem(practiceIndex, practiceMark));
                    // Education text for PF1 runs up to the next heading, or to the end capped at
                    // 400 characters, with single quotes doubled.
                    if (eduIndex2 > 0)
                    {
                        int eduEnd2 = 1000000;
                        foreach (FlagItem flagItem in intentionFlags)
                        {
                            if ((flagItem.Index > eduIndex2) && (flagItem.Index < eduEnd2))
                            {
                                eduEnd2 = flagItem.Index;
                            }
                        }
                        if ((eduEnd2 != 1000000) && ((eduEnd2 - eduIndex2 - eduMark2.Length) < resumeText.Length))
                        {
                            eduSectionText = resumeText.Substring(eduIndex2 + eduMark2.Length, eduEnd2 - eduIndex2 - eduMark2.Length).Replace("'", "''");
                        }
                        else if (eduEnd2 == 1000000)
                        {
                            eduSectionText = getTxt.Substring(eduIndex2 + eduMark2.Length, getTxt.Length - eduIndex2 - eduMark2.Length).Replace("'", "''");
                            if (eduSectionText.Length > 400)
                            {
                                eduSectionText = eduSectionText.Substring(0, 400);
                            }
                        }
                    }
                    // Work text for PF2 is only taken when a later heading exists. Its
                    // '|'-separated parts feed other fields: the first gives the latest company,
                    // the second the status if none was found, the third the expected industry and
                    // occupation.
                    if (workIndex2 > 0)
                    {
                        int workEnd2 = 1000000;
                        foreach (FlagItem flagItem in intentionFlags)
                        {
                            if ((flagItem.Index > workIndex2) && (flagItem.Index < workEnd2))
                            {
                                workEnd2 = flagItem.Index;
                            }
                        }
                        if ((workEnd2 != 1000000) && ((workEnd2 - workIndex2 - workMark2.Length) < resumeText.Length))
                        {
                            workSectionText = resumeText.Substring(workIndex2 + workMark2.Length, workEnd2 - workIndex2 - workMark2.Length).Replace("'", "''").Trim();
                        }
                        if (workSectionText != "")
                        {
                            string remaining = workSectionText;
                            int partBar = remaining.IndexOf("|");
                            if ((partBar > 0) && (remaining.Length > (partBar + 2)))
                            {
                                lastCompany = remaining.Substring(0, partBar);
                                // The company is what follows the last full-width colon. Failing
                                // that, up to 20 characters after '）' become the status, and the
                                // company is cut between 至今 and '（'.
                                int colonIndex = lastCompany.LastIndexOf("：");
                                if ((colonIndex > 0) && (colonIndex < lastCompany.Length))
                                {
                                    lastCompany = lastCompany.Substring(colonIndex + 1, lastCompany.Length - colonIndex - 1);
                                }
                                else
                                {
                                    int bracketIndex = lastCompany.IndexOf("）");
                                    if ((bracketIndex > 0) && (bracketIndex < (lastCompany.Length - 2)))
                                    {
                                        currentStatus = lastCompany.Substring(bracketIndex + 1, lastCompany.Length - bracketIndex - 1);
                                        if (currentStatus.Length > 20)
                                        {
                                            currentStatus = "";
                                        }
                                    }
                                    int nowIndex = lastCompany.IndexOf("至今");
                                    int openIndex = lastCompany.IndexOf("（");
                                    if ((nowIndex > 0) && (openIndex > nowIndex))
                                    {
                                        lastCompany = lastCompany.Substring(nowIndex + 2, openIndex - nowIndex - 2).Trim();
                                    }
                                }
                                // The company is capped at 90 characters.
                                if (lastCompany.Length > 90)
                                {
                                    lastCompany = lastCompany.Substring(0, 90);
                                }
                                remaining = remaining.Substring(partBar + 1, remaining.Length - partBar - 1);
                                partBar = remaining.IndexOf("|");
                                if ((partBar > 0) && (remaining.Length > (partBar + 2)))
                                {
                                    if (currentStatus.Trim() == "")
                                    {
                                        currentStatus = remaining.Substring(0, partBar);
                                    }
                                    remaining = remaining.Substring(partBar + 1, remaining.Length - partBar - 1);
                                    partBar = remaining.IndexOf("|");
                                    if ((partBar > 0) && (remaining.Length > (partBar + 2)))
                                    {
                                        expectIndustry = remaining.Substring(0, partBar);
                                        // A third part shorter than 6 characters, or one
                                        // containing ':' after position 0, is replaced by the
                                        // status.
                                        if ((expectIndustry.Length < 6) || (expectIndustry.IndexOf(":") > 0))
                                        {
                                            expectIndustry = currentStatus;
                                        }
                                        expectOccupation = expectIndustry;
                                    }
                                }
                            }
                        }
                    }
                    // Language text runs up to the next heading, or to the end capped at 200
                    // characters.
                    if (languageIndex2 > 0)
                    {
                        int languageEnd = 1000000;
                        foreach (FlagItem flagItem in intentionFlags)
                        {
                            if ((flagItem.Index > languageIndex2) && (flagItem.Index < languageEnd))
                            {
                                languageEnd = flagItem.Index;
                            }
                        }
                        if ((languageEnd != 1000000) && ((languageEnd - languageIndex2 - languageMark.Length) < resumeText.Length))
                        {
                            languageText = resumeText.Substring(languageIndex2 + languageMark.Length, languageEnd - languageIndex2 - languageMark.Length).Replace("'", "''");
                        }
                        else if (languageEnd == 1000000)
                        {
                            languageText = getTxt.Substring(languageIndex2 + languageMark.Length, getTxt.Length - languageIndex2 - languageMark.Length).Replace("'", "''");
                            if (languageText.Length > 200)
                            {
                                languageText = languageText.Substring(0, 200);
                            }
                        }
                    }
                    // jobXingzhi comes from GetBeginWorkYearForBZ applied to the work text.
                    if (workSectionText.Trim() != "")
                    {
                        jobXingzhi = baseInfo.GetBeginWorkYearForBZ(workSectionText);
                    }
                }
                catch (Exception)
                {
                }
                // PF1 and PF2 get their quotes doubled, and PF3 comes from GetF2 applied to the
                // whole text.
                GetBaseInfo info = new GetBaseInfo();
                this.PF1 = eduSectionText.Replace("'", "''");
                this.PF2 = workSectionText.Replace("'", "''");
                this.PF3 = info.GetF2(getTxt);
                // First work range straight after the heading: 2 to 30 of digits, '.', '/', '-',
                // 至, 今 and '（'. WorkBegin1 is the part before the first '-' and WorkEnd1 the part
                // after it, so 'YYYY.MM-YYYY.MM' splits at index 7.
                regex = new Regex("工作经历[0-9]{4}[\\.0-9\\/\\-至今（]{2,30}");
                match = regex.Match(getTxt);
                groups = match.Groups;
                string firstWork = groups[0].Value;
                if (firstWork.Trim() != "")
                {
                    firstWork = firstWork.Replace("工作经历", "").Replace("：", "");
                    int dashIndex = firstWork.IndexOf("-");
                    if (dashIndex > 0)
                    {
                        this.WorkBegin1 = firstWork.Substring(0, dashIndex);
                        this.WorkEnd1 = firstWork.Substring(dashIndex + 1, firstWork.Length - dashIndex - 1);
                    }
                    // PF4 is the text between WorkEnd1 and the next '（', or '|' when no '（' lies
                    // past position 0, taken from a match allowing 2 to 25 characters after the
                    // range.
                    regex = new Regex("工作经历[0-9]{4}[\\.0-9\\/\\-至今]{2,30}.{2,25}[（|]{1}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    firstWork = groups[0].Value;
                    if (firstWork.Trim() != "")
                    {
                        int endPos = firstWork.IndexOf(this.WorkEnd1);
                        int stopPos = firstWork.IndexOf("（");
                        if (stopPos < 1)
                        {
                            stopPos = firstWork.IndexOf("|");
                        }
                        if ((endPos > 0) && (stopPos > 0) && (stopPos > endPos) && (((stopPos - endPos) - this.WorkEnd1.Length) > 0))
                        {
                            this.PF4 = firstWork.Substring(endPos + this.WorkEnd1.Length, (stopPos - endPos) - this.WorkEnd1.Length).Replace("：", "");
                        }
                    }
                }
                else
                {
                    // When other text sits between the heading and the range, the first date
                    // starting with 1 or 2 within 100 characters is split at '-' the same way. PF4
                    // is then the text between WorkEnd1 and the next '（'.
                    regex = new Regex("工作经历.{1,100}[12]{1}[0-9\\/\\-至今（]{2,30}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    firstWork = groups[0].Value;
                    if (firstWork.Trim() != "")
                    {
                        regex = new Regex("[12]{1}[\\.0-9\\/\\-至今]{2,30}");
                        match = regex.Match(firstWork);
                        groups = match.Groups;
                        firstWork = groups[0].Value;
                        if (firstWork.Trim() != "")
                        {
                            int dashIndex = firstWork.IndexOf("-");
                            if (dashIndex > 0)
                            {
                                this.WorkBegin1 = firstWork.Substring(0, dashIndex);
                                this.WorkEnd1 = firstWork.Substring(dashIndex + 1, firstWork.Length - dashIndex - 1);
                            }
                        }
                        regex = new Regex("工作经历.{1,100}[12]{1}[0-9\\/\\-至今（]{2,30}.{1,100}（");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        firstWork = groups[0].Value;
                        if (firstWork.Trim() != "")
                        {
                            int endPos = firstWork.IndexOf(this.WorkEnd1);
                            int stopPos = firstWork.IndexOf("（");
                            if ((endPos > 0) && (stopPos > 0) && (stopPos > endPos) && (((stopPos - endPos) - this.WorkEnd1.Length) > 0))
                            {
                                this.PF4 = firstWork.Substring(endPos + this.WorkEnd1.Length, (stopPos - endPos) - this.WorkEnd1.Length).Trim();
                                // When PF4 starts with '.' and is longer than six characters, its
                                // first three characters are moved onto WorkEnd1 and the rest is
                                // trimmed.
                                if ((this.PF4.IndexOf(".") == 0) && (this.PF4.Length > 6))
                                {
                                    this.WorkEnd1 = this.WorkEnd1 + this.PF4.Substring(0, 3);
                                    this.PF4 = this.PF4.Substring(3, this.PF4.Length - 3).Trim();
                                }
                            }
                        }
                    }
                }
                // If neither pattern set PF4, GetF4 and then GetF4_1 supply it. PCompanyCity is
                // derived from the final PF4.
                if (this.PF4 == "")
                {
                    this.PF4 = info.GetF4(getTxt).Trim();
                }
                if (this.PF4 == "")
                {
                    this.PF4 = info.GetF4_1(getTxt).Trim();
                }
                this.PCompanyCity = this.GetCompanyCity(this.PF4);
                // A name longer than two characters loses a leading 市, 省, 京 or 海. These characters
                // end place words such as 北京 and 上海, which can run into the name in flattened
                // text.
                if (userName.Length > 2)
                {
                    string firstChar = userName.Substring(0, 1);
                    if ((firstChar == "市") || (firstChar == "省") || (firstChar == "京") || (firstChar == "海"))
                    {
                        userName = userName.Substring(1, userName.Length - 1);
                    }
                }
                this.Pusernamejob = userName;
                // The job-side name also loses a leading 聘, the last character of words like 应聘
                // and 招聘.
                if ((this.Pusernamejob.Length > 2) && (this.Pusernamejob.Substring(0, 1) == "聘"))
                {
                    this.Pusernamejob = this.Pusernamejob.Substring(1, this.Pusernamejob.Length - 1);
                }
                this.PjobuseSex = sex;
                // A birthday longer than 15 characters is cut to 12.
                if (birthDay.Length > 15)
                {
                    birthDay = birthDay.Substring(0, 12);
                }
                this.PbirthDay = birthDay;
                this.PjuzhuAdd = juzhuAdd;
                this.PnianxinJob = workYears;
                this.Pemail = email;
                // An email whose lower-cased form contains the fixed domain marker after position
                // 0 is cleared.
                if ((this.Pemail.Trim() != "") && (this.Pemail.Trim().ToLower().IndexOf("51job") > 0))
                {
                    this.Pemail = "";
                }
                this.Pphone51job = phone;
                this.PhukouAdd = hukouAdd;
                this.PnamePYDM = "";
                this.Pxueli = xueLi;
                this.PjobXingzhi = jobXingzhi;
                // The place is capped again here. When it is empty, the two characters after
                // 期望工作地区： are used instead.
                if (expectAddress.Length > 100)
                {
                    expectAddress = expectAddress.Substring(0, 99);
                }
                if (expectAddress != "")
                {
                    this.PqiwangWorkAddress = expectAddress;
                }
                else
                {
                    regex = new Regex("期望工作地区：[一-龥]{2}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    if (groups[0].Value.Trim() != "")
                    {
                        this.PqiwangWorkAddress = groups[0].Value.Trim().Replace("期望工作地区：", "");
                    }
                }
                this.PqiwangWorkJob = expectIndustry;
                this.PqiwangZhineng = expectOccupation;
                if (expectSalary.Length > 20)
                {
                    expectSalary = expectSalary.Substring(0, 19);
                }
                this.PqiwangGZ = expectSalary;
                this.PjobXingzhi = jobXingzhi;
                string markStr = "";
                string salaryStr = "";
                // GetZhaopinA02061 fills PA0206 through ref and returns a salary in salaryStr. The
                // annual figure is in units of 10,000 with integer division: '8000' gives 8000 ×
                // 12 / 10000 = 9.
                this.GetZhaopinA02061(sourceHtml, getTxt, ref markStr, ref this.PA0206, ref salaryStr, "");
                if ((this.PannualSalary == "") && (salaryStr.Trim() != "") && GetBaseInfo.IsNum(salaryStr))
                {
                    this.PannualSalary = Convert.ToString(int.Parse(salaryStr) * 12 / 10000);
                }
                // Without a value from the page, PA0206 takes the status found above.
                if (this.PA0206.Trim() == "")
                {
                    this.PA0206 = currentStatus;
                }
                this.PqiwangWorkJob = expectIndustry;
            }
            catch
            {
                // Any exception in the block above makes the method return false. Fields assigned
                // before the failure keep their new values.
                success = false;
            }
            return success;
        }
    }
}
