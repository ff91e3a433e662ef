/*
 * Splits the education section of a résumé into entries and turns each entry into a TWork record.
 * GetEducationalExperienceForLiepin walks the text in a loop of at most ten passes. Each pass
 * finds where the current entry ends, using a 统招 label, a school or degree marker, or the start of
 * the next date range, then cuts that entry off and keeps the rest for the next pass. From the cut
 * piece it reads the date range, then the school, degree, major and 统招 flag, and adds the record
 * to the alEducation field only if a school name was found. An exception inside a pass ends the
 * loop, and the list built so far is returned.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Web.UI.HtmlControls;
using System.Web.UI;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 猎聘教育背景信息整理
        /// </summary>
        public ArrayList GetEducationalExperienceForLiepin(string strEducations, int iHrLogin, bool blNewLiepin, string filename)
        {
            // r, m and gc are shared by every regex cascade below. After a cascade, gc holds the
            // match that ended it, or an empty failed match if none did, and later steps test that
            // leftover gc. Reordering or splitting a cascade therefore changes which match the
            // date and field logic sees.
            Regex r = null; Match m = null; GroupCollection gc = null;
            // objGetBaseInfo supplies GetMatchIndex. Every call below passes strEducation without
            // its first character, so an index p from those calls is position p + 1 of
            // strEducation. That one-character offset is why the cut further down takes iFlag + 1
            // characters.
            GetBaseInfo objGetBaseInfo = new GetBaseInfo();
            ClearHtml clearhtml = new ClearHtml();
            // strEducation holds the text still to be parsed; each pass removes one entry from its
            // front and the loop stops when it is empty.
            string strEducation = "";
            try
            {
                strEducation = strEducations;
                // The field is replaced with a fresh list on every call, and the returned list is
                // this same object. If strEducations is null, the Length test in the loop header
                // throws and the outer catch returns this empty list.
                this.alEducation = new ArrayList();
                string strTemp = "";
                // iYearCount counts passes. The eleventh pass breaks out at once, so at most ten
                // entries are read even if text remains.
                int iYearCount = 0; ;
                // Each pass handles exactly one entry: find a cut position, split off strTemp,
                // read dates and fields from strTemp, then continue with the remainder.
                while (strEducation.Length > 0)
                {
                    try
                    {
                        iYearCount++;
                        if (iYearCount > 10)
                            break;
                        // Whitespace-only text is left untouched here; non-blank text is trimmed
                        // and may lose one leading marker character.
                        if (strEducation.Trim() != "")
                        {
                            strEducation = strEducation.Trim();
                            // Only one marker character is dropped per pass, so text starting with
                            // "：★" loses just the colon on this pass.
                            if (strEducation.Trim().IndexOf("：") == 0 || strEducation.Trim().IndexOf(":") == 0
                                || strEducation.Trim().IndexOf("★") == 0 || strEducation.Trim().IndexOf("◆") == 0
                                || strEducation.Trim().IndexOf("u") == 0 || strEducation.Trim().IndexOf("ü") == 0
                                )
                            {
                                // If the marker was the only character, strEducation becomes empty
                                // and the Substring(1, Length - 1) call below throws; the inner
                                // catch then ends the loop.
                                strEducation = strEducation.Substring(1, strEducation.Length - 1);
                            }
                        }
                        ArrayList alFlag = new ArrayList();
                        // EducationItem collects the begin and end dates, school, degree, major
                        // and 统招 flag of the current entry; it is added to the list only at the
                        // end of the pass, and only with a school name.
                        TWork EducationItem = new TWork();
                        // First cut rule: an explicit "是否统招：" label (five characters). blTongZhao
                        // is still true at the cut only when this label supplied iFlag, which
                        // makes the cut run seven characters past iFlag. For example, if the label
                        // starts at p in the shortened text, it sits at p + 1 to p + 5 of
                        // strEducation. A cut of p + 7 characters also keeps the one character
                        // after it.
                        string strMatch = "是否统招：";
                        // A match at index 0 of the shortened text leaves iFlag at 0. That skips
                        // every later rule and, since the cut needs iFlag above 0, makes the whole
                        // remainder one entry.
                        string s = ""; int iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                        bool blTongZhao = true; //是否统招标记
                        if (iFlag < 0)
                        {
                            // Second rule: the eight-character label "统招211985", tried only when
                            // the first label was not found.
                            strMatch = "统招211985";
                            iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            if (iFlag > 0)
                            {
                                // A hit is rejected when the prefix of iFlag + 5 characters
                                // already holds more than one date range of the form
                                // dddd?dd-dddd?dd. The dot in that pattern is unescaped and
                                // matches any character. With two ranges before it, the label
                                // belongs to a later entry, so cutting there would merge two
                                // entries.
                                string strGetTemp = strEducation.Substring(0, iFlag + 5);
                                int iGetTemp = Regex.Matches(strGetTemp, "[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}").Count;
                                if (iGetTemp > 1)
                                {
                                    iFlag = -1;
                                }
                            }
                            if (iFlag > 0)
                            {
                                // Adding 8 moves iFlag onto the label's last character in
                                // strEducation. If the label starts at p in the shortened text, it
                                // occupies p + 1 to p + 8, and the cut of iFlag + 1 characters
                                // ends right after it. For example, p = 20 gives iFlag 28 and
                                // strTemp is characters 0 to 28.
                                iFlag = iFlag + 8;
                                blTongZhao = false;
                            }
                        }
                        if (iFlag < 0)
                        {
                            // Same rule and same rejection check for the label written as
                            // "统招985211".
                            strMatch = "统招985211";
                            iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            if (iFlag > 0)
                            {
                                string strGetTemp = strEducation.Substring(0, iFlag + 5);
                                int iGetTemp = Regex.Matches(strGetTemp, "[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}").Count;
                                if (iGetTemp > 1)
                                {
                                    iFlag = -1;
                                }
                            }
                            if (iFlag > 0)
                            {
                                iFlag = iFlag + 8;
                                blTongZhao = false;
                            }
                        }
                        if (iFlag < 0)
                        {
                            // Third rule: the four-character label "大学协会". Its prefix check uses
                            // iFlag + 2, and the shift of 4 again ends the cut right after the
                            // label.
                            strMatch = "大学协会";
                            iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            if (iFlag > 0)
                            {
                                string strGetTemp = strEducation.Substring(0, iFlag + 2);
                                int iGetTemp = Regex.Matches(strGetTemp, "[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}").Count;
                                if (iGetTemp > 1)
                                {
                                    iFlag = -1;
                                }
                            }
                            if (iFlag > 0)
                            {
                                iFlag = iFlag + 4;
                                blTongZhao = false;
                            }
                        }
                        // No label found: fall back to school and marker searches. This applies
                        // only to text of three or more characters whose first character is
                        // neither '1' nor '2'.
                        if (iFlag < 0)
                        {
                            if (strEducation.Length > 2)
                            {
                                if (strEducation.IndexOf("1") != 0 && strEducation.IndexOf("2") != 0)
                                {
                                    // SchoolCityIndex sets iFlag through ref; a positive result is
                                    // used as a cut position in the same way as the label results.
                                    SchoolCityIndex(strEducation.Substring(1, strEducation.Length - 1), ref iFlag);
                                    if (blNewLiepin && iFlag < 0) //新模板
                                    {
                                        // 9999999 is a marker. It is positive, so the date-pattern
                                        // searches further down are skipped. It is turned into -1
                                        // before the cut, so the whole remaining text becomes one
                                        // entry.
                                        iFlag = 9999999;
                                    }
                                    // With a blank file name and at most one '-' in the text, the
                                    // remaining text is treated as a single entry. IndexOf equals
                                    // LastIndexOf also when there is no '-' at all.
                                    if (iFlag < 0 && filename == "" && strEducation.IndexOf("-") == strEducation.LastIndexOf("-"))
                                    {
                                        iFlag = 9999999;
                                    }
                                    // Any positive iFlag here, including the 9999999 marker,
                                    // clears blTongZhao, so a school-marker cut never gets the
                                    // seven-character extension.
                                    if (iFlag > 0)
                                    {
                                        blTongZhao = false;
                                    }
                                    else if (filename.ToLower().IndexOf(".doc") > 0 || filename.ToLower().IndexOf(".pdf") > 0)
                                    {
                                        // For file names containing ".doc" or ".pdf", the
                                        // remaining text is kept as one entry.
                                        iFlag = 9999999;
                                    }
                                    else if (strEducation.IndexOf("（") > 0 && strEducation.IndexOf("）") > 0 || filename.Trim() == "")
                                    {
                                        // Reached when the text holds both full-width parentheses,
                                        // or when the file name is blank, since && binds before
                                        // ||. The first of "211", "985" and "统招" found after
                                        // position 0 decides the cut. IndexOf runs on the full
                                        // strEducation here, so no one-character offset applies.
                                        iFlag = strEducation.IndexOf("211");
                                        if (iFlag > 0)
                                        {
                                            // +2 puts iFlag on the last digit of "211": "211" at
                                            // 14 gives 16 and a cut of 17 characters. When iFlag +
                                            // 2 exceeds the length, the marker ends the text and
                                            // no cut is taken from it. For example, length 17 with
                                            // "211" at 14 to 16 gives iFlag 16 and 18 > 17.
                                            iFlag = iFlag + 2;
                                            if (iFlag + 2 > strEducation.Length)
                                            {
                                                if (strEducation.LastIndexOf("-") < strEducation.IndexOf("-"))
                                                {
                                                    iFlag = 9999999;
                                                }
                                                else
                                                {
                                                    iFlag = -1;
                                                }
                                            }
                                            else
                                            {
                                                // The cut is kept only when at least one character
                                                // follows the marker, since iFlag + 2 <= Length
                                                // leaves Length - iFlag - 1 >= 1.
                                                blTongZhao = false;
                                            }
                                        }
                                        else
                                        {
                                            // Same handling for "985", tried only when "211" was
                                            // not found after position 0.
                                            iFlag = strEducation.IndexOf("985");
                                            if (iFlag > 0)
                                            {
                                                iFlag = iFlag + 2;
                                                if (iFlag + 2 > strEducation.Length)
                                                {
                                                    if (strEducation.LastIndexOf("-") < strEducation.IndexOf("-"))
                                                    {
                                                        iFlag = 9999999;
                                                    }
                                                    else
                                                    {
                                                        iFlag = -1;
                                                    }
                                                }
                                                else
                                                {
                                                    blTongZhao = false;
                                                }
                                            }
                                            else
                                            {
                                                iFlag = strEducation.IndexOf("统招");
                                                if (iFlag > 0)
                                                {
                                                    // "统招" is two characters, so the shift is 1 to reach
                                                    // its last character.
                                                    iFlag = iFlag + 1;
                                                    if (iFlag + 2 > strEducation.Length)
                                                    {
                                                        if (strEducation.LastIndexOf("-") < strEducation.IndexOf("-"))
                                                        {
                                                            iFlag = 9999999;
                                                        }
                                                        else
                                                        {
                                                            iFlag = -1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        blTongZhao = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Still no cut and no full-width parentheses: look for a degree word, then
                        // for the start of the next date range. blTongZhao is cleared because the
                        // seven-character extension belongs to the "是否统招：" label alone.
                        if (strEducation.IndexOf("（") < 0 && strEducation.IndexOf("）") < 0 && iFlag < 0)
                        {
                            if (iFlag < 0)
                            {
                                blTongZhao = false;
                                // The degree search is skipped when the trimmed text starts with a
                                // digit, such as an entry that opens with its date.
                                if (strEducation.Trim().Length > 2 && !GetBaseInfo.IsNum(strEducation.Trim().Substring(0, 1)))
                                {
                                    string strJudge = "";
                                    // GetEducationalExperienceInfoEducationIndex returns a
                                    // position and, through strJudge, the word it matched. Adding
                                    // strJudge.Length - 1 moves iFlag to the word's last character
                                    // when the position is its start. For example, position 10
                                    // with a two-character word gives iFlag 11 and a cut of 12
                                    // characters.
                                    iFlag = GetEducationalExperienceInfoEducationIndex(strEducation, ref strJudge);
                                    if (iFlag > 0)
                                    {
                                        iFlag = iFlag + strJudge.Length - 1;
                                    }
                                }
                            }
                            if (iFlag < 0)
                            {
                                // Date patterns are tried in order on the shortened text, each
                                // only while iFlag is still negative, and the first hit gives the
                                // cut. Dropping the first character means a pattern beginning with
                                // four digits can't match a year that opens the current text, so
                                // the hit lies after it, for example at the next entry's start
                                // date. Position p there is p + 1 in strEducation, so the cut of p
                                // + 1 characters ends just before that date.
                                strMatch = @"[0-9]{4}\.[0-9]{1,2}\-";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                // Full ranges with optional single or doubled separators, such as
                                // "2010.09-2014.06" or "2010/9至2014/6".
                                strMatch = @"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}[\/\.]{1}[0-9]{1,2}\-";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}\/[0-9]{1,2}\-";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                // Chinese year-month forms followed by a dash, en dash, tilde, "至"
                                // and similar, tried one separator style at a time.
                                strMatch = @"[0-9]{4}年[0-9]{1,2}月\-";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}年[0-9]{1,2}月–";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}年[0-9]{1,2}月至";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                // A year followed by two or three hyphens, as in "2010年--".
                                strMatch = @"[0-9]{4}年[\-]{2,3}";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~]{1,2}";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                // Six-digit year-month pairs such as "201009-201406".
                                strMatch = @"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                // Bare year ranges whose years start with 2, such as "2010-2014".
                                strMatch = @"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                            if (iFlag < 0)
                            {
                                strMatch = @"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}到";
                                iFlag = objGetBaseInfo.GetMatchIndex(strMatch, strEducation.Substring(1, strEducation.Length - 1), ref s);
                            }
                        }
                        // The marker becomes -1 only after the date searches have been skipped, so
                        // the else branch below takes the whole remainder as this entry.
                        if (iFlag == 9999999)
                        {
                            iFlag = -1;
                        }
                        // The cut must lie after position 0 and leave at least one character. For
                        // example, with length 30, iFlag 28 cuts 29 characters and leaves one.
                        // iFlag 29 falls through to taking everything.
                        if (iFlag > 0 && strEducation.Length > iFlag + 1)
                        {
                            if (iFlag + 1 <= strEducation.Length)
                            {
                                strTemp = strEducation.Substring(0, iFlag + 1);
                            }
                            // Only with the "是否统招：" label does strTemp grow to iFlag + 7
                            // characters. If fewer characters remain, strTemp stays at iFlag + 1
                            // characters while the remainder below becomes empty.
                            if (strEducation.Length >= iFlag + 7)
                            {
                                if (blTongZhao)
                                {
                                    strTemp = strEducation.Substring(0, iFlag + 7);
                                }
                            }
                            if (blTongZhao)
                            {
                                if (strEducation.Length - iFlag - 7 > 0)
                                {
                                    strEducation = strEducation.Substring(iFlag + 7, strEducation.Length - iFlag - 7);
                                }
                                else
                                {
                                    strEducation = "";
                                }
                            }
                            else
                            {
                                // Without the label, the remainder starts right after the cut, so
                                // no character is skipped between entries.
                                strEducation = strEducation.Substring(iFlag + 1, strEducation.Length - iFlag - 1);
                            }
                        }
                        else
                        {
                            // No usable cut: the whole remaining text is this entry, and the loop
                            // ends after this pass because strEducation is now empty.
                            strTemp = strEducation;
                            strEducation = "";
                        }
                        // iFanWei becomes 1 only when the closed range is matched by the
                        // all-separator pattern further down. There, the hyphen inside a date
                        // can't be told from the one between the dates by taking the first hyphen.
                        int iFanWei = 0;
                        // First cascade: open-ended ranges ending in "至今" or "现在", tried in order
                        // on strTemp. The first match wins and later patterns are not run. A
                        // failed Match has an empty Groups[0].Value, which is the test used
                        // throughout.
                        r = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");
                        m = r.Match(strTemp);
                        gc = m.Groups;
                        if (gc[0].Value == "")
                        {
                            r = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                            m = r.Match(strTemp);
                            gc = m.Groups;
                            if (gc[0].Value == "")
                            {
                                r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                                m = r.Match(strTemp);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");
                                    m = r.Match(strTemp);
                                    gc = m.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex(@"[0-9]{4}\.[0-9]{1,2}–至今");
                                        m = r.Match(strTemp);
                                        gc = m.Groups;
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-至今");
                                            m = r.Match(strTemp);
                                            gc = m.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                r = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");
                                                m = r.Match(strTemp);
                                                gc = m.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    r = new Regex(@"[0-9]{4}\.[0-9]{1,2}—至今");
                                                    m = r.Match(strTemp);
                                                    gc = m.Groups;
                                                    if (gc[0].Value == "")
                                                    {
                                                        r = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");
                                                        m = r.Match(strTemp);
                                                        gc = m.Groups;
                                                        if (gc[0].Value == "")
                                                        {
                                                            r = new Regex(@"[0-9]{4}年[0-9]{1,2}月—至今");
                                                            m = r.Match(strTemp);
                                                            gc = m.Groups;
                                                            if (gc[0].Value == "")
                                                            {
                                                                r = new Regex(@"[0-9]{4}年[0-9]{1,2}月——至今");
                                                                m = r.Match(strTemp);
                                                                gc = m.Groups;
                                                                if (gc[0].Value == "")
                                                                {
                                                                    r = new Regex(@"[0-9]{4}年[0-9]{1,2}月至今");
                                                                    m = r.Match(strTemp);
                                                                    gc = m.Groups;
                                                                    if (gc[0].Value == "")
                                                                    {
                                                                        r = new Regex(@"[0-9]{4}年[\-]{2,3}至今");
                                                                        m = r.Match(strTemp);
                                                                        gc = m.Groups;
                                                                        if (gc[0].Value == "")
                                                                        {
                                                                            // A bare year with one or two hyphens before "至今",
                                                                            // such as "2010-至今".
                                                                            r = new Regex(@"[0-9]{4}[\-]{1,2}至今");
                                                                            m = r.Match(strTemp);
                                                                            gc = m.Groups;
                                                                            if (gc[0].Value == "")
                                                                            {
                                                                                r = new Regex(@"[0-9]{4}\.[0-9]{1,2}~至今");
                                                                                m = r.Match(strTemp);
                                                                                gc = m.Groups;
                                                                                if (gc[0].Value == "")
                                                                                {
                                                                                    r = new Regex(@"[0-9]{4}\.[0-9]{1,2}~现在");
                                                                                    m = r.Match(strTemp);
                                                                                    gc = m.Groups;
                                                                                    if (gc[0].Value == "")
                                                                                    {
                                                                                        r = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}至今");
                                                                                        m = r.Match(strTemp);
                                                                                        gc = m.Groups;
                                                                                        if (gc[0].Value == "")
                                                                                        {
                                                                                            r = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}至今");
                                                                                            m = r.Match(strTemp);
                                                                                            gc = m.Groups;
                                                                                            if (gc[0].Value == "")
                                                                                            {
                                                                                                // Six-digit year-month forms such as "201009-至今".
                                                                                                r = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}至今");
                                                                                                m = r.Match(strTemp);
                                                                                                gc = m.Groups;
                                                                                                if (gc[0].Value == "")
                                                                                                {
                                                                                                    r = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                                                                                    m = r.Match(strTemp);
                                                                                                    gc = m.Groups;
                                                                                                    if (gc[0].Value == "")
                                                                                                    {
                                                                                                        r = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                                                                                        m = r.Match(strTemp);
                                                                                                        gc = m.Groups;
                                                                                                        if (gc[0].Value == "")
                                                                                                        {
                                                                                                            // After this last pattern, gc holds either an
                                                                                                            // open-ended match or an empty failure, and that
                                                                                                            // alone decides which branch below handles the
                                                                                                            // dates.
                                                                                                            r = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}至今");
                                                                                                            m = r.Match(strTemp);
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
                        string strFanWei = "";
                        int iBeginIndex = 0;
                        // No open-ended range: second cascade for closed ranges of the form begin,
                        // separator, end, again in order with the first match winning.
                        if (gc[0].Value == "")
                        {
                            r = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");
                            m = r.Match(strTemp);
                            gc = m.Groups;
                            if (gc[0].Value == "")
                            {
                                r = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                                m = r.Match(strTemp);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                                    m = r.Match(strTemp);
                                    gc = m.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");
                                        m = r.Match(strTemp);
                                        gc = m.Groups;
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-[0-9]{4}年[0-9]{1,2}月");
                                            m = r.Match(strTemp);
                                            gc = m.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                r = new Regex(@"[0-9]{4}\.[0-9]{1,2}—[0-9]{4}\.[0-9]{1,2}");
                                                m = r.Match(strTemp);
                                                gc = m.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    r = new Regex(@"[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                    m = r.Match(strTemp);
                                                    gc = m.Groups;
                                                    if (gc[0].Value == "")
                                                    {
                                                        r = new Regex(@"[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                        m = r.Match(strTemp);
                                                        gc = m.Groups;
                                                        if (gc[0].Value == "")
                                                        {
                                                            r = new Regex(@"[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                            m = r.Match(strTemp);
                                                            gc = m.Groups;
                                                            if (gc[0].Value == "")
                                                            {
                                                                r = new Regex(@"[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                m = r.Match(strTemp);
                                                                gc = m.Groups;
                                                                if (gc[0].Value == "")
                                                                {
                                                                    r = new Regex(@"[0-9]{4}年[\-]{2,3}[0-9]{4}年");
                                                                    m = r.Match(strTemp);
                                                                    gc = m.Groups;
                                                                    if (gc[0].Value == "")
                                                                    {
                                                                        r = new Regex(@"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}\.[0-9]{1,2}");
                                                                        m = r.Match(strTemp);
                                                                        gc = m.Groups;
                                                                        if (gc[0].Value == "")
                                                                        {
                                                                            r = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                            m = r.Match(strTemp);
                                                                            gc = m.Groups;
                                                                            if (gc[0].Value == "")
                                                                            {
                                                                                // This pattern allows the same hyphen between year
                                                                                // and month as between the two dates, as in
                                                                                // "2010-09-2014-06", so a match flags iFanWei for
                                                                                // the special split below.
                                                                                r = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                                                                m = r.Match(strTemp);
                                                                                gc = m.Groups;
                                                                                if (gc[0].Value != "")
                                                                                {
                                                                                    iFanWei = 1;
                                                                                }
                                                                                if (gc[0].Value == "")
                                                                                {
                                                                                    // Year-only ranges with separators, such as
                                                                                    // "2010.-2014.".
                                                                                    r = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}");
                                                                                    m = r.Match(strTemp);
                                                                                    gc = m.Groups;
                                                                                    if (gc[0].Value == "")
                                                                                    {
                                                                                        r = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}");
                                                                                        m = r.Match(strTemp);
                                                                                        gc = m.Groups;
                                                                                        if (gc[0].Value == "")
                                                                                        {
                                                                                            // Six-digit forms such as "201009-201406" or
                                                                                            // "201009.201406".
                                                                                            r = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}");
                                                                                            m = r.Match(strTemp);
                                                                                            gc = m.Groups;
                                                                                            if (gc[0].Value == "")
                                                                                            {
                                                                                                r = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                                                                                m = r.Match(strTemp);
                                                                                                gc = m.Groups;
                                                                                                if (gc[0].Value == "")
                                                                                                {
                                                                                                    r = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                                                                                    m = r.Match(strTemp);
                                                                                                    gc = m.Groups;
                                                                                                    if (gc[0].Value == "")
                                                                                                    {
                                                                                                        r = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                                                                                        m = r.Match(strTemp);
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
                            // If no closed range matched either, begin and end keep their earlier
                            // values and the entry is dropped by the begin/end check further down.
                            if (gc[0].Value != "")
                            {
                                // The split index iFlagDate is the first separator found in this
                                // order: "--", "到", "-", "—", "–", "~", "～", "－", then "至" (only
                                // when "至今" is absent), and finally ".". Begin is the text before
                                // it, and end is the text from it on. For example,
                                // "2010.09-2014.06" has "-" at 7, giving begin "2010.09" and end
                                // "-2014.06".
                                int iFlagDate = gc[0].Value.IndexOf("--");
                                if (iFlagDate < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("到");
                                }
                                if (iFlagDate < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("-");
                                    // For iFanWei matches, the split moves to the hyphen after the
                                    // month. In "2010-09-2014-06" the first "-" is at 4, but the
                                    // prefix pattern matches "2010-09-" (8 characters). iFlagDate
                                    // becomes 7 and begin becomes "2010-09".
                                    if (iFlagDate > 0 && iFanWei == 1)
                                    {
                                        string strTemp1 = gc[0].Value;
                                        r = new Regex(@"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}[～\-—–~]{1,2}");
                                        m = r.Match(strTemp1);
                                        GroupCollection gc1 = m.Groups;
                                        if (gc1[0].Value != "")
                                        {
                                            iFlagDate = gc1[0].Value.Length - 1;
                                        }
                                    }
                                }
                                if (iFlagDate < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("—");
                                }
                                if (iFlagDate < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("–");
                                }
                                if (iFlagDate < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("~");
                                }
                                if (iFlagDate < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("～");
                                }
                                if (iFlagDate < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("－");
                                }
                                // "至" is a split point only when "至今" is absent. For example,
                                // "2010年09月至2014年06月" splits at 8, giving begin "2010年09月" and end
                                // "至2014年06月". The "至" is removed further down to leave
                                // "2014年06月".
                                if (iFlagDate < 0 && gc[0].Value.IndexOf("至今") < 0)
                                {
                                    iFlagDate = gc[0].Value.IndexOf("至");
                                }
                                if (iFlagDate < 0)
                                {
                                    // The dot is the last fallback. "201009.201406" has none of
                                    // the earlier separators, so it splits at 6, giving begin
                                    // "201009" and end ".201406", and the leading dot is trimmed
                                    // below.
                                    iFlagDate = gc[0].Value.IndexOf(".");
                                }
                                // The end keeps the separator at iFlagDate, so the cleanup that
                                // follows must strip it.
                                EducationItem.strBegin = gc[0].Value.Substring(0, iFlagDate);
                                EducationItem.strEnd = gc[0].Value.Substring(iFlagDate, gc[0].Value.Length - iFlagDate);
                                // An end starting with "到" loses just that character. Any other
                                // end has every listed dash and tilde form removed, which also
                                // removes the "--" or "-" left by the split, and then loses
                                // leading dots. "-2014.06" becomes "2014.06", and "--2014年06月"
                                // becomes "2014年06月".
                                if (EducationItem.strEnd.Length > 2 && EducationItem.strEnd.Substring(0, 1) == "到")
                                {
                                    EducationItem.strEnd = EducationItem.strEnd.Substring(1, EducationItem.strEnd.Length - 1);
                                }
                                else
                                {
                                    EducationItem.strEnd = EducationItem.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "").TrimStart('.');
                                }
                                // For iFanWei, the cleanup above would turn "-2014-06" into
                                // "201406". The end is therefore rebuilt from the raw match minus
                                // its first character, giving "2014-06".
                                if (iFanWei == 1)
                                {
                                    EducationItem.strEnd = gc[0].Value.Substring(iFlagDate, gc[0].Value.Length - iFlagDate);
                                    EducationItem.strEnd = EducationItem.strEnd.Substring(1, EducationItem.strEnd.Length - 1);
                                }
                                // A leftover "至" is removed unless the end reads "至今".
                                if (EducationItem.strEnd.Trim() != "" && EducationItem.strEnd.IndexOf("至今") < 0)
                                {
                                    EducationItem.strEnd = EducationItem.strEnd.Replace("至", "");
                                }
                                // strFanWei is a slice of a fixed template cut to the match's
                                // length, stored with the match's position in strTemp.
                                strFanWei = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
                                iBeginIndex = gc[0].Index;
                                alFlag.Add(new FlagItem(iBeginIndex, strFanWei));
                            }
                        }
                        else
                        {
                            // Open-ended branch: begin is the text before the first separator
                            // found. End is always set to "至今", so "现在" forms are stored as "至今"
                            // as well.
                            int iFlagDate = gc[0].Value.IndexOf("--");
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("到");
                            }
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("-");
                                // A hyphen followed by a digit belongs to the begin date. In
                                // "2010-09至今", the first and last "-" are both at 4 and followed
                                // by '0', so the split moves to "至" at 7 and begin becomes
                                // "2010-09".
                                if (iFlagDate > 0 && char.IsDigit(gc[0].Value[iFlagDate + 1]))
                                {
                                    iFlagDate = gc[0].Value.LastIndexOf("-");
                                    if (char.IsDigit(gc[0].Value[iFlagDate + 1]))
                                    {
                                        iFlagDate = gc[0].Value.IndexOf("至");
                                    }
                                }
                            }
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("–");
                            }
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("—");
                            }
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("~");
                            }
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("～");
                            }
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("－");
                            }
                            if (iFlagDate < 0)
                            {
                                iFlagDate = gc[0].Value.IndexOf("至");
                            }
                            // The split must lie after position 0; otherwise begin and end are
                            // left as they were for this entry.
                            if (iFlagDate > 0)
                            {
                                EducationItem.strBegin = gc[0].Value.Substring(0, iFlagDate);
                                EducationItem.strEnd = "至今";
                            }
                            // Same record as in the closed branch, using a template with "至今" in
                            // place of the end date.
                            strFanWei = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
                            iBeginIndex = gc[0].Index;
                            alFlag.Add(new FlagItem(iBeginIndex, strFanWei));
                        }
                        try
                        {
                            if (!Convert.IsDBNull(gc[0].Value) && gc[0].Value != null)
                            {
                                string strdfdf = gc[0].Value;
                            }
                        }
                        catch (Exception err)
                        {
                        }
                        try
                        {
                            // Only an entry with both a begin and an end goes on to field
                            // extraction. An exception in this block is swallowed without ending
                            // the loop, so the next pass still runs.
                            if (EducationItem.strBegin.Trim() != "" && EducationItem.strEnd.Trim() != "")
                            {
                                // School name: a run of Latin letters and CJK characters ending in
                                // two characters from "大学院分校". Digits, dots, dashes and "·" break
                                // the run. Within one unbroken CJK run, the greedy "+" extends the
                                // match to the last such pair. For example,
                                // "2010.09-2014.06清华大学·计算机" gives "清华大学".
                                r = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学院分校]{2}");
                                m = r.Match(strTemp);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    EducationItem.strCompany = gc[0].Value;
                                    // When "询问TA" appears after position 0 and more than one
                                    // character follows it, everything up to and including those
                                    // four characters is dropped.
                                    int iTempFlag = EducationItem.strCompany.IndexOf("询问TA");
                                    if (iTempFlag > 0 && EducationItem.strCompany.Length - iTempFlag - 4 > 1)
                                    {
                                        EducationItem.strCompany = EducationItem.strCompany.Substring(iTempFlag + 4, EducationItem.strCompany.Length - iTempFlag - 4);
                                    }
                                }
                                else
                                {
                                    // Second try: the same kind of run, ending in two characters
                                    // from "大学中院".
                                    r = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学中院]{2}");
                                    m = r.Match(strTemp);
                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        EducationItem.strCompany = gc[0].Value;
                                    }
                                    else
                                    {
                                        // Last try: the text before the first "·", or, when there
                                        // is no "·", the text before the first full-width "（".
                                        // Either must lie after position 0, or the school stays
                                        // unset.
                                        int iTempFlag = strTemp.IndexOf("·");
                                        if (iTempFlag > 0)
                                        {
                                            EducationItem.strCompany = strTemp.Substring(0, iTempFlag);
                                        }
                                        if (iTempFlag < 0)
                                        {
                                            iTempFlag = strTemp.IndexOf("（");
                                            if (iTempFlag > 0)
                                            {
                                                EducationItem.strCompany = strTemp.Substring(0, iTempFlag);
                                            }
                                        }
                                    }
                                }
                                // The degree goes into strTitle through the ref argument; the
                                // returned position is not needed here.
                                GetEducationalExperienceInfoEducationIndex(strTemp, ref EducationItem.strTitle);
                                // With a blank file name, the major is read from a "·major·degree"
                                // form whose degree is two characters from "大专本科硕博士". For example,
                                // "·计算机·本科" gives "计算机" after dropping the leading "·" and cutting
                                // at the next one.
                                if (filename.Trim() == "")
                                {
                                    r = new Regex(@"·[a-zA-Z\u4e00-\u9fa5]+·[大专本科硕博士]{2}");
                                    m = r.Match(strTemp);
                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        EducationItem.strDept = gc[0].Value;
                                        EducationItem.strDept = EducationItem.strDept.Substring(1, EducationItem.strDept.Length - 1);
                                        int iTempFlag = EducationItem.strDept.IndexOf("·");
                                        if (iTempFlag > 0)
                                        {
                                            EducationItem.strDept = EducationItem.strDept.Substring(0, iTempFlag);
                                        }
                                    }
                                }
                                // The remaining major searches run in order, each only while
                                // strDept is still blank: the "专业：…学历：" labels, the text between
                                // "|" and "统招", GetEducationalExperienceInfoMajorIndex, text
                                // between "|" and "985" or "211", the text after the last "|", and
                                // finally the text between "school·" and "·degree".
                                if (EducationItem.strDept.Trim() == "")
                                {
                                    r = new Regex(@"专业：[a-zA-Z\u4e00-\u9fa5]+学历：");
                                    m = r.Match(strTemp);
                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        // The major is what lies between the two labels once both
                                        // labels are removed.
                                        EducationItem.strDept = gc[0].Value.Replace("专业：", "").Replace("学历：", "");
                                        int itest = strTemp.IndexOf(EducationItem.strDept);
                                    }
                                    else
                                    {
                                        // ".+" is greedy, so the match runs from the first "|" to
                                        // the last "统招". Every "|" and "统招" inside it is then
                                        // removed.
                                        r = new Regex(@"\|.+统招");
                                        m = r.Match(strTemp);
                                        gc = m.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            EducationItem.strDept = gc[0].Value.Replace("|", "").Replace("统招", "");
                                            if (EducationItem.strDept.Trim() != "")
                                            {
                                                int itest = strTemp.IndexOf(EducationItem.strDept);
                                            }
                                        }
                                        else
                                        {
                                            // GetEducationalExperienceInfoMajorIndex writes
                                            // strDept through ref. The "|" fallbacks below are
                                            // tried only if it leaves strDept blank.
                                            GetEducationalExperienceInfoMajorIndex(strTemp, ref EducationItem.strDept);
                                            if (EducationItem.strDept.Trim() == "")
                                            {
                                                r = new Regex(@"\|.+985");
                                                m = r.Match(strTemp);
                                                gc = m.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    EducationItem.strDept = gc[0].Value.Replace("|", "").Replace("985", "");
                                                    if (EducationItem.strDept.Trim() != "")
                                                    {
                                                        int itest = strTemp.IndexOf(EducationItem.strDept);
                                                    }
                                                }
                                            }
                                            if (EducationItem.strDept.Trim() == "")
                                            {
                                                r = new Regex(@"\|.+211");
                                                m = r.Match(strTemp);
                                                gc = m.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    EducationItem.strDept = gc[0].Value.Replace("|", "").Replace("211", "");
                                                    if (EducationItem.strDept.Trim() != "")
                                                    {
                                                        int itest = strTemp.IndexOf(EducationItem.strDept);
                                                    }
                                                }
                                            }
                                            if (EducationItem.strDept.Trim() == "")
                                            {
                                                // Needs a "|" after position 0 with at least one
                                                // character after it; the major is everything after
                                                // that last "|".
                                                int iLastIndex = strTemp.LastIndexOf("|");
                                                if (iLastIndex > 0 && iLastIndex < strTemp.Length - 1)
                                                {
                                                    EducationItem.strDept = strTemp.Substring(iLastIndex + 1, strTemp.Length - iLastIndex - 1);
                                                    if (EducationItem.strDept.Trim() != "")
                                                    {
                                                        int itest = strTemp.IndexOf(EducationItem.strDept);
                                                    }
                                                }
                                            }
                                            // Needs both a school and a degree. When strTemp
                                            // starts with "school·" and "·degree" occurs after
                                            // position 0, the major is the text in between. For
                                            // example, "清华大学·计算机·本科" with strTitle "本科" finds
                                            // "·本科" at 8 and gives "计算机".
                                            if (EducationItem.strDept.Trim() == "" && EducationItem.strCompany != "" && EducationItem.strTitle != "")
                                            {
                                                int iFlagInfoTemp = strTemp.IndexOf("·" + EducationItem.strTitle);
                                                if (iFlagInfoTemp > 0 && iFlagInfoTemp <= strTemp.Length && strTemp.IndexOf(EducationItem.strCompany + "·") == 0)
                                                {
                                                    EducationItem.strDept = strTemp.Substring(0, iFlagInfoTemp).Replace(EducationItem.strCompany + "·", "");
                                                }
                                            }
                                        }
                                    }
                                }
                                // Cleanup for school names longer than two characters, applied in
                                // order, each step on the result of the previous one.
                                if (EducationItem.strCompany != "" && EducationItem.strCompany.Length > 2)
                                {
                                    // A trailing "大" is dropped unless the name contains "师大" or
                                    // "交大".
                                    if (EducationItem.strCompany.Substring(EducationItem.strCompany.Length - 1, 1) == "大"
                                    && EducationItem.strCompany.IndexOf("师大") < 0 && EducationItem.strCompany.IndexOf("交大") < 0
                                    )
                                    {
                                        EducationItem.strCompany = EducationItem.strCompany.Substring(0, EducationItem.strCompany.Length - 1);
                                    }
                                    // A leading "月" or "年" is dropped. These characters fall
                                    // inside the CJK range of the school regex, so "2014年06月清华大学"
                                    // first yields "月清华大学", and this step turns it into "清华大学".
                                    if (EducationItem.strCompany.Substring(0, 1) == "月" || EducationItem.strCompany.Substring(0, 1) == "年")
                                    {
                                        EducationItem.strCompany = EducationItem.strCompany.Substring(1, EducationItem.strCompany.Length - 1);
                                    }
                                    if (EducationItem.strCompany.Length > 2)
                                    {
                                        // A leading "至今" or "现在" left by an open-ended range is
                                        // dropped, but only while the name is still longer than
                                        // two characters.
                                        if (EducationItem.strCompany.Substring(0, 2) == "至今" || EducationItem.strCompany.Substring(0, 2) == "现在")
                                        {
                                            EducationItem.strCompany = EducationItem.strCompany.Substring(2, EducationItem.strCompany.Length - 2);
                                        }
                                    }
                                }
                                // 统招 flag into strIndustry: "统招", an optional colon, then "是" or
                                // "否" stores that one character. Otherwise any "统招" after position
                                // 0 counts as "是". With neither, the field keeps its earlier
                                // value.
                                r = new Regex(@"统招[\:：]{0,1}[是否]{1}");
                                m = r.Match(strTemp);
                                gc = m.Groups;
                                if (gc[0].Value != "")
                                {
                                    EducationItem.strIndustry = Regex.Replace(gc[0].Value, @"统招[\:：]{0,1}", "");
                                }
                                else
                                {
                                    if (strTemp.IndexOf("统招") > 0)
                                    {
                                        EducationItem.strIndustry = "是";
                                    }
                                }
                                // An entry is added only if a school name was found; entries with
                                // dates but no school are discarded.
                                if (EducationItem.strCompany.Trim() != "")
                                {
                                    alEducation.Add(EducationItem);
                                }
                            }
                        }
                        catch (Exception err)
                        {
                        }
                        // An empty remainder ends the loop; otherwise the next pass parses the
                        // text after the cut.
                        if (strEducation == "")
                        {
                            break;
                        }
                    }
                    catch (Exception err)
                    {
                        // Any exception in a pass, such as a Substring out of range, ends the loop
                        // and keeps the entries already added.
                        break;
                    }
                }
                // The returned list is the alEducation field itself, so later changes through the
                // field show in the returned list.
                return alEducation;
            }
            catch (Exception err)
            {
                // A failure outside the per-pass handling returns whatever the list holds at that
                // point, which is empty if nothing was parsed yet.
                return alEducation;
            }
        }
    }
}
