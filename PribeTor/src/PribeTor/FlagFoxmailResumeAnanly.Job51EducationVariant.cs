/*
 * Pulls education entries out of plain resume text. GetEducationalExperienceFor51job1 finds
 * section headings by trying regex patterns in a fixed order, then cuts out the text between the
 * education heading and the next heading after it. It splits that block into records at date
 * ranges. For each record it reads a begin and end date, school name, degree, major, detail text
 * and a 统招 flag into a TWork object. Records that have a school name are appended to the
 * alEducation field, which is reset before the splitting starts and then returned. Positions come
 * from GetBaseInfo.GetMatchIndex, and a negative result is treated as "not found" throughout.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Collections;


namespace PribeTor
{
    /// <summary>
    /// 简历解析器
    /// </summary>
    public partial class FlagFoxmailResumeAnanly
    {
        #region "51job1"
        /// <summary>
        /// 51job1
        /// </summary>
        /// <param name="getTxt"></param>
        public ArrayList GetEducationalExperienceFor51job1(String getTxt)
        {
            // Every failure inside falls through to the catch at the end, which returns
            // alEducation as it stands. If the failure happens before the field is reset below,
            // the caller gets the field's earlier content.
            try
            {
                // r, m and g are reused by every regex step below. g[0] always holds the latest
                // match, and an empty g[0].Value is the only "no match" test the code uses.
                Regex r;
                Match m;
                GroupCollection g;
                GetBaseInfo baseInfo = new GetBaseInfo();
                ClearHtml clearHtml = new ClearHtml();
                String strData = "";

                //'获取教育经历信息
                ArrayList alFlag = new ArrayList();
                // The work-experience heading is found only so that its position can bound the
                // education block. Patterns run from the most specific (heading followed directly
                // by a four-digit year) to the loosest, and each later pattern runs only while the
                // result is still negative.
                int ipos1 = baseInfo.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                if (ipos1 < 0)
                {
                    ipos1 = baseInfo.GetMatchIndex("工作经验[：★◆]{1}[0-9]{4}", getTxt);
                }
                if (ipos1 < 0)
                {
                    ipos1 = baseInfo.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                    // This inner fallback tests for a result below 1, so a match at index 0 is
                    // also replaced by the next pattern's result.
                    if (ipos1 < 1)
                    {
                        // The English form of the heading is matched with no year after it.
                        ipos1 = baseInfo.GetMatchIndex("工作经验WorkingExperience", getTxt);
                    }
                }
                if (ipos1 < 0)
                {
                    ipos1 = baseInfo.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                    if (ipos1 < 1)
                    {
                        ipos1 = baseInfo.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                    }
                }
                if (ipos1 < 0)
                {
                    ipos1 = baseInfo.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", getTxt);
                }
                if (ipos1 < 0)
                {
                    // When no work heading is found at all, the first open-ended range ending in
                    // 至今 stands in as its position, for example "2010.3-至今". Each month digit in
                    // this pattern may only be 0 to 8.
                    ipos1 = baseInfo.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                    if (ipos1 < 0)
                    {
                        ipos1 = baseInfo.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                    }
                }
                if (ipos1 < 0)
                {
                    ipos1 = baseInfo.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                    if (ipos1 < 1)
                    {
                        ipos1 = baseInfo.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                    }
                }
                // alFlag holds one FlagItem per section heading. Positions may be negative when
                // nothing matched; only positions after the education heading matter when the
                // block is cut below.
                alFlag.Add(new FlagItem(ipos1, "工作经历"));


                // Project-experience heading. The loosest fallback, "项目经验.-.", matches the heading
                // followed by any character, a hyphen and any character.
                int ipos2 = baseInfo.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                if (ipos2 < 0)
                {
                    ipos2 = baseInfo.GetMatchIndex("项目经验ProjectExperience", getTxt);
                    if (ipos2 < 0)
                    {
                        ipos2 = baseInfo.GetMatchIndex("项目经验.-.", getTxt);
                    }
                    if (ipos2 < 0)
                    {
                        ipos2 = baseInfo.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                    }
                    if (ipos2 < 0)
                    {
                        ipos2 = baseInfo.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                    }
                    if (ipos2 < 0)
                    {
                        ipos2 = baseInfo.GetMatchIndex("项目经验[：:]{1}", getTxt);
                    }
                    if (ipos2 < 0)
                    {
                        ipos2 = baseInfo.GetMatchIndex("项目经历[：:]{1}", getTxt);
                    }
                    if (ipos2 < 0)
                    {
                        ipos2 = baseInfo.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                    }
                }

                alFlag.Add(new FlagItem(ipos2, "项目经历"));

                // Education heading. Dated forms are tried first, then the bare word 教育经历. Because
                // the bare word is tried that early, the patterns after it are reached only when
                // the text contains no 教育经历 at all; then the 教育及培训 and 教育培训 forms are tried.
                int ipos3 = baseInfo.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                if (ipos3 < 0)
                {
                    ipos3 = baseInfo.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                }

                //有些内容中存在【教育经历】但是没有日期
                if (ipos3 < 0)
                {
                    ipos3 = baseInfo.GetMatchIndex("教育经历[0-9]{4}", getTxt);

                    if (ipos3 < 0)
                    {
                        ipos3 = baseInfo.GetMatchIndex("教育经历", getTxt);
                    }
                }
                if (ipos3 < 0)
                {
                    ipos3 = baseInfo.GetMatchIndex("教育经历：[0-9]{4}", getTxt);

                    if (ipos3 < 0)
                    {
                        ipos3 = baseInfo.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                    }
                    if (ipos3 < 0)
                    {
                        ipos3 = baseInfo.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                }
                // ipos3 is the anchor for everything below. If it stays negative or is 0, the
                // block stays empty, the loop never runs, and an empty list is returned.
                alFlag.Add(new FlagItem(ipos3, "教育经历"));

                // Language, self-evaluation and the later headings serve only as possible end
                // markers for the education block.
                int ipos4 = baseInfo.GetMatchIndex("语言能力", getTxt);
                alFlag.Add(new FlagItem(ipos4, "语言能力"));

                int ipos5 = baseInfo.GetMatchIndex("自我评价", getTxt);
                // 自我评价 falls back to 其它技能, then to 技能证书 with an optional mark; all three share one
                // entry.
                if (ipos5 < 0)
                {
                    ipos5 = baseInfo.GetMatchIndex("其它技能", getTxt);
                }
                if (ipos5 < 0)
                {
                    ipos5 = baseInfo.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                }
                alFlag.Add(new FlagItem(ipos5, "自我评价"));


                // Training heading, searched with the same fallback shape as the education
                // heading: dated forms first, then the bare word, then the remaining variants.
                int ipos6 = baseInfo.GetMatchIndex("培训背景[0-9]{4}", getTxt);
                if (ipos6 < 0)
                {
                    ipos6 = baseInfo.GetMatchIndex("培训背景[：★◆:]{1}[0-9]{4}", getTxt);
                }

                if (ipos6 < 0)
                {
                    ipos6 = baseInfo.GetMatchIndex("培训经历[0-9]{4}", getTxt);

                    if (ipos6 < 0)
                    {
                        ipos6 = baseInfo.GetMatchIndex("培训经历", getTxt);
                    }
                }
                if (ipos6 < 0)
                {
                    ipos6 = baseInfo.GetMatchIndex("培训经历：[0-9]{4}", getTxt);

                    if (ipos6 < 0)
                    {
                        ipos6 = baseInfo.GetMatchIndex("培训及培训[0-9]{4}", getTxt);
                    }
                    if (ipos6 < 0)
                    {
                        ipos6 = baseInfo.GetMatchIndex("培训培训[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                }
                alFlag.Add(new FlagItem(ipos6, "培训经历"));


                int ipos7 = baseInfo.GetMatchIndex("求职意向", getTxt);
                alFlag.Add(new FlagItem(ipos7, "求职意向"));


                // 在校情况 falls back to 技能特长 and then to 学生实践经验, all stored as one entry.
                int ipos8 = baseInfo.GetMatchIndex("在校情况", getTxt);
                if (ipos8 < 0)
                {
                    ipos8 = baseInfo.GetMatchIndex("技能特长", getTxt);
                }
                if (ipos8 < 0)
                {
                    ipos8 = baseInfo.GetMatchIndex("学生实践经验", getTxt);
                }
                alFlag.Add(new FlagItem(ipos8, "在校情况"));

                // strMatch records which of the two texts matched, and the FlagItem carries that
                // text. If neither is found, the entry holds a negative index and the second text.
                int ipos9 = baseInfo.GetMatchIndex("简历小精灵", getTxt);
                string strMatch = "简历小精灵";
                if (ipos9 < 0)
                {
                    strMatch = "猜你喜欢";
                    ipos9 = baseInfo.GetMatchIndex("猜你喜欢", getTxt);
                }
                alFlag.Add(new FlagItem(ipos9, strMatch));

                string strBeginSpanEnd = "";

                // Only a heading after index 0 opens the block. The block starts four characters
                // past the heading start, which is the length of four-character headings such as
                // 教育经历, and runs up to the nearest later heading.
                if (ipos3 > 0)
                {
                    // iMax starts at a sentinel, and the scan keeps the smallest heading index
                    // above ipos3. Example: ipos3 = 120 with headings at 40, 300 and 520 gives
                    // iMax = 300.
                    int iMax = 1000000;
                    foreach (FlagItem fileInf in alFlag)
                    {
                        if (fileInf.Index > ipos3 && fileInf.Index < iMax)
                        {
                            iMax = fileInf.Index;
                        }
                    }
                    // Continuing that example, the slice starts at 124 with length 300 - 120 - 4 =
                    // 176. The length must be positive and below the text length, and an iMax
                    // still equal to the sentinel means no later heading was found.
                    if (iMax - ipos3 - 4 < getTxt.Length && iMax - ipos3 - 4 > 0 && iMax != 1000000)
                    {
                        strBeginSpanEnd = getTxt.Substring(ipos3 + 4, iMax - ipos3 - 4);
                    }
                    // If no later heading exists or the slice is blank, everything after the
                    // heading is used instead.
                    if (ipos3 > 0 && (getTxt.Length - ipos3 - 4) > 0 && strBeginSpanEnd.Trim() == "")
                    {
                        strBeginSpanEnd = getTxt.Substring(ipos3 + 4, getTxt.Length - ipos3 - 4);
                    }
                }
                // strData is consumed from the front as records are split off. alEducation is
                // replaced here, so the list returned holds only this call's records.
                strData = strBeginSpanEnd;
                alEducation = new ArrayList();

                // iMaxTime caps the loop at 20 passes, so a pass that fails to shorten strData
                // cannot make it run forever.
                int iMaxTime = 0;
                ArrayList alFlagDate = new ArrayList();
                while (strData.Length > 0)
                {
                    try
                    {
                        // The counter goes up before any work, so passes that end in continue also
                        // count toward the cap.
                        iMaxTime = iMaxTime + 1;
                        if (iMaxTime > 20)
                        {
                            break;
                        }
                        // Leading blanks are trimmed, and one leading separator character (：, :,
                        // ★, ◆, u or ü) is dropped. This keeps the separator from standing in
                        // front of the date search.
                        if (strData.Trim() != "")
                        {
                            strData = strData.Trim();
                            if (strData.Trim().IndexOf("：") == 0 || strData.Trim().IndexOf(":") == 0 || strData.Trim().IndexOf("★") == 0 || strData.Trim().IndexOf("◆") == 0 || strData.Trim().IndexOf("u") == 0 || strData.Trim().IndexOf("ü") == 0)
                            {
                                strData = strData.Substring(1, strData.Length - 1);
                            }
                        }
                        // A fresh TWork is filled on each pass. It reaches alEducation only at the
                        // end of the pass, and only if a school name was found.
                        alFlagDate = new ArrayList();
                        TWork baseData = new TWork();
                        //*** 教育背景日期集合 yyyy年mm月 －－ *yyyy年mm月
                        string patternTime0 = "[0-9]{4}年[0-9]{1,2}月\\-\\-";
                        string strFindTime = "";
                        int intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}\\.[0-9]{1,2}\\-";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            // A full range with separators on both sides, such as
                            // "2005.09-2009.07". Because the first character is skipped, a range
                            // that opens strData is missed and the next one is found.
                            patternTime0 = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}\\/[0-9]{1,2}\\-";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }

                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}年[0-9]{1,2}月\\-";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}年[0-9]{1,2}月–";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}年[0-9]{1,2}月至";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}年[\\-]{2,3}";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            // Six-digit year-month ranges such as "200509-200907".
                            patternTime0 = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }

                        if (intMatchTime < 0)
                        {
                            // Bare year ranges whose years start with 2, such as "2005-2009".
                            patternTime0 = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }
                        if (intMatchTime < 0)
                        {
                            patternTime0 = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                            intMatchTime = baseInfo.GetMatchIndex(patternTime0, strData.Substring(1, strData.Length - 1), ref strFindTime);
                        }



                        // strMatchBase ends up holding the text of the record parsed in this pass.
                        string strMatchBase = "";
                        // intMatchTime > 0 means another date lies after the first two characters
                        // of strData, and strMatchBase becomes everything before it. Example:
                        // "北京大学2005.09-2009.07计算机" is searched as "京大学2005...", which gives 3, so
                        // strMatchBase = Substring(0, 4) = "北京大学". A result of 0 or below makes
                        // the whole rest one record.
                        if (intMatchTime > 0)
                        {
                            strMatchBase = strData.Substring(0, intMatchTime + 1);
                            // If the text before the date holds no date of the same form and
                            // GetBaseInfo.IsNum does not accept its first two characters, it is a
                            // label or a name that comes before its own date. Otherwise it is a
                            // whole record that began with its date, and the date found starts the
                            // next record.
                            if (baseInfo.GetMatchIndex(patternTime0, strMatchBase) < 0 && GetBaseInfo.IsNum(strMatchBase.Substring(0, 2)) == false)
                            {
                                if (strMatchBase.Trim() != "")
                                    if (strMatchBase.Length < 20)
                                    {
                                        // Short leftovers are cut from strData and the pass
                                        // restarts without making a record: text containing 按时间,
                                        // text starting with 一, or exactly "时间：". Replace removes
                                        // every copy of that text, not only the first.
                                        if (strMatchBase.IndexOf("按时间") >= 0 || strMatchBase.IndexOf("一") == 0 || strMatchBase == "时间：")
                                        {
                                            strData = strData.Replace(strMatchBase, "");
                                            continue;
                                        }
                                    }
                                    try
                                    {
                                        // For the name-before-date layout, the record is extended
                                        // past its own date. strTime2 is the rest after the
                                        // prefix, and the next date of the same pattern is
                                        // searched from its eleventh character, so the record's
                                        // own date is skipped.
                                        if (strMatchBase.Trim() != "" && strData.Length > strMatchBase.Length)
                                        {
                                            string strTime2 = strData;
                                            strTime2 = strTime2.Substring(strMatchBase.Length, strTime2.Length - strMatchBase.Length);
                                            if (strTime2.Length > 10)
                                            {
                                                string strFindTime2 = "";
                                                int ipos = baseInfo.GetMatchIndex(patternTime0, strTime2.Substring(10, strTime2.Length - 10), ref strFindTime2);
                                                // A next date more than 20 characters into strTime2
                                                // cuts strTime2 just before it. The cut text may
                                                // still end with the next record's leading name, so
                                                // the last punctuation mark is used as the real end.
                                                if (ipos > 0 && strFindTime2.Trim() != "" && ipos > 10)
                                                {
                                                    strTime2 = strTime2.Substring(0, ipos + 10);

                                                    ArrayList alFlagSigns = new ArrayList();
                                                    alFlagSigns.Add(",");
                                                    alFlagSigns.Add("，");
                                                    alFlagSigns.Add(".");
                                                    alFlagSigns.Add("。");
                                                    alFlagSigns.Add(";");
                                                    alFlagSigns.Add("；");
                                                    alFlagSigns.Add("：");
                                                    alFlagSigns.Add(":");
                                                    alFlagSigns.Add("、");
                                                    alFlagSigns.Add("!");
                                                    alFlagSigns.Add("！");

                                                    // iMaxSignsPos keeps the largest LastIndexOf over
                                                    // the listed marks and ignores a mark at position 0.
                                                    // Example: in "2005.09-2009.07 本科，主修计算机。清华大学" the
                                                    // comma is at 18 and 。 at 24, so the record ends
                                                    // with that 。.
                                                    int iMaxSignsPos = 0;
                                                    foreach (String strSign in alFlagSigns)
                                                    {
                                                        if (strTime2.LastIndexOf(strSign) > 0)
                                                        {
                                                            if (strTime2.LastIndexOf(strSign) > iMaxSignsPos)
                                                            {
                                                                iMaxSignsPos = strTime2.LastIndexOf(strSign);
                                                            }
                                                        }

                                                    }
                                                    // The piece is the prefix plus strTime2 up to and
                                                    // including the mark, and at least one character
                                                    // must follow the mark. Replace then removes every
                                                    // copy of the piece from strData. Otherwise the
                                                    // whole remaining block becomes this record and
                                                    // strData is emptied, which ends the loop after this
                                                    // pass.
                                                    if (iMaxSignsPos != 9999999 && iMaxSignsPos > 0 && strTime2.Length > (iMaxSignsPos + 1))
                                                    {
                                                        strTime2 = strMatchBase + strTime2.Substring(0, iMaxSignsPos + 1);
                                                        strMatchBase = strTime2;
                                                        strData = strData.Replace(strMatchBase, "");
                                                    }
                                                    else
                                                    {
                                                        strMatchBase = strData;
                                                        strData = "";
                                                    }

                                                }
                                                else
                                                {
                                                    // Without a later date far enough in, the rest of
                                                    // the block is taken as one record.
                                                    strMatchBase = strData;
                                                    strData = "";
                                                }
                                            }
                                            else
                                            {
                                                // A remainder of 10 characters or fewer is taken
                                                // whole rather than searched for another date.
                                                strMatchBase = strData;
                                                strData = "";
                                            }
                                        }
                                        else
                                        {
                                            strMatchBase = strData;
                                            strData = "";
                                        }
                                    }
                                    catch (Exception err)
                                    {
                                        // Any failure while splitting also takes the remaining
                                        // block as one record and empties strData.
                                        strMatchBase = strData;
                                        strData = "";
                                    }
                            }
                            else
                            {
                                // Date-first layout: strMatchBase is already the whole record up
                                // to the next date, so strData simply drops it. Example:
                                // "2005.09-2009.07北京大学2009.09-2012.07清华大学" gives the record
                                // "2005.09-2009.07北京大学" and leaves "2009.09-2012.07清华大学".
                                strData = strData.Substring(intMatchTime + 1, strData.Length - intMatchTime - 1);
                            }
                        }
                        else
                        {
                            strMatchBase = strData;
                            strData = "";
                        }


                        int iPosTime = 0;

                        //2007年10月--至今
                        r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                        // Open-ended ranges are tested first. Each pattern runs only when every
                        // earlier one found nothing, and any match sends the record to the branch
                        // that sets the end to 至今.
                        m = r.Match(strMatchBase);
                        g = m.Groups;
                        //2005年11月--至今
                        if (g[0].Value == "")
                        {
                            r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                            m = r.Match(strMatchBase);
                            g = m.Groups;
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                m = r.Match(strMatchBase);
                                g = m.Groups;
                                if (g[0].Value == "")
                                {
                                    r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                    m = r.Match(strMatchBase);
                                    g = m.Groups;
                                    if (g[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
                                        m = r.Match(strMatchBase);
                                        g = m.Groups;
                                        if (g[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");
                                            m = r.Match(strMatchBase);
                                            g = m.Groups;
                                            if (g[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                m = r.Match(strMatchBase);
                                                g = m.Groups;
                                                if (g[0].Value == "")
                                                {
                                                    r = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");
                                                    m = r.Match(strMatchBase);
                                                    g = m.Groups;
                                                    if (g[0].Value == "")
                                                    {
                                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                        m = r.Match(strMatchBase);
                                                        g = m.Groups;
                                                        if (g[0].Value == "")
                                                        {
                                                            r = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                                                            m = r.Match(strMatchBase);
                                                            g = m.Groups;
                                                            if (g[0].Value == "")
                                                            {
                                                                r = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                                                                m = r.Match(strMatchBase);
                                                                g = m.Groups;
                                                                if (g[0].Value == "")
                                                                {
                                                                    r = new Regex("[0-9]{4}年[0-9]{1,2}月至今");
                                                                    m = r.Match(strMatchBase);
                                                                    g = m.Groups;
                                                                    if (g[0].Value == "")
                                                                    {
                                                                        r = new Regex("[0-9]{4}年[\\-]{2,3}至今");
                                                                        m = r.Match(strMatchBase);
                                                                        g = m.Groups;
                                                                        if (g[0].Value == "")
                                                                        {
                                                                            r = new Regex("[0-9]{4}[\\-]{1,2}至今");
                                                                            m = r.Match(strMatchBase);
                                                                            g = m.Groups;
                                                                            if (g[0].Value == "")
                                                                            {
                                                                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
                                                                                m = r.Match(strMatchBase);
                                                                                g = m.Groups;
                                                                                if (g[0].Value == "")
                                                                                {
                                                                                    // This form ends in 现在 rather than 至今; the split
                                                                                    // below still stores the end as 至今.
                                                                                    r = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
                                                                                    m = r.Match(strMatchBase);
                                                                                    g = m.Groups;
                                                                                    if (g[0].Value == "")
                                                                                    {
                                                                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");
                                                                                        m = r.Match(strMatchBase);
                                                                                        g = m.Groups;
                                                                                        if (g[0].Value == "")
                                                                                        {
                                                                                            r = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                                                                                            m = r.Match(strMatchBase);
                                                                                            g = m.Groups;
                                                                                            if (g[0].Value == "")
                                                                                            {
                                                                                                r = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                                                                                m = r.Match(strMatchBase);
                                                                                                g = m.Groups;

                                                                                                if (g[0].Value == "")
                                                                                                {
                                                                                                    r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                    m = r.Match(strMatchBase);
                                                                                                    g = m.Groups;
                                                                                                    if (g[0].Value == "")
                                                                                                    {
                                                                                                        r = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                        m = r.Match(strMatchBase);
                                                                                                        g = m.Groups;
                                                                                                        if (g[0].Value == "")
                                                                                                        {
                                                                                                            r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
                                                                                                            m = r.Match(strMatchBase);
                                                                                                            g = m.Groups;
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

                        //2005年06月--2005年11月
                        string strValueTime = "";
                        //Time相同时间
                        int idoubleValue = 0;

                        // Closed ranges are tried only when no open-ended form matched. Their
                        // order matters, because a looser pattern later in the chain could match a
                        // shorter part of the same text.
                        if (g[0].Value == "")
                        {
                            r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                            m = r.Match(strMatchBase);
                            g = m.Groups;

                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                m = r.Match(strMatchBase);
                                g = m.Groups;
                                if (g[0].Value == "")
                                {
                                    r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                    m = r.Match(strMatchBase);
                                    g = m.Groups;
                                    if (g[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                        m = r.Match(strMatchBase);
                                        g = m.Groups;
                                        if (g[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                            m = r.Match(strMatchBase);
                                            g = m.Groups;
                                            if (g[0].Value == "")
                                            {
                                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                                m = r.Match(strMatchBase);
                                                g = m.Groups;
                                                if (g[0].Value == "")
                                                {
                                                    r = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                    m = r.Match(strMatchBase);
                                                    g = m.Groups;
                                                    if (g[0].Value == "")
                                                    {
                                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                        m = r.Match(strMatchBase);
                                                        g = m.Groups;
                                                        if (g[0].Value == "")
                                                        {
                                                            r = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                            m = r.Match(strMatchBase);
                                                            g = m.Groups;
                                                            if (g[0].Value == "")
                                                            {
                                                                r = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                m = r.Match(strMatchBase);
                                                                g = m.Groups;
                                                                if (g[0].Value == "")
                                                                {
                                                                    r = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                                                    m = r.Match(strMatchBase);
                                                                    g = m.Groups;
                                                                    if (g[0].Value == "")
                                                                    {
                                                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                                                        m = r.Match(strMatchBase);
                                                                        g = m.Groups;
                                                                        if (g[0].Value == "")
                                                                        {
                                                                            r = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                            m = r.Match(strMatchBase);
                                                                            g = m.Groups;
                                                                            if (g[0].Value == "")
                                                                            {

                                                                                // Only this pattern, year and month with dashes or
                                                                                // slashes on both sides as in "2005-09-2009-07",
                                                                                // sets idoubleValue. That flag tells the split below
                                                                                // that the first hyphen belongs to the begin date.
                                                                                r = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                m = r.Match(strMatchBase);
                                                                                g = m.Groups;
                                                                                if (g[0].Value != "")
                                                                                {
                                                                                    idoubleValue = 1;
                                                                                }
                                                                                if (g[0].Value == "")
                                                                                {
                                                                                    // Years with separators but no month digits, where a
                                                                                    // separator follows each year.
                                                                                    r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                                                                    m = r.Match(strMatchBase);
                                                                                    g = m.Groups;
                                                                                }
                                                                                if (g[0].Value == "")
                                                                                {
                                                                                    r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                                                                    m = r.Match(strMatchBase);
                                                                                    g = m.Groups;
                                                                                    if (g[0].Value == "")
                                                                                    {
                                                                                        r = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                                                                        m = r.Match(strMatchBase);
                                                                                        g = m.Groups;
                                                                                        if (g[0].Value == "")
                                                                                        {
                                                                                            r = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                            m = r.Match(strMatchBase);
                                                                                            g = m.Groups;
                                                                                            if (g[0].Value == "")
                                                                                            {
                                                                                                r = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                m = r.Match(strMatchBase);
                                                                                                g = m.Groups;
                                                                                                if (g[0].Value == "")
                                                                                                {
                                                                                                    r = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                                    m = r.Match(strMatchBase);
                                                                                                    g = m.Groups;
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
                            // iPos is the first separator found in this order: "--", 到, "-", the
                            // long dashes, the tildes, the full-width minus, 至 (only when the
                            // match has no 至今), then ".". If none is found, iPos stays negative,
                            // Substring throws, and the loop's catch ends parsing.
                            if (g[0].Value != "")
                            {
                                int iPos = g[0].Value.IndexOf("--");

                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf("到");
                                }
                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf("-");
                                    // In the idoubleValue form the first hyphen lies inside the
                                    // begin date. Matching "yyyy-mm-" and taking its length minus
                                    // one moves the split to the hyphen before the end year.
                                    // Example: "2005-09-2009-07" first gives 4; the match
                                    // "2005-09-" has length 8, so iPos becomes 7.
                                    if (iPos > 0 && idoubleValue == 1)
                                    {
                                        string strValue123 = g[0].Value;
                                        r = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
                                        m = r.Match(strValue123);
                                        GroupCollection g2 = m.Groups;
                                        if (g2[0].Value != "")
                                        {
                                            iPos = g2[0].Value.Length - 1;
                                        }

                                    }
                                }
                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf("—");
                                }
                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf("–");
                                }
                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf("~");
                                }
                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf("～");
                                }
                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf("－");
                                }
                                if (iPos < 0 && g[0].Value.IndexOf("至今") < 0)
                                {
                                    iPos = g[0].Value.IndexOf("至");
                                }
                                if (iPos < 0)
                                {
                                    iPos = g[0].Value.IndexOf(".");
                                }

                                // Example: "2005.09-2009.07" splits at 7 into "2005.09" and
                                // "-2009.07", and removing the dash characters leaves "2009.07".
                                // With 到, as in "2005.09到2009.07", only the leading 到 is dropped.
                                baseData.strBegin = g[0].Value.Substring(0, iPos);
                                baseData.strEnd = g[0].Value.Substring(iPos, g[0].Value.Length - iPos);
                                if (baseData.strEnd.Length > 2 && baseData.strEnd.Substring(0,1)=="到")
                                {
                                    baseData.strEnd = baseData.strEnd.Substring(1, baseData.strEnd.Length - 1);
                                }
                                else
                                {
                                    baseData.strEnd = baseData.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "").TrimStart('.');
                                }

                                // In the idoubleValue form the dash removal above would also strip
                                // the hyphen inside the end date, turning "-2009-07" into
                                // "200907". So the end is cut again from the match and only its
                                // first character is dropped, giving "2009-07".
                                if (idoubleValue == 1)
                                {
                                    baseData.strEnd = g[0].Value.Substring(iPos, g[0].Value.Length - iPos);
                                    baseData.strEnd = baseData.strEnd.Substring(1, baseData.strEnd.Length - 1);
                                }
                                // With 至 as the separator the end still starts with it:
                                // "2005年09月至2009年07月" splits at 8 into "2005年09月" and "至2009年07月".
                                // The 至 is removed here, but it is left in place when the end
                                // contains 至今.
                                if (baseData.strEnd.Trim() != "" && baseData.strEnd.IndexOf("至今") < 0)
                                {
                                    baseData.strEnd = baseData.strEnd.Replace("至", "");
                                }
                                // strValueTime is a fixed 22-character template cut to the match
                                // length and stored with the match position in alFlagDate. A match
                                // longer than the template makes Substring throw, and the loop's
                                // catch then ends parsing.
                                strValueTime = ("2011年04月--2011年04月----").Substring(0, g[0].Value.Length);
                                iPosTime = g[0].Index;
                                alFlagDate.Add(new FlagItem(iPosTime, strValueTime));
                            }
                        }
                        else
                        {
                            // For open-ended ranges only the begin is cut out. The end is always
                            // set to 至今, even when the text said 现在.
                            int iPos = g[0].Value.IndexOf("--");
                            if (iPos < 0)
                            {
                                iPos = g[0].Value.IndexOf("到");
                            }
                            if (iPos < 0)
                            {
                                // A hyphen followed by a digit sits inside the begin date. For
                                // "2005-09至今" the first and the last hyphen are both at 4 and
                                // followed by a digit, so the split falls back to 至 at 7 and the
                                // begin is "2005-09". For "2005-09-至今" the last hyphen at 7 is
                                // followed by 至, so it is used.
                                iPos = g[0].Value.IndexOf("-");
                                if (iPos > 0 && char.IsDigit(g[0].Value[iPos + 1]))
                                {
                                    iPos = g[0].Value.LastIndexOf("-");
                                    if (char.IsDigit(g[0].Value[iPos + 1]))
                                    {
                                        iPos = g[0].Value.IndexOf("至");
                                    }
                                }
                            }
                            if (iPos < 0)
                            {
                                iPos = g[0].Value.IndexOf("–");
                            }
                            if (iPos < 0)
                            {
                                iPos = g[0].Value.IndexOf("—");
                            }
                            if (iPos < 0)
                            {
                                iPos = g[0].Value.IndexOf("~");
                            }
                            if (iPos < 0)
                            {
                                iPos = g[0].Value.IndexOf("～");
                            }
                            if (iPos < 0)
                            {
                                iPos = g[0].Value.IndexOf("－");
                            }
                            if (iPos < 0)
                            {
                                iPos = g[0].Value.IndexOf("至");
                            }
                            // A split position of 0 or below sets neither begin nor end here.
                            if (iPos > 0)
                            {
                                baseData.strBegin = g[0].Value.Substring(0, iPos);
                                baseData.strEnd = "至今";
                            }
                            // Same template idea as for closed ranges, with a 17-character
                            // template; a longer match again throws into the loop's catch.
                            strValueTime = ("2011年04月--至今-----").Substring(0, g[0].Value.Length);
                            iPosTime = g[0].Index;
                            alFlagDate.Add(new FlagItem(iPosTime, strValueTime));
                        }



                        try
                        {
                            // Fields are read only when both begin and end are set. Any failure in
                            // this part is swallowed: the record is skipped but the loop goes on.
                            if (baseData.strBegin.Trim() != "" && baseData.strEnd.Trim() != "")
                            {
                                // School name: the first run of Latin letters, CJK characters or
                                // parentheses that ends in two of 大, 学, 院, 校. The run is greedy,
                                // so "北京大学计算机学院" matches as a whole and ends at 学院.
                                r = new Regex("[a-zA-Z\u4e00-\u9fa5（）\\(\\)]+[大学院校]{2}");
                                m = r.Match(strMatchBase);
                                g = m.Groups;
                                if (g[0].Value != "")
                                {
                                    baseData.strCompany = g[0].Value;
                                }

                                // The code treats each helper's result as the position of the
                                // value it writes into strTitle or strDept. Whichever lies later
                                // decides where strDetail starts: right after that value, running
                                // to the end of the record. If both are 0 or below, or they are
                                // equal, no detail is taken.
                                int iTitleMatch = GetEducationalExperienceInfoEducationIndex(strMatchBase, ref baseData.strTitle);
                                int iDeptMatch = GetEducationalExperienceInfoMajorIndex(strMatchBase, ref baseData.strDept);
                                if (iTitleMatch > 0 && iTitleMatch > iDeptMatch)
                                {
                                    //for 51job2的
                                    if ((strMatchBase.Length - iTitleMatch - baseData.strTitle.Length) > 0)
                                    {
                                        baseData.strDetail = strMatchBase.Substring(iTitleMatch + baseData.strTitle.Length, strMatchBase.Length - iTitleMatch - baseData.strTitle.Length);
                                    }
                                }
                                else if (iDeptMatch > 0 && iDeptMatch > iTitleMatch)
                                {
                                    //for 51job2的
                                    //专 业：美术设计、视觉表现、平面广告制作	
                                    if ((strMatchBase.Length - iDeptMatch - baseData.strDept.Length) > 0)
                                    {
                                        baseData.strDetail = strMatchBase.Substring(iDeptMatch + baseData.strDept.Length, strMatchBase.Length - iDeptMatch - baseData.strDept.Length);
                                    }
                                }
                                // The detail text gets a line break after each 。 and each
                                // semicolon, and before each listed field label, so labelled parts
                                // start on their own lines.
                                if (baseData.strDetail != "")
                                {
                                    baseData.strDetail = baseData.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                }

                                // School-name cleanup. A trailing 大 is dropped unless the name
                                // contains 师大, and a leading 月, 年, 至今 or 现在 left over from the
                                // date is removed. Example: "2005年09月北京大学" first matches "月北京大学",
                                // because the digits end the run; dropping 月 gives "北京大学".
                                if (baseData.strCompany != "" && baseData.strCompany.Length > 2)
                                {
                                    if ((baseData.strCompany.Substring(baseData.strCompany.Length - 1, 1) == "大") && baseData.strCompany.IndexOf("师大") < 0)
                                    {
                                        baseData.strCompany = baseData.strCompany.Substring(0, baseData.strCompany.Length - 1);
                                    }
                                    if (baseData.strCompany.Substring(0, 1) == "月" || baseData.strCompany.Substring(0, 1) == "年")
                                    {
                                        baseData.strCompany = baseData.strCompany.Substring(1, baseData.strCompany.Length - 1);
                                    }
                                    if (baseData.strCompany.Length > 2)
                                    {
                                        if (baseData.strCompany.Substring(0, 2) == "至今" || baseData.strCompany.Substring(0, 2) == "现在")
                                        {
                                            baseData.strCompany = baseData.strCompany.Substring(2, baseData.strCompany.Length - 2);
                                        }
                                    }
                                }
                                // 统招, an optional colon and then 是 or 否 is stored in strIndustry
                                // as just 是 or 否.
                                r = new Regex("统招[\\:：]{0,1}[是否]{1}");
                                m = r.Match(strMatchBase);
                                g = m.Groups;
                                if (g[0].Value != "")
                                {
                                    baseData.strIndustry = Regex.Replace(g[0].Value, "统招[\\:：]{0,1}", "");
                                }
                                // Only records with a school name are kept; a date range without
                                // one produces no entry.
                                if (baseData.strCompany.Trim() != "")
                                {
                                    alEducation.Add(baseData);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                        }
                        // An empty strData means the last record was taken whole, so the loop ends
                        // at once.
                        if (strData == "")
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other failure in a pass ends the loop, and the records already
                        // collected are kept.
                        break;
                    }
                }
                // The list holds the records in the order their text appeared in the block.
                return alEducation;
            }
            catch (Exception ex)
            {
                return alEducation;
            }
        }
        #endregion
    }
}
