/*
 * Extracts project entries from a résumé and appends one TWork per entry to the alProject field.
 * It first scans the HTML from the project-experience label onward to collect ordered lists of job
 * titles (al_CompanyTitle) and company names (al_com). It then splits the plain text strWorks into
 * one chunk per entry: during pass k the chunk belongs to al_com[k-1] and is cut where al_com[k]
 * or the next date range begins. blNewLiepin and iHrLogin are value parameters that the HTML scan
 * may switch on, which changes the split, title and detail rules used later in the same call. Text
 * parsing runs only when alProject is empty on entry, and a result whose titles are all dates is
 * replaced by one entry rebuilt from getTxt.
 */
namespace PribeTor
{
	using System;
	using System.Collections;
	using System.Text.RegularExpressions;

	public partial class FlagFoxmailResumeAnanly
	{
	//取项目经历
    public void GetProjectExperienceForLiepinByHr(string getTxt, string sourceHtml, string strWorks, string filename, bool blNewLiepin, int iHrLogin)
    {
        //iHrLogin == 1 时 企业版
        int i1 = sourceHtml.IndexOf(">项目经历<");

        // Only the HTML from the project-experience label onward is scanned; when the label is
        // missing, or sits at position 0, the method returns at once and alProject is left as it
        // was.
        if (i1 > 0)
        {
            sourceHtml = sourceHtml.Substring(i1, sourceHtml.Length - i1);
        }
        else
        {
            return;
        }

        // Ampersands are entity-decoded here so that names containing '&' can match the character
        // classes below, which allow a literal '&'.
        sourceHtml = sourceHtml.Replace("&amp;", "&");

        Regex r;
        Match m;
        GroupCollection gc;
        // gbi.GetMatchIndex is used throughout as a regex search that returns a position, and
        // every caller treats a negative result as no match; ch's parsehtml1 and parsehtml2 are
        // applied to title markup.
        GetBaseInfo gbi = new GetBaseInfo();
        ClearHtml ch = new ClearHtml();
        // Both lists are filled in document order, so entry k of the text split later (counted
        // from 1) pairs with element k-1 of each list.
        System.Collections.ArrayList al_CompanyTitle = new System.Collections.ArrayList();
        ArrayList al_com = new ArrayList();
        try
        {
            // Double newlines are parked behind a placeholder, highlight font and span tags are
            // removed, single newlines are deleted, and the placeholder is turned back into a
            // blank line. Since '.' in a .NET regex does not cross '\n', a pattern can span the
            // lines inside one block but cannot run past a blank line.
            string strTmp = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
            strTmp = strTmp.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
            int iFindTitle_I = 0;
            while (true)
            {
                iFindTitle_I++;

                // An empty match does not leave this loop, so the counter is its only exit, and at
                // most 20 titles can be collected.
                if (iFindTitle_I > 20)
                {
                    break;
                }

                // The greedy '.+' runs to the last '</div>' on the same line, so one match may
                // cover several title blocks. The cut below still advances only one character, so
                // the next search lands on the following marker.
                r = new Regex("job\\-list\\-title.+\\<\\/div\\>");
                m = r.Match(strTmp);

                gc = m.Groups;
                // Only a successful match changes strTmp or adds a title; a failed match just uses
                // up one of the 20 tries.
                if (gc[0].Value != "")
                {
                    // Dropping everything up to one character past the match start keeps the same
                    // marker from matching again. Example: a match at index 120 leaves strTmp
                    // starting at old index 121.
                    strTmp = strTmp.Substring(gc[0].Index + 1, strTmp.Length - gc[0].Index - 1);

                    string strCompanyTitle = ch.parsehtml1(gc[0].Value);
                    // If the parsed text still holds a '>' that is not among its last two
                    // characters, only the text after it is kept. A '>' at position 0 is ignored,
                    // because the check needs a positive index.
                    int iCompanyTitle_I = strCompanyTitle.IndexOf(">");
                    if (iCompanyTitle_I > 0 && iCompanyTitle_I < strCompanyTitle.Length - 2)
                    {
                        strCompanyTitle = strCompanyTitle.Substring(iCompanyTitle_I + 1, strCompanyTitle.Length - iCompanyTitle_I - 1);
                    }
                    al_CompanyTitle.Add(strCompanyTitle);
                }                
            }
            // Fallback for markup with class="job-name" h6 headings, used only when the div-based
            // scan found nothing. It works on a freshly cleaned copy of the HTML and allows up to
            // 40 tries.
            if (al_CompanyTitle.Count == 0)
            {
                strTmp = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                strTmp = strTmp.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                int iFindTitle_II = 0;
                while (true)
                {
                    iFindTitle_II++;

                    if (iFindTitle_II > 40)
                    {
                        break;
                    }
                    // The character class allows CJK, Latin letters and common punctuation but no
                    // digits. A heading that contains digits therefore fails this strict form and
                    // goes to the looser form below.
                    r = new Regex("class=\"job-name\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                    m = r.Match(strTmp);

                    gc = m.Groups;
                    if (gc[0].Value != "")
                    {
                        // As in the first scan, the cut steps one character past the match start
                        // so the next try finds a later heading.
                        strTmp = strTmp.Substring(gc[0].Index + 1, strTmp.Length - gc[0].Index - 1);

                        // Here parsehtml2 is applied, and the same '>' rule follows. Department,
                        // subordinate-count and reporting-line labels are then stripped before the
                        // title is stored.
                        string strCompanyTitle = ch.parsehtml2(gc[0].Value);
                        int iCompanyTitle_I = strCompanyTitle.IndexOf(">");
                        if (iCompanyTitle_I > 0 && iCompanyTitle_I < strCompanyTitle.Length - 2)
                        {
                            strCompanyTitle = strCompanyTitle.Substring(iCompanyTitle_I + 1, strCompanyTitle.Length - iCompanyTitle_I - 1);
                        }
                        al_CompanyTitle.Add(strCompanyTitle.Replace("所在部门：", "").Replace("工作部门：", "").Replace("下属人数：", "").Replace("汇报对象：", ""));
                    }
                    else
                    {
                        // Looser form that allows other attributes between class="job-name" and
                        // the tag's closing '>'. Unlike the strict form, a failure here ends the
                        // loop, as does a failure of the inner match.
                        r = new Regex("class=\"job-name\".+\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                        
                        m = r.Match(strTmp);

                        gc = m.Groups;
                        if (gc[0].Value != "")
                        {
                            strTmp = strTmp.Substring(gc[0].Index + 1, strTmp.Length - gc[0].Index - 1);
                            string strlTmp = gc[0].Value;

                            // Only the '>text</h6>' tail of the wider hit is re-matched, which
                            // drops the attributes.
                            r = new Regex("\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|]+\\<\\/h6\\>");
                            m = r.Match(strlTmp);

                            gc = m.Groups;
                            if (gc[0].Value != "")
                            {
                                strlTmp = gc[0].Value;
                                // The tail always contains '>' and '</h6>', six characters in all,
                                // so a length above 6 means at least one title character. Example:
                                // '>Sales</h6>' (11 characters) becomes 'Sales'.
                                if (strlTmp.Length > 6)
                                {
                                    strlTmp = strlTmp.Substring(1, strlTmp.Length - 1).Replace("</h6>", "");
                                    al_CompanyTitle.Add(strlTmp);
                                }
                                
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
            // Collects company names from h5 elements whose title attribute holds the name, again
            // on a freshly cleaned copy and for at most 40 tries. The resulting list feeds the
            // work-section lookup, the per-entry split and the company of each entry.
            strTmp = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
            strTmp = strTmp.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
            int iFindCompany_I = 0;
            while (true)
            {
                iFindCompany_I++;
                if (iFindCompany_I > 40)
                {
                    break;
                }
                r = new Regex("\\<h5\\ class=\"ellipsis\"\\ title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\"\\>");
                m = r.Match(strTmp);

                gc = m.Groups;
                if (gc[0].Value != "")
                {
                    // Finds where the education section starts in the remaining HTML, so companies
                    // listed after it are not taken as project companies.
                    int i485 = strTmp.IndexOf(">教育经历<");
                    if (i485 < 0)
                    {
                        i485 = strTmp.IndexOf("教育经历");
                        // In the new layout, when the first bare education label is the one
                        // followed by a colon (full-width or ASCII), it is not treated as a
                        // boundary: i485 becomes 0, and the check below needs i485 > 0. Example:
                        // the bare label at 300 and the colon form also at 300 give i485 = 0, so
                        // there is no cut.
                        if (blNewLiepin && i485 > 0)
                        {
                            int iEdu_III = strTmp.IndexOf("教育经历：");
                            if (i485 == iEdu_III)
                            {
                                i485 = 0;
                            }
                            else//教育经历:
                            {
                                iEdu_III = strTmp.IndexOf("教育经历:");
                                if (i485 == iEdu_III)
                                {
                                    i485 = 0;
                                }
                            }
                        }
                    }
                    // Both positions are measured in the current, already shortened strTmp, so the
                    // comparison stays consistent from pass to pass.
                    if (i485 > 0 && gc[0].Index > i485)
                    {
                        break;
                    }

                    strTmp = strTmp.Substring(gc[0].Index + 1, strTmp.Length - gc[0].Index - 1);

                    string strCompanyTitle = gc[0].Value;

                    // The title attribute is pulled out of the matched tag, and 'title=' and the
                    // quotes are removed to leave the bare name.
                    r = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\"");
                    m = r.Match(strCompanyTitle);

                    gc = m.Groups;
                    if (gc[0].Value != "")
                    {

                        al_com.Add(gc[0].Value.Replace("title=", "").Replace("\"", ""));
                        // Finding a name switches blNewLiepin on for the rest of this call. That
                        // enables the company-based split, the work-label lookup and the
                        // layout-specific detail rules further down.
                        blNewLiepin = true;
                    }

                    
                }
                else
                {

                    // Same pattern without the closing '>', for tags where the title attribute is
                    // followed by more attributes. When this form also fails, the company scan
                    // stops.
                    r = new Regex("\\<h5\\ class=\"ellipsis\"\\ title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\"");
                    m = r.Match(strTmp);

                    gc = m.Groups;
                    if (gc[0].Value != "")
                    {

                        int i485 = strTmp.IndexOf(">教育经历<");
                        if (i485 < 0)
                        {
                            i485 = strTmp.IndexOf("教育经历");
                            if (blNewLiepin && i485 > 0)
                            {
                                int iEdu_III = strTmp.IndexOf("教育经历：");
                                if (i485 == iEdu_III)
                                {
                                    i485 = 0;
                                }
                                else//教育经历:
                                {
                                    iEdu_III = strTmp.IndexOf("教育经历:");
                                    if (i485 == iEdu_III)
                                    {
                                        i485 = 0;
                                    }
                                }
                            }
                        }
                        if (i485 > 0 && gc[0].Index > i485)
                        {
                            break;
                        }

                        strTmp = strTmp.Substring(gc[0].Index + 1, strTmp.Length - gc[0].Index - 1);

                        string strCompanyTitle = gc[0].Value;

                        r = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\"");
                        m = r.Match(strCompanyTitle);

                        gc = m.Groups;
                        if (gc[0].Value != "")
                        {

                            al_com.Add(gc[0].Value.Replace("title=", "").Replace("\"", ""));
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
        catch 
        {
        }

        // Text parsing runs only when alProject is empty on entry. Otherwise the lists collected
        // above go unused, and only the final date-title check runs.
        if (alProject.Count == 0)
        {
        try
        {
            // The work-section start is looked up in the plain text through progressively looser
            // patterns. Its value is used only below, to decide whether the HTML is searched again
            // for company names.
            int iWorkBegin = gbi.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);
            if (iWorkBegin < 0)
            {
                iWorkBegin = gbi.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
            }
            if (iWorkBegin < 0)
            {
                iWorkBegin = gbi.GetMatchIndex("工作经历[0-9]{4}", getTxt);
        }
            if (iWorkBegin < 0)
            {
                // In the new layout, the work label may be followed directly by the first company
                // name already collected.
                if (blNewLiepin && al_com.Count > 0)
                {
                    iWorkBegin = getTxt.IndexOf("工作经历" + al_com[0].ToString());
                }
            }
            if (iWorkBegin < 0)
            {
            iWorkBegin = gbi.GetMatchIndex("工作经历：", getTxt);
            }

            if (iWorkBegin < 0)
            {
                iWorkBegin = gbi.GetMatchIndex("工作经历", getTxt);
                // The extra company-name scan is triggered only when every specific form failed
                // and the bare label is found past position 0.
                if (iWorkBegin > 0)
                {
                    try
                    {
                        // All spaces are removed first, which is why the span patterns below spell
                        // 'spanclass' without a space.
                        string strTmp = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");

                        // The start index equals the label's length, 6, so the project label at
                        // the head of the trimmed HTML is skipped. The next project label, or
                        // failing that a language, skills or additional-information label, marks
                        // the end of the range.
                        int iEndPos = sourceHtml.IndexOf("项目经历", ">项目经历<".Length);
                        if (iEndPos < 0)
                        {
                            iEndPos = sourceHtml.IndexOf("语言能力");
                        }
                        if (iEndPos < 0)
                        {
                            iEndPos = sourceHtml.IndexOf("语言/技能");
                        }
                        if (iEndPos < 0)
                        {
                            iEndPos = sourceHtml.IndexOf("附加信息");
                        }

                        // Runs only when the h5 scan found nothing. Names are taken from
                        // '<strong>' text that runs straight into a four-digit year, and those
                        // four digits and the tag are removed. Example: '<strong>ABC2015' gives
                        // 'ABC'.
                        if (al_com.Count == 0)
                        {
                        int iTmp = 0;

                        while (true)
                        {
                            iTmp++;

                            if (iTmp > 40)
                            {
                                break;
                            }

                                //公司的名称的标记
                                r = new Regex("\\<strong\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+[0-9]{4}");
                                m = r.Match(strTmp);

                            gc = m.Groups;
                            if (gc[0].Value.Trim() != "")
                            {
                                // A name found past the end label lies outside the project range
                                // and ends the scan.
                                if (iEndPos > 0 && gc[0].Index > iEndPos)
                                {
                                    break;
                                }
                                    string strCompany = gc[0].Value;

                                    strCompany = strCompany.Substring(0, strCompany.Length - 4);
                                    strCompany = strCompany.Replace("<strong>", "");

                                    al_com.Add(strCompany);


                                    // Skipping three characters past the match start is enough to
                                    // stop the same '<strong>' from matching again.
                                    strTmp = strTmp.Substring(gc[0].Index + 3, strTmp.Length - gc[0].Index - 3);
                                }
                                else
                                {
                                    break;
                                }
                            
                            }
                        }

                        if (al_com.Count == 0)
                        {
                            // Last resort: names are taken from project-name spans with either of
                            // two class spellings, at most 10 of them.
                            strTmp = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&");
                            int iTmp1 = 0;
                            while (true)
                            {
                                iTmp1++;
                                if (iTmp1 > 10)
                                {
                                    break;
                                }
                                r = new Regex("xpath-project-cont-name\"><spanclass=\"ant-typographyant-typography-ellipsisant-typography-single-lineant-typography-ellipsis-single-line\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\\<\\/span\\>");
                                m = r.Match(strTmp);
                                gc = m.Groups;

                                if (gc[0].Value.Trim() == "")
                                {
                                    r = new Regex("xpath-project-cont-name\"><spanclass=\"ant-lpt-typographyant-lpt-typography-ellipsisant-lpt-typography-single-lineant-lpt-typography-ellipsis-single-line\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+\\<\\/span\\>");
                                    m = r.Match(strTmp);
                                    gc = m.Groups;
                                }
                                if (gc[0].Value.Trim() != "")
                                {
                                    // A hit here sets iHrLogin to 1 for the rest of this call.
                                    // That turns on the company-name split and the pay-label title
                                    // lookup further down.
                                    iHrLogin = 1;

                                    string strCompany = gc[0].Value;
                                    // Both class prefixes and the closing span are removed,
                                    // leaving only the name text.
                                    strCompany = System.Text.RegularExpressions.Regex.Replace(strCompany, "xpath-project-cont-name\"><spanclass=\"ant-typographyant-typography-ellipsisant-typography-single-lineant-typography-ellipsis-single-line\">", "");
                                    strCompany = strCompany.Replace("xpath-project-cont-name\"><spanclass=\"ant-lpt-typographyant-lpt-typography-ellipsisant-lpt-typography-single-lineant-lpt-typography-ellipsis-single-line\">", "");
                                    strCompany = System.Text.RegularExpressions.Regex.Replace(strCompany, "\\<\\/span\\>", "");

                                    al_com.Add(strCompany);

                                    strTmp = strTmp.Substring(gc[0].Index + 3, strTmp.Length - gc[0].Index - 3);
                                }
                                else
                                {
                                    break;
                                }

                            }
                        }

                        
                    }
                    catch
                    {
                    }
                }
            }

            // alProject is rebuilt from scratch. Each pass cuts one entry, strWork, from the front
            // of strWorks and keeps the remainder. The loop ends when strWorks is empty, after 20
            // passes, or on any exception.
            alProject = new System.Collections.ArrayList();
                int iTmpWork = 0;
                while (strWorks.Trim() != "")
                {
                    try
                    {
                        // i485 is the cut position, mostly measured inside a substring that skips
                        // the first iBeginPos characters, so the entry ends at i485 + iBeginPos.
                        // Example: the next company found at offset 120 of strWorks.Substring(10)
                        // gives a cut at 130.
                        int i485 = -1;
                        int iBeginPos = 10;

                    iTmpWork++;
                    if (iTmpWork > 20)
                    {
                        break;
                    }

                    // For this entry only, al_List_PosInfo records the positions of the date range
                    // and of each field label. A field's end is found by taking the nearest
                    // recorded position after its start.
                    ArrayList al_List_PosInfo = new ArrayList();

                    TWork tWork = new TWork();

                        // During pass k the current entry belongs to al_com[k-1], so the cut is
                        // sought where al_com[k] appears. The search skips 10 characters so that
                        // the current entry's own heading cannot match.
                        if (blNewLiepin && al_com.Count > 0 && al_com.Count > iTmpWork && strWorks.Length - 10 > 0)
                        {
                            try
                            {
                                // First try: the escaped name followed by a full-width parenthesis
                                // and a start date such as 'yyyy.m-'. Then the bare name is tried.
                                // Last, the name is tried with spaces, full-width spaces and one
                                // more character removed.
                                i485 = gbi.GetMatchIndex(al_com[iTmpWork].ToString().Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                
                                if (i485 < 0)
                                {
                                        i485 = strWorks.Substring(10, strWorks.Length - 10).IndexOf(al_com[iTmpWork].ToString());
                                }
                                if (i485 < 0)
                                {
                                    i485 = gbi.GetMatchIndex(al_com[iTmpWork].ToString().Replace(" ", "").Replace("　", "").Replace("\uE5E5", "").Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                                    
                                }
                            }
                            catch
                            {
                            }
                        }

                    if (i485 < 0)
                        {
                            //例:至今.....至今.....
                            r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今");
                            // With no company hit, the last occurrence of the first open-ended
                            // range ('yyyy.mm-至今') is located, and the next start date is sought
                            // four characters past it.
                            m = r.Match(strWorks);
                            gc = m.Groups;
                            if (gc[0].Value != "")
                            {
                                int iojb这里 = strWorks.LastIndexOf(gc[0].Value);
                            // A hit at relative position p becomes i485 = p + iojb这里 with
                            // iBeginPos 4, so the cut lands at iojb这里 + 4 + p, the absolute start
                            // of that next date. With no later date, 9999999 makes the rest one
                            // entry.
                            if (iojb这里 > 0 && iojb这里 + 6 < strWorks.Length)
                            {
                                i485 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-"
                                    , strWorks.Substring(iojb这里 + 4, strWorks.Length - iojb这里 - 4));
                                    if (i485 > 0)
                                    {
                                        i485 = i485 + iojb这里;
                                        iBeginPos = 4;
                                    }
                                    else
                                    {
                                        i485 = 9999999;
                                    }
                            }
                            }
                        else
                            {
                                // Same search when the first range found is closed
                                // ('yyyy.mm-yyyy.mm') rather than open-ended.
                                r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                m = r.Match(strWorks);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    int iojb这里 = strWorks.LastIndexOf(gc[0].Value);
                                    if (iojb这里 > 0 && iojb这里 + 6 < strWorks.Length)
                                    {
                                        i485 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-"
                                            , strWorks.Substring(iojb这里 + 4, strWorks.Length - iojb这里 - 4));
                                        if (i485 > 0)
                                        {
                                            i485 = i485 + iojb这里;
                                            iBeginPos = 4;
                                        }
                                        else
                                        {
                                            i485 = 9999999;
                                        }
                                    }
                                }
                            }
                        }
                    // When the cut is still missing or at 0, the next start date after offset 10
                    // is used. If a next company exists, its search result replaces that value,
                    // even when it is -1: first the name directly followed by a date, then the
                    // bare name.
                    if (i485 < 1)
                    {
                            i485 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(10, strWorks.Length - 10));
                            if (al_com.Count > 0 && al_com.Count > iTmpWork && strWorks.Length - 10 > 0)
                        {
                                i485 = gbi.GetMatchIndex(Regex.Escape(al_com[iTmpWork].ToString()) + "[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-"
                                , strWorks.Substring(10, strWorks.Length - 10));
                                if (i485 < 0)
                                {
                                    i485 = strWorks.Substring(10, strWorks.Length - 10).IndexOf(al_com[iTmpWork].ToString());
                                }
                        }
                    }
                        //201210－至今
                        if (i485 < 0 && filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0 && strWorks.Substring(0, 1) == "2")
                        {
                            //20110806-至今
                            int iBegin1 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}–至今", strWorks.Substring(10, strWorks.Length - 10));
                            // For names containing '.doc' whose text starts with '2', ranges
                            // written with an en dash are tried, and the earlier positive position
                            // wins. Example: 50 and 80 give 50; 50 and -1 give 50 through the
                            // third branch.
                            int iBegin2 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}–[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Substring(10, strWorks.Length - 10));
                            if (iBegin1 > 0 && iBegin1 < iBegin2)
                            {
                                i485 = iBegin1;
                            }
                            else if (iBegin2 > 0 && iBegin2 < iBegin1)
                            {
                                i485 = iBegin2;
                            }
                            else if (iBegin1 > 0)
                            {
                                i485 = iBegin1;
                            }
                            else if (iBegin2 > 0)
                            {
                                i485 = iBegin2;
                            }
                        }
                        

                    if (i485 < 0 && filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0)
                        {
                            //20050615201210
                            try
                            {
                                // Compact ranges with no dash are tried next. If the range found
                                // is the same 14-character text the entry starts with, every copy
                                // of it is removed and the search is repeated. Then 28, twice the
                                // range length, is added, and iBeginPos becomes 0.
                                i485 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Substring(10, strWorks.Length - 10));
                                if (i485 > 0 && i485 + 26 < strWorks.Length)
                                {
                                    string strFindThis = strWorks.Substring(i485 + 10, 14);
                                    if (strFindThis.Trim() != "" && strWorks.IndexOf(strFindThis) == 0)
                                    {
                                        i485 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", strWorks.Replace(strFindThis, ""));
                                        if (i485 > 0)
                                        {
                                            i485 = i485 + 28;
                                            iBeginPos = 0;
                            }
                        }
                    }
                            }
                            catch
                            {
                            }
                        }

                        try
                        {
                            // When iHrLogin is on, this replaces every earlier result. The cut is
                            // where the next company name plus a four-digit year appears, searched
                            // after two characters, so iBeginPos becomes 2.
                            if (iHrLogin == 1 && al_com.Count > iTmpWork)
                {
                                i485 = gbi.GetMatchIndex(al_com[iTmpWork].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}", strWorks.Substring(2, strWorks.Length - 2));

                                if (i485 < 0)
                                {
                                    i485 = strWorks.Substring(2, strWorks.Length - 2).IndexOf(al_com[iTmpWork].ToString());
                                }

                                iBeginPos = 2;
                            }
                        }
                        catch
                        {
                        }

                        string strWork = "";
                        // Zero, a negative value and the 9999999 marker all make the whole
                        // remainder the last entry.
                        if (i485 > 0 && i485 != 9999999)
                        {
                            try
                            {
                                strWork = strWorks.Substring(0, i485 + iBeginPos);
                                // Without company names, a head that holds none of the labelled
                                // project fields is taken as cut too early. The next start date is
                                // then sought five characters past the head, and the cut moves
                                // there. Example: a 30-character head and a date at relative
                                // position 12 give a cut at 47.
                                if (al_com.Count == 0 && strWork.IndexOf("项目职务") < 0 && strWork.IndexOf("所在公司") < 0 && strWork.IndexOf("项目描述") < 0 && strWork.IndexOf("项目职责") < 0 && strWork.IndexOf("项目业绩") < 0)
                                {
                                    i485 = gbi.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", strWorks.Substring(strWork.Length + 5, strWorks.Length - strWork.Length - 5));
                                    if (i485 > 0)
                                    {
                                        i485 = i485 + strWork.Length + 5;
                                        iBeginPos = 0;
                                    }
                                    strWork = "";
                                    if (i485 > 0)
                                    {
                                        strWork = strWorks.Substring(0, i485 + iBeginPos);
                                        strWorks = strWorks.Substring(i485 + iBeginPos, strWorks.Length - i485 - iBeginPos);
                                    }
                                    else
                                    {
                                        strWork = strWorks;
                                        strWorks = "";
                                    }
                                }
                                else
                                {
                                    strWorks = strWorks.Substring(i485 + iBeginPos, strWorks.Length - i485 - iBeginPos);
                                }
                            }
                            catch
                            {
                                // If any cut is out of range, the rest becomes one final entry and
                                // the loop continues to its end check.
                                strWork = strWorks;
                                strWorks = "";
                            }
                        }
                        else
                        {
                            strWork = strWorks;
                            strWorks = "";
                        }

                    // An open-ended entry is detected in three spellings: a single dash or en
                    // dash, a double dash, or no dash before 至今.
                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-–]{1}至今");
                    m = r.Match(strWork);

                    gc = m.Groups;
                    if (gc[0].Value == "")
                    {
                        //2001.10--至今
                        r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-至今");
                        m = r.Match(strWork);

                        gc = m.Groups;
                        if (gc[0].Value == "")
                        {
                            //200110至今
                            r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}至今");
                            m = r.Match(strWork);

                            gc = m.Groups;
                        }
                    }
                    string strTmp = "";
                    string strDateTmp = "";

                    int iTmptWork = 0;

                    int iOtherIndex = 0;

                    // With no open-ended range, closed ranges are tried with a dash, em dash or en
                    // dash, then with a double dash, and then, only for '.doc' names, with no
                    // separator.
                    if (gc[0].Value == "")
                    {
                        r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-—–]{1}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                        m = r.Match(strWork);
                        gc = m.Groups;

                        if (gc[0].Value != "")
                        {
                            // Example: '2011.04-2012.08' gives strBegin '2011.04' and strEnd
                            // '2012.08', read from index 8.
                            tWork.strBegin = gc[0].Value.Substring(0, 7);
                            tWork.strEnd = gc[0].Value.Substring(8, gc[0].Value.Length - 8);

                            // strDateTmp has the same length as the matched range, 15. That length
                            // is used below to step from iOtherIndex to the text after the range.
                            strDateTmp = "2011.04-2011.04";
                            iOtherIndex = gc[0].Index;
                            al_List_PosInfo.Add(new FlagItem(iOtherIndex, strDateTmp));
                            strTmp = "-2011.04";
                            // This end marker's index is taken inside strWork.Substring(15), so it
                            // is relative to position 15.
                            int i = strWork.Substring(15, strWork.Length - 15).IndexOf("-" + tWork.strEnd);
                            al_List_PosInfo.Add(new FlagItem(i, strTmp));

                        }
                        else
                        {

                            r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                            m = r.Match(strWork);
                            gc = m.Groups;

                            if (gc[0].Value != "")
                            {
                                tWork.strBegin = gc[0].Value.Substring(0, 7);
                                // Example: '2011.04--2012.08' has its end at index 9, and
                                // strDateTmp is 16 characters long to match.
                                tWork.strEnd = gc[0].Value.Substring(9, gc[0].Value.Length - 9);

                                strDateTmp = "2011.04--2011.04";
                                iOtherIndex = gc[0].Index;
                                al_List_PosInfo.Add(new FlagItem(iOtherIndex, strDateTmp));
                                strTmp = "--2011.04";
                                int i = strWork.Substring(15, strWork.Length - 15).IndexOf("--" + tWork.strEnd);
                                al_List_PosInfo.Add(new FlagItem(i, strTmp));
                            }
                            else
                            {
                                try
                                {
                                    if (filename.ToLower().IndexOf(".doc") > 0)
                                    {
                                        //200510200512
                                        r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                        m = r.Match(strWork);
                                        gc = m.Groups;

                                        if (gc[0].Value != "")
                                        {
                                            // Example: '2011.042012.08' splits at index 7. The end
                                            // marker gets index -1, so it never bounds a field,
                                            // and GetWorkInfoTitleIndex can set the title through
                                            // its ref argument.
                                            tWork.strBegin = gc[0].Value.Substring(0, 7);
                                            tWork.strEnd = gc[0].Value.Substring(7, gc[0].Value.Length - 7);

                                            strDateTmp = "2011.042011.04";
                                            iOtherIndex = gc[0].Index;
                                            al_List_PosInfo.Add(new FlagItem(iOtherIndex, strDateTmp));
                                            strTmp = "2011.04";
                                            int i = -1;
                                            al_List_PosInfo.Add(new FlagItem(i, strTmp));

                                            GetWorkInfoTitleIndex(strWork, ref tWork.strTitle);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }


                    }
                    else
                    {
                        // Example: '2011.04-至今' gives strBegin '2011.04' and strEnd '至今'. All
                        // three open-ended spellings start with the seven-character date.
                        tWork.strBegin = gc[0].Value.Substring(0, 7);
                        tWork.strEnd = "至今";

                        strDateTmp = "2011.04-至今";
                        iOtherIndex = gc[0].Index;
                        al_List_PosInfo.Add(new FlagItem(iOtherIndex, strDateTmp));
                        strTmp = "-至今";
                        int i = strWork.Substring(10, strWork.Length - 10).IndexOf("-至今");
                        al_List_PosInfo.Add(new FlagItem(i, strTmp));
                    }


                    strTmp = "(1";
                    // A '(' followed by a digit marks the end of the company text. Failing that,
                    // the first '(' is used, unless it opens one of the listed place names; then
                    // the marker becomes -1, so the parenthesised place stays part of the company
                    // text.
                    int iTmp828 = gbi.GetMatchIndex("\\([0-9]{1}", strWork);
                    if (iTmp828 < 0)
                    {
                        strTmp = "(";
                        iTmp828 = strWork.IndexOf(strTmp);
                        if (iTmp828 > 0)
                        {
                            if (strWork.IndexOf("(中国") == iTmp828
                                || strWork.IndexOf("(北京") == iTmp828
                                || strWork.IndexOf("(上海") == iTmp828
                                || strWork.IndexOf("(杭州") == iTmp828
                                || strWork.IndexOf("(广州") == iTmp828
                                || strWork.IndexOf("(深圳") == iTmp828
                                || strWork.IndexOf("(成都") == iTmp828
                                || strWork.IndexOf("(重庆") == iTmp828
                                || strWork.IndexOf("(苏州") == iTmp828
                                || strWork.IndexOf("(南京") == iTmp828
                                || strWork.IndexOf("(宁波") == iTmp828
                                || strWork.IndexOf("(武汉") == iTmp828
                                || strWork.IndexOf("(厦门") == iTmp828
                                || strWork.IndexOf("(天津") == iTmp828
                                || strWork.IndexOf("(大连") == iTmp828
                                || strWork.IndexOf("(青岛") == iTmp828
                                || strWork.IndexOf("(长沙") == iTmp828
                                || strWork.IndexOf("(合肥") == iTmp828
                                || strWork.IndexOf("(福州") == iTmp828
                                || strWork.IndexOf("(沈阳") == iTmp828
                                || strWork.IndexOf("(温州") == iTmp828
                                || strWork.IndexOf("(无锡") == iTmp828
                                || strWork.IndexOf("(常州") == iTmp828
                                || strWork.IndexOf("(山东") == iTmp828
                                || strWork.IndexOf("(东莞") == iTmp828
                                || strWork.IndexOf("(山西") == iTmp828
                                || strWork.IndexOf("(广东") == iTmp828
                                || strWork.IndexOf("(福建") == iTmp828
                                || strWork.IndexOf("(浙江") == iTmp828
                                || strWork.IndexOf("(江苏") == iTmp828
                                )
                            {
                                iTmp828 = -1;
                            }
                        }
                    }
                    al_List_PosInfo.Add(new FlagItem(iTmp828, strTmp));

                    // Each labelled field's position is recorded as a marker: project role,
                    // company, description or brief, responsibilities, and achievements or work
                    // content. Absent labels record -1, which never bounds anything, because the
                    // searches below only accept indices above a start point.
                    strTmp = "项目职务：";
                    int iTitleIndex = strWork.IndexOf(strTmp);
                    al_List_PosInfo.Add(new FlagItem(iTitleIndex, strTmp));

                    strTmp = "所在公司：";
                    int iCompanyNameIndex_I = strWork.IndexOf(strTmp);
                    al_List_PosInfo.Add(new FlagItem(iCompanyNameIndex_I, strTmp));

                    strTmp = "项目描述：";
                    int iDetailIndex = strWork.IndexOf(strTmp);
                    if (iDetailIndex < 0)
                    {
                        strTmp = "项目简介：";
                        iDetailIndex = strWork.IndexOf(strTmp);
                    }
                    al_List_PosInfo.Add(new FlagItem(iDetailIndex, strTmp));

                    strTmp = "项目职责：";
                    int iDetailIndex_II = strWork.IndexOf(strTmp);
                    al_List_PosInfo.Add(new FlagItem(iDetailIndex_II, strTmp));

                    strTmp = "项目业绩：";
                    int iDetailIndex_III = strWork.IndexOf(strTmp);
                    if (iDetailIndex_III < 0)
                    {
                        strTmp = "工作内容：";
                        iDetailIndex_III = strWork.IndexOf(strTmp);
                    }
                    al_List_PosInfo.Add(new FlagItem(iDetailIndex_III, strTmp));



                    // iOtherIndex starts at 0 and is only ever set from a match index, so this
                    // block always runs; with no date match, the company is the text before the
                    // nearest marker. The company runs from just past the range to the nearest
                    // later marker. Example: a range at 0 (15 characters) and the role label at 40
                    // give characters 15 to 39.
                    if (iOtherIndex >= 0)
                    {
                        int iBig = 1000000;
                        foreach (FlagItem fi in al_List_PosInfo)
                        {
                            if (fi.Index > iOtherIndex && fi.Index < iBig)
                            {
                                iBig = fi.Index;
                            }
                        }

                        if (iBig - iOtherIndex - strDateTmp.Length < strWork.Length && iBig - iOtherIndex - strDateTmp.Length > 0)
                        {
                            tWork.strCompany = strWork.Substring(iOtherIndex + strDateTmp.Length, iBig - iOtherIndex - strDateTmp.Length).Replace("：", "").Replace(":", "");
                            if (tWork.strCompany.Trim() != "")
                            {
                                // Leftover dates such as '2012.8' are removed from the company
                                // text.
                                tWork.strCompany = Regex.Replace(tWork.strCompany, "[0-9]{3,4}\\.[0-9]{1,2}", "");
                            }
                        }
                        // When company names were collected, pass k takes al_com[k-1], and
                        // al_CompanyTitle[k-1] if present, replacing whatever the text gave.
                        if (al_com.Count > 0 && iTmpWork > 0 && al_com.Count > iTmpWork - 1)
                        {
                            tWork.strCompany = al_com[iTmpWork - 1].ToString();
                            if (al_CompanyTitle.Count > 0 && iTmpWork > 0 && al_CompanyTitle.Count > iTmpWork - 1)
                            {
                                tWork.strTitle = al_CompanyTitle[iTmpWork - 1].ToString();
                            }
                        }
                        // A '|' in a text-derived company splits it: GetWorkInfoTitleIndex gets
                        // the whole string so it can set the title, and the company keeps only the
                        // part before '|'.
                        if (tWork.strCompany.IndexOf("|") > 0 && al_com.Count == 0)
                        {
                            int i = tWork.strCompany.IndexOf("|");
                            GetWorkInfoTitleIndex(tWork.strCompany, ref tWork.strTitle);
                            tWork.strCompany = tWork.strCompany.Substring(0, i);
                        }
                    }


                    if (iTitleIndex > 0)
                    {
                        int iBig = 1000000;
                        foreach (FlagItem fi in al_List_PosInfo)
                        {
                            if (fi.Index > iTitleIndex && fi.Index < iBig)
                            {
                                iBig = fi.Index;
                            }
                        }

                        // strTmp now holds the last label assigned above, and every label used is
                        // five characters long, so the title starts five characters past
                        // iTitleIndex and ends at the nearest later marker. The date range and any
                        // 'nnnn元/月' pay figure are then removed.
                        if (iBig - iTitleIndex - strTmp.Length < strWork.Length && iBig - iTitleIndex - strTmp.Length > 0)
                        {
                            tWork.strTitle = strWork.Substring(iTitleIndex + strTmp.Length, iBig - iTitleIndex - strTmp.Length).Replace(tWork.strBegin + "-" + tWork.strEnd, "");
                            tWork.strTitle = Regex.Replace(tWork.strTitle, "[0-9]{4,6}元/月", "");
                        }

                    }
                    else
                    {
                        // Without a role label, the title is the text that follows a '人' and runs
                        // into the subordinate-count label. The leading '人' is dropped unless the
                        // title itself begins with 人力 or 人事.
                        r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                        m = r.Match(strWork);

                        gc = m.Groups;
                        if (gc[0].Value != "")
                        {
                            string strTitle_25 = gc[0].Value.Trim();

                            if (strTitle_25.IndexOf("人力") != 0 && strTitle_25.IndexOf("人事") != 0)
                            {
                                strTitle_25 = strTitle_25.Substring(1, strTitle_25.Length - 1);
                            }
                            strTitle_25 = strTitle_25.Replace("下属人数：", "").Replace("以上", "");
                            tWork.strTitle = strTitle_25;
                        }
                        else
                        {
                            //工作职责：市场推广计划的制定与执行，进一步开发现有市场，拓宽行业视角，在开发市场的同时，积极维护现有客户，提升客户满意度，进一步开发潜在客户，为客户提供细分行业的资源，合理规划项目流程，降低风险。1000-1999元/月
                            r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                            // Same idea when the title runs into a monthly pay figure. The pay, 以上
                            // and 未填写 are removed, and a title left as exactly 人员 is cleared.
                            m = r.Match(strWork);

                            gc = m.Groups;
                            if (gc[0].Value != "")
                            {
                                string strTitle_25 = gc[0].Value.Trim();

                                if (strTitle_25.IndexOf("人力") != 0 && strTitle_25.IndexOf("人事") != 0 && strTitle_25.IndexOf("人员") != 0)
                                {
                                    strTitle_25 = strTitle_25.Substring(1, strTitle_25.Length - 1);
                                }
                                tWork.strTitle = Regex.Replace(strTitle_25, "[0-9]+元\\/月", "").Replace("以上", "").Replace("未填写", "");

                                if (tWork.strTitle == "人员")
                                {
                                    tWork.strTitle = "";
                                }
                            }
                            else
                            {
                                //广东·广州·
                                if (tWork.strTitle.Trim() == "")
                                {
                                    // Last text form, used only while the title is still empty: up
                                    // to 30 characters before the region label, with 未填写 removed.
                                    r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}所在地区：");
                                    m = r.Match(strWork);

                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        string strTitle_25 = gc[0].Value.Trim();
                                        strTitle_25 = strTitle_25.Replace("所在地区：", "").Replace("未填写", "");
                                        tWork.strTitle = strTitle_25;
                                    }


                                }

                            }
                        }

                    }

                    // When iHrLogin is on and no title was found, the text before the pay label is
                    // used, with the other field labels and the company-type words removed.
                    if (iHrLogin == 1 && tWork.strTitle.Trim() == "")
                    {
                        r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                        m = r.Match(strWork);

                        gc = m.Groups;
                        if (gc[0].Value != "")
                        {
                            tWork.strTitle = gc[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("民营企业", "").Replace("外企办事处", "").Replace("国有企业", "").Replace("国内上市公司", "");
                        }
                        
                    }

                    // A title that is only the pay-status label is cleared.
                    if (tWork.strTitle.Trim() == "薪酬状况：")
                    {
                        tWork.strTitle = "";
                    }

                    // A company ending in '-' may still hold the title. It is split after 公司, or
                    // else after 集团, when at least two characters follow, and bracketed ownership
                    // tags are removed from the title. Example: 'AB公司经理-' gives company 'AB公司' and
                    // title '经理-', whose '-' is removed later.
                    if (tWork.strTitle.Trim() == "")
                    {
                        tWork.strCompany = tWork.strCompany.Trim();
                        if (tWork.strCompany != "" && tWork.strCompany.Substring(tWork.strCompany.Length - 1, 1) == "-")
                        {
                            int i725 = tWork.strCompany.IndexOf("公司");
                            if (i725 > 0 && i725 < tWork.strCompany.Length - 3)
                            {
                                tWork.strTitle = tWork.strCompany.Substring(i725 + 2, tWork.strCompany.Length - i725 - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", ""); ;

                                tWork.strCompany = tWork.strCompany.Substring(0, i725 + 2);
                            }
                            else
                            {
                                i725 = tWork.strCompany.IndexOf("集团");

                                if (i725 > 0 && i725 < tWork.strCompany.Length - 3)
                                {
                                    tWork.strTitle = tWork.strCompany.Substring(i725 + 2, tWork.strCompany.Length - i725 - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", ""); ;

                                    tWork.strCompany = tWork.strCompany.Substring(0, i725 + 2);
                                }
                            }
                        }
                    }                    

                    // Because && binds tighter than ||, this reads (new layout and title) or
                    // ('.doc' name and title). The detail is everything after the first occurrence
                    // of the title past position 0, with each pay label moved to a new line.
                    if (blNewLiepin && tWork.strTitle.Trim() != "" || filename.IndexOf(".doc") > 0 && tWork.strTitle.Trim() != "")
                    {
                        int iHass = strWork.IndexOf(tWork.strTitle.Trim());
                        if (iHass > 0 && strWork.Length - iHass - tWork.strTitle.Trim().Length > 0)
                        {
                            tWork.strDetail = strWork.Substring(iHass + tWork.strTitle.Trim().Length, strWork.Length - iHass - tWork.strTitle.Trim().Length)
                               .Replace("薪资：", "\r\n薪资：");
                        }
                    }
                    else if (blNewLiepin && tWork.strTitle.Trim() == "" && tWork.strEnd != "")
                    {
                        // New layout without a title: the detail starts after the end date
                        // followed by a full-width closing parenthesis.
                        string strFind = tWork.strEnd + "）";
                        int iHass = strWork.IndexOf(strFind);
                        if (iHass > 0 && strWork.Length - iHass - strFind.Length > 0)
                        {
                            tWork.strDetail = strWork.Substring(iHass + strFind.Trim().Length, strWork.Length - iHass - strFind.Trim().Length)
                               .Replace("薪资：", "\r\n薪资：");
                        }
                    }

                    // Fallback used only when no detail was found yet. Text from the company label
                    // is taken first, and the chain below may replace it.
                    if (tWork.strDetail.Trim() == "")
                    {
                        if (iCompanyNameIndex_I > 0)
                        {
                            // Line breaks go after each 。 and semicolon, and before the work-duty
                            // labels, the numbered items '1：' to '9：' and the lettered items 'A、'
                            // to 'L、'.
                            tWork.strDetail = strWork.Substring(iCompanyNameIndex_I, strWork.Length - iCompanyNameIndex_I).Replace("。", "。\r\n")
                                .Replace("；", "；\r\n")
                                .Replace(";", ";\r\n")
                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("工作职责：", "\r\n工作职责：")
                                .Replace("工作职责和业绩：", "\r\n工作职责和业绩：")
                                .Replace("1：", "\r\n1：")
                                .Replace("2：", "\r\n2：")
                                .Replace("3：", "\r\n3：")
                                .Replace("4：", "\r\n4：")
                                .Replace("5：", "\r\n5：")
                                .Replace("6：", "\r\n6：")
                                .Replace("7：", "\r\n7：")
                                .Replace("8：", "\r\n8：")
                                .Replace("9：", "\r\n9：")
                                .Replace("A、", "\r\nA、")
                                .Replace("B、", "\r\nB、")
                                .Replace("C、", "\r\nC、")
                                .Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、")
                                .Replace("F、", "\r\nF、")
                                .Replace("G、", "\r\nG、")
                                .Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、")
                                .Replace("J、", "\r\nJ、")
                                .Replace("K、", "\r\nK、")
                                .Replace("L、", "\r\nL、");
                        }
                        // The first present label wins, in the order description,
                        // responsibilities, achievements or work content, then role. Only when
                        // none of the four is present does the end-date branch run, and it can
                        // then replace the company-label text.
                        if (iDetailIndex > 0)
                        {
                            tWork.strDetail = strWork.Substring(iDetailIndex, strWork.Length - iDetailIndex).Replace("。", "。\r\n")
                                .Replace("；", "；\r\n")
                                .Replace(";", ";\r\n")
                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("工作职责：", "\r\n工作职责：")
                                .Replace("工作职责和业绩：", "\r\n工作职责和业绩：")
                                .Replace("1：", "\r\n1：")
                                .Replace("2：", "\r\n2：")
                                .Replace("3：", "\r\n3：")
                                .Replace("4：", "\r\n4：")
                                .Replace("5：", "\r\n5：")
                                .Replace("6：", "\r\n6：")
                                .Replace("7：", "\r\n7：")
                                .Replace("8：", "\r\n8：")
                                .Replace("9：", "\r\n9：")
                                .Replace("A、", "\r\nA、")
                                .Replace("B、", "\r\nB、")
                                .Replace("C、", "\r\nC、")
                                .Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、")
                                .Replace("F、", "\r\nF、")
                                .Replace("G、", "\r\nG、")
                                .Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、")
                                .Replace("J、", "\r\nJ、")
                                .Replace("K、", "\r\nK、")
                                .Replace("L、", "\r\nL、");
                        }
                        else if (iDetailIndex_II > 0)
                        {
                            tWork.strDetail = strWork.Substring(iDetailIndex_II, strWork.Length - iDetailIndex_II).Replace("。", "。\r\n")
                                .Replace("；", "；\r\n")
                                .Replace(";", ";\r\n")
                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("工作职责：", "\r\n工作职责：")
                                .Replace("工作职责和业绩：", "\r\n工作职责和业绩：")
                                .Replace("1：", "\r\n1：")
                                .Replace("2：", "\r\n2：")
                                .Replace("3：", "\r\n3：")
                                .Replace("4：", "\r\n4：")
                                .Replace("5：", "\r\n5：")
                                .Replace("6：", "\r\n6：")
                                .Replace("7：", "\r\n7：")
                                .Replace("8：", "\r\n8：")
                                .Replace("9：", "\r\n9：")
                                .Replace("A、", "\r\nA、")
                                .Replace("B、", "\r\nB、")
                                .Replace("C、", "\r\nC、")
                                .Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、")
                                .Replace("F、", "\r\nF、")
                                .Replace("G、", "\r\nG、")
                                .Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、")
                                .Replace("J、", "\r\nJ、")
                                .Replace("K、", "\r\nK、")
                                .Replace("L、", "\r\nL、");
                        }
                        else if (iDetailIndex_III > 0)
                        {
                            tWork.strDetail = strWork.Substring(iDetailIndex_III, strWork.Length - iDetailIndex_III).Replace("。", "。\r\n")
                                .Replace("；", "；\r\n")
                                .Replace(";", ";\r\n")
                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("工作职责：", "\r\n工作职责：")
                                .Replace("工作职责和业绩：", "\r\n工作职责和业绩：")
                                .Replace("1：", "\r\n1：")
                                .Replace("2：", "\r\n2：")
                                .Replace("3：", "\r\n3：")
                                .Replace("4：", "\r\n4：")
                                .Replace("5：", "\r\n5：")
                                .Replace("6：", "\r\n6：")
                                .Replace("7：", "\r\n7：")
                                .Replace("8：", "\r\n8：")
                                .Replace("9：", "\r\n9：")
                                .Replace("A、", "\r\nA、")
                                .Replace("B、", "\r\nB、")
                                .Replace("C、", "\r\nC、")
                                .Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、")
                                .Replace("F、", "\r\nF、")
                                .Replace("G、", "\r\nG、")
                                .Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、")
                                .Replace("J、", "\r\nJ、")
                                .Replace("K、", "\r\nK、")
                                .Replace("L、", "\r\nL、");
                        }
                        else if (iTitleIndex > 0)
                        {
                            tWork.strDetail = strWork.Substring(iTitleIndex, strWork.Length - iTitleIndex).Replace("。", "。\r\n")
                                .Replace("；", "；\r\n")
                                .Replace(";", ";\r\n")
                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("工作职责：", "\r\n工作职责：")
                                .Replace("工作职责和业绩：", "\r\n工作职责和业绩：")
                                .Replace("1：", "\r\n1：")
                                .Replace("2：", "\r\n2：")
                                .Replace("3：", "\r\n3：")
                                .Replace("4：", "\r\n4：")
                                .Replace("5：", "\r\n5：")
                                .Replace("6：", "\r\n6：")
                                .Replace("7：", "\r\n7：")
                                .Replace("8：", "\r\n8：")
                                .Replace("9：", "\r\n9：")
                                .Replace("A、", "\r\nA、")
                                .Replace("B、", "\r\nB、")
                                .Replace("C、", "\r\nC、")
                                .Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、")
                                .Replace("F、", "\r\nF、")
                                .Replace("G、", "\r\nG、")
                                .Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、")
                                .Replace("J、", "\r\nJ、")
                                .Replace("K、", "\r\nK、")
                                .Replace("L、", "\r\nL、");
                        }
                        else if (tWork.strEnd.Trim() != "")
                        {
                            // The detail begins right after the first occurrence of the end date,
                            // which may be the one inside the range itself.
                            int iHass = strWork.IndexOf(tWork.strEnd.Trim());
                            if (iHass > 0 && strWork.Length - iHass - tWork.strEnd.Length > 0)
                            {
                                tWork.strDetail = strWork.Substring(iHass + tWork.strEnd.Length, strWork.Length - iHass - tWork.strEnd.Length);
                            }
                        }
                    }

                    if (tWork.strDetail.Trim() != "")
                    {
                        // A highlights label in the detail starts on its own line.
                        tWork.strDetail = tWork.strDetail.Replace("主要业绩：", "\r\n主要业绩：");
                    }

                    // An entry with neither a company nor a title is skipped and not added.
                    if (tWork.strCompany.Trim() != "" || tWork.strTitle.Trim() != "")
                    {
                        if (tWork.strTitle.Trim() != "")
                        {
                            // When no HTML titles were collected, a title that still carries a
                            // company name keeps only what follows the last 公司, provided at least
                            // two characters follow it.
                            int iCompany_I = tWork.strTitle.LastIndexOf("公司");
                            if (iCompany_I > 0 && iCompany_I < tWork.strTitle.Length - 3 && al_CompanyTitle.Count == 0)
                            {
                                tWork.strTitle = tWork.strTitle.Substring(iCompany_I + 2, tWork.strTitle.Length - iCompany_I - 2);
                            }
                            if (tWork.strCompany.Trim() != "")
                            {
                                // The title text is removed from the company, and then the hyphens
                                // are removed from the title.
                                tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                tWork.strTitle = tWork.strTitle.Replace("-", "");
                            }
                        }
                        
                        if (tWork.strDetail.Trim() != "")
                        {
                            // More labels are moved onto new lines. The double-break collapse runs
                            // twice because one pass turns three breaks into two. Example:
                            // '\r\n\r\n\r\n' becomes '\r\n\r\n', then '\r\n'.
                            tWork.strDetail = tWork.strDetail
                                .Replace("（1）", "\r\n（1）")
                                .Replace("1。", "\r\n1。")
                                .Replace("工作职责及业绩：","\r\n工作职责及业绩：\r\n")
                                .Replace("薪酬情况：", "\r\n薪酬情况：")
                                .Replace("所在部门：", "\r\n所在部门：")
                                .Replace("汇报对象：", "\r\n汇报对象：")
                                .Replace("下属人数：", "\r\n下属人数：")
                                .Replace("职责业绩：", "\r\n职责业绩：")
                                .Replace("\r\n\r\n", "\r\n")
                                .Replace("\r\n\r\n", "\r\n");


                        }

                        if (tWork.strDetail.Trim() != "")
                        {
                            // After FormatCompanyDetail, a blank line before the description label
                            // is collapsed.
                            tWork.strDetail = FormatCompanyDetail(tWork.strDetail);

                            tWork.strDetail = tWork.strDetail.Replace("\r\n\r\n项目描述：", "\r\n项目描述：");
                            //目的：剔除（1年4个月）

                            if (tWork.strDetail.Length > 6 && tWork.strDetail.Substring(tWork.strDetail.Length - 2, 2) == "收起")
                            {
                                // A trailing 收起 is cut from a detail longer than six characters.
                                tWork.strDetail = tWork.strDetail.Substring(0, tWork.strDetail.Length - 2);
                            }


                            // Durations in ASCII parentheses such as '(1年4个月)', '(2年)' or '(6个月)'
                            // are removed; full-width parentheses are not matched.
                            tWork.strDetail = Regex.Replace(tWork.strDetail, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                            tWork.strDetail = Regex.Replace(tWork.strDetail, "\\([0-9]{1,2}年\\)", "");
                            tWork.strDetail = Regex.Replace(tWork.strDetail, "\\([0-9]{1,2}个月\\)", "");
                            
                        }

                        

                        // Only entries with both a start date and a company are kept, so a
                        // title-only entry is discarded here.
                        if (tWork.strBegin != null && tWork.strBegin.Trim() != "" && tWork.strCompany != null && tWork.strCompany.Trim() != "")
                        {
                            alProject.Add(tWork);
                        }
                    }
                    // Once the input is used up the loop ends. An exception inside a pass also
                    // ends it, and the entries already added are kept.
                    if (strWorks == "")
                    {
                        break;
                    }
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        // If every kept entry has a title that is just 至今 or a month number from 01 to 12, the
        // split is treated as failed. It is then replaced by at most one entry parsed from getTxt.
        // Example: three entries titled '05', '至今' and '11' give a count of 3 and trigger the
        // rebuild.
        if (alProject.Count > 0)
            {
            //设置公司现行工作
            int iIndex364 = 0;
            foreach (TWork tw in alProject)
            {
                // The titles are compared after trimming, so surrounding spaces do not affect the
                // count.
                if (tw.strTitle.Trim() == "至今" || tw.strTitle.Trim() == "01" || tw.strTitle.Trim() == "02" || tw.strTitle.Trim() == "03" || tw.strTitle.Trim() == "04"
                    || tw.strTitle.Trim() == "05" || tw.strTitle.Trim() == "06" || tw.strTitle.Trim() == "07" || tw.strTitle.Trim() == "08" || tw.strTitle.Trim() == "09"
                    || tw.strTitle.Trim() == "10" || tw.strTitle.Trim() == "11" || tw.strTitle.Trim() == "12")
                {
                    iIndex364++;
                }
            }
            if (alProject.Count == iIndex364)
            {
                // The old list is discarded before the rebuild, so if the pattern below fails,
                // alProject ends up empty.
                alProject = new System.Collections.ArrayList();

                // The pattern needs the work label followed by two open-ended ranges on one line.
                r = new Regex("工作经历.+[0-9]{4}\\.[0-9]{2}\\-至今.+[0-9]{4}\\.[0-9]{2}\\-至今");
                m = r.Match(getTxt);

                gc = m.Groups;
                if (gc[0].Value != "")
                {
                    int iTmp36 = gc[0].Index;

                    TWork tw = new TWork();
                    string str36 = gc[0].Value;
                    // The company is the text before the first character '2', with the work label
                    // removed. When that character is at index 0, no company is set.
                    int iIndex36 = str36.IndexOf("2");
                    if (iIndex36 > 0)
                    {
                        tw.strCompany = str36.Substring(0, iIndex36).Replace("工作经历", "");
                    }
                    //2009.03-至今
                    r = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今");
                    // The first open-ended range gives the start date, and the end is fixed to 至今.
                    m = r.Match(str36);

                    gc = m.Groups;
                    if (gc[0].Value != "")
                    {
                        tw.strBegin = gc[0].Value.Replace("-至今", "");
                        tw.strEnd = "至今";
                    }

                    // The title is whatever remains after removing the company, both dates, the
                    // label and the hyphens.
                    tw.strTitle = str36.Replace(tw.strCompany, "").Replace(tw.strBegin, "").Replace(tw.strEnd, "").Replace("工作经历", "").Replace("-", "");


                    //2009.03-2010.09
                    r = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                    // The search starts 20 characters past the match start. The index of the first
                    // pair of closed ranges within that text is then used as the detail's length,
                    // counted from the match start.
                    m = r.Match(getTxt.Substring(iTmp36 + 20, getTxt.Length - iTmp36 - 20));
                    gc = m.Groups;
                    if (gc[0].Value != "")
                    {
                        tw.strDetail = getTxt.Substring(iTmp36, gc[0].Index);
                    }

                    if (tw.strDetail.Trim() != "")
                    {
                        tw.strDetail = FormatCompanyDetail(tw.strDetail);
                    }

                    // The rebuilt entry is added even when its company, title or detail stayed
                    // empty.
                    alProject.Add(tw);
                }
            }
        }

        
    }
	}
}
