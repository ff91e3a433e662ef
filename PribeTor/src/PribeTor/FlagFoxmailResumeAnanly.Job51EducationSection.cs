/*
 * Turns a block of education-history text into TWork records, up to one per entry, stored in the
 * class field alEducation and returned. A loop of at most 20 passes strips headings and bullet
 * marks from the front of the remaining text. It then finds where the next entry begins, using a
 * "$$$" marker, the ShoolBeginIndex helper or the first date regex that matches, and cuts the
 * current segment off. The segment is matched against ongoing ranges ending in 至今 or 现在 before
 * closed ranges, and the matched range is split into begin and end dates. With both dates present,
 * regexes and the degree and major index helpers pull out the school name, degree, major, detail
 * text and a 统招 flag. The regex variables aa1, ab1 and ac1 are shared by every step, so each step
 * reads whatever match the previous cascade left in ac1.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;

using HtmlAgilityPack;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Data.SqlClient;

using System.Text.RegularExpressions;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Returns alEducation holding one record for each entry in which a school name and both
        /// dates were found. When blNewWord51job is true, entries are cut only at "$$$" markers.
        /// iNew51job equal to 1 makes a split found by ShoolBeginIndex be used as is, without the
        /// heading and joining checks further down. An exception inside the loop ends parsing but
        /// keeps the records gathered so far, so a partial list is a normal result.
        /// </summary>
        public ArrayList GetEducationalExperienceForAll51job(string strWorks, bool blNewWord51job, int iNew51job)
        {
            // Shared by every regex step in the loop. ac1 holds the groups of the last Match
            // tried. An empty ac1[0].Value is how each cascade tests for no match, because a
            // failed Match yields an empty Groups[0] value. Later steps read ac1 as the previous
            // cascade left it, so reordering the cascades changes which match the later code sees.
            Regex aa1;
            Match ab1;
            GroupCollection ac1;
            {
                // The trim happens before the try, so a null strWorks throws here and reaches the
                // caller instead of producing an empty list.
                strWorks = strWorks.Trim();
                // GetBaseInfo supplies GetMatchIndex, which every split search below relies on for
                // a position, with negative meaning not found.
                GetBaseInfo tool = new GetBaseInfo();
                ClearHtml clearhtml = new ClearHtml();
                try
                {
                    ArrayList alWorkGroup = new ArrayList();
                    // The field is pointed at a new list on every call, so records from an earlier
                    // call are not mixed in. A list returned by an earlier call keeps its
                    // contents, because only the field is repointed.
                    alEducation = new ArrayList();
                    int iCount = 0;
                    // Every pass that does not throw either shortens strWorks from the front or
                    // empties it.
                    while (strWorks.Length > 0)
                    {
                        try
                        {
                            // The counter rises before the test, so the body runs at most 20
                            // times. Any text still left after 20 passes is not parsed.
                            iCount++;
                            if (iCount > 20) break;


                            // Prefix cleanup runs on every pass, not just the first, because each
                            // remaining entry can begin with a heading or a bullet. The tests run
                            // once each in this fixed order on the updated string. Several
                            // different prefixes can therefore go in one pass, but a repeated one
                            // goes only once.
                            if (strWorks.Trim() != "")
                            {
                                strWorks = strWorks.Trim();

                                // The parenthesised heading is 6 characters long, hence
                                // Substring(6). Each test below pairs its literal with that
                                // literal's exact length. A mismatch would either cut characters
                                // of the entry or leave part of the heading behind.
                                if (strWorks.IndexOf("（由近及远）") == 0)
                                {
                                    strWorks = strWorks.Substring(6, strWorks.Length - 6);
                                }

                                // Drops one leading colon, star, diamond, dot or one of the other
                                // listed characters, one character per test. The same test is
                                // repeated after the heading list, so a mark before a heading and
                                // another after it are both removed.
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
                                // List numbers "1.", "I.", "II." and "III." are cut by their
                                // length. "I." needs the dot as its second character, so it does
                                // not fire on "II." or "III.".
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
                                // A long table-header string is removed whole by its 34-character
                                // length.
                                if (strWorks.IndexOf("开始填写）时间（年.月）单位名称部门职位年收入证明人及职务（三选一）") == 0)
                                {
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
                                if (strWorks.IndexOf("Workexperience") == 0)
                                {
                                    strWorks = strWorks.Substring(14, strWorks.Length - 14);
                                }
                                if (strWorks.IndexOf("工作背景") == 0)
                                {
                                    strWorks = strWorks.Substring(4, strWorks.Length - 4);
                                }
                                // A 19-character column-header row (period, school, major, degree,
                                // full-time) is removed so that the first entry starts at its
                                // date.
                                if (strWorks.IndexOf("就读时间就读院校专业名称学历学位全日制") == 0)
                                {
                                    strWorks = strWorks.Substring(19, strWorks.Length - 19);
                                }

                                // Second marker pass. Removing a heading above can expose a star,
                                // colon or similar mark that sat between the heading and the
                                // entry.
                                if (strWorks.Trim().IndexOf("：") == 0 || strWorks.Trim().IndexOf(":") == 0 || strWorks.Trim().IndexOf("★") == 0 || strWorks.Trim().IndexOf("◆") == 0 || strWorks.Trim().IndexOf("u") == 0 || strWorks.Trim().IndexOf("ü") == 0 || strWorks.Trim().IndexOf("于") == 0 || strWorks.Trim().IndexOf("·") == 0 || strWorks.Trim().IndexOf("*") == 0)
                                {
                                    strWorks = strWorks.Substring(1, strWorks.Length - 1);
                                }
                            }


                            // alStart collects FlagItem pairs of a match position and a template
                            // string of the same length. work is the record this pass fills and
                            // may add to alEducation.
                            ArrayList alStart = new ArrayList();
                            TWork work = new TWork();

                            // DateIndex is the split point. A negative value means not found yet,
                            // and each search below runs only while it stays negative. 9999999
                            // means the whole remaining text is one entry.
                            int DateIndex = -1;
                            bool blk51job = false;


                            if (DateIndex < 0)
                            {
                                // In "$$$" mode the search starts at index 1, so a marker already
                                // opening the current entry is skipped and the next marker gives
                                // the split. A missing marker gives 9999999. Either way DateIndex
                                // is no longer negative, so in this mode ShoolBeginIndex and every
                                // date regex below are skipped.
                                if (blNewWord51job)
                                {
                                    DateIndex = strWorks.Substring(1, strWorks.Length - 1).IndexOf("$$$");
                                    if (DateIndex < 0)
                                        DateIndex = 9999999;
                                }
                            }

                            // Runs only when the first character is not the digit 1 or 2, so text
                            // opening with a year such as 2010 or 1998 goes straight to the regex
                            // search. ShoolBeginIndex gets the text without its first character
                            // and sets DateIndex by reference.
                            if (DateIndex < 0 && (strWorks.Substring(0, 1) != "1" && strWorks.Substring(0, 1) != "2"))
                            {
                                this.ShoolBeginIndex(strWorks.Substring(1, strWorks.Length - 1), ref DateIndex);//学校日期

                                if (DateIndex > 0)
                                {
                                    // With iNew51job equal to 1, a positive index from the helper
                                    // sets blk51job. The cut below then happens directly at
                                    // DateIndex, without the heading and joining branch.
                                    if (iNew51job == 1)
                                    {
                                        blk51job = true;
                                    }
                                }
                            }

                            // Date patterns are tried one at a time until one matches. Each runs
                            // against strWorks without its first character, so the date that opens
                            // the current entry is not found again, and the returned index is one
                            // less than the position in strWorks. workDateCase1 ends holding the
                            // last pattern tried, which the checks below reuse.
                            string workDateCase1 = @"[0-9]{4}年[0-9]{1,2}月\-\-";//2010年01月--2012年02月
                            string DateKey = "";
                            if (DateIndex < 0)
                            {
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);
                            }

                            if (DateIndex < 0)
                            {
                                workDateCase1 = @"[0-9]{4}\.[0-9]{1,2}\-";//2010.01-2011.04                                                
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);
                            }
                            if (DateIndex < 0)
                            {
                                // This full start-and-end pattern accepts many separator
                                // characters between year and month, and 至 as well as dashes
                                // between the two dates.
                                workDateCase1 = @"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}";//2010.01-2011.04
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);
                            }
                            if (DateIndex < 0)
                            {
                                workDateCase1 = @"[0-9]{4}\/[0-9]{1,2}\-\-";//2010/01--2011/04
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);
                            }
                            if (DateIndex < 0)
                            {
                                workDateCase1 = @"[0-9]{4}\/[0-9]{1,2}\-";//2010/01-2011/04
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);
                            }
                            if (DateIndex < 0)
                            {
                                // Year-month starts are tried with a single hyphen, then an en
                                // dash, then any one or two of several dashes and tildes, so the
                                // narrower forms come first.
                                workDateCase1 = @"[0-9]{4}年[0-9]{1,2}月\-";//2010年01月-2011年04月
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                                                                
                            }
                            if (DateIndex < 0)
                            {
                                workDateCase1 = @"[0-9]{4}年[0-9]{1,2}月–";//2010年01月–2011年04月
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                                                                
                            }
                            if (DateIndex < 0)
                            {
                                workDateCase1 = @"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}";//2010年01月～2011年04月
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                                                                
                            }

                            if (DateIndex < 0)
                            {
                                // A dot-separated year and month followed by a dash, a tilde or 至.
                                workDateCase1 = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}";//2010.01-2011.04
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                                                                
                            }

                            if (DateIndex < 0)
                            {
                                workDateCase1 = @"[0-9]{4}年[0-9]{1,2}月至";
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                                                                
                            }
                            if (DateIndex < 0)
                            {
                                // A year followed by two or three hyphens, for entries written
                                // with a year but no month.
                                workDateCase1 = @"[0-9]{4}年[\-]{2,3}";
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                                                                
                            }
                            if (DateIndex < 0)
                            {
                                workDateCase1 = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~]{1,2}";//2010.01-2011.04
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日
                            }
                            if (DateIndex < 0)
                            {
                                // Six-digit pairs such as 200605-201101 are tried only after the
                                // year-month forms with separators have all failed.
                                workDateCase1 = @"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}";//200605-201101
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日
                            }

                            if (DateIndex < 0)
                            {
                                // Both years in this pattern must begin with 2, so a range like
                                // 1998-2002 is not found by it.
                                workDateCase1 = @"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}";//2006-2011
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                
                            }

                            if (DateIndex < 0)
                            {
                                // The last split pattern: year, separator, month and 到. If it also
                                // fails, DateIndex stays negative and the whole rest becomes one
                                // entry.
                                workDateCase1 = @"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}到";//2006-05到
                                DateIndex = tool.GetMatchIndex(workDateCase1, strWorks.Substring(1, strWorks.Length - 1), ref DateKey);//最普通的年月日                                
                            }

                            //2009年10月—2012年3月
                            string workDateString = "";
                            // A split exists only when DateIndex lies between 1 and 9999998. A
                            // value of 0, meaning a date at index 1 of strWorks, is treated like
                            // no split. Example: a next date reported at 23 gives the first 24
                            // characters as workDateString, and on the normal path strWorks
                            // continues from index 24.
                            if (DateIndex > 0 && DateIndex < 9999999)
                            {
                                workDateString = strWorks.Substring(0, DateIndex + 1);
                                // This branch takes a segment that holds no match of workDateCase1
                                // and whose first two characters make GetBaseInfo.IsNum return
                                // false. Such a segment is not kept as an entry on its own. Both
                                // 51job flags bypass this branch and cut directly at DateIndex.
                                if (!blk51job && !blNewWord51job && tool.GetMatchIndex(workDateCase1, workDateString) < 0 && !GetBaseInfo.IsNum(workDateString.Substring(0, 2)))
                                {
                                    if (workDateString.Trim() != "" && workDateString.Length < 20)
                                    {
                                        // Leftovers shorter than 20 characters that contain 按时间,
                                        // start with 一 or equal 时间： are removed and the pass
                                        // restarts. The loop then sees the date that follows.
                                        // Replace removes every occurrence of that text, not only
                                        // the leading one.
                                        if (workDateString.IndexOf("按时间") >= 0 || workDateString.IndexOf("一") == 0 || workDateString == "时间：")
                                        {
                                            strWorks = strWorks.Replace(workDateString, "");
                                            continue;
                                        }
                                    }
                                    //这些特殊格式还是先处理吧
                                    try
                                    {
                                        // Otherwise the undated segment is joined to the entry
                                        // after it. strWork4 starts at the next date. The pattern
                                        // is searched again from offset 10, so that date is
                                        // skipped, and a hit further on marks the start of the
                                        // entry after that.
                                        if (workDateString.Trim() != "" && strWorks.Length > workDateString.Length)
                                        {
                                            string strWork4 = strWorks;
                                            //workDateString+继续抓取匹配  
                                            strWork4 = strWork4.Substring(workDateString.Length, strWork4.Length - workDateString.Length);

                                            if (strWork4.Length > 10)
                                            {
                                                string DateKey1 = "";
                                                // iii is relative to the text after offset 10, so
                                                // iii + 10 is its position in strWork4. A hit at 35
                                                // keeps the first 45 characters. Values of 10 or
                                                // less, including not found, are refused.
                                                int iii = tool.GetMatchIndex(workDateCase1, strWork4.Substring(10, strWork4.Length - 10), ref DateKey1);//最普通的年月日

                                                if (iii > 0 && DateKey1.Trim() != "" && iii > 10)
                                                {
                                                    //有下一个匹配                                                        
                                                    strWork4 = strWork4.Substring(0, iii + 10);
                                                    // Sentence and clause marks in both ASCII and
                                                    // full-width forms. The last one found in strWork4
                                                    // decides where the joined entry ends.
                                                    ArrayList alw = new ArrayList();
                                                    alw.Add(",");
                                                    alw.Add("，");
                                                    alw.Add(".");
                                                    alw.Add("。");
                                                    alw.Add(";");
                                                    alw.Add("；");
                                                    alw.Add("：");
                                                    alw.Add(":");
                                                    alw.Add("、");
                                                    alw.Add("!");
                                                    alw.Add("！");
                                                    int Max = 0;
                                                    foreach (string ss in alw)
                                                    {
                                                        // Max ends as the largest last-occurrence position
                                                        // among the listed marks. A mark found only at
                                                        // position 0 does not count.
                                                        if (strWork4.LastIndexOf(ss) > 0 && strWork4.LastIndexOf(ss) > Max)
                                                        {
                                                            Max = strWork4.LastIndexOf(ss);
                                                        }
                                                    }


                                                    // The joined record is the undated segment plus
                                                    // strWork4 up to and including the last mark. Text
                                                    // after the mark stays in strWorks. If no mark was
                                                    // found, or the mark is the final character, the
                                                    // whole remaining text becomes one record and the
                                                    // loop ends.
                                                    if (Max != 9999999 && Max > 0 && strWork4.Length > Max + 1)
                                                    {
                                                        strWork4 = workDateString + strWork4.Substring(0, Max + 1);
                                                        workDateString = strWork4;
                                                        strWorks = strWorks.Replace(workDateString, "");
                                                    }
                                                    else
                                                    {
                                                        workDateString = strWorks;
                                                        strWorks = "";
                                                    }
                                                }
                                                else
                                                {
                                                    // No further date beyond offset 10, so the segment
                                                    // and everything after it form the last record.
                                                    workDateString = strWorks;
                                                    strWorks = "";
                                                }
                                            }
                                            else
                                            {
                                                // Ten or fewer characters follow the segment, so
                                                // they are kept with it as the last record.
                                                workDateString = strWorks;
                                                strWorks = "";
                                            }
                                        }
                                        else
                                        {
                                            // The segment is blank or nothing follows it, so the
                                            // remaining text is taken whole.
                                            workDateString = strWorks;
                                            strWorks = "";
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // An exception while joining also falls back to taking the
                                        // rest whole, instead of reaching the per-pass catch that
                                        // would end the loop.
                                        workDateString = strWorks;
                                        strWorks = "";
                                    }
                                }
                                else
                                {
                                    // Normal path: the segment is this entry, and strWorks moves
                                    // on to the next date.
                                    strWorks = strWorks.Substring(DateIndex + 1, strWorks.Length - DateIndex - 1);
                                }
                            }
                            else
                            {

                                // No usable split point, a DateIndex of 0, or "$$$" mode without a
                                // further marker. The whole remaining text is the last entry, and
                                // the empty strWorks ends the loop after this pass.
                                workDateString = strWorks;
                                strWorks = "";
                            }

                            //======================================================

                            //分离出开始时间和结束时间 
                            //2009.03-2011.02
                            //1996.05--2007.06
                            int insold = 0;


                            // Ongoing ranges are checked first. Each regex needs a start date
                            // followed by 至今, or 现在 in one case. The first one that matches
                            // anywhere in the segment ends the cascade, with its groups in ac1. A
                            // segment that holds both a closed range and an ongoing one is
                            // therefore read as ongoing.
                            aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");
                            ab1 = aa1.Match(workDateString);
                            ac1 = ab1.Groups;
                            if (ac1[0].Value == "")
                            {
                                aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                                ab1 = aa1.Match(workDateString);
                                ac1 = ab1.Groups;
                                if (ac1[0].Value == "")
                                {
                                    aa1 = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                                    ab1 = aa1.Match(workDateString);
                                    ac1 = ab1.Groups;
                                    if (ac1[0].Value == "")
                                    {
                                        aa1 = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");
                                        ab1 = aa1.Match(workDateString);
                                        ac1 = ab1.Groups;
                                        if (ac1[0].Value == "")
                                        {
                                            aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}–至今");
                                            ab1 = aa1.Match(workDateString);
                                            ac1 = ab1.Groups;
                                            if (ac1[0].Value == "")
                                            {
                                                aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-至今");
                                                ab1 = aa1.Match(workDateString);
                                                ac1 = ab1.Groups;
                                                if (ac1[0].Value == "")
                                                {
                                                    aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");
                                                    ab1 = aa1.Match(workDateString);
                                                    ac1 = ab1.Groups;
                                                    if (ac1[0].Value == "")
                                                    {
                                                        aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}—至今");
                                                        ab1 = aa1.Match(workDateString);
                                                        ac1 = ab1.Groups;
                                                        if (ac1[0].Value == "")
                                                        {
                                                            aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");
                                                            ab1 = aa1.Match(workDateString);
                                                            ac1 = ab1.Groups;
                                                            if (ac1[0].Value == "")
                                                            {
                                                                aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月—至今");
                                                                ab1 = aa1.Match(workDateString);
                                                                ac1 = ab1.Groups;
                                                                if (ac1[0].Value == "")
                                                                {
                                                                    aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月——至今");
                                                                    ab1 = aa1.Match(workDateString);
                                                                    ac1 = ab1.Groups;
                                                                    if (ac1[0].Value == "")
                                                                    {
                                                                        aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月至今");
                                                                        ab1 = aa1.Match(workDateString);
                                                                        ac1 = ab1.Groups;
                                                                        if (ac1[0].Value == "")
                                                                        {
                                                                            aa1 = new Regex(@"[0-9]{4}年[\-]{2,3}至今");
                                                                            ab1 = aa1.Match(workDateString);
                                                                            ac1 = ab1.Groups;
                                                                            if (ac1[0].Value == "")
                                                                            {
                                                                                // A year followed by one or two hyphens and 至今, with
                                                                                // no month.
                                                                                aa1 = new Regex(@"[0-9]{4}[\-]{1,2}至今");
                                                                                ab1 = aa1.Match(workDateString);
                                                                                ac1 = ab1.Groups;
                                                                                if (ac1[0].Value == "")
                                                                                {
                                                                                    aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}~至今");
                                                                                    ab1 = aa1.Match(workDateString);
                                                                                    ac1 = ab1.Groups;
                                                                                    if (ac1[0].Value == "")
                                                                                    {
                                                                                        aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}~现在");
                                                                                        ab1 = aa1.Match(workDateString);
                                                                                        ac1 = ab1.Groups;
                                                                                        if (ac1[0].Value == "")
                                                                                        {
                                                                                            aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}至今");
                                                                                            ab1 = aa1.Match(workDateString);
                                                                                            ac1 = ab1.Groups;
                                                                                            if (ac1[0].Value == "")
                                                                                            {
                                                                                                aa1 = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}至今");
                                                                                                ab1 = aa1.Match(workDateString);
                                                                                                ac1 = ab1.Groups;
                                                                                                if (ac1[0].Value == "")
                                                                                                {
                                                                                                    // A six-digit start such as 200803, then a separator
                                                                                                    // and 至今.
                                                                                                    aa1 = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}至今");
                                                                                                    ab1 = aa1.Match(workDateString);
                                                                                                    ac1 = ab1.Groups;
                                                                                                    if (ac1[0].Value == "")
                                                                                                    {
                                                                                                        //2008-03~至今
                                                                                                        aa1 = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                                                                                        ab1 = aa1.Match(workDateString);
                                                                                                        ac1 = ab1.Groups;

                                                                                                        if (ac1[0].Value == "")
                                                                                                        {
                                                                                                            aa1 = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                                                                                            ab1 = aa1.Match(workDateString);
                                                                                                            ac1 = ab1.Groups;

                                                                                                            if (ac1[0].Value == "")
                                                                                                            {
                                                                                                                aa1 = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}至今");
                                                                                                                ab1 = aa1.Match(workDateString);
                                                                                                                ac1 = ab1.Groups;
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
                            //==========================================================  
                            string strBegin = "";
                            // il becomes the index in the matched range where the end part starts.
                            // iflag records whether the year-month-separator form matched (1) or
                            // the last slash pattern was reached (191124).
                            int il = 0;
                            int iflag = 0;

                            // Closed ranges are tried only when no ongoing range matched, again in
                            // first-match-wins order.
                            if (ac1[0].Value == "")
                            {
                                aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");
                                ab1 = aa1.Match(workDateString);
                                ac1 = ab1.Groups;
                                if (ac1[0].Value == "")
                                {
                                    aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                                    ab1 = aa1.Match(workDateString);
                                    ac1 = ab1.Groups;
                                    if (ac1[0].Value == "")
                                    {
                                        aa1 = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                                        ab1 = aa1.Match(workDateString);
                                        ac1 = ab1.Groups;
                                        if (ac1[0].Value == "")
                                        {
                                            aa1 = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");
                                            ab1 = aa1.Match(workDateString);
                                            ac1 = ab1.Groups;
                                            if (ac1[0].Value == "")
                                            {
                                                aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-[0-9]{4}年[0-9]{1,2}月");
                                                ab1 = aa1.Match(workDateString);
                                                ac1 = ab1.Groups;
                                                if (ac1[0].Value == "")
                                                {
                                                    aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}—[0-9]{4}\.[0-9]{1,2}");
                                                    ab1 = aa1.Match(workDateString);
                                                    ac1 = ab1.Groups;
                                                    if (ac1[0].Value == "")
                                                    {
                                                        aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                        ab1 = aa1.Match(workDateString);
                                                        ac1 = ab1.Groups;
                                                        if (ac1[0].Value == "")
                                                        {
                                                            aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                            ab1 = aa1.Match(workDateString);
                                                            ac1 = ab1.Groups;
                                                            if (ac1[0].Value == "")
                                                            {
                                                                aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                                ab1 = aa1.Match(workDateString);
                                                                ac1 = ab1.Groups;
                                                                if (ac1[0].Value == "")
                                                                {
                                                                    aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                    ab1 = aa1.Match(workDateString);
                                                                    ac1 = ab1.Groups;
                                                                    if (ac1[0].Value == "")
                                                                    {
                                                                        aa1 = new Regex(@"[0-9]{4}年[\-]{2,3}[0-9]{4}年");
                                                                        ab1 = aa1.Match(workDateString);
                                                                        ac1 = ab1.Groups;
                                                                        if (ac1[0].Value == "")
                                                                        {
                                                                            aa1 = new Regex(@"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}\.[0-9]{1,2}");
                                                                            ab1 = aa1.Match(workDateString);
                                                                            ac1 = ab1.Groups;
                                                                            if (ac1[0].Value == "")
                                                                            {
                                                                                aa1 = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                                ab1 = aa1.Match(workDateString);
                                                                                ac1 = ab1.Groups;
                                                                                if (ac1[0].Value == "")
                                                                                {
                                                                                    //2008-10~2009-10
                                                                                    aa1 = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                                                                    ab1 = aa1.Match(workDateString);
                                                                                    ac1 = ab1.Groups;
                                                                                    // iflag 1 marks this form. The same separators
                                                                                    // appear inside both dates, so its split point is
                                                                                    // found with a dedicated regex further down.
                                                                                    if (ac1[0].Value != "")
                                                                                    {
                                                                                        iflag = 1;
                                                                                    }

                                                                                    if (ac1[0].Value == "")
                                                                                    {
                                                                                        // Ranges that keep a separator after each year but
                                                                                        // have no month digits.
                                                                                        aa1 = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}");
                                                                                        ab1 = aa1.Match(workDateString);
                                                                                        ac1 = ab1.Groups;

                                                                                        if (ac1[0].Value == "")
                                                                                        {
                                                                                            aa1 = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}");
                                                                                            ab1 = aa1.Match(workDateString);
                                                                                            ac1 = ab1.Groups;
                                                                                        }
                                                                                        if (ac1[0].Value == "")
                                                                                        {
                                                                                            // Six-digit pairs such as 200605-201101.
                                                                                            aa1 = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}");
                                                                                            ab1 = aa1.Match(workDateString);
                                                                                            ac1 = ab1.Groups;
                                                                                        }
                                                                                        if (ac1[0].Value == "")
                                                                                        {
                                                                                            aa1 = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                                                                            ab1 = aa1.Match(workDateString);
                                                                                            ac1 = ab1.Groups;
                                                                                        }
                                                                                        if (ac1[0].Value == "")
                                                                                        {
                                                                                            aa1 = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                                                                            ab1 = aa1.Match(workDateString);
                                                                                            ac1 = ab1.Groups;
                                                                                        }
                                                                                        //2013/3至2014/02
                                                                                        if (ac1[0].Value == "")
                                                                                        {
                                                                                            aa1 = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                                                                            ab1 = aa1.Match(workDateString);
                                                                                            ac1 = ab1.Groups;
                                                                                            if (ac1[0].Value == "")
                                                                                            {
                                                                                                // iflag becomes 191124 as soon as the 至 form fails,
                                                                                                // before the slash form is tried. The value is
                                                                                                // therefore set even when that last regex fails too.
                                                                                                // The split step only reads it when a range matched.
                                                                                                iflag = 191124;
                                                                                                aa1 = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}\/[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                                                                                ab1 = aa1.Match(workDateString);
                                                                                                ac1 = ab1.Groups;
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

                                // Separators are looked for in a fixed order, and the first one
                                // found gives il.
                                if (ac1[0].Value != "")
                                {

                                    // Example: in 2010年01月--2012年02月 the "--" sits at 8. The begin
                                    // date is 2010年01月, and the end part --2012年02月 loses its
                                    // dashes below.
                                    il = ac1[0].Value.IndexOf("--");

                                    // For the slash form, the first "/" in the match is taken as
                                    // the split.
                                    if (il < 0 && iflag == 191124)
                                    {
                                        il = ac1[0].Value.IndexOf("/");
                                    }
                                    if (il < 0)
                                    {
                                        il = ac1[0].Value.IndexOf("到");
                                    }
                                    if (il < 0)
                                    {
                                        // A single hyphen at 4, straight after the year, yields to
                                        // a 至 further right. Example: 2008-10至2009-10 gives il 7
                                        // and begin 2008-10. Once the dashes and 至 are stripped
                                        // below, the end is 200910.
                                        il = ac1[0].Value.IndexOf("-");
                                        if (il > 0 && il == 4)
                                        {
                                            int ill = ac1[0].Value.IndexOf("至");
                                            if (ill > il)
                                                il = ill;
                                        }

                                        // Example for iflag 1, 2008-02~2008-09: the split regex
                                        // matches 2008-02~, which is 8 characters, so il is 7 and
                                        // the begin date is 2008-02.
                                        if (il > 0 && iflag == 1)
                                        {

                                            string aaa = ac1[0].Value;

                                            //2008-02~2008-09
                                            //这样分离两个日期
                                            aa1 = new Regex(@"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}[～\-—–~]{1,2}");
                                            ab1 = aa1.Match(aaa);
                                            GroupCollection acSplit = ab1.Groups;
                                            if (acSplit[0].Value != "")
                                            {
                                                il = acSplit[0].Value.Length - 1;
                                            }
                                        }
                                    }

                                    // These separators are tried only if none before was present:
                                    // em dash, en dash, the two tildes, the full-width hyphen, 至
                                    // unless the text holds 至今, and finally a dot.
                                    if (il < 0)
                                    {
                                        il = ac1[0].Value.IndexOf("—");
                                    }
                                    if (il < 0)
                                    {
                                        il = ac1[0].Value.IndexOf("–");
                                    }
                                    if (il < 0)
                                    {
                                        il = ac1[0].Value.IndexOf("~");
                                    }
                                    if (il < 0)
                                    {
                                        il = ac1[0].Value.IndexOf("～");
                                    }
                                    if (il < 0)
                                    {
                                        il = ac1[0].Value.IndexOf("－");
                                    }
                                    if (il < 0)
                                    {
                                        if (ac1[0].Value.IndexOf("至今") < 0)
                                            il = ac1[0].Value.IndexOf("至");
                                    }
                                    if (il < 0)
                                    {
                                        il = ac1[0].Value.IndexOf(".");
                                    }

                                    // If no separator was found, il is still -1 and Substring
                                    // throws. The exception reaches the per-pass catch, which ends
                                    // the loop and keeps the earlier records.
                                    work.strBegin = ac1[0].Value.Substring(0, il);
                                    work.strEnd = ac1[0].Value.Substring(il, ac1[0].Value.Length - il);

                                    // Example: 2010.01-2011.04 splits at the hyphen (il 7) into
                                    // 2010.01 and -2011.04. The end part starts with a hyphen, so
                                    // dash removal gives 2011.04.
                                    if (work.strEnd.Length > 2)
                                    {
                                        // 到, "/" and "." are single-character separators, so only the
                                        // first character is cut. Dashes are removed anywhere in
                                        // the end date instead. That also turns an end like
                                        // "-2011-04" into "201104".
                                        if (work.strEnd.Substring(0, 1) == "到" || work.strEnd.Substring(0, 1) == "/" || work.strEnd.Substring(0, 1) == ".")
                                        {
                                            work.strEnd = work.strEnd.Substring(1, work.strEnd.Length - 1);
                                        }
                                        else
                                        {
                                            work.strEnd = work.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                        }
                                    }
                                    else
                                    {
                                        // An end part of one or two characters gets the same dash
                                        // removal. A lone separator becomes empty, and the record
                                        // then fails the both-dates check below.
                                        work.strEnd = work.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                    }

                                    // For the iflag 1 form, the dash removal above also strips the
                                    // hyphen inside the end date, turning ~2008-09 into 200809.
                                    // The end is cut again from il and only its first character is
                                    // dropped, giving 2008-09.
                                    if (iflag == 1)
                                    {

                                        work.strEnd = ac1[0].Value.Substring(il, ac1[0].Value.Length - il);
                                        work.strEnd = work.strEnd.Substring(1, work.strEnd.Length - 1);
                                    }

                                    
                                    // A leftover 至 is removed from the end date unless it is part
                                    // of 至今.
                                    if (work.strEnd.Trim() != "")
                                    {
                                        if (work.strEnd.IndexOf("至今") < 0)
                                            work.strEnd = work.strEnd.Replace("至", "");
                                    }

                                    // strBegin is a template of the same length as the matched
                                    // range, stored in alStart with the match position. The
                                    // template is 22 characters long, so a longer match makes
                                    // Substring throw and ends the loop through the per-pass
                                    // catch.
                                    strBegin = "2011年04月--2011年04月----".Substring(0, ac1[0].Value.Length);
                                    // insold is where the matched range starts within
                                    // workDateString.
                                    insold = ac1[0].Index;

                                    alStart.Add(new FlagItem(insold, strBegin));
                                }
                            }
                            else
                            {
                                // Ongoing split: il should land on the separator before 至今, or on
                                // 至 itself. Example: 2012.03-至今 has its hyphen at 7 followed by 至,
                                // so the begin date is 2012.03 and the end is fixed to 至今.
                                il = ac1[0].Value.IndexOf("--");
                                if (il < 0)
                                {
                                    il = ac1[0].Value.IndexOf("到");
                                }
                                if (il < 0)
                                {
                                    il = ac1[0].Value.IndexOf("-");
                                    // When the first hyphen is followed by a digit, it lies inside
                                    // the start date, as in 2008-03-至今. The last hyphen is then
                                    // tried, here at 7. If that one is also followed by a digit,
                                    // the split moves to 至.
                                    if (il > 0 && char.IsDigit(ac1[0].Value[il + 1]))
                                    {
                                        il = ac1[0].Value.LastIndexOf("-");
                                        if (char.IsDigit(ac1[0].Value[il + 1]))
                                        {
                                            il = ac1[0].Value.IndexOf("至");
                                        }
                                    }
                                }
                                if (il == -1)
                                {
                                    il = ac1[0].Value.IndexOf("–");
                                }
                                if (il == -1)
                                {
                                    il = ac1[0].Value.IndexOf("—");
                                }
                                if (il == -1)
                                {
                                    il = ac1[0].Value.IndexOf("~");
                                }
                                if (il == -1)
                                {
                                    il = ac1[0].Value.IndexOf("～");
                                }
                                if (il == -1)
                                {
                                    il = ac1[0].Value.IndexOf("－");
                                }
                                if (il < 0)
                                {
                                    il = ac1[0].Value.IndexOf("至");
                                }
                                // Without a separator past index 0, neither date is assigned on
                                // this path.
                                if (il > 0)
                                {
                                    work.strBegin = ac1[0].Value.Substring(0, il);
                                    work.strEnd = "至今";
                                }
                                //2010年01月--
                                strBegin = "2011年04月--至今-----".Substring(0, ac1[0].Value.Length);
                                // Same template idea as the closed case, but 17 characters long. A
                                // longer ongoing match makes Substring throw and ends the loop.
                                insold = ac1[0].Index;

                                alStart.Add(new FlagItem(insold, strBegin));
                            }



                            //2010年01月--2012年01月
                            try
                            {
                                if (!Convert.IsDBNull(ac1[0].Value))
                                {
                                    if (ac1[0].Value != null)
                                    {
                                        string aa;
                                        aa = ac1[0].Value;
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                            }

                            //====================================
                            try
                            {
                                // Fields are extracted only when both dates are non-empty.
                                // Exceptions in this block go to the catch below, which drops this
                                // record while the loop goes on with the next entry.
                                if (work.strBegin.Trim() != "" && work.strEnd.Trim() != "")
                                {
                                    // The school name is a run of Latin letters and CJK ideographs
                                    // (U+4E00 to U+9FA5) ending in two characters from 大学院校. The
                                    // greedy run backs off to the last such pair in the run, so
                                    // 某某大学计算机专业 gives 某某大学. An unbroken 某某大学计算机学院 keeps the
                                    // college. Digits, spaces and full-width punctuation end a
                                    // run.
                                    aa1 = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学院校]{2}");
                                    ab1 = aa1.Match(workDateString);
                                    ac1 = ab1.Groups;
                                    if (ac1[0].Value != "")
                                    {
                                        work.strCompany = ac1[0].Value;
                                        // A university name matched on its own is widened to
                                        // include a named college when that college's name appears
                                        // after index 0 of the segment.
                                        if (work.strCompany == "西北工业大学" && workDateString.IndexOf("明德学院") > 0)
                                        {
                                            work.strCompany = "西北工业大学明德学院";
                                        }
                                    }
                                    else
                                    {

                                        // Fallback that adds 中 to the closing pair, so names
                                        // ending in 中学 are found. It runs only when the first
                                        // regex found nothing.
                                        aa1 = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学中院校]{2}");
                                        ab1 = aa1.Match(workDateString);
                                        ac1 = ab1.Groups;
                                        if (ac1[0].Value != "")
                                        {
                                            work.strCompany = ac1[0].Value;
                                        }
                                    }
                                    if (work.strCompany.Trim() == "")
                                    {
                                        //中职
                                        aa1 = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[初职高中]{2}");
                                        // Still no name: school names ending in two characters
                                        // from 初职高中, such as 高中, 职中 or 初中.
                                        ab1 = aa1.Match(workDateString);
                                        ac1 = ab1.Groups;
                                        if (ac1[0].Value != "")
                                        {
                                            // The greedy run can take a doubled suffix such as
                                            // 某某高中高中, so doubled suffixes are collapsed.
                                            work.strCompany = ac1[0].Value.Replace("高中高中", "高中").Replace("职中职中", "职中").Replace("初中初中", "初中");
                                        }
                                    }

                                    // The degree helper returns a position in the segment and
                                    // fills strTitle. The major helper does the same for strDept.
                                    // Both positions are used below to find where the free text
                                    // starts.
                                    int EducationIndex = GetEducationalExperienceInfoEducationIndex(workDateString, ref work.strTitle);//学历类型
                                    int MajorIndex = GetEducationalExperienceInfoMajorIndex(workDateString, ref work.strDept);//专业
                                    // The detail is the text after whichever of degree or major
                                    // comes later. Example: a degree at 20 with a 2-character
                                    // title in a 40-character segment gives Substring(22, 18).
                                    // Equal or non-positive positions leave the detail as it was.
                                    if (EducationIndex > 0 && EducationIndex > MajorIndex)
                                    {
                                        if (workDateString.Length - EducationIndex - work.strTitle.Length > 0)
                                        {
                                            work.strDetail = workDateString.Substring(EducationIndex + work.strTitle.Length, workDateString.Length - EducationIndex - work.strTitle.Length);
                                        }
                                    }
                                    else if (MajorIndex > 0 && MajorIndex > EducationIndex)
                                    {
                                        if (workDateString.Length - MajorIndex - work.strDept.Length > 0)
                                        {
                                            work.strDetail = workDateString.Substring(MajorIndex + work.strDept.Length, workDateString.Length - MajorIndex - work.strDept.Length);
                                        }
                                    }

                                    if (work.strDetail != "")
                                    {
                                        // Puts a line break after each 。, ； and ;, and before
                                        // field labels such as 工作职责：, so the stored detail reads
                                        // one item per line.
                                        work.strDetail = work.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    }

                                    // Cleanup for names longer than 2 characters. Each step
                                    // re-checks the length, because the step before it may have
                                    // shortened the name.
                                    if (work.strCompany != "" && work.strCompany.Length > 2)
                                    {

                                        //过滤无用到的数据
                                        if (work.strCompany.Length > 2)
                                        {
                                            // A run can start at the 年 or 月 of a date. In
                                            // 2014年9月某某大学 the digit 9 ends the run after 年, so the
                                            // match is 月某某大学, and the leading character is cut.
                                            if ((work.strCompany.Substring(0, 1) == "月" || work.strCompany.Substring(0, 1) == "年"))
                                            {
                                                work.strCompany = work.strCompany.Substring(1, work.strCompany.Length - 1);
                                            }
                                        }
                                        if (work.strCompany.Length > 2)
                                        {
                                            // A leading 是 or 否 taken into the run is cut the same
                                            // way.
                                            if ((work.strCompany.Substring(0, 1) == "是" || work.strCompany.Substring(0, 1) == "否"))
                                            {
                                                work.strCompany = work.strCompany.Substring(1, work.strCompany.Length - 1);
                                            }
                                        }
                                        if (work.strCompany.Length > 2)
                                        {
                                            // An ongoing range written straight before the name,
                                            // as in 2012.03-至今某某大学, first yields 至今某某大学. The
                                            // leading 至今 or 现在 is removed.
                                            if ((work.strCompany.Substring(0, 2) == "至今" || work.strCompany.Substring(0, 2) == "现在"))
                                            {
                                                work.strCompany = work.strCompany.Substring(2, work.strCompany.Length - 2);
                                            }
                                        }
                                        // A name longer than 5 characters that ends in 学大 loses
                                        // those two characters, and both school regexes are rerun
                                        // on the rest. When neither matches, the name keeps its
                                        // earlier value.
                                        if (work.strCompany.Length > 5 && work.strCompany.Substring(work.strCompany.Length - 2, 2) == "学大")
                                        {
                                            string strSchool = work.strCompany.Substring(0, work.strCompany.Length - 2);
                                            aa1 = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学院校]{2}");
                                            ab1 = aa1.Match(strSchool);
                                            ac1 = ab1.Groups;
                                            if (ac1[0].Value != "")
                                            {
                                                work.strCompany = ac1[0].Value;
                                            }
                                            else
                                            {

                                                aa1 = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学中院校]{2}");
                                                ab1 = aa1.Match(strSchool);
                                                ac1 = ab1.Groups;
                                                if (ac1[0].Value != "")
                                                {
                                                    work.strCompany = ac1[0].Value;
                                                }
                                            }
                                        }

                                        // A trailing 大 is cut. Example: 某某大学大专 first matches
                                        // 某某大学大, since 学大 is the last qualifying pair, and this
                                        // step turns it into 某某大学.
                                        if (work.strCompany.Length > 2 && work.strCompany.Substring(work.strCompany.Length - 1, 1) == "大")
                                        {
                                            work.strCompany = work.strCompany.Substring(0, work.strCompany.Length - 1);
                                        }

                                        //=============================
                                    }

                                    // The 统招 flag: 统招, an optional ASCII or full-width colon, then
                                    // 是 or 否. The prefix is removed, so strIndustry holds 是 or 否.
                                    aa1 = new Regex(@"统招[\:：]{0,1}[是否]{1}");
                                    ab1 = aa1.Match(workDateString);
                                    ac1 = ab1.Groups;
                                    if (ac1[0].Value != "")
                                    {
                                        work.strIndustry = System.Text.RegularExpressions.Regex.Replace(ac1[0].Value, "统招[\\:：]{0,1}", "");
                                    }
                                    else if (workDateString.IndexOf("统招") > 0)
                                    {
                                        // When the pattern does not match, 统招 anywhere after index
                                        // 0 sets 是. An occurrence at index 0 is ignored.
                                        work.strIndustry = "是";
                                    }

                                    // iflag is reused here as the position of 专业描述. A hit after
                                    // index 0 replaces any detail found above with the text from
                                    // that label on.
                                    iflag = workDateString.IndexOf("专业描述");
                                    if (iflag > 0)
                                    {
                                        if (iflag < workDateString.Length)
                                        {
                                            work.strDetail = workDateString.Substring(iflag, workDateString.Length - iflag);
                                            // A detail over 200 characters is cut to 190, so 201
                                            // characters become 190 while exactly 200 stay whole.
                                            // FormatCompanyDetail then reformats it.
                                            if (work.strDetail.Length > 200)
                                            {
                                                work.strDetail = work.strDetail.Substring(0, 190);
                                            }
                                            work.strDetail = this.FormatCompanyDetail(work.strDetail);
                                        }
                                    }
                                    // Fallback school name: the text between the end date and the
                                    // degree. Example: an end date 2014.06 at 8 and a degree at 20
                                    // give Substring(15, 5). A degree that starts inside the end
                                    // date's span gives a negative length, and the record is
                                    // dropped through the catch below.
                                    if (work.strCompany.Trim() == "" && work.strEnd.Trim() != "" && EducationIndex > 0)
                                    {
                                        int BeginBIndex = workDateString.IndexOf(work.strEnd.Trim());

                                        if (BeginBIndex > 0)
                                        {
                                            if (EducationIndex > BeginBIndex)
                                            {
                                                work.strCompany = workDateString.Substring(BeginBIndex + work.strEnd.Trim().Length, EducationIndex - BeginBIndex - work.strEnd.Trim().Length);
                                            }
                                        }
                                    }

                                    // Fallback major, when the school, degree and begin date are
                                    // known but the major is not. It takes the text between the
                                    // degree and the begin date, provided at least 2 characters
                                    // lie between them. Example: 本科 at 3 and the begin date at 10
                                    // give Substring(5, 5).
                                    if (work.strCompany.Trim() != "" && work.strTitle.Trim() != "" && work.strBegin.Trim() != "" && work.strDept.Trim() == "")
                                    {
                                        int strTitleIndex = workDateString.IndexOf(work.strTitle.Trim());
                                        int strBeginIndex = workDateString.IndexOf(work.strBegin.Trim());
                                        
                                        if (strTitleIndex > 0 && strBeginIndex > strTitleIndex && (strBeginIndex - strTitleIndex - work.strTitle.Trim().Length) >= 2)
                                        {
                                            work.strDept = workDateString.Substring(strTitleIndex + work.strTitle.Trim().Length, strBeginIndex - strTitleIndex - work.strTitle.Trim().Length).Replace("\r\n", "");
                                        }
                                    }
                                    //=========================
                                    if (work.strCompany.Trim() != "")
                                    {
                                        // 丨 lies inside the ideograph range, so the name regexes
                                        // can take it in, and it is stripped here. Only records
                                        // with a non-empty school name are added.
                                        work.strCompany = work.strCompany.Replace("丨", "");

                                        alEducation.Add(work);
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                            }

                            //=================================

                            if (strWorks == "")
                            {
                                // Empty text means the last entry has been taken. Otherwise the
                                // next pass works on what remains.
                                break;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Any exception in a pass stops all further parsing. Records already
                            // added stay in alEducation.
                            break;
                        }
                    }

                    //=================================

                    return alEducation;
                }
                catch (System.Exception ex)
                {
                    // Errors outside the loop also return the list as filled so far.
                    return alEducation;

                }

            }
        }

    }
}
