/*
 * Splits the education section of a resume into entries and parses each one into a TWork record,
 * collected in the shared alEducation list. A loop cuts one entry at a time off the front of the
 * remaining text, for at most six passes. The end of each entry is found by trying, in turn: the
 * "是否统招：" keyword, a school or city position, 211/985/统招 markers, a degree word, and then a chain
 * of date-range patterns. Each entry is then scanned for its date range, which is split into begin
 * and end. The school, degree, major, detail text and 统招 flag are pulled from the entry. An entry
 * is kept only when a school name is found.
 */
using System.Collections;
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace PribeTor
{
	/// <summary>
	/// 简历网站（liepin） 的简历解析类
	/// </summary>
	public partial class FlagFoxmailResumeAnanly
    {
        #region 获取教育经历
        /// <summary>
        /// Resets alEducation and fills it from strEducations, then returns that same list. It
        /// depends on GetBaseInfo.GetMatchIndex, SchoolCityIndex,
        /// GetEducationalExperienceInfoEducationIndex and GetEducationalExperienceInfoMajorIndex to
        /// locate keywords. Any exception outside the content step ends parsing, and the entries
        /// found so far are still returned.
        /// </summary>
        public ArrayList GetEducationalExperienceForLiepin(string strEducations, int iHrLogin)
        {
            bool blIsEnglish = false;
            Regex reg;
            Match m;
            GroupCollection gc;
            GetBaseInfo getInfo = new GetBaseInfo();
            ClearHtml ch = new ClearHtml();
            string strCompany = "";
            try
            {
                // strCompany holds the text not yet parsed. Each pass moves one entry from its
                // front into strCompanyNew, so the loop ends once it is empty.
                strCompany = strEducations;
                // alEducation is a field of the partial class, so each call replaces the list
                // returned by any earlier call.
                alEducation = new ArrayList();
                int i = 0;
                while (strCompany.Length > 0)
                {
                    try
                    {
                        // The counter caps the loop at six passes. It also bounds the loop when a
                        // pass fails to shorten strCompany.
                        i++;
                        if (i > 6) { break; }
                        if (strCompany.Trim() != "")
                        {
                            strCompany = strCompany.Trim();
                            // Only one leading marker character is removed per pass: a full-width
                            // or ASCII colon, ★, ◆, "u" or "ü". A run of several markers is
                            // stripped over later passes instead.
                            if (strCompany.Trim().IndexOf("：") == 0 || strCompany.Trim().IndexOf(":") == 0 || strCompany.Trim().IndexOf("★") == 0 
                                || strCompany.Trim().IndexOf("◆") == 0 || strCompany.Trim().IndexOf("u") == 0 || strCompany.Trim().IndexOf("ü") == 0)
                            {
                                strCompany = strCompany.Substring(1, strCompany.Length - 1);
                            }
                        }
                        // arlFlag gathers FlagItem records for the date text found in this entry.
                        // It is created afresh for every entry.
                        ArrayList arlFlag = new ArrayList();

                        TWork tw = new TWork();
                        string strKeyWord = "是否统招：";
                        string _strMatch = "";

                        // The search runs on the text without its first character, so a match
                        // cannot start at position 0. When the keyword "是否统招：" is at position p of
                        // strCompany, the returned index is p-1. The later cut at index+1
                        // therefore lands exactly on the keyword.
                        int index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                        // blIsTCToNext stays true only when the cut comes from the "是否统招："
                        // keyword. In that case the keyword and its answer are kept with the
                        // current entry rather than passed to the next one.
                        bool blIsTCToNext = true;
                        // This branch runs only when the keyword was not found, the text is longer
                        // than two characters, and it does not open with "1" or "2". The year-like
                        // digits test means text that already starts with a date skips this
                        // search.
                        if (index < 0 && strCompany.Length > 2 && strCompany.IndexOf("1") != 0 && strCompany.IndexOf("2") != 0)
                        {
                            // SchoolCityIndex reports through its ref argument. A positive result
                            // becomes a plain cut at index+1.
                            SchoolCityIndex(strCompany.Substring(1, strCompany.Length - 1), ref index);
                            if (blIsEnglish && index < 0)
                            {
                                index = 9999999;
                            }

                            if (index > 0)
                            {
                                blIsTCToNext = false;
                            }
                            else
                            {
                                // These marker searches run only when the text contains both
                                // full-width parentheses. Unlike the keyword search, IndexOf here
                                // gives positions in strCompany itself.
                                if (strCompany.IndexOf("（") > 0 && strCompany.IndexOf("）") > 0)
                                {
                                    // Adding 2 moves index onto the last digit of "211", so the
                                    // cut keeps the marker in this entry. For "A211X", the marker
                                    // is at 1, index becomes 3, and the entry is "A211". The next
                                    // pass starts at "X".
                                    index = strCompany.IndexOf("211");
                                    if (index > 0)
                                    {
                                        index = index + 2;
                                        // The boundary is dropped only when the marker ends the
                                        // text, meaning index+2 exceeds the length. For "A211",
                                        // index 3 plus 2 is 5, which is more than 4, so index
                                        // becomes -1 and the whole text stays one entry.
                                        if (index + 2 > strCompany.Length) //211（1机械）
                                        {
                                            index = -1;
                                        }
                                        else
                                        {
                                            blIsTCToNext = false;
                                        }
                                    }
                                    else
                                    {
                                        // "985" is handled the same way as "211". A marker at
                                        // position 0 is ignored because only index > 0 counts.
                                        index = strCompany.IndexOf("985");
                                        if (index > 0)
                                        {
                                            index = index + 2;
                                            if (index + 2 > strCompany.Length) //985（1机械）
                                            {
                                                index = -1;
                                            }
                                            else
                                            {
                                                blIsTCToNext = false;
                                            }
                                        }
                                        else
                                        {
                                            // "统招" is two characters long, so only 1 is added to
                                            // reach its last character. It is still dropped when
                                            // nothing follows it.
                                            index = strCompany.IndexOf("统招");
                                            if (index > 0)
                                            {
                                                index = index + 1;
                                                if (index + 2 > strCompany.Length) //统招（1机械）
                                                {
                                                    index = -1;
                                                }
                                                else
                                                {
                                                    blIsTCToNext = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The degree and date searches below run only when the text has neither
                        // full-width parenthesis. When they run, blIsTCToNext is false, so any
                        // boundary found is cut at index+1.
                        if (strCompany.IndexOf("（") < 0 && strCompany.IndexOf("）") < 0)
                        {
                            if (index < 0)
                            {
                                blIsTCToNext = false;
                                // Text that opens with a digit skips the degree search, since it
                                // most likely begins with the entry's own date.
                                if (strCompany.Trim().Length > 2 && !GetBaseInfo.IsNum(strCompany.Trim().Substring(0, 1)))
                                {
                                    string _val = "";
                                    index = GetEducationalExperienceInfoEducationIndex(strCompany, ref _val);
                                    if (index > 0)
                                    {
                                        // This moves index to the last character of the matched
                                        // degree word, so the word stays with the current entry.
                                        // For _val = "本科" found at 10, index becomes 11 and the
                                        // entry is the first 12 characters.
                                        index = index + _val.Length - 1;
                                    }
                                }
                            }
                            // The date patterns are tried from most to least specific, and the
                            // first one that matches sets index. All of them search without the
                            // first character, so a date starting at position 0 (the current
                            // entry's own) is not found whole. A hit is normally the date that
                            // opens the next entry.
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}\\.[0-9]{1,2}\\-";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}[\\/\\.]{1}[0-9]{1,2}\\-";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}年[0-9]{1,2}月\\-";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}年[0-9]{1,2}月–";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}年[0-9]{1,2}月至";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}年[\\-]{2,3}";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            // The pattern is assigned and searched in two separate steps, but it
                            // behaves like the tests above.
                            if (index < 0) strKeyWord = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                            if (index < 0)
                            {
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }

                            if (index < 0)
                            {
                                // This pattern covers compact six-digit year-month ranges such as
                                // "200709-201106".
                                strKeyWord = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                // This pattern covers year-only ranges whose years begin with 2,
                                // such as "2007-2011".
                                strKeyWord = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }
                            if (index < 0)
                            {
                                strKeyWord = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                                index = getInfo.GetMatchIndex(strKeyWord, strCompany.Substring(1, strCompany.Length - 1), ref _strMatch);
                            }

                        }

                        // 9999999 is a sentinel meaning no usable boundary, so it is turned back
                        // into "not found".
                        if (index == 9999999)
                        {
                            index = -1;
                        }
                        string strCompanyNew = "";
                        // An index of 0 counts as not found, so in that case the whole remaining
                        // text becomes one entry.
                        if (index > 0)
                        {
                            strCompanyNew = strCompany.Substring(0, index + 1);
                            // With the keyword starting at index+1, adding the five characters of
                            // "是否统招：" and one answer character gives index+7. The entry therefore
                            // ends just after "是" or "否".
                            if (strCompany.Length >= index + 7)
                            {
                                if (blIsTCToNext)
                                {
                                    strCompanyNew = strCompany.Substring(0, index + 7);
                                }
                            }

                            if (blIsTCToNext)
                            {
                                if (strCompany.Length - index - 7 > 0)
                                {
                                    strCompany = strCompany.Substring(index + 7, strCompany.Length - index - 7);
                                }
                                else
                                {
                                    strCompany = "";
                                }
                            }
                            else
                            {
                                strCompany = strCompany.Substring(index + 1, strCompany.Length - index - 1);
                            }
                        }
                        else
                        {
                            // No boundary was found, so everything that remains is the last entry.
                            strCompanyNew = strCompany;
                            strCompany = "";
                        }
                        int iDateFormat = 0;
                        // Open-ended ranges, ending in "至今" or "现在", are tried first across many
                        // separator styles. The first pattern that matches leaves its result in
                        // gc, and gc[0].Value stays empty if none match.
                        reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                        m = reg.Match(strCompanyNew);
                        gc = m.Groups;
                        if (gc[0].Value == "")
                        {
                            reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                            m = reg.Match(strCompanyNew);
                            gc = m.Groups;
                            if (gc[0].Value == "")
                            {
                                reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                m = reg.Match(strCompanyNew);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                    m = reg.Match(strCompanyNew);
                                    gc = m.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        reg = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
                                        m = reg.Match(strCompanyNew);
                                        gc = m.Groups;
                                        if (gc[0].Value == "")
                                        {
                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");
                                            m = reg.Match(strCompanyNew);
                                            gc = m.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                reg = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                m = reg.Match(strCompanyNew);
                                                gc = m.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    reg = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");
                                                    m = reg.Match(strCompanyNew);
                                                    gc = m.Groups;
                                                    if (gc[0].Value == "")
                                                    {
                                                        reg = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                        m = reg.Match(strCompanyNew);
                                                        gc = m.Groups;
                                                        if (gc[0].Value == "")
                                                        {
                                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                                                            m = reg.Match(strCompanyNew);
                                                            gc = m.Groups;
                                                            if (gc[0].Value == "")
                                                            {
                                                                reg = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                                                                m = reg.Match(strCompanyNew);
                                                                gc = m.Groups;
                                                                if (gc[0].Value == "")
                                                                {
                                                                    reg = new Regex("[0-9]{4}年[0-9]{1,2}月至今");
                                                                    m = reg.Match(strCompanyNew);
                                                                    gc = m.Groups;
                                                                    if (gc[0].Value == "")
                                                                    {
                                                                        reg = new Regex("[0-9]{4}年[\\-]{2,3}至今");
                                                                        m = reg.Match(strCompanyNew);
                                                                        gc = m.Groups;
                                                                        if (gc[0].Value == "")
                                                                        {
                                                                            reg = new Regex("[0-9]{4}[\\-]{1,2}至今");
                                                                            m = reg.Match(strCompanyNew);
                                                                            gc = m.Groups;
                                                                            if (gc[0].Value == "")
                                                                            {
                                                                                reg = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
                                                                                m = reg.Match(strCompanyNew);
                                                                                gc = m.Groups;
                                                                                if (gc[0].Value == "")
                                                                                {
                                                                                    reg = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
                                                                                    m = reg.Match(strCompanyNew);
                                                                                    gc = m.Groups;
                                                                                    if (gc[0].Value == "")
                                                                                    {
                                                                                        reg = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");
                                                                                        m = reg.Match(strCompanyNew);
                                                                                        gc = m.Groups;
                                                                                        if (gc[0].Value == "")
                                                                                        {
                                                                                            reg = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                                                                                            m = reg.Match(strCompanyNew);
                                                                                            gc = m.Groups;
                                                                                            if (gc[0].Value == "")
                                                                                            {
                                                                                                reg = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                                                                                m = reg.Match(strCompanyNew);
                                                                                                gc = m.Groups;
                                                                                                if (gc[0].Value == "")
                                                                                                {
                                                                                                    reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                    m = reg.Match(strCompanyNew);
                                                                                                    gc = m.Groups;
                                                                                                    if (gc[0].Value == "")
                                                                                                    {
                                                                                                        reg = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                        m = reg.Match(strCompanyNew);
                                                                                                        gc = m.Groups;
                                                                                                        if (gc[0].Value == "")
                                                                                                        {
                                                                                                            reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
                                                                                                            m = reg.Match(strCompanyNew);
                                                                                                            gc = m.Groups;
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
                        string strTemp = "";
                        int iTemp = 0;
                        // When no open-ended range matched, closed ranges are tried in the same
                        // first-match-wins order.
                        if (gc[0].Value == "")
                        {
                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                            m = reg.Match(strCompanyNew);
                            gc = m.Groups;
                            if (gc[0].Value == "")
                            {
                                reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                m = reg.Match(strCompanyNew);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                    m = reg.Match(strCompanyNew);
                                    gc = m.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                        m = reg.Match(strCompanyNew);
                                        gc = m.Groups;
                                        if (gc[0].Value == "")
                                        {
                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                            m = reg.Match(strCompanyNew);
                                            gc = m.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                reg = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                                m = reg.Match(strCompanyNew);
                                                gc = m.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    reg = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                    m = reg.Match(strCompanyNew);
                                                    gc = m.Groups;
                                                    if (gc[0].Value == "")
                                                    {
                                                        reg = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                        m = reg.Match(strCompanyNew);
                                                        gc = m.Groups;
                                                        if (gc[0].Value == "")
                                                        {
                                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                            m = reg.Match(strCompanyNew);
                                                            gc = m.Groups;
                                                            if (gc[0].Value == "")
                                                            {
                                                                reg = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                m = reg.Match(strCompanyNew);
                                                                gc = m.Groups;
                                                                if (gc[0].Value == "")
                                                                {
                                                                    reg = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                                                    m = reg.Match(strCompanyNew);
                                                                    gc = m.Groups;
                                                                    if (gc[0].Value == "")
                                                                    {
                                                                        reg = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                                                        m = reg.Match(strCompanyNew);
                                                                        gc = m.Groups;
                                                                        if (gc[0].Value == "")
                                                                        {
                                                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                            m = reg.Match(strCompanyNew);
                                                                            gc = m.Groups;
                                                                            if (gc[0].Value == "")
                                                                            {
                                                                                // This pattern matches forms like "2007-09-2011-06"
                                                                                // or "2007/9-2011/6", where the dashes inside each
                                                                                // date make the first "-" an unreliable separator.
                                                                                reg = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                m = reg.Match(strCompanyNew);
                                                                                gc = m.Groups;

                                                                                if (gc[0].Value != "")
                                                                                {
                                                                                    iDateFormat = 1;
                                                                                }
                                                                                if (gc[0].Value == "")
                                                                                {
                                                                                    reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                                                                    m = reg.Match(strCompanyNew);
                                                                                    gc = m.Groups;
                                                                                    if (gc[0].Value == "")
                                                                                    {
                                                                                        reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                                                                        m = reg.Match(strCompanyNew);
                                                                                        gc = m.Groups;

                                                                                        if (gc[0].Value == "")
                                                                                        {
                                                                                            reg = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                                                                            m = reg.Match(strCompanyNew);
                                                                                            gc = m.Groups;
                                                                                            if (gc[0].Value == "")
                                                                                            {
                                                                                                reg = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                m = reg.Match(strCompanyNew);
                                                                                                gc = m.Groups;
                                                                                                if (gc[0].Value == "")
                                                                                                {
                                                                                                    reg = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                    m = reg.Match(strCompanyNew);
                                                                                                    gc = m.Groups;
                                                                                                    if (gc[0].Value == "")
                                                                                                    {
                                                                                                        reg = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                                        m = reg.Match(strCompanyNew);
                                                                                                        gc = m.Groups;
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
                            // The separator between the begin and end dates is found by trying
                            // candidates in a fixed order. These are "--", "到", "-", several dash
                            // and tilde forms, a full-width hyphen, "至", and finally ".".
                            if (gc[0].Value != "")
                            {
                                int iStartDate = gc[0].Value.IndexOf("--");
                                if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("到");
                                if (iStartDate < 0)
                                {
                                    iStartDate = gc[0].Value.IndexOf("-");
                                    // For "2007-09-2011-06", the first "-" is at 4, which is
                                    // inside the start date. The extra pattern matches "2007-09-",
                                    // which is 8 characters long, so the separator is taken at 7.
                                    // A slash form such as "2007/09-2011/06" does not match this
                                    // pattern and keeps the first "-" at 7.
                                    if (iStartDate > 0 && iDateFormat == 1)
                                    {
                                        string _strDetail = gc[0].Value;
                                        reg = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
                                        m = reg.Match(_strDetail);
                                        GroupCollection gc1 = m.Groups;
                                        if (gc1[0].Value != "")
                                        {
                                            iStartDate = gc1[0].Value.Length - 1;
                                        }
                                    }
                                }
                                if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("—");
                                if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("–");
                                if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("~");
                                if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("～");
                                if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("－");
                                if (iStartDate < 0)
                                {
                                    if (gc[0].Value.IndexOf("至今") < 0)
                                    {
                                        iStartDate = gc[0].Value.IndexOf("至");
                                    }
                                }
                                // The dot is the last resort. For "200709.201106" it gives 6,
                                // which splits the text into "200709" and ".201106".
                                if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf(".");
                                // strBegin is the text before the separator. strEnd starts at the
                                // separator itself and is then cleaned.
                                tw.strBegin = gc[0].Value.Substring(0, iStartDate);
                                tw.strEnd = gc[0].Value.Substring(iStartDate, gc[0].Value.Length - iStartDate);
                                // An end that opens with "到" loses only that one character.
                                // Otherwise every dash and tilde form is removed, and any leading
                                // dots are trimmed.
                                if (tw.strEnd.Length > 2 && tw.strEnd.Substring(0, 1) == "到")
                                {
                                    tw.strEnd = tw.strEnd.Substring(1, tw.strEnd.Length - 1);
                                }
                                else
                                {
                                    tw.strEnd = tw.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                    tw.strEnd = tw.strEnd.TrimStart('.');
                                }
                                // For the dash-separated format, the cleanup above would fuse
                                // "2011-06" into "201106". So the end is cut again from the
                                // separator with only its first character dropped, which keeps
                                // "2011-06".
                                if (iDateFormat == 1)
                                {
                                    tw.strEnd = gc[0].Value.Substring(iStartDate, gc[0].Value.Length - iStartDate);
                                    tw.strEnd = tw.strEnd.Substring(1, tw.strEnd.Length - 1);
                                }

                                if (tw.strEnd.Trim() != "" && tw.strEnd.IndexOf("至今") < 0)
                                {
                                    tw.strEnd = tw.strEnd.Replace("至", "");
                                }
                                // The FlagItem stores where the date text starts in the entry and
                                // a string of the same length, cut from a fixed 20-character
                                // template.
                                strTemp = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
                                iTemp = gc[0].Index;
                                arlFlag.Add(new FlagItem(iTemp, strTemp));
                            }
                        }
                        else
                        {
                            // The open-ended case looks for the separator before "至今" and then
                            // always sets strEnd to "至今", even when the text says "现在".
                            int iStartDate = gc[0].Value.IndexOf("--");
                            if (iStartDate < 0)
                            {
                                iStartDate = gc[0].Value.IndexOf("到");
                            }
                            if (iStartDate < 0)
                            {
                                iStartDate = gc[0].Value.IndexOf("-");
                                // When a digit follows the first "-", that dash is inside the
                                // start date, so the last "-" is tried instead. For "2007-09-至今",
                                // the first is at 4 (followed by "0") and the last is at 7
                                // (followed by "至"), so the separator is 7. For "2007-9至今", the
                                // last "-" is still followed by a digit, so the separator becomes
                                // "至" at 6.
                                if (iStartDate > 0 && char.IsDigit(gc[0].Value[iStartDate + 1]))
                                {
                                    iStartDate = gc[0].Value.LastIndexOf("-");
                                    if (char.IsDigit(gc[0].Value[iStartDate + 1]))
                                    {
                                        iStartDate = gc[0].Value.IndexOf("至");
                                    }
                                }
                            }
                            if (iStartDate < 0)
                            {
                                iStartDate = gc[0].Value.IndexOf("–");
                            }
                            if (iStartDate < 0)
                            {
                                iStartDate = gc[0].Value.IndexOf("—");
                            }
                            if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("~");
                            if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("～");
                            if (iStartDate < 0) iStartDate = gc[0].Value.IndexOf("－");
                            if (iStartDate < 0)
                            {
                                iStartDate = gc[0].Value.IndexOf("至");
                            }
                            // When no separator is found after position 0, tw keeps the begin and
                            // end it was created with.
                            if (iStartDate > 0)
                            {
                                tw.strBegin = gc[0].Value.Substring(0, iStartDate);
                                tw.strEnd = "至今";
                            }
                            strTemp = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
                            iTemp = gc[0].Index;
                            arlFlag.Add(new FlagItem(iTemp, strTemp));
                        }

                        //---------解析内容  2007.5--2008.6  XXX  公关总监
                        try
                        {
                            // Content is parsed only when both dates are non-empty. An error in
                            // this step skips only the current entry, and the loop goes on with
                            // the next one.
                            if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                            {
                                reg = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学院]{2}");
                                m = reg.Match(strCompanyNew);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    tw.strCompany = gc[0].Value;
                                }
                                else
                                {
                                    // The second pattern also accepts 中, so names ending in "中学"
                                    // are caught. The last fallback takes the text before the
                                    // first full-width parenthesis, as long as that parenthesis is
                                    // not at position 0.
                                    reg = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学中院]{2}");
                                    m = reg.Match(strCompanyNew);
                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        tw.strCompany = gc[0].Value;
                                    }
                                    else
                                    {
                                        int i_2 = strCompanyNew.IndexOf("（");
                                        if (i_2 > 0) tw.strCompany = strCompanyNew.Substring(0, i_2);
                                    }
                                }
                                // The degree word goes into tw.strTitle, and its position is used
                                // below to decide where the detail text starts.
                                int iTitleIndex = GetEducationalExperienceInfoEducationIndex(strCompanyNew, ref tw.strTitle);
                                int iDeptIndex = 0;
                                // The major is looked for in order: labelled "专业：…学历：" text, a
                                // "|…统招" span, the major helper, "|…985" and "|…211" spans, and
                                // finally the text after the last "|". Each later source is used
                                // only while strDept is still blank.
                                reg = new Regex("专业：[a-zA-Z\\u4e00-\\u9fa5]+学历：");
                                m = reg.Match(strCompanyNew);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    tw.strDept = gc[0].Value.Replace("专业：", "").Replace("学历：", "");
                                    iDeptIndex = strCompanyNew.IndexOf(tw.strDept);
                                }
                                else
                                {
                                    // ".+" is greedy, so the span runs from the first "|" to the
                                    // last "统招". All pipes are then removed from it.
                                    reg = new Regex("\\|.+统招");
                                    m = reg.Match(strCompanyNew);
                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        tw.strDept = gc[0].Value.Replace("|", "").Replace("统招", "");
                                        if (tw.strDept.Trim() != "")
                                        {
                                            iDeptIndex = strCompanyNew.IndexOf(tw.strDept);
                                        }
                                    }
                                    else
                                    {
                                        iDeptIndex = GetEducationalExperienceInfoMajorIndex(strCompanyNew, ref tw.strDept);
                                        if (tw.strDept.Trim() == "")
                                        {
                                            reg = new Regex("\\|.+985");
                                            m = reg.Match(strCompanyNew);
                                            gc = m.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                tw.strDept = gc[0].Value.Replace("|", "").Replace("985", "");
                                                if (tw.strDept.Trim() != "")
                                                {
                                                    iDeptIndex = strCompanyNew.IndexOf(tw.strDept);
                                                }
                                            }
                                        }
                                        if (tw.strDept.Trim() == "")
                                        {
                                            reg = new Regex("\\|.+211");
                                            m = reg.Match(strCompanyNew);
                                            gc = m.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                tw.strDept = gc[0].Value.Replace("|", "").Replace("211", "");
                                                if (tw.strDept.Trim() != "")
                                                {
                                                    iDeptIndex = strCompanyNew.IndexOf(tw.strDept);
                                                }
                                            }
                                        }

                                        if (tw.strDept.Trim() == "")
                                        {
                                            int iLast = strCompanyNew.LastIndexOf("|");
                                            if (iLast > 0 && iLast < strCompanyNew.Length - 1)
                                            {
                                                tw.strDept = strCompanyNew.Substring(iLast + 1, strCompanyNew.Length - iLast - 1);
                                                if (tw.strDept.Trim() != "")
                                                {
                                                    iDeptIndex = strCompanyNew.IndexOf(tw.strDept);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The detail is whatever follows the degree or the major,
                                // whichever appears later in the entry. When both positions are 0,
                                // or they are equal, the detail is not set here.
                                if (iTitleIndex > 0 && iTitleIndex > iDeptIndex)
                                {
                                    if (strCompanyNew.Length - iTitleIndex - tw.strTitle.Length > 0)
                                    {
                                        tw.strDetail = strCompanyNew.Substring(iTitleIndex + tw.strTitle.Length, strCompanyNew.Length - iTitleIndex - tw.strTitle.Length);
                                    }
                                }
                                else if (iDeptIndex > 0 && iDeptIndex > iTitleIndex)
                                {
                                    if (strCompanyNew.Length - iDeptIndex - tw.strDept.Length > 0)
                                    {
                                        tw.strDetail = strCompanyNew.Substring(iDeptIndex + tw.strDept.Length, strCompanyNew.Length - iDeptIndex - tw.strDept.Length);
                                    }
                                }

                                if (tw.strDetail != "")
                                {
                                    // Line breaks are added after sentence and clause ends, and
                                    // before each labelled field name. This puts every labelled
                                    // section of the detail on its own line.
                                    tw.strDetail = tw.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                                        .Replace("公司描述：", "\r\n公司描述：")
                                        .Replace("工作业绩：", "\r\n工作业绩：")
                                        .Replace("工作职责：", "\r\n工作职责：")
                                        .Replace("公司介绍：", "\r\n公司介绍：")
                                        .Replace("所属行业：", "\r\n所属行业：")
                                        .Replace("公司性质：", "\r\n公司性质：")
                                        .Replace("公司规模：", "\r\n公司规模：")
                                        .Replace("职位类别：", "\r\n职位类别：")
                                        .Replace("汇报对象：", "\r\n汇报对象：")
                                        .Replace("下属人数：", "\r\n下属人数：")
                                        .Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：")
                                        .Replace("工作地点：", "\r\n工作地点：")
                                        .Replace("职责描述：", "\r\n职责描述：")
                                        .Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                        .Replace("工作描述：", "\r\n工作描述：");
                                }

                                if (tw.strCompany != "" && tw.strCompany.Length > 2)
                                {
                                    // A trailing "大" is removed from the school name, unless the
                                    // name contains "师大" or "交大".
                                    if (tw.strCompany.Substring(tw.strCompany.Length - 1, 1) == "大"
                                        && tw.strCompany.IndexOf("师大") < 0 && tw.strCompany.IndexOf("交大") < 0)
                                    {
                                        tw.strCompany = tw.strCompany.Substring(0, tw.strCompany.Length - 1);
                                    }

                                    if (tw.strCompany.Substring(0, 1) == "月" || tw.strCompany.Substring(0, 1) == "年")
                                    {
                                        tw.strCompany = tw.strCompany.Substring(1, tw.strCompany.Length - 1);
                                    }
                                    if (tw.strCompany.Length > 2)
                                    {
                                        if (tw.strCompany.Substring(0, 2) == "至今" || tw.strCompany.Substring(0, 2) == "现在")
                                        {
                                            tw.strCompany = tw.strCompany.Substring(2, tw.strCompany.Length - 2);
                                        }
                                    }

                                }
                                // The 统招 answer is the 是/否 character that follows "统招" and an
                                // optional colon. When there is no answer but "统招" appears after
                                // position 0, the value "是" is assumed. The result is stored in
                                // strIndustry.
                                reg = new Regex("统招[\\:：]{0,1}[是否]{1}");
                                m = reg.Match(strCompanyNew);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    tw.strIndustry = Regex.Replace(gc[0].Value, "统招[\\:：]{0,1}", "");
                                }
                                else
                                {
                                    if (strCompanyNew.IndexOf("统招") > 0)
                                    {
                                        tw.strIndustry = "是";
                                    }
                                }

                                // Entries without a school name are dropped. The text they took
                                // from strCompany is still used up.
                                if (tw.strCompany.Trim() != "")
                                {
                                    alEducation.Add(tw);
                                }

                            }
                        }
                        catch (System.Exception ex)
                        {
                        }

                        if (strCompany == "") { break; }
                    }
                    catch (System.Exception ex)
                    {
                        // Any error in a pass ends the loop, and the entries already added are
                        // kept.
                        break;
                    }
                }
                return alEducation;
            }
            catch (System.Exception ex)
            {
                // On an outer error, the list is returned as it stands, which may be partly
                // filled.
                return alEducation;
            }
        }
        #endregion

    }
}
