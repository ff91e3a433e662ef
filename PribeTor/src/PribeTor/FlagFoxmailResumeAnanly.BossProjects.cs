/*
 * Splits the text of a résumé's project section into single items, reads each item's dates,
 * company, title and detail, and stores the kept TWork objects in the alProject field, which is
 * reset to a new list once parsing starts. iNew51job equal to 1 selects a parser for dot-separated
 * dates and for text laid out with "$$$$$" and "#####" markers; any other value selects a parser
 * for slash, dash and dot date forms. Each pass of the loop cuts one item off the front of
 * strWorks and records label positions as FlagItem entries. The nearest of those entries after the
 * start date marks where the company name ends. Detail text goes through FormatProjectDetail or
 * FormatCompanyDetail before the item is added. At most 20 items are read, and any exception ends
 * the parse without a rethrow, keeping only the items added so far.
 */
using System;
using System.Collections;
using System.Web;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace PribeTor
{
    /// <summary>
    /// 解析foxmail简历
    /// </summary>
    public partial class FlagFoxmailResumeAnanly
    {
        #region GetProjectExperienceForBoss
        /// <summary>
        /// GetProjectExperienceForBoss
        /// </summary>
        public void GetProjectExperienceForBoss(string strWorks, int iNew51job, string strFileName, string getTxt)
        {
            try
            {
                // GetBaseInfoHandle is used only for GetMatchIndex. The code treats its result as
                // a position within the string it is given, with a negative value meaning no
                // match.
                GetBaseInfo GetBaseInfoHandle = new GetBaseInfo();

                #region foxmail 201104
                ArrayList arrProject = new ArrayList();
                ArrayList arrTempItem = new ArrayList();

                // r, m and gc are reused by every regex test below. When a pattern does not match,
                // gc[0].Value is the empty string, and that is how each test checks for a hit.
                Regex r = null;
                Match m = null;
                GroupCollection gc = null;

                // bNew1 marks text that opens with a "$$$$" marker: items are separated by
                // "$$$$$", and the company may be closed by "#####". bNew2 marks text with a
                // "$$$$$" marker after the start plus a "#####" marker. At most one of them is
                // set, and both stay false for plain text, which is then split by dates. Only the
                // first parser reads them.
                bool bNew1 = false;
                bool bNew2 = false;

                // A leading "$$$$" sets bNew1 whether or not "#####" follows, because the third
                // test repeats the first without that condition. bNew2 needs "$$$$$" past position
                // 0 together with "#####". For example, "intro$$$$$X#####Y" sets bNew2, while
                // "$$$$$X" sets bNew1.
                if (strWorks.IndexOf("$$$$") == 0 && strWorks.IndexOf("#####") > 0)
                {
                    bNew1 = true;
                }
                else if (strWorks.IndexOf("$$$$$") > 0 && strWorks.IndexOf("#####") > 0)
                {
                    bNew2 = true;
                }
                else if (strWorks.IndexOf("$$$$") == 0)
                {
                    bNew1 = true;
                }

                // Only the value 1 selects the first parser; every other value, including 0, goes
                // to the else branch.
                if (iNew51job == 1)
                {
                    alProject = new ArrayList();
                    int iACount = 0;
                    // The pass counter stops the loop after 20 items even if text remains. Each
                    // pass removes at least the item it parses from strWorks, so the loop also
                    // ends once the text is used up.
                    while (strWorks.Trim() != "")
                    {
                        iACount = iACount + 1;
                        if (iACount > 20)
                        {
                            break;
                        }

                        #region 解析出一个工作经验
                        // arrWorkFlag collects FlagItem entries, each holding a position in
                        // strItemTemp and the text that was looked for. The company search below
                        // takes the smallest position after the start date as the end of the
                        // company name.
                        ArrayList arrWorkFlag = new ArrayList();
                        TWork oWork = new TWork();

                        //拆分简历工作经历
                        int iWorkBaseTemp = -1;
                        // In marker mode the next item starts at the next "$$$$$". The search
                        // starts at index 1 so the marker that opens the current item is not found
                        // again. A hit at i in the shortened string is at i + 1 in strWorks, which
                        // is why the cut below uses iWorkBaseTemp + 1. When no further marker
                        // exists, the value 100000 means the rest of the text is one item.
                        if (bNew1 == true)
                        {
                            iWorkBaseTemp = strWorks.Substring(1, strWorks.Length - 1).IndexOf("$$$$$");
                            if (iWorkBaseTemp < 0)
                            {
                                iWorkBaseTemp = 100000;
                            }
                        }
                        // Without markers, the next item starts at whichever comes first, the next
                        // "YYYY.M-至今" or the next "YYYY.M-YYYY.M" found from index 1; a hit at
                        // index 0 of the shortened text fails the > 0 tests. Example: in
                        // "2010.1-2011.3 A 2011.4-至今 B", the first range has lost its first year
                        // digit and no longer matches, while i1 finds "2011.4-至今", so
                        // "2010.1-2011.3 A " becomes the first item.
                        if (iWorkBaseTemp < 0)
                        {
                            int i1 = GetBaseInfoHandle.GetMatchIndex(@"[0-9]{4}\.[0-9]{1,2}\-至今", strWorks.Substring(1, strWorks.Length - 1));
                            int i2 = GetBaseInfoHandle.GetMatchIndex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}", strWorks.Substring(1, strWorks.Length - 1));
                            if (i1 > 0 && i2 > 0 && i1 < i2)
                            {
                                iWorkBaseTemp = i1;
                            }
                            else if (i1 > 0 && i2 > 0 && i2 < i1)
                            {
                                iWorkBaseTemp = i2;
                            }
                            else if (i1 > 0 && i2 < 0)
                            {
                                iWorkBaseTemp = i1;
                            }
                            else if (i2 > 0 && i1 < 0)
                            {
                                iWorkBaseTemp = i2;
                            }
                        }

                        string strItemTemp = "";
                        // The item is characters 0 through iWorkBaseTemp, and the rest stays in
                        // strWorks for the next pass. A value of 0, -1 or 100000 makes the whole
                        // remaining text the last item. Fullwidth parentheses become ASCII ones so
                        // that the duration pattern with \( and \) below also finds durations
                        // written in fullwidth brackets.
                        if (iWorkBaseTemp > 0 && iWorkBaseTemp != 100000)
                        {
                            strItemTemp = strWorks.Substring(0, iWorkBaseTemp + 1).Replace("（", "(").Replace("）", ")");
                            strWorks = strWorks.Substring(iWorkBaseTemp + 1, strWorks.Length - iWorkBaseTemp - 1);
                        }
                        else
                        {
                            strItemTemp = strWorks.Replace("（", "(").Replace("）", ")");
                            strWorks = "";
                        }

                        // Dates are tried from most to least specific. First comes an open range
                        // with a double dash, then one with a single dash, which sets iMatchCount
                        // to 1. Then come a closed dot range and a closed slash range with a
                        // double dash. iMatchCount is what tells the two open forms apart in the
                        // branches below.
                        r = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-\-至今");
                        m = r.Match(strItemTemp);
                        gc = m.Groups;
                        int iMatchCount = 0;
                        if (gc[0].Value == "")
                        {
                            r = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                            m = r.Match(strItemTemp);
                            gc = m.Groups;
                            if (gc[0].Value != "")
                            {
                                iMatchCount = 1;
                            }
                        }
                        string strBeginTime = "";
                        string strEndTime = "";

                        int iBeginTimePos = 0;
                        int iEndTimePos = 0;
                        // gc[0].Value is still empty here only when neither open-range form
                        // matched, so the closed forms are tried next.
                        if (gc[0].Value == "")
                        {
                            r = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                            m = r.Match(strItemTemp);
                            gc = m.Groups;
                            if (gc[0].Value != "")
                            {
                                // strBegin is the first 7 characters with dashes removed:
                                // "2010.10-2011.3" gives "2010.10", and "2010.1-2011.3" gives
                                // "2010.1". strEnd starts at index 8, which for a one-digit start
                                // month cuts off the leading "2" of the end year. So
                                // "2010.1-2011.3" yields "011.3", and the next test puts the "2"
                                // back to make "2011.3". "2010.10-2011.3" yields "2011.3"
                                // directly.
                                oWork.strBegin = gc[0].Value.Substring(0, 7).Replace("-", "");
                                oWork.strEnd = gc[0].Value.Substring(8, gc[0].Value.Length - 8).Replace("-", "");
                                if (oWork.strEnd.Length > 3)
                                {
                                    if (oWork.strEnd.Substring(0, 1) == "0")
                                    {
                                        oWork.strEnd = "2" + oWork.strEnd;
                                    }
                                }

                                // Only the length of strBeginTime is used later: the company
                                // search adds it to iBeginTimePos to step past the date. The
                                // length is 13, the width of "2010.1-2011.3". A wider match such
                                // as "2010.10-2011.10" leaves its last two digits at the front of
                                // the company text, and the digit stripping further down removes
                                // them.
                                strBeginTime = "2011/4-2011/4";
                                iBeginTimePos = gc[0].Index;
                                arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));
                                
                                strEndTime = "--2011/4";
                                // The end date is searched for from offset 15 of the item on, and
                                // the stored value counts from that offset. An item shorter than
                                // 15 characters makes Substring throw, which ends the whole parse
                                // through the outer catch.
                                iEndTimePos = strItemTemp.Substring(15, strItemTemp.Length - 15).IndexOf("-" + oWork.strEnd);
                                arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                            }
                            else
                            {
                                r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                                m = r.Match(strItemTemp);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    // For "YYYY/M--YYYY/M", strEnd starts at index 7 and loses all
                                    // dashes. "2010/1--2011/3" gives "-2011/3" and then "2011/3";
                                    // "2010/10--2011/3" gives "--2011/3" and then "2011/3". The
                                    // width used later is 14, and the end search starts at offset
                                    // 14.
                                    oWork.strBegin = gc[0].Value.Substring(0, 7).Replace("-", "");
                                    oWork.strEnd = gc[0].Value.Substring(7, gc[0].Value.Length - 7).Replace("-", "");

                                    strBeginTime = "2011/4--2011/4";
                                    iBeginTimePos = gc[0].Index;
                                    arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                                    strEndTime = "-2011/4";
                                    iEndTimePos = strItemTemp.Substring(14, strItemTemp.Length - 14).IndexOf("-" + oWork.strEnd);
                                    arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                                    iMatchCount = 1;
                                }
                            }
                        }
                        else if (iMatchCount == 1)
                        {
                            // Single-dash open range such as "2010.3-至今": strBegin becomes
                            // "2010.3" once the trailing dash of the 7-character cut is removed,
                            // and strEnd is the literal 至今. The 9-character width fits a one-digit
                            // month. "2010.10-至今" is 10 characters wide, so its final "今" lands at
                            // the front of the company text, where it is stripped further down.
                            oWork.strBegin = gc[0].Value.Substring(0, 7).Replace("-", "");
                            oWork.strEnd = "至今";

                            strBeginTime = "2011/4-至今";
                            iBeginTimePos = gc[0].Index;
                            arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                            strEndTime = "-至今";
                            iEndTimePos = strItemTemp.Substring(10, strItemTemp.Length - 10).IndexOf("-至今");
                            arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                        }
                        else
                        {
                            // Reached only when the double-dash open form matched first, because
                            // iMatchCount stays 0 in that case.
                            oWork.strBegin = gc[0].Value.Substring(0, 7).Replace("-", "");
                            oWork.strEnd = "至今";

                            strBeginTime = "2011/4--至今";
                            iBeginTimePos = gc[0].Index;
                            arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                            strEndTime = "--至今";
                            // Searching for "-至今" also finds the tail of "--至今", so the
                            // double-dash form needs no separate end pattern. The width used for
                            // the company search is 10 here.
                            iEndTimePos = strItemTemp.Substring(10, strItemTemp.Length - 10).IndexOf("-至今");
                            arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                        }

                        int iLengthPos = 0;
                        string strLengthTemp = "";
                        // The duration is looked for in square brackets first, then in
                        // parentheses, for example "[2年3个月]" or "(8个月)". Every part inside the
                        // brackets is optional, so "[]" and "()" match too. Its position, or 0
                        // when none is found, is added as a flag. A flag at 0 or -1 never bounds
                        // the company, because only positions strictly after the start date count.
                        r = new Regex(@"\[[0-9]{0,2}[年]{0,1}[0-9]{0,2}[个]{0,1}[月]{0,1}\]");
                        m = r.Match(strItemTemp);
                        gc = m.Groups;
                        if (gc[0].Value != "")
                        {
                            iLengthPos = gc[0].Index;
                            strLengthTemp = gc[0].Value;
                        }
                        else
                        {
                            r = new Regex(@"\([0-9]{0,2}[年]{0,1}[0-9]{0,2}[个]{0,1}[月]{0,1}\)");
                            m = r.Match(strItemTemp);
                            gc = m.Groups;
                            if (gc[0].Value != "")
                            {
                                iLengthPos = gc[0].Index;
                                strLengthTemp = gc[0].Value;
                            }
                        }
                        arrWorkFlag.Add(new FlagItem(iLengthPos, strLengthTemp));

                        int iTime22Pos = 0;
                        // The position of the 所属公司 label, or -1 when it is absent, serves both as
                        // a flag and as the start of the last-fallback detail below.
                        string strTime22Temp = "所属公司：";
                        iTime22Pos = strItemTemp.IndexOf(strTime22Temp);
                        arrWorkFlag.Add(new FlagItem(iTime22Pos, strTime22Temp));

                        int iTime2Pos = 0;
                        // The project description label is tried with a fullwidth colon, then with
                        // an ASCII colon, then as whatever heading GetWorkInfoTitleIndex finds.
                        // That call writes the heading it found into strTime2Temp through ref, and
                        // a positive result is moved past the heading so the flag points to where
                        // the heading's text begins.
                        string strTime2Temp = "项目描述：";
                        iTime2Pos = strItemTemp.IndexOf(strTime2Temp);
                        if (iTime2Pos < 0)
                        {
                            strTime2Temp = "项目描述:";
                            iTime2Pos = strItemTemp.IndexOf(strTime2Temp);
                        }
                        if (iTime2Pos < 0)
                        {
                            iTime2Pos = GetWorkInfoTitleIndex(strItemTemp, ref strTime2Temp);

                            if (iTime2Pos > 0)
                            {
                                iTime2Pos = iTime2Pos + strTime2Temp.Length;
                            }
                        }
                        arrWorkFlag.Add(new FlagItem(iTime2Pos, strTime2Temp));

                        int iTime3Pos = 0;
                        // The responsibility label falls back to the shorter "业绩：" label. Either
                        // position bounds the company in the same way as the other flags.
                        string strTime3Temp = "责任描述：";
                        iTime3Pos = strItemTemp.IndexOf(strTime3Temp);
                        if (iTime3Pos < 0)
                        {
                            strTime3Temp = "业绩：";
                            iTime3Pos = strItemTemp.IndexOf(strTime3Temp);
                        }
                        arrWorkFlag.Add(new FlagItem(iTime3Pos, strTime3Temp));
                        
                        // In marker mode the company is the text before "#####" with "$" removed,
                        // so "$$$$$X#####Y 2010.1-..." gives "X". The title is what lies between
                        // the start of the item and the start date, once the company is removed.
                        // It is kept only if that text, markers still included, is 1 to 29
                        // characters long; "#" and "$" are stripped afterwards, giving "Y ".
                        if (bNew1 == true)
                        {
                            int iCompanyTempTitlePos = strItemTemp.IndexOf("#####");
                            if (iCompanyTempTitlePos > 0)
                            {
                                oWork.strCompany = strItemTemp.Substring(0, iCompanyTempTitlePos).Replace("$", "");
                                if (oWork.strBegin.Trim() != "")
                                {
                                    iCompanyTempTitlePos = strItemTemp.IndexOf(oWork.strBegin.Trim());
                                    if (iCompanyTempTitlePos > 0)
                                    {
                                        string strTempWorkTitle = strItemTemp.Substring(0, iCompanyTempTitlePos);
                                        strTempWorkTitle = strTempWorkTitle.Replace(oWork.strCompany, "");
                                        if (strTempWorkTitle.Length > 0 && strTempWorkTitle.Length < 30)
                                        {
                                            oWork.strTitle = strTempWorkTitle.Replace("#", "").Replace("$", "");
                                        }
                                    }
                                }
                            }
                            else if (oWork.strBegin.Trim() != "")
                            {
                                // Without "#####", the company is everything before the start
                                // date, but only when the date begins after position 0 and within
                                // the first 100 characters.
                                iCompanyTempTitlePos = strItemTemp.IndexOf(oWork.strBegin);
                                if (iCompanyTempTitlePos > 0 && iCompanyTempTitlePos < 100)
                                {
                                    oWork.strCompany = strItemTemp.Substring(0, iCompanyTempTitlePos).Replace("$", "");
                                }
                            }
                        }
                        else if (bNew2 == true)
                        {
                            // The expected layout is "$$$$$company#####title业绩：...", and both
                            // markers are five characters wide, hence the +5 and -5. A title is
                            // taken only when "业绩：" comes less than 30 characters after "#####".
                            // The detail then becomes all text after the first occurrence of that
                            // title.
                            int iItemPosHelp = strItemTemp.IndexOf("#####");
                            int iEndCompanyPos = strItemTemp.IndexOf("$$$$$");
                            if (iEndCompanyPos > 0 && iItemPosHelp > iEndCompanyPos)
                            {
                                if (iItemPosHelp - iEndCompanyPos - 5 > 0)
                                {
                                    oWork.strCompany = strItemTemp.Substring(iEndCompanyPos + 5, iItemPosHelp - iEndCompanyPos - 5);
                                    if (oWork.strTitle.Trim() == "")
                                    {
                                        int iWorkItemPos = strItemTemp.IndexOf("业绩：");
                                        if (iWorkItemPos > iItemPosHelp && iWorkItemPos - iItemPosHelp < 30)
                                        {
                                            if (iWorkItemPos - iItemPosHelp - 5 > 0)
                                            {
                                                oWork.strTitle = strItemTemp.Substring(iItemPosHelp + 5, iWorkItemPos - iItemPosHelp - 5);
                                                if (oWork.strTitle.Trim() != "" && oWork.strDetail == "")
                                                {
                                                    iItemPosHelp = strItemTemp.IndexOf(oWork.strTitle);
                                                    if (iItemPosHelp > 0 && strItemTemp.Length - iItemPosHelp - oWork.strTitle.Length > 0)
                                                    {
                                                        oWork.strDetail = strItemTemp.Substring(iItemPosHelp + oWork.strTitle.Length, strItemTemp.Length - iItemPosHelp - oWork.strTitle.Length);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // When no marker rule found a company, the company is the text from the
                        // end of the start date up to the nearest flag after it. If no flag lies
                        // after the start date, iMinItemPos stays 1000000, and the length test
                        // fails unless the item is close to a million characters long, so the
                        // company stays empty.
                        if (iBeginTimePos >= 0 && oWork.strCompany.Trim() == "")
                        {
                            int iMinItemPos = 1000000;
                            foreach (FlagItem oItem in arrWorkFlag)
                            {
                                if (oItem.Index > iBeginTimePos && oItem.Index < iMinItemPos)
                                {
                                    iMinItemPos = oItem.Index;
                                }
                            }
                            if (iMinItemPos - iBeginTimePos - strBeginTime.Length < strItemTemp.Length)
                            {
                                oWork.strCompany = strItemTemp.Substring(iBeginTimePos + strBeginTime.Length, iMinItemPos - iBeginTimePos - strBeginTime.Length).Replace("：", "").Replace(":", "").Trim();
                                // Leftovers of a wide date are removed only from names longer than
                                // 5 characters. Up to two leading characters accepted by
                                // GetBaseInfo.IsNum are dropped, then a leading "今", so "10X公司"
                                // becomes "X公司". Names longer than 50 characters after this step
                                // are cleared.
                                if (oWork.strCompany.Length > 5)
                                {
                                    if (GetBaseInfo.IsNum(oWork.strCompany.Substring(0, 1)))
                                    {
                                        oWork.strCompany = oWork.strCompany.Substring(1, oWork.strCompany.Length - 1);
                                    }
                                    if (GetBaseInfo.IsNum(oWork.strCompany.Substring(0, 1)))
                                    {
                                        oWork.strCompany = oWork.strCompany.Substring(1, oWork.strCompany.Length - 1);
                                    }
                                    if (oWork.strCompany.Substring(0, 1) == "今")
                                    {
                                        oWork.strCompany = oWork.strCompany.Substring(1, oWork.strCompany.Length - 1);
                                    }
                                    if (oWork.strCompany.Length > 50)
                                    {
                                        oWork.strCompany = "";
                                    }
                                }
                            }
                        }

                        // Detail fallbacks: with bNew1, the detail is everything after the first
                        // occurrence of the end date. With bNew2, it is everything after the
                        // company name, with "#####" removed. Each fallback needs the found text
                        // to sit after position 0 and to leave at least one character after it.
                        if (oWork.strDetail.Trim() == "" && bNew1 != false)
                        {
                            if (oWork.strEnd.Trim() != "")
                            {
                                int iContentPos = strItemTemp.IndexOf(oWork.strEnd.Trim());
                                if (iContentPos > 0 && strItemTemp.Length - iContentPos - oWork.strEnd.Length > 0)
                                {
                                    oWork.strDetail = strItemTemp.Substring(iContentPos + oWork.strEnd.Length, strItemTemp.Length - iContentPos - oWork.strEnd.Length);
                                }
                            }
                        }
                        else if (oWork.strDetail.Trim() == "")
                        {
                            if (bNew2 == true && oWork.strCompany.Trim() != "")
                            {
                                int iContentPos = strItemTemp.IndexOf(oWork.strCompany.Trim());
                                if (iContentPos > 0 && strItemTemp.Length - iContentPos - oWork.strCompany.Length > 0)
                                {
                                    oWork.strDetail = strItemTemp.Substring(iContentPos + oWork.strCompany.Length, strItemTemp.Length - iContentPos - oWork.strCompany.Length).Replace("#####", "");
                                }
                            }
                        }

                        // This is the last fallback. The detail starts at the "所属公司：" label, and
                        // line breaks are inserted after sentence ends and before known field
                        // labels. The industry label is removed and the "-&gt;" entity is dropped.
                        // Both branches apply the same chain, so keep them in step.
                        if (oWork.strDetail.Trim() == "")
                        {
                            if (arrProject.Count == 0)
                            {
                                if (iTime22Pos > 0 && oWork.strDetail.Trim() == "")
                                {
                                    oWork.strDetail = strItemTemp.Substring(iTime22Pos, strItemTemp.Length - iTime22Pos).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("汇报对象：", "\r\n汇报对象：").Replace("证明人：", "\r\n证明人：").Replace("离职原因：", "\r\n离职原因：").Replace("工作业绩：", "\r\n工作业绩：").Replace("下属人数：", "\r\n下属人数：").Replace("工作职责：", "\r\n工作职责：\r\n").Replace("主要业绩：", "\r\n主要业绩：\r\n").Replace("工作内容：", "\r\n工作内容：\r\n").Replace("参与项目：", "\r\n参与项目：\r\n").Replace("所属行业：" + oWork.strIndustry, "").Replace("行业：" + oWork.strIndustry, "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、").Replace("-&gt;", "");
                                }
                            }
                            else if (oWork.strDetail.Trim() == "" && iTime22Pos > 0 && strItemTemp.Length - iTime22Pos > 0 && strItemTemp.Length > strItemTemp.Length - iTime22Pos)
                            {
                                oWork.strDetail = strItemTemp.Substring(iTime22Pos, strItemTemp.Length - iTime22Pos).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("汇报对象：", "\r\n汇报对象：").Replace("证明人：", "\r\n证明人：").Replace("离职原因：", "\r\n离职原因：").Replace("工作业绩：", "\r\n工作业绩：").Replace("下属人数：", "\r\n下属人数：").Replace("工作职责：", "\r\n工作职责：\r\n").Replace("主要业绩：", "\r\n主要业绩：\r\n").Replace("工作内容：", "\r\n工作内容：\r\n").Replace("参与项目：", "\r\n参与项目：\r\n").Replace("所属行业：" + oWork.strIndustry, "").Replace("行业：" + oWork.strIndustry, "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、").Replace("-&gt;", "");
                            }
                        }

                        // An item is kept when it has a company or a title. If its detail is still
                        // empty, the detail becomes the text after the first occurrence of the
                        // company name, provided more than 3 characters remain after it. Any
                        // non-empty detail goes through FormatProjectDetail before the item is
                        // added to alProject.
                        if (oWork.strCompany.Trim() != "" || oWork.strTitle.Trim() != "")
                        {
                            if (oWork.strDetail.Trim() == "" && oWork.strCompany.Trim() != "")
                            {
                                int iItemPosHelp = strItemTemp.IndexOf(oWork.strCompany);
                                if (iItemPosHelp > 0 && iItemPosHelp + oWork.strCompany.Length < strItemTemp.Length - 3)
                                {
                                    oWork.strDetail = strItemTemp.Substring(iItemPosHelp + oWork.strCompany.Length, strItemTemp.Length - iItemPosHelp - oWork.strCompany.Length);
                                }
                            }

                            if (oWork.strDetail.Trim() != "")
                            {
                                oWork.strDetail = FormatProjectDetail(oWork.strDetail);
                            }
                            alProject.Add(oWork);
                        }
                        else if (oWork.strBegin.Trim() != "" && oWork.strEnd.Trim() != "")
                        {
                            // An item without a company or title is still kept when both dates
                            // were read. Its detail is the text after the first occurrence of the
                            // end date, and nothing is added when that text is not found after
                            // position 0.
                            int iTempPosHelp = strItemTemp.IndexOf(oWork.strEnd.Trim());
                            if (iTempPosHelp > 0 && strItemTemp.Length + oWork.strEnd.Trim().Length > iTempPosHelp)
                            {
                                oWork.strDetail = strItemTemp.Substring(iTempPosHelp + oWork.strEnd.Trim().Length, strItemTemp.Length - iTempPosHelp - oWork.strEnd.Trim().Length);
                                if (oWork.strDetail.Trim() != "")
                                {
                                    oWork.strDetail = FormatProjectDetail(oWork.strDetail);
                                }
                                alProject.Add(oWork);
                            }
                        }
                        #endregion

                        // Stops once the cut above has taken all of the remaining text.
                        if (strWorks == "")
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Second parser: dates use "/", "-" or "." as separators, and no marker layout
                    // is read. This branch also records no duration flag and does not convert
                    // fullwidth parentheses.
                    alProject = new ArrayList();
                    int iACount = 0;
                    while (strWorks.Trim() != "")
                    {
                        iACount = iACount + 1;
                        if (iACount > 20)
                        {
                            break;
                        }

                        #region 解析出一个工作经验
                        ArrayList arrWorkFlag = new ArrayList();
                        TWork oWork = new TWork();

                        //拆分简历工作经历
                        int iWorkBaseTemp = GetBaseInfoHandle.GetMatchIndex(@"[0-9]{4}\/[0-9]{1,2}\-\-", strWorks.Substring(1, strWorks.Length - 1));
                        // The four start patterns are tried in a fixed order, and the first one
                        // that matches anywhere wins, even if a later pattern would match earlier
                        // in the text. For example, a "2011-3-" date at position 20 and a
                        // "2010/5--" date at position 80 make an item 81 characters long. As in
                        // the first parser, the search starts at index 1.
                        if (iWorkBaseTemp < 0)
                        {
                            iWorkBaseTemp = GetBaseInfoHandle.GetMatchIndex(@"[0-9]{4}\/[0-9]{1,2}\-", strWorks.Substring(1, strWorks.Length - 1));
                        }
                        if (iWorkBaseTemp < 0)
                        {
                            iWorkBaseTemp = GetBaseInfoHandle.GetMatchIndex(@"[0-9]{4}\-[0-9]{1,2}\-", strWorks.Substring(1, strWorks.Length - 1));
                        }
                        if (iWorkBaseTemp < 0)
                        {
                            iWorkBaseTemp = GetBaseInfoHandle.GetMatchIndex(@"[0-9]{4}\.[0-9]{1,2}\-\-", strWorks.Substring(1, strWorks.Length - 1));
                        }

                        string strItemTemp = "";                       
                        // Same cut as in the first parser: characters 0 through iWorkBaseTemp form
                        // the item, and the rest stays in strWorks. A result of 0 or below makes
                        // the whole text the last item.
                        if (iWorkBaseTemp > 0)
                        {
                            strItemTemp = strWorks.Substring(0, iWorkBaseTemp + 1);
                            strWorks = strWorks.Substring(iWorkBaseTemp + 1, strWorks.Length - iWorkBaseTemp - 1);
                        }
                        else
                        {
                            strItemTemp = strWorks;
                            strWorks = "";
                        }

                        // Open ranges are tried as "YYYY/M--至今", "YYYY/M-至今", "YYYY-M-至今" and
                        // "YYYY.M--至今". iMatchCount is 1 on every path, so a hit on any of them is
                        // handled by the branch that uses the matched text itself.
                        r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                        m = r.Match(strItemTemp);
                        gc = m.Groups;
                        int iMatchCount = 1;
                        if (gc[0].Value == "")
                        {
                            r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");
                            m = r.Match(strItemTemp);
                            gc = m.Groups;
                            iMatchCount = 1;
                            if (gc[0].Value == "")
                            {
                                r = new Regex(@"[0-9]{4}\-[0-9]{1,2}\-至今");
                                m = r.Match(strItemTemp);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    r = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-\-至今");
                                    m = r.Match(strItemTemp);
                                    gc = m.Groups;
                                }
                            }
                        }
                        string strBeginTime = "";
                        string strEndTime = "";
                        int iBeginTimePos = 0;
                        int iEndTimePos = 0;
                        // With no open range, closed ranges are tried in this order: slash with a
                        // double dash, slash with a single dash, dash-separated, and dot with a
                        // double dash. The first one that matches sets the dates, a width of 13 or
                        // 14 and the end flag.
                        if (gc[0].Value == "")
                        {
                            r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                            m = r.Match(strItemTemp);
                            gc = m.Groups;
                            if (gc[0].Value != "")
                            {
                                oWork.strBegin = gc[0].Value.Substring(0, 7).Replace("-", "");
                                // Starting at index 8 works for both month widths:
                                // "2010/1--2011/3" gives "2011/3", and "2010/10--2011/3" gives
                                // "-2011/3", whose dash is then removed.
                                oWork.strEnd = gc[0].Value.Substring(8, gc[0].Value.Length - 8).Replace("-", "");

                                strBeginTime = "2011/4--2011/4";
                                iBeginTimePos = gc[0].Index;
                                arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                                strEndTime = "--2011/4";
                                iEndTimePos = strItemTemp.Substring(15, strItemTemp.Length - 15).IndexOf("-" + oWork.strEnd);
                                arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                            }
                            else
                            {
                                r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");
                                m = r.Match(strItemTemp);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    oWork.strBegin = gc[0].Value.Substring(0, 7).Replace("-", "");
                                    // Starting at index 7: "2010/1-2011/3" gives "2011/3", and
                                    // "2010/10-2011/3" gives "-2011/3", which the dash removal
                                    // cleans.
                                    oWork.strEnd = gc[0].Value.Substring(7, gc[0].Value.Length - 7).Replace("-", "");
                                    strBeginTime = "2011/4-2011/4";
                                    iBeginTimePos = gc[0].Index;
                                    arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                                    strEndTime = "-2011/4";
                                    iEndTimePos = strItemTemp.Substring(15, strItemTemp.Length - 15).IndexOf("-" + oWork.strEnd);
                                    arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                                }
                                else
                                {
                                    r = new Regex(@"[0-9]{4}\-[0-9]{1,2}\-[0-9]{4}\-[0-9]{1,2}");
                                    m = r.Match(strItemTemp);
                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        // Here the dash is also the separator inside each date, so
                                        // Replace("-") cannot be used. Instead a trailing dash is
                                        // cut from strBegin and a leading dash from strEnd.
                                        // "2010-1-2011-3" gives "2010-1" and "2011-3";
                                        // "2010-10-2011-3" gives "2010-10" and, after the cut,
                                        // "2011-3".
                                        oWork.strBegin = gc[0].Value.Substring(0, 7).Trim();
                                        if (oWork.strBegin.Substring(6, 1) == "-")
                                        {
                                            oWork.strBegin = oWork.strBegin.Substring(0, 6);
                                        }
                                        oWork.strEnd = gc[0].Value.Substring(7, gc[0].Value.Length - 7).Trim();
                                        if (oWork.strEnd.Substring(0, 1) == "-")
                                        {
                                            oWork.strEnd = oWork.strEnd.Substring(1, oWork.strEnd.Length - 1);
                                        }

                                        strBeginTime = "2011/4-2011/4";
                                        iBeginTimePos = gc[0].Index;
                                        arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                                        strEndTime = "-2011/4";
                                        iEndTimePos = strItemTemp.Substring(15, strItemTemp.Length - 15).IndexOf("-" + oWork.strEnd);
                                        arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                                    }
                                    else
                                    {
                                        r = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-\-[0-9]{4}\.[0-9]{1,2}");
                                        m = r.Match(strItemTemp);
                                        gc = m.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            // Same trimming for the dot form with a double dash.
                                            // "2010.1--2011.3" gives "2010.1" and, from index 8,
                                            // "2011.3". "2010.10--2011.3" gives "2010.10" and
                                            // "-2011.3", whose leading dash is cut.
                                            oWork.strBegin = gc[0].Value.Substring(0, 7).Trim();
                                            if (oWork.strBegin.Substring(6, 1) == "-")
                                            {
                                                oWork.strBegin = oWork.strBegin.Substring(0, 6);
                                            }
                                            oWork.strEnd = gc[0].Value.Substring(8, gc[0].Value.Length - 8).Trim();
                                            if (oWork.strEnd.Substring(0, 1) == "-")
                                            {
                                                oWork.strEnd = oWork.strEnd.Substring(1, oWork.strEnd.Length - 1);
                                            }

                                            strBeginTime = "2011/4-2011/4";
                                            iBeginTimePos = gc[0].Index;
                                            arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                                            strEndTime = "-2011/4";
                                            iEndTimePos = strItemTemp.Substring(15, strItemTemp.Length - 15).IndexOf("-" + oWork.strEnd);
                                            arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                                        }
                                    }  
                                }              
                            }
                        }
                         else if (iMatchCount == 1)
                        {
                            // strBeginTime is the matched text itself here, so its length is
                            // exactly the width to skip, whatever the separator or month width.
                            // strBegin keeps the first 7 characters and drops a trailing dash, so
                            // "2010/3--至今" gives "2010/3".
                            oWork.strBegin = gc[0].Value.Substring(0, 7).Trim();
                            if (oWork.strBegin.Substring(6, 1) == "-")
                            {
                                oWork.strBegin = oWork.strBegin.Substring(0, 6);
                            }
                            oWork.strEnd = "至今";

                            strBeginTime = gc[0].Value;
                            iBeginTimePos = gc[0].Index;
                            arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                            strEndTime = "-至今";
                            iEndTimePos = strItemTemp.Substring(10, strItemTemp.Length - 10).IndexOf("-至今");
                            arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                        }
                        else
                        {
                            oWork.strBegin = gc[0].Value.Substring(0, 7).Replace("-", "");
                            oWork.strEnd = "至今";

                            strBeginTime = "2011/4--至今";
                            iBeginTimePos = gc[0].Index;
                            arrWorkFlag.Add(new FlagItem(iBeginTimePos, strBeginTime));

                            strEndTime = "--至今";
                            iEndTimePos = strItemTemp.Substring(10, strItemTemp.Length - 10).IndexOf("-至今");
                            arrWorkFlag.Add(new FlagItem(iEndTimePos, strEndTime));
                        }

                        // The same three labels as in the first parser are recorded, without its
                        // ASCII-colon, heading and 业绩 fallbacks.
                        int iTime22Pos = 0;
                        string strTime22Temp = "所属公司：";
                        iTime22Pos = strItemTemp.IndexOf(strTime22Temp);
                        arrWorkFlag.Add(new FlagItem(iTime22Pos, strTime22Temp));

                        int iTime2Pos = 0;
                        string strTime2Temp = "项目描述：";
                        iTime2Pos = strItemTemp.IndexOf(strTime2Temp);
                        arrWorkFlag.Add(new FlagItem(iTime2Pos, strTime2Temp));

                        int iTime3Pos = 0;
                        string strTime3Temp = "责任描述：";
                        iTime3Pos = strItemTemp.IndexOf(strTime3Temp);
                        arrWorkFlag.Add(new FlagItem(iTime3Pos, strTime3Temp));

                        // The company is the text between the matched date and the nearest later
                        // label, with colons and any 至今 removed. Unlike the first parser, it is
                        // not trimmed and has no 50-character limit.
                        if (iBeginTimePos >= 0)
                        {
                            int iMinItemPos = 1000000;
                            foreach (FlagItem oItem in arrWorkFlag)
                            {
                                if (oItem.Index > iBeginTimePos && oItem.Index < iMinItemPos)
                                {
                                    iMinItemPos = oItem.Index;
                                }
                            }
                            if (iMinItemPos - iBeginTimePos - strBeginTime.Length < strItemTemp.Length)
                            {
                                oWork.strCompany = strItemTemp.Substring(iBeginTimePos + strBeginTime.Length, iMinItemPos - iBeginTimePos - strBeginTime.Length).Replace("：", "").Replace(":", "").Replace("至今", "");
                            }
                        }

                        // The detail falls back to the text from the 所属公司 label onward, using the
                        // same replacement chain as the last fallback of the first parser.
                        if (arrProject.Count == 0)
                        {
                            if (iTime22Pos > 0 && oWork.strDetail.Trim() == "")
                            {
                                oWork.strDetail = strItemTemp.Substring(iTime22Pos, strItemTemp.Length - iTime22Pos).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("汇报对象：", "\r\n汇报对象：").Replace("证明人：", "\r\n证明人：").Replace("离职原因：", "\r\n离职原因：").Replace("工作业绩：", "\r\n工作业绩：").Replace("下属人数：", "\r\n下属人数：").Replace("工作职责：", "\r\n工作职责：\r\n").Replace("主要业绩：", "\r\n主要业绩：\r\n").Replace("工作内容：", "\r\n工作内容：\r\n").Replace("参与项目：", "\r\n参与项目：\r\n").Replace("所属行业：" + oWork.strIndustry, "").Replace("行业：" + oWork.strIndustry, "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、").Replace("-&gt;", "");
                            }
                        }
                        else if (oWork.strDetail.Trim() == "" && iTime22Pos > 0 && strItemTemp.Length - iTime22Pos > 0 && strItemTemp.Length > strItemTemp.Length - iTime22Pos)
                        {
                            oWork.strDetail = strItemTemp.Substring(iTime22Pos, strItemTemp.Length - iTime22Pos).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("汇报对象：", "\r\n汇报对象：").Replace("证明人：", "\r\n证明人：").Replace("离职原因：", "\r\n离职原因：").Replace("工作业绩：", "\r\n工作业绩：").Replace("下属人数：", "\r\n下属人数：").Replace("工作职责：", "\r\n工作职责：\r\n").Replace("主要业绩：", "\r\n主要业绩：\r\n").Replace("工作内容：", "\r\n工作内容：\r\n").Replace("参与项目：", "\r\n参与项目：\r\n").Replace("所属行业：" + oWork.strIndustry, "").Replace("行业：" + oWork.strIndustry, "").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、").Replace("-&gt;", "");
                        }

                        if (oWork.strCompany.Trim() != "" || oWork.strTitle.Trim() != "")
                        {
                            // Line breaks go before first-level numbering such as "1、" or "（1）",
                            // then blank lines are squeezed. Replacing "\r\n\r\n" twice shrinks
                            // runs of up to four line breaks to one: three become two after the
                            // first pass and one after the second.
                            if (oWork.strDetail.Trim() != "")
                            {
                                oWork.strDetail = oWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");                                
                            }
                            // When there is no title, GetWorkInfoTitleIndex writes it straight
                            // into oWork.strTitle. If the call also returns a position above 0 and
                            // the detail is empty, the detail is the text from that position with
                            // the title removed. Line breaks are inserted before numbering up to 5
                            // and before the result labels.
                            if (oWork.strTitle.Trim() == "")
                            {
                                int iItempPosHelp = GetWorkInfoTitleIndex(strItemTemp, ref oWork.strTitle);

                                if (iItempPosHelp > 0 && oWork.strDetail == "" && oWork.strTitle.Trim() != "")
                                {
                                    oWork.strDetail = strItemTemp.Substring(iItempPosHelp, strItemTemp.Length - iItempPosHelp).Replace(oWork.strTitle, "").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n"); ;
                                };
                            }

                            // Removes every dot followed by one or two digits from the company,
                            // such as the ".10" of a date fragment, so "X.10" becomes "X".
                            if (oWork.strCompany.Trim() != "")
                            {
                                oWork.strCompany = Regex.Replace(oWork.strCompany, @"\.[0-9]{1,2}", "");
                            }

                            // This parser formats details with FormatCompanyDetail, while the
                            // first parser and the special case below use FormatProjectDetail.
                            if (oWork.strDetail.Trim() != "")
                            {
                                oWork.strDetail = FormatCompanyDetail(oWork.strDetail);
                            }
                            // For PDF sources, a company name whose characters come in pairs is
                            // halved. If characters 0-1, 2-3, 4-5 and 6-7 are equal, only the even
                            // positions are kept, so "AABBCCDD" becomes "ABCD". The check runs for
                            // names of at least 10 characters, or for any name when the file name
                            // starts with "51job_". A name shorter than 8 characters makes
                            // Substring throw, and the inner catch leaves the company as it was.
                            if (strFileName.ToLower().IndexOf(".pdf") > 0)
                            {
                                if (oWork.strCompany.Length >= 10 || strFileName.IndexOf("51job_")==0)
                                {
                                    try
                                    {
                                        string strTempCompany = oWork.strCompany.Trim();
                                        string strTempCompany22 = "";
                                        if (strTempCompany.Substring(0, 1) == strTempCompany.Substring(1, 1)
                                            && strTempCompany.Substring(2, 1) == strTempCompany.Substring(3, 1)
                                            && strTempCompany.Substring(4, 1) == strTempCompany.Substring(5, 1)
                                            && strTempCompany.Substring(6, 1) == strTempCompany.Substring(7, 1))
                                        {
                                            for (int iNewI = 0; iNewI < strTempCompany.Length; iNewI++)
                                            {
                                                if (iNewI % 2 == 0)
                                                {
                                                    strTempCompany22 += strTempCompany.Substring(iNewI, 1);
                                                }
                                            }

                                            if (strTempCompany22.Trim() != "")
                                            {
                                                oWork.strCompany = strTempCompany22;
                                            }
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                    }

                                }
                            }

                            alProject.Add(oWork);
                        }
                        else if (oWork.strCompany.Trim() == "" && oWork.strTitle.Trim() == "" && oWork.strDetail == "" && strItemTemp.Trim() != "")
                        {
                            //特殊处理
                            try
                            {
                                // Special case: no company, title or detail was found, but the
                                // item text is not blank. The heading found by
                                // GetWorkInfoTitleIndex becomes the title, and the text before it
                                // is cut down to a company name.
                                string strTitleTemp = "";
                                int iTempPosHelp = GetWorkInfoTitleIndex(strItemTemp, ref strTitleTemp);
                                if (strTitleTemp.Trim() != "" && iTempPosHelp > 0)
                                {
                                    oWork.strTitle = strTitleTemp;
                                    oWork.strCompany = strItemTemp.Substring(0, iTempPosHelp);
                                    // The company is cut at the first fullwidth comma, else at the
                                    // first ASCII comma, else before "搜索同事", each only when it
                                    // lies after position 0. Then the start and end dates, dashes
                                    // of several widths, tildes, colons and the words 现在 and 在 are
                                    // removed.
                                    if (oWork.strCompany.IndexOf("，") > 0)
                                    {
                                        int iTemp80Help = oWork.strCompany.IndexOf("，");
                                        oWork.strCompany = oWork.strCompany.Substring(0, iTemp80Help).Replace("至今", "");
                                    }
                                    else if (oWork.strCompany.IndexOf(",") > 0)
                                    {
                                        int iTemp80Help = oWork.strCompany.IndexOf(",");
                                        oWork.strCompany = oWork.strCompany.Substring(0, iTemp80Help).Replace("至今", "");
                                    }
                                    else if (oWork.strCompany.IndexOf("搜索同事") > 0)
                                    {
                                        int iTemp80Help = oWork.strCompany.IndexOf("搜索同事");
                                        oWork.strCompany = oWork.strCompany.Substring(0, iTemp80Help).Replace("至今", "");
                                    }

                                    if (oWork.strBegin.Trim() != "")
                                    {
                                        oWork.strCompany = oWork.strCompany.Replace(oWork.strBegin.Trim(), "");
                                    }
                                    if (oWork.strEnd.Trim() != "")
                                    {
                                        oWork.strCompany = oWork.strCompany.Replace(oWork.strEnd.Trim(), "");
                                    }


                                    oWork.strCompany = oWork.strCompany.Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("在", "");
                                    // The detail is everything after the heading, with line breaks
                                    // after sentence ends and before each of the listed labels.
                                    oWork.strDetail = strItemTemp.Substring(iTempPosHelp + strTitleTemp.Length, strItemTemp.Length - iTempPosHelp - strTitleTemp.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");

                                    bool bSkipCode = false;
                                    //特殊处理
                                    if (!bSkipCode)
                                    {
                                        // The same numbering breaks and company clean-up as on the
                                        // main path follow, but the detail goes through
                                        // FormatProjectDetail. The item is added even if its
                                        // company ends up empty.
                                        if (oWork.strDetail.Trim() != "")
                                        {
                                            oWork.strDetail = oWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n"); ;
                                        }
                                        if (oWork.strCompany.Trim() != "")
                                        {
                                            oWork.strCompany = Regex.Replace(oWork.strCompany, @"\.[0-9]{1,2}", "");
                                        }
                                        if (oWork.strDetail.Trim() != "")
                                        {
                                            oWork.strDetail = FormatProjectDetail(oWork.strDetail);
                                        }
                                        alProject.Add(oWork);
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                            }
                        }
                        #endregion

                        // Leaves once the whole text has been cut into items; otherwise the next
                        // pass starts on the remaining text.
                        if (strWorks == "")
                        {
                            break;
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    
    }
}
