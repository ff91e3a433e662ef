/*
 * Splits the work-history part of a resume's plain text into entries and returns them as an
 * ArrayList of TWork items. Each pass of a loop capped at 20 passes cuts one block off the front
 * of strWorks, using the next date-range start it can find as the block boundary. The block's own
 * date range is then matched against a cascade of "until now" (至今/现在) patterns and then
 * closed-range patterns to fill strBegin and strEnd. Label positions in the block become FlagItem
 * stop points, and company, title, the 公司性质 value and detail are cut between a start point and the
 * nearest later stop point. An entry whose begin and end equal an earlier entry's is merged into
 * it or dropped instead of being added, and GetWorkInfoTitleIndex, TitleCityIndex,
 * GetCompanyLastName and FormatCompanyName refine the split between company and title.
 */
using HtmlAgilityPack;
using BelteRix;
using System;
using System.Collections;
using System.Text.RegularExpressions;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly//适合智联、前程、51JOB等格式的简历分析
    {
        /// <summary>
        /// Takes the whole work-history text as one string. Entries come back in the order they are
        /// built, except that an entry found again by its dates is moved to the end. An empty
        /// string skips the loop and returns an empty list. A null string makes the first length
        /// check throw, and the outer catch then returns null. Any exception inside a pass stops
        /// further parsing but keeps the entries already collected.
        /// </summary>
        public ArrayList GetWorkList(string strWorks)
        {
            // get supplies GetMatchIndex, the search behind every boundary pattern below.
            // Throughout this method a negative result is treated as "no match" and any other
            // result as a position.
            GetBaseInfo get = new GetBaseInfo();
            ClearHtml clear = new ClearHtml();

            // p, q and r are shared by every regex step. r[0].Value is the text of the latest
            // match, or an empty string when nothing matched. Later steps, such as the split into
            // begin and end and the assignment to title, read r exactly as the date cascades left
            // it. Reassigning p, q or r between a cascade and those readers would change which
            // match they use.
            Regex p = null;
            Match q = null;
            GroupCollection r = null;
            ArrayList arrWork = new ArrayList();
            try
            {
                // nn counts passes. With the check below, the loop handles at most 20 blocks, so
                // any text left after the twentieth is dropped. The cap also bounds the loop when
                // a pass leaves strWorks unchanged.
                int nn = 0;
                while (strWorks.Length > 0)
                {
                    try
                    {
                        nn++;
                        if (nn > 20)
                        {
                            break;
                        }
                        if (strWorks.Trim() != "")
                        {
                            strWorks = strWorks.Trim();
                            // Leading whitespace has already been trimmed. At most one leading
                            // marker is then removed: one of the listed colon, star, diamond or
                            // letter characters. This lets a block written as '：2008.1-…' start
                            // with its date. A second marker in a row stays in place for this
                            // pass.
                            if (strWorks.Trim().IndexOf("：") == 0 || strWorks.Trim().IndexOf(":") == 0 || strWorks.Trim().IndexOf("★") == 0 || strWorks.Trim().IndexOf("◆") == 0 || strWorks.Trim().IndexOf("u") == 0 || strWorks.Trim().IndexOf("ü") == 0)
                            {
                                strWorks = strWorks.Substring(1, strWorks.Length - 1);
                            }
                        }
                        // title will hold the text of the block's date match. arrFlag collects the
                        // position of the date and of every label searched for in the block. w is
                        // the entry being built in this pass.
                        String title = "";
                        ArrayList arrFlag = new ArrayList();
                        TWork w = new TWork();
                        //公司：***；城市：***；职称：***；开始和结束日期：
                        string reg = @"[0-9]{4}年[0-9]{1,2}月\-\-";//2008年10月--
                        // Each boundary pattern is searched in strWorks without its first
                        // character, so the date that opens the current block is not reported as
                        // the next boundary. A position dd in that substring is dd + 1 in
                        // strWorks. Patterns are tried in a fixed order, and the first one that
                        // matches anywhere decides the boundary, even if a later pattern would
                        // match nearer the front. Example: with '2010.1-…' ahead and '2011年3月--…'
                        // further on, the 年月-- form is tried first, so the boundary falls at 2011.
                        string s = "";
                        int dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}\/[0-9]{1,2}\-\-";//2008/10--
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}\.[0-9]{1,2}\-";//2008.10-
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            // This pattern needs a full range with year and month on both sides,
                            // e.g. '2011.4-2014.08' or '2008/01至2009/02'. It is tried before the
                            // looser one-sided forms that follow.
                            reg = @"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}";
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}\/[0-9]{1,2}\-";//2013/12--2015
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}年[0-9]{1,2}月\-";//2008年10月-
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}年[0-9]{1,2}月–";//2008年10月-?年?月
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}";//2008年10月-?年?月
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}";//2011.4~2014.08 
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}年[0-9]{1,2}月至";//2008年10月至?年?月
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            // This matches a year followed only by two or three hyphens, such as
                            // '2008年--', for blocks whose start has no month.
                            reg = @"[0-9]{4}年[\-]{2,3}";//2008年--
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            reg = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~]{1,2}";//2008.01-?年?月
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            // Six digits on each side match compact year-month ranges without
                            // separators inside each date.
                            reg = @"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}";//200802-200912
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            // Year-only ranges need both years to start with 2. So '2013-2016'
                            // counts as a boundary but '1998-2001' does not.
                            reg = @"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}";//2013-2016
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        if (dd < 0)
                        {
                            // This is the last form, ending in 到. If it also fails, dd stays
                            // negative and the rest of the text becomes one block.
                            reg = @"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}到";//2008-02到
                            dd = get.GetMatchIndex(reg, strWorks.Substring(1, strWorks.Length - 1), ref s);
                        }
                        // temp becomes the current block. When a boundary lies past position 0,
                        // there are two layouts. In the first, the block starts with its own date:
                        // it contains the same boundary pattern, or its first two characters pass
                        // GetBaseInfo.IsNum. That block is simply cut off before the next date. In
                        // the second, the block starts with other text, such as a heading or a
                        // company name written before its own date; the branch below handles it. A
                        // boundary at position 0, or no boundary at all, makes the whole remaining
                        // text one block.
                        string temp = "";
                        if (dd > 0)
                        {
                            temp = strWorks.Substring(0, dd + 1);
                            // The two-argument GetMatchIndex overload is read the same way, with a
                            // negative value meaning no hit. temp has at least two characters here
                            // because dd > 0, so taking its first two characters cannot run past
                            // its end.
                            if (get.GetMatchIndex(reg, temp) < 0 && !GetBaseInfo.IsNum(temp.Substring(0, 2)))
                            {
                                // Text shorter than 20 characters is taken as a section heading
                                // when it contains 按时间, starts with 一, or is exactly 时间：. Every
                                // occurrence of it is removed from strWorks and the pass restarts
                                // without building an entry. Such a pass still counts toward the
                                // 20-pass limit.
                                if (temp.Trim() != "" && temp.Length < 20)
                                {
                                    if (temp.IndexOf("按时间") >= 0 || temp.IndexOf("一") == 0 || temp == "时间：")
                                    {
                                        strWorks = strWorks.Replace(temp, "");
                                        continue;
                                    }
                                }
                                try
                                {
                                    // Otherwise the block is text placed before its own date, so
                                    // the entry must extend past that date. ww is everything after
                                    // temp, and the next boundary is searched in ww from its
                                    // eleventh character on.
                                    if (temp.Trim() != "" && strWorks.Length > temp.Length)
                                    {
                                        string ww = strWorks;
                                        ww = ww.Substring(temp.Length, ww.Length - temp.Length);
                                        if (ww.Length > 10)
                                        {
                                            string s1 = "";
                                            // d1 is relative to ww after its first 10 characters,
                                            // so the cut position in ww is d1 + 10. Requiring d1 >
                                            // 10 means the next date must lie more than 20
                                            // characters into ww. A hit whose text in s1 is blank
                                            // is ignored.
                                            int d1 = get.GetMatchIndex(reg, ww.Substring(10, ww.Length - 10), ref s1);
                                            if (d1 > 0 && s1.Trim()!="" && d1>10)
                                            {
                                                ww = ww.Substring(0, d1 + 10);
                                                // The entry ends at the last punctuation mark before
                                                // the next date, so a company name written between
                                                // that mark and the next date stays in strWorks for
                                                // the next pass. Example: ww up to the next date is
                                                // '2008.1-2009.1负责销售。B公司'. ff then points at '。', so
                                                // the entry becomes temp plus the text through '。',
                                                // and 'B公司' opens the next block.
                                                ArrayList arr = new ArrayList();
                                                arr.Add(",");
                                                arr.Add("，");
                                                arr.Add(".");
                                                arr.Add("。");
                                                arr.Add(";");
                                                arr.Add("；");
                                                arr.Add("：");
                                                arr.Add(":");
                                                arr.Add("、");
                                                arr.Add("!");
                                                arr.Add("！");
                                                int ff = 0;
                                                foreach (string fff in arr)
                                                {
                                                    if (ww.LastIndexOf(fff) > 0 && ww.LastIndexOf(fff) > ff)
                                                    {
                                                        ff = ww.LastIndexOf(fff);
                                                    }
                                                }
                                                // When a cut point exists, the combined text is
                                                // removed from strWorks with Replace, which deletes
                                                // every occurrence of it, not only the leading one.
                                                // If no mark lies past position 0, or the mark is
                                                // the last character of ww, all remaining text
                                                // becomes this entry and strWorks is emptied.
                                                if (ff != 9999999 && ff > 0 && ww.Length > ff + 1)
                                                {
                                                    ww = temp + ww.Substring(0, ff + 1);
                                                    temp = ww;
                                                    strWorks = strWorks.Replace(temp, "");
                                                }
                                                else
                                                {
                                                    temp = strWorks;
                                                    strWorks = "";
                                                }
                                            }
                                            else
                                            {
                                                temp = strWorks;
                                                strWorks = "";
                                            }
                                        }
                                        else
                                        {
                                            temp = strWorks;
                                            strWorks = "";
                                        }
                                    }
                                    else
                                    {
                                        temp = strWorks;
                                        strWorks = "";
                                    }
                                }
                                catch (Exception exx)
                                {
                                    temp = strWorks;
                                    strWorks = "";
                                }
                            }
                            else
                            {
                                // Normal layout: strWorks keeps everything from the next date on,
                                // and temp keeps the current block.
                                strWorks = strWorks.Substring(dd + 1, strWorks.Length - dd - 1);
                            }
                        }
                        else
                        {
                            // No boundary was found, or it sits at position 0. The rest of the
                            // text is one block and strWorks is emptied, so this is the last pass.
                            temp = strWorks;
                            strWorks = "";
                        }
                        // mm is set to 1 only when the closed range is matched by the generic
                        // year-separator-month pattern. It tells the split step that a hyphen may
                        // occur inside the dates themselves.
                        int mm = 0;
                        //时间
                        p = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");//2008年10月--至今
                        q = p.Match(temp);
                        r = q.Groups;
                        if (r[0].Value == "")
                        {
                            p = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");//2008.10-至今
                            q = p.Match(temp);
                            r = q.Groups;
                            if (r[0].Value == "")
                            {
                                p = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");//2008/8--至今
                                q = p.Match(temp);
                                r = q.Groups;
                                if (r[0].Value == "")
                                {
                                    p = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");//2008/8-至今
                                    q = p.Match(temp);
                                    r = q.Groups;
                                    if (r[0].Value == "")
                                    {
                                        p = new Regex(@"[0-9]{4}\.[0-9]{1,2}–至今");//2014.05 – 至今
                                        q = p.Match(temp);
                                        r = q.Groups;
                                        if (r[0].Value == "")
                                        {
                                            p = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-至今");//2008年10月-至今
                                            q = p.Match(temp);
                                            r = q.Groups;
                                            if (r[0].Value == "")
                                            {
                                                p = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");//2012年12月–至今
                                                q = p.Match(temp);
                                                r = q.Groups;
                                                if (r[0].Value == "")
                                                {
                                                    p = new Regex(@"[0-9]{4}\.[0-9]{1,2}—至今");//2011.08—至今
                                                    q = p.Match(temp);
                                                    r = q.Groups;
                                                    if (r[0].Value == "")
                                                    {
                                                        p = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");//2008年10月-至今
                                                        q = p.Match(temp);
                                                        r = q.Groups;
                                                        if (r[0].Value == "")
                                                        {
                                                            p = new Regex(@"[0-9]{4}年[0-9]{1,2}月—至今");//2008年10月-至今
                                                            q = p.Match(temp);
                                                            r = q.Groups;
                                                            if (r[0].Value == "")
                                                            {
                                                                p = new Regex(@"[0-9]{4}年[0-9]{1,2}月——至今");//2008年10月-至今
                                                                q = p.Match(temp);
                                                                r = q.Groups;
                                                                if (r[0].Value == "")
                                                                {
                                                                    p = new Regex(@"[0-9]{4}年[0-9]{1,2}月至今");//2008年10月至今
                                                                    q = p.Match(temp);
                                                                    r = q.Groups;
                                                                    if (r[0].Value == "")
                                                                    {
                                                                        p = new Regex(@"[0-9]{4}年[\-]{2,3}至今");//2008年--至今
                                                                        q = p.Match(temp);
                                                                        r = q.Groups;
                                                                        if (r[0].Value == "")
                                                                        {
                                                                            p = new Regex(@"[0-9]{4}[\-]{1,2}至今");//2008-至今
                                                                            q = p.Match(temp);
                                                                            r = q.Groups;
                                                                            if (r[0].Value == "")
                                                                            {
                                                                                p = new Regex(@"[0-9]{4}\.[0-9]{1,2}~至今");//2008.10~至今
                                                                                q = p.Match(temp);
                                                                                r = q.Groups;
                                                                                if (r[0].Value == "")
                                                                                {
                                                                                    p = new Regex(@"[0-9]{4}\.[0-9]{1,2}~现在");//2008.10~现在
                                                                                    q = p.Match(temp);
                                                                                    r = q.Groups;
                                                                                    if (r[0].Value == "")
                                                                                    {
                                                                                        // This is the first class-based form. It accepts one
                                                                                        // or two of the listed dash and tilde characters
                                                                                        // between the month and 至今, covering mixes the exact
                                                                                        // forms above do not list.
                                                                                        p = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}至今");//2008年10月-至今
                                                                                        q = p.Match(temp);
                                                                                        r = q.Groups;
                                                                                        if (r[0].Value == "")
                                                                                        {
                                                                                            p = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}至今");//2008-10至今
                                                                                            q = p.Match(temp);
                                                                                            r = q.Groups;
                                                                                            if (r[0].Value == "")
                                                                                            {
                                                                                                // A six-digit year-month followed by a separator and
                                                                                                // 至今 covers compact starts such as '200802-至今'.
                                                                                                p = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}至今");//200802-至今
                                                                                                q = p.Match(temp);
                                                                                                r = q.Groups;
                                                                                                if (r[0].Value == "")
                                                                                                {
                                                                                                    p = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");//2008-10-至今
                                                                                                    q = p.Match(temp);
                                                                                                    r = q.Groups;
                                                                                                    if (r[0].Value == "")
                                                                                                    {
                                                                                                        p = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");//2008-10-至今
                                                                                                        q = p.Match(temp);
                                                                                                        r = q.Groups;
                                                                                                        if (r[0].Value == "")
                                                                                                        {
                                                                                                            p = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}至今");//2008/10至今
                                                                                                            q = p.Match(temp);
                                                                                                            r = q.Groups;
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
                                    }
                                }
                            }
                        }
                        // flag and index describe the date match inside temp. If no date pattern
                        // matches at all, they stay empty and 0, and the company step below then
                        // reads from the start of temp.
                        String flag = "";
                        int index = 0;
                        // Closed ranges are tried only when no "until now" form matched, again
                        // stopping at the first pattern that matches anywhere in temp. The exact
                        // 年月 and dotted forms come first; generic separator classes follow.
                        if (r[0].Value == "")
                        {
                            p = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");//2008年10月--2009年10月
                            q = p.Match(temp);
                            r = q.Groups;
                            if (r[0].Value == "")
                            {
                                p = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");//2008/8--2009/09
                                q = p.Match(temp);
                                r = q.Groups;
                                if (r[0].Value == "")
                                {
                                    p = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");//2008.8-2009.09
                                    q = p.Match(temp);
                                    r = q.Groups;
                                    if (r[0].Value == "")
                                    {
                                        p = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");//2008/8-2009/09
                                        q = p.Match(temp);
                                        r = q.Groups;
                                        if (r[0].Value == "")
                                        {
                                            p = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-[0-9]{4}年[0-9]{1,2}月");//2008年10月-2009年10月
                                            q = p.Match(temp);
                                            r = q.Groups;
                                            if (r[0].Value == "")
                                            {
                                                p = new Regex(@"[0-9]{4}\.[0-9]{1,2}—[0-9]{4}\.[0-9]{1,2}");//2014.05 – 2015.04
                                                q = p.Match(temp);
                                                r = q.Groups;
                                                if (r[0].Value == "")
                                                {
                                                    p = new Regex(@"[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");//2012年12月－2015年05月
                                                    q = p.Match(temp);
                                                    r = q.Groups;
                                                    if (r[0].Value == "")
                                                    {
                                                        p = new Regex(@"[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");//2008年10月-2009年10月
                                                        q = p.Match(temp);
                                                        r = q.Groups;
                                                        if (r[0].Value == "")
                                                        {
                                                            p = new Regex(@"[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");//2008年10月-2009年10月
                                                            q = p.Match(temp);
                                                            r = q.Groups;
                                                            if (r[0].Value == "")
                                                            {
                                                                p = new Regex(@"[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");//2008年10月至2009年10月
                                                                q = p.Match(temp);
                                                                r = q.Groups;
                                                                if (r[0].Value == "")
                                                                {
                                                                    p = new Regex(@"[0-9]{4}年[\-]{2,3}[0-9]{4}年");//2008年--2009年
                                                                    q = p.Match(temp);
                                                                    r = q.Groups;
                                                                    if (r[0].Value == "")
                                                                    {
                                                                        p = new Regex(@"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}\.[0-9]{1,2}");//2011.4~2014.08 
                                                                        q = p.Match(temp);
                                                                        r = q.Groups;
                                                                        if (r[0].Value == "")
                                                                        {
                                                                            p = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");//2008年10月-2009年10月
                                                                            q = p.Match(temp);
                                                                            r = q.Groups;
                                                                            //2008-01-16--2012-02-03
                                                                            if (r[0].Value == "")
                                                                            {
                                                                                // This is the generic form: year, separator, month
                                                                                // on both sides, e.g. '2008-01-2012-02' or
                                                                                // '2008/01-2012/02'. A hit sets mm because the
                                                                                // separator between the two dates may be the same
                                                                                // hyphen used inside each date.
                                                                                p = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");//2008-01-16--2012-02-03
                                                                                q = p.Match(temp);
                                                                                r = q.Groups;
                                                                                if (r[0].Value != "")
                                                                                {
                                                                                    mm = 1;
                                                                                }
                                                                                if (r[0].Value == "")
                                                                                {
                                                                                    p = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}");//2008-01-16--2012-02-
                                                                                    q = p.Match(temp);
                                                                                    r = q.Groups;
                                                                                    if (r[0].Value == "")
                                                                                    {
                                                                                        p = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}");//2008-01到2012-02
                                                                                        q = p.Match(temp);
                                                                                        r = q.Groups;
                                                                                        if (r[0].Value == "")
                                                                                        {
                                                                                            //2008-02-09--2009年12月
                                                                                            p = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}");//200802-200912
                                                                                            q = p.Match(temp);
                                                                                            r = q.Groups;
                                                                                            if (r[0].Value == "")
                                                                                            {
                                                                                                p = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");//2013-2016
                                                                                                q = p.Match(temp);
                                                                                                r = q.Groups;
                                                                                                if (r[0].Value == "")
                                                                                                {
                                                                                                    p = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");//2013-2016
                                                                                                    q = p.Match(temp);
                                                                                                    r = q.Groups;
                                                                                                    if (r[0].Value == "")
                                                                                                    {
                                                                                                        p = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");//2008-10至2009-10
                                                                                                        q = p.Match(temp);
                                                                                                        r = q.Groups;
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
                                }
                            }
                            // Split point: separators are looked up in a fixed order ('--', then
                            // 到, then '-', and so on), so a double hyphen wins over a single one.
                            // Example: '2008年10月--2009年10月' has '--' at position 8. strBegin is
                            // then '2008年10月', and strEnd is '--2009年10月', which the strip below
                            // turns into '2009年10月'.
                            if (r[0].Value != "")
                            {
                                int index0 = r[0].Value.IndexOf("--");
                                if (index0 < 0)
                                {
                                    index0 = r[0].Value.IndexOf("到");
                                }
                                if (index0 < 0)
                                {
                                    index0 = r[0].Value.IndexOf("-");
                                    // When mm is set and hyphens appear inside the dates, the
                                    // first '-' would split inside the begin date. The split point
                                    // is instead moved to the last character of a
                                    // year-separator-month-separator prefix. Example:
                                    // '2008-01-2012-02' first gives 4. The prefix '2008-01-' has
                                    // length 8, so index0 becomes 7 and strBegin is '2008-01'.
                                    if (index0 > 0 && mm == 1)
                                    {
                                        string mi = r[0].Value;
                                        p = new Regex(@"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}[～\-—–~]{1,2}");//2008-01-16--2012-02-
                                        q = p.Match(mi);
                                        GroupCollection mir = q.Groups;
                                        if (mir[0].Value != "")
                                        {
                                            index0 = mir[0].Value.Length - 1;
                                        }
                                    }
                                }
                                if (index0 < 0)
                                {
                                    index0 = r[0].Value.IndexOf("—");
                                }
                                if (index0 < 0)
                                {
                                    index0 = r[0].Value.IndexOf("–");
                                }
                                if (index0 < 0)
                                {
                                    index0 = r[0].Value.IndexOf("~");
                                }
                                if (index0 < 0)
                                {
                                    index0 = r[0].Value.IndexOf("～");
                                }
                                if (index0 < 0)//2008-02-09－2009年12月
                                {
                                    index0 = r[0].Value.IndexOf("－");
                                }
                                // 至 serves as the separator only when the match does not contain
                                // 至今. If none of the listed separators occurs, index0 stays -1.
                                if (index0 < 0 && r[0].Value.IndexOf("至今") < 0)
                                {
                                    index0 = r[0].Value.IndexOf("至");
                                }
                                w.strBegin = r[0].Value.Substring(0, index0);
                                w.strEnd = r[0].Value.Substring(index0, r[0].Value.Length - index0);
                                // An end part that starts with 到 loses only that character, so
                                // hyphens inside the end date survive: '到2012-02' becomes
                                // '2012-02'. Any other end part has every dash and tilde form
                                // stripped, which suits 年月 and dotted dates.
                                if (w.strEnd.Length > 2 && w.strEnd.Substring(0, 1) == "到")
                                {
                                    w.strEnd = w.strEnd.Substring(1, w.strEnd.Length - 1);
                                }
                                else
                                {
                                    w.strEnd = w.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                }
                                // For mm ranges, the end part is rebuilt from the raw match minus
                                // its leading separator, because the strip above also removed the
                                // hyphens inside the end date. Example: '-2012-02' would have
                                // become '201202' but is kept as '2012-02'.
                                if (mm == 1)
                                {
                                    w.strEnd = r[0].Value.Substring(index0, r[0].Value.Length - index0);
                                    w.strEnd = w.strEnd.Substring(1, w.strEnd.Length - 1);
                                }
                                // A leftover 至 from a 至 separator is removed, unless the end is
                                // the literal 至今.
                                if (w.strEnd.Trim() != "" && w.strEnd.IndexOf("至今") < 0)
                                {
                                    w.strEnd = w.strEnd.Replace("至", "");
                                }
                                // Only the length of this literal matters. Its prefix as long as
                                // the date match makes flag.Length equal to the match length, so
                                // index + flag.Length later points just past the date. Every
                                // closed-range pattern above matches at most 18 characters, which
                                // fits within the 22-character literal.
                                flag = "2011年04月--2011年04月----".Substring(0, r[0].Value.Length);
                                index = r[0].Index;
                                arrFlag.Add(new FlagItem(index, flag));
                            }

                        }
                        else
                        {
                            int index0 = r[0].Value.IndexOf("--");
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("到");
                            }
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("-");
                            }
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("–");
                            }
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("—");
                            }
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("~");
                            }
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("～");
                            }
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("－");
                            }
                            if (index0 < 0)
                            {
                                index0 = r[0].Value.IndexOf("至");
                            }
                            if (index0 > 0)
                            {
                                w.strBegin = r[0].Value.Substring(0, index0);
                                w.strEnd = "至今";
                            }
                            // The literal has 17 characters. The longest "until now" pattern above
                            // matches 12, so the prefix always fits, and flag.Length again equals
                            // the match length.
                            flag = "2011年04月--至今-----".Substring(0, r[0].Value.Length);
                            index = r[0].Index;
                            arrFlag.Add(new FlagItem(index, flag));
                        }

                        // title keeps the text of the date match. The company step uses it to
                        // remove the date from a short company string.
                        try
                        {
                            if (!Convert.IsDBNull(r[0].Value) && r[0].Value != null)
                            {
                                title = r[0].Value;
                            }
                        }
                        catch (Exception exc11)
                        { }
                        //判断起始时间是否重复
                        try
                        {
                            // Entries are deduplicated by their dates: an earlier entry with an
                            // identical begin and end counts as the same job. It is taken out of
                            // the list, this block's text is appended to its detail with line
                            // breaks inserted around the listed labels, and it is put back at the
                            // end. There, the last-entry comparison further down can merge this
                            // pass's result into it.
                            if (w.strBegin.Trim() != "" && w.strEnd.Trim() != "")
                            {
                                int i = 0;
                                for (i = 0; i < arrWork.Count; i++)
                                {
                                    TWork w1 = (TWork)arrWork[i];
                                    if (w1.strBegin == w.strBegin && w1.strEnd == w.strEnd)
                                    {
                                        arrWork.RemoveAt(i);
                                        w1.strDetail = w1.strDetail + temp.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                        // If the merged entry still has no title, one is guessed
                                        // from the first run of letters or CJK characters directly
                                        // followed by a yyyy.m date. The date and 未填写 are removed,
                                        // and GetWorkInfoTitleIndex may narrow the rest. Example:
                                        // '销售经理2009.11' gives '销售经理' before that narrowing.
                                        if (w1.strTitle.Trim() == "" && w1.strDetail.Trim() != "")
                                        {
                                            p = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]{4}\.[0-9]{1,2}");//2009.11
                                            q = p.Match(w1.strDetail.Trim());
                                            r = q.Groups;
                                            if (r[0].Value != "")
                                            {
                                                w1.strTitle = r[0].Value;
                                                p = new Regex(@"[0-9]{4}\.[0-9]{1,2}");//2009.11
                                                q = p.Match(w1.strTitle.Trim());
                                                r = q.Groups;
                                                if (r[0].Value.Trim() != "")
                                                {
                                                    w1.strTitle = w1.strTitle.Replace(r[0].Value.Trim(), "").Replace("未填写", "");

                                                    if (w1.strTitle.Trim() != "")
                                                    {
                                                        string titlee = "";
                                                        GetWorkInfoTitleIndex(w1.strTitle, ref titlee);
                                                        if (titlee.Trim() != "")
                                                        {
                                                            w1.strTitle = titlee;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        arrWork.Add(w1);
                                    }
                                }
                            }
                        }
                        catch (Exception ew1)
                        { }
                        //标记职业信息位置
                        //公司介绍：...所属行业：汽车/摩托车公司性质：合资公司规模：100-499人职位月薪（税前）：3001-5000元
                        string str1 = "公司介绍：";
                        int index1 = temp.IndexOf(str1);
                        arrFlag.Add(new FlagItem(index1, str1));

                        //所属行业：汽车/摩托车零配件和制动器
                        string str2 = "所属行业：";
                        int index2 = temp.IndexOf(str2);
                        arrFlag.Add(new FlagItem(index2, str2));

                        //公司性质：合资公司规模：100-499人职位月薪（税前）：3001-5000元
                        string str3 = "公司性质：";
                        int index3 = temp.IndexOf(str3);
                        arrFlag.Add(new FlagItem(index3, str3));

                        //公司规模：100-499人职位月薪（税前）：3001-5000元
                        string str4 = "公司规模：";
                        int index4 = temp.IndexOf(str4);
                        arrFlag.Add(new FlagItem(index4, str4));

                        //职位类别：技术主管
                        string str5 = "职位类别：";
                        int index5 = temp.IndexOf(str5);
                        arrFlag.Add(new FlagItem(index5, str5));

                        //汇报对象：...下属人数：5人
                        string str6 = "汇报对象：";
                        int index6 = temp.IndexOf(str6);
                        arrFlag.Add(new FlagItem(index6, str6));

                        //下属人数：5人
                        string str7 = "下属人数：";
                        int index7 = temp.IndexOf(str7);
                        arrFlag.Add(new FlagItem(index7, str7));

                        //职位月薪（税前）：3001-5000元工作地点：
                        string str8 = "职位月薪（税前）：";
                        int index8 = temp.IndexOf(str8);
                        arrFlag.Add(new FlagItem(index8, str8));

                        //工作地点：
                        string str9 = "工作地点：";
                        int index9 = temp.IndexOf(str9);
                        arrFlag.Add(new FlagItem(index9, str9));

                        //职责描述：...工作业绩及成果：
                        string str10 = "职责描述：";
                        int index10 = temp.IndexOf(str10);
                        arrFlag.Add(new FlagItem(index10, str10));

                        //工作业绩及成果：1)...
                        string str11 = "工作业绩及成果：";
                        int index11 = temp.IndexOf(str11);
                        arrFlag.Add(new FlagItem(index11, str11));

                        //月薪：04001-06000元企业性质/规模：外商独资/合资 / 五百人以上职能类别：
                        string str12 = "月薪：";
                        // Both the full-width and the ASCII colon form are accepted. Whichever
                        // form is tried last is recorded, even when it is also absent (as -1).
                        int index12 = temp.IndexOf(str12);
                        if (index12 < 0)
                        {
                            str12 = "月薪:";
                            index12 = temp.IndexOf(str12);
                        }
                        arrFlag.Add(new FlagItem(index12, str12));

                        //企业性质：合资50人-99人
                        string str13 = "企业性质：";
                        // 企业性质： is preferred. The combined 企业性质/规模： label is looked for only when
                        // it is missing.
                        int index13 = temp.IndexOf(str13);
                        if (index13 < 0)
                        {
                            str13 = "企业性质/规模：";
                            index13 = temp.IndexOf(str13);
                        }
                        arrFlag.Add(new FlagItem(index13, str13));

                        //工作描述：
                        string str14 = "工作描述：";
                        int index14 = temp.IndexOf(str14);
                        arrFlag.Add(new FlagItem(index14, str14));

                        //公司描述：
                        string str15 = "公司描述：";
                        int index15 = temp.IndexOf(str15);
                        arrFlag.Add(new FlagItem(index15, str15));

                        //公司行业：珠宝首饰4.5/5
                        string str16 = "公司行业：";
                        int index16 = temp.IndexOf(str16);
                        arrFlag.Add(new FlagItem(index16, str16));

                        //工作职责：
                        string str17 = "工作职责：";
                        // The 工作职责 forms are tried from the most specific to the bare word. The
                        // bare 工作职责 also occurs inside the longer forms, so trying it last keeps
                        // the longer label whenever one is present.
                        int index17 = temp.IndexOf(str17);

                        if (index17 < 0)
                        {
                            str17 = "工作职责和业绩：";
                            index17 = temp.IndexOf(str17);
                            if (index17 < 0)
                            {
                                str17 = "工作职责";
                                index17 = temp.IndexOf(str17);
                            }
                        }
                        arrFlag.Add(new FlagItem(index17, str17));

                        // 担任职务： replaces 职务： only when it is found after position 0. When the
                        // first 职务： is the one inside 担任职务：, both labels end at the same position,
                        // so the value start is unchanged; the longer label only moves the stop
                        // point two characters earlier.
                        string str18 = "职务：";
                        int index18 = temp.IndexOf(str18);
                        if (temp.IndexOf("担任职务：") > 0)
                        {
                            str18 = "担任职务：";
                            index18 = temp.IndexOf(str18);
                        }
                        arrFlag.Add(new FlagItem(index18, str18));

                        string str6a = "职位：";
                        int index6a = temp.IndexOf(str6a);
                        arrFlag.Add(new FlagItem(index6a, str6a));

                        // 规模: is recorded only when 公司规模： is absent.
                        if (index4 < 0)
                        {
                            string str4a = "规模:";
                            int index4a = temp.IndexOf(str4a);
                            arrFlag.Add(new FlagItem(index4a, str4a));
                        }

                        // 所在部门： or 部门： is recorded only when found after position 0. The final
                        // fallback, 部门:, is recorded even when absent.
                        string str19 = "所在部门：";
                        int index19 = temp.IndexOf(str19);
                        if (index19 > 0)
                        {
                            arrFlag.Add(new FlagItem(index19, str19));
                        }
                        else
                        {
                            str19 = "部门：";
                            index19 = temp.IndexOf(str19);
                            if (index19 > 0)
                            {
                                arrFlag.Add(new FlagItem(index19, str19));
                            }
                            else
                            {
                                str19 = "部门:";
                                index19 = temp.IndexOf(str19);
                                arrFlag.Add(new FlagItem(index19, str19));
                            }
                        }

                        //简介：
                        string str20 = "简介：";
                        int index20 = temp.IndexOf(str20);
                        arrFlag.Add(new FlagItem(index20, str20));


                        string str21 = "主要职责：";
                        int index21 = temp.IndexOf(str21);
                        arrFlag.Add(new FlagItem(index21, str21));

                        //工作内容：
                        string str22 = "工作内容：";
                        int index22 = temp.IndexOf(str22);
                        arrFlag.Add(new FlagItem(index22, str22));

                        //具体内容：
                        string str23 = "工作职责及内容：";
                        int index23 = temp.IndexOf(str23);
                        if (index23 < 0)
                        {
                            str23 = "工作职责及内容";
                            index23 = temp.IndexOf(str23);
                            if (index23 < 0)
                            {
                                str23 = "具体内容：";
                                index23 = temp.IndexOf(str23);
                            }
                        }
                        arrFlag.Add(new FlagItem(index23, str23));

                        //历任：
                        string strr1 = "历任：";
                        int indexr1 = temp.IndexOf(strr1);
                        arrFlag.Add(new FlagItem(indexr1, strr1));

                        string strr2 = "任职：";
                        int indexr2 = temp.IndexOf(strr2);
                        arrFlag.Add(new FlagItem(indexr2, strr2));

                        //职责：
                        if (index21 < 0 && index17 < 0)
                        {
                            string str24 = "职责：";
                            int index24 = temp.IndexOf(str24);
                            if (index24 < 0)
                            {
                                str24 = "职责";
                                index24 = temp.IndexOf(str24);
                            }
                            arrFlag.Add(new FlagItem(index24, str24));
                        }
                        // The position label falls back through 任职岗位：, 岗位：, 职位名称： and 职能. The last
                        // string tried is recorded, even if it is absent too.
                        string str25 = "任职岗位：";
                        int index25 = temp.IndexOf(str25);
                        if (index25 < 0)
                        {
                            str25 = "岗位：";
                            index25 = temp.IndexOf(str25);
                            if (index25 < 0)
                            {
                                str25 = "职位名称：";
                                index25 = temp.IndexOf(str25);
                                if (index25 < 0)
                                {
                                    str25 = "职能";
                                    index25 = temp.IndexOf(str25);
                                }
                            }
                        }
                        arrFlag.Add(new FlagItem(index25, str25));

                        //所在地区：西青区
                        string str26 = "所在地区：";
                        int index26 = temp.IndexOf(str26);
                        if (index26 < 0)
                        {
                            str26 = "负责区域：";
                            index26 = temp.IndexOf(str26);
                        }
                        arrFlag.Add(new FlagItem(index26, str26));

                        //单位名称：...主要产品：...
                        string str27 = "单位名称：";
                        int index27 = temp.IndexOf(str27);
                        arrFlag.Add(new FlagItem(index27, str27));

                        //主要产品：人民币、股指期货等衍生品的二级市场投资及交易
                        string str28 = "主要产品：";
                        int index28 = temp.IndexOf(str28);
                        arrFlag.Add(new FlagItem(index28, str28));

                        //汇报上级：...管理下级：...直线上级：
                        string str29 = "汇报上级：";
                        int index29 = temp.IndexOf(str29);
                        arrFlag.Add(new FlagItem(index29, str29));

                        string str30 = "管理下级：";
                        int index30 = temp.IndexOf(str30);
                        arrFlag.Add(new FlagItem(index30, str30));

                        //直线上级：
                        string str31 = "直线上级：";
                        int index31 = temp.IndexOf(str31);
                        if (index31 < 0)
                        {
                            str31 = "直接上级：";
                            index31 = temp.IndexOf(str31);
                        }
                        arrFlag.Add(new FlagItem(index31, str31));
                        // A company given by an explicit 单位名称： label takes precedence over the
                        // date anchor. The value runs to the nearest later stop point. If no label
                        // follows, min3 stays at 1000000, the length test fails and no company is
                        // taken. Example: '单位名称：A公司主要产品：债券' gives 'A公司', because 主要产品： at position
                        // 8 stops the cut.
                        if (index27 >= 0)//公司名称
                        {
                            int min3 = 1000000;
                            foreach (FlagItem f in arrFlag)
                            {
                                if (f.Index > index27 && f.Index < min3)
                                {
                                    min3 = f.Index;
                                }
                            }
                            if ((min3 - index27 - str27.Length) < temp.Length)//公司名称
                            {
                                w.strCompany = temp.Substring(index27 + str27.Length, min3 - index27 - str27.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        else if (index >= 0)
                        {
                            int min3 = 1000000;
                            foreach (FlagItem f in arrFlag)
                            {
                                if (f.Index > index && f.Index < min3)
                                {
                                    min3 = f.Index;
                                }
                            }
                            if ((min3 - index - flag.Length) < temp.Length)
                            {
                                String workLast = temp.Substring(index + flag.Length, min3 - index - flag.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                // A '|' after position 0 marks a company|title layout, and the
                                // company is the text before the first '|'. Example:
                                // '2008.8-2009.09A公司|销售经理工作描述：…' gives workLast 'A公司|销售经理' and
                                // company 'A公司'. With no '（' and no further '|', the title is
                                // '销售经理'.
                                int mj = workLast.IndexOf("|");
                                if (mj > 0)
                                {
                                    w.strCompany = workLast.Substring(0, mj);
                                    workLast = workLast.Substring(mj + 1, workLast.Length - mj - 1);
                                    mj = workLast.LastIndexOf("（");
                                    // A trailing full-width parenthesis is cut off before the
                                    // title is taken. This does not happen when the text contains
                                    // one of the listed city tags such as （北京）; those stay part of
                                    // the text and the branches below handle it.
                                    if (mj > 0 && workLast.IndexOf("（北京）") < 0 && workLast.IndexOf("（上海）") < 0 && workLast.IndexOf("（广州）") < 0 && workLast.IndexOf("（深圳）") < 0 && workLast.IndexOf("（杭州）") < 0 && workLast.IndexOf("（成都）") < 0 && workLast.IndexOf("（重庆）") < 0 && workLast.IndexOf("（南京）") < 0 && workLast.IndexOf("（苏州）") < 0 && workLast.IndexOf("（厦门）") < 0 && workLast.IndexOf("（大连）") < 0 && workLast.IndexOf("（武汉）") < 0)
                                    {
                                        workLast = workLast.Substring(0, mj);
                                        mj = workLast.IndexOf("|");
                                        if (mj > 0)
                                        {
                                            w.strTitle = workLast.Substring(mj + 1, workLast.Length - mj - 1);
                                        }
                                        else
                                        {
                                            w.strTitle = workLast;
                                        }
                                    }
                                    else if (workLast.IndexOf("|") > 0)
                                    {
                                        GetWorkInfoTitleIndex(workLast, ref w.strTitle);
                                        if (w.strTitle.Trim() == "")
                                        {
                                            int wr = workLast.IndexOf("人|");
                                            if (wr > 0 && wr < workLast.Length - 3)
                                            {
                                                w.strTitle = workLast.Substring(wr + 1, workLast.Length - wr - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                            }
                                            else
                                            {
                                                w.strTitle = workLast;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        w.strTitle = workLast;
                                    }
                                    // A title that still contains a hyphen, 元/月 or '|' looks like
                                    // a range, salary or separator, so GetWorkInfoTitleIndex is
                                    // run again on the whole block.
                                    if (w.strTitle.IndexOf("-") > 0 || w.strTitle.IndexOf("元/月") > 0 || w.strTitle.IndexOf("|") > 0)
                                    {
                                        GetWorkInfoTitleIndex(temp, ref w.strTitle);
                                    }
                                }
                                else
                                {
                                    // Without any '|', the whole text becomes the company when it
                                    // is under 40 characters, with the date text held in title
                                    // removed. Nothing is set when no date matched, since title is
                                    // then empty.
                                    if (workLast.Length < 40 && title.Trim() != "")
                                    {
                                        w.strCompany = workLast.Replace(title, "");
                                    }
                                }
                                // When a company was found but no title, the title is searched in
                                // three salary layouts in turn: 'name + amount + 元/月', '|name|月薪：'
                                // and '公司name|月薪：'. Only the letter or CJK run before the salary
                                // is kept. Example: '店长4500元/月' gives '店长' once the first salary
                                // match in the block is removed.
                                if (w.strCompany.Trim() != "" && w.strTitle.Trim() == "")//bartender|月薪
                                {
                                    p = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\/月");//bartender3000元/月
                                    q = p.Match(temp);
                                    r = q.Groups;
                                    if (r[0].Value != "")
                                    {
                                        w.strTitle = r[0].Value;
                                        p = new Regex(@"[0-9]+元\/月");//3000元/月
                                        q = p.Match(temp);
                                        r = q.Groups;
                                        if (r[0].Value != "")
                                        {
                                            w.strTitle = w.strTitle.Replace(r[0].Value, "").Replace("未填写", "");
                                        }
                                    }
                                    else
                                    {
                                        p = new Regex(@"\|[a-zA-Z\u4e00-\u9fa5]+\|月薪：");//|仓储翻译|月薪：
                                        q = p.Match(temp);
                                        r = q.Groups;
                                        if (r[0].Value != "")
                                        {
                                            w.strTitle = r[0].Value.Replace("|", "").Replace("月薪：", "");
                                        }
                                        else
                                        {
                                            p = new Regex(@"公司[a-zA-Z\u4e00-\u9fa5]+\|月薪：");//公司仓储翻译|月薪：
                                            q = p.Match(temp);
                                            r = q.Groups;
                                            if (r[0].Value != "")
                                            {
                                                w.strTitle = r[0].Value.Replace("公司", "").Replace("月薪：", "");
                                            }
                                        }

                                    }
                                }
                            }
                        }

                        // The value after 公司性质：, up to the next stop point, is stored in strCity
                        // with colons and '|' removed. As with the company, a label with no later
                        // stop point is skipped.
                        if (index3 >= 0)
                        {//公司性质
                            int min5 = 1000000;
                            foreach (FlagItem f in arrFlag)
                            {
                                if (f.Index > index3 && f.Index < min5)
                                {
                                    min5 = f.Index;
                                }
                            }
                            if ((min5 - index3 - str3.Length) < temp.Length)
                            {
                                w.strCity = temp.Substring(index3 + str3.Length, min5 - index3 - str3.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        // The detail is the block text after the first occurrence of the company
                        // name. A line break is inserted after each full stop and semicolon and
                        // before each known label. The name must occur after position 0; otherwise
                        // strDetail is not set in this step.
                        if (w.strCompany.Trim() != "")
                        {
                            int ff = temp.IndexOf(w.strCompany);
                            if (ff > 0)
                            {
                                w.strDetail = temp.Substring(ff + w.strCompany.Length, temp.Length - ff - w.strCompany.Length);
                                w.strDetail = w.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                // A '）' within the first 10 characters of the detail is taken as
                                // the end of a parenthetical right after the company name, and
                                // everything up to and including it is dropped.
                                ff = w.strDetail.IndexOf("）");
                                if (ff > 0 && ff < 10)
                                {
                                    w.strDetail = w.strDetail.Substring(ff + 1,w.strDetail.Length-ff-1);//工作八年（北京）
                                }
                            }
                        }
                        // An entry is kept through this branch only when a company or a title was
                        // found. When company, title and detail are all empty but the block has
                        // text, the fallback branch further down tries GetWorkInfoTitleIndex on
                        // the whole block instead.
                        if (w.strCompany.Trim() != "" || w.strTitle.Trim() != "")
                        {
                            w.strTitle = w.strTitle.Trim().Replace("|", "");
                            // The company is normalized by GetBaseInfo.FormatCompanyName, and any
                            // copy of the title inside it is removed. For example, 'A公司销售经理' with
                            // title '销售经理' leaves 'A公司'.
                            w.strCompany = GetBaseInfo.FormatCompanyName(w.strCompany.Trim());
                            if (w.strTitle.Trim() != "")
                            {
                                w.strCompany = w.strCompany.Trim().Replace(w.strTitle, "");
                            }
                            if (w.strTitle.Trim() == "")
                            {
                                // Without a title, labelled values are tried in this order: 职务 (or
                                // 担任职务), then 职位：, then the 岗位 fallbacks. Only the first label
                                // present is used, and its value must be non-empty and end at a
                                // later stop point.
                                try
                                {
                                    if (index18 >= 0)
                                    {
                                        int min1 = 1000000;
                                        foreach (FlagItem f in arrFlag)
                                        {
                                            if (f.Index > index18 && f.Index < min1&&f.Value!="任职")
                                            {
                                                min1 = f.Index;
                                            }
                                        }
                                        if (min1 - index18 - str18.Length < temp.Length && (min1 - index18 - str18.Length) > 0)
                                        {
                                            w.strTitle = temp.Substring(index18 + str18.Length, min1 - index18 - str18.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                        }
                                    }
                                    else if (index6a >= 0)
                                    {
                                        int min1 = 1000000;
                                        foreach (FlagItem f in arrFlag)
                                        {
                                            if (f.Index > index6a && f.Index < min1)
                                            {
                                                min1 = f.Index;
                                            }
                                        }
                                        if (min1 - index6a - str6a.Length < temp.Length && (min1 - index6a - str6a.Length) > 0)
                                        {
                                            w.strTitle = temp.Substring(index6a + str6a.Length, min1 - index6a - str6a.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                        }
                                    }
                                    else if (index25 >= 0)
                                    {
                                        int min1 = 1000000;
                                        foreach (FlagItem f in arrFlag)
                                        {
                                            if (f.Index > index25 && f.Index < min1)
                                            {
                                                min1 = f.Index;
                                            }
                                        }
                                        if (min1 - index25 - str25.Length < temp.Length && (min1 - index25 - str25.Length) > 0)
                                        {
                                            w.strTitle = temp.Substring(index25 + str25.Length, min1 - index25 - str25.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                        }
                                    }
                                    // A value over 30 characters is passed to
                                    // GetWorkInfoTitleIndex for a shorter title. If that returns
                                    // nothing, only the first 10 characters are kept.
                                    if (w.strTitle.Trim() != "" && w.strTitle.Length > 30)
                                    {
                                        string ti = "";
                                        GetWorkInfoTitleIndex(w.strTitle, ref ti);
                                        if (ti.Trim() != "")
                                        {
                                            w.strTitle = ti;
                                        }
                                        else
                                        {
                                            w.strTitle = w.strTitle.Substring(0, 10);
                                        }
                                    }
                                }
                                catch (Exception ewww)
                                { }
                            }//公司名（八年工作经验）
                            // A company string that holds a duration in full-width parentheses,
                            // '（N年' or '（N个月', is split. The text before the parenthesis stays as
                            // the company, and the text after the last '）', if any, becomes the
                            // title, overwriting any title found so far. Example: 'A公司（3年）销售'
                            // gives company 'A公司' and title '销售'.
                            try
                            {
                                p = new Regex(@"（[0-9]+年");
                                q = p.Match(w.strCompany);
                                r = q.Groups;
                                if (r[0].Value != "")
                                {
                                    string cp1 = w.strCompany.Substring(0, r[0].Index);
                                    int w1 = w.strCompany.LastIndexOf("）");
                                    if (w1 > 0 && w.strCompany.Length - w1 - 1 > 0)
                                    {
                                        w.strTitle = w.strCompany.Substring(w1 + 1, w.strCompany.Length - w1 - 1);
                                    }
                                    w.strCompany = cp1;
                                }
                                else
                                {
                                    p = new Regex(@"（[0-9]+个月");
                                    q = p.Match(w.strCompany);
                                    r = q.Groups;
                                    if (r[0].Value != "")
                                    {
                                        string cp2 = w.strCompany.Substring(0, r[0].Index);
                                        int w2 = w.strCompany.LastIndexOf("）");
                                        if (w2 > 0 && w.strCompany.Length - w2 - 1 > 0)
                                        {
                                            w.strTitle = w.strCompany.Substring(w2 + 1, w.strCompany.Length - w2 - 1);
                                        }
                                        w.strCompany = cp2;
                                    }
                                }
                            }
                            catch (Exception) { }

                            // When TitleCityIndex returns a positive index for the title and the
                            // title contains 年 or 月, company and title are exchanged. The title
                            // becomes the old company, and the company becomes the title's tail
                            // from that index, cut before any '['. If the title also contains 部
                            // and one of the listed city tags, the tail instead starts at the last
                            // 部门 or 部, and a leading 部 is dropped when more than three characters
                            // remain. Both paths jump to aa, skipping the reverse split below.
                            try
                            {
                                //公司名后面带职称券商华南分公司投资总监/总经理助理
                                if (w.strTitle.Trim() != "" && TitleCityIndex(w.strTitle) > 0)
                                {
                                    if (w.strTitle.IndexOf("年") > 0 || w.strTitle.IndexOf("月") > 0)
                                    {
                                        if (w.strTitle.IndexOf("部") > 0)
                                        {
                                            if (w.strTitle.IndexOf("（北京）") > 0
                                                || w.strTitle.IndexOf("（上海）") > 0
                                                || w.strTitle.IndexOf("（广州）") > 0
                                                || w.strTitle.IndexOf("（深圳）") > 0
                                                || w.strTitle.IndexOf("（成都）") > 0
                                                || w.strTitle.IndexOf("（重庆）") > 0
                                                || w.strTitle.IndexOf("（南京）") > 0
                                                || w.strTitle.IndexOf("（厦门）") > 0
                                                || w.strTitle.IndexOf("（杭州）") > 0
                                                || w.strTitle.IndexOf("（南京）") > 0
                                                || w.strTitle.IndexOf("（苏州）") > 0
                                                || w.strTitle.IndexOf("（无锡）") > 0
                                                || w.strTitle.IndexOf("（大连）") > 0
                                                )
                                            {
                                                string s4 = w.strTitle;
                                                int dddd = w.strTitle.LastIndexOf("部门");
                                                if (dddd < 0)
                                                {
                                                    dddd = w.strTitle.LastIndexOf("部");
                                                }
                                                s4 = s4.Substring(dddd, s4.Length - dddd);
                                                w.strTitle = w.strCompany;
                                                dddd = s4.IndexOf("[");
                                                if (dddd > 0)
                                                {
                                                    s4 = s4.Substring(0, dddd);
                                                }
                                                if (s4.Length > 3 && s4.Substring(0, 1) == "部")
                                                {
                                                    s4 = s4.Substring(1, s4.Length - 1);
                                                }
                                                w.strCompany = s4;
                                                goto aa;
                                            }
                                        }
                                        string s1 = w.strTitle;
                                        int d1 = TitleCityIndex(w.strTitle);
                                        s1 = s1.Substring(d1, s1.Length - d1);
                                        w.strTitle = w.strCompany;
                                        d1 = s1.IndexOf("[");
                                        if (d1 > 0)
                                        {
                                            s1 = s1.Substring(0, d1);
                                        }
                                        w.strCompany = s1;
                                        goto aa;
                                    }

                                }
                                // Reverse case: there is no title, and TitleCityIndex finds a
                                // position inside the company. The prefix before that position
                                // becomes the title only when it is shorter than the rest and
                                // contains none of 中国, 公司, '(' or '（'. The title is then removed
                                // from the company.
                                if (w.strTitle.Trim() == "" && TitleCityIndex(w.strCompany) > 0)
                                {
                                    int ddd = TitleCityIndex(w.strCompany);
                                    String ff1 = "";
                                    String ff2 = "";
                                    ff1 = w.strCompany.Substring(0, ddd);
                                    ff2 = w.strCompany.Replace(ff1, "");
                                    if (ff2.Length > ff1.Length && ff1.IndexOf("中国") < 0 && ff1.IndexOf("公司") < 0 && ff1.IndexOf("(") < 0 && ff1.IndexOf("（") < 0)
                                    {//劳动保障师（本人3年）
                                        w.strTitle = w.strCompany.Substring(0, ddd);
                                        w.strCompany = w.strCompany.Replace(w.strTitle, "");
                                    }
                                }
                                // Every route that still has a company but no title asks
                                // GetWorkInfoTitleIndex for one, first on the company and then on
                                // the whole block. The title it returns is removed from the
                                // company.
                                aa:
                                if (w.strCompany.Trim() != "" && w.strTitle.Trim() == "")
                                {
                                    GetWorkInfoTitleIndex(w.strCompany, ref w.strTitle);
                                    if (w.strTitle.Trim() != "")
                                    {
                                        string llll = "";
                                        // GetCompanyLastName supplies a position and the text
                                        // after it. When that position lies inside the name, the
                                        // title is removed only from that tail and the part before
                                        // the position is kept as it is; otherwise the title is
                                        // removed from the whole company.
                                        int gcl = GetCompanyLastName(w.strCompany, ref llll);
                                        if (gcl > 0 && gcl < w.strCompany.Length - 1)
                                        {
                                            w.strCompany = w.strCompany.Substring(0, gcl) + llll.Replace(w.strTitle, "");
                                        }
                                        else
                                        {
                                            w.strCompany = w.strCompany.Replace(w.strTitle, "");
                                        }
                                        if (w.strCompany.Trim() != "" && w.strTitle.Trim() != "")
                                            w.strCompany = w.strCompany.Replace(w.strTitle, "");
                                    }
                                    else
                                    {
                                        GetWorkInfoTitleIndex(temp, ref w.strTitle);
                                        if (w.strTitle.Trim() != "")
                                        {
                                            w.strCompany = w.strCompany.Replace(w.strTitle, "");//公司名后带职位
                                        }
                                    }
                                    if (w.strTitle.Trim() == "")
                                    {
                                        int lll = w.strCompany.IndexOf("有限公司");
                                        if (lll > 0 && w.strCompany.Length > lll + 1)
                                        {
                                            string ss = w.strCompany.Substring(lll, w.strCompany.Length - lll);
                                            if (ss.IndexOf("中国") < 0 && ss.IndexOf("公司") < 0)
                                            {
                                                w.strTitle = w.strCompany.Substring(lll, w.strCompany.Length - lll).Replace("有限公司", "");
                                                if (w.strTitle.Trim() != "")
                                                {
                                                    w.strCompany = w.strCompany.Replace(w.strTitle, "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e1) { }
                            // Final cleanup: commas are removed from the title. From the company,
                            // ASCII-parenthesized durations such as '(3年)' or '(8个月)' are removed,
                            // along with commas and '～'.
                            if (w.strTitle.Trim() != "")
                            {
                                w.strTitle = w.strTitle.Replace("，", "").Replace(",", "");
                            }
                            if (w.strCompany.Trim() != "")
                            {
                                //正则表达式去除(5年6个月)这样的时间字符串
                                w.strCompany = Regex.Replace(w.strCompany, @"\([0-9]{1,2}年[0-9]{0,1}月{0,1}\)", "");
                                w.strCompany = Regex.Replace(w.strCompany, @"\([0-9]{1,2}个月{0,1}\)", "");
                                w.strCompany = Regex.Replace(w.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}个月\)", "");
                                w.strCompany = Regex.Replace(w.strCompany, @"\([0-9]{1,2}个月\)", "");
                                w.strCompany = w.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                            }
                            // Detail layout: line breaks are inserted before enumerators such as
                            // 1、, （1） and 1), and before further section labels. The '\r\n\r\n'
                            // replacement is repeated twice, and each pass halves a run of breaks,
                            // so runs of up to four breaks collapse to one (4 becomes 2, then 1).
                            if (w.strDetail.Trim() != "")
                            {
                                w.strDetail = w.strDetail.Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                // When 1., 2. and 3. all appear, breaks are inserted before 1.
                                // through 16. Because '1.' also occurs inside '11.', that step
                                // turns '11.' into '1\r\n1.'. The next replacement turns such
                                // splits back into '\r\n11.', and the same for the numbers up to
                                // '\r\n19.'.
                                if (w.strDetail.IndexOf("1.") >= 0 && w.strDetail.IndexOf("2.") > 0 && w.strDetail.IndexOf("3.") > 0)
                                {
                                    w.strDetail = w.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    w.strDetail = w.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                }
                                // Breaks are collapsed again only when the detail contains no
                                // yyyy.m date.
                                p = new Regex(@"[0-9]{4}\.[0-9]{1,2}");
                                q = p.Match(w.strDetail);
                                r = q.Groups;                                
                                if (r[0].Value == "")
                                {
                                    w.strDetail = w.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                            }
                            // If the previous entry has the same begin and end, this pass's
                            // company and title fill only that entry's empty fields and its detail
                            // is extended. The pass then continues without adding a new entry.
                            // Entries missing either date are never merged this way.
                            if (arrWork.Count > 0 && w.strBegin.Trim() != "" && w.strEnd.Trim() != "")
                            {
                                try
                                {
                                    int ll = arrWork.Count - 1;
                                    TWork w0 = (TWork)arrWork[ll];
                                    if (w0.strBegin == w.strBegin && w0.strEnd == w.strEnd)
                                    {
                                        if (w0.strCompany == "" && w.strCompany != "")
                                        {
                                            ((TWork)arrWork[ll]).strCompany = w.strCompany;
                                        }
                                        if (w0.strTitle == "" && w.strTitle != "")
                                        {
                                            ((TWork)arrWork[ll]).strTitle = w.strTitle;
                                        }
                                        if (w.strDetail != "")
                                        {
                                            ((TWork)arrWork[ll]).strDetail = ((TWork)arrWork[ll]).strDetail + w.strDetail;
                                        }
                                        continue;
                                    }
                                }
                                catch (Exception ew) { }
                            }
                            // A title over 50 characters is narrowed through GetWorkInfoTitleIndex
                            // when that returns something; otherwise it is kept as it is.
                            if (w.strTitle.Trim() != "" && w.strTitle.Length > 50)
                            {
                                string fgdf = "";
                                GetWorkInfoTitleIndex(w.strTitle, ref fgdf);
                                if (fgdf != "")
                                {
                                    w.strTitle = fgdf;
                                }
                            }
                            // The trimmed company goes through FormatCompanyName after all the
                            // removals above, just before the entry is added.
                            if (w.strCompany.Trim() != "")
                            {
                                w.strCompany = FormatCompanyName(w.strCompany.Trim());
                            }

                            arrWork.Add(w);
                        }
                        else if (w.strCompany.Trim() == "" && w.strTitle.Trim() == "" && w.strDetail == "" && temp.Trim() != "")//2005.09 -- 2006.10公司名 职位
                        {
                            // Fallback for a block that has text but yielded no company, title or
                            // detail. GetWorkInfoTitleIndex returns a title and its position ji.
                            // The text before ji becomes the company, cut at the first comma or at
                            // 搜索同事. The begin and end dates, dash and tilde forms, colons, 现在, 从事
                            // and every 在 are then removed from it. The detail is the text after
                            // the title.
                            try
                            {
                                string su = "";
                                int ji = GetWorkInfoTitleIndex(temp, ref su);
                                if (su.Trim() != "" && ji > 0)
                                {
                                    w.strTitle = su;
                                    w.strCompany = temp.Substring(0, ji);
                                    if (w.strCompany.IndexOf("，") > 0)
                                    {
                                        int jc = w.strCompany.IndexOf("，");
                                        w.strCompany = w.strCompany.Substring(0, jc).Replace("至今", "");
                                    }
                                    else if (w.strCompany.IndexOf(",") > 0)
                                    {
                                        int jc = w.strCompany.IndexOf(",");
                                        w.strCompany = w.strCompany.Substring(0, jc).Replace("至今", "");
                                    }
                                    else if (w.strCompany.IndexOf("搜索同事") > 0)
                                    {
                                        int jc = w.strCompany.IndexOf("搜索同事");
                                        w.strCompany = w.strCompany.Substring(0, jc).Replace("至今", "");
                                    }
                                    if (w.strBegin.Trim() != "")
                                    {
                                        w.strCompany = w.strCompany.Replace(w.strBegin.Trim(), "");
                                    }
                                    if (w.strEnd.Trim() != "")
                                    {
                                        w.strCompany = w.strCompany.Replace(w.strEnd.Trim(), "");
                                    }
                                    w.strCompany = w.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在", "");
                                    w.strDetail = temp.Substring(ji + su.Length, temp.Length - ji - su.Length);
                                    w.strDetail = w.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // This entry is added only if no earlier entry has the same
                                    // non-empty begin and end. Unlike the merge above, a duplicate
                                    // here is dropped together with its text.
                                    bool flgs = false;
                                    foreach (TWork w1 in arrWork)
                                    {
                                        if (w1.strBegin.Trim() != "" && w1.strEnd.Trim() != "" && w1.strBegin == w.strBegin && w1.strEnd == w.strEnd)
                                        {
                                            flgs = true;
                                        }
                                    }
                                    if (flgs == false)
                                    {
                                        if (w.strDetail.Trim() != "")
                                        {
                                            w.strDetail = w.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        }
                                        if (w.strCompany != "")
                                        {
                                            //正则表达式去除(5年6月)这样的时间字符串
                                            w.strCompany = Regex.Replace(w.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}月\)", "");
                                            w.strCompany = Regex.Replace(w.strCompany, @"\([0-9]{1,2}月\)", "");
                                        }
                                        if (w.strCompany.Trim() != "")
                                        {
                                            w.strCompany = FormatCompanyName(w.strCompany.Trim());
                                        }
                                        arrWork.Add(w);
                                    }
                                }
                                else if (temp.Trim() != "" && w.strBegin != "" && w.strEnd != "")
                                {
                                    string pou = "";
                                    int ji2 = GetWorkInfoBigCompanyIndex(temp, ref pou);
                                    if (pou.Trim() != "" && ji2 > 0)
                                    {
                                        w.strCompany = pou;
                                        w.strDetail = temp.Substring(ji2+ pou.Length, temp.Length - ji2 - pou.Length);
                                        w.strDetail = w.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        bool flgs = false;
                                        foreach (TWork w1 in arrWork)
                                        {
                                            if (w1.strBegin.Trim() != "" && w1.strEnd.Trim() != "" && w1.strBegin == w.strBegin && w1.strEnd == w.strEnd)
                                            {
                                                flgs = true;
                                            }
                                        }
                                        if (flgs == false)
                                        {
                                            if (w.strDetail.Trim() != "")
                                            {
                                                w.strDetail = w.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                            }
                                            if (w.strCompany.Trim() != "")
                                            {
                                                w.strCompany = FormatCompanyName(w.strCompany.Trim());
                                            }
                                            arrWork.Add(w);
                                        }
                                    }
                                }
                            }
                            catch (Exception exxx) { }
                        }
                        // The loop stops here once strWorks is used up. Passes that ended with
                        // continue skip this check and are stopped by the while condition instead.
                        if (strWorks == "")
                        {
                            break;
                        }
                    }
                    catch(Exception eeee)
                    {
                        // Any exception within a pass ends parsing. The entries already in arrWork
                        // are kept and returned below.
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                // Reached only for exceptions outside a pass, such as a null strWorks failing the
                // first length check.
                return null;
            }
            return arrWork;
        }
    }
}
