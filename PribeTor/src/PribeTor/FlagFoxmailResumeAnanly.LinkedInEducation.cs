/*
 * Splits a block of resume work-history markup into entries and parses each one into a TWork
 * record collected in alEducation. Each pass of the loop cuts off the next chunk at the first
 * boundary found by a priority list of markers and date patterns, then flattens that chunk with
 * ClearHtml. It then tries several parsers in turn: an English labelled layout, date-range
 * regexes, Chinese field labels whose positions bound each field, HTML alt and span markup read
 * from the raw chunk, and finally GetWorkInfoTitleIndex. Each chunk adds at most one entry;
 * exceptions inside a chunk are swallowed, but one that reaches the outer catch ends the whole
 * parse.
 */
using System;
using System.Collections;
using System.Data;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.Web;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {

        /// <summary>
        /// Parses strWorks chunk by chunk into alEducation. The raw chunk (strDocHtml) and the
        /// flattened chunk (strWork) are both kept, because some fields are read from HTML
        /// attributes and others from the flattened text. A record is only added when its company
        /// plus at least one other field is filled in; the exact rule differs per path.
        /// </summary>
        public void GetEducationalExperienceForLinkedinEnglish(string strWorks)
        {
            // Puts an alt="" marker after the placeholder school-logo div. The "alt=" boundary
            // candidate can then split there, and the check for a chunk that starts with alt=""
            // further down can recognise these entries.
            strWorks = strWorks.Replace("<div class=\"EntityPhoto-square-3-ghost-school ivm-view-attr__ghost-entity  \">", "<div class=\"EntityPhoto-square-3-ghost-school ivm-view-attr__ghost-entity  \">alt=\"\"");
            GetBaseInfo gbi = new GetBaseInfo();
            ClearHtml ch = new ClearHtml();
            Regex Reg = null;
            Match mat = null;
            GroupCollection gpcoll = null;
            // The list is replaced on every call, so entries from an earlier call are never
            // carried over into this one.
            alEducation = new ArrayList();
            // Holds the length of strWorks at the start of the previous pass; it starts at 0,
            // which can never equal the length of non-empty text.
            int intWorkEndsNum = 0;
            while (strWorks.Length > 0)
            {
                try
                {
                    // Stops when the text did not shrink since the previous pass, so a boundary
                    // that never shrinks the text cannot loop forever.
                    if (intWorkEndsNum == strWorks.Length)
                    {
                        break;
                    }
                    intWorkEndsNum = strWorks.Length;
                    string strBeginYearMonth = "";
                    ArrayList alFlagIndex = new ArrayList();
                    TWork tw = new TWork();
                    string strMatch = "Sans-17px-black-85%-semibold";
                    // The search skips the first character, so a marker sitting at the very start
                    // of the current chunk does not end that chunk at length zero. The returned
                    // index is relative to that shifted text, and the +1 below turns it back into
                    // an index into strWorks. When strWorks is one character long, the search runs
                    // on an empty string.
                    int intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    // The candidates are tried strictly in this order, and the first one that
                    // finds anything decides the boundary. The layout marker and the alt attribute
                    // outrank every date pattern, and the dotted and slashed year-month forms
                    // outrank the Chinese year-month forms.
                    if (intMatch < 0)
                    {
                        strMatch = "alt=";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {
                        strMatch = "[0-9]{4}\\.[0-9]{1,2}\\-";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {
                        strMatch = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {
                        strMatch = "[0-9]{4}\\/[0-9]{1,2}\\-";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {
                        strMatch = "[0-9]{4}年[0-9]{1,2}月\\-";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {

                        strMatch = "[0-9]{4}年[0-9]{1,2}月–";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {

                        strMatch = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {

                        strMatch = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {

                        strMatch = "[0-9]{4}年[0-9]{1,2}月至";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {
                        // Matches a bare year range with both years starting with 2, for example
                        // 2015-2018 or 2015～2018, with one or two separator characters between
                        // them.
                        strMatch = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    if (intMatch < 0)
                    {
                        strMatch = "[0-9]{4}年[\\-]{2,3}";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }

                    if (intMatch < 0)
                    {
                        strMatch = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                        intMatch = gbi.GetMatchIndex(strMatch, strWorks.Substring(1, strWorks.Length - 1));
                    }
                    string strWork = "";
                    // Only a positive index cuts the text. An index of 0 (a match at position 1 of
                    // strWorks) falls into the else branch, so the rest of the text becomes one
                    // final chunk. For example, with a match at 120, characters 0–120 form this
                    // entry and strWorks keeps everything from 121 on.
                    if (intMatch > 0)
                    {
                        strWork = strWorks.Substring(0, intMatch + 1);
                        strWorks = strWorks.Substring(intMatch + 1, strWorks.Length - intMatch - 1);
                    }
                    else
                    {
                        // When no boundary is found, the whole remainder becomes the last chunk
                        // and strWorks is emptied, which ends the loop after this pass.
                        strWork = strWorks;
                        strWorks = "";
                    }
                    string strDocHtml = strWork;
                    string strDocHtml1 = ch.parsehtmlHaveSpace1(strWork).Replace("  ", "").Replace("  ", "").Replace("  ", "");
                    // Each Replace deletes non-overlapping pairs of spaces, so runs are not
                    // collapsed to a single space. Four spaces vanish completely, while three or
                    // five spaces leave one.
                    strWork = ch.parsehtmlHaveSpace1(strWork).Replace("  ", "").Replace("  ", "").Replace("  ", "");
                    try
                    {
                        // Drops the leftover tail of the layout marker that the boundary search
                        // used. This lets the labelled layout below start at the title text.
                        strWork = strWork.Replace("Sans-17px-black-85%-semibold\">", "");
                        int indexCompanyName = strWork.IndexOf("Company Name");
                        // English labelled layout: title is the text before "Company Name",
                        // company lies between that label and "Dates Employed", and the dates lie
                        // between "Dates Employed" and "Employment Duration". Every label must be
                        // found after position 0. For example, "Engineer Company Name Acme Dates
                        // Employed Jan 2015 – Mar 2018 Employment Duration 3 yrs" gives title
                        // "Engineer ", company " Acme ", and date parts " Jan 2015 " and " Mar
                        // 2018 ".
                        if (indexCompanyName > 0)
                        {
                            tw.strTitle = strWork.Substring(0, indexCompanyName);
                            int indexDatesEmployed = strWork.IndexOf("Dates Employed");
                            if (indexDatesEmployed > 0)
                            {
                                tw.strCompany = strWork.Substring(indexCompanyName, indexDatesEmployed - indexCompanyName).Replace("Company Name", "");
                                int indexEmploymentDuration = strWork.IndexOf("Employment Duration");
                                if (indexEmploymentDuration > 0)
                                {
                                    string strTimeMonth = strWork.Substring(indexDatesEmployed, indexEmploymentDuration - indexDatesEmployed).Replace("Dates Employed", "");
                                    // The date range is split only on the en dash. A range written
                                    // with a plain hyphen fails this test, so the chunk falls
                                    // through to the generic parsing below.
                                    int intNumberYear = strTimeMonth.IndexOf("–");
                                    if (intNumberYear > 0)
                                    {
                                        tw.strBegin = FormatEnglishYM(strTimeMonth.Substring(0, intNumberYear));
                                        tw.strEnd = FormatEnglishYM(strTimeMonth.Substring(intNumberYear + 1, strTimeMonth.Length - intNumberYear - 1));
                                        // The detail keeps everything from "Employment Duration"
                                        // onward. Line breaks are inserted before bullets and "- "
                                        // items and after the city line, and doubled breaks are
                                        // then collapsed twice.
                                        tw.strDetail = strWork.Substring(indexEmploymentDuration, strWork.Length - indexEmploymentDuration).Replace("...", "").Replace("See more", "").Replace("City, China", "City, China\r\n").Replace("Location", " Location ").Replace("&amp;", " ").Replace("Employment Duration", "Employment Duration ").Replace("- ", "\r\n- ").Replace("●", "\r\n●").Replace("<h3 class=", "").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        // Only a period directly followed by a capital A to G gets
                                        // a line break. "Led team.Built tools" becomes two lines,
                                        // but "Led team.Managed" stays on one.
                                        tw.strDetail = tw.strDetail.Replace(".A", ".\r\nA").Replace(".B", ".\r\nB").Replace(".C", ".\r\nC").Replace(".D", ".\r\nD").Replace(".E", ".\r\nE").Replace(".F", ".\r\nF").Replace(".G", ".\r\nG");
                                        // A title that still begins with alt markup is cut to the
                                        // text after its last '>'. This only happens when that '>'
                                        // is not among the final two characters, so a title ending
                                        // in "\">" is left as is.
                                        if (tw.strTitle.Trim() != "" && tw.strTitle.IndexOf("alt=") == 0)
                                        {
                                            intNumberYear = tw.strTitle.LastIndexOf(">");
                                            if (intNumberYear > 0 && intNumberYear < tw.strTitle.Length - 2)
                                            {
                                                tw.strTitle = tw.strTitle.Substring(intNumberYear + 1, tw.strTitle.Length - intNumberYear - 1);
                                            }
                                        }
                                        if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() != "")
                                        {
                                            // Cuts the detail at the first image tag, as long as
                                            // the tag is not at position 0 or in the last two
                                            // characters.
                                            intNumberYear = tw.strDetail.IndexOf("<img");
                                            if (intNumberYear > 0 && intNumberYear < tw.strDetail.Length - 2)
                                            {
                                                tw.strDetail = tw.strDetail.Substring(0, intNumberYear);
                                            }
                                            alEducation.Add(tw);
                                        }
                                        // Once the date range splits, this chunk is finished
                                        // whether or not it was added. The generic parsers below
                                        // never run for it, and the loop condition takes over from
                                        // the empty-text check at the bottom.
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                    // From here the chunk is handled by the generic path. This pattern first looks
                    // for an open-ended range such as "Jan 2015 - Present"; the spaces around the
                    // hyphen are required.
                    Reg = new Regex(@"[A-Z]{1}[A-Z-a-z]{2,3}\ [0-9]{4}\ \-\ Present");
                    mat = Reg.Match(strWork);
                    gpcoll = mat.Groups;
                    string strTime = "";
                    int intDate = 0;
                    int intDateSplit = 0;
                    // No open-ended range was found, so closed ranges are tried in order:
                    // month-name ranges, year-only ranges, then Chinese year ranges and Chinese
                    // year-month ranges. The first non-empty match wins.
                    if (gpcoll[0].Value == "")
                    {
                        Reg = new Regex(@"[A-Z]{1}[a-z]{2,3}\ [0-9]{4}\ \-\ [A-Z]{1}[a-z]{2,3}\ [0-9]{4}");
                        mat = Reg.Match(strWork);
                        gpcoll = mat.Groups;
                        if (gpcoll[0].Value == "")
                        {
                            Reg = new Regex(@"[0-9]{4} \- [0-9]{4}");
                            mat = Reg.Match(strWork);
                            gpcoll = mat.Groups;
                            if (gpcoll[0].Value == "")
                            {
                                Reg = new Regex(@"[0-9]{4}年 \- [0-9]{4}年");
                                mat = Reg.Match(strWork);
                                gpcoll = mat.Groups;
                                if (gpcoll[0].Value == "")
                                {
                                    Reg = new Regex(@"[0-9]{4}年[0-9]{1,2}月 \- [0-9]{4}年[0-9]{1,2}月");
                                    mat = Reg.Match(strWork);
                                    gpcoll = mat.Groups;
                                }
                            }
                        }
                        if (gpcoll[0].Value != "")
                        {
                            // Every pattern tried in this branch contains a hyphen, so the split
                            // lands on it. For "Jan 2015 - Mar 2018" the hyphen is at index 9, so
                            // the begin part is "Jan 2015 ". The end part starts at the hyphen and
                            // becomes " Mar 2018" once the dash characters are stripped.
                            intDateSplit = gpcoll[0].Value.IndexOf("-");
                            if (intDateSplit < 0)
                            {
                                intDateSplit = gpcoll[0].Value.IndexOf("-");

                            }
                            if (intDateSplit < 0)
                            {
                                intDateSplit = gpcoll[0].Value.IndexOf("—");
                            }
                            if (intDateSplit < 0)
                            {
                                intDateSplit = gpcoll[0].Value.IndexOf("–");
                            }
                            if (intDateSplit < 0)
                            {
                                intDateSplit = gpcoll[0].Value.IndexOf("~");
                            }
                            if (intDateSplit < 0)
                            {
                                intDateSplit = gpcoll[0].Value.IndexOf("～");
                            }
                            // The character 至 counts as a separator only when the open-end marker
                            // 至今 is absent, so an open end is not split in the middle.
                            if (intDateSplit < 0 && gpcoll[0].Value.IndexOf("至今") < 0)
                            {
                                intDateSplit = gpcoll[0].Value.IndexOf("至");
                            }


                            tw.strBegin = gpcoll[0].Value.Substring(0, intDateSplit);
                            tw.strEnd = gpcoll[0].Value.Substring(intDateSplit, gpcoll[0].Value.Length - intDateSplit).Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                            // The open-end marker 至今 is kept as the end value. In every other
                            // case, a stray 至 is removed from the end part.
                            if (tw.strEnd.Trim() != "" && tw.strEnd.IndexOf("至今") < 0)
                            {
                                tw.strEnd = tw.strEnd.Replace("至", "");
                            }
                            if (tw.strBegin != "")
                            {
                                tw.strBegin = FormatEnglishYM(tw.strBegin);
                            }
                            if (tw.strEnd != "")
                            {
                                tw.strEnd = FormatEnglishYM(tw.strEnd);
                            }
                        }
                    }
                    else
                    {
                        // Open-ended range: the begin part is the text before the first separator,
                        // and the end is fixed to 至今. For "Jan 2015 - Present", the split is at 9
                        // and the begin part is "Jan 2015 ". A separator at index 0 leaves both
                        // dates unset.
                        intDateSplit = gpcoll[0].Value.IndexOf("--");
                        if (intDateSplit < 0)
                        {
                            intDateSplit = gpcoll[0].Value.IndexOf("-");
                        }
                        if (intDateSplit < 0)
                        {
                            intDateSplit = gpcoll[0].Value.IndexOf("–");
                        }
                        if (intDateSplit < 0)
                        {
                            intDateSplit = gpcoll[0].Value.IndexOf("—");
                        }
                        if (intDateSplit < 0)
                        {
                            intDateSplit = gpcoll[0].Value.IndexOf("~");
                        }
                        if (intDateSplit < 0)
                        {
                            intDateSplit = gpcoll[0].Value.IndexOf("～");
                        }
                        if (intDateSplit < 0)
                        {
                            intDateSplit = gpcoll[0].Value.IndexOf("至");
                        }
                        if (intDateSplit > 0)
                        {
                            tw.strBegin = FormatEnglishYM(gpcoll[0].Value.Substring(0, intDateSplit));
                            tw.strEnd = "至今";

                        }
                    }
                    try
                    {
                        // Keeps the matched date text, or an empty string if nothing matched, so
                        // that it can be stripped from a short company candidate further down.
                        if (!Convert.IsDBNull(gpcoll[0].Value) && gpcoll[0].Value != null)
                        {
                            strBeginYearMonth = gpcoll[0].Value;
                        }
                    }
                    catch (Exception e)
                    {
                    }
                    // Drops everything up to and including the first '>' left in the flattened
                    // text, but only when that '>' is not at position 0. The same index later
                    // decides whether the Chinese company-name parsing runs at all.
                    int intCloseJSP = strWork.IndexOf(">");
                    if (intCloseJSP > 0)
                    {
                        strWork = strWork.Substring(intCloseJSP + 1, strWork.Length - intCloseJSP - 1);
                    }
                    // Records where each known Chinese field label occurs, with -1 for labels that
                    // are absent. The nearest label after a field's start is later used as that
                    // field's end, so every label added here can shorten another field.
                    string strCompanyIntro = "公司介绍：";
                    int intCompanyIntro = strWork.IndexOf(strCompanyIntro);
                    alFlagIndex.Add(new FlagItem(intCompanyIntro, strCompanyIntro));
                    string strComIndusType = "所属行业：";
                    int intComIndusType = strWork.IndexOf(strComIndusType);
                    alFlagIndex.Add(new FlagItem(intComIndusType, strComIndusType));
                    string strCompanyAffair = "公司性质：";
                    int intCompanyAffair = strWork.IndexOf(strCompanyAffair);
                    alFlagIndex.Add(new FlagItem(intCompanyAffair, strCompanyAffair));
                    string strComScale = "公司规模：";
                    int intComScale = strWork.IndexOf(strComScale);
                    alFlagIndex.Add(new FlagItem(intComScale, strComScale));
                    string strPostionType = "职位类别：";
                    int intPostionType = strWork.IndexOf(strPostionType);
                    alFlagIndex.Add(new FlagItem(intPostionType, strPostionType));
                    string strReportObject = "汇报对象：";
                    int intReportObject = strWork.IndexOf(strReportObject);
                    alFlagIndex.Add(new FlagItem(intReportObject, strReportObject));
                    string strSubordinateCount = "下属人数：";
                    int intSubordinateCount = strWork.IndexOf(strSubordinateCount);
                    alFlagIndex.Add(new FlagItem(intSubordinateCount, strSubordinateCount));
                    string strTitleSalaryInfo = "职位月薪（税前）：";
                    int intTitleSalaryInfo = strWork.IndexOf(strTitleSalaryInfo);
                    alFlagIndex.Add(new FlagItem(intTitleSalaryInfo, strTitleSalaryInfo));
                    string strWorkingPlace = "工作地点：";
                    int intWorkingPlace = strWork.IndexOf(strWorkingPlace);
                    alFlagIndex.Add(new FlagItem(intWorkingPlace, strWorkingPlace));
                    string strWorkRequired = "职责描述：";
                    int intWorkRequired = strWork.IndexOf(strWorkRequired);
                    alFlagIndex.Add(new FlagItem(intWorkRequired, strWorkRequired));
                    string strPerformanceResult = "工作业绩及成果：";
                    int intPerformanceResult = strWork.IndexOf(strPerformanceResult);
                    alFlagIndex.Add(new FlagItem(intPerformanceResult, strPerformanceResult));
                    string strPositionInfo = "月薪：";
                    int intPositionInfo = strWork.IndexOf(strPositionInfo);
                    alFlagIndex.Add(new FlagItem(intPositionInfo, strPositionInfo));
                    string strEnterpriseProp = "企业性质：";
                    int intEnterpriseProp = strWork.IndexOf(strEnterpriseProp);
                    alFlagIndex.Add(new FlagItem(intEnterpriseProp, strEnterpriseProp));
                    string strWorkDescrip = "工作描述：";
                    int intWorkDescrip = strWork.IndexOf(strWorkDescrip);
                    alFlagIndex.Add(new FlagItem(intWorkDescrip, strWorkDescrip));
                    string strGroupDescri = "公司描述：";
                    int intGroupDescri = strWork.IndexOf(strGroupDescri);
                    alFlagIndex.Add(new FlagItem(intGroupDescri, strGroupDescri));
                    string strCompanyHangye = "公司行业：";
                    int intCompanyHangye = strWork.IndexOf(strCompanyHangye);
                    alFlagIndex.Add(new FlagItem(intCompanyHangye, strCompanyHangye));
                    string strWorkRespon = "工作职责：";
                    int intWorkRespon = strWork.IndexOf(strWorkRespon);
                    alFlagIndex.Add(new FlagItem(intWorkRespon, strWorkRespon));
                    string strPostition = "职务：";
                    int intPostition = strWork.IndexOf(strPostition);
                    // The position-held label 担任职务： ends with the shorter label 职务：, so searching
                    // for the short one alone would start two characters inside it. The long label
                    // is used whenever it appears after position 0.
                    if (strWork.IndexOf("担任职务：") > 0)
                    {
                        strPostition = "担任职务：";
                        intPostition = strWork.IndexOf(strPostition);
                    }
                    alFlagIndex.Add(new FlagItem(intPostition, strPostition));
                    string strPositionInfoZw = "职位：";
                    int intPositionInfoZw = strWork.IndexOf(strPositionInfoZw);
                    alFlagIndex.Add(new FlagItem(intPositionInfoZw, strPositionInfoZw));
                    // The half-width-colon scale label is recorded only when the full-width one is
                    // absent, so the same field is not listed twice.
                    if (intComScale < 0)
                    {
                        string strComScale2 = "规模:";
                        int intComScale2 = strWork.IndexOf(strComScale2);
                        alFlagIndex.Add(new FlagItem(intComScale2, strComScale2));
                    }
                    string strDept = "部门：";
                    int intstrDept = strWork.IndexOf(strDept);
                    // The full-width department label is used when found after position 0.
                    // Otherwise the half-width variant is recorded, with -1 if it is absent too.
                    if (intstrDept > 0)
                    {
                        alFlagIndex.Add(new FlagItem(intstrDept, strDept));
                    }
                    else
                    {
                        strDept = "部门:";
                        intstrDept = strWork.IndexOf(strDept);
                        alFlagIndex.Add(new FlagItem(intstrDept, strDept));
                    }
                    string strJobBrief = "简介：";
                    int intJobBrief = strWork.IndexOf(strJobBrief);
                    alFlagIndex.Add(new FlagItem(intJobBrief, strJobBrief));
                    string strMainDuties = "主要职责：";
                    int intMainDuties = strWork.IndexOf(strMainDuties);
                    alFlagIndex.Add(new FlagItem(intMainDuties, strMainDuties));
                    string strDesServer = "工作内容：";
                    int intDesServer = strWork.IndexOf(strDesServer);
                    alFlagIndex.Add(new FlagItem(intDesServer, strDesServer));
                    if (intCloseJSP > 0)
                    {
                        // Chinese labelled layout: the title is the text before the company-name
                        // label 公司名称. The company is the text before the start-date label 入职日期,
                        // with the title and the label removed. Because the label must be found
                        // after position 0, the title is never empty, so the Replace on the title
                        // always has text to match.
                        int intName = strWork.IndexOf("公司名称");
                        if (intName > 0)
                        {
                            tw.strTitle = strWork.Substring(0, intName);
                            int intStart = strWork.IndexOf("入职日期");
                            if (intStart > 0)
                            {
                                tw.strCompany = strWork.Substring(0, intStart).Replace(tw.strTitle, "").Replace("公司名称", "");
                            }
                        }
                        else
                        {
                            try
                            {
                                // No company-name label, so the company is taken from the raw HTML
                                // instead. The order is: link text closing the header, an alt text
                                // ending in "logo", an alt text ending in 标志, and then any alt
                                // text with "Logo for" removed.
                                if (strDocHtml.Trim() != "")
                                {
                                    Reg = new Regex(@">[a-zA-Z\ \(\)（）\u4e00-\u9fa5\.\,]+<\/a><\/h5><\/header><div");
                                    mat = Reg.Match(strDocHtml);
                                    gpcoll = mat.Groups;
                                    if (gpcoll[0].Value.Trim() != "")
                                    {
                                        string strCompanyJSP = gpcoll[0].Value.Trim();
                                        // Drops the leading '>' that the pattern needed in order
                                        // to anchor the link text.
                                        strCompanyJSP = strCompanyJSP.Substring(1, strCompanyJSP.Length - 1);
                                        tw.strCompany = strCompanyJSP.Replace("</a></h5></header><div", "");
                                    }
                                    else
                                    {
                                        Reg = new Regex(@"alt=""[a-zA-Z\ \(\)（）\u4e00-\u9fa5\.\,\-]+logo""");
                                        mat = Reg.Match(strDocHtml);
                                        gpcoll = mat.Groups;
                                        if (gpcoll[0].Value.Trim() != "")
                                        {
                                            string strCompanyJSP = gpcoll[0].Value.Trim();
                                            // For alt="Acme logo", removing the attribute prefix
                                            // and the "logo\"" suffix leaves "Acme " with its
                                            // trailing space.
                                            tw.strCompany = strCompanyJSP.Replace("alt=\"", "").Replace("logo\"", "");
                                        }
                                        else
                                        {
                                            Reg = new Regex(@"alt=""[a-zA-Z\ \(\)（）\u4e00-\u9fa5\.\,\-]+标志""");
                                            mat = Reg.Match(strDocHtml);
                                            gpcoll = mat.Groups;
                                            if (gpcoll[0].Value.Trim() != "")
                                            {
                                                string strCompanyJSP = gpcoll[0].Value.Trim();
                                                tw.strCompany = strCompanyJSP.Replace("alt=\"", "").Replace("标志\"", "");
                                            }
                                        }
                                        if (tw.strCompany.Trim() == "")
                                        {
                                            Reg = new Regex(@"alt=""[a-zA-Z\ \(\)（）\u4e00-\u9fa5\.\,\-]+""");
                                            mat = Reg.Match(strDocHtml);
                                            gpcoll = mat.Groups;
                                            if (gpcoll[0].Value.Trim() != "")
                                            {
                                                string strCompanyJSP = gpcoll[0].Value.Trim();
                                                tw.strCompany = strCompanyJSP.Replace("alt=\"", "").Replace("Logo for", "").Replace("\"", "").Trim();
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }
                    }
                    if (tw.strCompany.Trim() == "")
                    {
                        // Applies only to chunks that start with the alt="" marker placed at the
                        // top of the method, meaning entries with a placeholder logo. Here the
                        // title and department come from a small span and the company from a flex
                        // container in the raw HTML.
                        if (strWork.IndexOf("alt=\"\"") == 0)
                        {
                            try
                            {
                                int intIndustry = strDocHtml.IndexOf("<span class=\"t-14 t-normal\">");
                                if (intIndustry > 0)
                                {
                                    string strJobDescrip = strDocHtml.Substring(intIndustry, strDocHtml.Length - intIndustry);
                                    int intClosedIndustry = strJobDescrip.IndexOf("</span>");
                                    // The close tag offset, counted from the span start, must be
                                    // positive and below intIndustry + 150 for the span to be
                                    // read.
                                    if (intClosedIndustry > 0 && intIndustry + 150 > intClosedIndustry)
                                    {
                                        strJobDescrip = strJobDescrip.Substring(0, intClosedIndustry);
                                        int intUnknow = strJobDescrip.IndexOf("<!---->");
                                        if (intUnknow > 0)
                                        {
                                            // The 7 is the length of "<!---->". The text after the
                                            // first such comment becomes the department, minus the
                                            // employment-type suffixes. If a comma (ASCII ", " or
                                            // full-width) is present, the text before it becomes
                                            // the title: "Engineer, Product" gives title
                                            // "Engineer" and department "Product".
                                            tw.strDept = strJobDescrip.Substring(intUnknow + 7, strJobDescrip.Length - intUnknow - 7).Replace("<!---->", "").Replace("· Permanent", "").Replace("· Full-time", "").Trim();
                                            intUnknow = tw.strDept.IndexOf(", ");
                                            if (intUnknow < 0)
                                            {
                                                intUnknow = tw.strDept.IndexOf("，");
                                            }
                                            if (intUnknow > 0)
                                            {

                                                tw.strTitle = tw.strDept.Substring(0, intUnknow);
                                                tw.strDept = tw.strDept.Replace(tw.strTitle + ", ", "").Replace(tw.strTitle + "，", "");
                                            }
                                        }
                                    }
                                }
                                intIndustry = strDocHtml.IndexOf("<div class=\"display-flex align-items-center");
                                if (intIndustry > 0)
                                {
                                    string strJobDescrip = strDocHtml.Substring(intIndustry, strDocHtml.Length - intIndustry);
                                    int intClosedIndustry = strJobDescrip.IndexOf("</span>");
                                    if (intClosedIndustry > 0 && intIndustry + 150 > intClosedIndustry)
                                    {
                                        strJobDescrip = strJobDescrip.Substring(0, intClosedIndustry);
                                        int intUnknow = strJobDescrip.IndexOf("<!---->");
                                        if (intUnknow > 0)
                                        {
                                            // Takes the flex container's text after its first
                                            // comment marker as the company, using the same
                                            // 150-character bound.
                                            tw.strCompany = strJobDescrip.Substring(intUnknow + 7, strJobDescrip.Length - intUnknow - 7).Replace("<!---->", "").Trim();
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }
                    }
                    else if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                    {
                        // The company is known but the title is not, so the title and department
                        // are read from the span in the same way. Here the employment-type
                        // suffixes are not stripped.
                        int intIndustry = strDocHtml.IndexOf("<span class=\"t-14 t-normal\">");
                        if (intIndustry > 0)
                        {
                            string strJobDescrip = strDocHtml.Substring(intIndustry, strDocHtml.Length - intIndustry);
                            int intClosedIndustry = strJobDescrip.IndexOf("</span>");
                            if (intClosedIndustry > 0 && intIndustry + 150 > intClosedIndustry)
                            {
                                strJobDescrip = strJobDescrip.Substring(0, intClosedIndustry);
                                int intUnknow = strJobDescrip.IndexOf("<!---->");
                                if (intUnknow > 0)
                                {
                                    tw.strDept = strJobDescrip.Substring(intUnknow + 7, strJobDescrip.Length - intUnknow - 7).Replace("<!---->", "").Trim();
                                    intUnknow = tw.strDept.IndexOf(", ");
                                    if (intUnknow < 0)
                                    {
                                        intUnknow = tw.strDept.IndexOf("，");
                                    }
                                    if (intUnknow > 0)
                                    {
                                        tw.strTitle = tw.strDept.Substring(0, intUnknow);
                                        tw.strDept = tw.strDept.Replace(tw.strTitle + ", ", "").Replace(tw.strTitle + "，", "");
                                    }
                                }
                            }
                        }
                    }
                    // intDate stays 0 and strTime stays empty, so this fallback runs whenever the
                    // company is still empty. It reads from the start of strWork up to the nearest
                    // label found after position 0.
                    if (intDate >= 0 && tw.strCompany.Trim() == "")
                    {
                        // The value 1000000 stands in for "no later label". With no label after
                        // position 0, the length test below fails for any text shorter than that,
                        // and nothing is read.
                        int intMax = 1000000;
                        foreach (FlagItem fi in alFlagIndex)
                        {
                            if (fi.Index > intDate && fi.Index < intMax)
                            {
                                intMax = fi.Index;
                            }
                        }
                        if (intMax - intDate - strTime.Length < strWork.Length)
                        {
                            string strWorkPlace = strWork.Substring(intDate + strTime.Length, intMax - intDate - strTime.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                            int intPeriod = strWorkPlace.IndexOf("|");
                            // Pipe-separated form: the text before the first pipe is the company,
                            // and the rest is cut at its last full-width "（". For
                            // "Acme|Sales|Manager（2年）", the company is "Acme", the remainder
                            // becomes "Sales|Manager", and the title is "Manager".
                            if (intPeriod > 0)
                            {
                                tw.strCompany = strWorkPlace.Substring(0, intPeriod);
                                strWorkPlace = strWorkPlace.Substring(intPeriod + 1, strWorkPlace.Length - intPeriod - 1);
                                intPeriod = strWorkPlace.LastIndexOf("（");
                                if (intPeriod > 0)
                                {
                                    strWorkPlace = strWorkPlace.Substring(0, intPeriod);
                                    intPeriod = strWorkPlace.IndexOf("|");
                                    if (intPeriod > 0)
                                    {
                                        tw.strTitle = strWorkPlace.Substring(intPeriod + 1, strWorkPlace.Length - intPeriod - 1);
                                    }
                                    else
                                    {
                                        tw.strTitle = strWorkPlace;
                                    }
                                }
                                else
                                {
                                    tw.strTitle = strWorkPlace;
                                }
                            }
                            else if (strWorkPlace.Length < 40 && strBeginYearMonth.Trim() != "")
                            {
                                tw.strCompany = strWorkPlace.Replace(strBeginYearMonth, "");
                            }
                            if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                            {
                                // Salary form: for "Engineer8000元/月", the first match is the whole
                                // token. The second regex finds "8000元/月", and removing it leaves
                                // the title "Engineer".
                                Reg = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\/月");
                                mat = Reg.Match(strWork);
                                gpcoll = mat.Groups;
                                if (gpcoll[0].Value != "")
                                {
                                    tw.strTitle = gpcoll[0].Value;
                                    Reg = new Regex(@"[0-9]+元\/月");
                                    mat = Reg.Match(strWork);
                                    gpcoll = mat.Groups;
                                    if (gpcoll[0].Value != "")
                                    {
                                        tw.strTitle = tw.strTitle.Replace(gpcoll[0].Value, "").Replace("未填写", "");
                                    }
                                }
                                else
                                {
                                    // Next tries a title enclosed by pipes just before the
                                    // monthly-salary label 月薪：, and then text following 公司 before
                                    // that label.
                                    Reg = new Regex(@"\|[a-zA-Z\u4e00-\u9fa5]+\|月薪：");
                                    mat = Reg.Match(strWork);
                                    gpcoll = mat.Groups;
                                    if (gpcoll[0].Value != "")
                                    {
                                        tw.strTitle = gpcoll[0].Value.Replace("|", "").Replace("月薪：", "");
                                    }
                                    else
                                    {
                                        Reg = new Regex(@"公司[a-zA-Z\u4e00-\u9fa5]+\|月薪：");
                                        mat = Reg.Match(strWork);
                                        gpcoll = mat.Groups;
                                        if (gpcoll[0].Value != "")
                                        {
                                            tw.strTitle = gpcoll[0].Value.Replace("公司", "").Replace("月薪：", "");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The field after the company-nature label 公司性质： runs up to the next recorded
                    // label and is stored in strCity. As with the company fallback, nothing is
                    // read when no later label bounds it.
                    if (intCompanyAffair >= 0)
                    {
                        int intMax = 1000000;
                        foreach (FlagItem fi in alFlagIndex)
                        {
                            if (fi.Index > intCompanyAffair && fi.Index < intMax)
                            {
                                intMax = fi.Index;
                            }
                        }
                        if (intMax - intCompanyAffair - strCompanyAffair.Length < strWork.Length)
                        {
                            tw.strCity = strWork.Substring(intCompanyAffair + strCompanyAffair.Length, intMax - intCompanyAffair - strCompanyAffair.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                        }
                    }
                    if (tw.strCompany.Trim() != "" || tw.strTitle.Trim() != "")
                    {
                        if (tw.strDept.Trim() != "")
                        {
                            // Cuts the department at any leftover span tag that is not at its very
                            // start.
                            int intN = tw.strDept.IndexOf("<span");
                            if (intN > 0)
                            {
                                tw.strDept = tw.strDept.Substring(0, intN);
                            }
                        }
                        // A record is added only when it has a company and at least one of title,
                        // department or begin date.
                        if (tw.strCompany.Trim() != "" && (tw.strTitle.Trim() != "" || tw.strDept.Trim() != "" || tw.strBegin.Trim() != ""))
                        {
                            alEducation.Add(tw);
                        }
                    }
                    else if (tw.strCompany.Trim() == "" && tw.strTitle.Trim() == "" && tw.strDetail == "" && strWork.Trim() != "")
                    {
                        try
                        {
                            string strTitle = "";
                            int intMax = GetWorkInfoTitleIndex(strWork, ref strTitle);
                            if (strTitle.Trim() != "" && intMax > 0)
                            {
                                tw.strTitle = strTitle;
                                tw.strCompany = strWork.Substring(0, intMax);
                                // The company candidate is cut at its first comma, full-width
                                // first and then ASCII. Failing both, it is cut at the 搜索同事
                                // marker. The open-end marker is removed in each case.
                                if (tw.strCompany.IndexOf("，") > 0)
                                {
                                    int intCarriage = tw.strCompany.IndexOf("，");
                                    tw.strCompany = tw.strCompany.Substring(0, intCarriage).Replace("至今", "");
                                }
                                else if (tw.strCompany.IndexOf(",") > 0)
                                {
                                    int intCarriage = tw.strCompany.IndexOf(",");
                                    tw.strCompany = tw.strCompany.Substring(0, intCarriage).Replace("至今", "");
                                }
                                else if (tw.strCompany.IndexOf("搜索同事") > 0)
                                {
                                    int intCarriage = tw.strCompany.IndexOf("搜索同事");
                                    tw.strCompany = tw.strCompany.Substring(0, intCarriage).Replace("至今", "");
                                }
                                // The parsed dates are removed from the company text, so a company
                                // written next to its date range is left with the name only.
                                if (tw.strBegin.Trim() != "")
                                {
                                    tw.strCompany = tw.strCompany.Replace(tw.strBegin.Trim(), "");
                                }
                                if (tw.strEnd.Trim() != "")
                                {
                                    tw.strCompany = tw.strCompany.Replace(tw.strEnd.Trim(), "");
                                }
                                // Strips dash and tilde separators, 现在, alt markup and the single
                                // character 在. The character 在 is removed wherever it occurs in
                                // the name, not only at its edges.
                                tw.strCompany = tw.strCompany.Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("alt=\"", "").Replace("\">", "").Replace("在", "");
                                tw.strCompany = tw.strCompany.Replace("rienceExperience", "").Replace("logo", "").Replace("标志", "").Trim();
                                // The detail is the text after the title. Line breaks are added
                                // after Chinese and ASCII sentence ends and before each known
                                // Chinese field label, so FormatCompanyDetail receives one item
                                // per line.
                                tw.strDetail = strWork.Substring(intMax + strTitle.Length, strWork.Length - intMax - strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                bool bHas = false;
                                // An entry is treated as a duplicate when an existing record has
                                // the same non-empty begin and end dates. Records whose dates are
                                // empty never count as duplicates.
                                foreach (TWork twhas in alEducation)
                                {
                                    if (twhas.strBegin.Trim() != "" && twhas.strEnd.Trim() != "" && twhas.strBegin == tw.strBegin && twhas.strEnd == tw.strEnd)
                                    {
                                        bHas = true;
                                    }
                                }
                                if (bHas == false)
                                {
                                    if (tw.strDetail.Trim() != "")
                                    {
                                        // Breaks before numbered items and the duties-and-results
                                        // label, then collapses doubled line breaks twice.
                                        tw.strDetail = tw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                    if (tw.strDetail.Trim() != "")
                                    {
                                        tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                    }
                                    if (tw.strTitle.Trim() != "" && tw.strTitle.IndexOf("alt=") == 0)
                                    {
                                        int intG = tw.strTitle.LastIndexOf(">");
                                        if (intG > 0 && intG < tw.strTitle.Length - 1)
                                        {
                                            // Unlike the English layout above, this keeps the text
                                            // from the last '>' onward with the '>' itself
                                            // included.
                                            tw.strTitle = tw.strTitle.Substring(intG, tw.strTitle.Length - intG);
                                        }
                                    }

                                    // This path needs a company, a title and a begin date before
                                    // it adds the record.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() != "" && tw.strBegin.Trim() != "")
                                    {
                                        alEducation.Add(tw);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }
                    // Stops once the last chunk has been taken. Without this check, the loop
                    // condition would end it in the same way.
                    if (strWorks == "")
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    // Any exception that escapes the per-chunk handlers ends parsing, and the
                    // entries already added stay in alEducation.
                    break;
                }
            }
        }
    }
}
