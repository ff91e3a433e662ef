/*
 * Splits the project-experience part of a resume into TWork records and stores them in the
 * alProject field. It first cuts the HTML at the English section heading and runs regex passes
 * that collect candidate names into alCompany and alTitle. If alProject is empty at that point, it
 * cuts the plain-text strWorks into one chunk per item, using those titles and date patterns as
 * anchors. From each chunk it fills begin and end dates, company, title and detail text. A final
 * check replaces the whole list when every parsed title is only a month number or "至今". Most steps
 * catch their own exceptions and carry on with whatever was collected.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        //解析项目经历-猎聘-英文简历
        public void GetProjectExperienceForLiepinForEnglish(string getTxt, string sourceHtml, string strWorks, string filename, bool blNewLiepin, int iHrLogin)
        {
            // The HTML is cut at the heading so that every later HTML pass sees only this section
            // and what follows it. A heading found at position 0 is treated the same as a missing
            // one, so the method also returns in that case.
            int iBaseIndex = sourceHtml.IndexOf(">Project Experience<");
            if (iBaseIndex > 0)
            {
                // The cut keeps the heading itself. The later "Educational Experience" stop checks
                // therefore measure from the start of this section.
                sourceHtml = sourceHtml.Substring(iBaseIndex, sourceHtml.Length - iBaseIndex);
            }
            else
            {
                return; //英文简历没有找到Project Experience关键字
            }

            // r, m and gp are reused by every regex step below, so each step must read gp right
            // after its own Match call.
            Regex r = null;
            Match m = null;
            GroupCollection gp = null;
            // s supplies GetMatchIndex and t supplies the HTML-stripping calls. The code treats a
            // negative result from GetMatchIndex as "no match".
            GetBaseInfo s = new GetBaseInfo();
            ClearHtml t = new ClearHtml();
            // alCompany and alTitle are filled by the HTML passes and read by index later. Entry k
            // in either list is assumed to belong to the (k+1)-th project.
            ArrayList alCompany = new System.Collections.ArrayList();
            ArrayList alTitle = new System.Collections.ArrayList();

            try
            {

                // Paragraph breaks are saved as a placeholder, single newlines are then removed,
                // and the breaks are put back. This joins wrapped lines but keeps blank-line gaps.
                // For example, "ab\ncd\n\nef" becomes "abcd\n\nef". Highlight font tags and span
                // tags are also dropped so that the regexes match plain tag text.
                string strTemp = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                strTemp = strTemp.Replace("\n", "").Replace("$$$$$$$$", "\n\n");

                // The counter caps this loop at 40 passes, so a pattern that keeps matching can't
                // loop forever.
                int i = 0;
                while (true)
                {
                    //公司名称
                    i += 1;
                    if (i > 40)
                    {
                        break;
                    }
                    // ".+" is greedy and doesn't cross a newline. Each match therefore runs to the
                    // last "</div>" in the same joined paragraph.
                    r = new Regex("job\\-list\\-title.+\\<\\/div\\>");
                    m = r.Match(strTemp);
                    gp = m.Groups;

                    if (gp[0].Value != "")
                    {
                        // Advancing by one character past the match start makes the next search
                        // find the next "job-list-title" and not the same one again.
                        strTemp = strTemp.Substring(gp[0].Index + 1, strTemp.Length - gp[0].Index - 1);
                        //修改重整之后HTML格式去掉HTML标签
                        string sHtmlTemp = t.parsehtml1(gp[0].Value);
                        // When a ">" is left after stripping and at least two characters follow
                        // it, only the text after it is kept. For example, "x>Name" becomes
                        // "Name".
                        int iTitleIndexTemp = sHtmlTemp.IndexOf(">");
                        if (iTitleIndexTemp > 0 && iTitleIndexTemp < sHtmlTemp.Length - 2)
                        {
                            sHtmlTemp = sHtmlTemp.Substring(iTitleIndexTemp + 1, sHtmlTemp.Length - iTitleIndexTemp - 1);
                        }
                        alCompany.Add(sHtmlTemp);
                    }
                    else
                    {
                        // The loop ends at the first pass with no match, so the entries stay in
                        // document order.
                        break;
                    }
                }

                // This fallback runs only when the "job-list-title" layout gave nothing. It
                // rebuilds the text from sourceHtml and also turns "&amp;" into "&".
                if (alCompany.Count == 0)
                {
                    strTemp = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                    strTemp = strTemp.Replace("\n", "").Replace("$$$$$$$$", "\n\n");

                    int j = 0;
                    while (true)
                    {
                        //公司名称
                        j += 1;
                        // This fallback is capped at 20 passes, half the cap of the first loop.
                        if (j > 20)
                        {
                            break;
                        }
                        // The character class covers CJK, Latin letters, brackets and common full-
                        // and half-width punctuation but no digits. A job-name heading that
                        // contains a digit fails this form and falls through to the next one.
                        r = new Regex("class=\\\"job-name\\\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                        m = r.Match(strTemp);
                        gp = m.Groups;
                        if (gp[0].Value != "")
                        {
                            strTemp = strTemp.Substring(gp[0].Index + 1, strTemp.Length - gp[0].Index - 1);
                            //修改HTML标签去除方法
                            string sJobName = t.parsehtml2(gp[0].Value);
                            int iIndex = sJobName.IndexOf(">");
                            // As above, text before the first ">" is dropped only when at least
                            // two characters remain after it.
                            if (iIndex > 0 && iIndex < sJobName.Length - 2)
                            {
                                sJobName = sJobName.Substring(iIndex + 1, sJobName.Length - iIndex - 1);
                            }
                            // Label words that can be glued to the heading text are removed before
                            // it is stored.
                            alCompany.Add(sJobName.Replace("所在部门：", "").Replace("工作部门：", "").Replace("下属人数：", "").Replace("汇报对象：", ""));
                        }
                        else
                        {
                            // This second form allows attributes between the class and the closing
                            // ">", with a greedy ".+". The heading text is then isolated again in
                            // a second match.
                            r = new Regex("class=\\\"job-name\\\".+\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                            m = r.Match(strTemp);
                            gp = m.Groups;
                            if (gp[0].Value != "")
                            {
                                strTemp = strTemp.Substring(gp[0].Index + 1, strTemp.Length - gp[0].Index - 1);

                                string strIndex = gp[0].Value;
                                //修改HTML标签去除方法
                                r = new Regex("\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                                m = r.Match(strIndex);
                                gp = m.Groups;
                                // If the inner heading text can't be isolated, the whole loop
                                // stops, even when later headings exist.
                                if (gp[0].Value == "")
                                {
                                    break;
                                }
                                strIndex = gp[0].Value;
                                // A match of ">" plus "</h6>" is 6 characters long even with no
                                // text inside. A length above 6 guarantees at least one character.
                                // For example, ">AB</h6>" gives "AB".
                                if (strIndex.Length > 6)
                                {
                                    strIndex = strIndex.Substring(1, strIndex.Length - 1).Replace("</h6>", "");
                                    alCompany.Add(strIndex);
                                }
                            }
                            else
                            {
                                // Third form: an h3 with a "c-subtitle" class. The class text and
                                // the closing tag are stripped by plain Replace calls.
                                r = new Regex("c-subtitle\\\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h3\\>");
                                m = r.Match(strTemp);
                                gp = m.Groups;

                                if (gp[0].Value != "")
                                {
                                    strTemp = strTemp.Substring(gp[0].Index + 1, strTemp.Length - gp[0].Index - 1);

                                    string strIndex = gp[0].Value;
                                    strIndex = strIndex.Replace("c-subtitle\">", "");
                                    strIndex = strIndex.Replace("</h3>", "");

                                    // A subtitle that is blank after stripping ends the loop and
                                    // is not stored.
                                    if (strIndex.Trim() != "")
                                    {
                                        alCompany.Add(strIndex);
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

                //little title
                strTemp = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                // The title pass starts again from the full section, because the company passes
                // consumed strTemp.
                strTemp = strTemp.Replace("\n", "").Replace("$$$$$$$$", "\n\n");

                // Each pass tries up to three title layouts in turn and stops at 20 passes or when
                // none matches.
                int m1 = 0;
                while (true)
                {
                    //职位title
                    m1 += 1;
                    if (m1 > 20)
                    {
                        break;
                    }
                    // First layout: an h5 "ellipsis" element whose title attribute holds the
                    // title, followed directly by ">". Digits and more punctuation are allowed
                    // here than in the company patterns.
                    r = new Regex("\\<h5\\ class=\\\"ellipsis\\\"\\ title=\\\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\\\"\\>");
                    m = r.Match(strTemp);
                    gp = m.Groups;

                    if (gp[0].Value != "")
                    {
                        // iFinish marks where project entries end in the current strTemp. It is
                        // searched again on every pass because strTemp shrinks.
                        int iFinish = strTemp.IndexOf(">Educational Experience<");
                        if (iFinish < 0)
                        {
                            iFinish = strTemp.IndexOf("教育经历");
                            // Once in the newer layout, a first "教育经历" that is followed by a full-
                            // or half-width colon is read as an inline label and not as a heading.
                            // iFinish becomes 0, which turns the stop check off.
                            if (blNewLiepin && iFinish > 0)
                            {
                                int iEnglish = strTemp.IndexOf("教育经历：");
                                if (iFinish == iEnglish)
                                {
                                    iFinish = 0;
                                }
                                else
                                {
                                    iEnglish = strTemp.IndexOf("教育经历:");
                                    if (iFinish == iEnglish)
                                    {
                                        iFinish = 0;
                                    }
                                }


                            }
                        }

                        // A title found past the education boundary belongs to another section, so
                        // the loop ends there.
                        if (iFinish > 0 && gp[0].Index > iFinish)
                        {
                            break;
                        }
                        strTemp = strTemp.Substring(gp[0].Index + 1, strTemp.Length - gp[0].Index - 1);

                        string strIndex = gp[0].Value;
                        // The inner match pulls just the quoted attribute value. The quotes and
                        // the "title=" prefix are removed before storing.
                        r = new Regex("title=\\\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\\\"");
                        m = r.Match(strIndex);
                        gp = m.Groups;
                        if (gp[0].Value != "")
                        {
                            alTitle.Add(gp[0].Value.Replace("title=", "").Replace("\"", ""));

                            // blNewLiepin is a by-value parameter, so setting it here only changes
                            // later branches of this call. It turns on title-anchored splitting,
                            // the "描述" project label and the detail extraction that follows the
                            // title.
                            blNewLiepin = true;
                        }

                    }
                    else
                    {
                        // Second layout: the same h5 title attribute without requiring the closing
                        // ">". This branch uses the Chinese education heading ">教育经历<" as its
                        // primary stop marker.
                        r = new Regex("\\<h5\\ class=\\\"ellipsis\\\"\\ title=\\\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\\\"");
                        m = r.Match(strTemp);
                        gp = m.Groups;

                        if (gp[0].Value != "")
                        {
                            int iFinish = strTemp.IndexOf(">教育经历<");
                            if (iFinish < 0)
                            {
                                iFinish = strTemp.IndexOf("教育经历");
                                if (blNewLiepin && iFinish > 0)
                                {
                                    int iChina = strTemp.IndexOf("教育经历：");
                                    if (iFinish == iChina)
                                    {
                                        iFinish = 0;
                                    }
                                    else
                                    {
                                        iChina = strTemp.IndexOf("教育经历:");
                                        if (iFinish == iChina)
                                        {
                                            iFinish = 0;
                                        }
                                    }


                                }
                            }

                            if (iFinish > 0 && gp[0].Index > iFinish)
                            {
                                break;
                            }
                            strTemp = strTemp.Substring(gp[0].Index + 1, strTemp.Length - gp[0].Index - 1);
                            string strIndex = gp[0].Value;

                            r = new Regex("title=\\\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\\\"");
                            m = r.Match(strIndex);
                            gp = m.Groups;

                            if (gp[0].Value != "")
                            {
                                alTitle.Add(gp[0].Value.Replace("title=", "").Replace("\"", ""));

                                blNewLiepin = true;
                            }

                        }
                        else
                        {

                            // Third layout: an h2 with single-line ellipsis classes. Curly quotes
                            // and semicolons are also allowed in its text, and the value is
                            // trimmed before storing.
                            r = new Regex("ant-typography ant-typography-ellipsis ant-typography-ellipsis-single-line\\\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*“”;]+</h2>");
                            m = r.Match(strTemp);
                            gp = m.Groups;

                            if (gp[0].Value != "")
                            {
                                int iFinish = strTemp.IndexOf(">教育经历<");
                                if (iFinish < 0)
                                {
                                    iFinish = strTemp.IndexOf("教育经历");
                                    if (blNewLiepin && iFinish > 0)
                                    {
                                        int iChina = strTemp.IndexOf("教育经历：");
                                        if (iFinish == iChina)
                                        {
                                            iFinish = 0;
                                        }
                                        else
                                        {
                                            iChina = strTemp.IndexOf("教育经历:");
                                            if (iFinish == iChina)
                                            {
                                                iFinish = 0;
                                            }
                                        }


                                    }
                                }

                                if (iFinish > 0 && gp[0].Index > iFinish)
                                {
                                    break;
                                }
                                strTemp = strTemp.Substring(gp[0].Index + 1, strTemp.Length - gp[0].Index - 1);
                                string strIndex = gp[0].Value;
                                strIndex = strIndex.Replace("ant-typography ant-typography-ellipsis ant-typography-ellipsis-single-line\">", "");
                                strIndex = strIndex.Replace("</h2>", "");


                                if (strIndex.Trim() != "")
                                {
                                    alTitle.Add(strIndex.Trim());
                                    blNewLiepin = true;
                                }
                            }
                            else
                            {
                                // When none of the three layouts match, title collection ends.
                                break;
                            }
                        }

                    }
                }




            }
            catch (Exception ex)
            {

            }

            // Item splitting runs only when alProject is still empty when this point is reached. A
            // list that is already filled is kept and only goes through the final check below.
            if (alProject.Count == 0)
            {
                try
                {
                    //工作经历搜索同事
                    int i = s.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);
                    if (i < 0)
                    {
                        //工作经历同事认证：0搜索同事
                        i = s.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                    }
                    if (i < 0)
                    {
                        //工作经历2017
                        i = s.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                    }

                    if (i < 0)
                    {
                        if (blNewLiepin && alTitle.Count > 0)
                        {
                            // In the newer layout, the heading is also looked for glued directly
                            // to the first collected title.
                            i = getTxt.IndexOf("工作经历" + alTitle[0].ToString());
                        }
                    }

                    if (i < 0)
                    {
                        i = s.GetMatchIndex("工作经历：", getTxt);
                    }

                    if (i < 0)
                    {
                        // The space-free HTML title fallback runs only when all earlier forms
                        // failed and the bare heading is found past position 0.
                        i = s.GetMatchIndex("工作经历", getTxt);

                        if (i > 0)
                        {
                            try
                            {
                                // All spaces are removed from the HTML. This is why the tag
                                // pattern below is written as "<spanclass=" without a space.
                                string getTxt1 = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");

                                //"项目经历","语言能力","语言/技能","附加信息"
                                int i2 = sourceHtml.IndexOf("项目经历");
                                // i2 is the first position of any of several following section
                                // headings, tried in order. Any later title match past i2 stops
                                // the scan.
                                if (i2 < 0)
                                {
                                    i2 = sourceHtml.IndexOf("语言能力");
                                }
                                if (i2 < 0)
                                {
                                    i2 = sourceHtml.IndexOf("语言/技能");
                                }
                                if (i2 < 0)
                                {
                                    i2 = sourceHtml.IndexOf("附加信息");
                                }


                                // Strong-tag titles are tried only when no title was found
                                // earlier.
                                if (alTitle.Count == 0)
                                {
                                    int i1 = 0;
                                    while (true)
                                    {
                                        i1 += 1;
                                        if (i1 > 40)
                                        {
                                            break;
                                        }
                                        // Matches "<strong>" followed by a name whose last four
                                        // characters are digits, such as "<strong>Name2019".
                                        r = new Regex("\\<strong\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+[0-9]{4}");
                                        m = r.Match(getTxt1);
                                        gp = m.Groups;

                                        if (gp[0].Value.Trim() != "")
                                        {
                                            if (i2 > 0 && gp[0].Index > i2)
                                            {
                                                break;
                                            }



                                            string strIndex = gp[0].Value;

                                            // The trailing four digits and the tag are dropped, so
                                            // "<strong>Name2019" becomes "Name".
                                            strIndex = strIndex.Substring(0, strIndex.Length - 4).Replace("<strong>", "");
                                            alTitle.Add(strIndex);
                                            // The cut advances 3 characters into the match, which
                                            // is enough to skip this occurrence of "<strong>".
                                            getTxt1 = getTxt1.Substring(gp[0].Index + 3, getTxt1.Length - gp[0].Index - 3);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }


                                }
                                if (alTitle.Count == 0)
                                {

                                    getTxt1 = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");

                                    int i1 = 0;
                                    while (true)
                                    {
                                        i1 += 1;
                                        if (i1 > 40)
                                        {
                                            break;
                                        }

                                        // Second fallback: spans with class "filter-zone" in the
                                        // same space-free text.
                                        r = new Regex("\\<spanclass=\\\"filter-zone\\\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+\\<\\/span\\>");
                                        m = r.Match(getTxt1);
                                        gp = m.Groups;

                                        if (gp[0].Value.Trim() != "")
                                        {
                                            // Finding this span sets iHrLogin to 1. That value
                                            // later makes title-plus-year anchors override other
                                            // boundaries and enables the salary-label title
                                            // fallback.
                                            iHrLogin = 1;
                                            if (i2 > 0 && gp[0].Index > i2)
                                            {
                                                break;
                                            }



                                            string strIndex = gp[0].Value;
                                            // The opening and closing span tags are removed,
                                            // leaving only the inner text as the title.
                                            strIndex = Regex.Replace(strIndex, "\\<spanclass=\\\"filter-zone\\\"\\>", "");
                                            strIndex = Regex.Replace(strIndex, "\\<\\/span\\>", "");

                                            alTitle.Add(strIndex);
                                            getTxt1 = getTxt1.Substring(gp[0].Index + 3, getTxt1.Length - gp[0].Index - 3);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                    }

                    // The list is recreated before splitting, so only items from this run end up
                    // in it.
                    alProject = new System.Collections.ArrayList();

                    int iValue = 0;
                    // Each pass cuts one project off the front of strWorks and parses it. The loop
                    // ends when strWorks is empty or blank, after 20 passes, or on the first
                    // exception.
                    while (strWorks.Trim() != "")
                    {
                        try
                        {
                            // The next project starts at iStart + iStartAdd in strWorks. iStartAdd
                            // defaults to 10 because most searches skip the first 10 characters so
                            // they don't find the current item's own heading. The value 9999999
                            // marks "no boundary", which makes the current item take the whole
                            // remainder.
                            int iStart = -1;
                            int iStartAdd = 10;

                            iValue += 1;

                            if (iValue > 20)
                            {
                                break;
                            }

                            System.Collections.ArrayList alFlag = new System.Collections.ArrayList();
                            TWork tWorks = new TWork();

                            //猎聘正则中无法取数据做特殊处理
                            if (blNewLiepin && alTitle.Count > 0 && alTitle.Count > iValue && strWorks.Length - 10 > 0)
                            {
                                try
                                {

                                    // On pass k, with iValue equal to k, alTitle[k] is the title
                                    // of the next item. On the first pass, alTitle[1] marks where
                                    // item one ends. The anchor requires the title followed by a
                                    // full-width bracket and the start of a "yyyy.m-" date. "*",
                                    // "(" and ")" are escaped so that the title is matched
                                    // literally.
                                    iStart = s.GetMatchIndex(alTitle[iValue].ToString().Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                    if (iStart < 0)
                                    {
                                        // Without the date, a plain search for the title is tried.
                                        iStart = strWorks.Substring(10, strWorks.Length - 10).IndexOf(alTitle[iValue].ToString());
                                    }
                                    if (iStart < 0)
                                    {
                                        // Last try: the same anchored pattern after removing half-
                                        // and full-width spaces and one more character from the
                                        // title.
                                        iStart = s.GetMatchIndex(alTitle[iValue].ToString().Replace(" ", "").Replace("　", "").Replace("\uE5E5", "").Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }

                            // Files named like this resume export get their own boundary logic.
                            // This logic only applies when the chunk doesn't start with four
                            // characters that GetBaseInfo.IsNum accepts.
                            if (filename.ToLower().IndexOf("猎聘简历.pdf") > 0 || filename.ToLower().IndexOf("猎聘简历.doc") > 0)
                            {
                                // A chunk shorter than 4 characters makes Substring throw. The
                                // catch at the end of the loop then stops splitting.
                                if (!GetBaseInfo.IsNum(strWorks.Substring(0, 4)))
                                {
                                    // A full-width bracket followed by "2" or "1" is taken as the
                                    // start of this item's date range. Text before it is used as
                                    // the company.
                                    int iIndex2 = strWorks.IndexOf("（2");
                                    if (iIndex2 < 0)
                                    {
                                        iIndex2 = strWorks.IndexOf("（1");
                                    }
                                    if (iIndex2 > 0 && iIndex2 < 30 && iIndex2 < strWorks.Length - 5)
                                    {
                                        // The next item is looked for 8 characters past that
                                        // bracket, as a name followed by a bracketed
                                        // "yyyy.mm-yyyy.mm" and a full-width comma. In this
                                        // pattern "." matches any character.
                                        iStart = s.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+（[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}，", strWorks.Substring(iIndex2 + 8, strWorks.Length - iIndex2 - 8));
                                        if (iStart > 0)
                                        {
                                            // Setting iStartAdd to iIndex2 + 8 converts the match
                                            // position back to a position in strWorks. For
                                            // example, bracket at 12 and next match at 40 give a
                                            // split at 60.
                                            iStartAdd = iIndex2 + 8;
                                            tWorks.strCompany = strWorks.Substring(0, iIndex2);
                                            // The item's role is the text between the "项目职务：" and
                                            // "所在公司：" labels, with both labels removed.
                                            r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = r.Match(strWorks);
                                            gp = m.Groups;
                                            if (gp[0].Value != "")
                                            {
                                                tWorks.strTitle = gp[0].Value;
                                                tWorks.strTitle = tWorks.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                            }
                                        }
                                        else
                                        {
                                            // No next item was found, so the sentinel makes this
                                            // chunk the rest of strWorks. Company and title are
                                            // still taken from it.
                                            iStart = 9999999;
                                            iStartAdd = iIndex2 + 4;
                                            tWorks.strCompany = strWorks.Substring(0, iIndex2);
                                            r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = r.Match(strWorks);
                                            gp = m.Groups;
                                            if (gp[0].Value != "")
                                            {
                                                tWorks.strTitle = gp[0].Value;
                                                tWorks.strTitle = tWorks.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // With no bracketed date, the first "yyyy?mm-" date start
                                        // is used in its place. It must lie within the first 50
                                        // characters.
                                        iIndex2 = -1;
                                        r = new Regex("[0-9]{4}.[0-9]{2}\\-");
                                        m = r.Match(strWorks);
                                        gp = m.Groups;
                                        if (gp[0].Value != "")
                                        {
                                            iIndex2 = gp[0].Index;
                                        }

                                        if (iIndex2 > 0 && iIndex2 < 50 && iIndex2 < strWorks.Length - 5)
                                        {
                                            iStart = s.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+[0-9]{4}.[0-9]{2}-", strWorks.Substring(iIndex2 + 8, strWorks.Length - iIndex2 - 8));
                                            if (iStart > 0)
                                            {
                                                iStartAdd = iIndex2 + 8;
                                                tWorks.strCompany = strWorks.Substring(0, iIndex2);

                                                //清除公司名称
                                                if (iIndex2 > 20)
                                                {
                                                    // When the date starts more than 20 characters in,
                                                    // the company text is cut after the first "等",
                                                    // provided more than three characters follow it.
                                                    iIndex2 = tWorks.strCompany.IndexOf("等");
                                                    if (iIndex2 > 0 && iIndex2 < tWorks.strCompany.Length - 3)
                                                    {
                                                        tWorks.strCompany = tWorks.strCompany.Substring(iIndex2 + 1, tWorks.strCompany.Length - iIndex2 - 1);
                                                    }
                                                }

                                                r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                                m = r.Match(strWorks);
                                                gp = m.Groups;
                                                if (gp[0].Value != "")
                                                {
                                                    tWorks.strTitle = gp[0].Value;
                                                    tWorks.strTitle = tWorks.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                                }
                                            }
                                            else
                                            {
                                                iStart = 9999999;
                                                iStartAdd = iIndex2 + 4;
                                                tWorks.strCompany = strWorks.Substring(0, iIndex2);
                                                r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                                m = r.Match(strWorks);
                                                gp = m.Groups;
                                                if (gp[0].Value != "")
                                                {
                                                    tWorks.strTitle = gp[0].Value;
                                                    tWorks.strTitle = tWorks.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            else if (filename.ToLower().IndexOf(".doc") > 0 && !GetBaseInfo.IsNum(strWorks.Substring(0, 4)))
                            {
                                // Other .doc files use the same bracket-and-date approach, with a
                                // 50-character limit. The comma after the range may be full- or
                                // half-width.
                                int iIndex2 = strWorks.IndexOf("（2");
                                if (iIndex2 < 0)
                                {
                                    iIndex2 = strWorks.IndexOf("（1");
                                }
                                if (iIndex2 > 0 && iIndex2 < 50 && iIndex2 < strWorks.Length - 5)
                                {
                                    //不区分逗号中英文
                                    iStart = s.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+（[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}[,，]{1}", strWorks.Substring(iIndex2 + 8, strWorks.Length - iIndex2 - 8));
                                    if (iStart > 0)
                                    {
                                        iStartAdd = iIndex2 + 8;
                                        tWorks.strCompany = strWorks.Substring(0, iIndex2);
                                        if (iIndex2 > 20)
                                        {
                                            iIndex2 = tWorks.strCompany.IndexOf("等");
                                            if (iIndex2 > 0 && iIndex2 < tWorks.strCompany.Length - 3)
                                            {
                                                tWorks.strCompany = tWorks.strCompany.Substring(iIndex2 + 1, tWorks.strCompany.Length - iIndex2 - 1);
                                            }
                                        }
                                        r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                        m = r.Match(strWorks);
                                        gp = m.Groups;
                                        if (gp[0].Value != "")
                                        {
                                            tWorks.strTitle = gp[0].Value;
                                            tWorks.strTitle = tWorks.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                        }
                                    }
                                    else
                                    {
                                        iStart = 9999999;
                                        iStartAdd = iIndex2 + 4;
                                        tWorks.strCompany = strWorks.Substring(0, iIndex2);
                                        r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                        m = r.Match(strWorks);
                                        gp = m.Groups;
                                        if (gp[0].Value != "")
                                        {
                                            tWorks.strTitle = gp[0].Value;
                                            tWorks.strTitle = tWorks.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                        }
                                    }

                                }
                                else
                                {
                                    // The plain-date fallback for .doc files mirrors the one
                                    // above.
                                    iIndex2 = -1;
                                    r = new Regex("[0-9]{4}.[0-9]{2}\\-");
                                    m = r.Match(strWorks);
                                    gp = m.Groups;
                                    if (gp[0].Value != "")
                                    {
                                        iIndex2 = gp[0].Index;
                                    }

                                    if (iIndex2 > 0 && iIndex2 < 50 && iIndex2 < strWorks.Length - 5)
                                    {
                                        iStart = s.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+[0-9]{4}.[0-9]{2}-", strWorks.Substring(iIndex2 + 8, strWorks.Length - iIndex2 - 8));
                                        if (iStart > 0)
                                        {
                                            iStartAdd = iIndex2 + 8;
                                            tWorks.strCompany = strWorks.Substring(0, iIndex2);

                                            //清除公司名称
                                            if (iIndex2 > 20)
                                            {
                                                iIndex2 = tWorks.strCompany.IndexOf("等");
                                                if (iIndex2 > 0 && iIndex2 < tWorks.strCompany.Length - 3)
                                                {
                                                    tWorks.strCompany = tWorks.strCompany.Substring(iIndex2 + 1, tWorks.strCompany.Length - iIndex2 - 1);
                                                }
                                            }

                                            r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = r.Match(strWorks);
                                            gp = m.Groups;
                                            if (gp[0].Value != "")
                                            {
                                                tWorks.strTitle = gp[0].Value;
                                                tWorks.strTitle = tWorks.strTitle.Replace("所在公司：", "").Replace("项目职务：", "");
                                            }
                                        }
                                        else
                                        {
                                            iStart = 9999999;
                                            iStartAdd = iIndex2 + 4;
                                            tWorks.strCompany = strWorks.Substring(0, iIndex2);
                                            r = new Regex("项目职务：[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在公司：");
                                            m = r.Match(strWorks);
                                            gp = m.Groups;
                                            if (gp[0].Value != "")
                                            {
                                                tWorks.strTitle = gp[0].Value;
                                                tWorks.strTitle = tWorks.strTitle.Replace("项目职务：", "").Replace("所在公司：", "");
                                            }
                                        }
                                    }
                                }
                            }

                            // If no boundary was found so far, splitting falls back to date
                            // ranges. It first tries an open range ending in "至今", then a closed
                            // "yyyy.mm-yyyy.mm" range.
                            if (iStart < 0)
                            {
                                r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今");
                                m = r.Match(strWorks);
                                gp = m.Groups;
                                if (gp[0].Value != "")
                                {
                                    // The search restarts 4 characters past the last occurrence of
                                    // that range. A hit is mapped back with iStart += iIndex2 and
                                    // iStartAdd = 4. For example, last occurrence at 12 and next
                                    // date at 30 in the slice give a split at 46.
                                    int iIndex2 = strWorks.LastIndexOf(gp[0].Value);
                                    if (iIndex2 > 0 && iIndex2 + 6 < strWorks.Length)
                                    {

                                        iStart = s.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(iIndex2 + 4, strWorks.Length - iIndex2 - 4));
                                        if (iStart > 0)
                                        {
                                            iStart += iIndex2;
                                            iStartAdd = 4;
                                        }
                                        else
                                        {
                                            // A range with no later date start means this is the
                                            // last item.
                                            iStart = 9999999;
                                        }
                                    }
                                }
                                else
                                {
                                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    m = r.Match(strWorks);
                                    gp = m.Groups;
                                    if (gp[0].Value != "")
                                    {
                                        int iIndex2 = strWorks.LastIndexOf(gp[0].Value);
                                        if (iIndex2 > 0 && iIndex2 + 6 < strWorks.Length)
                                        {
                                            iStart = s.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(iIndex2 + 4, strWorks.Length - iIndex2 - 4));
                                            if (iStart > 0)
                                            {
                                                iStart += iIndex2;
                                                iStartAdd = 4;
                                            }
                                            else
                                            {
                                                iStart = 9999999;
                                            }
                                        }
                                    }
                                }
                            }

                            // Positions 0 and below count as "not found" here. The generic date
                            // search after 10 characters is tried, but a title anchor replaces it
                            // whenever alTitle has an entry for the next item.
                            if (iStart < 1)
                            {
                                iStart = s.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));

                                if (alTitle.Count > 0 && alTitle.Count > iValue && strWorks.Length - 10 > 0)
                                {
                                    // Regex.Escape makes the whole title literal, followed
                                    // directly by a "yyyy.m-" date.
                                    iStart = s.GetMatchIndex(Regex.Escape(alTitle[iValue].ToString()) + "[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                    if (iStart < 0)
                                    {
                                        iStart = strWorks.Substring(10, strWorks.Length - 10).IndexOf(alTitle[iValue].ToString());
                                    }

                                }
                            }
                            // .doc chunks starting with "2" may use an en dash between dates. The
                            // earlier of the open and closed en-dash ranges wins. When only one is
                            // positive, that one is used.
                            if (iStart < 0 && filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0 && strWorks.Substring(0, 1) == "2")
                            {
                                int iStart12 = s.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}–至今", strWorks.Substring(10, strWorks.Length - 10));
                                int iStart13 = s.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}–[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Substring(10, strWorks.Length - 10));

                                if (iStart12 > 0 && iStart12 < iStart13)
                                {
                                    iStart = iStart12;
                                }
                                else if (iStart13 > 0 && iStart13 < iStart12)
                                {
                                    iStart = iStart13;
                                }
                                else if (iStart12 > 0)
                                {
                                    iStart = iStart12;
                                }
                                else if (iStart13 > 0)
                                {
                                    iStart = iStart13;
                                }
                            }
                            if (iStart < 0 && filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0)
                            {
                                try
                                {
                                    // .doc text can run two dates together with no separator. The
                                    // first such pair after 10 characters is found here.
                                    iStart = s.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Substring(10, strWorks.Length - 10));
                                    if (iStart > 0 && iStart + 26 < strWorks.Length)
                                    {
                                        // The match in strWorks starts at iStart + 10. The 14
                                        // characters taken are compared with the chunk start, to
                                        // detect the current item's own date repeated later.
                                        string getTxt2 = strWorks.Substring(iStart + 10, 14);
                                        if (getTxt2.Trim() != "" && strWorks.IndexOf(getTxt2) == 0)
                                        {
                                            // Every copy of that repeated date is removed and the
                                            // search is run again. 28 is the length of two removed
                                            // 14-character copies, and iStartAdd becomes 0 because
                                            // the offset is already applied.
                                            iStart = s.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Replace(getTxt2, ""));
                                            if (iStart > 0)
                                            {
                                                iStart += 28;
                                                iStartAdd = 0;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {

                                }

                            }


                            try
                            {

                                // When the filter-zone layout was detected, a title-plus-year
                                // anchor searched from index 2 overrides any earlier boundary
                                // whenever alTitle has an entry for the next item.
                                if (iHrLogin == 1 && alTitle.Count > iValue)
                                {
                                    iStart = s.GetMatchIndex(alTitle[iValue].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}", strWorks.Substring(2, strWorks.Length - 2));
                                    if (iStart < 0)
                                    {
                                        iStart = strWorks.Substring(2, strWorks.Length - 2).IndexOf(alTitle[iValue].ToString());
                                    }
                                    iStartAdd = 2;
                                }
                            }
                            catch (Exception ex)
                            {

                            }

                            string strItemTxt = "";
                            // Positions 0 and below, and the sentinel, all keep the whole
                            // remainder as one item.
                            if (iStart > 0 && iStart != 9999999)
                            {
                                try
                                {
                                    // The chunk is cut at iStart + iStartAdd. If that exceeds the
                                    // length, the catch keeps the whole remainder.
                                    strItemTxt = strWorks.Substring(0, iStart + iStartAdd);
                                    strWorks = strWorks.Substring(iStart + iStartAdd, strWorks.Length - iStart - iStartAdd);
                                }
                                catch (Exception ex)
                                {
                                    strItemTxt = strWorks;
                                    strWorks = "";
                                }
                            }
                            else
                            {
                                strItemTxt = strWorks;
                                strWorks = "";
                            }

                            //新的职位时间点的匹配：

                            r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2} - To present");
                            // Open-ended ranges are tried first, in three spellings: English " -
                            // To present", a double dash before "至今", and "至今" glued to the date.
                            m = r.Match(strItemTxt);
                            gp = m.Groups;
                            if (gp[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-至今");
                                m = r.Match(strItemTxt);
                                gp = m.Groups;
                                if (gp[0].Value == "")
                                {
                                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}至今");
                                    m = r.Match(strItemTxt);
                                    gp = m.Groups;
                                }
                            }


                            // strTemp is a template for the matched date text and only its length
                            // is used. iIndexTemp is where that date sits in the chunk. The
                            // company is later read from the text right after it.
                            string strTemp = "";
                            string strTemp2 = "";

                            int iIndexTemp = 0;
                            int iIndexTemp2 = 0;

                            if (gp[0].Value == "")
                            {

                                // Closed range with spaced dashes. After removing spaces, "2019.01
                                // - 2020.03" becomes "2019.01-2020.03". Characters 0–6 give the
                                // begin date "2019.01", and everything from index 8 gives the end
                                // date "2020.03".
                                r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2} - [0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                m = r.Match(strItemTxt);
                                gp = m.Groups;
                                if (gp[0].Value != "")
                                {
                                    string strValue = gp[0].Value.Replace(" ", "").Trim();
                                    tWorks.strBegin = strValue.Substring(0, 7);
                                    tWorks.strEnd = strValue.Substring(8, strValue.Length - 8);

                                    // The template's 15 characters equal the length of a
                                    // space-free "yyyy.mm-yyyy.mm" range.
                                    strTemp = "2011.04-2011.04";
                                    iIndexTemp = gp[0].Index;
                                    alFlag.Add(new FlagItem(iIndexTemp, strTemp));

                                    strTemp2 = "-2011.04";
                                    // The end-date position is recorded as another flag, so that
                                    // text extraction stops before it.
                                    iIndexTemp2 = strItemTxt.Substring(15, strItemTxt.Length - 15).IndexOf("-" + tWorks.strEnd);
                                    alFlag.Add(new FlagItem(iIndexTemp2, strTemp2));

                                }
                                else
                                {
                                    // Double-dash form: "2019.01--2020.03" gives the begin date
                                    // from characters 0–6 and the end date from index 9.
                                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    m = r.Match(strItemTxt);
                                    gp = m.Groups;
                                    if (gp[0].Value != "")
                                    {
                                        tWorks.strBegin = gp[0].Value.Substring(0, 7);
                                        tWorks.strEnd = gp[0].Value.Substring(9, gp[0].Value.Length - 9);

                                        strTemp = "2011.04--2011.04";
                                        iIndexTemp = gp[0].Index;
                                        alFlag.Add(new FlagItem(iIndexTemp, strTemp));

                                        strTemp2 = "--2011.04";
                                        iIndexTemp2 = strItemTxt.Substring(15, strItemTxt.Length - 15).IndexOf("--" + tWorks.strEnd);
                                        alFlag.Add(new FlagItem(iIndexTemp2, strTemp2));
                                    }
                                    else
                                    {
                                        try
                                        {
                                            if (filename.ToLower().IndexOf(".doc") > 0)
                                            {
                                                // .doc dates may be run together, as in
                                                // "2019.012020.03". The split at character 7 gives
                                                // "2019.01" and "2020.03".
                                                r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                                m = r.Match(strItemTxt);
                                                gp = m.Groups;
                                                if (gp[0].Value != "")
                                                {
                                                    tWorks.strBegin = gp[0].Value.Substring(0, 7);
                                                    tWorks.strEnd = gp[0].Value.Substring(7, gp[0].Value.Length - 7);

                                                    strTemp = "2011.042011.04";
                                                    iIndexTemp = gp[0].Index;
                                                    alFlag.Add(new FlagItem(iIndexTemp, strTemp));

                                                    strTemp2 = "2011.04";
                                                    // A flag index of -1 is never greater than a real
                                                    // position, so the scans below ignore this entry.
                                                    iIndexTemp2 = -1;
                                                    alFlag.Add(new FlagItem(iIndexTemp2, strTemp2));

                                                    // GetWorkInfoTitleIndex receives strTitle by ref, so
                                                    // it may fill the title from this chunk.
                                                    GetWorkInfoTitleIndex(strItemTxt, ref tWorks.strTitle);

                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For every open-ended spelling, the begin date is the first 7
                                // characters and the end is stored as "至今". The template length of
                                // 10 is used as the skip past the date.
                                tWorks.strBegin = gp[0].Value.Substring(0, 7);
                                tWorks.strEnd = "至今";

                                strTemp = "2011.04-至今";
                                iIndexTemp = gp[0].Index;
                                alFlag.Add(new FlagItem(iIndexTemp, strTemp));

                                strTemp2 = "-至今";
                                iIndexTemp2 = strItemTxt.Substring(10, strItemTxt.Length - 10).IndexOf("-至今");
                                alFlag.Add(new FlagItem(iIndexTemp2, strTemp2));

                            }

                            //职位时间点 是否有 （1
                            string strBracket = "(1";
                            // A half-width bracket followed by a digit is recorded as a stop flag.
                            // Failing that, any "(" is used.
                            int iIndex1 = s.GetMatchIndex("\\([0-9]{1}", strItemTxt);
                            if (iIndex1 < 0)
                            {
                                strBracket = "(";
                                iIndex1 = strItemTxt.IndexOf(strBracket);
                                if (iIndex1 > 0)
                                {
                                    // A bracket that opens one of the listed place names is part
                                    // of a name, so it is not recorded as a flag.
                                    if (strItemTxt.IndexOf("(中国") == iIndex1 || strItemTxt.IndexOf("(北京") == iIndex1 || strItemTxt.IndexOf("(上海") == iIndex1 || strItemTxt.IndexOf("(杭州") == iIndex1 || strItemTxt.IndexOf("(广州") == iIndex1 || strItemTxt.IndexOf("(深圳") == iIndex1 || strItemTxt.IndexOf("(成都") == iIndex1 || strItemTxt.IndexOf("(重庆") == iIndex1 || strItemTxt.IndexOf("(苏州") == iIndex1 || strItemTxt.IndexOf("(南京") == iIndex1 || strItemTxt.IndexOf("(宁波") == iIndex1 || strItemTxt.IndexOf("(武汉") == iIndex1 || strItemTxt.IndexOf("(厦门") == iIndex1 || strItemTxt.IndexOf("(天津") == iIndex1 || strItemTxt.IndexOf("(大连") == iIndex1 || strItemTxt.IndexOf("(青岛") == iIndex1 || strItemTxt.IndexOf("(长沙") == iIndex1 || strItemTxt.IndexOf("(合肥") == iIndex1 || strItemTxt.IndexOf("(福州") == iIndex1 || strItemTxt.IndexOf("(沈阳") == iIndex1 || strItemTxt.IndexOf("(温州") == iIndex1 || strItemTxt.IndexOf("(无锡") == iIndex1 || strItemTxt.IndexOf("(常州") == iIndex1 || strItemTxt.IndexOf("(山东") == iIndex1 || strItemTxt.IndexOf("(东莞") == iIndex1 || strItemTxt.IndexOf("(山西") == iIndex1 || strItemTxt.IndexOf("(广东") == iIndex1 || strItemTxt.IndexOf("(福建") == iIndex1 || strItemTxt.IndexOf("(浙江") == iIndex1 || strItemTxt.IndexOf("(江苏") == iIndex1)
                                    {
                                        iIndex1 = -1;
                                    }
                                }
                            }

                            alFlag.Add(new FlagItem(iIndex1, strBracket));

                            //职位信息点

                            string strTitleFlag = "Positions Held:";
                            // Each label's position becomes a stop flag. A field read after one
                            // label ends at the nearest flag that follows it. A missing label gets
                            // -1 and is ignored.
                            int iIndexTitle = strItemTxt.IndexOf(strTitleFlag);
                            alFlag.Add(new FlagItem(iIndexTitle, strTitleFlag));

                            string strCompanyFlag = "Company:";
                            int iIndexCompany = strItemTxt.IndexOf(strCompanyFlag);
                            alFlag.Add(new FlagItem(iIndexCompany, strCompanyFlag));

                            string strProjectFlag = "项目描述：";
                            int iIndexProject = strItemTxt.IndexOf(strProjectFlag);
                            // The project description label has two wordings. The shorter "描述" is
                            // only accepted in the newer layout.
                            if (iIndexProject < 0)
                            {
                                strProjectFlag = "项目简介：";
                                iIndexProject = strItemTxt.IndexOf(strProjectFlag);
                            }
                            if (iIndexProject < 0)
                            {
                                if (blNewLiepin)
                                {
                                    strProjectFlag = "描述";
                                    iIndexProject = strItemTxt.IndexOf(strProjectFlag);
                                }
                            }
                            alFlag.Add(new FlagItem(iIndexProject, strProjectFlag));

                            string strRespFlag = "Responsibilities:";
                            int iIndexResp = strItemTxt.IndexOf(strRespFlag);
                            alFlag.Add(new FlagItem(iIndexResp, strRespFlag));

                            string strDetailFlag = "Achievement:";
                            int iIndexDetail = strItemTxt.IndexOf(strDetailFlag);
                            // The English achievement label is tried first. The Chinese
                            // work-content label is the fallback.
                            if (iIndexDetail < 0)
                            {
                                strDetailFlag = "工作内容：";
                                iIndexDetail = strItemTxt.IndexOf(strDetailFlag);
                            }
                            alFlag.Add(new FlagItem(iIndexDetail, strDetailFlag));



                            // With no company yet, this item's own entries are used:
                            // alTitle[iValue - 1] fills strCompany and alCompany[iValue - 1] fills
                            // strTitle. iValue is 1 on the first pass, so index 0 is the first
                            // item.
                            if (tWorks.strCompany.Trim() == "")
                            {
                                if (alTitle.Count > 0 && iValue > 0 && alTitle.Count > iValue - 1)
                                {
                                    tWorks.strCompany = alTitle[iValue - 1].ToString();

                                    if (alCompany.Count > 0 && iValue > 0 && alCompany.Count > iValue - 1)
                                    {
                                        tWorks.strTitle = alCompany[iValue - 1].ToString();
                                    }
                                }

                                // With no collected titles, a "|" in the company text splits it.
                                // The part before "|" stays as the company, and the whole string
                                // is first handed to GetWorkInfoTitleIndex for the title.
                                if (tWorks.strCompany.IndexOf("|") > 0 && alTitle.Count == 0)
                                {
                                    int iIndex2 = tWorks.strCompany.IndexOf("|");
                                    GetWorkInfoTitleIndex(tWorks.strCompany, ref tWorks.strTitle);
                                    tWorks.strCompany = tWorks.strCompany.Substring(0, iIndex2);
                                }
                            }


                            // iIndexTemp starts at 0, so this also runs when no date matched. The
                            // company is then read from the chunk start.
                            if (iIndexTemp >= 0 && tWorks.strCompany.Trim() == "")
                            {

                                // The nearest flag after the date is found by a minimum scan, with
                                // 1000000 as the start value. For example, with flags at 40, 90
                                // and -1 and the date at 0, the result is 40.
                                int iIndex = 1000000;
                                foreach (FlagItem f in alFlag)
                                {
                                    if (f.Index > iIndexTemp)
                                    {
                                        if (f.Index < iIndex)
                                        {
                                            iIndex = f.Index;
                                        }

                                    }
                                }

                                // The company is the text between the end of the date and the
                                // nearest flag. With the date at 0, a 15-character template and a
                                // flag at 40, that is characters 15–39. Both colon forms are then
                                // removed.
                                if (iIndex - iIndexTemp - strTemp.Length < strItemTxt.Length && iIndex - iIndexTemp - strTemp.Length > 0)
                                {
                                    tWorks.strCompany = strItemTxt.Substring(iIndexTemp + strTemp.Length, iIndex - iIndexTemp - strTemp.Length).Replace("：", "").Replace(":", "");
                                    if (tWorks.strCompany.Trim() != "")
                                    {
                                        // Leftover date fragments such as "2019.1" are removed
                                        // from the company text.
                                        tWorks.strCompany = Regex.Replace(tWorks.strCompany, "[0-9]{3,4}\\.[0-9]{1,2}", "");
                                    }
                                }
                            }

                            // The title after "Positions Held:" is read up to the nearest later
                            // flag. A label found at position 0 doesn't count.
                            if (iIndexTitle > 0 && tWorks.strTitle.Trim() == "")
                            {

                                int iIndex = 1000000;
                                foreach (FlagItem f in alFlag)
                                {
                                    if (f.Index > iIndexTitle)
                                    {
                                        if (f.Index < iIndex)
                                        {
                                            iIndex = f.Index;
                                        }

                                    }
                                }

                                if (iIndex - iIndexTitle - strTitleFlag.Length < strItemTxt.Length && iIndex - iIndexTitle - strTitleFlag.Length > 0)
                                {

                                    // The item's own "begin-end" text and any "nnnn元/月" salary
                                    // figure are removed from the title.
                                    tWorks.strTitle = strItemTxt.Substring(iIndexTitle + strTitleFlag.Length, iIndex - iIndexTitle - strTitleFlag.Length).Replace(tWorks.strBegin + "-" + tWorks.strEnd, "");

                                    tWorks.strTitle = Regex.Replace(tWorks.strTitle, "[0-9]{4,6}元/月", "");
                                }
                            }
                            else if (tWorks.strTitle.Trim() == "")
                            {
                                // The first fallback takes the text after a "人" (optionally
                                // followed by "以上") and before the subordinates label.
                                r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                m = r.Match(strItemTxt);
                                gp = m.Groups;
                                if (gp[0].Value != "")
                                {
                                    string strIndex = gp[0].Value.Trim();
                                    // The leading "人" is dropped, except when the match starts
                                    // with "人力" or "人事". In those cases the character is kept.
                                    if (strIndex.IndexOf("人力") != 0 && strIndex.IndexOf("人事") != 0)
                                    {
                                        strIndex = strIndex.Substring(1, strIndex.Length - 1);
                                    }
                                    strIndex = strIndex.Replace("下属人数：", "").Replace("以上", "");
                                    tWorks.strTitle = strIndex;

                                }
                                else
                                {
                                    // The second fallback takes the same prefix before a "元/月"
                                    // salary figure. It also keeps matches starting with "人员", and
                                    // a title left as just "人员" is cleared.
                                    r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                    m = r.Match(strItemTxt);
                                    gp = m.Groups;
                                    if (gp[0].Value != "")
                                    {
                                        string strIndex = gp[0].Value.Trim();
                                        if (strIndex.IndexOf("人力") != 0 && strIndex.IndexOf("人事") != 0 && strIndex.IndexOf("人员") != 0)
                                        {
                                            strIndex = strIndex.Substring(1, strIndex.Length - 1);
                                        }
                                        tWorks.strTitle = Regex.Replace(strIndex, "[0-9]+元\\/月", "").Replace("以上", "").Replace("未填写", "");
                                        if (tWorks.strTitle == "人员")
                                        {
                                            tWorks.strTitle = "";

                                        }
                                    }
                                    else if (tWorks.strTitle.Trim() == "")
                                    {
                                        // The last fallback takes 2–30 characters before the
                                        // region label, with any "未填写" text removed.
                                        r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}所在地区：");
                                        m = r.Match(strItemTxt);
                                        gp = m.Groups;
                                        if (gp[0].Value != "")
                                        {
                                            string strIndex1 = gp[0].Value.Trim();
                                            strIndex1 = strIndex1.Replace("所在地区：", "").Replace("未填写", "");
                                            tWorks.strTitle = strIndex1;
                                        }
                                    }
                                }
                            }

                            if (iHrLogin == 1 && tWorks.strTitle.Trim() == "")
                            {
                                // In the filter-zone layout, text before the salary label can
                                // supply the title. Several labels and company-type words are
                                // removed from it.
                                r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                                m = r.Match(strItemTxt);
                                gp = m.Groups;
                                if (gp[0].Value != "")
                                {
                                    tWorks.strTitle = gp[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("民营企业", "").Replace("外企办事处", "").Replace("国有企业", "").Replace("国内上市公司", "");

                                }
                            }
                            // A title that is only a salary label is cleared.
                            if (tWorks.strTitle.Trim() == "薪酬状况：")
                            {
                                tWorks.strTitle = "";
                            }

                            if (tWorks.strTitle.Trim() == "")
                            {
                                tWorks.strCompany = tWorks.strCompany.Trim();

                                // A company ending in "-" may have the title glued after "公司" or
                                // "集团". For example, "AB公司经理-" splits into company "AB公司" and
                                // title "经理-". The dash is removed further down when a company is
                                // present.
                                if (tWorks.strCompany != "" && tWorks.strCompany.Substring(tWorks.strCompany.Length - 1, 1) == "-")
                                {
                                    int i1 = tWorks.strCompany.IndexOf("公司");
                                    if (i1 > 0 && i1 < tWorks.strCompany.Length - 3)
                                    {
                                        // Bracketed listing and ownership tags are removed from
                                        // the split-off title.
                                        tWorks.strTitle = tWorks.strCompany.Substring(i1 + 2, tWorks.strCompany.Length - i1 - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                        tWorks.strCompany = tWorks.strCompany.Substring(0, i1 + 2);
                                    }
                                    else
                                    {
                                        int i2 = tWorks.strCompany.IndexOf("集团");
                                        if (i2 > 0 && i2 < tWorks.strCompany.Length - 3)
                                        {
                                            tWorks.strTitle = tWorks.strCompany.Substring(i2 + 2, tWorks.strCompany.Length - i2 - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                            tWorks.strCompany = tWorks.strCompany.Substring(0, i2 + 2);
                                        }

                                    }
                                }
                            }

                            // Detail is everything after the first occurrence of the title past
                            // position 0, with the salary label moved to its own line. This
                            // applies in the newer layout or for .doc files.
                            if (((blNewLiepin && tWorks.strTitle.Trim() != "")) || (filename.IndexOf(".doc") > 0 && tWorks.strTitle.Trim() != ""))
                            {
                                int strIndex = strItemTxt.IndexOf(tWorks.strTitle.Trim());
                                if (strIndex > 0 && strItemTxt.Length - strIndex - tWorks.strTitle.Trim().Length > 0)
                                {
                                    tWorks.strDetail = strItemTxt.Substring(strIndex + tWorks.strTitle.Trim().Length, strItemTxt.Length - strIndex - tWorks.strTitle.Trim().Length).Replace("薪资：", "\r\n薪资：");
                                }
                            }
                            else if (blNewLiepin && tWorks.strTitle.Trim() == "" && tWorks.strEnd != "")
                            {
                                // With no title in the newer layout, detail starts after the end
                                // date followed by a full-width closing bracket.
                                string strTemp12 = tWorks.strEnd + "）";
                                int strIndex = strItemTxt.IndexOf(strTemp12);
                                if (strIndex > 0 && strItemTxt.Length - strIndex - strTemp12.Length > 0)
                                {
                                    tWorks.strDetail = strItemTxt.Substring(strIndex + strTemp12.Trim().Length, strItemTxt.Length - strIndex - strTemp12.Trim().Length).Replace("薪资：", "\r\n薪资：");
                                }
                            }


                            // For .doc or .pdf files, the project description label gets first
                            // claim as the detail start.
                            if (tWorks.strDetail.Trim() == "")
                            {
                                if (filename.ToLower().IndexOf(".doc") > 0 || filename.ToLower().IndexOf(".pdf") > 0)
                                {
                                    if (iIndexProject > 0)
                                    {
                                        // Line breaks are added after full- and half-width
                                        // sentence and semicolon marks, and before numbered "1："
                                        // to "9：" and lettered "A、" to "L、" markers.
                                        tWorks.strDetail = strItemTxt.Substring(iIndexProject, strItemTxt.Length - iIndexProject).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                    }
                                }
                            }
                            // Otherwise detail starts at the first label found, in this order:
                            // achievement or work content, positions, company, project. Each is
                            // split into lines the same way.
                            if (tWorks.strDetail.Trim() == "")
                            {
                                if (iIndexDetail > 0)
                                {
                                    tWorks.strDetail = strItemTxt.Substring(iIndexDetail, strItemTxt.Length - iIndexDetail).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");

                                }
                                else if (iIndexTitle > 0)
                                {
                                    tWorks.strDetail = strItemTxt.Substring(iIndexTitle, strItemTxt.Length - iIndexTitle).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");

                                }
                                else if (iIndexCompany > 0)
                                {
                                    tWorks.strDetail = strItemTxt.Substring(iIndexCompany, strItemTxt.Length - iIndexCompany).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");

                                }
                                else if (iIndexProject > 0)
                                {
                                    tWorks.strDetail = strItemTxt.Substring(iIndexProject, strItemTxt.Length - iIndexProject).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");

                                }
                            }

                            if (tWorks.strDetail.Trim() != "")
                            {
                                // The English field labels are each moved onto a new line.
                                tWorks.strDetail = tWorks.strDetail.Replace("Positions Held:", "\r\nPositions Held:").Replace("Company:", "\r\nCompany:").Replace("Presentation:", "\r\nPresentation:").Replace("Responsibilities:", "\r\nResponsibilities:").Replace("Achievement:", "\r\nAchievement:");
                            }

                            // An item with neither company nor title is dropped.
                            if (tWorks.strCompany.Trim() != "" || tWorks.strTitle.Trim() != "")
                            {
                                if (tWorks.strTitle.Trim() != "")
                                {
                                    int iCompanyIndex = tWorks.strTitle.LastIndexOf("公司");
                                    // When no company headings were collected, a title with text
                                    // after its last "公司" keeps only the part after it.
                                    if (iCompanyIndex > 0 && iCompanyIndex < tWorks.strTitle.Length - 3 && alCompany.Count == 0)
                                    {
                                        tWorks.strTitle = tWorks.strTitle.Substring(iCompanyIndex + 2, tWorks.strTitle.Length - iCompanyIndex - 2);
                                    }
                                    if (tWorks.strCompany.Trim() != "")
                                    {
                                        // The title text is removed from the company so that the
                                        // two fields don't overlap.
                                        tWorks.strCompany = tWorks.strCompany.Replace(tWorks.strTitle, "");
                                        tWorks.strTitle = tWorks.strTitle.Replace("-", "");
                                    }
                                }

                                //合并空行
                                if (tWorks.strDetail.Trim() != "")
                                {
                                    // More labels are moved onto new lines. Each of the two passes
                                    // that follow shortens runs of blank lines. For example, four
                                    // CRLFs become two and then one.
                                    tWorks.strDetail = tWorks.strDetail.Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").Replace("薪酬情况：", "\r\n薪酬情况：").Replace("所在部门：", "\r\n所在部门：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职责业绩：", "\r\n职责业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                                if (tWorks.strDetail.Trim() != "")
                                {
                                    // The English detail formatter is applied, then the blank line
                                    // before the project description label is merged.
                                    tWorks.strDetail = FormatCompanyDetailEnglish(tWorks.strDetail);
                                    tWorks.strDetail = tWorks.strDetail.Replace("\r\n\r\n项目描述：", "\r\n项目描述：");//去掉多余换行符
                                    //去掉末尾的“收起”
                                    if (tWorks.strDetail.Length > 6 && tWorks.strDetail.Substring(tWorks.strDetail.Length - 2, 2) == "收起")
                                    {
                                        // A trailing "收起" is removed when the detail is longer
                                        // than 6 characters.
                                        tWorks.strDetail = tWorks.strDetail.Substring(0, tWorks.strDetail.Length - 2);
                                    }
                                }
                                // Only items with both a begin date and a company are stored, so a
                                // chunk without a recognised date adds nothing.
                                if (tWorks.strBegin != null && tWorks.strBegin.Trim() != "" && tWorks.strCompany != null && tWorks.strCompany.Trim() != "")
                                {
                                    alProject.Add(tWorks);
                                }
                            }

                            // Once the remainder has been taken as the final chunk, the loop ends.
                            if (strWorks == "")
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception ends splitting but keeps the items already added.
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                }

            }


            //对解析的数据集进行最后的判断，如果解析的职位都是至今或者月份数字，则重新搜索工作经历解析
            if (alProject.Count > 0)
            {

                // i counts items whose title is only "至今" or a two-digit month "01" to "12". Such
                // titles come from dates caught as the title.
                int i = 0;
                foreach (TWork tw in alProject)
                {
                    // Titles are trimmed before comparing, so padded values still count.
                    if (tw.strTitle.Trim() == "至今" || tw.strTitle.Trim() == "01" || tw.strTitle.Trim() == "02" || tw.strTitle.Trim() == "03" || tw.strTitle.Trim() == "04" || tw.strTitle.Trim() == "05" || tw.strTitle.Trim() == "06" || tw.strTitle.Trim() == "07" || tw.strTitle.Trim() == "08" || tw.strTitle.Trim() == "09" || tw.strTitle.Trim() == "10" || tw.strTitle.Trim() == "11" || tw.strTitle.Trim() == "12")
                    {
                        i += 1;
                    }
                }
                // The list is replaced only when every item has such a title. One good title keeps
                // the whole list.
                if (alProject.Count == i)
                {
                    alProject = new System.Collections.ArrayList();
                    // The greedy pattern spans from the work-experience heading to the last of at
                    // least two "yyyy.mm-至今" ranges on one line of getTxt.
                    r = new Regex("工作经历.+[0-9]{4}\\.[0-9]{2}\\-至今.+[0-9]{4}\\.[0-9]{2}\\-至今");
                    m = r.Match(getTxt);
                    gp = m.Groups;
                    if (gp[0].Value != "")
                    {
                        int iIndex = gp[0].Index;
                        TWork tWork = new TWork();
                        string strTemp = gp[0].Value;
                        // The company is the text before the first "2" in the match, with the
                        // heading removed. If no "2" appears after position 0, the company stays
                        // empty.
                        int strIndex = strTemp.IndexOf("2");
                        if (strIndex > 0)
                        {
                            tWork.strCompany = strTemp.Substring(0, strIndex).Replace("工作经历", "");
                        }

                        r = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今");
                        m = r.Match(strTemp);
                        gp = m.Groups;
                        if (gp[0].Value != "")
                        {
                            // The begin date is the first open range with its "-至今" suffix
                            // removed, and the end is stored as "至今".
                            tWork.strBegin = gp[0].Value.Replace("-至今", "");
                            tWork.strEnd = "至今";
                        }

                        // The title is whatever remains after removing company, begin date, every
                        // "至今", the heading and all dashes.
                        tWork.strTitle = strTemp.Replace(tWork.strCompany, "").Replace(tWork.strBegin, "").Replace(tWork.strEnd, "").Replace("工作经历", "").Replace("-", "");
                        r = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                        // Two closed "yyyy.mm-yyyy.mm" ranges are looked for starting 20
                        // characters past the match. The position found sets the length of the
                        // detail taken from the match start.
                        m = r.Match(getTxt.Substring(iIndex + 20, getTxt.Length - iIndex - 20));
                        gp = m.Groups;
                        if (gp[0].Value != "")
                        {
                            tWork.strDetail = getTxt.Substring(iIndex, gp[0].Index);
                        }

                        if (tWork.strDetail.Trim() != "")
                        {
                            tWork.strDetail = FormatCompanyDetail(tWork.strDetail);
                        }

                        // This fallback yields at most one entry, and it is added even when some
                        // fields are empty.
                        alProject.Add(tWork);
                    }

                }

            }

        }
    }
}
