/*
 * Splits the work-history part of a plain-text résumé into TWork records and stores them in the
 * class-level alWork list. The method first finds where the section starts by trying a series of
 * heading patterns, with dated "至今" ranges as a fallback. It finds where the section ends from the
 * project, education, language or self-assessment headings, and cuts that slice out of getTxt. A
 * loop of at most 20 passes then takes one entry at a time off the front of the slice, using the
 * position of the next date range as the boundary. For each entry it reads the begin and end
 * dates, fills company, title, city and detail from labelled fields, `|` separators and
 * title/company helper calls, and merges entries whose dates repeat. Parsing errors are caught, so
 * a failure leaves alWork partly filled instead of raising.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

namespace PribeTor
{
    /// <summary>
    /// 分析FoxmailResume
    /// </summary>
    public partial class FlagFoxmailResumeAnanly
    {

        //获取工作经历开始和结束标志
        public void FlaxFoxmailInfoWorkListAtMMYYYY(string sourceHtml, 
                                                    string getTxt,
                                                    string getUser,
                                                    int fromFlag)
        {
            // GetMatchIndex is the search call behind every pattern below. The code treats a
            // negative result as "not found" and otherwise uses the result as a character position
            // in the searched text. Each fallback therefore runs only while the index is still
            // negative.
            GetBaseInfo pGetBaseInfo = new GetBaseInfo();
            ClearHtml pClearHtml = new ClearHtml();
            // r, m and groups are shared by every regex step in the loop. Later tests read
            // groups[0].Value, the whole match, which is an empty string when Match fails. An
            // empty value therefore means the last pattern tried did not match.
            Regex r = null;
            Match m;
            GroupCollection groups;
            // All parsing runs inside this try. An exception that escapes the inner handlers ends
            // the method quietly and leaves alWork as it stood at that moment.
            try
            {
                // This is the offset from the matched start to the first character kept in the
                // slice. The default of 4 skips a four-character heading such as 工作经验 or 工作经历. It
                // is cleared to 0 only when the start comes from a date pattern, so that date
                // stays in the slice.
                int iWork_IndexUpdateLength = 4;
                // This is the start-marker cascade. Each later pattern is tried only while no
                // earlier one matched. The order runs from the strictest form (heading directly
                // followed by two digits) to looser ones: a separator, an English heading, or any
                // characters before the digits.
                int work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经验[0-9]{2}", getTxt);
                if (work_ind_begin < 0)
                {
                    // This form allows exactly one colon or bullet character (：, ★ or ◆) between
                    // 工作经验 and the digits.
                    work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经验[：★◆]{1}[0-9]{2}", getTxt);
                }
                if (work_ind_begin < 0)
                {
                    work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经历[0-9]{2}", getTxt);

                    // This test and the similar ones below use < 1, so a heading found at index 0
                    // also falls through to the next pattern, unlike the < 0 tests elsewhere.
                    if (work_ind_begin < 1)
                        work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经验WorkingExperience", getTxt);

                }


                // This tier allows a full-width or ASCII colon or a bullet between 工作经历 and the
                // two digits.
                if (work_ind_begin < 0)
                {
                    work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{2}", getTxt);

                    if (work_ind_begin < 1)
                        work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经历.+[0-9]{2}", getTxt);

                }

                if (work_ind_begin < 0)
                {
                    // This accepts an optional ASCII or full-width colon after 工作履历.
                    work_ind_begin = pGetBaseInfo.GetMatchIndex("工作履历[:：]{0,1}[0-9]{2}", getTxt);
                }

                //2012-06-29
                if (work_ind_begin < 0)
                {
                    // No heading was found, so the code falls back to the first open-ended range
                    // ending in 至今. The expected shape is one or two digits, an optional dot, four
                    // digits, one or two dashes and 至今. The slice then begins at that date instead
                    // of at a heading.
                    work_ind_begin = pGetBaseInfo.GetMatchIndex("[0-8]{1,2}[\\.]{0,1}[0-9]{4}[\\-]{1,2}至今", getTxt);

                    if (work_ind_begin < 0)
                    {
                        work_ind_begin = pGetBaseInfo.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                    }
                    // The skip offset is cleared only for a match past index 0. A match at index 0
                    // keeps the offset of 4 and is then rejected by the > 0 tests further down.
                    if (work_ind_begin > 0)
                    {
                        iWork_IndexUpdateLength = 0;
                    }
                }

                // As a last resort, the heading may be followed anywhere later by two digits,
                // first for 工作经历 and then for 工作经验.
                if (work_ind_begin < 0)
                {
                    work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经历.+[0-9]{2}", getTxt);

                    if (work_ind_begin < 1)
                        work_ind_begin = pGetBaseInfo.GetMatchIndex("工作经验.+[0-9]{2}", getTxt);
                }


                // This is the end-marker cascade for the project section. The forms range from
                // 项目经验 followed by two digits, through the English heading and colon-suffixed
                // forms, to the 项目经历 variants.
                int work_ind_end = pGetBaseInfo.GetMatchIndex("项目经验[0-9]{2}", getTxt);
                if (work_ind_end < 0)
                {
                    work_ind_end = pGetBaseInfo.GetMatchIndex("项目经验ProjectExperience", getTxt);

                    if (work_ind_end < 0)
                    {
                        // Here . matches any single character, so this form accepts 项目经验 followed
                        // by any character, a dash and any character.
                        work_ind_end = pGetBaseInfo.GetMatchIndex("项目经验.-.", getTxt);
                    }

                    if (work_ind_end < 0)
                    {
                        // This tier requires the literal 项目经验时间： directly before two digits. The
                        // next two tiers use 项目经历：.
                        work_ind_end = pGetBaseInfo.GetMatchIndex("项目经验时间：[0-9]{2}", getTxt);
                    }
                    if (work_ind_end < 0)
                    {
                        work_ind_end = pGetBaseInfo.GetMatchIndex("项目经历：[0-9]{2}", getTxt);
                    }
                    if (work_ind_end < 0)
                    {
                        work_ind_end = pGetBaseInfo.GetMatchIndex("项目经验[：:]{1}", getTxt);
                    }
                    if (work_ind_end < 0)
                    {
                        work_ind_end = pGetBaseInfo.GetMatchIndex("项目经历[：:]{1}", getTxt);
                    }

                    if (work_ind_end < 0)
                    {
                        work_ind_end = pGetBaseInfo.GetMatchIndex("项目经历[0-9]{2}", getTxt);
                    }

                }

                //项目经验和教育背景的位置都不正确时，使用教育背景的位置
                int edu_ind_end = pGetBaseInfo.GetMatchIndex("教育背景[0-9]{2}", getTxt);
                // The education heading is the second candidate end marker. It is tried in similar
                // tiers of 教育背景, 教育经历, 教育及培训 and 教育培训, each fallback only while nothing has
                // matched.
                if (edu_ind_end < 0)
                {
                    edu_ind_end = pGetBaseInfo.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{2}", getTxt);
                }

                if (edu_ind_end < 0)
                {
                    edu_ind_end = pGetBaseInfo.GetMatchIndex("教育经历[0-9]{2}", getTxt);
                    if (edu_ind_end < 0)
                    {
                        // The bare 教育经历 is accepted here without any following digits, so any
                        // mention of that heading ends the education search.
                        edu_ind_end = pGetBaseInfo.GetMatchIndex("教育经历", getTxt);
                    }

                }

                if (edu_ind_end < 0)
                {
                    edu_ind_end = pGetBaseInfo.GetMatchIndex("教育经历：[0-9]{2}", getTxt);

                    if (edu_ind_end < 0)
                    {
                        // These last education forms (教育及培训 with digits, or 教育培训 with a colon or
                        // bullet and digits) run only if no 教育背景 or 教育经历 text was found.
                        edu_ind_end = pGetBaseInfo.GetMatchIndex("教育及培训[0-9]{2}", getTxt);
                    }

                    if (edu_ind_end < 0)
                    {
                        edu_ind_end = pGetBaseInfo.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{2}", getTxt);
                    }
                }


                //语言能力
                int language_ind_end = pGetBaseInfo.GetMatchIndex("语言能力", getTxt);
                //自我评价
                int other_ind_end = pGetBaseInfo.GetMatchIndex("自我评价", getTxt);
                // The self-assessment heading is the fourth candidate end marker, with 其它技能 and
                // then 技能证书 (optional colon or bullet) as fallbacks. The language heading found
                // just above is the third candidate.
                if (other_ind_end < 0)
                {
                    other_ind_end = pGetBaseInfo.GetMatchIndex("其它技能", getTxt);
                }
                if (other_ind_end < 0)
                {
                    other_ind_end = pGetBaseInfo.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                }
                string getWorkInfo = "";
                // The first end marker lying more than four characters after the start wins, in
                // the order project, education, language, self-assessment. Example: start 100,
                // project marker 250 and offset 4 give Substring(104, 146), which is characters
                // 104 to 249, ending just before the project heading.
                if (work_ind_begin > 0 && work_ind_end > 0 && work_ind_end - work_ind_begin - 4 > 0)
                {
                    // The length is end minus start minus offset, so the slice stops exactly at
                    // the end marker whatever offset was chosen.
                    getWorkInfo = getTxt.Substring(work_ind_begin + iWork_IndexUpdateLength, work_ind_end - work_ind_begin - iWork_IndexUpdateLength);
                }
                else if (work_ind_begin > 0 && edu_ind_end > 0 && edu_ind_end - work_ind_begin - 4 > 0)
                {
                    getWorkInfo = getTxt.Substring(work_ind_begin + iWork_IndexUpdateLength, edu_ind_end - work_ind_begin - iWork_IndexUpdateLength);
                }
                else if (work_ind_begin > 0 && language_ind_end > 0 & language_ind_end > work_ind_begin && language_ind_end - work_ind_begin - 4 > 0)
                {
                    getWorkInfo = getTxt.Substring(work_ind_begin + iWork_IndexUpdateLength, language_ind_end - work_ind_begin - iWork_IndexUpdateLength);
                }
                else if (work_ind_begin > 0 && other_ind_end > 0 & other_ind_end > work_ind_begin && other_ind_end - work_ind_begin - 4 > 0)
                {
                    getWorkInfo = getTxt.Substring(work_ind_begin + iWork_IndexUpdateLength, other_ind_end - work_ind_begin - iWork_IndexUpdateLength);
                }
                else if (work_ind_begin > 0 && getTxt.Length > work_ind_begin + 10)
                {
                    // With offset 0 (the date-based start) this takes everything from the date to
                    // the end; with offset 4 it drops the four heading characters first.
                    getWorkInfo = getTxt.Substring(work_ind_begin + iWork_IndexUpdateLength, getTxt.Length - work_ind_begin - iWork_IndexUpdateLength);
                }
                // alWork is replaced on every call, so entries from an earlier call are discarded.
                // Everything found below is appended to this new list.
                alWork = new ArrayList();
                //基本时间字符串
                //20041月--200802月
                //20041月--2008月02月
                //1999--2003
                //2006.04--2013.03
                //20064月--201302月
                //2006年1月--2011年2月
                //2006年1月－－2011年2月
                //2006--2011
                //2006/04--2013/03
                //2006/4--2013/3
                //2006/4--今
                //2005年9月--2005年9月
                //2003年05月--2003年10月
                //2006.11--2009,01
                //1998-2003
                //200604--201302
                //2006-04--2013-03
                //2006年1月－－2011年2月
                //2006.11－2009.01
                //2006.04—2012.01
                //2006.11至2009.01
               
                //============2013-03-04
                //1999年5月—2001年2月
                //1999年5月–2001年2月
                //2003.09——2005.06
                //2001.09—2003.09
                //2003.06---2006.08
                int iWorkWhileCloseFlag = 0;
                // Each pass removes one entry from the front of getWorkInfo and then appends it as
                // a TWork, merges it into an existing entry, or drops it. work_ind_begin is reused
                // inside the loop as the position of the next date range. The loop ends when
                // getWorkInfo is empty, when no next date is found, after 20 passes, or on any
                // exception.
                while (work_ind_begin > 0 && getWorkInfo.Length > 0)
                {
                    try
                    {
                        // The counter is incremented before the check, so the 21st pass breaks
                        // before doing any work. Passes that end in continue are counted too.
                        iWorkWhileCloseFlag ++;
                        if (iWorkWhileCloseFlag>20)
                        {
                            break;
                        }
                        // The front of the remaining text is normalised. One leading ：, :, ★, ◆, u
                        // or ü character is dropped. Then a leading 在职时间： (5 characters) or 时间/企业：
                        // (6 characters) label is cut, so a date that followed such a label moves
                        // to the front.
                        if (getWorkInfo.Trim() != "")
                        {
                            getWorkInfo = getWorkInfo.Trim();
                            if (getWorkInfo.Trim().IndexOf("：") == 0 || getWorkInfo.Trim().IndexOf(":") == 0 ||
                                getWorkInfo.Trim().IndexOf("★") == 0 || getWorkInfo.Trim().IndexOf("◆") == 0 ||
                                getWorkInfo.Trim().IndexOf("u") == 0 || getWorkInfo.Trim().IndexOf("ü") == 0)
                            {
                                // Only one character is removed per pass. A second marker directly
                                // behind it stays and is handled by the next checks or the next
                                // pass.
                                getWorkInfo = getWorkInfo.Substring(1, getWorkInfo.Length - 1);
                            }
                            //在职时间：
                            if (getWorkInfo.IndexOf("在职时间：") == 0)
                            {
                                getWorkInfo = getWorkInfo.Substring(5, getWorkInfo.Length - 5);
                            }

                            if (getWorkInfo.IndexOf("时间/企业：") == 0)
                            {
                                getWorkInfo = getWorkInfo.Substring(6, getWorkInfo.Length - 6);
                            }
                        }
                        // tmpCom will hold this entry's matched date text. The short-company
                        // fallback later removes it from the cut company string.
                        string tmpCom = "";
                        // alFlag collects (position, label) pairs for every field label searched
                        // in this entry, including labels that are absent (position -1). Field
                        // values are later cut from the end of one label to the nearest later
                        // position in this list.
                        ArrayList alFlag = new ArrayList();
                        // tWork is the record being built in this pass. It reaches alWork only
                        // when a company or title is found, or through the fallback paths near the
                        // end of the loop.
                        TWork tWork = new TWork();

                        //  20091月--2009年01月 20011--200112月
                        string wPattern = "[0-9]{1,2}月[0-9]{4}年\\-\\-";
                        // wWorkBeginEnd is filled through the ref argument and not read
                        // afterwards. The pattern that matches stays in wPattern, which is reused
                        // to test the current entry and to find the entry after a heading.
                        string wWorkBeginEnd = "";
                        // The search starts at index 1, so a date at the very front (the current
                        // entry's own date) is skipped and the next entry's date is found. The
                        // returned index is relative to the shortened text, so that date sits at
                        // work_ind_begin + 1 in getWorkInfo. If getWorkInfo became empty during
                        // trimming, Substring(1, -1) throws and the per-pass catch ends the loop.
                        work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        if (work_ind_begin < 0)
                        {
                            // This is the next-date cascade. Each form is tried only while earlier
                            // ones failed. The forms cover month and year marked with 月 and 年,
                            // slash, dot, mixed dash variants, 至, six-digit and year-only ranges,
                            // and 到. Order matters, because the first form that matches decides
                            // where the current entry ends.
                            wPattern = "[0-9]{1,2}\\/[0-9]{4}\\-\\-";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }
                        if (work_ind_begin < 0)
                        {
                            // This form needs one or two digits, a dot, four digits and a dash,
                            // for example 4.2006-. A year written first, as in 2006.04-, does not
                            // fit it.
                            wPattern = "[0-9]{1,2}\\.[0-9]{4}\\-";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }
                        if (work_ind_begin < 0)
                        {
                            // This is a full closed range with one or two separator characters
                            // between the parts, for example 4.2006—2.2008 or 04/2006~02/2008. 至
                            // is allowed only between the two dates.
                            wPattern = "[0-9]{1,2}[～\\-—–~\\.\\/]{1,2}[0-9]{4}[～\\-—–~至]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/]{1,2}[0-9]{4}";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }
                        if (work_ind_begin < 0)
                        {
                            wPattern = "[0-9]{1,2}\\/[0-9]{4}\\-";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        if (work_ind_begin < 0)
                        {
                            // These two forms are the single-dash and en-dash variants of the 月/年
                            // form; the double-dash variant was tried first.
                            wPattern = "[0-9]{1,2}月[0-9]{4}年\\-";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }
                        if (work_ind_begin < 0)
                        {
                            wPattern = "[0-9]{1,2}月[0-9]{4}年–";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        //1998年5月~
                        if (work_ind_begin < 0)
                        {
                            // Any one or two dash or tilde characters after 年 are accepted here,
                            // covering mixed separators such as —— or ～.
                            wPattern = "[0-9]{1,2}月[0-9]{4}年[～\\-—–~]{1,2}";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        //2006.04～
                        if (work_ind_begin < 0)
                        {
                            // This dot form also accepts 至 as the separator, for example 4.2006至.
                            wPattern = "[0-9]{1,2}\\.[0-9]{4}[～\\-—–~至]{1,2}";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        //2011年3月至
                        if (work_ind_begin < 0)
                        {
                            wPattern = "[0-9]{1,2}月[0-9]{4}年至";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        //2011年--2012年
                        if (work_ind_begin < 0)
                        {
                            // This is the year-only form followed by two or three ASCII dashes,
                            // for example 2011年--.
                            wPattern = "[0-9]{4}年[\\-]{2,3}";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }


                        //2006.11～
                        if (work_ind_begin < 0)
                        {
                            wPattern = "[0-9]{1,2}\\.[0-9]{4}[～\\-—–~]{1,2}";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        //201102--201202
                        if (work_ind_begin < 0)
                        {
                            // This is a six-digit compact form on both sides, for example
                            // 201102--201202.
                            wPattern = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        //2011--2012
                        if (work_ind_begin < 0)
                        {
                            // This is a year-only range restricted to years starting with 2, for
                            // example 2011--2012.
                            wPattern = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        //9.1993到
                        if (work_ind_begin < 0)
                        {
                            // This is the open form ending in 到, for example 9-1993到. A dot is not
                            // in the separator set here.
                            wPattern = "[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}到";
                            work_ind_begin = pGetBaseInfo.GetMatchIndex(wPattern, getWorkInfo.Substring(1, getWorkInfo.Length - 1), ref wWorkBeginEnd);
                        }

                        string workStartEnd = "";
                        string strWCom_Title = "";
                        // A next date was found past index 0, so the current entry is the text
                        // before it. Otherwise (no match, or a match at index 0) the whole
                        // remainder is taken as the last entry.
                        if (work_ind_begin > 0)
                        {
                            // Adding 1 converts the index back to getWorkInfo. Example: a next
                            // date at 20 in the shortened text is at 21 here, so Substring(0, 21)
                            // keeps characters 0 to 20, everything before that date. The entry is
                            // at least two characters long, so Substring(0, 2) in the next test
                            // cannot fail.
                            workStartEnd = getWorkInfo.Substring(0, work_ind_begin + 1);
                            // The entry neither contains a date in the matched form nor starts
                            // with two digits. It is therefore handled as a heading placed before
                            // a date, not as a dated entry.
                            if (pGetBaseInfo.GetMatchIndex(wPattern, workStartEnd) < 0 && !GetBaseInfo.IsNum(workStartEnd.Substring(0, 2)))
                            {
                                if (workStartEnd.Trim() != "" && workStartEnd.Length < 20)
                                {
                                    // Short headings that contain 按时间, start with 一, or equal
                                    // 時间：-style 时间： are removed from getWorkInfo and the pass
                                    // restarts. Replace removes every occurrence of that text, not
                                    // only the leading one.
                                    if (workStartEnd.IndexOf("按时间") >= 0 || workStartEnd.IndexOf("一") == 0 || workStartEnd == "时间：")
                                    {
                                        getWorkInfo = getWorkInfo.Replace(workStartEnd, "");
                                        continue;
                                    }
                                }
                                // This builds the dated entry that follows the heading. The text
                                // after the heading is taken up to the next date found after its
                                // first ten characters, then trimmed back to the last sentence or
                                // list punctuation. Every failure here makes the whole remainder
                                // one entry.
                                try
                                {
                                    if (workStartEnd.Trim() != "" && getWorkInfo.Length > workStartEnd.Length)
                                    {
                                        string strNewWorkInfoStartEnd = getWorkInfo;
                                        // strNewWorkInfoStartEnd is the text after the heading,
                                        // which starts with the heading's date.
                                        strNewWorkInfoStartEnd = strNewWorkInfoStartEnd.Substring(workStartEnd.Length, strNewWorkInfoStartEnd.Length - workStartEnd.Length);
                                        if (strNewWorkInfoStartEnd.Length > 10)
                                        {
                                            string strNewWorkInfoStartEnd_End = "";
                                            // Skipping ten characters steps over the date that
                                            // follows the heading, so the search finds the next
                                            // entry's date. i1 is relative to the shifted text, so
                                            // i1 + 10 is its position in strNewWorkInfoStartEnd.
                                            // i1 must exceed 10, meaning the next date lies more
                                            // than twenty characters in.
                                            int i1 = pGetBaseInfo.GetMatchIndex(wPattern, strNewWorkInfoStartEnd.Substring(10, strNewWorkInfoStartEnd.Length - 10), ref strNewWorkInfoStartEnd_End);
                                            if (i1 > 0 && strNewWorkInfoStartEnd_End.Trim() != "" && i1 > 10)
                                            {
                                                // Only the text before the next date is kept. It may
                                                // still end with the next entry's heading.
                                                strNewWorkInfoStartEnd = strNewWorkInfoStartEnd.Substring(0, i1 + 10);
                                                // These are sentence and list punctuation marks. The
                                                // latest of them marks where this entry's text ends,
                                                // so the next entry's heading after it stays in
                                                // getWorkInfo.
                                                ArrayList alStr = new ArrayList();
                                                alStr.Add(".");
                                                alStr.Add("。");
                                                alStr.Add(";");
                                                alStr.Add("；");
                                                alStr.Add("：");
                                                alStr.Add("、");
                                                alStr.Add("!");
                                                alStr.Add("！");
                                                alStr.Add("/");
                                                // iMaxPoint ends as the largest LastIndexOf over all
                                                // marks, or 0 when none occurs past index 0.
                                                // Example: a last 。 at 57 and a last ； at 80 give
                                                // 80.
                                                int iMaxPoint = 0;
                                                foreach (string _myStr in alStr)
                                                {
                                                    if (strNewWorkInfoStartEnd.LastIndexOf(_myStr) > 0)
                                                    {
                                                        if (strNewWorkInfoStartEnd.LastIndexOf(_myStr) > iMaxPoint)
                                                        {
                                                            iMaxPoint = strNewWorkInfoStartEnd.LastIndexOf(_myStr);
                                                        }
                                                    }
                                                }
                                                // A split point is used only when at least one
                                                // character follows it. Otherwise the whole
                                                // remainder becomes this entry and getWorkInfo is
                                                // emptied.
                                                if (iMaxPoint != 9999999 && iMaxPoint > 0 && strNewWorkInfoStartEnd.Length > iMaxPoint + 1)
                                                {
                                                    // strWCom_Title keeps the heading text alone, and
                                                    // the company branch below splits it into title and
                                                    // company. The entry becomes the heading plus the
                                                    // text up to and including the punctuation mark.
                                                    // Every occurrence of that combined text is removed
                                                    // from getWorkInfo.
                                                    strWCom_Title = workStartEnd;
                                                    strNewWorkInfoStartEnd = workStartEnd + strNewWorkInfoStartEnd.Substring(0, iMaxPoint + 1);
                                                    workStartEnd = strNewWorkInfoStartEnd;
                                                    getWorkInfo = getWorkInfo.Replace(workStartEnd, "");
                                                }
                                                else
                                                {
                                                    // Without a punctuation split point the rest of the
                                                    // slice becomes one entry, and the loop ends after
                                                    // this pass.
                                                    workStartEnd = getWorkInfo;
                                                    getWorkInfo = "";
                                                }
                                            }
                                            else
                                            {
                                                // No second date lies more than twenty characters
                                                // past the heading's date, so the remainder is taken
                                                // whole.
                                                workStartEnd = getWorkInfo;
                                                getWorkInfo = "";
                                            }
                                        }
                                        else
                                        {
                                            // Ten characters or fewer follow the heading, so they
                                            // are kept together with it as the final entry.
                                            workStartEnd = getWorkInfo;
                                            getWorkInfo = "";
                                        }
                                    }
                                    else
                                    {
                                        // Either the heading is blank or nothing follows it, so
                                        // the remainder is taken whole.
                                        workStartEnd = getWorkInfo;
                                        getWorkInfo = "";
                                    }
                                }
                                catch (Exception e)
                                {
                                    // An exception while splitting leaves the same outcome as the
                                    // fallbacks: the remainder becomes one entry.
                                    workStartEnd = getWorkInfo;
                                    getWorkInfo = "";
                                }
                            }
                            else
                            {
                                // The entry starts with its own date, so getWorkInfo just advances
                                // to the next date. workStartEnd already holds this entry.
                                getWorkInfo = getWorkInfo.Substring(work_ind_begin + 1, getWorkInfo.Length - work_ind_begin - 1);
                            }
                        }
                        else
                        {
                            // No next date was found. The rest is the last entry, and emptying
                            // getWorkInfo ends the loop after this pass.
                            workStartEnd = getWorkInfo;
                            getWorkInfo = "";
                        }

                        //======取workStartEnd中开始和结束时间
                        //20041月--200802月
                        r = new Regex("[0-9]{1,2}月[0-9]{4}年\\-\\-至今");
                        // Open-ended ranges (end written as 至今 or 现在) are tried first. There is
                        // one form per nested level, each tried only while nothing has matched, so
                        // the first matching form wins. When one matches, the else branch further
                        // down records 至今 as the end.
                        m = r.Match(workStartEnd);
                        groups = m.Groups;
                        if (groups[0].Value == "")
                        {
                            r = new Regex("[0-9]{1,2}\\.[0-9]{4}\\-至今");
                            m = r.Match(workStartEnd);
                            groups = m.Groups;
                            if (groups[0].Value == "")
                            {
                                r = new Regex("[0-9]{1,2}\\/[0-9]{4}\\-\\-至今");
                                m = r.Match(workStartEnd);
                                groups = m.Groups;
                                if (groups[0].Value == "")
                                {
                                    r = new Regex("[0-9]{1,2}\\/[0-9]{4}\\-至今");
                                    m = r.Match(workStartEnd);
                                    groups = m.Groups;

                                    if (groups[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{1,2}\\.[0-9]{4}–至今");
                                        m = r.Match(workStartEnd);
                                        groups = m.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{1,2}月[0-9]{4}年\\-至今");
                                            m = r.Match(workStartEnd);
                                            groups = m.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{1,2}月[0-9]{4}年–至今");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    r = new Regex("[0-9]{1,2}\\.[0-9]{4}—至今");
                                                    m = r.Match(workStartEnd);
                                                    groups = m.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        r = new Regex("[0-9]{1,2}月[0-9]{4}年–至今");
                                                        m = r.Match(workStartEnd);
                                                        groups = m.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            r = new Regex("[0-9]{1,2}月[0-9]{4}年—至今");
                                                            m = r.Match(workStartEnd);
                                                            groups = m.Groups;

                                                            if (groups[0].Value == "")
                                                            {
                                                                r = new Regex("[0-9]{1,2}月[0-9]{4}年——至今");
                                                                m = r.Match(workStartEnd);
                                                                groups = m.Groups;

                                                                if (groups[0].Value == "")
                                                                {
                                                                    // This form has no separator at all between 年 and
                                                                    // 至今, for example 3月2011年至今.
                                                                    r = new Regex("[0-9]{1,2}月[0-9]{4}年至今");
                                                                    m = r.Match(workStartEnd);
                                                                    groups = m.Groups;

                                                                    if (groups[0].Value == "")
                                                                    {
                                                                        // These are year-only ongoing forms: two or three
                                                                        // dashes after 年, or one or two dashes with no 年.
                                                                        r = new Regex("[0-9]{4}年[\\-]{2,3}至今");
                                                                        m = r.Match(workStartEnd);
                                                                        groups = m.Groups;

                                                                        if (groups[0].Value == "")
                                                                        {
                                                                            r = new Regex("[0-9]{4}[\\-]{1,2}至今");
                                                                            m = r.Match(workStartEnd);
                                                                            groups = m.Groups;

                                                                            if (groups[0].Value == "")
                                                                            {
                                                                                r = new Regex("[0-9]{1,2}\\.[0-9]{4}~至今");
                                                                                m = r.Match(workStartEnd);
                                                                                groups = m.Groups;
                                                                                if (groups[0].Value == "")
                                                                                {
                                                                                    // The word 现在 is accepted only in this dot-and-tilde
                                                                                    // form. It is still stored as 至今 further down.
                                                                                    r = new Regex("[0-9]{1,2}\\.[0-9]{4}~现在");
                                                                                    m = r.Match(workStartEnd);
                                                                                    groups = m.Groups;
                                                                                }
                                                                                //2010年1月~现在 2010年4月-至今
                                                                                if (groups[0].Value == "")
                                                                                {
                                                                                    // This covers 月/年 forms followed by any one or two
                                                                                    // dash or tilde characters and 至今, catching mixed
                                                                                    // separators the fixed forms above miss.
                                                                                    r = new Regex("[0-9]{1,2}月[0-9]{4}年[～\\-—–~]{1,2}至今");
                                                                                    m = r.Match(workStartEnd);
                                                                                    groups = m.Groups;
                                                                                    //2006.5-至今
                                                                                    if (groups[0].Value == "")
                                                                                    {
                                                                                        // These forms have no separator before 至今, as in
                                                                                        // 5.2006至今, or six compact digits, as in 200605-至今.
                                                                                        // After them come general one- or two-character
                                                                                        // separators on both sides of the year.
                                                                                        r = new Regex("[0-9]{1,2}[～\\-—–~\\.]{1,2}[0-9]{4}至今");
                                                                                        m = r.Match(workStartEnd);
                                                                                        groups = m.Groups;
                                                                                        if (groups[0].Value == "")
                                                                                        {
                                                                                            r = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                                                                            m = r.Match(workStartEnd);
                                                                                            groups = m.Groups;
                                                                                        }
                                                                                        if (groups[0].Value == "")
                                                                                        {
                                                                                            r = new Regex("[0-9]{1,2}[～\\-—–~\\.\\/]{1,2}[0-9]{4}[～\\-—–~\\.]{1,2}至今");
                                                                                            m = r.Match(workStartEnd);
                                                                                            groups = m.Groups;
                                                                                        }
                                                                                        if (groups[0].Value == "")
                                                                                        {
                                                                                            r = new Regex("[0-9]{1,2}[～\\-—–~\\.]{1,2}[0-9]{4}[～\\-—–~\\.]{1,2}至今");
                                                                                            m = r.Match(workStartEnd);
                                                                                            groups = m.Groups;
                                                                                        }
                                                                                        if (groups[0].Value == "")
                                                                                        {
                                                                                            r = new Regex("[0-9]{1,2}[～\\-—–~\\.\\/]{1,2}[0-9]{4}至今");
                                                                                            m = r.Match(workStartEnd);
                                                                                            groups = m.Groups;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // strNewFlag only supplies a length equal to the matched date text. That
                        // length is used later to skip past the date when cutting the company.
                        // iWorkStartEndIndex is where the date starts in workStartEnd, and it
                        // stays 0 if no date matches.
                        string strNewFlag = "";
                        int iWorkStartEndIndex = 0;
                        // This flag becomes 1 only when the generic all-separator closed pattern
                        // is the one that matched. That changes how the range is split below.
                        int iCheck_Star_NewMethod = 0;
                        // No open-ended range matched, so closed ranges are tried in the same
                        // first-match-wins order. If neither cascade matches, no date flag is
                        // added, begin and end stay unset, and the entry can still be stored
                        // through the title-based fallback at the end.
                        if (groups[0].Value == "")
                        {
                            #region ----------start-----------
                            // This is the closed-range cascade. 月/年, slash, dot and dash forms
                            // come first. Then come variants with an em dash, an en dash, a double
                            // em dash, 至, year-only forms, general separators, 到, six-digit forms
                            // and year-only ranges.
                            r = new Regex("[0-9]{1,2}月[0-9]{4}年\\-\\-[0-9]{1,2}月[0-9]{4}年");
                            m = r.Match(workStartEnd);
                            groups = m.Groups;
                            if (groups[0].Value == "")
                            {
                                r = new Regex("[0-9]{1,2}\\/[0-9]{4}\\-\\-[0-9]{1,2}\\/[0-9]{4}");
                                m = r.Match(workStartEnd);
                                groups = m.Groups;
                                if (groups[0].Value == "")
                                {
                                    // A single ASCII dash between dot dates, for example
                                    // 4.2006-2.2008, matches here. It later splits at the dash
                                    // into 4.2006 and 2.2008.
                                    r = new Regex("[0-9]{1,2}\\.[0-9]{4}\\-[0-9]{1,2}\\.[0-9]{4}");
                                    m = r.Match(workStartEnd);
                                    groups = m.Groups;

                                    if (groups[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{1,2}\\/[0-9]{4}\\-[0-9]{1,2}\\/[0-9]{4}");
                                        m = r.Match(workStartEnd);
                                        groups = m.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{1,2}月[0-9]{4}年\\-[0-9]{1,2}月[0-9]{4}年");
                                            m = r.Match(workStartEnd);
                                            groups = m.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{1,2}\\.[0-9]{4}—[0-9]{1,2}\\.[0-9]{4}");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                            }
                                            //1996年1月–2006年1
                                            if (groups[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{1,2}月[0-9]{4}年–[0-9]{1,2}月[0-9]{4}年");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                            }

                                            if (groups[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{1,2}月[0-9]{4}年—[0-9]{1,2}月[0-9]{4}年");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                            }

                                            //2006年1月——2011年2月
                                            if (groups[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{1,2}月[0-9]{4}年——[0-9]{1,2}月[0-9]{4}年");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                            }

                                            if (groups[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{1,2}月[0-9]{4}年至[0-9]{1,2}月[0-9]{4}年");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                            }

                                            if (groups[0].Value == "")
                                            {
                                                // This is a year-only closed form with 年 on both
                                                // sides and two or three dashes, for example
                                                // 2011年--2012年.
                                                r = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                            }
                                            if (groups[0].Value == "")
                                            {
                                                // This dot form also takes 至 between the dates, for
                                                // example 11.2006至1.2009.
                                                r = new Regex("[0-9]{1,2}\\.[0-9]{4}[～\\-—–~至]{1,2}[0-9]{1,2}\\.[0-9]{4}");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                            }
                                            if (groups[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{1,2}月[0-9]{4}年[～\\-—–~]{1,2}[0-9]{1,2}月[0-9]{4}年");
                                                m = r.Match(workStartEnd);
                                                groups = m.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    // In this generic form every separator can be any
                                                    // listed dash, tilde, slash or dot character, for
                                                    // example 12-2006-12-2006. A dash also appears
                                                    // inside each date, so a plain first-dash split
                                                    // would cut inside the begin date. The flag set just
                                                    // below selects the dedicated split.
                                                    r = new Regex("[0-9]{1,2}[～\\-—–~\\/\\.]{1,2}[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~\\/\\.]{1,2}[0-9]{4}");
                                                    m = r.Match(workStartEnd);
                                                    groups = m.Groups;
                                                    //2006.12-2006.12
                                                    if (groups[0].Value != "")
                                                    {
                                                        iCheck_Star_NewMethod = 1;
                                                    }

                                                    if (groups[0].Value == "")
                                                    {
                                                        // This form is four digits, two to four separator
                                                        // characters, four digits and one or two more
                                                        // separators, for example 2006--2013. with a
                                                        // trailing dot.
                                                        r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                                        m = r.Match(workStartEnd);
                                                        groups = m.Groups;
                                                    }

                                                    if (groups[0].Value == "")
                                                    {
                                                        // This is the 到 form, for example 9-1993到5-1998. The
                                                        // split below looks for 到 before single dashes, so
                                                        // the dashes inside each date survive.
                                                        r = new Regex("[0-9]{1,2}[～\\-—–~\\.\\/]{1,2}[0-9]{4}到[0-9]{1,2}[～\\-—–~\\.\\/]{1,2}[0-9]{4}");
                                                        m = r.Match(workStartEnd);
                                                        groups = m.Groups;
                                                    }

                                                    if (groups[0].Value == "")
                                                    {
                                                        // These are the compact six-digit and year-only
                                                        // closed forms, repeated from the next-date search
                                                        // so the same shapes are recognised inside the
                                                        // entry.
                                                        r = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                                        m = r.Match(workStartEnd);
                                                        groups = m.Groups;
                                                    }

                                                    if (groups[0].Value == "")
                                                    {
                                                        r = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                        m = r.Match(workStartEnd);
                                                        groups = m.Groups;
                                                    }

                                                    if (groups[0].Value == "")
                                                    {
                                                        r = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                        m = r.Match(workStartEnd);
                                                        groups = m.Groups;
                                                    }

                                                    if (groups[0].Value == "")
                                                    {
                                                        // This form takes 至 between dates that use a dash,
                                                        // tilde or slash inside, for example 4/2006至2/2008.
                                                        r = new Regex("[0-9]{1,2}[～\\-—–~\\/]{1,2}[0-9]{4}至[0-9]{1,2}[～\\-—–~\\/]{1,2}[0-9]{4}");
                                                        m = r.Match(workStartEnd);
                                                        groups = m.Groups;

                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            #endregion -------end---------
                            // A closed range matched, so the separator index between begin and end
                            // is found. The separators are tried in this order: --, 到, -, then —,
                            // –, ~, ～, －, and finally 至 (only when 至今 is absent). Example:
                            // 1月2004年--2月2008年 gives index 7, begin 1月2004年, and end --2月2008年
                            // before cleanup.
                            if (groups[0].Value != "")
                            {
                                int iDenpointIndex = groups[0].Value.IndexOf("--");
                                if (iDenpointIndex < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("到");
                                }
                                if (iDenpointIndex < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("-");
                                    //2008.10-2008.12
                                    if (iDenpointIndex > 0 && iCheck_Star_NewMethod == 1)
                                    {
                                        // In the generic form a dash also sits inside the begin
                                        // date: in 12-2006-12-2006 the first dash is at index 2.
                                        // This regex matches the begin date plus its trailing
                                        // separator, 12-2006- of length 8, so the split index
                                        // becomes 7.
                                        string strCheck = groups[0].Value;
                                        r = new Regex("[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~]{1,2}");
                                        m = r.Match(strCheck);
                                        GroupCollection groupsCheck = m.Groups;
                                        if (groupsCheck[0].Value != "")
                                        {
                                            iDenpointIndex = groupsCheck[0].Value.Length - 1;
                                        }
                                    }
                                }
                                if (iDenpointIndex < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("—");
                                }
                                if (iDenpointIndex < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("–");
                                }
                                if (iDenpointIndex < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("~");
                                }
                                if (iDenpointIndex < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("～");
                                }
                                if (iDenpointIndex < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("－");
                                }
                                // 至 is used as a separator only when 至今 is absent. If no separator
                                // is found at all, the index stays -1, the Substring below throws,
                                // and the per-pass catch ends the loop.
                                if (iDenpointIndex < 0 && groups[0].Value.IndexOf("至今") < 0)
                                {
                                    iDenpointIndex = groups[0].Value.IndexOf("至");
                                }
                                // begin is everything before the separator. end keeps the
                                // separator for now.
                                tWork.strBegin = groups[0].Value.Substring(0, iDenpointIndex);
                                tWork.strEnd = groups[0].Value.Substring(iDenpointIndex, groups[0].Value.Length - iDenpointIndex);
                                // An end starting with 到 loses only that character, so separators
                                // inside the end date stay. For example, 9-1993到5-1998 gives the
                                // end 5-1998.
                                if (tWork.strEnd.Length > 2 && tWork.strEnd.Substring(0, 1) == "到")
                                {
                                    tWork.strEnd = tWork.strEnd.Substring(1, tWork.strEnd.Length - 1);
                                }
                                else
                                {
                                    // Other ends have every ASCII dash, em dash, en dash and tilde
                                    // removed. For example, -2.2008 becomes 2.2008.
                                    tWork.strEnd = tWork.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                }
                                // In the generic form the stripping above turns -12-2006 into
                                // 122006. The end is therefore recut from the match and only its
                                // first character, the separator, is dropped, giving 12-2006.
                                if (iCheck_Star_NewMethod == 1)
                                {
                                    tWork.strEnd = groups[0].Value.Substring(iDenpointIndex, groups[0].Value.Length - iDenpointIndex);
                                    tWork.strEnd = tWork.strEnd.Substring(1, tWork.strEnd.Length - 1);
                                }
                                // This removes a 至 separator left in the end. For example,
                                // 11.2006至1.2009 splits at 至 (index 7), and the end 至1.2009
                                // becomes 1.2009. 至今 is kept intact.
                                if (tWork.strEnd.Trim() != "" && tWork.strEnd.IndexOf("至今") < 0)
                                {
                                    tWork.strEnd = tWork.strEnd.Replace("至", "");
                                }

                                // Only the length of this literal matters, because it equals the
                                // matched date's length so later code can skip the date. The
                                // literal has 22 characters; a longer match makes Substring throw,
                                // which ends the loop.
                                strNewFlag = "2011年04月--2011年04月----".Substring(0, groups[0].Value.Length);
                                // The match index is relative to workStartEnd, the same text the
                                // label positions below are taken from, so the two can be
                                // compared.
                                iWorkStartEndIndex = groups[0].Index;
                                // The date is recorded as a flag, so a field that comes before the
                                // date ends where the date begins.
                                alFlag.Add(new FlagItem(iWorkStartEndIndex, strNewFlag));
                            }
                        }
                        else
                        {
                            // For an open-ended range the same separator search runs, then begin
                            // is the text before the separator and end is fixed to 至今. Example:
                            // 3.2008-至今 splits at the dash (index 6), giving begin 3.2008.
                            int iDenpointIndex = groups[0].Value.IndexOf("--");
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("到");
                            }
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("-");
                            }
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("–");
                            }
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("—");
                            }
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("~");
                            }
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("～");
                            }
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("－");
                            }
                            if (iDenpointIndex < 0)
                            {
                                iDenpointIndex = groups[0].Value.IndexOf("至");
                            }
                            // With no separator, or one at index 0, begin and end keep the values
                            // TWork started with. That leaves the date-based merges and duplicate
                            // checks below without dates to compare.
                            if (iDenpointIndex > 0)
                            {
                                tWork.strBegin = groups[0].Value.Substring(0, iDenpointIndex);
                                tWork.strEnd = "至今";
                            }
                            // This uses the same length trick as the closed case, with a
                            // 17-character literal. The ongoing date is recorded as a flag even
                            // when the split failed.
                            strNewFlag = "2011年04月--至今-----".Substring(0, groups[0].Value.Length);
                            iWorkStartEndIndex = groups[0].Index;
                            alFlag.Add(new FlagItem(iWorkStartEndIndex, strNewFlag));
                        }
                        try
                        {
                            // tmpCom gets the matched date text, or an empty string when no range
                            // matched.
                            if (!Convert.IsDBNull(groups[0].Value) && groups[0].Value != null)
                            {
                                tmpCom = groups[0].Value;
                            }
                        }
                        catch (Exception err0)
                        {

                        }
                        //时间完全相等的已有记录，移到最后并追加描述
                        bool blSameMerged = false;
                        try
                        {
                            // This is the same-date merge, and only entries with both dates are
                            // compared. Every earlier entry with identical begin and end strings
                            // gets this entry's full text appended to its detail and is moved to
                            // the end of alWork. blSameMerged then stops the adjacent-entry merge
                            // further down from appending the same detail again.
                            if (tWork.strBegin.Trim() != "" && tWork.strEnd.Trim() != "")
                            {
                                for (int iSame = alWork.Count - 1; iSame >= 0; iSame--)
                                {
                                    TWork _SameWork = (TWork)alWork[iSame];
                                    if (_SameWork.strBegin == tWork.strBegin && _SameWork.strEnd == tWork.strEnd)
                                    {
                                        // The loop runs backward, so an item moved to the end by
                                        // the Add below is not visited again.
                                        alWork.RemoveAt(iSame);
                                        blSameMerged = true;
                                        // Line breaks are inserted after sentence ends and
                                        // semicolons and around the field labels, so the appended
                                        // text falls onto separate lines.
                                        _SameWork.strDetail = _SameWork.strDetail + workStartEnd.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                        // A merged entry without a title tries to take one from
                                        // its detail. The candidate is letters or CJK characters
                                        // directly followed by a dot date such as 5.2009.
                                        if (_SameWork.strTitle.Trim() == "" && _SameWork.strDetail.Trim() != "")
                                        {
                                            r = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{1,2}\\.[0-9]{4}");
                                            m = r.Match(_SameWork.strDetail.Trim());
                                            groups = m.Groups;
                                            if (groups[0].Value != "")
                                            {
                                                _SameWork.strTitle = groups[0].Value;
                                                r = new Regex("[0-9]{1,2}\\.[0-9]{4}");
                                                m = r.Match(_SameWork.strTitle.Trim());
                                                groups = m.Groups;
                                                if (groups[0].Value.Trim() != "")
                                                {
                                                    // The dot date and 未填写 are removed from the
                                                    // candidate, and GetWorkInfoTitleIndex's result
                                                    // replaces it when that result is not blank.
                                                    _SameWork.strTitle = _SameWork.strTitle.Replace(groups[0].Value.Trim(), "").Replace("未填写", "");
                                                    if (_SameWork.strTitle.Trim() != "")
                                                    {
                                                        string strSameTitle = "";
                                                        GetWorkInfoTitleIndex(_SameWork.strTitle, ref strSameTitle);
                                                        if (strSameTitle.Trim() != "")
                                                        {
                                                            _SameWork.strTitle = strSameTitle;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        alWork.Add(_SameWork);
                                    }
                                }
                            }
                        }
                        catch (Exception err5)
                        {
                        }
                        //================取公司和时间中间的公司描述================
                        string strT1 = "公司介绍：";
                        // Field labels come next. Each is looked up in this entry, with fallbacks
                        // for ASCII colons and wording variants, and recorded in alFlag whether
                        // found or not. Positions are first occurrences. A label missing from the
                        // entry has -1 and can never bound a field, because every field start is 0
                        // or more.
                        int t1 = workStartEnd.IndexOf(strT1);
                        if (t1 < 0)
                        {
                            strT1 = "公司介绍:";
                            t1 = workStartEnd.IndexOf(strT1);
                        }
                        alFlag.Add(new FlagItem(t1, strT1));
                        string strT2 = "所属行业：";
                        int t2 = workStartEnd.IndexOf(strT2);
                        alFlag.Add(new FlagItem(t2, strT2));
                        string strT3 = "公司性质：";
                        int t3 = workStartEnd.IndexOf(strT3);
                        alFlag.Add(new FlagItem(t3, strT3));
                        string strT4 = "公司规模：";
                        int t4 = workStartEnd.IndexOf(strT4);
                        alFlag.Add(new FlagItem(t4, strT4));
                        string strT5 = "职位类别：";
                        int t5 = workStartEnd.IndexOf(strT5);
                        alFlag.Add(new FlagItem(t5, strT5));
                        string strT6 = "汇报对象：";
                        int t6 = workStartEnd.IndexOf(strT6);
                        alFlag.Add(new FlagItem(t6, strT6));
                        string strT7 = "下属人数：";
                        int t7 = workStartEnd.IndexOf(strT7);
                        alFlag.Add(new FlagItem(t7, strT7));
                        string strT8 = "职位月薪（税前）：";
                        int t8 = workStartEnd.IndexOf(strT8);
                        alFlag.Add(new FlagItem(t8, strT8));
                        string strT9 = "工作地点：";
                        int t9 = workStartEnd.IndexOf(strT9);
                        alFlag.Add(new FlagItem(t9, strT9));
                        string strT10 = "职责描述：";
                        int t10 = workStartEnd.IndexOf(strT10);
                        alFlag.Add(new FlagItem(t10, strT10));
                        string strT11 = "工作业绩及成果：";
                        int t11 = workStartEnd.IndexOf(strT11);
                        alFlag.Add(new FlagItem(t11, strT11));
                        // This searches 月薪 with either colon. The salary label then works as a
                        // boundary that ends the company or title text in front of it.
                        string strT13 = "月薪：";
                        int t13 = workStartEnd.IndexOf(strT13);
                        if (t13 < 0)
                        {
                            strT13 = "月薪:";
                            t13 = workStartEnd.IndexOf(strT13);
                        }
                        alFlag.Add(new FlagItem(t13, strT13));
                        // 企业性质/规模： is tried only when 企业性质： is absent.
                        string strT13_a = "企业性质：";
                        int t13_a = workStartEnd.IndexOf(strT13_a);
                        if (t13_a < 0)
                        {
                            strT13_a = "企业性质/规模：";
                            t13_a = workStartEnd.IndexOf(strT13_a);
                        }
                        alFlag.Add(new FlagItem(t13_a, strT13_a));
                        string strT14 = "工作描述：";
                        int t14 = workStartEnd.IndexOf(strT14);
                        if (t14 < 0)
                        {
                            strT14 = "工作描述:";
                            t14 = workStartEnd.IndexOf(strT14);
                        }
                        alFlag.Add(new FlagItem(t14, strT14));
                        string strT15 = "公司描述：";
                        int t15 = workStartEnd.IndexOf(strT15);
                        if (t15 < 0)
                        {
                            strT15 = "公司描述:";
                            t15 = workStartEnd.IndexOf(strT15);
                        }
                        alFlag.Add(new FlagItem(t15, strT15));
                        string strT16 = "公司行业：";
                        int t16 = workStartEnd.IndexOf(strT16);
                        if (t16 < 0)
                        {
                            strT16 = "公司行业:";
                            t16 = workStartEnd.IndexOf(strT16);
                        }
                        alFlag.Add(new FlagItem(t16, strT16));
                        string strT17 = "工作职责：";
                        int t17 = workStartEnd.IndexOf(strT17);
                        if (t17 < 0)
                        {
                            // This searches 工作职责和业绩： and then the bare 工作职责, so some form of this
                            // label is recorded whenever the text contains 工作职责.
                            strT17 = "工作职责和业绩：";
                            t17 = workStartEnd.IndexOf(strT17);
                            if (t17 < 0)
                            {
                                strT17 = "工作职责";
                                t17 = workStartEnd.IndexOf(strT17);
                            }
                        }
                        alFlag.Add(new FlagItem(t17, strT17));
                        string strT18 = "职务：";
                        int t18 = workStartEnd.IndexOf(strT18);
                        // 担任职务： contains 职务：, so when the longer label occurs past index 0 its
                        // position and length are used. Otherwise the first 职务： occurrence stands.
                        if (workStartEnd.IndexOf("担任职务：") > 0)
                        {
                            strT18 = "担任职务：";
                            t18 = workStartEnd.IndexOf(strT18);
                        }
                        alFlag.Add(new FlagItem(t18, strT18));
                        string strT19 = "职位：";
                        int t19 = workStartEnd.IndexOf(strT19);
                        if (t19 < 0)
                        {
                            strT19 = "职位:";
                            t19 = workStartEnd.IndexOf(strT19);
                        }
                        alFlag.Add(new FlagItem(t19, strT19));
                        // The ASCII-colon 规模: label is added only when 公司规模： is absent.
                        if (t4 < 0)
                        {
                            string strT20 = "规模:";
                            int t20 = workStartEnd.IndexOf(strT20);
                            alFlag.Add(new FlagItem(t20, strT20));
                        }
                        string strT21 = "所在部门：";
                        int t21 = workStartEnd.IndexOf(strT21);
                        // For the department label, the first form found past index 0 is added. If
                        // neither 所在部门： nor 部门： is found there, 部门: is added whatever its
                        // position.
                        if (t21 > 0)
                        {
                            alFlag.Add(new FlagItem(t21, strT21));
                        }
                        else
                        {
                            strT21 = "部门：";
                            t21 = workStartEnd.IndexOf(strT21);
                            if (t21 > 0)
                            {
                                alFlag.Add(new FlagItem(t21, strT21));
                            }
                            else
                            {
                                strT21 = "部门:";
                                t21 = workStartEnd.IndexOf(strT21);
                                alFlag.Add(new FlagItem(t21, strT21));
                            }

                        }
                        // This searches 公司简介：, then 企业简介：, then the bare 简介：. The last one also
                        // matches inside the longer labels, so it runs only when they are missing.
                        string strT22 = "公司简介：";
                        int t22 = workStartEnd.IndexOf(strT22);
                        if (t22 < 0)
                        {
                            strT22 = "企业简介：";
                            t22 = workStartEnd.IndexOf(strT22);
                        }
                        if (t22 < 0)
                        {
                            strT22 = "简介：";
                            t22 = workStartEnd.IndexOf(strT22);
                        }
                        alFlag.Add(new FlagItem(t22, strT22));

                        string strT23 = "主要职责：";
                        int t23 = workStartEnd.IndexOf(strT23);
                        if (t23 < 0)
                        {
                            strT23 = "主要职责:";
                            t23 = workStartEnd.IndexOf(strT23);
                        }
                        alFlag.Add(new FlagItem(t23, strT23));

                        string strT24 = "工作内容：";
                        int t24 = workStartEnd.IndexOf(strT24);
                        if (t24 < 0)
                        {
                            strT24 = "工作内容:";
                            t24 = workStartEnd.IndexOf(strT24);
                        }
                        alFlag.Add(new FlagItem(t24, strT24));

                        string strT25 = "工作职责及内容：";
                        int t25 = workStartEnd.IndexOf(strT25);
                        if (t25 < 0)
                        {
                            strT25 = "工作职责及内容";
                            t25 = workStartEnd.IndexOf(strT25);
                            if (t25 < 0)
                            {
                                strT25 = "具体内容：";
                                t25 = workStartEnd.IndexOf(strT25);
                            }
                        }
                        if (t25 < 0)
                        {
                            // These 主要承担工作 forms are tried only after the 工作职责及内容 and 具体内容 forms
                            // have all failed.
                            strT25 = "主要承担工作：";
                            t25 = workStartEnd.IndexOf(strT25);
                        }
                        if (t25 < 0)
                        {
                            strT25 = "主要承担工作:";
                            t25 = workStartEnd.IndexOf(strT25);
                        }
                        alFlag.Add(new FlagItem(t25, strT25));

                        string strT26 = "历任：";
                        int t26 = workStartEnd.IndexOf(strT26);
                        alFlag.Add(new FlagItem(t26, strT26));

                        //2009.09—2012.01销售工程师上海|职责：
                        string strT27 = "任职：";
                        int t27 = workStartEnd.IndexOf(strT27);
                        alFlag.Add(new FlagItem(t27, strT27));
                        // The bare 职责 would also be found inside 主要职责 and 工作职责, so it is searched
                        // only when neither of those labels was found.
                        if (t23 < 0 && t17 < 0)
                        {
                            string strT18_1_1 = "职责：";
                            int t18_1 = workStartEnd.IndexOf(strT18_1_1);
                            if (t18_1 < 0)
                            {
                                strT18_1_1 = "职责";
                                t18_1 = workStartEnd.IndexOf(strT18_1_1);
                            }
                            alFlag.Add(new FlagItem(t18_1, strT18_1_1));
                        }
                        // This is the post-label cascade: 任职岗位：, 岗位：, 职位名称：, then the bare 职能. The
                        // first one present is kept and is used later as the third source of a
                        // title.
                        string strT18_2 = "任职岗位：";
                        int t18_2 = workStartEnd.IndexOf(strT18_2);
                        if (t18_2 < 0)
                        {
                            strT18_2 = "岗位：";
                            t18_2 = workStartEnd.IndexOf(strT18_2);
                            if (t18_2 < 0)
                            {
                                strT18_2 = "职位名称：";
                                t18_2 = workStartEnd.IndexOf(strT18_2);
                                if (t18_2 < 0)
                                {
                                    strT18_2 = "职能";
                                    t18_2 = workStartEnd.IndexOf(strT18_2);
                                }
                            }
                        }
                        alFlag.Add(new FlagItem(t18_2, strT18_2));
                        // The region labels 所在地区 and 负责区域 are tried with both colon styles. They
                        // only act as boundaries here.
                        string strT28 = "所在地区：";
                        int t28 = workStartEnd.IndexOf(strT28);
                        if (t28 < 0)
                        {
                            strT28 = "所在地区:";
                            t28 = workStartEnd.IndexOf(strT28);
                        }
                        if (t28 < 0)
                        {
                            strT28 = "负责区域：";
                            t28 = workStartEnd.IndexOf(strT28);
                        }
                        if (t28 < 0)
                        {
                            strT28 = "负责区域:";
                            t28 = workStartEnd.IndexOf(strT28);
                        }
                        alFlag.Add(new FlagItem(t28, strT28));
                        // The company-name labels (单位名称 or 公司名称, either colon) decide the first
                        // company branch below.
                        string strT29 = "单位名称：";
                        int t29 = workStartEnd.IndexOf(strT29);
                        if (t29 < 0)
                        {
                            strT29 = "单位名称:";
                            t29 = workStartEnd.IndexOf(strT29);
                        }
                        if (t29 < 0)
                        {
                            strT29 = "公司名称：";
                            t29 = workStartEnd.IndexOf(strT29);
                        }
                        if (t29 < 0)
                        {
                            strT29 = "公司名称:";
                            t29 = workStartEnd.IndexOf(strT29);
                        }
                        alFlag.Add(new FlagItem(t29, strT29));
                        //主要产品
                        string strT30 = "主要产品：";
                        int t30 = workStartEnd.IndexOf(strT30);
                        if (t30 < 0)
                        {
                            strT30 = "主要产品:";
                            t30 = workStartEnd.IndexOf(strT30);
                        }
                        alFlag.Add(new FlagItem(t30, strT30));
                        string strT31 = "汇报上级：";
                        int t31 = workStartEnd.IndexOf(strT31);
                        alFlag.Add(new FlagItem(t31, strT31));
                        //管理下级：
                        string strT32 = "管理下级：";
                        int t32 = workStartEnd.IndexOf(strT32);
                        alFlag.Add(new FlagItem(t32, strT32));
                        //直线上级:
                        string strT33 = "直线上级：";
                        int t33 = workStartEnd.IndexOf(strT33);
                        if (t33 < 0)
                        {
                            strT33 = "直接上级：";
                            t33 = workStartEnd.IndexOf(strT33);
                        }
                        alFlag.Add(new FlagItem(t33, strT33));
                        //=============取公司=========
                        if (t29 >= 0)
                        {
                            // The company comes from an explicit company-name label when one
                            // exists. The value runs from the end of the label to the nearest flag
                            // after it. Example: a label at 10, the next label at 30 and a label
                            // length of 5 give Substring(15, 15). If no label follows, iP stays
                            // 1000000, the length test fails and the company stays empty.
                            int iP = 1000000;
                            //2014.05.10 add
                            foreach (FlagItem _flag in alFlag)
                            {
                                if (_flag.Index > t29)
                                {
                                    if (_flag.Index < iP)
                                    {
                                        iP = _flag.Index;
                                        string strNewCity = _flag.Value;
                                    }
                                }
                            }
                            if (iP - t29 - strT29.Length < workStartEnd.Length)
                            {
                                // Colons and | are removed from the cut value.
                                tWork.strCompany = workStartEnd.Substring(t29 + strT29.Length, iP - t29 - strT29.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        else if (strWCom_Title.Trim() != "" && strWCom_Title.Length > 1)
                        {
                            // In the heading case, GetWorkInfoTitleIndex reports a title from
                            // strWCom_Title through its ref argument. Whatever remains after
                            // removing that title becomes the company.
                            GetWorkInfoTitleIndex(strWCom_Title, ref tWork.strTitle);
                            if (tWork.strTitle != "")
                            {
                                strWCom_Title = strWCom_Title.Replace(tWork.strTitle, "");
                            }
                            tWork.strCompany = strWCom_Title;
                            // A trailing opening bracket, full-width or ASCII, left behind by the
                            // title removal is dropped from the company.
                            if (tWork.strCompany.Length > 1 && (tWork.strCompany.Substring(tWork.strCompany.Length - 1, 1) == "（" || tWork.strCompany.Substring(tWork.strCompany.Length - 1, 1) == "("))
                            {
                                tWork.strCompany = tWork.strCompany.Substring(0, tWork.strCompany.Length - 1);
                            }
                        }
                        else if (iWorkStartEndIndex >= 0)
                        {
                            // In the default case the company is the text right after the date
                            // (its start plus strNewFlag.Length) up to the next flag.
                            // iWorkStartEndIndex starts at 0, so this branch also runs when no
                            // date matched, and then cuts from the entry's start. If no later flag
                            // exists, the length test fails and nothing is taken here.
                            int index3 = 1000000;
                            foreach (FlagItem _flag in alFlag)
                            {
                                if (_flag.Index > iWorkStartEndIndex)
                                {
                                    if (_flag.Index < index3)
                                    {
                                        index3 = _flag.Index;
                                        string strNewCity = _flag.Value;
                                    }
                                }
                            }
                            // The cut text loses colons and any 公司名称 text before it is analysed.
                            if (index3 - iWorkStartEndIndex - strNewFlag.Length < workStartEnd.Length)
                            {
                                //公司泛指在工作简历时间后的连续字符串
                                string strCompany = workStartEnd.Substring(iWorkStartEndIndex + strNewFlag.Length, index3 - iWorkStartEndIndex - strNewFlag.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                // A | separates fields in some layouts: the company is what comes
                                // before the first |, and the rest is searched for a title.
                                // Example: XX有限公司|100-499人|销售经理（2年） gives the company XX有限公司. The
                                // rest is cut at its last （, leaving 100-499人|销售经理, and the part
                                // after the | gives the title 销售经理.
                                int iTitleIndex = strCompany.IndexOf("|");
                                if (iTitleIndex > 0)
                                {
                                    tWork.strCompany = strCompany.Substring(0, iTitleIndex);
                                    strCompany = strCompany.Substring(iTitleIndex + 1, strCompany.Length - iTitleIndex - 1);
                                    //按|分析
                                    iTitleIndex = strCompany.LastIndexOf("（");
                                    // The bracket cut is skipped entirely when one of the listed
                                    // bracketed city names occurs anywhere in the rest. Those
                                    // cases go to the | or whole-text branches instead.
                                    if (iTitleIndex > 0 &&
                                        strCompany.IndexOf("（北京）") < 0 &&
                                        strCompany.IndexOf("（上海）") < 0 &&
                                        strCompany.IndexOf("（广州）") < 0 &&
                                        strCompany.IndexOf("（深圳）") < 0 &&
                                        strCompany.IndexOf("（杭州）") < 0 &&
                                        strCompany.IndexOf("（成都）") < 0 &&
                                        strCompany.IndexOf("（重庆）") < 0 &&
                                        strCompany.IndexOf("（南京）") < 0 &&
                                        strCompany.IndexOf("（苏州）") < 0 &&
                                        strCompany.IndexOf("（厦门）") < 0 &&
                                        strCompany.IndexOf("（大连）") < 0 &&
                                        strCompany.IndexOf("（武汉）") < 0)
                                    {
                                        strCompany = strCompany.Substring(0, iTitleIndex);
                                        iTitleIndex = strCompany.IndexOf("|");
                                        if (iTitleIndex > 0)
                                        {
                                            // After the bracket cut, the title is what follows the
                                            // first remaining |, or the whole cut text when there
                                            // is no |.
                                            tWork.strTitle = strCompany.Substring(iTitleIndex + 1, strCompany.Length - iTitleIndex - 1);
                                        }
                                        else
                                        {
                                            tWork.strTitle = strCompany;
                                        }
                                    }
                                    else if (strCompany.IndexOf("|") > 0)
                                    {
                                        // GetWorkInfoTitleIndex is asked for a title first. If it
                                        // returns a blank, the text after the first 人| is used
                                        // with 民营公司, 国有公司 and 外资公司 removed, provided more than
                                        // three characters follow; otherwise the whole remainder
                                        // is used.
                                        GetWorkInfoTitleIndex(strCompany, ref tWork.strTitle);
                                        if (tWork.strTitle.Trim() == "")
                                        {
                                            int i11 = strCompany.IndexOf("人|");
                                            if (i11 > 0 && i11 < strCompany.Length - 3)
                                            {
                                                tWork.strTitle = strCompany.Substring(i11 + 1, strCompany.Length - i11 - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                            }
                                            else
                                            {
                                                tWork.strTitle = strCompany;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        tWork.strTitle = strCompany;
                                    }
                                    // A title that still contains a dash, 元/月 or a | past index 0
                                    // is replaced by GetWorkInfoTitleIndex's result for the whole
                                    // entry.
                                    if (tWork.strTitle.IndexOf("-") > 0 || tWork.strTitle.IndexOf("元/月") > 0 || tWork.strTitle.IndexOf("|") > 0)
                                    {
                                        GetWorkInfoTitleIndex(workStartEnd, ref tWork.strTitle);
                                    }
                                }
                                else if (strCompany.Length < 40 && tmpCom.Trim() != "")
                                {
                                    // Without a |, a company string under 40 characters has the
                                    // matched date text removed. A longer one is left unset by
                                    // this branch.
                                    tWork.strCompany = strCompany.Replace(tmpCom, "");
                                }

                                // These are title fallbacks for when a company was found. First
                                // comes letters or CJK text directly followed by a salary such as
                                // 8000元/月, with the salary and 未填写 removed. Next comes the text
                                // between | and |月薪：. Last comes the text between 公司 and |月薪：.
                                if (tWork.strCompany.Trim() != "" && tWork.strTitle.Trim() == "")
                                {
                                    //[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\/月
                                    r = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                    m = r.Match(workStartEnd);
                                    groups = m.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        tWork.strTitle = groups[0].Value;
                                        r = new Regex("[0-9]+元\\/月");
                                        m = r.Match(workStartEnd);
                                        groups = m.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            // The salary removed is the first salary in the whole
                                            // entry. It matches the one inside the title when that
                                            // title holds the entry's first salary.
                                            tWork.strTitle = tWork.strTitle.Replace(groups[0].Value, "").Replace("未填写", "");
                                        }
                                    }
                                    else
                                    {
                                        r = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                        m = r.Match(workStartEnd);
                                        groups = m.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            tWork.strTitle = groups[0].Value.Replace("|", "").Replace("月薪：", "");
                                        }
                                        else
                                        {
                                            r = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                            m = r.Match(workStartEnd);
                                            groups = m.Groups;
                                            if (groups[0].Value != "")
                                            {
                                                tWork.strTitle = groups[0].Value.Replace("公司", "").Replace("月薪：", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //公司性质后的内容
                        if (t3 >= 0)
                        {
                            // strCity receives the text after the 公司性质： label up to the next flag,
                            // with colons and | removed. With no later flag nothing is set.
                            int iCityEnd = 1000000;
                            foreach (FlagItem _flag in alFlag)
                            {
                                if (_flag.Index > t3 && _flag.Index < iCityEnd)
                                {
                                    iCityEnd = _flag.Index;
                                    string strNewCity = _flag.Value;
                                }
                            }
                            if (iCityEnd - t3 - strT3.Length < workStartEnd.Length)
                            {
                                tWork.strCity = workStartEnd.Substring(t3 + strT3.Length, iCityEnd - t3 - strT3.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        //公司后面的内容为工作描述
                        if (tWork.strCompany.Trim() != "")
                        {
                            // The detail is the entry text after the first occurrence of the
                            // company name, with line breaks after sentence ends and semicolons
                            // and before the field labels. If the company is not found, no detail
                            // is set.
                            int iCompanyIndex = workStartEnd.IndexOf(tWork.strCompany);
                            if (iCompanyIndex > 0)
                            {
                                tWork.strDetail = workStartEnd.Substring(iCompanyIndex + tWork.strCompany.Length, workStartEnd.Length - iCompanyIndex - tWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                // Everything up to a ） at index 1 to 9 is dropped. Example: a
                                // detail starting （3年）负责 has ） at index 3, so the detail restarts
                                // at index 4.
                                iCompanyIndex = tWork.strDetail.IndexOf("）");
                                if (iCompanyIndex > 0 && iCompanyIndex < 10)
                                {
                                    tWork.strDetail = tWork.strDetail.Substring(iCompanyIndex + 1, tWork.strDetail.Length - iCompanyIndex - 1);
                                }
                            }
                            else if (iCompanyIndex == 0 && workStartEnd.Length > tWork.strCompany.Length + 3)
                            {
                                // A company found at index 0 yields a detail only when more than
                                // three characters follow it.
                                tWork.strDetail = workStartEnd.Substring(tWork.strCompany.Length, workStartEnd.Length - tWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                            }
                        }

                        // An entry is stored through this branch only when a company or title was
                        // found; otherwise it goes to the title-search fallback at the end. Titles
                        // lose |, the company is formatted by GetBaseInfo.FormatCompanyName, and
                        // the title text is removed from the company.
                        if( tWork.strCompany.Trim() != "" || tWork.strTitle.Trim() != "")
                        {
                            tWork.strTitle = tWork.strTitle.Trim().Replace("|", "");
                            tWork.strCompany = GetBaseInfo.FormatCompanyName(tWork.strCompany.Trim());
                            if (tWork.strTitle.Trim() != "")
                            {
                                tWork.strCompany = tWork.strCompany.Trim().Replace(tWork.strTitle, "");
                            }
                            if (tWork.strTitle.Trim() == "")
                            {
                                try
                                {
                                    //职位类别：*销售顾问 公司详细地址：
                                    if (t18 >= 0)
                                    {
                                        // With no title yet, the value after 职务：/担任职务： is taken,
                                        // else the value after 职位：, else the value after the post
                                        // label. Each value runs to the nearest later flag and is
                                        // used only when its length is positive.
                                        int index3 = 1000000;
                                        foreach (FlagItem _flag in alFlag)
                                        {
                                            if (_flag.Index > t18 && _flag.Index < index3 && _flag.Value != "任职")
                                            {
                                                index3 = _flag.Index;
                                                string strNewCity = _flag.Value;
                                            }
                                        }
                                        if (index3 - t18 - strT18.Length < workStartEnd.Length && index3 - t18 - strT18.Length > 0)
                                        {
                                            tWork.strTitle = workStartEnd.Substring(t18 + strT18.Length, index3 - t18 - strT18.Length).Replace("：", "").Replace(":", "").Replace("|", "");

                                        }
                                    }
                                    else if (t19 >= 0)
                                    {
                                        int index3 = 1000000;
                                        foreach (FlagItem _flag in alFlag)
                                        {
                                            if (_flag.Index > t19 && _flag.Index < index3)
                                            {
                                                index3 = _flag.Index;
                                                string strNewCity = _flag.Value;
                                            }
                                        }
                                        if (index3 - t19 - strT19.Length < workStartEnd.Length && index3 - t19 - strT19.Length > 0)
                                        {
                                            tWork.strTitle = workStartEnd.Substring(t19 + strT19.Length, index3 - t19 - strT19.Length).Replace("：", "").Replace(":", "").Replace("|", "");

                                        }
                                    }
                                    else if (t18_2 >= 0)
                                    {
                                        int index3 = 1000000;
                                        foreach (FlagItem _flag in alFlag)
                                        {
                                            if (_flag.Index > t18_2 && _flag.Index < index3)
                                            {
                                                index3 = _flag.Index;
                                                string strNewCity = _flag.Value;
                                            }
                                        }
                                        if (index3 - t18_2 - strT18_2.Length < workStartEnd.Length && index3 - t18_2 - strT18_2.Length > 0)
                                        {
                                            tWork.strTitle = workStartEnd.Substring(t18_2 + strT18_2.Length, index3 - t18_2 - strT18_2.Length).Replace("：", "").Replace(":", "").Replace("|", "");

                                        }
                                    }
                                    // A title longer than 30 characters is narrowed with
                                    // GetWorkInfoTitleIndex. If that returns a blank, only the
                                    // first ten characters are kept.
                                    if (tWork.strTitle.Trim() != "" && tWork.strTitle.Length > 30)
                                    {
                                        string str0 = "";
                                        GetWorkInfoTitleIndex(tWork.strTitle, ref str0);
                                        if (str0.Trim() != "")
                                        {
                                            tWork.strTitle = str0;
                                        }
                                        else
                                        {
                                            tWork.strTitle = tWork.strTitle.Substring(0, 10);
                                        }
                                    }
                                }
                                catch (Exception err0) { }
                            }

                            try
                            {
                                // A duration in full-width brackets inside the company splits it.
                                // In XX公司（3年）销售经理, the company is cut before （ and the text after
                                // the last ） becomes the title, here 销售经理. The same is done for
                                // the （N个月 form. A title set earlier is overwritten.
                                r = new Regex("（[0-9]+年");
                                m = r.Match(tWork.strCompany);
                                groups = m.Groups;
                                if (groups[0].Value != "")
                                {
                                    string strM1 = tWork.strCompany.Substring(0, groups[0].Index);
                                    int iTitle = tWork.strCompany.LastIndexOf("）");
                                    if (iTitle > 0 && tWork.strCompany.Length - iTitle - 1 > 0)
                                    {
                                        tWork.strTitle = tWork.strCompany.Substring(iTitle + 1, tWork.strCompany.Length - iTitle - 1);
                                    }
                                    tWork.strCompany = strM1;
                                }
                                else
                                {
                                    r = new Regex("（[0-9]+个月");
                                    m = r.Match(tWork.strCompany);
                                    groups = m.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        string strM1 = tWork.strCompany.Substring(0, groups[0].Index);
                                        int iTitle = tWork.strCompany.LastIndexOf("）");
                                        if (iTitle > 0 && tWork.strCompany.Length - iTitle - 1 > 0)
                                        {
                                            tWork.strTitle = tWork.strCompany.Substring(iTitle + 1, tWork.strCompany.Length - iTitle - 1);
                                        }
                                        tWork.strCompany = strM1;
                                    }
                                }
                            }
                            catch (Exception err0) { }

                            try
                            {
                                // This is the head-is-company check. When TitleCityIndex reports a
                                // position past 0 in the title and the title contains 年 or 月,
                                // title and company are swapped, and the new company is cut out of
                                // the old title.
                                bool blHeadIsCompany = false;
                                //============------头部是公司--------------2012-07-30
                                if (tWork.strTitle.Trim() != "" && TitleCityIndex(tWork.strTitle) > 0)
                                {

                                    if (tWork.strTitle.IndexOf("年") > 0 || tWork.strTitle.IndexOf("月") > 0)
                                    {
                                        if (tWork.strTitle.IndexOf("部") > 0)
                                        {
                                            // When there is a department (部) and one of the listed
                                            // bracketed cities, the new company is the title text
                                            // from the last 部门, or else the last 部. It is cut at
                                            // any [ past index 0, and a leading 部 is removed when
                                            // the text is longer than three characters.
                                            if (tWork.strTitle.IndexOf("（北京）") > 0 ||
                                                tWork.strTitle.IndexOf("（上海）") > 0 ||
                                                tWork.strTitle.IndexOf("（广州）") > 0 ||
                                                tWork.strTitle.IndexOf("（深圳）") > 0 ||
                                                tWork.strTitle.IndexOf("（成都）") > 0 ||
                                                tWork.strTitle.IndexOf("（重庆）") > 0 ||
                                                tWork.strTitle.IndexOf("（南京）") > 0 ||
                                                tWork.strTitle.IndexOf("（厦门）") > 0 ||
                                                tWork.strTitle.IndexOf("（杭州）") > 0 ||
                                                tWork.strTitle.IndexOf("（南京）") > 0 ||
                                                tWork.strTitle.IndexOf("（苏州）") > 0 ||
                                                tWork.strTitle.IndexOf("（无锡）") > 0 ||
                                                tWork.strTitle.IndexOf("（大连）") > 0)
                                            {
                                                string strSaveTitle = tWork.strTitle;
                                                int iColor = tWork.strTitle.LastIndexOf("部门");
                                                if (iColor < 0)
                                                {
                                                    iColor = tWork.strTitle.LastIndexOf("部");
                                                }

                                                strSaveTitle = strSaveTitle.Substring(iColor, strSaveTitle.Length - iColor);
                                                tWork.strTitle = tWork.strCompany;
                                                iColor = strSaveTitle.IndexOf("[");
                                                if (iColor > 0)
                                                {
                                                    strSaveTitle = strSaveTitle.Substring(0, iColor);
                                                }
                                                if (strSaveTitle.Length > 3 && strSaveTitle.Substring(0, 1) == "部")
                                                {
                                                    strSaveTitle = strSaveTitle.Substring(1, strSaveTitle.Length - 1);
                                                }
                                                tWork.strCompany = strSaveTitle;
                                                blHeadIsCompany = true;
                                            }
                                        }
                                        // Otherwise the new company is the old title from the
                                        // position TitleCityIndex returns, cut at any [ past index
                                        // 0, and the old company becomes the title.
                                        if (!blHeadIsCompany)
                                        {
                                            string strSaveTitle_2 = tWork.strTitle;
                                            int iC2 = TitleCityIndex(tWork.strTitle);
                                            strSaveTitle_2 = strSaveTitle_2.Substring(iC2, strSaveTitle_2.Length - iC2);
                                            tWork.strTitle = tWork.strCompany;
                                            iC2 = strSaveTitle_2.IndexOf("[");
                                            if (iC2 > 0)
                                            {
                                                strSaveTitle_2 = strSaveTitle_2.Substring(0, iC2);
                                            }
                                            tWork.strCompany = strSaveTitle_2;
                                            blHeadIsCompany = true;
                                        }
                                    }
                                }
                                //================------尾部是公司-------
                                if (!blHeadIsCompany && tWork.strTitle.Trim() == "" && TitleCityIndex(tWork.strCompany) > 0)
                                {
                                    // This is the tail case. With no title and a TitleCityIndex
                                    // position in the company, the text before that position
                                    // becomes the title only if the rest is longer and the prefix
                                    // contains neither 中国, 公司 nor an opening bracket. Example:
                                    // position 4 in a 12-character company gives a 4-character
                                    // title and leaves 8 characters.
                                    int iColor = TitleCityIndex(tWork.strCompany);
                                    string strNewData = "";
                                    string strTmp = "";
                                    strNewData = tWork.strCompany.Substring(0, iColor);
                                    strTmp = tWork.strCompany.Replace(strNewData, "");
                                    if (strTmp.Length > strNewData.Length && strNewData.IndexOf("中国") < 0 && strNewData.IndexOf("公司") < 0 && strNewData.IndexOf("(") < 0 && strNewData.IndexOf("（") < 0)
                                    {
                                        tWork.strTitle = tWork.strCompany.Substring(0, iColor);
                                        tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                    }
                                }

                                if (tWork.strCompany.Trim() != "" && tWork.strTitle.Trim() == "")
                                {
                                    // With still no title, GetWorkInfoTitleIndex is asked about
                                    // the company. When a title comes back, GetCompanyLastName
                                    // gives a position and a tail value. The head up to the
                                    // position is kept and the title is removed from the tail, or
                                    // from the whole company when the position is 0 or at the last
                                    // character.
                                    GetWorkInfoTitleIndex(tWork.strCompany, ref tWork.strTitle);
                                    if (tWork.strTitle.Trim() != "")
                                    {
                                        //null大区有限公司二级市场部Marketing Director - 市场总监
                                        //中国大区直销大客户部副总经理深圳◆销售   2010-01~至今
                                        //中国大区直销大客户部副总经理深圳◆销售与客户关系管理2010-01~至今
                                        //tWork.strCompany中尾部有关公司赋值
                                        string strGetCompanyAfterValue = "";
                                        int iGetCompanyLastIndex = GetCompanyLastName(tWork.strCompany, ref strGetCompanyAfterValue);
                                        if (iGetCompanyLastIndex > 0 && iGetCompanyLastIndex < tWork.strCompany.Length - 1)
                                        {
                                            tWork.strCompany = tWork.strCompany.Substring(0, iGetCompanyLastIndex) + strGetCompanyAfterValue.Replace(tWork.strTitle, "");
                                        }
                                        else
                                        {
                                            tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                        }
                                        if (tWork.strCompany.Trim()!=""&&tWork.strTitle.Trim()!="")
                                        {
                                            tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                        }
                                    }
                                    else
                                    {
                                        // If the company yields no title, the whole entry is
                                        // searched, and a title found there is removed from the
                                        // company.
                                        GetWorkInfoTitleIndex(workStartEnd, ref tWork.strTitle);
                                        if (tWork.strTitle.Trim() != "")
                                        {
                                            tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                        }
                                    }
                                    if (tWork.strTitle.Trim() == "")
                                    {
                                        int cx = tWork.strCompany.IndexOf("有限公司");
                                        if (cx > 0 && tWork.strCompany.Length > cx + 1)
                                        {
                                            string strCX_NewV = tWork.strCompany.Substring(cx, tWork.strCompany.Length - cx);
                                            if (strCX_NewV.IndexOf("中国") < 0 && strCX_NewV.IndexOf("公司") < 0)
                                            {
                                                tWork.strTitle = tWork.strCompany.Substring(cx, tWork.strCompany.Length - cx).Replace("有限公司", "");
                                                if (tWork.strTitle.Trim() != "")
                                                {
                                                    tWork.strCompany = tWork.strCompany.Replace(tWork.strTitle, "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception err) { }
                            // Final cleanup removes commas from the title. It removes
                            // ASCII-bracketed durations such as (2年3月), (3个月) or (1年2个月) from the
                            // company, together with commas and ～.
                            if (tWork.strTitle.Trim() != "")
                            {
                                tWork.strTitle = tWork.strTitle.Replace("，", "").Replace(",", "");
                            }
                            if (tWork.strCompany.Trim() != "")
                            {
                                tWork.strCompany = System.Text.RegularExpressions.Regex.Replace(tWork.strCompany, @"\([0-9]{1,2}年[0-9]{0,1}月{0,1}\)", ""); ;
                                tWork.strCompany = System.Text.RegularExpressions.Regex.Replace(tWork.strCompany, @"\([0-9]{1,2}个月{0,1}\)", ""); ;
                                tWork.strCompany = System.Text.RegularExpressions.Regex.Replace(tWork.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}个月\)", ""); ;
                                tWork.strCompany = System.Text.RegularExpressions.Regex.Replace(tWork.strCompany, @"\([0-9]{1,2}个月\)", "");
                                tWork.strCompany = tWork.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                            }
                            //========================2012-08-23
                            if (tWork.strDetail.Trim() != "")
                            {
                                // Detail formatting adds line breaks before reporting-line and
                                // duty labels and before list markers such as 1、, 2、 or （1）.
                                // Doubled breaks are then collapsed; two passes turn a run of four
                                // breaks into one.
                                tWork.strDetail = tWork.strDetail.Replace("汇报上级：", "\r\n汇报上级：").Replace("管理下级：", "\r\n管理下级：").Replace("本人职位：", "\r\n本人职位：").Replace("直接上级：", "\r\n直接上级：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("主要职责:", "\r\n主要职责:").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");

                                // Dot-numbered lists (1., 2. and 3. all present) get a break
                                // before each number up to 16. Replacing 1. also breaks 11. into
                                // 1\r\n1., and 12. into 1\r\n2. through the 2. replacement. The
                                // next statement rejoins these, so 1\r\n1. becomes \r\n11., up to
                                // 19.
                                if (tWork.strDetail.IndexOf("1.") >= 0 && tWork.strDetail.IndexOf("2.") > 0 && tWork.strDetail.IndexOf("3.") > 0)
                                {
                                    tWork.strDetail = tWork.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    tWork.strDetail = tWork.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                }
                                // Runs of breaks are collapsed once more only when the detail
                                // contains no four-digit-dot date such as 2009.05.
                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                m = r.Match(tWork.strDetail);
                                groups = m.Groups;
                                if (groups[0].Value == "")
                                {
                                    tWork.strDetail = tWork.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                            }
                            //只考虑相邻的区别
                            if (alWork.Count > 0 && tWork.strBegin.Trim() != "" && tWork.strEnd.Trim() != "")
                            {
                                // This is the adjacent merge. If the last stored entry has the
                                // same begin and end, this pass fills that entry's empty company
                                // or title and appends the detail unless the same-date merge
                                // already did. Nothing new is then stored. Only the last entry is
                                // compared.
                                try
                                {
                                    //相等的工作时间如何赋值都会出现一些问题。
                                    int iww = alWork.Count - 1;
                                    TWork _Work = (TWork)alWork[iww];
                                    //如果时间完全相等，则可能公司或者职务到下一个记录中去。
                                    if (_Work.strBegin == tWork.strBegin && _Work.strEnd == tWork.strEnd)
                                    {
                                        //公司
                                        if (_Work.strCompany == "" && tWork.strCompany != "")
                                        {
                                            ((TWork)alWork[iww]).strCompany = tWork.strCompany;
                                        }
                                        if (_Work.strTitle == "" && tWork.strTitle != "")
                                        {
                                            ((TWork)alWork[iww]).strTitle = tWork.strTitle;
                                        }
                                        if (tWork.strDetail != "" && !blSameMerged)
                                        {
                                            ((TWork)alWork[iww]).strDetail = ((TWork)alWork[iww]).strDetail + tWork.strDetail;
                                        }
                                        // continue skips the empty-getWorkInfo break, but the
                                        // while condition still ends the loop when no text
                                        // remains.
                                        continue;
                                    }
                                }
                                catch (Exception err1)
                                {
                                }
                            }
                            // A title over 50 characters is replaced by GetWorkInfoTitleIndex's
                            // result when that result is non-empty; otherwise it is kept whole.
                            if (tWork.strTitle.Trim() != "" && tWork.strTitle.Length > 50)
                            {
                                string str0 = "";
                                GetWorkInfoTitleIndex(tWork.strTitle, ref str0);
                                if (str0 != "")
                                {
                                    tWork.strTitle = str0;
                                }
                            }
                            // The company is passed through FormatCompanyName once more before the
                            // entry is appended.
                            if (tWork.strCompany.Trim() != "")
                            {
                                tWork.strCompany = FormatCompanyName(tWork.strCompany.Trim());
                            }
                            alWork.Add(tWork);
                        }
                        else if (tWork.strCompany.Trim() == "" && tWork.strTitle.Trim() == "" && tWork.strDetail == "" && workStartEnd.Trim() != "")
                        {
                            //------------------2014.12.31------
                            try
                            {
                                // This fallback handles an entry with no company, title or detail.
                                // GetWorkInfoTitleIndex scans the whole entry, and its return
                                // value is used as the title's position, which must be past 0. The
                                // company is the text before the title, cut at the first comma or
                                // 搜索同事 with 至今 removed.
                                string strFoundTitle = "";
                                int iFoundTitleIndex = GetWorkInfoTitleIndex(workStartEnd, ref strFoundTitle);
                                if (strFoundTitle.Trim() != "" && iFoundTitleIndex > 0)
                                {
                                    tWork.strTitle = strFoundTitle;
                                    tWork.strCompany = workStartEnd.Substring(0, iFoundTitleIndex);
                                    if (tWork.strCompany.IndexOf("，") > 0)
                                    {
                                        int ii1 = tWork.strCompany.IndexOf("，");
                                        tWork.strCompany = tWork.strCompany.Substring(0, ii1).Replace("至今", "");
                                    }
                                    else if (tWork.strCompany.IndexOf(",") > 0)
                                    {
                                        int ii1 = tWork.strCompany.IndexOf(",");
                                        tWork.strCompany = tWork.strCompany.Substring(0, ii1).Replace("至今", "");
                                    }
                                    else if (tWork.strCompany.IndexOf("搜索同事") > 0)
                                    {
                                        int ii1 = tWork.strCompany.IndexOf("搜索同事");
                                        tWork.strCompany = tWork.strCompany.Substring(0, ii1).Replace("至今", "");
                                    }
                                    if (tWork.strBegin.Trim() != "")
                                    {
                                        // The begin and end date texts are removed from the
                                        // company. Then dashes, tildes, colons, 现在, 从事 and every 在
                                        // character are removed too.
                                        tWork.strCompany = tWork.strCompany.Replace(tWork.strBegin.Trim(), "");
                                    }
                                    if (tWork.strEnd.Trim() != "")
                                    {
                                        tWork.strCompany = tWork.strCompany.Replace(tWork.strEnd.Trim(), "");
                                    }
                                    tWork.strCompany = tWork.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在","");
                                    // The detail is the entry text after the title, with the same
                                    // line-break formatting as the main branch.
                                    tWork.strDetail = workStartEnd.Substring(iFoundTitleIndex + strFoundTitle.Length, workStartEnd.Length - iFoundTitleIndex - strFoundTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // The entry is stored only if no existing entry has the same
                                    // non-empty begin and end. An entry without dates is never
                                    // blocked by this check.
                                    bool blCheck = false;
                                    foreach (TWork _tWork in alWork)
                                    {
                                        if (_tWork.strBegin.Trim() != "" && _tWork.strEnd.Trim() != "" && _tWork.strBegin == tWork.strBegin && _tWork.strEnd == tWork.strEnd)
                                        {
                                            blCheck = true;
                                        }
                                    }
                                    if (!blCheck)
                                    {
                                        if (tWork.strDetail.Trim() != "")
                                        {
                                            tWork.strDetail = tWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        }
                                        if (tWork.strCompany != "")
                                        {
                                            // Here only ASCII-bracketed forms with 月, such as
                                            // (2年3月) or (5月), are removed from the company.
                                            tWork.strCompany = System.Text.RegularExpressions.Regex.Replace(tWork.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}月\)", ""); ;
                                            tWork.strCompany = System.Text.RegularExpressions.Regex.Replace(tWork.strCompany, @"\([0-9]{1,2}月\)", ""); ;
                                        }
                                        if (tWork.strCompany.Trim() != "")
                                        {
                                            tWork.strCompany = FormatCompanyName(tWork.strCompany.Trim());
                                        }
                                        alWork.Add(tWork);
                                    }
                                }
                                else if (workStartEnd.Trim() != "" && tWork.strBegin != "" && tWork.strEnd != "")
                                {
                                    // No title was found, but the entry has both dates.
                                    // GetWorkInfoBigCompanyIndex looks for a company, whose
                                    // reported position must be past 0, and the detail is the text
                                    // after it. The same duplicate-date check applies before
                                    // storing.
                                    string strGetCom = "";
                                    int iGet = GetWorkInfoBigCompanyIndex(workStartEnd, ref strGetCom);
                                    if (strGetCom.Trim() != "" && iGet > 0)
                                    {
                                        tWork.strCompany = strGetCom;
                                        //20131126切割经历
                                        tWork.strDetail = workStartEnd.Substring(iGet + strGetCom.Length, workStartEnd.Length - iGet - strGetCom.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        bool blCheck1 = false;
                                        foreach (TWork _tWork in alWork)
                                        {
                                            if (_tWork.strBegin.Trim() != "" && _tWork.strEnd.Trim() != "" && _tWork.strBegin == tWork.strBegin && _tWork.strEnd == tWork.strEnd)
                                            {
                                                blCheck1 = true;
                                            }
                                        }
                                        if (!blCheck1)
                                        {
                                            if (tWork.strDetail.Trim() != "")
                                            {
                                                tWork.strDetail = tWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                            }
                                            if (tWork.strCompany.Trim() != "")
                                            {
                                                tWork.strCompany = FormatCompanyName(tWork.strCompany.Trim());
                                            }
                                            alWork.Add(tWork);
                                        }
                                    }

                                }
                            }
                            catch (Exception err7)
                            {

                            }
                        }
                        // The entry used up the rest of the slice, so there is nothing left to
                        // parse.
                        if (getWorkInfo == "")
                        {
                            break;//没意义，继续没有了
                        }
                    }
                    catch (Exception err)
                    {
                        // An exception inside a pass ends the loop, and the entries already in
                        // alWork stay.
                        break;//没意义，继续没有了
                    }

                }
            }
            catch (Exception err)
            {

            }
        }
    }
}
