/*
 * Extracts project-experience entries from a Liepin resume and stores them as TWork items in the
 * alProject list that the class holds. It first cuts the HTML down to the project heading and
 * scrapes ordered lists of titles and company names from several page layouts. Then, only while
 * alProject is empty, it splits the plain text strWorks into one block per project by finding
 * where the next block's company name or date begins. Each block is mined for its dates, company,
 * title and description using the positions of field labels, and scraped names replace
 * text-derived ones by block order. A last pass rebuilds the list from getTxt when every stored
 * title is only a month number or 至今.
 */
using System;
using System.Linq;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web;
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 猎聘分析项目经历
        /// </summary>
        public void GetProjectExperienceForLiepin(String getTxt, String sourceHtml, String strWorks,String filename,bool blNewLiepin,int iHrLogin)
        {
            // The project section is found by its heading, first as an h3 whose text is followed
            // by an inner i tag and then as any element whose text is exactly 项目经历. Everything
            // before the heading is dropped, so the scans below cannot pick up titles or companies
            // from earlier resume sections.
            int iStart = sourceHtml.IndexOf("<h3>项目经历<i");
            if (iStart < 0)
            {
                iStart = sourceHtml.IndexOf(">项目经历<");
            }
            // Only a heading at a position greater than zero lets parsing go on. When the heading
            // is absent or sits at position 0, the method returns at once without touching
            // alProject, and the final check on the list is skipped too.
            if (iStart > 0)
            {
                sourceHtml = sourceHtml.Substring(iStart, sourceHtml.Length - iStart);
            }
            else
            {
                return;
            }

            // regex, m and groups are reused by every scan in the method. A failed Match has an
            // empty groups[0].Value, and that emptiness is the "not found" test used throughout.
            Regex regex;
            Match m;
            GroupCollection groups;
            // info provides GetMatchIndex, whose result is used below as the position of a pattern
            // in a string and is negative when the pattern is absent. ch provides the two cleaners
            // applied to scraped title fragments.
            GetBaseInfo info = new GetBaseInfo();
            ClearHtml ch = new ClearHtml();
            // Both lists keep page order. Entry n-1 of each is later paired with the n-th text
            // block of strWorks, so their order has to follow the order of blocks in strWorks.
            ArrayList alTitle = new ArrayList();
            ArrayList alCompany = new ArrayList();
            try
            {
                // Double newlines are parked under a placeholder while highlight font tags and
                // span wrappers are removed. Every remaining single newline is then deleted and
                // the placeholder turned back into a double newline. For example "a\nb\n\nc"
                // becomes "ab\n\nc", so wrapped lines are joined while paragraph breaks survive,
                // and the single-line patterns below can cover a whole element.
                String strSourceHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                strSourceHtml = strSourceHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                int ic1 = 0;
                // Each pass takes one title and then cuts the working string so it starts one
                // character after the match, which lets the next pass find the following title.
                // The counter caps the loop at 40 passes in case the pattern keeps matching.
                while (true)
                {
                    ic1++;
                    if (ic1 > 40)
                    {
                        break;
                    }

                    // Because . does not match a newline, the greedy .+ runs to the last </div> on
                    // the same line, not to the first one.
                    regex = new Regex("job\\-list\\-title.+\\<\\/div\\>");
                    m = regex.Match(strSourceHtml);
                    groups = m.Groups;

                    if (groups[0].Value != "")
                    {
                        // Cutting at Index + 1 instead of past the whole match removes only the
                        // first character of job-list-title. That is enough to stop the same
                        // occurrence from matching again.
                        strSourceHtml = strSourceHtml.Substring(groups[0].Index + 1, strSourceHtml.Length - groups[0].Index - 1);

                        String strTemp1 = ch.parsehtml1(groups[0].Value);
                        // The text after the first > is kept only when that > is neither at
                        // position 0 nor among the last two characters. For example "x>项目经理" has >
                        // at 1 with length 6, so 项目经理 is kept.
                        int iIndex = strTemp1.IndexOf(">");
                        if (iIndex > 0 && iIndex < strTemp1.Length - 2)
                        {
                            strTemp1 = strTemp1.Substring(iIndex + 1, strTemp1.Length - iIndex - 1);
                        }

                        alTitle.Add(strTemp1);
                    }
                    else
                    {
                        break;
                    }
                }

                // This second title layout is tried only when the first one gave no titles. The
                // cleanup is rebuilt from the untouched sourceHtml and this time also decodes
                // "&amp;".
                if (alTitle.Count == 0)
                {
                    strSourceHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                    strSourceHtml = strSourceHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                    int i = 0;
                    while (true)
                    {
                        // This scan is capped at 20 passes. As in the first scan, each hit moves
                        // the working string to one character past the match start.
                        i++;
                        if (i > 20)
                        {
                            break;
                        }

                        // Three markups are tried for each title in turn: an h6 whose job-name
                        // class is followed directly by the text, an h6 with other attributes
                        // after the class, and an h3 with the c-subtitle class. Their character
                        // classes admit CJK and Latin letters, brackets and common punctuation but
                        // no digits, so a title containing a digit does not match.
                        regex = new Regex("class=\"job-name\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                        m = regex.Match(strSourceHtml);
                        groups = m.Groups;

                        if (groups[0].Value != "")
                        {
                            strSourceHtml = strSourceHtml.Substring(groups[0].Index + 1, strSourceHtml.Length - groups[0].Index - 1);

                            // parsehtml2 cleans this layout's fragment, and the same rule as in
                            // the first scan picks the text after the first >.
                            String strTemp2 = ch.parsehtml2(groups[0].Value);
                            int iIndex = strTemp2.IndexOf(">");
                            if (iIndex > 0 && iIndex < strTemp2.Length - 2)
                            {
                                strTemp2 = strTemp2.Substring(iIndex + 1, strTemp2.Length - iIndex - 1);
                            }

                            // Label words for department, headcount and reporting line are cut out
                            // of the cleaned text before it is stored as a title.
                            alTitle.Add(strTemp2.Replace("所在部门：", "").Replace("工作部门：", "").Replace("下属人数：", "").Replace("汇报对象：", ""));
                        }
                        else
                        {
                            // The .+ between the class attribute and the text lets other
                            // attributes sit in between. The matched span is then searched again
                            // for a >text</h6> run to isolate the title.
                            regex = new Regex("class=\"job-name\".+\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                            m = regex.Match(strSourceHtml);
                            groups = m.Groups;

                            if (groups[0].Value != "")
                            {
                                strSourceHtml = strSourceHtml.Substring(groups[0].Index + 1, strSourceHtml.Length - groups[0].Index - 1);

                                String strTemp2 = groups[0].Value;

                                regex = new Regex("\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                                m = regex.Match(strTemp2);
                                groups = m.Groups;

                                if (groups[0].Value != "")
                                {
                                    strTemp2 = groups[0].Value;
                                    // The > and </h6> wrappers together are six characters, so a
                                    // longer value holds at least one title character.
                                    // Substring(1) drops the > and the closing tag is then
                                    // removed.
                                    if (strTemp2.Length > 6)
                                    {
                                        strTemp2 = strTemp2.Substring(1, strTemp2.Length - 1).Replace("</h6>", "");

                                        alTitle.Add(strTemp2);
                                    }
                                }
                                else
                                {
                                    // A loose h6 match with no clean >text</h6> run stops the scan
                                    // instead of falling through to the c-subtitle form.
                                    break;
                                }
                            }
                            else
                            {
                                // Last form for this layout is an h3 with the c-subtitle class. A
                                // blank text or no match at all ends the scan.
                                regex = new Regex("c-subtitle\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h3\\>");
                                m = regex.Match(strSourceHtml);
                                groups = m.Groups;

                                if (groups[0].Value != "")
                                {
                                    strSourceHtml = strSourceHtml.Substring(groups[0].Index + 1, strSourceHtml.Length - groups[0].Index - 1);

                                    String strTemp2 = groups[0].Value;
                                    strTemp2 = strTemp2.Replace("c-subtitle\">", "").Replace("</h3>", "");
                                    if (strTemp2.Trim() != "")
                                    {
                                        alTitle.Add(strTemp2);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // Company names come from a third cleanup that starts again from sourceHtml.
                // Unlike the title cleanups, it also deletes the " data-mz-company-color" and "
                // bello-display-none" fragments before the h5 patterns below, which need the
                // literal sequence <h5 class="ellipsis" title=" with single spaces.
                strSourceHtml = sourceHtml.Replace(" data-mz-company-color", "").Replace(" bello-display-none", "").Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                strSourceHtml = strSourceHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                // Capped at 25 passes. Each pass tries three forms in order: an h5 with the
                // ellipsis class and a title attribute using a wider character set, the same h5
                // with a narrower set, and an ant-typography h2 whose text is the name.
                int ici = 0;
                while (true)
                {
                    ici++;
                    if (ici > 25)
                    {
                        break;
                    }

                    regex = new Regex("\\<h5\\ class=\"ellipsis\"\\ title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》【】\\[\\]●\\*！]+\"");
                    m = regex.Match(strSourceHtml);
                    groups = m.Groups;

                    if (groups[0].Value != "")
                    {
                        // Before a company is accepted, its position is compared with the start of
                        // the education section in the remaining text. ">教育经历<" is preferred, and
                        // the bare word is used otherwise. In the new layout, a first bare
                        // occurrence that is really the label 教育经历： or 教育经历: sets the limit to 0,
                        // which turns the cutoff off, so a label form of the word is not treated
                        // as the section start.
                        int iEdu = strSourceHtml.IndexOf(">教育经历<");
                        if (iEdu < 0)
                        {
                            iEdu = strSourceHtml.IndexOf("教育经历");
                            if (blNewLiepin && iEdu > 0)
                            {
                                int ib = strSourceHtml.IndexOf("教育经历：");
                                if (iEdu == ib)
                                {
                                    iEdu = 0;
                                }
                                else
                                {
                                    ib = strSourceHtml.IndexOf("教育经历:");
                                    if (iEdu == ib)
                                    {
                                        iEdu = 0;
                                    }
                                }
                            }
                        }
                        // A company found beyond the education section stops the scan, so nothing
                        // at or past that section is added to alCompany.
                        if (iEdu > 0 && groups[0].Index > iEdu)
                        {
                            break;
                        }

                        strSourceHtml = strSourceHtml.Substring(groups[0].Index + 1, strSourceHtml.Length - groups[0].Index - 1);

                        String strTemp3 = groups[0].Value;

                        // The title attribute is pulled out of the matched tag and stripped of its
                        // name and quotes; for example title="ABC Tech" becomes ABC Tech. Setting
                        // blNewLiepin changes only this call's copy of the flag, and from then on
                        // the new-layout branches below are used.
                        regex = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》【】\\[\\]●\\*！]+\"");
                        m = regex.Match(strTemp3);
                        groups = m.Groups;

                        if (groups[0].Value != "")
                        {
                            alCompany.Add(groups[0].Value.Replace("title=", "").Replace("\"", ""));
                            blNewLiepin = true;
                        }
                    }
                    else
                    {
                        // Same education cutoff and extraction as above, but the name's character
                        // set lacks square brackets and ！.
                        regex = new Regex("\\<h5\\ class=\"ellipsis\"\\ title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》【】●\\*]+\"");
                        m = regex.Match(strSourceHtml);
                        groups = m.Groups;

                        if (groups[0].Value != "")
                        {
                            int iEdu = strSourceHtml.IndexOf(">教育经历<");
                            if (iEdu < 0)
                            {
                                iEdu = strSourceHtml.IndexOf("教育经历");
                                if (blNewLiepin && iEdu > 0)
                                {
                                    int ib = strSourceHtml.IndexOf("教育经历：");
                                    if (iEdu == ib)
                                    {
                                        iEdu = 0;
                                    }
                                    else
                                    {
                                        ib = strSourceHtml.IndexOf("教育经历:");
                                        if (iEdu == ib)
                                        {
                                            iEdu = 0;
                                        }
                                    }
                                }
                            }
                            if (iEdu > 0 && groups[0].Index > iEdu)
                            {
                                break;
                            }

                            strSourceHtml = strSourceHtml.Substring(groups[0].Index + 1, strSourceHtml.Length - groups[0].Index - 1);

                            String strTemp3 = groups[0].Value;

                            regex = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》【】●\\*]+\"");
                            m = regex.Match(strTemp3);
                            groups = m.Groups;

                            if (groups[0].Value != "")
                            {
                                alCompany.Add(groups[0].Value.Replace("title=", "").Replace("\"", ""));
                                blNewLiepin = true;
                            }
                        }
                        else
                        {
                            // In the ant-typography layout the company is the h2 text itself,
                            // found by deleting the class string and closing tag and then
                            // trimming.
                            regex = new Regex("ant-typography ant-typography-ellipsis ant-typography-ellipsis-single-line\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》【】●\\*“”;]+</h2>");
                            m = regex.Match(strSourceHtml);
                            groups = m.Groups;

                            if (groups[0].Value != "")
                            {
                                int iEdu = strSourceHtml.IndexOf(">教育经历<");
                                if (iEdu < 0)
                                {
                                    iEdu = strSourceHtml.IndexOf("教育经历");
                                    if (blNewLiepin && iEdu > 0)
                                    {
                                        int ib = strSourceHtml.IndexOf("教育经历：");
                                        if (iEdu == ib)
                                        {
                                            iEdu = 0;
                                        }
                                        else
                                        {
                                            ib = strSourceHtml.IndexOf("教育经历:");
                                            if (iEdu == ib)
                                            {
                                                iEdu = 0;
                                            }
                                        }
                                    }
                                }
                                if (iEdu > 0 && groups[0].Index > iEdu)
                                {
                                    break;
                                }

                                strSourceHtml = strSourceHtml.Substring(groups[0].Index + 1, strSourceHtml.Length - groups[0].Index - 1);

                                String strTemp3 = groups[0].Value;
                                strTemp3 = strTemp3.Replace("ant-typography ant-typography-ellipsis ant-typography-ellipsis-single-line\">", "").Replace("</h2>", "");
                                if (strTemp3.Trim() != "")
                                {
                                    alCompany.Add(strTemp3.Trim());
                                    blNewLiepin = true;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }

            // Block splitting runs only while alProject is empty, so a list filled before this
            // call is kept and only the final check applies to it. The whole block shares one
            // catch, so an exception ends the work with whatever entries were added before it.
            if (alProject.Count == 0)
            {
                #region 工作经历 公司部分
                try
                {
                    // These lookups in the plain text only decide whether the HTML fallback for
                    // company names runs. The fallback is reached only when none of the more
                    // specific forms of the 工作经历 heading match and the bare heading is found past
                    // position 0. The index itself is not used after this.
                    int index = info.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);
                    if (index < 0)
                    {
                        index = info.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                    }
                    if (index < 0)
                    {
                        index = info.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                    }
                    if (index < 0)
                    {
                        // When the new layout has already produced companies, the heading followed
                        // directly by the first company name also counts as found.
                        if (blNewLiepin && alCompany.Count > 0)
                        {
                            index = getTxt.IndexOf("工作经历" + alCompany[0].ToString());
                        }
                    }
                    if (index < 0)
                    {
                        index = info.GetMatchIndex("工作经历：", getTxt);
                    }
                    if (index < 0)
                    {
                        index = info.GetMatchIndex("工作经历", getTxt);
                        if (index > 0)
                        {
                            try
                            {
                                // Spaces are removed from the whole HTML before the scans below,
                                // which is why their patterns use joined forms such as
                                // <spanclass=.
                                String strSourceHtml = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");
                                // iCompany bounds the scans below at the first of these section
                                // words found. A value of 0 or less turns the bound off.
                                int iCompany = sourceHtml.IndexOf("项目经历");
                                if (iCompany < 0)
                                {
                                    iCompany = sourceHtml.IndexOf("语言能力");
                                }
                                if (iCompany < 0)
                                {
                                    iCompany = sourceHtml.IndexOf("语言/技能");
                                }
                                if (iCompany < 0)
                                {
                                    iCompany = sourceHtml.IndexOf("附加信息");
                                }

                                // This scan runs only when the HTML scans above found no company.
                                // Each <strong> name followed directly by a four-digit year is
                                // taken, with the year and the tag removed; for example
                                // <strong>ABC公司2015 gives ABC公司.
                                if (alCompany.Count == 0)
                                {
                                    int i = 0;
                                    while (true)
                                    {
                                        i++;
                                        if (i > 40)
                                        {
                                            break;
                                        }

                                        regex = new Regex("\\<strong\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+[0-9]{4}");
                                        m = regex.Match(strSourceHtml);
                                        groups = m.Groups;

                                        // A match is taken only while it lies at or before
                                        // iCompany. A blank match, or one past the bound, ends the
                                        // scan.
                                        if (groups[0].Value.Trim() != "" && (iCompany <= 0 || groups[0].Index <= iCompany))
                                        {
                                            String strTemp4 = groups[0].Value;
                                            strTemp4 = strTemp4.Substring(0, strTemp4.Length - 4).Replace("<strong>", "");

                                            alCompany.Add(strTemp4);

                                            // The working string moves three characters past the
                                            // match start, which breaks up that <strong> so it
                                            // cannot match again.
                                            strSourceHtml = strSourceHtml.Substring(groups[0].Index + 3, strSourceHtml.Length - groups[0].Index - 3);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                // Older layout: the space-free HTML is rebuilt and names are taken
                                // from filter-zone spans instead.
                                if (alCompany.Count == 0)
                                {
                                    strSourceHtml = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");

                                    #region 老版工作经历
                                    int a = 0;
                                    while (true)
                                    {
                                        a++;
                                        if (a > 40)
                                        {
                                            break;
                                        }

                                        regex = new Regex("\\<spanclass=\"filter-zone\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+\\<\\/span\\>");
                                        m = regex.Match(strSourceHtml);
                                        groups = m.Groups;

                                        if (groups[0].Value.Trim() != "")
                                        {
                                            // A filter-zone hit sets iHrLogin to 1 for the rest of
                                            // this call. That makes company-plus-year lookups
                                            // decide block boundaries below and turns on the 薪酬情况：
                                            // title pattern. It is set before the bound check, so
                                            // even a hit past iCompany turns it on.
                                            iHrLogin = 1;

                                            if (iCompany > 0 && groups[0].Index > iCompany)
                                            {
                                                break;
                                            }

                                            String strTemp4 = groups[0].Value;
                                            // The opening and closing span tags are stripped from
                                            // the matched text, leaving the name.
                                            strTemp4 = System.Text.RegularExpressions.Regex.Replace(strTemp4, "\\<spanclass=\"filter-zone\"\\>", "");
                                            strTemp4 = System.Text.RegularExpressions.Regex.Replace(strTemp4, "\\<\\/span\\>", "");

                                            alCompany.Add(strTemp4);

                                            strSourceHtml = strSourceHtml.Substring(groups[0].Index + 3, strSourceHtml.Length - groups[0].Index - 3);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    #endregion
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }
                    }

                    // alProject is replaced with a new list here, so once splitting starts it
                    // holds only the entries built by the loop below.
                    alProject = new ArrayList();
                    // ic counts blocks from 1. alCompany[ic] therefore names the next block's
                    // company and is used to find where the current block ends, while alCompany[ic
                    // - 1] names the current one. The loop stops after 25 passes, when strWorks is
                    // used up, or at the first exception.
                    int ic = 0;
                    while (strWorks.Trim() != "")
                    {
                        try
                        {
                            // iLast is where the next block starts, measured in a substring that
                            // begins iML characters into strWorks, so the block ends at iLast +
                            // iML. iML defaults to 10, the offset most lookups below search from.
                            // -1 means not found, and 9999999 is treated at the cut as "take
                            // everything that is left".
                            int iLast = -1;
                            int iML = 10;
                            ic++;
                            if (ic > 25)
                            {
                                break;
                            }

                            // alFlagLast and newWork are created fresh for each block, so label
                            // positions and fields from the previous block do not carry over.
                            ArrayList alFlagLast = new ArrayList();
                            TWork newWork = new TWork();
                            // With new-layout companies, the next block is searched for from
                            // offset 10 in three ways: as the next company name followed by a
                            // full-width parenthesis and a start date, then as the bare name, then
                            // as the name with spaces, full-width spaces and a private-use
                            // character removed. For example, if "B公司（2020.03-" begins 140
                            // characters into strWorks, the hit in Substring(10) is at 130 and the
                            // block ends at 130 + 10 = 140. If a lookup throws, the local catch
                            // leaves iLast as it was.
                            if (blNewLiepin && alCompany.Count > 0 && alCompany.Count > ic && strWorks.Length - 10 > 0)
                            {
                                try
                                {
                                    iLast = info.GetMatchIndex(alCompany[ic].ToString().Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                    if (iLast < 0)
                                    {
                                        iLast = strWorks.Substring(10, strWorks.Length - 10).IndexOf(alCompany[ic].ToString());
                                    }
                                    if (iLast < 0)
                                    {
                                        iLast = info.GetMatchIndex(alCompany[ic].ToString().Replace(" ", "").Replace("　", "").Replace("\uE5E5", "").Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                    }
                                }
                                catch (Exception e)
                                {
                                }
                            }

                            // A file name containing 猎聘简历.pdf or 猎聘简历.doc after at least one
                            // character takes this path. It applies only when the first four
                            // characters of strWorks are not numeric by IsNum, that is, when the
                            // block starts with text rather than a year.
                            if (filename.ToLower().IndexOf("猎聘简历.pdf") > 0 || filename.ToLower().IndexOf("猎聘简历.doc") > 0)
                            {
                                if (!GetBaseInfo.IsNum(strWorks.Substring(0, 4)))
                                {
                                    // The company name ends at the first full-width parenthesis
                                    // followed by 2 or 1. For example "ABC公司（2019.03-2021.06，"
                                    // gives iRight 5 and the company ABC公司.
                                    int iRight = strWorks.IndexOf("（2");
                                    if (iRight < 0)
                                    {
                                        iRight = strWorks.IndexOf("（1");
                                    }

                                    // When the parenthesis lies within 30 characters, the next
                                    // block is searched from eight characters past it, as a name
                                    // followed by （YYYY.MM-YYYY.MM，. A hit sets iML to iRight + 8,
                                    // so iRight 5 and a hit at 100 end the block at 113. Without a
                                    // hit, the sentinel 9999999 makes this the final block, and
                                    // iML becomes iRight + 4.
                                    if (iRight > 0 && iRight < 30 && iRight < strWorks.Length - 5)
                                    {
                                        iLast = info.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+（[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}，", strWorks.Substring(iRight + 8, strWorks.Length - iRight - 8));
                                        if (iLast > 0)
                                        {
                                            iML = iRight + 8;
                                            newWork.strCompany = strWorks.Substring(0, iRight);

                                            // The role is read from between the 项目职务： and 所在公司：
                                            // labels anywhere in the remaining strWorks, and both
                                            // labels are then removed.
                                            regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = regex.Match(strWorks);
                                            groups = m.Groups;

                                            if (groups[0].Value != "")
                                            {
                                                newWork.strTitle = groups[0].Value;
                                                newWork.strTitle = newWork.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                            }
                                        }
                                        else
                                        {
                                            iLast = 9999999;
                                            iML = iRight + 4;
                                            newWork.strCompany = strWorks.Substring(0, iRight);

                                            regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = regex.Match(strWorks);
                                            groups = m.Groups;

                                            if (groups[0].Value != "")
                                            {
                                                newWork.strTitle = groups[0].Value;
                                                newWork.strTitle = newWork.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a parenthesised date near the start, the first
                                        // date followed by a hyphen marks the end of the company
                                        // name. The unescaped dot in the pattern matches any
                                        // character.
                                        iRight = -1;
                                        regex = new Regex("[0-9]{4}.[0-9]{2}\\-");
                                        m = regex.Match(strWorks);
                                        groups = m.Groups;

                                        if (groups[0].Value != "")
                                        {
                                            iRight = groups[0].Index;
                                        }

                                        // Here the name may be up to 50 characters long. The next
                                        // block is a name directly followed by a date, searched
                                        // from eight characters past the first date.
                                        if (iRight > 0 && iRight < 50 && iRight < strWorks.Length - 5)
                                        {
                                            iLast = info.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+[0-9]{4}.[0-9]{2}-", strWorks.Substring(iRight + 8, strWorks.Length - iRight - 8));
                                            if (iLast > 0)
                                            {
                                                iML = iRight + 8;
                                                newWork.strCompany = strWorks.Substring(0, iRight);
                                                // For a name longer than 20 characters, text up to
                                                // the first 等 is dropped when 等 is past position 0
                                                // and not among the last three characters. Only the
                                                // part after it is kept.
                                                if (iRight > 20)
                                                {
                                                    iRight = newWork.strCompany.IndexOf("等");
                                                    if (iRight > 0 && iRight < newWork.strCompany.Length - 3)
                                                    {
                                                        newWork.strCompany = newWork.strCompany.Substring(iRight + 1, newWork.strCompany.Length - iRight - 1);
                                                    }
                                                }

                                                regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                                m = regex.Match(strWorks);
                                                groups = m.Groups;

                                                if (groups[0].Value != "")
                                                {
                                                    newWork.strTitle = groups[0].Value;
                                                    newWork.strTitle = newWork.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                                }
                                            }
                                            else
                                            {
                                                iLast = 9999999;
                                                iML = iRight + 4;
                                                newWork.strCompany = strWorks.Substring(0, iRight);

                                                regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                                m = regex.Match(strWorks);
                                                groups = m.Groups;

                                                if (groups[0].Value != "")
                                                {
                                                    newWork.strTitle = groups[0].Value;
                                                    newWork.strTitle = newWork.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (filename.ToLower().IndexOf(".doc") > 0 && !GetBaseInfo.IsNum(strWorks.Substring(0, 4)))
                            {
                                // Other .doc files whose block starts with text use the same two
                                // routes. Here the parenthesis may be up to 50 characters in, and
                                // the range after it may end in an ASCII or a full-width comma.
                                int iRight = strWorks.IndexOf("（2");
                                if (iRight < 0)
                                {
                                    iRight = strWorks.IndexOf("（1");
                                }

                                if (iRight > 0 && iRight < 50 && iRight < strWorks.Length - 5)
                                {
                                    iLast = info.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+（[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}[,，]{1}", strWorks.Substring(iRight + 8, strWorks.Length - iRight - 8));
                                    if (iLast > 0)
                                    {
                                        iML = iRight + 8;
                                        newWork.strCompany = strWorks.Substring(0, iRight);
                                        if (iRight > 20)
                                        {
                                            iRight = newWork.strCompany.IndexOf("等");
                                            if (iRight > 0 && iRight < newWork.strCompany.Length - 3)
                                            {
                                                newWork.strCompany = newWork.strCompany.Substring(iRight + 1, newWork.strCompany.Length - iRight - 1);
                                            }
                                        }

                                        regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                        m = regex.Match(strWorks);
                                        groups = m.Groups;

                                        if (groups[0].Value != "")
                                        {
                                            newWork.strTitle = groups[0].Value;
                                            newWork.strTitle = newWork.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                        }
                                    }
                                    else
                                    {
                                        iLast = 9999999;
                                        iML = iRight + 4;
                                        newWork.strCompany = strWorks.Substring(0, iRight);

                                        regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                        m = regex.Match(strWorks);
                                        groups = m.Groups;

                                        if (groups[0].Value != "")
                                        {
                                            newWork.strTitle = groups[0].Value;
                                            newWork.strTitle = newWork.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                        }
                                    }
                                }
                                else
                                {
                                    // Fallback as in the PDF path: the first date ends the name,
                                    // and a name followed by a date marks the next block.
                                    iRight = -1;
                                    regex = new Regex("[0-9]{4}.[0-9]{2}\\-");
                                    m = regex.Match(strWorks);
                                    groups = m.Groups;

                                    if (groups[0].Value != "")
                                    {
                                        iRight = groups[0].Index;
                                    }

                                    if (iRight > 0 && iRight < 50 && iRight < strWorks.Length - 5)
                                    {
                                        iLast = info.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+[0-9]{4}.[0-9]{2}-", strWorks.Substring(iRight + 8, strWorks.Length - iRight - 8));
                                        if (iLast > 0)
                                        {
                                            iML = iRight + 8;
                                            newWork.strCompany = strWorks.Substring(0, iRight);
                                            if (iRight > 20)
                                            {
                                                iRight = newWork.strCompany.IndexOf("等");
                                                if (iRight > 0 && iRight < newWork.strCompany.Length - 3)
                                                {
                                                    newWork.strCompany = newWork.strCompany.Substring(iRight + 1, newWork.strCompany.Length - iRight - 1);
                                                }
                                            }

                                            regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = regex.Match(strWorks);
                                            groups = m.Groups;

                                            if (groups[0].Value != "")
                                            {
                                                newWork.strTitle = groups[0].Value;
                                                newWork.strTitle = newWork.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                            }
                                        }
                                        else
                                        {
                                            iLast = 9999999;
                                            iML = iRight + 4;
                                            newWork.strCompany = strWorks.Substring(0, iRight);

                                            regex = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = regex.Match(strWorks);
                                            groups = m.Groups;

                                            if (groups[0].Value != "")
                                            {
                                                newWork.strTitle = groups[0].Value;
                                                newWork.strTitle = newWork.strTitle.Replace("项目职务：", "").Replace("所在公司：", "");
                                            }
                                        }
                                    }
                                }
                            }

                            {
                                // If no file-specific rule found the next block, the last
                                // occurrence of the first open-ended date is located. The next
                                // date start after it, searched from four characters past that
                                // spot, becomes the cut, and adding iIndex turns the relative hit
                                // into a strWorks position, with iML 4 covering the skipped
                                // characters. For example, a date at 50 and a hit at 30 give iLast
                                // 80 and a cut at 84.
                                if (iLast < 0)
                                {
                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今");
                                    m = regex.Match(strWorks);
                                    groups = m.Groups;

                                    if (groups[0].Value != "")
                                    {
                                        int iIndex = strWorks.LastIndexOf(groups[0].Value);
                                        // iIndex must be greater than 0, so a block whose only
                                        // open-ended date is at its start gets no cut from this
                                        // rule. A date with no later date start yields the
                                        // sentinel.
                                        if (iIndex > 0 && iIndex + 6 < strWorks.Length)
                                        {
                                            iLast = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(iIndex + 4, strWorks.Length - iIndex - 4));
                                            if (iLast > 0)
                                            {
                                                iLast = iLast + iIndex;
                                                iML = 4;
                                            }
                                            else
                                            {
                                                iLast = 9999999;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no open-ended date, the same is done for the first
                                        // closed range YYYY.MM-YYYY.MM.
                                        regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                        m = regex.Match(strWorks);
                                        groups = m.Groups;

                                        if (groups[0].Value != "")
                                        {
                                            int iIndex = strWorks.LastIndexOf(groups[0].Value);
                                            if (iIndex > 0 && iIndex + 6 < strWorks.Length)
                                            {
                                                iLast = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(iIndex + 4, strWorks.Length - iIndex - 4));
                                                if (iLast > 0)
                                                {
                                                    iLast = iLast + iIndex;
                                                    iML = 4;
                                                }
                                                else
                                                {
                                                    iLast = 9999999;
                                                }
                                            }
                                        }
                                    }
                                }

                                // iLast below 1, which includes a hit at 0, falls back to the next
                                // date start after offset 10. When a company exists for the next
                                // block, the escaped name followed by a date, or else the bare
                                // name, replaces that result even when it is -1.
                                if (iLast < 1)
                                {
                                    iLast = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));

                                    if (alCompany.Count > 0 && alCompany.Count > ic && strWorks.Length - 10 > 0)
                                    {
                                        iLast = info.GetMatchIndex(Regex.Escape(alCompany[ic].ToString()) + "[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                        if (iLast < 0)
                                        {
                                            iLast = strWorks.Substring(10, strWorks.Length - 10).IndexOf(alCompany[ic].ToString());
                                        }
                                    }
                                }

                                // For .doc text that starts with 2, dates written with an en dash
                                // are tried, and the earlier positive hit of the open-ended and
                                // closed forms wins. For example 40 and 90 give 40, and 40 with -1
                                // gives 40 through the third test.
                                if (iLast < 0 && filename.Trim() != "")
                                {
                                    if (filename.ToLower().IndexOf(".doc") > 0 && strWorks.Substring(0, 1) == "2")
                                    {
                                        int iLastLeft = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}–至今", strWorks.Substring(10, strWorks.Length - 10));
                                        int iLastLeft1 = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}–[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Substring(10, strWorks.Length - 10));

                                        if (iLastLeft > 0 && iLastLeft < iLastLeft1)
                                        {
                                            iLast = iLastLeft;
                                        }
                                        else if (iLastLeft1 > 0 && iLastLeft1 < iLastLeft)
                                        {
                                            iLast = iLastLeft1;
                                        }
                                        else if (iLastLeft > 0)
                                        {
                                            iLast = iLastLeft;
                                        }
                                        else if (iLastLeft1 > 0)
                                        {
                                            iLast = iLastLeft1;
                                        }
                                    }

                                }
                                try
                                {
                                    // In .doc text the dates can also appear as two YYYY.MM values
                                    // joined without a separator. iLast + 10 turns the hit back
                                    // into a strWorks position, and the 14 characters there are
                                    // the joined pair when both months have two digits. If
                                    // strWorks begins with that same text, every copy of it is
                                    // removed and the search repeats; the result is then moved on
                                    // by 28 and iML set to 0.
                                    if (iLast < 0 && filename.Trim() != "")
                                    {
                                        if (filename.ToLower().IndexOf(".doc") > 0)
                                        {
                                            iLast = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Substring(10, strWorks.Length - 10));
                                            if (iLast > 0 && iLast + 26 < strWorks.Length)
                                            {
                                                String strReplace = strWorks.Substring(iLast + 10, 14);
                                                if (strReplace.Trim() != "" && strWorks.IndexOf(strReplace) == 0)
                                                {
                                                    iLast = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Replace(strReplace, ""));
                                                    if (iLast > 0)
                                                    {
                                                        iLast = iLast + 28;
                                                        iML = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                }
                                try
                                {
                                    // When a filter-zone scan set iHrLogin, the next company name
                                    // followed by a year, searched from offset 2, overrides every
                                    // earlier result, including the 9999999 sentinel, and iML
                                    // becomes 2.
                                    if (iHrLogin == 1 && alCompany.Count > ic)
                                    {
                                        iLast = info.GetMatchIndex(alCompany[ic].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}", strWorks.Substring(2, strWorks.Length - 2));
                                        if (iLast < 0)
                                        {
                                            iLast = strWorks.Substring(2, strWorks.Length - 2).IndexOf(alCompany[ic].ToString());
                                        }
                                        iML = 2;
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // The block is cut at iLast + iML. A cut that holds none of the
                                // project labels counts as too short, so the next date start at
                                // least five characters past it becomes the new cut, or else all
                                // remaining text is taken. For example, a 50-character cut with no
                                // label and a hit at 45 in the text from position 55 gives a block
                                // of 100 characters.
                                String strExperience = "";
                                if (iLast > 0 && iLast != 9999999)
                                {
                                    try
                                    {
                                        strExperience = strWorks.Substring(0, iLast + iML);
                                        if (strExperience.IndexOf("描述") < 0 && strExperience.IndexOf("项目职务") < 0 && strExperience.IndexOf("所在公司") < 0 && strExperience.IndexOf("项目描述") < 0 && strExperience.IndexOf("项目职责") < 0 && strExperience.IndexOf("项目业绩") < 0)
                                        {
                                            iLast = info.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(strExperience.Length + 5, strWorks.Length - strExperience.Length - 5));
                                            if (iLast > 0)
                                            {
                                                iML = strExperience.Length + 5;
                                            }
                                            strExperience = "";
                                            if (iLast > 0)
                                            {
                                                strExperience = strWorks.Substring(0, iLast + iML);
                                                strWorks = strWorks.Substring(iLast + iML, strWorks.Length - iLast - iML);
                                            }
                                            else
                                            {
                                                strExperience = strWorks;
                                                strWorks = "";
                                            }
                                        }
                                        else
                                        {
                                            strWorks = strWorks.Substring(iLast + iML, strWorks.Length - iLast - iML);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // If Substring throws here, for example for a cut past the
                                        // end, the block takes all remaining text instead.
                                        strExperience = strWorks;
                                        strWorks = "";
                                    }
                                }
                                else
                                {
                                    // No usable cut, or the sentinel: the block is the rest of
                                    // strWorks, and the loop ends after this pass.
                                    strExperience = strWorks;
                                    strWorks = "";
                                }

                                // Open-ended dates are tried in three spellings: one hyphen or en
                                // dash, a double hyphen, then no separator. Each pattern needs a
                                // two-digit month, so the first seven characters taken later are a
                                // full YYYY.MM.
                                regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-–]{1}至今");
                                m = regex.Match(strExperience);
                                groups = m.Groups;

                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-至今");
                                    m = regex.Match(strExperience);
                                    groups = m.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}至今");
                                        m = regex.Match(strExperience);
                                        groups = m.Groups;
                                    }
                                }

                                // strSort1 is a sample date text whose length tells how far the
                                // matched date runs, for example 15 for YYYY.MM-YYYY.MM, and
                                // iSort1 is where the match starts. The strSort2 entries record a
                                // second occurrence of the end part. When no date matches, iSort1
                                // stays 0 and strSort1 stays empty.
                                String strSort1 = "";
                                String strSort2 = "";
                                int iSort1 = 0;
                                int iSort2 = 0;
                                if (groups[0].Value == "")
                                {
                                    // Closed range: the begin date is the first seven characters
                                    // and the end starts after the separator at 8, so
                                    // 2018.03-2020.11 gives 2018.03 and 2020.11.
                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-—–]{1}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    m = regex.Match(strExperience);
                                    groups = m.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        newWork.strBegin = groups[0].Value.Substring(0, 7);
                                        newWork.strEnd = groups[0].Value.Substring(8, groups[0].Value.Length - 8);

                                        strSort1 = "2011.04-2011.04";
                                        iSort1 = groups[0].Index;
                                        // Each FlagItem pairs a marker's position with its text.
                                        // For any field, the nearest marker position after the
                                        // field's start later serves as the field's end.
                                        alFlagLast.Add(new FlagItem(iSort1, strSort1));

                                        strSort2 = "-2011.04";
                                        iSort2 = strExperience.Substring(15, strExperience.Length - 15).IndexOf("-" + newWork.strEnd);
                                        alFlagLast.Add(new FlagItem(iSort2, strSort2));
                                    }
                                    else
                                    {
                                        // Double-hyphen form: the end starts at 9, and the sample
                                        // text is 16 characters long to match.
                                        regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                        m = regex.Match(strExperience);
                                        groups = m.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            newWork.strBegin = groups[0].Value.Substring(0, 7);
                                            newWork.strEnd = groups[0].Value.Substring(9, groups[0].Value.Length - 9);

                                            strSort1 = "2011.04--2011.04";
                                            iSort1 = groups[0].Index;
                                            alFlagLast.Add(new FlagItem(iSort1, strSort1));

                                            strSort2 = "--2011.04";
                                            iSort2 = strExperience.Substring(15, strExperience.Length - 15).IndexOf("--" + newWork.strEnd);
                                            alFlagLast.Add(new FlagItem(iSort2, strSort2));
                                        }
                                        else
                                        {
                                            try
                                            {
                                                if (filename.ToLower().IndexOf(".doc") > 0)
                                                {
                                                    // Joined .doc form with no separator: the end starts
                                                    // at 7. iSort2 is -1, so that entry can never be
                                                    // chosen as a field end, and GetWorkInfoTitleIndex
                                                    // receives the title by ref.
                                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                                    m = regex.Match(strExperience);
                                                    groups = m.Groups;
                                                    if (groups[0].Value != "")
                                                    {
                                                        newWork.strBegin = groups[0].Value.Substring(0, 7);
                                                        newWork.strEnd = groups[0].Value.Substring(7, groups[0].Value.Length - 7);

                                                        strSort1 = "2011.042011.04";
                                                        iSort1 = groups[0].Index;
                                                        alFlagLast.Add(new FlagItem(iSort1, strSort1));

                                                        strSort2 = "2011.04";
                                                        iSort2 = -1;
                                                        alFlagLast.Add(new FlagItem(iSort2, strSort2));

                                                        GetWorkInfoTitleIndex(strExperience, ref newWork.strTitle);
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Open-ended form: the end is the word 至今 itself. The sample
                                    // 2011.04-至今 is 10 characters, the length of a single-hyphen
                                    // hit.
                                    newWork.strBegin = groups[0].Value.Substring(0, 7);
                                    newWork.strEnd = "至今";

                                    strSort1 = "2011.04-至今";
                                    iSort1 = groups[0].Index;
                                    alFlagLast.Add(new FlagItem(iSort1, strSort1));

                                    strSort2 = "-至今";
                                    iSort2 = strExperience.Substring(10, strExperience.Length - 10).IndexOf("-至今");
                                    alFlagLast.Add(new FlagItem(iSort2, strSort2));
                                }

                                // The first ASCII ( followed by a digit becomes a field marker.
                                // Failing that, the first ( is used, unless it opens one of the
                                // listed place names, such as (北京 or (上海. In that case it becomes
                                // -1 and is not used as a field end.
                                String strLeft = "(1";
                                int iLeft = info.GetMatchIndex("\\([0-9]{1}", strExperience);
                                if (iLeft < 0)
                                {
                                    strLeft = "(";
                                    iLeft = strExperience.IndexOf(strLeft);
                                    if (iLeft > 0)
                                    {
                                        if (strExperience.IndexOf("(中国") == iLeft
                                        || strExperience.IndexOf("(北京") == iLeft
                                        || strExperience.IndexOf("(上海") == iLeft
                                        || strExperience.IndexOf("(杭州") == iLeft
                                        || strExperience.IndexOf("(广州") == iLeft
                                        || strExperience.IndexOf("(深圳") == iLeft
                                        || strExperience.IndexOf("(成都") == iLeft
                                        || strExperience.IndexOf("(重庆") == iLeft
                                        || strExperience.IndexOf("(苏州") == iLeft
                                        || strExperience.IndexOf("(南京") == iLeft
                                        || strExperience.IndexOf("(宁波") == iLeft
                                        || strExperience.IndexOf("(武汉") == iLeft
                                        || strExperience.IndexOf("(厦门") == iLeft
                                        || strExperience.IndexOf("(天津") == iLeft
                                        || strExperience.IndexOf("(大连") == iLeft
                                        || strExperience.IndexOf("(青岛") == iLeft
                                        || strExperience.IndexOf("(长沙") == iLeft
                                        || strExperience.IndexOf("(合肥") == iLeft
                                        || strExperience.IndexOf("(福州") == iLeft
                                        || strExperience.IndexOf("(沈阳") == iLeft
                                        || strExperience.IndexOf("(温州") == iLeft
                                        || strExperience.IndexOf("(无锡") == iLeft
                                        || strExperience.IndexOf("(常州") == iLeft
                                        || strExperience.IndexOf("(山东") == iLeft
                                        || strExperience.IndexOf("(东莞") == iLeft
                                        || strExperience.IndexOf("(山西") == iLeft
                                        || strExperience.IndexOf("(广东") == iLeft
                                        || strExperience.IndexOf("(福建") == iLeft
                                        || strExperience.IndexOf("(浙江") == iLeft
                                        || strExperience.IndexOf("(江苏") == iLeft)
                                        {
                                            iLeft = -1;
                                        }
                                    }
                                }
                                alFlagLast.Add(new FlagItem(iLeft, strLeft));

                                // Every label position below goes into alFlagLast, with -1 for a
                                // missing label. A -1 entry can never be the nearest marker after
                                // a field start.
                                String strTitle = "项目职务：";
                                int iTLeft = strExperience.IndexOf(strTitle);
                                alFlagLast.Add(new FlagItem(iTLeft, strTitle));

                                String strCompany = "所在公司：";
                                int iCLeft = strExperience.IndexOf(strCompany);
                                alFlagLast.Add(new FlagItem(iCLeft, strCompany));

                                // The description label falls back to 项目简介：, and in the new layout
                                // to the bare word 描述.
                                String strDetail = "项目描述：";
                                int iDLeft = strExperience.IndexOf(strDetail);
                                if (iDLeft < 0)
                                {
                                    strDetail = "项目简介：";
                                    iDLeft = strExperience.IndexOf(strDetail);
                                }
                                if (iDLeft < 0)
                                {
                                    if (blNewLiepin)
                                    {
                                        strDetail = "描述";
                                        iDLeft = strExperience.IndexOf(strDetail);
                                    }
                                }
                                alFlagLast.Add(new FlagItem(iDLeft, strDetail));

                                String strDuty = "项目职责：";
                                int iDutyLeft = strExperience.IndexOf(strDuty);
                                alFlagLast.Add(new FlagItem(iDutyLeft, strDuty));

                                // The achievements label falls back to 工作内容：.
                                String strWork = "项目业绩：";
                                int iWorkLeft = strExperience.IndexOf(strWork);
                                if (iWorkLeft < 0)
                                {
                                    strWork = "工作内容：";
                                    iWorkLeft = strExperience.IndexOf(strWork);
                                }
                                alFlagLast.Add(new FlagItem(iWorkLeft, strWork));

                                // When no rule above set a company, it is read from the end of the
                                // date to the nearest later marker. For example, in
                                // "2019.03-2020.05ABC公司项目职务：…" the date is at 0 with length 15 and
                                // 项目职务： is at 20, which gives ABC公司. If no marker follows, iDIndex
                                // stays 1000000, the length test fails, and the company stays
                                // empty.
                                if (iSort1 >= 0 && newWork.strCompany.Trim() == "")
                                {
                                    int iDIndex = 1000000;
                                    foreach (FlagItem fi in alFlagLast)
                                    {
                                        if (fi.Index > iSort1 && fi.Index < iDIndex)
                                        {
                                            iDIndex = fi.Index;
                                            String str = fi.Value;
                                        }
                                    }

                                    if (iDIndex - iSort1 - strSort1.Length < strExperience.Length && iDIndex - iSort1 - strSort1.Length > 0)
                                    {
                                        newWork.strCompany = strExperience.Substring(iSort1 + strSort1.Length, iDIndex - iSort1 - strSort1.Length).Replace("：", "").Replace(":", "");
                                        if (newWork.strCompany.Trim() != "")
                                        {
                                            // Fragments shaped like 2019.03 that remain in the
                                            // company text are removed.
                                            newWork.strCompany = System.Text.RegularExpressions.Regex.Replace(newWork.strCompany, "[0-9]{3,4}\\.[0-9]{1,2}", "");
                                        }
                                    }

                                    // Scraped names take priority here. Block ic takes
                                    // alCompany[ic - 1] and, when one exists, alTitle[ic - 1],
                                    // replacing whatever was read from the text.
                                    if (alCompany.Count > 0 && ic > 0)
                                    {
                                        if (alCompany.Count > ic - 1)
                                        {
                                            newWork.strCompany = alCompany[ic - 1].ToString();
                                            if (alTitle.Count > 0 && ic > 0)
                                            {
                                                if (alTitle.Count > ic - 1)
                                                {
                                                    newWork.strTitle = alTitle[ic - 1].ToString();
                                                }
                                            }
                                        }
                                    }

                                    // Without scraped companies, a name such as ABC公司|经理 is split
                                    // at the first |. GetWorkInfoTitleIndex receives the whole
                                    // text and the title by ref, and the company keeps the part
                                    // before the |.
                                    if (newWork.strCompany.IndexOf("|") > 0 && alCompany.Count == 0)
                                    {
                                        int iICompany = newWork.strCompany.IndexOf("|");
                                        GetWorkInfoTitleIndex(newWork.strCompany, ref newWork.strTitle);
                                        newWork.strCompany = newWork.strCompany.Substring(0, iICompany);
                                    }
                                }

                                // A title that follows 项目职务： runs to the nearest later marker. The
                                // begin-end date text and monthly salaries of four to six digits
                                // are removed from it. Only a label past position 0 counts.
                                if (iTLeft > 0 && newWork.strTitle.Trim() == "")
                                {
                                    int iTIndex = 1000000;
                                    foreach (FlagItem fi in alFlagLast)
                                    {
                                        if (fi.Index > iTLeft && fi.Index < iTIndex)
                                        {
                                            iTIndex = fi.Index;
                                            String str = fi.Value;
                                        }
                                    }

                                    if (iTIndex - iTLeft - strTitle.Length < strExperience.Length && iTIndex - iTLeft - strTitle.Length > 0)
                                    {
                                        newWork.strTitle = strExperience.Substring(iTLeft + strTitle.Length, iTIndex - iTLeft - strTitle.Length).Replace(newWork.strBegin + "-" + newWork.strEnd, "");
                                        newWork.strTitle = System.Text.RegularExpressions.Regex.Replace(newWork.strTitle, "[0-9]{4,6}元/月", "");
                                    }
                                }
                                else if (newWork.strTitle.Trim() == "")
                                {
                                    #region 人事经理    年薪130万以上
                                    // Without that label, the title is sought as up to 30
                                    // characters after 人, optionally 人以上, ending at 下属人数：. The
                                    // leading 人 is dropped unless the text starts with 人力 or 人事,
                                    // so 人以上人事经理下属人数： becomes 人事经理.
                                    regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                    m = regex.Match(strExperience);
                                    groups = m.Groups;

                                    if (groups[0].Value != "")
                                    {
                                        String strTip = groups[0].Value.Trim();
                                        if (strTip.IndexOf("人力") != 0 && strTip.IndexOf("人事") != 0)
                                        {
                                            strTip = strTip.Substring(1, strTip.Length - 1);
                                        }

                                        strTip = strTip.Replace("下属人数：", "").Replace("以上", "");

                                        newWork.strTitle = strTip;
                                    }
                                    else
                                    {
                                        // Second form: the same text ending in a monthly salary.
                                        // 人员 is also kept as a start; the salary, 以上 and 未填写 are
                                        // removed, and a title of only 人员 is cleared.
                                        regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                        m = regex.Match(strExperience);
                                        groups = m.Groups;

                                        if (groups[0].Value != "")
                                        {
                                            String strTip = groups[0].Value.Trim();
                                            if (strTip.IndexOf("人力") != 0 && strTip.IndexOf("人事") != 0 && strTip.IndexOf("人员") != 0)
                                            {
                                                strTip = strTip.Substring(1, strTip.Length - 1);
                                            }

                                            newWork.strTitle = System.Text.RegularExpressions.Regex.Replace(strTip, "[0-9]+元\\/月", "").Replace("以上", "").Replace("未填写", "");
                                            if (newWork.strTitle == "人员")
                                            {
                                                newWork.strTitle = "";
                                            }
                                        }
                                        else
                                        {
                                            //电子信息技术发展中心技术部主管
                                            if (newWork.strTitle.Trim() == "")
                                            {
                                                // Third form: up to 30 characters directly before
                                                // 所在地区：.
                                                regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}所在地区：");
                                                m = regex.Match(strExperience);
                                                groups = m.Groups;

                                                if (groups[0].Value != "")
                                                {
                                                    String strTip = groups[0].Value.Trim();
                                                    strTip = strTip.Replace("所在地区：", "").Replace("未填写", "");

                                                    newWork.strTitle = strTip;
                                                }
                                            }
                                        }
                                    }
                                    //经理，（月薪  12000~23000元）人事经理（工作地点：上海）
                                    #endregion
                                }

                                // With iHrLogin set, up to 40 characters before 薪酬情况： are taken,
                                // with field labels and company-type words removed.
                                if (iHrLogin == 1 && newWork.strTitle.Trim() == "")
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                                    m = regex.Match(strExperience);
                                    groups = m.Groups;

                                    if (groups[0].Value != "")
                                    {
                                        newWork.strTitle = groups[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("民营企业", "").Replace("外企办事处", "").Replace("国有企业", "").Replace("国内上市公司", "");
                                    }
                                }

                                // A title that is only the label 薪酬状况： is discarded.
                                if (newWork.strTitle.Trim() == "薪酬状况：")
                                {
                                    newWork.strTitle = "";
                                }

                                if (newWork.strTitle.Trim() == "")
                                {
                                    // With still no title and a company ending in -, the part
                                    // after the first 公司, or else 集团, becomes the title, with
                                    // bracketed listing and ownership tags removed, and the
                                    // company is cut after that word. The split needs at least two
                                    // characters after the word. For example, ABC公司-质检部- gives
                                    // company ABC公司 and title -质检部-.
                                    newWork.strCompany = newWork.strCompany.Trim();
                                    //xx公司-质量内控部-检验组长
                                    if (newWork.strCompany != "" && newWork.strCompany.Substring(newWork.strCompany.Length - 1, 1) == "-")
                                    {
                                        #region 获取公司名和职位
                                        int iGong = newWork.strCompany.IndexOf("公司");
                                        if (iGong > 0 && iGong < newWork.strCompany.Length - 3)
                                        {
                                            newWork.strTitle = newWork.strCompany.Substring(iGong + 2, newWork.strCompany.Length - iGong - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                            newWork.strCompany = newWork.strCompany.Substring(0, iGong + 2);
                                        }
                                        else
                                        {
                                            iGong = newWork.strCompany.IndexOf("集团");
                                            if (iGong > 0 && iGong < newWork.strCompany.Length - 3)
                                            {
                                                newWork.strTitle = newWork.strCompany.Substring(iGong + 2, newWork.strCompany.Length - iGong - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                                newWork.strCompany = newWork.strCompany.Substring(0, iGong + 2);
                                            }
                                        }
                                        #endregion
                                    }
                                }

                                // && binds tighter than ||, so this branch needs a title plus
                                // either the new layout or a file name containing .doc, tested
                                // case-sensitively. The detail is the block text after the first
                                // occurrence of the title, with 薪资： moved to its own line. A title
                                // at position 0 leaves the detail empty.
                                if (blNewLiepin && newWork.strTitle.Trim() != "" || filename.IndexOf(".doc") > 0 && newWork.strTitle.Trim() != "")
                                {
                                    int iTitlePos = strExperience.IndexOf(newWork.strTitle.Trim());
                                    if (iTitlePos > 0 && strExperience.Length - iTitlePos - newWork.strTitle.Trim().Length > 0)
                                    {
                                        newWork.strDetail = strExperience.Substring(iTitlePos + newWork.strTitle.Trim().Length, strExperience.Length - iTitlePos - newWork.strTitle.Trim().Length).Replace("薪资：", "\r\n薪资：");
                                    }
                                }
                                else if (blNewLiepin && newWork.strTitle.Trim() == "" && newWork.strEnd != "")
                                {
                                    // New layout with no title: the detail starts after the end
                                    // date and its full-width closing parenthesis.
                                    int iTitlePos = strExperience.IndexOf(newWork.strEnd + "）");
                                    if (iTitlePos > 0 && strExperience.Length - iTitlePos - (newWork.strEnd + "）").Length > 0)
                                    {
                                        newWork.strDetail = strExperience.Substring(iTitlePos + (newWork.strEnd + "）").Trim().Length, strExperience.Length - iTitlePos - (newWork.strEnd + "）").Trim().Length).Replace("薪资：", "\r\n薪资：");
                                    }
                                }
                                // For .doc and .pdf files, an empty detail is taken from the
                                // description label onward. Line breaks are inserted after
                                // sentence ends and semicolons, and before work labels, the items
                                // 1： to 9： and the items A、 to L、.
                                if (newWork.strDetail.Trim() == "")
                                {
                                    #region 项目详细信息
                                    if (filename.ToLower().IndexOf(".doc") > 0 || filename.ToLower().IndexOf(".pdf") > 0)
                                    {
                                        if (iDLeft > 0)
                                        {
                                            newWork.strDetail = strExperience.Substring(iDLeft, strExperience.Length - iDLeft).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                        }
                                    }
                                    #endregion
                                }
                                // For any file, a still-empty detail runs from the first label
                                // found in this order: achievements, role, company, description.
                                // Labels at position 0 are not used.
                                if (newWork.strDetail.Trim() == "")
                                {
                                    #region 项目详细信息
                                    if (iWorkLeft > 0)
                                    {
                                        newWork.strDetail = strExperience.Substring(iWorkLeft, strExperience.Length - iWorkLeft).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                    }
                                    else if (iTLeft > 0)
                                    {
                                        newWork.strDetail = strExperience.Substring(iTLeft, strExperience.Length - iTLeft).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                    }
                                    else if (iCLeft > 0)
                                    {
                                        newWork.strDetail = strExperience.Substring(iCLeft, strExperience.Length - iCLeft).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                    }
                                    else if (iDLeft > 0)
                                    {
                                        newWork.strDetail = strExperience.Substring(iDLeft, strExperience.Length - iDLeft).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                    }
                                    #endregion
                                }

                                if (newWork.strDetail.Trim() != "")
                                {
                                    // 主要业绩： is moved to its own line in any non-blank detail.
                                    newWork.strDetail = newWork.strDetail.Replace("主要业绩：", "\r\n主要业绩：");
                                }

                                // Blocks with neither a company nor a title are skipped entirely.
                                if (newWork.strCompany.Trim() != "" || newWork.strTitle.Trim() != "")
                                {
                                    #region 加入列表
                                    if (newWork.strTitle.Trim() != "")
                                    {
                                        // When no titles were scraped, a title with 公司 before its
                                        // last three characters keeps only the part after the last
                                        // 公司. With a company present, the title text is removed
                                        // from the company and hyphens from the title; for
                                        // example, company ABC公司-经理 with title 经理 gives ABC公司-.
                                        int iTitlePos = newWork.strTitle.LastIndexOf("公司");
                                        if (iTitlePos > 0 && iTitlePos < newWork.strTitle.Length - 3 && alTitle.Count == 0)
                                        {
                                            newWork.strTitle = newWork.strTitle.Substring(iTitlePos + 2, newWork.strTitle.Length - iTitlePos - 2);
                                        }

                                        if (newWork.strCompany.Trim() != "")
                                        {
                                            newWork.strCompany = newWork.strCompany.Replace(newWork.strTitle, "");
                                            newWork.strTitle = newWork.strTitle.Replace("-", "");
                                        }
                                    }

                                    if (newWork.strDetail.Trim() != "")
                                    {
                                        // More labels start new lines, and two passes collapse
                                        // doubled breaks. Four breaks in a row become two after
                                        // the first pass and one after the second.
                                        newWork.strDetail = newWork.strDetail.Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").Replace("薪酬情况：", "\r\n薪酬情况：").Replace("所在部门：", "\r\n所在部门：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职责业绩：", "\r\n职责业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }

                                    if (newWork.strDetail.Trim() != "")
                                    {
                                        // After FormatCompanyDetail, a blank line before 项目描述： is
                                        // closed up, and a trailing 收起 is cut off when the detail
                                        // is longer than six characters.
                                        newWork.strDetail = FormatCompanyDetail(newWork.strDetail);

                                        newWork.strDetail = newWork.strDetail.Replace("\r\n\r\n项目描述：", "\r\n项目描述：");
                                        if (newWork.strDetail.Length > 6 && newWork.strDetail.Substring(newWork.strDetail.Length - 2, 2) == "收起")
                                        {
                                            newWork.strDetail = newWork.strDetail.Substring(0, newWork.strDetail.Length - 2);
                                        }
                                    }

                                    // Only a block with a non-blank begin date and company reaches
                                    // alProject. Others are dropped even when a title or detail
                                    // was found.
                                    if (newWork.strBegin != null && newWork.strBegin.Trim() != "" && newWork.strCompany != null && newWork.strCompany.Trim() != "")
                                    {
                                        alProject.Add(newWork);
                                    }
                                    #endregion
                                }

                                // strWorks is empty once a block has taken all remaining text,
                                // which ends the loop.
                                if (strWorks == "")
                                {
                                    break;
                                }
                            }
                        }
                        catch (Exception e1)
                        {
                            // Any exception in a pass ends splitting. Blocks already added stay in
                            // alProject.
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                }
                #endregion
            }

            {
                // This check also applies to a list filled before this call. When every title is
                // just 至今 or a two-digit month from 01 to 12, the whole list is dropped and
                // replaced by at most one entry rebuilt from getTxt.
                if (alProject.Count > 0)
                {
                    int iTopCo = 0;
                    foreach (TWork work in alProject)
                    {
                        if (work.strTitle.Trim() == "至今" || work.strTitle.Trim() == "01" || work.strTitle.Trim() == "02" || work.strTitle.Trim() == "03" || work.strTitle.Trim() == "04" || work.strTitle.Trim() == "05" || work.strTitle.Trim() == "06" || work.strTitle.Trim() == "07" || work.strTitle.Trim() == "08" || work.strTitle.Trim() == "09" || work.strTitle.Trim() == "10" || work.strTitle.Trim() == "11" || work.strTitle.Trim() == "12")
                        {
                            iTopCo++;
                        }
                    }

                    if (alProject.Count == iTopCo)
                    {
                        alProject = new ArrayList();
                        // The pattern needs 工作经历 followed by two YYYY.MM-至今 dates on one line, and
                        // the greedy .+ carries the match to the last such date. Without a match,
                        // alProject stays empty.
                        regex = new Regex("工作经历.+[0-9]{4}\\.[0-9]{2}\\-至今.+[0-9]{4}\\.[0-9]{2}\\-至今");
                        m = regex.Match(getTxt);
                        groups = m.Groups;

                        if (groups[0].Value != "")
                        {
                            int iCo = groups[0].Index;
                            TWork work = new TWork();

                            String strTemp = groups[0].Value;
                            // The company is the text before the first 2 in the match, with 工作经历
                            // removed.
                            int iRight = strTemp.IndexOf("2");
                            if (iRight > 0)
                            {
                                work.strCompany = strTemp.Substring(0, iRight).Replace("工作经历", "");
                            }

                            regex = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今");
                            m = regex.Match(strTemp);
                            groups = m.Groups;

                            if (groups[0].Value != "")
                            {
                                // The begin date is the first open-ended date without its suffix,
                                // so 2020.05-至今 gives 2020.05.
                                work.strBegin = groups[0].Value.Replace("-至今", "");
                                work.strEnd = "至今";
                            }

                            // The title is what remains of the match after removing the company,
                            // the begin date, 至今, the heading and the hyphens.
                            work.strTitle = strTemp.Replace(work.strCompany, "").Replace(work.strBegin, "").Replace(work.strEnd, "").Replace("工作经历", "").Replace("-", "");

                            // The detail runs from the start of the match for as many characters
                            // as the offset of the first pair of closed ranges in the text that
                            // starts 20 characters after the match. With no such pair, the detail
                            // is left as the new TWork holds it.
                            regex = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                            m = regex.Match(getTxt.Substring(iCo + 20, getTxt.Length - iCo - 20));
                            groups = m.Groups;
                            if (groups[0].Value != "")
                            {
                                work.strDetail = getTxt.Substring(iCo, groups[0].Index);
                            }

                            if (work.strDetail.Trim() != "")
                            {
                                work.strDetail = FormatCompanyDetail(work.strDetail);
                            }

                            // The rebuilt entry is added whatever its fields hold, unlike the main
                            // loop, which requires a begin date and a company.
                            alProject.Add(work);
                        }
                    }
                }
            }
        }
    }
}
