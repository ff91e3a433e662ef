/*
 * Turns the project-experience part of a résumé into TWork entries on the shared alProject list. A
 * first pass harvests one name per entry into alCommoner by repeatedly matching HTML markers in
 * sourceHtml. When getTxt shows only a bare work-history heading, it also matches names in bold or
 * filter-zone spans. A second pass walks strWorks, cutting off one entry at a time at the next
 * harvested name or date range, and reads dates, company, title and detail from each piece by
 * comparing the positions of known labels. A final pass clears the list when every title is only a
 * month number or "至今", and rebuilds at most one entry from getTxt.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;
using System.Web;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// New entries are parsed only when alProject is empty on entry, but the final title check
        /// can still clear or rebuild an existing list. getTxt is searched for the work-history
        /// heading, sourceHtml supplies entry names, strWorks is the text that gets cut into
        /// entries, and filename selects the .pdf and .doc variants. iHrLogin switches on the
        /// name-plus-year cut and the salary-based title fallback. Failures inside the try blocks
        /// are swallowed by empty catches, so parsing ends with fewer entries instead of stopping.
        /// </summary>
        public void GetProjectExperienceForZhaopin(string getTxt,string sourceHtml, string strWorks, string filename, bool blNewLiepin,int iHrLogin)
        {
            // The parameter is overwritten here, so every blNewLiepin test below sees true. The
            // name-based cut, the title-based detail and the end-date detail branches all stay
            // reachable.
            blNewLiepin = true;

            // blPro becomes true as soon as the loop tries the project-name div pattern, even when
            // that pattern finds nothing. Once true, it skips the label check that re-cuts an
            // entry and lets the description marker fall back to "月）" or "年）". It also makes the
            // detail start after that marker rather than at it.
            bool blPro = false;

            // The heading must appear after index 0; a heading at the very start counts as absent.
            // When found, sourceHtml is trimmed to begin there, so the name patterns only see what
            // follows it. When absent, the method continues only if strWorks carries a "项目描述"
            // label, and otherwise returns with alProject unchanged.
            int irIndex = sourceHtml.IndexOf("项目经历");

            if (irIndex > 0)
            {
                sourceHtml = sourceHtml.Substring(irIndex, sourceHtml.Length - irIndex);
            }
            else { 
            
                if(strWorks.IndexOf("项目描述")<0)
                {
                    return;
                }
            }

            // For .pdf names, runs of § and ^ are shrunk. Each Replace pass turns a run of n marks
            // into ceil(n/2), so three passes reduce up to 8 § to one and four passes reduce up to
            // 16 ^ to one. For example, "§§§§§" becomes "§§§", then "§§", then "§".
            if (filename.IndexOf(".pdf") > 0)
            {
                strWorks = strWorks.Replace("§§", "§").Replace("§§", "§").Replace("§§", "§");
                strWorks = strWorks.Replace("^^", "^").Replace("^^", "^").Replace("^^", "^").Replace("^^", "^"); 
            }

            // re, ma and gc are reused by every match below. Each step reads gc[0], whose Value is
            // empty when the last Match found nothing.
            Regex re = null;
            Match ma = null;
            GroupCollection gc = null;
            GetBaseInfo gb = new GetBaseInfo();
            ClearHtml ch = new ClearHtml();
            // alCommoner holds one name per entry in document order. During the cut,
            // alCommoner[irWorks] is the name that starts the next entry, and alCommoner[irWorks -
            // 1] supplies the current entry's company.
            ArrayList alCommoner = new ArrayList();

            // The list was created just above, so this block always runs.
            if (alCommoner.Count < 2)
            {
                try
                {
                    // Double newlines are parked behind a placeholder, single newlines are dropped
                    // and the placeholder is restored, so wrapped lines join while paragraph
                    // breaks survive. The highlight font and span tags are removed so a name split
                    // by highlight markup becomes one run of text that the name patterns can
                    // match.
                    string strHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                    strHtml = strHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");

                    if (alCommoner.Count == 0)
                    {
                        // Rebuilds strHtml the same way but also decodes "&amp;" so names
                        // containing "&" match the character class.
                        strHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                        // Applies the same newline handling to the "&amp;"-decoded copy.
                        strHtml = strHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");

                        // irOne caps the loop at 20 passes, so at most 20 names are harvested even
                        // if a marker repeats.
                        int irOne = 0;

                        while (true)
                        {
                            irOne++;
                            if (irOne > 20)
                            { break; }

                            // The name may contain only CJK characters, Latin letters, spaces and
                            // the listed punctuation, and must end right before "<div". Digits are
                            // excluded, so a block that mixes a name with dates does not match.
                            re = new Regex("class=\"resume-content__main\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|“”]+<div");
                            ma = re.Match(strHtml);
                            gc = ma.Groups;

                            if (gc[0].Value == "")
                            {
                                    // This fallback reads the name from the title attribute of the
                                    // item's top span; unlike the first pattern, its character
                                    // class also allows digits.
                                    re = new Regex("class=\"new-project-experiences__item-top\"><span title=\"[\\u4e00-\\u9fa5a-zA-Z0-9（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|“”]+\"");
                                    ma = re.Match(strHtml);
                                    gc = ma.Groups;
                             }

         
                            if (gc[0].Value != "")
                            {
                                    // Dropping everything up to one character past the match start
                                    // removes the first character of this occurrence, so the next
                                    // Match cannot find it again. For example, a match at index
                                    // 120 leaves strHtml starting at old index 121.
                                    strHtml = strHtml.Substring(gc[0].Index + 1, strHtml.Length - gc[0].Index - 1);
                                    // For the title-attribute form, the fixed prefix and the
                                    // quotes are removed. The resume-content__main form keeps its
                                    // prefix at this step.
                                    string newpro = gc[0].Value.Replace("class=\"new-project-experiences__item-top\"><span title=\"", "").Replace("\"", "");
                                    newpro = ch.parsehtml2(newpro);
                                    // The cut happens only for a ">" after the first character and
                                    // before the last two. The text after it is kept, so leftover
                                    // markup ahead of the name is dropped, while a ">" at the very
                                    // end leaves the value untouched.
                                    int intOne=newpro.IndexOf(">");
                                    if (intOne > 0 && intOne < newpro.Length-2)
                                    {
                                        newpro = newpro.Substring(intOne + 1, newpro.Length - intOne - 1);
                                    }
                                    // Department, subordinate-count and reporting-line labels and
                                    // any trailing "<div" are removed, so only the name is stored.
                                    alCommoner.Add(newpro.Replace("所在部门：", "").Replace("工作部门：","").Replace("下属人数：", "").Replace("汇报对象：", "").Replace("<div","").Trim());
                            }
                            else {
                                // This fallback runs when neither direct pattern matched. ".+"
                                // does not cross newlines, so the opening class and the closing
                                // "</div>" must sit on the same joined line.
                                re = new Regex("class=\"resume-content__main\".+\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|“”]+\\<\\/div\\>");
                                ma = re.Match(strHtml);
                                gc = ma.Groups;

                                if (gc[0].Value == "")
                                {
                                    // This is the last fallback, the project-name div. blPro is
                                    // set as soon as it is tried, whatever the outcome.
                                    re = new Regex("<div class=\"project-name\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|“”]+\\<\\/div\\>");
                                    ma = re.Match(strHtml);
                                    gc = ma.Groups;
                                    blPro = true;
                                }

                                if (gc[0].Value != "")
                                {
                                    strHtml = strHtml.Substring(gc[0].Index + 1, strHtml.Length - gc[0].Index - 1);
                                    string strTemp = gc[0].Value;

                                    // Pulls a ">name</div>" run out of the wider match. This class
                                    // has no curly quotes, unlike the outer patterns, so a name
                                    // containing them is not taken.
                                    re = new Regex("\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/div\\>");
                                    ma = re.Match(strTemp);
                                    gc = ma.Groups;

                                    if (gc[0].Value != "")
                                    {
                                        strTemp = gc[0].Value;
                                        
                                        if (strTemp.Length > 6)
                                        {
                                            // Strips the leading ">" and the closing tags, e.g.
                                            // ">支付平台</div>" becomes "支付平台".
                                            strTemp = strTemp.Substring(1, strTemp.Length - 1).Replace("</h6>", "").Replace("</div>", "");
                                            alCommoner.Add(strTemp);
                                        }
                                    }
                                    else
                                    {
                                        // The loop ends at the first marker that yields no name,
                                        // so names after such a block are not harvested.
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
                catch (Exception)
                {

                }
            }

            // Entries are parsed only when alProject is empty at this point.
            if (alProject.Count == 0)
            {
                try
                {
                    // Locates the work-history heading in getTxt, trying the more specific forms
                    // first: with a colleague-search suffix and a year, then with a colleague
                    // count and a year, then with just a year. After those come the heading
                    // followed by the first harvested name, the heading with a full-width colon,
                    // and finally the bare heading. Each form is tried only while the earlier ones
                    // fail. The index itself is only tested for its sign.
                    int irIndex2 = gb.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);

                    if (irIndex2 < 0)
                    {
                        irIndex2 = gb.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);

                    }

                    if (irIndex2 < 0)
                    {
                        irIndex2 = gb.GetMatchIndex("工作经历[0-9]{4}", getTxt);

                    }

                    if (irIndex2 < 0)
                    {
                        if (blNewLiepin && alCommoner.Count > 0)
                        {
                            irIndex2 = getTxt.IndexOf("工作经历" + alCommoner[0].ToString());
                        }

                    }

                    if (irIndex2 < 0)
                    {
                        irIndex2 = gb.GetMatchIndex("工作经历：", getTxt);

                    }

                    if (irIndex2 < 0)
                    {
                        // Only the bare-heading case, found after index 0, leads to a second
                        // harvest from bold and filter-zone spans.
                        irIndex2 = gb.GetMatchIndex("工作经历", getTxt);

                        if (irIndex2 > 0)
                        {

                            try
                            {

                                // All spaces are removed, which is why the filter-zone pattern
                                // below spells the tag as "spanclass".
                                string strHtml =sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");

                                // irIndex5 marks where the work-history part ends: the project
                                // heading, or failing that the language, language/skills or
                                // additional-information heading. A name found past it stops the
                                // harvest. A value of -1 or 0 disables the limit.
                                int irIndex5 = sourceHtml.IndexOf("项目经历");
                                if (irIndex5 < 0)
                                {
                                    irIndex5 = sourceHtml.IndexOf("语言能力");
                                }
                                if (irIndex5 < 0)
                                {
                                    irIndex5 = sourceHtml.IndexOf("语言/技能");
                                }
                                if (irIndex5 < 0)
                                {
                                    irIndex5 = sourceHtml.IndexOf("附加信息");
                                }

                                // Runs only when the first harvest found nothing.
                                if (alCommoner.Count == 0)
                                {
                                    int irOne = 0;

                                    while (true)
                                    {
                                        irOne++;
                                        if (irOne > 20)
                                        { break; }

                                        // Matches a bold run of CJK, Latin letters, brackets and
                                        // digits ending in four digits. The first class also takes
                                        // digits, so the match reaches the end of the digit run
                                        // and the final four digits are cut off together with the
                                        // tag. For example, "<strong>某某科技有限公司2016" yields
                                        // "某某科技有限公司".
                                        re = new Regex("\\<strong\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+[0-9]{4}");

                                        ma = re.Match(strHtml);
                                        gc = ma.Groups;

                                        if (gc[0].Value.Trim() != "")
                                        {
                                            if (irIndex5 > 0 && gc[0].Index > irIndex5)
                                            {
                                                break;
                                            }

                                            string strTemp2 = gc[0].Value;

                                            strTemp2 = strTemp2.Substring(0, strTemp2.Length - 4).Replace("<strong>","");

                                            alCommoner.Add(strTemp2);

                                            // Advancing three characters past the match start
                                            // removes the "<st" of the current tag, so that tag
                                            // cannot match again.
                                            strHtml = strHtml.Substring(gc[0].Index + 3, strHtml.Length - gc[0].Index - 3);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                }

      
                                    // Second fallback: names in filter-zone spans, read from a
                                    // fresh rebuild of the whole text.
                                    if (alCommoner.Count == 0)
                                    {
                                        strHtml = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");

                                        int irOne = 0;

                                        while (true)
                                        {
                                            irOne++;
                                            if (irOne > 20)
                                            { break; }

                                            re = new Regex("\\<spanclass=\"filter-zone\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+\\<\\/span\\>");

                                            ma = re.Match(strHtml);
                                            gc = ma.Groups;

                                            if (gc[0].Value.Trim() != "")
                                            {
                                            
                                                // Any filter-zone hit sets iHrLogin to 1, including
                                                // one past irIndex5 that ends the loop. The flag
                                                // then enables the name-plus-year cut and the
                                                // salary-section title fallback for every entry.
                                                // iHrLogin is a value parameter, so the change stays
                                                // inside this call.
                                                iHrLogin = 1;

                                                if (irIndex5 > 0 && gc[0].Index > irIndex5)
                                                {
                                                    break;
                                                }

                                                string strTemp2 = gc[0].Value;
                                                // Removes the opening and closing tags, leaving only
                                                // the span text.
                                                strTemp2 =Regex.Replace(strTemp2, "\\<spanclass=\"filter-zone\"\\>", "");
                                                strTemp2 = Regex.Replace(strTemp2, "\\<\\/span\\>", "");

                                                alCommoner.Add(strTemp2);

                                                strHtml = strHtml.Substring(gc[0].Index + 3, strHtml.Length - gc[0].Index - 3);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                    }
                             }
                            catch (Exception)
                            {

                            }

                        }

                    }

                    // A fresh list, so the Add calls below never mix with entries from an earlier
                    // call.
                    alProject = new ArrayList();

                    // blNo stays true only when the date search returns exactly 0, i.e. a
                    // "yyyy.mm" date starts strWorks; a negative or positive result clears it.
                    // When true, the label re-cut is skipped and the detail may be taken after the
                    // company name or the end date.
                    bool blNo = true;


                    if (gb.GetMatchIndex("[0-9]{4}\\.[0-9]{2}", strWorks) != 0)
                    {
                        blNo = false;
                    }

                    // irWorks numbers the entries from 1 and caps the loop at 20.
                    int irWorks = 0;

                    while (strWorks.Trim() != "")
                    {
                        try
                        {
                            int irIndex3 = -1;
                            // irCount is added to irIndex3 to get the cut position in strWorks.
                            // The default of 10 undoes searching in strWorks.Substring(10): a name
                            // found at 35 in that substring lies at 45 in strWorks. Other searches
                            // set 4, 2 or 0 to match their own offsets.
                            int irCount = 10;

                            irWorks++;
                            if (irWorks > 20)
                            {
                                break;
                            }

                            // alIndex collects (position, label) pairs within strTemp. Each field
                            // is then read from its own label up to the nearest pair that starts
                            // after it.
                            ArrayList alIndex = new ArrayList();

                            TWork work = new TWork();


                            // Looks for the next entry's name, starting at index 10 so the current
                            // entry's heading is not found again. It tries the name followed by
                            // "（" and a date start, then the plain name, then the name with
                            // spaces, ideographic spaces and one further listed character removed.
                            // Only "*", "(" and ")" are escaped; a name that still forms an
                            // invalid pattern throws, and the empty catch leaves irIndex3 at its
                            // last value.
                            if (blNewLiepin  && alCommoner.Count > 0 && alCommoner.Count > irWorks && strWorks.Length - 10 > 0)
                            {

                                try
                                {

                                        irIndex3 = gb.GetMatchIndex(alCommoner[irWorks].ToString().Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                        if (irIndex3 < 0)
                                        {
                                            irIndex3 = strWorks.Substring(10, strWorks.Length - 10).IndexOf(alCommoner[irWorks].ToString());
                                        }

                                        if (irIndex3 < 0)
                                        {
                                            irIndex3 = gb.GetMatchIndex(alCommoner[irWorks].ToString().Replace(" ", "").Replace("\u3000", "").Replace("\uE5E5", "").Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                        }
                                }
                                catch (Exception)
                                {
                       
                                }
                             }

       
                            // Date-based fallback. It takes the last occurrence of an open-ended
                            // range, then searches for the next date start from four characters
                            // later so the same year cannot match. The result is relative to that
                            // substring, so irLast is added and irCount becomes 4. Example: a
                            // range at 12 and a next date at 30 in the substring starting at 16
                            // give irIndex3 42 and a cut at 46, the absolute position of that
                            // date.
                            if (irIndex3 < 0)
                            {
                                re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今");
                                ma = re.Match(strWorks);
                                gc = ma.Groups;
                                if (gc[0].Value != "")
                                {
                                    int irLast = strWorks.LastIndexOf(gc[0].Value);

                                    if (irLast > 0 && irLast + 6 < strWorks.Length)
                                    {
                                        irIndex3 = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(irLast + 4, strWorks.Length - irLast - 4));

                                        if (irIndex3 > 0)
                                        {
                                            irIndex3 = irIndex3 + irLast;

                                            irCount = 4;
                                        }
                                        else
                                        {
                                            // With no later date, this value makes the cut step
                                            // skip the cut, so the rest of strWorks becomes one
                                            // entry unless the iHrLogin step replaces it.
                                            irIndex3 = 9999999;
                                        }
                                    }
                                }
                                else
                                {
                                    // Uses the same procedure with a closed range when strWorks
                                    // has no open-ended one.
                                    re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    ma = re.Match(strWorks);
                                    gc = ma.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        int irLast2 = strWorks.LastIndexOf(gc[0].Value);

                                        if (irLast2 > 0 && irLast2 + 6 < strWorks.Length)
                                        {
                                            irIndex3 = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(irLast2 + 4, strWorks.Length - irLast2 - 4));

                                            if (irIndex3 > 0)
                                            {
                                                irIndex3 = irIndex3 + irLast2;

                                                irCount = 4;
                                            }
                                            else
                                            {
                                                irIndex3 = 9999999;
                                            }
                                        }
                                    }
                                }
                            }


                            // Runs when there is still no cut, or the cut is at index 0. It first
                            // looks for any date start after index 10. When names exist, that
                            // result is replaced by the next name followed directly by a date, or
                            // by the bare name, even when those searches return -1. This search
                            // escapes the name with Regex.Escape.
                            if (irIndex3 < 1)
                            {
                                irIndex3 = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                if (alCommoner.Count > 0 && alCommoner.Count > irWorks && strWorks.Length - 10 > 0)
                                {
                                    irIndex3 = gb.GetMatchIndex(Regex.Escape(alCommoner[irWorks].ToString()) + "[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
           
                                    if (irIndex3 < 0)
                                    {
                                        irIndex3 = strWorks.Substring(10, strWorks.Length - 10).IndexOf(alCommoner[irWorks].ToString());
                                    }
                                }
                            }

                            // For .doc files, tries ranges written without a separator, such as
                            // "2015.032018.06", which is 14 characters long.
                            if (irIndex3 < 0 && filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0)
                            {

                                try
                                {
                                    irIndex3 = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Substring(10, strWorks.Length - 10));
                                    if (irIndex3 > 0 && irIndex3 + 26 < strWorks.Length)
                                    {
                                        // Reads the 14 characters at the match's absolute
                                        // position. When they equal the very start of strWorks,
                                        // every copy of them is removed, the search is repeated on
                                        // the shortened text, 28 is added and irCount becomes 0.
                                        string strTemp3 = strWorks.Substring(irIndex3 + 10, 14);
                                        
                                        if (strTemp3.Trim() != "" && strWorks.IndexOf(strTemp3) == 0)
                                        {
                                            irIndex3 = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Replace(strTemp3,""));

                                            if (irIndex3 > 0)
                                            {

                                                irIndex3 = irIndex3 + 28;

                                                irCount = 0;
                                            }
                                        }

                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }


                  
                                try
                                {
                     
                                    // With iHrLogin set, this replaces any earlier result. It
                                    // searches from index 2 for the next name followed by four
                                    // digits, or the bare name, and irCount 2 converts the result
                                    // back to a strWorks position. irCount becomes 2 even when
                                    // both searches fail.
                                    if (iHrLogin == 1 && alCommoner.Count > irWorks)
                                    {

                                            irIndex3 = gb.GetMatchIndex(alCommoner[irWorks].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}", strWorks.Substring(2, strWorks.Length - 2));
                                            if (irIndex3 < 0)
                                            {
                                                irIndex3 = strWorks.Substring(2, strWorks.Length - 2).IndexOf(alCommoner[irWorks].ToString());
                                            }

                                        irCount = 2;

                                    }
                                }
                                catch (Exception)
                                {

                                }

                            string strTemp = "";

                            // An irIndex3 of 0 or less, or the no-later-date value, means no cut,
                            // and the whole remainder becomes this entry.
                            if (irIndex3 > 0 && irIndex3 != 9999999)
                            {
                                try
                                {
                                    strTemp = strWorks.Substring(0, irIndex3 + irCount);

                              

                                    // When the cut piece carries none of the project labels, the
                                    // cut is assumed to have come too early. The next date range
                                    // after it (searched five characters further on) becomes the
                                    // boundary instead. That index is relative to the substring,
                                    // so the substring's start is added back.
                                    if (blPro == false && blNo == false && strTemp.IndexOf("项目职务") < 0 && strTemp.IndexOf("所在公司") < 0 && strTemp.IndexOf("项目描述") < 0 && strTemp.IndexOf("项目职责") < 0 && strTemp.IndexOf("项目业绩") < 0)
                                    {
                                        irIndex3 = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(strTemp.Length + 5, strWorks.Length - strTemp.Length - 5));
                                        if (irIndex3 > 0)
                                        {
                                            irIndex3 = irIndex3 + strTemp.Length + 5;
                                            irCount = 0;
                                        }
                                        // strTemp is rebuilt from the new boundary. When no later
                                        // date exists, the whole remainder is taken and strWorks
                                        // emptied, which ends the loop after this entry.
                                        strTemp = "";
                                        if (irIndex3 > 0)
                                        {
                                            strTemp = strWorks.Substring(0, irIndex3 + irCount);
                                            strWorks = strWorks.Substring(irIndex3 + irCount, strWorks.Length - irIndex3 - irCount);
                                        }
                                        else
                                        {
                                            strTemp = strWorks;
                                            strWorks = "";
                                        }
                                    }
                                    else
                                    {
                                        // Normal cut: the entry's text stays in strTemp, and
                                        // strWorks keeps everything from the boundary on.
                                        strWorks = strWorks.Substring(irIndex3 + irCount, strWorks.Length - irIndex3 - irCount);
                                    }
                                }
                                catch (Exception)
                                {
                                    // A boundary past the end of the text throws in Substring; the
                                    // remainder is then taken as one entry.
                                    strTemp = strWorks;

                                    strWorks = "";
                                }
                             
                            }
                            else
                            {
                                strTemp = strWorks;
                                strWorks = "";
                            }



                            

                            // Reads dates from the entry's own text. Open-ended ranges are tried
                            // first, with one dash, two dashes and no dash, and gc keeps the
                            // result of the last attempt.
                            re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今");
                             ma = re.Match(strTemp);
                             gc = ma.Groups;
                             if (gc[0].Value == "")
                             {
                                 re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-至今");
                                 ma = re.Match(strTemp);
                                 gc = ma.Groups;

                                 if (gc[0].Value == "")
                                 {
                                     re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}至今");
                                     ma = re.Match(strTemp);
                                     gc = ma.Groups;
                                 }
                             }

                             string strB = "";
                             string strE = "";

                             int irBMove = 0;
                             int irEMove = 0;

                             // With no open-ended range, tries closed ranges, first with a single
                             // -, — or – separator.
                             if (gc[0].Value == "")
                             {

                                 re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-—–]{1}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                 ma = re.Match(strTemp);
                                 gc = ma.Groups;

                                 if (gc[0].Value != "")
                                 {
                                     // Fixed offsets split "2015.03-2018.06" into begin "2015.03"
                                     // (characters 0 to 6) and end "2018.06" (from character 8).
                                     work.strBegin = gc[0].Value.Substring(0, 7);
                                     work.strEnd = gc[0].Value.Substring(8, gc[0].Value.Length - 8);

                                     // Only the length of strB matters. Its 15 characters equal a
                                     // single-separator range, so company text is read from just
                                     // after the range: a range at 0 and a label at 28 give a
                                     // 13-character company.
                                     strB = "2011.04-2011.04";
                                     irBMove = gc[0].Index;
                                     alIndex.Add(new FlagItem(irBMove, strB));

                                     strE = "-2011.04";
                                     // The end position is searched in strTemp.Substring(15) and
                                     // stored as found there.
                                     irEMove = strTemp.Substring(15, strTemp.Length - 15).IndexOf("-" + work.strEnd);
                                     alIndex.Add(new FlagItem(irEMove, strE));

                                 }
                                 else {

                                     // Two-dash variant: strB is 16 characters and the end starts
                                     // at character 9.
                                     re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                     ma = re.Match(strTemp);
                                     gc = ma.Groups;

                                     if (gc[0].Value != "")
                                     {
                                         work.strBegin = gc[0].Value.Substring(0, 7);
                                         work.strEnd = gc[0].Value.Substring(9, gc[0].Value.Length - 9);

                                         strB = "2011.04--2011.04";
                                         irBMove = gc[0].Index;
                                         alIndex.Add(new FlagItem(irBMove, strB));

                                         strE = "--2011.04";
                                         irEMove = strTemp.Substring(15, strTemp.Length - 15).IndexOf("--" + work.strEnd);
                                         alIndex.Add(new FlagItem(irEMove, strE));

                                     }
                                     else
                                     {
                                         try
                                         {
                                             // The joined form is tried only for .doc files. Its
                                             // end marker gets position -1, so it never ends
                                             // another field, and the title comes from
                                             // GetWorkInfoTitleIndex.
                                             if (filename.ToLower().IndexOf(".doc") > 0)
                                             {
                                                 re = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                                 ma = re.Match(strTemp);
                                                 gc = ma.Groups;

                                                 if (gc[0].Value != "")
                                                 {
                                                     // Splits "2015.032018.06" into "2015.03" and
                                                     // "2018.06".
                                                     work.strBegin = gc[0].Value.Substring(0, 7);
                                                     work.strEnd =gc[0].Value.Substring(7, gc[0].Value.Length - 7);

                                                     strB = "2011.042011.04";
                                                     irBMove = gc[0].Index;
                                                     alIndex.Add(new FlagItem(irBMove, strB));

                                                     strE = "2011.04";
                                                     irEMove = -1;
                                                     alIndex.Add(new FlagItem(irEMove, strE));

                                                     GetWorkInfoTitleIndex(strTemp, ref work.strTitle);
                                                 }
                                             }


                                         }
                                         catch (Exception)
                                         {
                      
                                         }

                                     }
                                 }

                             }
                             else
                             {
                                 // strB here is 10 characters, the length of "yyyy.mm-至今". The
                                 // two-dash and no-dash forms are 11 and 9 characters, so for them
                                 // the company start is off by one.
                                 work.strBegin = gc[0].Value.Substring(0, 7);
                                 work.strEnd = "至今";

                                 strB = "2011.04-至今";
                                 irBMove = gc[0].Index;
                                 alIndex.Add(new FlagItem(irBMove, strB));

                                 strE = "-至今";
                                 irEMove = strTemp.Substring(10, strTemp.Length - 10).IndexOf("-至今");
                                 alIndex.Add(new FlagItem(irEMove, strE));
                             }



                            // First looks for "(" followed by a digit as a boundary that ends the
                            // company text. Without one, any "(" after index 0 is taken, unless it
                            // opens one of the listed city or province names. In that case the
                            // position becomes -1, so it never ends a field.
                            String strCompanySize = "(1";
                             int irCompanySize = 0;

                             irCompanySize = gb.GetMatchIndex("\\([0-9]{1}", strTemp);

                             if (irCompanySize < 0)
                             {
                                 strCompanySize = "(";
                                 irCompanySize = strTemp.IndexOf(strCompanySize);

                                 if (irCompanySize > 0)
                                 {
                                     if (strTemp.IndexOf("(中国") == irCompanySize || strTemp.IndexOf("(北京") == irCompanySize || strTemp.IndexOf("(上海") == irCompanySize || strTemp.IndexOf("(杭州") == irCompanySize || strTemp.IndexOf("(广州") == irCompanySize || strTemp.IndexOf("(深圳") == irCompanySize || strTemp.IndexOf("(成都") == irCompanySize || strTemp.IndexOf("(重庆") == irCompanySize || strTemp.IndexOf("(苏州") == irCompanySize || strTemp.IndexOf("(南京") == irCompanySize || strTemp.IndexOf("(宁波") == irCompanySize || strTemp.IndexOf("(武汉") == irCompanySize || strTemp.IndexOf("(厦门") == irCompanySize || strTemp.IndexOf("(天津") == irCompanySize || strTemp.IndexOf("(大连") == irCompanySize || strTemp.IndexOf("(青岛") == irCompanySize || strTemp.IndexOf("(长沙") == irCompanySize || strTemp.IndexOf("(合肥") == irCompanySize || strTemp.IndexOf("(福州") == irCompanySize || strTemp.IndexOf("(沈阳") == irCompanySize || strTemp.IndexOf("(温州") == irCompanySize || strTemp.IndexOf("(无锡") == irCompanySize || strTemp.IndexOf("(常州") == irCompanySize || strTemp.IndexOf("(山东") == irCompanySize || strTemp.IndexOf("(东莞") == irCompanySize || strTemp.IndexOf("(山西") == irCompanySize || strTemp.IndexOf("(广东") == irCompanySize || strTemp.IndexOf("(福建") == irCompanySize || strTemp.IndexOf("(浙江") == irCompanySize || strTemp.IndexOf("(江苏") == irCompanySize)
                                     {
                                         irCompanySize = -1; 
                                     }

                                 }
                             }

                             // A -1 position never acts as a boundary, because the nearest-label
                             // search below only accepts positions greater than the field's start.
                             alIndex.Add(new FlagItem(irCompanySize, strCompanySize));



                             string strPos = "项目职务：";
                             int irPos = strTemp.IndexOf(strPos);
                             alIndex.Add(new FlagItem(irPos, strPos));

                             string strArea = "所在公司：";
                             int irArea = strTemp.IndexOf(strArea);
                             alIndex.Add(new FlagItem(irArea, strArea));

                             string strRes = "项目描述：";
                             // With blPro set, the description marker falls back to the first "月）"
                             // or "年）", the end of a full-width duration.
                             int irRes = strTemp.IndexOf(strRes);

                             if (irRes < 0)
                             {
                                 if (blPro == true)
                                 {
                                     strRes = "月）";
                                     irRes = strTemp.IndexOf(strRes);

                                     if (irRes < 0)
                                     {
                                         strRes = "年）";
                                         irRes = strTemp.IndexOf(strRes);
                                     }
                                 }
                             }

                             alIndex.Add(new FlagItem(irRes, strRes));

                             string strRes2 = "项目职责：";
                             int irRes2 = strTemp.IndexOf(strRes2);
                             alIndex.Add(new FlagItem(irRes2, strRes2));

                             string strRes3 = "项目业绩：";
                             // Achievement text may also carry the work-content or
                             // responsibility-description label; the first of these found is kept.
                             int irRes3 = strTemp.IndexOf(strRes3);

                             if (irRes3 < 0)
                             {
                                 strRes3 = "工作内容：";
                                 irRes3 = strTemp.IndexOf(strRes3);
                             }

                             if (irRes3 < 0)
                             {
                                 strRes3 = "责任描述：";
                                 irRes3 = strTemp.IndexOf(strRes3);
                             }




                             alIndex.Add(new FlagItem(irRes3, strRes3));

                             // Company is the text between the end of the date range and the
                             // nearest recorded position after the range start. irOne starts at
                             // 1000000, so with no later label the length check fails and no
                             // company is read.
                             if (irBMove >= 0)
                             {
                                 int irOne = 1000000;
                                 string strOne = "";
                                 foreach (FlagItem item in alIndex)
                                 {
                                     if (item.Index > irBMove)
                                     {
                                         if (item.Index < irOne)
                                         {
                                             irOne = item.Index;
                                             strOne = item.Value;
                                         }
                                     }
                                 }
                                 if ((irOne - irBMove - strB.Length < strTemp.Length) && irOne - irBMove - strB.Length > 0)
                                 {

                                     work.strCompany = strTemp.Substring(irBMove + strB.Length, irOne - irBMove - strB.Length).Replace("：", "").Replace(":","");

                                     if (work.strCompany.Trim() != "")
                                     {

                                         // Removes date fragments such as "2016.5" left in the
                                         // company text.
                                         work.strCompany = Regex.Replace(work.strCompany, "[0-9]{3,4}\\.[0-9]{1,2}", "");

                                     }
                   
                                 }

                             

                                 // Harvested names take precedence over the parsed company: entry
                                 // 1 gets alCommoner[0], entry 2 gets alCommoner[1], and so on.
                                 if (alCommoner.Count > 0 && irWorks > 0 && alCommoner.Count > irWorks - 1)
                                 {
                                     work.strCompany = alCommoner[irWorks - 1].ToString();
                                 }

                                 // Without harvested names, "company|title" text is split at the
                                 // first "|", after GetWorkInfoTitleIndex has read the title from
                                 // the full string.
                                 if (work.strCompany.IndexOf("|") > 0 && alCommoner.Count == 0)
                                 {
                                     int irOne2 = work.strCompany.IndexOf("|");
                                     GetWorkInfoTitleIndex(work.strCompany, ref work.strTitle);
                                     work.strCompany = work.strCompany.Substring(0, irOne2);
                                 }

                             }

                             //20140516 pdf智联。
                             if (work.strCompany.Trim() == "" && filename.IndexOf(".pdf") > 0 && work.strBegin.Trim() != "")
                             {
                                 // Takes the text before the begin date as the company when the
                                 // date sits between positions 3 and 29, dropping the § and ^
                                 // marks.
                                 int iP = strTemp.IndexOf(work.strBegin);
                                 if (iP > 2 && iP < 30)
                                 {
                                     work.strCompany = strTemp.Substring(0, iP).Replace("§","").Replace("^","");
                                 }
                             }


                             // Title runs from after "项目职务：" to the nearest later position. The
                             // "begin-end" text and salaries such as "8000元/月" are then removed
                             // from it.
                             if (irPos > 0)
                             {
                                 int irOne = 1000000;
                                 string strOne = "";
                                 foreach (FlagItem item in alIndex)
                                 {
                                     if (item.Index > irPos)
                                     {
                                         if (item.Index < irOne)
                                         {
                                             irOne = item.Index;
                                             strOne = item.Value;
                                         }
                                     }
                                 }

                                 if ((irOne - irPos - strPos.Length < strTemp.Length) && irOne - irPos - strPos.Length > 0)
                                 {
                                     work.strTitle = strTemp.Substring(irPos + strPos.Length, irOne - irPos - strPos.Length).Replace(work.strBegin + "-" + work.strEnd,"");

                                     work.strTitle = Regex.Replace(work.strTitle, "[0-9]{4,6}元/月", "");
                                 }

                             }
                             else
                             {
                                 // Without a position label, the title is the text between a "人"
                                 // (optionally "人以上") and the subordinate-count label. The leading
                                 // "人" is dropped unless the match starts with "人力" or "人事", where
                                 // it belongs to the title. For example, "人以上人力资源经理下属人数：" gives
                                 // "人力资源经理", while "人事主管下属人数：" keeps "人事主管".
                                 re = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                 ma = re.Match(strTemp);
                                 gc = ma.Groups;

                                 if (gc[0].Value != "")
                                 {
                                     string strWT = gc[0].Value.Trim();

                                     if (strWT.IndexOf("人力") != 0 && strWT.IndexOf("人事") != 0)
                                     {
                                         strWT = strWT.Substring(1, strWT.Length - 1);
                                     }


                                     strWT = strWT.Replace("下属人数：", "").Replace("以上", "");

                                     work.strTitle = strWT;
                                 }
                                 else
                                 {
                                     // Same idea when the title is followed by a salary instead.
                                     // "人员" is also kept as a prefix; the salary, "以上" and "未填写"
                                     // are removed, and a title of only "人员" is cleared.
                                     re = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                     ma = re.Match(strTemp);
                                     gc = ma.Groups;

                                     if (gc[0].Value != "")
                                     {
                                         string strWT = gc[0].Value.Trim();

                                         if (strWT.IndexOf("人力") != 0 && strWT.IndexOf("人事") != 0 && strWT.IndexOf("人员")!=0)
                                         {
                                             strWT = strWT.Substring(1, strWT.Length - 1);
                                         }


                                         
                                                 work.strTitle = Regex.Replace(strWT,"[0-9]+元\\/月","").Replace("以上", "").Replace("未填写","");

                                                 if (work.strTitle == "人员")
                                                 {
                                                     work.strTitle = "";
                                                 }

                                     }
                                     else
                                     {
                                         //所在地区：乌鲁木齐市
                                         if (work.strTitle.Trim() == "")
                                         {
                                             // Last title fallback: the 2 to 30 characters before
                                             // the area label.
                                             re = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}所在地区：");
                                             ma = re.Match(strTemp);
                                             gc = ma.Groups;

                                             if (gc[0].Value != "")
                                             {
                                                 string strWT = gc[0].Value.Trim();

                                                 strWT = strWT.Replace("所在地区：", "").Replace("未填写", "");

                                                 work.strTitle = strWT;

                                             }

                                         }
                       

                                     }

                                 }
                             }


                             // Used in the filter-zone layout: takes the text before the salary
                             // label, with label words and company-ownership words removed.
                             if (iHrLogin == 1 && work.strTitle.Trim() == "")
                             {
                                 re = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                                 ma = re.Match(strTemp);
                                 gc = ma.Groups;

                                 if (gc[0].Value != "")
                                 {
                                     string strWT = gc[0].Value.Trim();

                                     strWT = strWT.Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "")
                                         .Replace("民营企业", "").Replace("外企办事处", "").Replace("国有企业", "").Replace("国内上市公司", "");


                                     work.strTitle = strWT;
                                 }
                             }

                             // A title that is only the salary-status label is cleared.
                             if (work.strTitle.Trim() == "薪酬状况：")
                             {
                                 work.strTitle = "";
                             }


                             // A company ending in "-" with no title is split after "公司" or,
                             // failing that, "集团", when at least two characters follow the
                             // keyword. "某某科技有限公司产品经理-" gives company "某某科技有限公司" and title
                             // "产品经理-". The bracketed listing and capital tags are removed from
                             // the title, and the hyphen goes later.
                             if (work.strTitle.Trim() == "")
                             {
                                 work.strCompany = work.strCompany.Trim();
                                 if (work.strCompany != "" && work.strCompany.Substring(work.strCompany.Length - 1, 1) == "-")
                                 {
                                     int irT = work.strCompany.IndexOf("公司");

                                     if (irT > 0 && irT < work.strCompany.Length - 3)
                                     {

                                         work.strTitle = work.strCompany.Substring(irT + 2, work.strCompany.Length - irT - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                         work.strCompany = work.strCompany.Substring(0, irT + 2);

                                     }
                                     else
                                     {
                                         irT = work.strCompany.IndexOf("集团");
                                         if (irT > 0 && irT < work.strCompany.Length - 3)
                                         {

                                             work.strTitle = work.strCompany.Substring(irT + 2, work.strCompany.Length - irT - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                             work.strCompany = work.strCompany.Substring(0, irT + 2);
                                             
                                         }
                                     }

                                 }

                             }


                             // && binds tighter than ||, and blNewLiepin is always true here, so
                             // any non-blank title qualifies. The detail is everything after the
                             // first occurrence of the title, with the salary moved onto its own
                             // line.
                             if (blNewLiepin && work.strTitle.Trim() != "" || (filename.IndexOf(".doc") > 0 && work.strTitle.Trim() != ""))
                             {
                                 int irWord = strTemp.IndexOf(work.strTitle.Trim());

                                 if (irWord > 0 && strTemp.Length - irWord - work.strTitle.Trim().Length > 0)
                                 {
                                     work.strDetail = strTemp.Substring(irWord + work.strTitle.Trim().Length, strTemp.Length - irWord - work.strTitle.Trim().Length).Replace("薪资：","\r\n薪资：");
                                 }
                             }
                             else if (blNewLiepin && work.strTitle.Trim() == "" && work.strEnd != "")
                             {
                                 // With a blank title but an end date, the detail starts after
                                 // "end(", e.g. "至今(". It then skips past the first "月)" or "年)"
                                 // when more than five characters follow it.
                                 string strEnd = work.strEnd + "(";

                                 int irWord = strTemp.IndexOf(strEnd);

                                 if (irWord > 0 && strTemp.Length - irWord - strEnd.Length > 0)
                                 {
                                     work.strDetail = strTemp.Substring(irWord + strEnd.Trim().Length, strTemp.Length - irWord - strEnd.Trim().Length).Replace("薪资：", "\r\n薪资：");

                                     if (work.strDetail != "")
                                     {
                                         irWord = work.strDetail.IndexOf("月)");

                                         if (irWord > 0 && work.strDetail.Length > irWord + 5)
                                         {
                                             work.strDetail = work.strDetail.Substring(irWord + 2, work.strDetail.Length - irWord - 2);
                                         }
                                         else
                                         {
                                             irWord = work.strDetail.IndexOf("年)");
                                             if (irWord > 0 && work.strDetail.Length > irWord + 5)
                                             {
                                                 work.strDetail = work.strDetail.Substring(irWord + 2, work.strDetail.Length - irWord - 2);
                                             }
                                         }
                                     }

                                 }
                             }


                             // When no detail is set yet, the first label found is used, in this
                             // order: achievements, position, company, description. Each starts at
                             // the label itself, except with blPro, where it starts after the
                             // duration marker. Line breaks are added after sentence ends and
                             // semicolons, and before numbered "1：" to "9：" and lettered "A、" to
                             // "L、" items.
                             if (work.strDetail.Trim() == "")
                             {

                                 if (irRes3 > 0)
                                 {
                                     work.strDetail = strTemp.Substring(irRes3, strTemp.Length - irRes3).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                 }
                                 else if (irPos > 0)
                                 {
                                     work.strDetail = strTemp.Substring(irPos, strTemp.Length - irPos).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                 }
                                 else if (irArea > 0)
                                 {
                                     work.strDetail = strTemp.Substring(irArea, strTemp.Length - irArea).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                 }
                                 else if (irRes > 0)
                                 {
                                     if (blPro == true)
                                     {
                                         work.strDetail = strTemp.Substring(irRes + strRes.Length, strTemp.Length - irRes - strRes.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                     }
                                     else
                                     {
                                         work.strDetail = strTemp.Substring(irRes, strTemp.Length - irRes).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                     }
                                 }
                                 else if (blNo == true && work.strCompany.Trim() != "")
                                 {
                                     // When strWorks starts with a date and no label exists, the
                                     // detail is the text after the company name, or else after
                                     // the last occurrence of the end date.
                                     int irCom = strTemp.IndexOf(work.strCompany);

                                     if (irCom > 0 && strTemp.Length - irCom - work.strCompany.Length > 0)
                                     {
                                         work.strDetail = strTemp.Substring(irCom + work.strCompany.Length, strTemp.Length - irCom - work.strCompany.Length);
                                     }
                                 }
                                 else if (blNo == true && work.strEnd.Trim() != "")
                                 {
                                     int irEnd = strTemp.LastIndexOf(work.strEnd);

                                     if (irEnd > 0 && strTemp.Length - irEnd - work.strEnd.Length > 0)
                                     {
                                         work.strDetail = strTemp.Substring(irEnd + work.strEnd.Length, strTemp.Length - irEnd - work.strEnd.Length);
                                     }
                                 }

  
                                 // Removes durations in half-width parentheses, such as "(2年3月)",
                                 // "(8个月)" and "(1年10个月)".
                                 work.strDetail=Regex.Replace(work.strDetail,"\\([0-9]{1,2}年[0-9]{0,1}月{0,1}\\)","");
                                 work.strDetail=Regex.Replace(work.strDetail,"\\([0-9]{1,2}个月{0,1}\\)","");

                                 work.strDetail=Regex.Replace(work.strDetail,"\\([0-9]{1,2}年[0-9]{1,2}个月\\)","");
                                 work.strDetail=Regex.Replace(work.strDetail,"\\([0-9]{1,2}个月\\)","");


                             }

                             // This and the following steps apply to every entry, whichever branch
                             // produced the detail.
                             if (work.strDetail.Trim() != "")
                             {
                                 work.strDetail = work.strDetail.Replace("主要业绩：", "\r\n主要业绩：");
                             }

                             // Only entries with a company, title or detail go further. The title
                             // is removed from the company text, and hyphens are removed from the
                             // title.
                             if (work.strCompany.Trim() != "" || work.strTitle.Trim() != "" || work.strDetail.Trim() != "")
                             {

                                 if (work.strTitle.Trim() != "")
                                 {
                                     int iT = work.strTitle.LastIndexOf("公司");

                                     if (work.strCompany.Trim() != "")
                                     {
                                         work.strCompany = work.strCompany.Replace(work.strTitle, "");
                                         work.strTitle = work.strTitle.Replace("-", "");
                                     }
                                 }

                                 if (work.strDetail.Trim() != "")
                                 {
                                     // Puts sub-sections on their own lines, then collapses double
                                     // CRLF twice.
                                     work.strDetail = work.strDetail.Replace("（1）", "\r\n（1）")
                                         .Replace("1。", "\r\n1。")
                                         .Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n")
                                         .Replace("薪酬情况：", "\r\n薪酬情况：")
                                         .Replace("所在部门：", "\r\n所在部门：")
                                         .Replace("汇报对象：", "\r\n汇报对象：")
                                         .Replace("下属人数：", "\r\n下属人数：")
                                         .Replace("职责业绩：", "\r\n职责业绩：")
                                         .Replace("\r\n\r\n", "\r\n")
                                         .Replace("\r\n\r\n", "\r\n");
                                 }


                                 if (work.strDetail.Trim() != "")
                                 {
                                     // After FormatCompanyDetail, a blank line before the
                                     // description label is collapsed. A trailing "收起" is removed
                                     // when the detail is longer than six characters.
                                     work.strDetail = FormatCompanyDetail(work.strDetail);
                                     work.strDetail = work.strDetail.Replace("\r\n\r\n项目描述：", "\r\n项目描述：");

                                     if (work.strDetail.Length > 6 && work.strDetail.Substring(work.strDetail.Length - 2, 2) == "收起")
                                     {
                                         work.strDetail = work.strDetail.Substring(0, work.strDetail.Length - 2);
                                     }

                                 }



                                 // An entry is stored only when it has a begin date and either a
                                 // company or a detail.
                                 if (work.strBegin != null && work.strBegin.Trim() != "")
                                 {
                                     if (work.strCompany.Trim() != "" || work.strDetail.Trim() != "")
                                     {
                                         // For the first stored entry, the company plus begin date
                                         // with spaces removed, e.g. "某某科技有限公司2015.03", is
                                         // searched in the remaining text. strWorks is cut before
                                         // any later copy of it, or the detail is cut there if
                                         // strWorks is already empty. This way a repeated copy of
                                         // that heading is not parsed again.
                                         if (alProject.Count == 0 && work.strCompany.Trim() != "" && work.strBegin.Trim() != "")
                                         {
                                             string strFlagIndex =  work.strCompany.Trim().Replace(" ","") + work.strBegin.Trim().Replace(" ","");

                                             if (strWorks.Trim() != "")
                                             {
                                                 int irIndexF = strWorks.IndexOf(strFlagIndex);

                                                 if (irIndexF > 0)
                                                 {
                                                     strWorks = strWorks.Substring(0, irIndexF);
                                                 }
                                             }
                                             else { 
                                                 int irIndexF = work.strDetail.IndexOf(strFlagIndex);

                                                 if (irIndexF > 0)
                                                 {
                                                     work.strDetail = work.strDetail.Substring(0, irIndexF);
                                                 }
                                             }
                                         }

                                         alProject.Add(work);
                                     }
                               }
                            }

                          
                            // An emptied strWorks ends the loop. An exception anywhere in one pass
                            // also ends it, keeping the entries already stored.
                            if (strWorks == "")
                            {
                                break;
                            }

                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
            


            // Counts the entries whose title is only "至今" or a month number from "01" to "12".
            if (alProject.Count > 0)
            {
                int irHave = 0;
                foreach (TWork work in alProject)
                {
                    if (work.strTitle.Trim() == "至今" || work.strTitle.Trim() == "01" || work.strTitle.Trim() == "02" || work.strTitle.Trim() == "03" || work.strTitle.Trim() == "04" || work.strTitle.Trim() == "05" || work.strTitle.Trim() == "06"
                        || work.strTitle.Trim() == "07" || work.strTitle.Trim() == "08" || work.strTitle.Trim() == "09" || work.strTitle.Trim() == "10" || work.strTitle.Trim() == "11" || work.strTitle.Trim() == "12")
                    {
                        irHave = irHave + 1;
                    }
                }
                // When every entry has such a title, the list is cleared and rebuilt from getTxt,
                // using the heading followed by two open-ended ranges on one line. With no such
                // match, the list stays empty.
                if (alProject.Count == irHave)
                {
                    alProject = new ArrayList();

                    re = new Regex("工作经历.+[0-9]{4}\\.[0-9]{2}\\-至今.+[0-9]{4}\\.[0-9]{2}\\-至今");
                    ma = re.Match(getTxt);
                    gc = ma.Groups;

                    if (gc[0].Value != "")
                    {
                        int irA = gc[0].Index;

                        TWork work = new TWork();
                        string strTemp = gc[0].Value;

                        // Company is the text before the first "2", with the heading removed.
                        int irTemp = strTemp.IndexOf("2");

                        if (irTemp > 0)
                        {
                            work.strCompany = strTemp.Substring(0, irTemp).Replace("工作经历", "");
                        }

                        // Begin is the first open-ended range with "-至今" removed, and end is "至今".
                        re = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今");
                        ma = re.Match(strTemp);
                        gc = ma.Groups;
                        if (gc[0].Value != "")
                        {
                            work.strBegin = gc[0].Value.Replace("-至今", "");
                            work.strEnd = "至今";
                        }

                        // Title is whatever remains of the match after removing company, begin,
                        // end, heading and hyphens. With no company, the whole match is used.
                        work.strTitle = (string.IsNullOrEmpty(work.strCompany) ? strTemp : strTemp.Replace(work.strCompany, "")).Replace(work.strBegin, "").Replace(work.strEnd, "").Replace("工作经历", "").Replace("-", "");

                        re = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                        // Searches past the first 20 characters for two closed ranges. The detail
                        // then takes, starting at the heading, as many characters as that match's
                        // index within the searched substring.
                        ma = re.Match(getTxt.Substring(irA + 20, getTxt.Length - irA - 20));
                        gc = ma.Groups;

                        if (gc[0].Value != "")
                        {
                            work.strDetail = getTxt.Substring(irA, gc[0].Index);
                        }

                        if (work.strDetail.Trim() != "")
                        {
                            work.strDetail = FormatCompanyDetail(work.strDetail);
                        }


                        // The single rebuilt entry is stored and the method returns.
                        alProject.Add(work);
                        return;
                    }
                    else {
                        re = new Regex("工作经历.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                        ma = re.Match(getTxt);
                        gc = ma.Groups;
                    }

                }
            }



           
        }
    }
}
