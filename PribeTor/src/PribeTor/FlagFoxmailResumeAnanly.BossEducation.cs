/*
 * Splits the education part of a résumé text into entries and parses each entry into a TWork
 * record, collecting the records in the class field alEducation, which the method resets and
 * returns. Each pass of a loop does four things in order. It strips leading headings and bullet
 * marks. It finds where the next entry starts: at a "$$$$$" marker in selenium-saved text, through
 * ShoolBeginIndex, or at the first date pattern after the first character. It cuts the current
 * entry off and matches its date range, trying open-ended "至今" forms before closed ranges. Finally
 * it reads and cleans the school, degree, major, detail and enrollment flag. At most six entries
 * are parsed, and a failure ends the loop with whatever has been collected.
 */
using System;
using System.Collections;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Returns the field alEducation itself, which each call points at a new list, so a list
        /// returned earlier is not cleared by a later call. blAnanlyProject only decides whether
        /// text from a "专业描述" label replaces the entry detail. The Trim below sits outside every
        /// try block, so a null strWorks throws to the caller instead of producing an empty list.
        /// </summary>
        public System.Collections.ArrayList GetEducationalExperienceForAllForBoss(string strWorks, bool blAnanlyProject)
        {
            System.Text.RegularExpressions.Regex regex = null;
            System.Text.RegularExpressions.Match match = null;
            System.Text.RegularExpressions.GroupCollection gc = null;
            // Trimming first lets the selenium check below look for its marker at position 0.
            strWorks = strWorks.Trim();
            //selenium 保存的BOSS的工作经历
            bool blSeleniumWork =	false;
            // Selenium-saved text is recognised by a leading "$$$$$" plus a "#####" further on. In
            // that mode entries are split only at "$$$$$" markers, and the school name is read
            // from the text before "#####".
            if (strWorks.IndexOf("$$$$$") == 0 && strWorks.IndexOf("#####") > 0)
            {
                blSeleniumWork = true;
            }
            // objGetBaseInfo supplies GetMatchIndex, which the date search below uses to find
            // where the next entry begins.
            GetBaseInfo objGetBaseInfo = new GetBaseInfo();
            ClearHtml objClear = new ClearHtml();

            try
            {
                ArrayList alWork = new ArrayList();
                // The field is replaced inside the try, so even the outer catch returns a list
                // holding only entries from this call.
                alEducation = new ArrayList();
                // Counts passes. The check below breaks on the seventh, so at most six entries are
                // parsed and any text after them is ignored.
                int intCount = 0;
                // strWorks is consumed from the front: each pass cuts one entry off it. The loop
                // ends when nothing is left, when the pass limit is reached, or when a pass
                // throws.
                while (strWorks.Length > 0)
                {
                    try
                    {
                        intCount ++;
                        if (intCount > 6)
                        {
                            break;
                        }
                        // Each heading check below runs once per pass, in this fixed order. A
                        // heading is removed only if it is at the front when its own check comes,
                        // so a heading that an earlier check could have removed, but that is
                        // exposed only by a later removal, stays in the text.
                        if (strWorks.Trim() != "")
                        {
                            strWorks = strWorks.Trim();
                            if (strWorks.IndexOf("（由近及远）") == 0)
                            {
                                // "（由近及远）" is six characters, with each full-width bracket
                                // counting as one, so Substring(6) drops exactly the marker. Every
                                // later Substring likewise skips the length of the literal it
                                // tested, so changing a literal needs the same change to its
                                // count.
                                strWorks = strWorks.Substring(6, strWorks.Length - 6);
                            }
                            // Removes one leading mark (a colon, star, diamond, middle dot,
                            // asterisk or one of a few other characters) before the headings are
                            // checked. The same test runs again after them, because removing a
                            // heading can bring another mark to the front.
                            if (strWorks.Trim().IndexOf("：") == 0 || strWorks.Trim().IndexOf(":") == 0 || strWorks.Trim().IndexOf("★") == 0 || strWorks.Trim().IndexOf("◆") == 0 || strWorks.Trim().IndexOf("u") == 0 || strWorks.Trim().IndexOf("ü") == 0 || strWorks.Trim().IndexOf("于") == 0 || strWorks.Trim().IndexOf("·") == 0 || strWorks.Trim().IndexOf("*") == 0)
                            {
                                strWorks = strWorks.Substring(1, strWorks.Length - 1);
                            }
                            if (strWorks.IndexOf("在职时间：") == 0)
                            {
                                strWorks = strWorks.Substring(5, strWorks.Length - 5);
                            }
                            if (strWorks.IndexOf("时间/企业：") == 0)
                            {
                                strWorks = strWorks.Substring(6, strWorks.Length - 6);
                            }
                            if (strWorks.IndexOf("如下：") == 0)
                            {
                                strWorks = strWorks.Substring(3, strWorks.Length - 3);
                            }
                            if (strWorks.IndexOf("搜索同事") == 0)
                            {
                                strWorks = strWorks.Substring(4, strWorks.Length - 4);
                            }
                            /* add 5-14 */
                            if (strWorks.IndexOf("1.") == 0)
                            {
                                strWorks = strWorks.Substring(2, strWorks.Length - 2);
                            }
                            if (strWorks.IndexOf("I.") == 0)
                            {
                                strWorks = strWorks.Substring(2, strWorks.Length - 2);
                            }
                            if (strWorks.IndexOf("II.") == 0)
                            {
                                strWorks = strWorks.Substring(3, strWorks.Length - 3);
                            }
                            if (strWorks.IndexOf("III.") == 0)
                            {
                                strWorks = strWorks.Substring(4, strWorks.Length - 4);
                            }
                            if (strWorks.IndexOf("（按时间倒序方式）") == 0)
                            {
                                strWorks = strWorks.Substring(9, strWorks.Length - 9);
                            }
                            if (strWorks.IndexOf("WorkExperience") == 0)
                            {
                                strWorks = strWorks.Substring(14, strWorks.Length - 14);
                            }
                            if (strWorks.IndexOf("经经验验") == 0)
                            {
                                strWorks = strWorks.Substring(4, strWorks.Length - 4);
                            }
                            if (strWorks.IndexOf("一、") == 0)
                            {
                                strWorks = strWorks.Substring(2, strWorks.Length - 2);
                            }
                            if (strWorks.IndexOf("必填添加") == 0)
                            {
                                strWorks = strWorks.Substring(4, strWorks.Length - 4);
                            }
                            if (strWorks.IndexOf("开始填写）时间（年.月）单位名称部门职位年收入证明人及职务（三选一）") == 0)
                            {
                                // The literal tested here is 34 characters long, matching the 34
                                // removed. A wrong count would cut into the entry or leave part of
                                // the header behind.
                                strWorks = strWorks.Substring(34, strWorks.Length - 34);
                            }
                            if (strWorks.IndexOf("公司名称：起止年月：") == 0)
                            {
                                strWorks = strWorks.Substring(10, strWorks.Length - 10);
                            }
                            if (strWorks.IndexOf("时间：") == 0)
                            {
                                strWorks = strWorks.Substring(3, strWorks.Length - 3);
                            }
                            if (strWorks.IndexOf("Experience:") == 0)
                            {
                                strWorks = strWorks.Substring(11, strWorks.Length - 11);
                            }
                            if (strWorks.IndexOf("时期：") == 0)
                            {
                                strWorks = strWorks.Substring(3, strWorks.Length - 3);
                            }
                            if (strWorks.IndexOf("最长") == 0)
                            {
                                strWorks = strWorks.Substring(2, strWorks.Length - 2);
                            }
                            if (strWorks.IndexOf("背景：") == 0)
                            {
                                strWorks = strWorks.Substring(3, strWorks.Length - 3);
                            }
                            /* add end */
                            if (strWorks.IndexOf("Workexperience") == 0)
                            {
                                strWorks = strWorks.Substring(14, strWorks.Length - 14);
                            }
                            if (strWorks.IndexOf("│Educationexperience") == 0)
                            {
                                strWorks = strWorks.Substring(20, strWorks.Length - 20);
                            }
                            if (strWorks.IndexOf("工作背景") == 0)
                            {
                                strWorks = strWorks.Substring(4, strWorks.Length - 4);
                            }
                            // Removes a table header row (study period, school, major, degree,
                            // full-time) so the text starts with the row data.
                            if (strWorks.IndexOf("就读时间就读院校专业名称学历学位全日制") == 0)
                            {
                                strWorks = strWorks.Substring(19, strWorks.Length - 19);
                            }
                            if (strWorks.Trim().IndexOf("：") == 0 || strWorks.Trim().IndexOf(":") == 0 || strWorks.Trim().IndexOf("★") == 0 || strWorks.Trim().IndexOf("◆") == 0 || strWorks.Trim().IndexOf("u") == 0 || strWorks.Trim().IndexOf("ü") == 0 || strWorks.Trim().IndexOf("于") == 0 || strWorks.Trim().IndexOf("·") == 0 || strWorks.Trim().IndexOf("*") == 0)
                            {
                                strWorks = strWorks.Substring(1, strWorks.Length - 1);
                            }
                        }
                        ArrayList alTemp = new ArrayList();
                        // objWork is filled field by field below and is added to alEducation only
                        // when it ends up with a begin date, an end date and a school name.
                        TWork objWork = new TWork();
                        // intIndex is the start of the next entry, counted from the second
                        // character of strWorks. -1 means not found yet, and 100000 means there is
                        // no further entry, so the rest is taken as one.
                        int intIndex = -1;
                        // Set to 1 when the position comes from ShoolBeginIndex. That turns off
                        // the whole date-pattern search below, even when the call finds no
                        // position.
                        int intSchooL = 0;
                        if (blSeleniumWork)
                        {
                            // Searching from the second character skips the "$$$$$" that opens the
                            // current entry. Example: in "$$$$$A#####x$$$$$B" the next marker is
                            // at 12 in strWorks, so intIndex is 11 and the split below cuts at 12.
                            intIndex = strWorks.Substring(1, strWorks.Length - 1).IndexOf("$$$$$");
                            //没有查到分隔符
                            if (intIndex < 0)
                            {
                                // The sentinel keeps intIndex non-negative, so the school and date
                                // searches are skipped, and the split below sees it as take
                                // everything.
                                intIndex = 100000;
                            }
                        }
                        //在学校名称中寻找教育背景位置
                        if (intIndex < 0 && strWorks.Substring(0, 1) != "1" && strWorks.Substring(0, 1) != "2")
                        {
                            // Taken when the text does not start with the digit 1 or 2, that is,
                            // not with a year, for example when it starts with a school name. On
                            // an empty strWorks, Substring(0, 1) throws, and the catch around the
                            // pass ends the loop.
                            intSchooL = 1;
                            // ShoolBeginIndex gets the text after the first character and writes
                            // the position through the ref argument. If the position stays
                            // negative, the whole remainder becomes one entry, because the date
                            // search is off.
                            ShoolBeginIndex(strWorks.Substring(1, strWorks.Length - 1), ref intIndex);
                        }
                        // The date patterns below are tried in order until one gives a
                        // non-negative position, so earlier, narrower forms win over the broader
                        // ones after them. Each one searches only the text after the first
                        // character, so the date that opens the current entry does not count as
                        // the start of the next.
                        string strPattern = "[0-9]{4}年[0-9]{1,2}月\\-\\-";

                        /////add 2013-5-8
                        string strRex = "";
                        /////add end

                        if (intSchooL == 0)
                        {
                            if (intIndex < 0)
                            {
                                // GetMatchIndex returns a position in the text it was given, which
                                // begins one character into strWorks. A date found at p there
                                // therefore starts at p + 1 in strWorks, which is why the split
                                // below adds one.
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                // Dotted start dates such as "2014.9-", used only when the "年月--"
                                // form above found nothing.
                                strPattern = "[0-9]{4}\\.[0-9]{1,2}\\-";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                // Unlike the others, this form needs a whole range, as in
                                // "2010.09-2014.06" or "2010/9～2014/6". The patterns around it
                                // need only a start date followed by a separator.
                                strPattern = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}\\/[0-9]{1,2}[\\-―]{1}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}年[0-9]{1,2}月\\-";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            /////modify 2012-10-14
                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}年[0-9]{1,2}月–";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }
                            /////modify end

                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }
                            /////modify 2012-10-14
                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}年[0-9]{1,2}月至";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}年[\\-]{2,3}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }


                            if (intIndex < 0)
                            {
                                strPattern = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                // Six-digit year-month pairs, as in "201009-201406".
                                strPattern = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                // Year-only ranges whose years begin with 2, as in "2010-2014".
                                strPattern = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }

                            if (intIndex < 0)
                            {
                                // Year, separator and month followed by "到", as in "2010-09到".
                                strPattern = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                                intIndex = objGetBaseInfo.GetMatchIndex(strPattern, strWorks.Substring(1, strWorks.Length - 1), ref strRex);
                            }
                        }

                        string strTemp1 = "";
                        // A position of 0 is treated like none, so the current entry is never cut
                        // to a single character. Example: intIndex 19 makes strTemp1 the first 20
                        // characters, and strWorks keeps the rest for the next pass.
                        if (intIndex > 0 && intIndex != 100000)
                        {
                            strTemp1 = strWorks.Substring(0, intIndex + 1);
                            strWorks = strWorks.Substring(intIndex + 1, strWorks.Length - intIndex - 1);
                        }
                        else
                        {
                            // The whole remainder becomes the last entry, and emptying strWorks
                            // makes the check at the end of the pass break the loop.
                            strTemp1 = strWorks;
                            strWorks = "";
                        }

                        // blDay records which closed-range form matched. It is 1 for
                        // year-month-year-month with dashes, where the split must come after the
                        // start month. It is 191124 once only the slash-joined form at the end of
                        // the list is left, where "/" may be the split.
                        int blDay = 0;
                        //至今			
                        regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                        match = regex.Match(strTemp1);
                        gc = match.Groups;
                        if (gc[0].Value == "") 
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今"); ;
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}[\\-―]{1}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }
                        ////add 2012-5-10
                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}—至今"); ;
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }
                        ////add end
                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }
                        ////add 2012-10-31
                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }
                        ////add end
                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[\\-]{2,3}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }
                        ////add 2012-10-31
                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[\\-]{1,2}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }
                        ////add end
                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            // The only open-ended form that accepts "现在" instead of "至今", and only
                            // after a tilde.
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        if (gc[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                        }

                        string strDate = "";
                        int index = 0;
                        // Reached only when the entry holds no open-ended date.
                        if (gc[0].Value == "")                    
                        {
                            #region 一段时间
                            // Closed ranges, again in order with the first match winning. For
                            // example, "2010年9月--2014年6月" is caught here by the first pattern.
                            regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                            match = regex.Match(strTemp1);
                            gc = match.Groups;
                            /////add 8-11
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}[\\-―]{1}[0-9]{4}\\/[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            ////add 2012-8-28	
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            ////add end
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            ////add 2012-8-28
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            /////enable 2012-12-26
                            if (gc[0].Value == "")
                            {
                                // This form matches dash-joined dates such as "2010-09-2014-06",
                                // where the first "-" lies inside the start date. blDay = 1 makes
                                // the split below look for the separator after the month instead.
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                                if (gc[0].Value != "")
                                {
                                    blDay = 1;
                                }
                            }
                            /////enable 2012-12-26
                            if (gc[0].Value == "")
                            {
                                // Ranges of a year and a separator without months, as in
                                // "2010.-2014.".
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            /////add 2013-11-20
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            /////add end

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }

                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("2[0-9]{3}年[～\\-—–~]{1,2}2[0-9]{3}年");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            /////add 2012-9-5
                            if (gc[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            /////add end
                            if (gc[0].Value == "")
                            {
                                // Set before this last pattern is tried, so blDay is 191124
                                // whenever the search gets this far. It matters only if the
                                // pattern matches, since otherwise the split block below is
                                // skipped.
                                blDay = 191124;
                                regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}\\/[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                            }
                            #endregion
                            if (gc[0].Value != "")
                            {
                                // The split is the first separator found in this order: "--", "/"
                                // (slash-joined form only), "到", "-", the long dashes and tildes,
                                // "至" and finally ".". The order matters because a later separator
                                // can also occur inside one of the dates.
                                index = gc[0].Value.IndexOf("--");
                                // Only for the slash-joined form. Example: "2010-09/2014-06"
                                // splits at 7, giving strBegin "2010-09" and, once the "/" is
                                // dropped below, strEnd "2014-06".
                                if (index < 0 && blDay == 191124)
                                {
                                    index = gc[0].Value.IndexOf("/");
                                }
                                // Example: "2010.09到2014.06" splits at 7 on "到", and the leading
                                // "到" is dropped below, leaving "2014.06".
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("到");
                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("-");
                                    // A "-" at 4 sits right after the year, inside the start date.
                                    // A later "至" then marks the real split.
                                    if (index > 0 && index == 4)
                                    {
                                        int index2 = gc[0].Value.IndexOf("至");
                                        if (index2 > index)
                                        {
                                            index = index2;
                                        }
                                    }
                                    // For blDay 1 the split moves to the separator after the start
                                    // month. For "2010-09-2014-06" the prefix pattern matches
                                    // "2010-09-", so index becomes 7, strBegin is "2010-09", and
                                    // further down strEnd becomes "2014-06".
                                    if (index > 0 && blDay == 1)
                                    {
                                        string strDateTemp1 = gc[0].Value;
                                        regex = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
                                        match = regex.Match(strDateTemp1);
                                        System.Text.RegularExpressions.GroupCollection gcDay = match.Groups;
                                        if (gcDay[0].Value != "")
                                        {
                                            index = gcDay[0].Value.Length - 1;
                                        }
                                    }

                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("—");
                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("–");
                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("~");
                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("～");
                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("－");
                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf("―");
                                }
                                if (index < 0 && gc[0].Value.IndexOf("至今") < 0)
                                {
                                    index = gc[0].Value.IndexOf("至");
                                }
                                if (index < 0)
                                {
                                    index = gc[0].Value.IndexOf(".");
                                }
                                // strBegin is everything before the split, and strEnd starts with
                                // the separator. Example: "2010年9月--2014年6月" splits at 7 into
                                // "2010年9月" and "--2014年6月", and the cleanup below turns the
                                // latter into "2014年6月".
                                objWork.strBegin = gc[0].Value.Substring(0, index);
                                objWork.strEnd = gc[0].Value.Substring(index, gc[0].Value.Length - index);
                                // A leading "到" or "/" is cut off as one character. Otherwise
                                // every dash and tilde kind is removed from the whole end text,
                                // and leading dots are trimmed. Example: "2010-09至2014-06" splits
                                // at "至" (7), giving "至2014-06". This becomes "至201406" here, and
                                // "201406" once "至" is removed below.
                                if (objWork.strEnd.Length > 2 && (objWork.strEnd.Substring(0, 1) == "到" || objWork.strEnd.Substring(0, 1) == "/"))
                                {
                                    objWork.strEnd = objWork.strEnd.Substring(1, objWork.strEnd.Length - 1).ToString();
                                }
                                else
                                {
                                    objWork.strEnd = objWork.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "").Replace("―", "").TrimStart('.');
                                }
                                // For blDay 1 the dash removal above is replaced: strEnd is cut
                                // from the match again and only its first character is dropped. So
                                // "-2014-06" becomes "2014-06" instead of "201406".
                                if (blDay == 1)
                                {
                                    objWork.strEnd = gc[0].Value.Substring(index, gc[0].Value.Length - index);
                                    objWork.strEnd = objWork.strEnd.Substring(1, objWork.strEnd.Length - 1);
                                }
                                // Removes a "至" left at the front of the end date. "至今" is kept
                                // whole.
                                if (objWork.strEnd.Trim() != "" && objWork.strEnd.IndexOf("至今") < 0)
                                {
                                    objWork.strEnd = objWork.strEnd.Replace("至", "");
                                }
                                strDate = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
                                index = gc[0].Index;
                                alTemp.Add(new FlagItem(index, strDate));
                            }
                        }
                        else
                        {
                            #region 一段时间
                            // The same separator search for the open-ended match, without the
                            // slash and blDay cases. "至" comes last, so "2015年3月至今" splits at 7
                            // and strBegin is "2015年3月".
                            index = gc[0].Value.IndexOf("--");
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("到");
                            }
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("-");
                                // A "-" at position 4 lies inside the start date, as in
                                // "2010-09至今". When a "至" comes later, the split moves there, or to the "-" just
                                // before it, as in "2010-09-至今".
                                if (index == 4)
                                {
                                    int index2 = gc[0].Value.IndexOf("至");
                                    if (index2 > index + 1)
                                    {
                                        index = index2;
                                        if (gc[0].Value.Substring(index - 1, 1) == "-")
                                        {
                                            index = index - 1;
                                        }
                                    }
                                }
                            }
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("–");
                            }
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("—");
                            }
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("~");
                            }
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("～");
                            }
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("－");
                            }
                            if (index < 0)
                            {
                                index = gc[0].Value.IndexOf("至");
                            }
                            // Only a separator after the first character sets the dates. The end
                            // is then "至今" for every open-ended form, including those written with
                            // "现在".
                            if (index > 0)
                            {
                                objWork.strBegin = gc[0].Value.Substring(0, index);
                                objWork.strEnd = "至今";
                            }
                            strDate = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
                            index = gc[0].Index;
                            alTemp.Add(new FlagItem(index, strDate));
                            #endregion
                        }
                        try
                        {
                            if (!System.Convert.IsDBNull(gc[0].Value) && gc[0].Value != null)
                            {
                                string strBegin = gc[0].Value;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Errors while reading the fields are swallowed. Adding to alEducation is
                        // the last step, so an entry that fails before it is dropped, and the loop
                        // goes on with the next one.
                        try
                        {
                   
                            if (blSeleniumWork)
                            {
                                // In selenium text the school is whatever precedes the first
                                // "#####", with the "$$$$$" marker removed.
                                int intPos11 = strTemp1.IndexOf("#####");
                                if (intPos11 > 0)
                                {
                                    objWork.strCompany = strTemp1.Substring(0, intPos11).Replace("$$$$$", "");
                                    if (objWork.strBegin.Trim() != "")
                                    {
                                        // The department comes from the text before the start
                                        // date, after the school name is removed. It is kept only
                                        // if 1 to 29 characters remain, and then the markers and
                                        // the degree words 硕士, 本科, 博士 and 大专 are stripped from it.
                                        intPos11 = strTemp1.IndexOf(objWork.strBegin.Trim());
                                        if (intPos11 > 0)
                                        {
                                            string strTemp2 = strTemp1.Substring(0, intPos11);
                                            strTemp2 = strTemp2.Replace(objWork.strCompany, "");
                                            if (strTemp2.Length > 0 && strTemp2.Length < 30)
                                            {
                                                objWork.strDept = strTemp2.Replace("#####", "").Replace("$$$$$", "").Replace("硕士", "").Replace("本科", "").Replace("博士", "").Replace("大专", "");
                                            }
                                        }
                                    }
                                }
                        
                            }
                            // Only entries with both a begin and an end date are read further. The
                            // others are never added.
                            if (objWork.strBegin.Trim() != "" && objWork.strEnd.Trim() != "")
                            {
                                ////add 8-11
                                if (objWork.strCompany.Trim() == "")
                                {
                                    // The run is greedy, so the match ends at the last pair of
                                    // school characters in the run. It can start with date
                                    // characters, since 年, 月, 至 and 今 lie in the same CJK range.
                                    // Example: in "2010年9月--2014年6月北京大学" the match is "月北京大学", and
                                    // the leading "月" is stripped further down.
                                    regex = new System.Text.RegularExpressions.Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学院校分]{2}");
                                    match = regex.Match(strTemp1);
                                    gc = match.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        objWork.strCompany = gc[0].Value.Replace("学学", "学");
                                    }
                                    else
                                    {
                                        // A fallback that also accepts "中" among the closing
                                        // characters. It is tried only when the pattern above
                                        // finds nothing.
                                        regex = new System.Text.RegularExpressions.Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学中院校]{2}");
                                        match = regex.Match(strTemp1);
                                        gc = match.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            objWork.strCompany = gc[0].Value.Replace("学学", "学");
                                        }
                                    }
                                }
                                if (objWork.strCompany.Trim() == "")
                                {
                                    // The last fallback, for names ending in 初中, 职中 or 高中. A name
                                    // the match doubles, such as "高中高中", is collapsed back to one.
                                    regex = new System.Text.RegularExpressions.Regex("[a-zA-Z\\u4e00-\\u9fa5]+[初职高中]{2}");
                                    match = regex.Match(strTemp1);
                                    gc = match.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        objWork.strCompany = gc[0].Value.Replace("高中高中", "高中").Replace("职中职中", "职中").Replace("初中初中", "初中");
                                    }
                                }
                                ////end
                                int intPosEduIndex = GetEducationalExperienceInfoEducationIndex(strTemp1, ref objWork.strTitle);
                                // Each helper writes a text through its ref argument (strTitle,
                                // then strDept) and returns a position. The code treats that
                                // position as where the text starts in strTemp1, and the detail is
                                // whatever follows the later of the two.
                                int intPosMajorIndex = GetEducationalExperienceInfoMajorIndex(strTemp1, ref objWork.strDept);
                                // Positions of 0 or below do not count, and when both positions
                                // are equal no detail is taken.
                                if (intPosEduIndex > 0 && intPosEduIndex > intPosMajorIndex)
                                {
                                    if (strTemp1.Length - intPosEduIndex - objWork.strTitle.Length > 0)
                                    {
                                        objWork.strDetail = strTemp1.Substring(intPosEduIndex + objWork.strTitle.Length, strTemp1.Length - intPosEduIndex - objWork.strTitle.Length);
                                    }
                                }
                                else
                                {
                                    if (intPosMajorIndex > 0 && intPosMajorIndex > intPosEduIndex)
                                    {
                                        if (strTemp1.Length - intPosMajorIndex - objWork.strDept.Length > 0)
                                        {
                                            objWork.strDetail = strTemp1.Substring(intPosMajorIndex + objWork.strDept.Length, strTemp1.Length - intPosMajorIndex - objWork.strDept.Length);
                                        }
                                    }
                                }

                                if (objWork.strDetail != "")
                                {
                                    // Line breaks go after sentence and clause ends (。 ； ;) and
                                    // before each listed label, so every label starts its own
                                    // line.
                                    objWork.strDetail = objWork.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：","\r\n职责描述：").Replace("工作业绩及成果：","\r\n工作业绩及成果：").Replace("工作描述：","\r\n工作描述：");
                                }
                                // Each check below strips one leading piece left over from the
                                // text in front of the school name: a date character (月, 年), a
                                // yes/no character (是, 否), or an ongoing marker (至今, 现在). Each
                                // runs only while the name is longer than two characters.
                                if (objWork.strCompany != "" && objWork.strCompany.Length > 2)
                                {
                                    if (objWork.strCompany.Length > 2)
                                    {
                                        if (objWork.strCompany.Substring(0, 1) == "月" || objWork.strCompany.Substring(0, 1) == "年")
                                        {
                                            objWork.strCompany = objWork.strCompany.Substring(1, objWork.strCompany.Length - 1);
                                        }
                                    }
                                    if (objWork.strCompany.Length > 2)
                                    {
                                        if (objWork.strCompany.Substring(0, 1) == "是" || objWork.strCompany.Substring(0, 1) == "否")
                                        {
                                            objWork.strCompany = objWork.strCompany.Substring(1, objWork.strCompany.Length - 1);
                                        }
                                    }
                                    if (objWork.strCompany.Length > 2)
                                    {
                                        if (objWork.strCompany.Substring(0, 2) == "至今" || objWork.strCompany.Substring(0, 2) == "现在")
                                        {
                                            objWork.strCompany = objWork.strCompany.Substring(2, objWork.strCompany.Length - 2);
                                        }
                                    }
                                    ///////add 2012-5.21
                                    if (objWork.strCompany.Length > 5 && objWork.strCompany.Substring(objWork.strCompany.Length - 2, 2) == "学大")
                                    {
                                        // A name ending in "学大" is matched again without those two
                                        // characters, keeping the first school-like run. Example:
                                        // "北京大学学大" gives "北京大学".
                                        string strRext = objWork.strCompany.Substring(0, objWork.strCompany.Length - 2);
                                        regex = new System.Text.RegularExpressions.Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学院校]{2}");
                                        match = regex.Match(strRext);
                                        gc = match.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            objWork.strCompany = gc[0].Value;
                                        }
                                        else
                                        {
                                            regex = new System.Text.RegularExpressions.Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学中院校]{2}");
                                            match = regex.Match(strRext);
                                            gc = match.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                objWork.strCompany = gc[0].Value;
                                            }
                                        }
                                    }
                                    // A trailing single "大" is dropped, so "北京大学大" (too short for
                                    // the step above) becomes "北京大学".
                                    if (objWork.strCompany.Length > 2 && objWork.strCompany.Substring(objWork.strCompany.Length - 1, 1) == "大")
                                    {
                                        objWork.strCompany = objWork.strCompany.Substring(0, objWork.strCompany.Length - 1);
                                    }
                                    /////add end
                                }
                                // The 统招 status goes into strIndustry as "是" or "否": first from an
                                // explicit "统招：是/否", otherwise from the bare words. "非统招" is
                                // checked first because it contains "统招". Both word checks need a
                                // position above 0, so the word at the very start of the entry is
                                // not counted.
                                regex = new System.Text.RegularExpressions.Regex("统招[\\:：]{0,1}[是否]{1}");
                                match = regex.Match(strTemp1);
                                gc = match.Groups;
                                if (gc[0].Value != "")
                                {
                                    // Regex.Replace removes the label and its optional colon,
                                    // leaving only the answer character.
                                    objWork.strIndustry = System.Text.RegularExpressions.Regex.Replace(gc[0].Value, "统招[\\:：]{0,1}", "");
                                }
                                else
                                {
                                    if (strTemp1.IndexOf("非统招") > 0)
                                    {
                                        objWork.strIndustry = "否";
                                    }
                                    else if (strTemp1.IndexOf("统招") > 0)
                                    {
                                        objWork.strIndustry = "是";
                                    }
                                }
                                int intPos11 = strTemp1.IndexOf("专业描述");
                                if (intPos11 > 0 && intPos11 < strTemp1.Length)
                                {
                                    // With blAnanlyProject set, the detail becomes the text from
                                    // the "专业描述" label to the end of the entry. Over 200
                                    // characters it is cut to 190, so 250 characters become 190
                                    // while 195 stay 195, and then FormatCompanyDetail runs on it.
                                    if (blAnanlyProject)
                                    {
                                        objWork.strDetail = strTemp1.Substring(intPos11, strTemp1.Length - intPos11);
                                        if (objWork.strDetail.Length > 200)
                                            objWork.strDetail = objWork.strDetail.Substring(0, 190);
                                        objWork.strDetail = FormatCompanyDetail(objWork.strDetail);
                                    }
                                }
                                // Entries without a school name are never added.
                                if (objWork.strCompany.Trim() != "")
                                {
                                    if (objWork.strDept.Trim() == "" && objWork.strBegin.Trim() != "")
                                    {
                                        // If the department is still empty and the school name
                                        // starts the entry, the text between the end of the name
                                        // and the start date becomes the department. Example:
                                        // "北京大学计算机2010.09-2014.06" gives "计算机".
                                        int intPos1 = strTemp1.IndexOf(objWork.strCompany.Trim());
                                        if (intPos1 == 0)
                                        {
                                            int intPos2 = strTemp1.IndexOf(objWork.strBegin.Trim());
                                            if (intPos2 > 0 && intPos2 > intPos1 + objWork.strCompany.Length)
                                            {
                                                objWork.strDept = strTemp1.Substring(intPos1 + objWork.strCompany.Length, intPos2 - intPos1 - objWork.strCompany.Length);
                                            }
                                        }
                                    }
                                    // "丨" is removed only after the lookup above, which searches
                                    // for the name in the entry as it appears there.
                                    objWork.strCompany = objWork.strCompany.Replace("丨", "");
                                    /////add 2012-4.17
                                    if (objWork.strDept == "" || objWork.strDept == "英语" || objWork.strDept == "法语" || objWork.strDept == "信息工程" || objWork.strDept == "交通工程" || objWork.strDept == "建筑" || objWork.strDept == "建筑学")
                                    {
                                        // Runs when the department is empty or one of the listed
                                        // major names, and both school and title are known. The
                                        // department is then replaced by the text between the end
                                        // of the school name and the start of strTitle. If the
                                        // school is found at position 0, intPos12 stays 0, the
                                        // check below fails, and nothing changes.
                                        if (objWork.strCompany.Trim() != "" && objWork.strTitle.Trim() != "")
                                        {
                                            int intPos12 = strTemp1.IndexOf(objWork.strCompany);
                                            if (intPos12 > 0)
                                            {
                                                intPos12 = intPos12 + objWork.strCompany.Length;
                                            }
                                            int intPos23 = strTemp1.IndexOf(objWork.strTitle);
                                            if (intPos12 > 0 && intPos12 < intPos23)
                                            {
                                                objWork.strDept = strTemp1.Substring(intPos12, intPos23 - intPos12);
                                            }
                                        }
                                    }

                                    objWork.strCompany = objWork.strCompany.Trim();
                                    if (objWork.strCompany != "" && objWork.strCompany.Length >= 4)
                                    {
                                        // Cuts a name that repeats itself: the first two
                                        // characters are searched for from position 2 on, and the
                                        // name ends where they come again. Example: "北京大学北京大学"
                                        // finds "北京" at 2 of "大学北京大学", so the first 4 characters,
                                        // "北京大学", are kept. A repeat right at position 2 gives 0
                                        // and is left alone.
                                        int index4 = objWork.strCompany.Substring(2, objWork.strCompany.Length - 2).IndexOf(objWork.strCompany.Substring(0, 2));
                                        if (index4 > 0)
                                        {
                                            objWork.strCompany = objWork.strCompany.Substring(0, index4 + 2);
                                        }
                                    }
                                    // The department gets the same repeat cut as the school name,
                                    // after trimming and removing "#####".
                                    objWork.strDept = objWork.strDept.Trim().Replace("#####", "");
                                    if (objWork.strDept != "" && objWork.strDept.Length >= 4)
                                    {
                                        int index5 = objWork.strDept.Substring(2, objWork.strDept.Length - 2).IndexOf(objWork.strDept.Substring(0, 2));
                                        if (index5 > 0)
                                        {
                                            objWork.strDept = objWork.strDept.Substring(0, index5 + 2);
                                        }
                                    }

                                    // Reached only with a begin date, an end date and a school
                                    // name set.
                                    alEducation.Add(objWork);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // The loop ends once the split has consumed all the remaining text.
                        // Otherwise the next pass parses what is left.
                        if (strWorks == "")
                        {
                            break;
                        }
                    }
                    catch(Exception)
                    {
                        // Any exception outside the field-reading try ends the loop, and entries
                        // already added stay in the list.
                        break;
                    }
                }
                return alEducation;
            }
            catch (Exception)
            {
                // Returns the field, holding whatever entries were added before the failure.
                return alEducation;
            }
        }
    }
}
