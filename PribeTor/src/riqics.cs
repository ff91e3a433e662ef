/*
 * Recognises and normalises date ranges in free text. riqiEdu and riqi3 rewrite month names to
 * "MM/" through the two paired tables, turn now/present into 9999, fold many dash forms into an en
 * dash and filter characters through baohanvarcs.Iszimu. They then split on the dash and search
 * the parts with a caller-supplied year regex. Tbiaoge does the same checks when start and end
 * arrive separately. riqi, riqi2, IsDate and ReplaceData answer or fix simpler cases. The parsers
 * and Tbiaoge return seven strings: flag ("9" on success, "9999" otherwise), raw start, raw end or
 * "now", start year, end year, start month, end month.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

public class riqics
{
    /// <summary>
    /// Anchored four-digit year from 1900 through 2099; dateReg2 repeats the same pattern.
    /// </summary>
    private Regex dateReg = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
    private Regex dateReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
    /// <summary>
    /// Whole-string day, month and year joined by a hyphen, space, slash or dot, such as 5/3/2010
    /// or 15.12.1999.
    /// </summary>
    private Regex dateReg3 = new Regex(@"^([1-9]|[0-3][1-9])[- /.]([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");

    /// <summary>
    /// Month spellings, including space-padded capitals, are paired by index with the "MM/" strings
    /// in Ijieguovar. Each full name precedes its abbreviations, so replacing front to back turns
    /// "January 2010" into "01/ 2010" rather than "01/uary 2010".
    /// </summary>
    public static string[] Ichushivar = { "January", "Jan.", " JAN ", "Jan", "February", "Feb.", "Feb", " FEB ", "March", "Mar.", "Mar", " MAR ", "April", "Apr.", "Apr", " APR ", "May", " MAY ", "June", " JUN ", "Jun.", "Jun", "July", "Jul.", "Jul", " JUL ", "August", "Aug.", "Aug", " AUG ", "September", "Sept", "Sep.", "Sep", " SEP ", "October", "Oct.", "Oct", " OCT ", "November", "Nov.", "Nov", " NOV ", "December", "Dec.", " DEC ", "Dec" };
    public static string[] Ijieguovar = { "01/", "01/", "01/", "01/", "02/", "02/", "02/", "02/", "03/", "03/", "03/", "03/", "04/", "04/", "04/", "04/", "05/", "05/", "06/", "06/", "06/", "06/", "07/", "07/", "07/", "07/", "08/", "08/", "08/", "08/", "09/", "09/", "09/", "09/", "09/", "10/", "10/", "10/", "10/", "11/", "11/", "11/", "11/", "12/", "12/", "12/", "12/", "12/" };
    /// <summary>
    /// Splits the string around the first separator found; if the separator sits at index 3 or
    /// earlier, or is missing, the whole string is returned as the start with an empty end.
    /// </summary>
    public static string[] riqi2(string[] riqigeduan, string zifuchuan)
    {
        string[] arry = new string[] { zifuchuan, "" };
        // Whatever baohanvar returns is used as the separator; an empty result makes IndexOf
        // return 0, so the input comes back whole with an empty end.
        string varstring = baohanvarcs.baohanvar(riqigeduan, zifuchuan);
        int istart = zifuchuan.IndexOf(varstring);
        // Example: separator "-" in "2010.09-2014.06" sits at 7, giving "2010.09" and "2014.06";
        // in "09-2014" it sits at 2, so nothing is split.
        if (istart > 3)
        {
            arry[0] = zifuchuan.Substring(0, istart);
            arry[1] = zifuchuan.Substring(istart + varstring.Length, zifuchuan.Length - istart - varstring.Length);
            return arry;
        }
        return arry;
    }

    /// <summary>
    /// Spaces are removed, 年 and 月 become slashes and 至今 becomes a hyphen. The result is true when
    /// dataReg3 matches the whole text, or when the first four characters match dataReg2 and either
    /// a hyphen is present or they form a number from 1801 to 2499. Example: "2010年9月" becomes
    /// "2010/9/", and "2010" passes, so true; three or fewer characters give false.
    /// </summary>
    public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2, Regex dataReg3)
    {
        varstring = varstring.Replace("年", "/");
        varstring = varstring.Replace("月", "/");
        varstring = varstring.Replace("至今", "-");
        varstring = varstring.Replace(" ", "");
        if (dataReg3.IsMatch(varstring))
        {
            return true;
        }
        if (varstring.Length > 3)
        {
            string strrq = varstring.Substring(0, 4);
            if (dataReg2.IsMatch(strrq) && varstring.IndexOf("-") != -1)
            {
                return true;
            }
            if (dataReg2.IsMatch(strrq))
            {
                int irq = Convert.ToInt32(strrq);
                if (irq > 1800 && irq < 2500)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        return false;

    }

    /// <summary>
    /// Fills only the flag, raw start and end, and the two years; the month slots stay empty.
    /// Before parsing, month names become "MM/", present/now become 9999, 年 and 月 become slashes,
    /// and "to" and each listed dash form become an en dash. Spaces are removed, and characters are
    /// kept only where baohanvarcs.Iszimu returns 1.
    /// </summary>
    public static string[] riqiEdu(string varstring, Regex dataReg, string[] Exfenge1)
    {
        string[] arry = new string[] { "9999", "", "", "", "", "", "" };
        string varstring1 = "";
        varstring = baohanvarcs.replacevar(riqics.Ichushivar, riqics.Ijieguovar, varstring);
        varstring = varstring.Replace("present", "9999");
        varstring = varstring.Replace("Present", "9999");
        varstring = varstring.Replace(",", " ");
        varstring = varstring.Replace("年", "/");
        varstring = varstring.Replace("月", "/");
        varstring = varstring.Replace("//", "/");
        varstring = varstring.Replace("now", "9999");
        varstring = varstring.Replace("Now", "9999");
        varstring = varstring.Replace("to", "–");
        // "–9999" is appended to every input, so a lone start year still gets an end part. With
        // Iszimu keeping digits and dashes, Exfenge1 holding the en dash and a year regex, "2010"
        // splits into 2010 and 9999 and ends as start 2010, end "now".
        varstring = varstring + "–9999";
        varstring = varstring.Replace("~", "–");
        varstring = varstring.Replace("～", "–");
        varstring = varstring.Replace("~", "–");
        varstring = varstring.Replace("—", "–");
        varstring = varstring.Replace("-", "–");
        varstring = varstring.Replace(" ", "");

        for (int i = 0; i < varstring.Length; i++)
        {
            if (baohanvarcs.Iszimu(varstring[i]) == 1)
            {
                varstring1 = varstring1 + varstring[i];
            }
        }

        varstring = varstring1;
        // Without a separator from Exfenge1, or with four or fewer characters left, the defaults
        // come back: flag "9999" and empty fields.
        if (baohanvarcs.baohanvar(Exfenge1, varstring) != "" && varstring.Length > 4)
        {
            varstring = varstring1;
            // A trailing dash marks an open end, so 9999 is appended and later reported as "now".
            string strCh = varstring.Substring(varstring.Length - 1, 1);
            if (strCh == "–")
            {
                varstring = varstring + "9999";
            }
            // Dashes and line breaks become carets and doubled carets collapse, so Split yields
            // start, end and any further pieces.
            varstring = varstring.Replace("–", "^");
            varstring = varstring.Replace("\r\n", "^");
            varstring = varstring.Replace("^^", "^");

            Regex dataReg2 = new Regex(@"^([1-9]|0[1-9]|1[0-2])$");
            string[] arry1 = varstring.Split(new char[] { '^' });

            bool isriq = false;
            bool isriq2 = false;
            string schart = "";
            if (arry1.Length > 1 && arry1[0].Length > 3)
            {
                // Every four-character window of the start part is tested with dataReg, and the
                // last match becomes the start year; with a year pattern, "2010/09" gives 2010.
                for (int i = 0; i <= arry1[0].Length - 4; i++)
                {
                    schart = arry1[0].Substring(i, 4);

                    if (dataReg.IsMatch(schart))
                    {
                        isriq = true;
                        arry[3] = schart;
                        // Input like "2010–09–2014–06" splits into year, month, year, month, so
                        // the third part becomes the raw end when it is a year and the fourth is a
                        // month.
                        if (arry1.Length > 3)
                        {
                            if (dataReg.IsMatch(arry1[2]))
                            {
                                if (dataReg2.IsMatch(arry1[3]))
                                {
                                    isriq2 = true;
                                    arry[2] = arry1[2];
                                }
                            }
                        }
                    }
                }

                // Any window of the end part matching dataReg sets the end year, and a 9999
                // anywhere in it marks the end as found; end parts shorter than four characters
                // are not scanned.
                for (int i = 0; i <= arry1[1].Length - 4; i++)
                {
                    schart = arry1[1].Substring(i, 4);
                    if (arry1[1].Contains("9999"))
                    {
                        isriq2 = true;
                    }
                    if (dataReg.IsMatch(schart))
                    {
                        isriq2 = true;
                        arry[4] = schart;

                    }
                }
                // The flag becomes "9" only when both ends were found; an end holding 9999 is
                // reported as "now".
                if (isriq == true)
                {
                    if (isriq2 == true)
                    {
                        arry[0] = "9";
                        arry[1] = arry1[0];
                        if (arry[2] == "")
                        {
                            arry[2] = arry1[1];
                        }
                        if (arry[2].Contains("9999"))
                        {
                            arry[2] = "now";
                        }
                    }
                }

            }
            arry[5] = "";
            arry[6] = "";
        }
        return arry;
    }

    /// <summary>
    /// True when Convert.ToDateTime parses the text under the current culture; any exception yields
    /// false. A null string counts as a date, because Convert.ToDateTime returns DateTime.MinValue
    /// for null.
    /// </summary>
    public static bool IsDate(string str)
    {
        bool ret = true;
        try
        {
            Convert.ToDateTime(str);
        }
        catch
        {
            ret = false;
        }
        return ret;
    }
    /// <summary>
    /// Gives the same seven slots as riqiEdu, but fills the month slots (default "0") and has a
    /// fast path for plain year pairs. Iszimu filtering runs before brackets, colons, semicolons
    /// and spaces are removed and dash forms are unified. No "–9999" is appended, so an end must be
    /// written or implied by a trailing dash.
    /// </summary>
    public static string[] riqi3(string varstring, Regex dataReg, string[] Exfenge1)
    {
        string[] arry = new string[] { "9999", "", "", "", "", "0", "0" };
        string varstring1 = "";
        Regex dataReg2 = new Regex(@"^([1-9]|0[0-9]|1[0-2])$");
        varstring = baohanvarcs.replacevar(riqics.Ichushivar, riqics.Ijieguovar, varstring);

        // "now" first gains a leading hyphen and then becomes 9999, so "2010.09 now" turns into
        // "2010.09 -9999" and keeps a separator before the open end.
        varstring = varstring.Replace("now", "-now");
        varstring = varstring.Replace("年", "/");
        varstring = varstring.Replace("月", "/");
        varstring = varstring.Replace("present", "9999");
        varstring = varstring.Replace("Present", "9999");
        varstring = varstring.Replace(",", " ");
        varstring = varstring.Replace("now", "9999");
        varstring = varstring.Replace("Now", "9999");
        varstring = varstring.Replace("至", "–");
        varstring = varstring.Replace("to", "–");
        // "Summer 2015" becomes "09/2015", reading a summer date as September.
        varstring = varstring.Replace("Summer 20", "09/20");
        for (int i = 0; i < varstring.Length; i++)
        {
            if (baohanvarcs.Iszimu(varstring[i]) == 1)
            {
                varstring1 = varstring1 + varstring[i];
            }
        }
        varstring1 = varstring1.Replace("~", "–");
        varstring1 = varstring1.Replace("(", "");
        varstring1 = varstring1.Replace(")", "");
        varstring1 = varstring1.Replace("（", "");
        varstring1 = varstring1.Replace("）", "");
        varstring1 = varstring1.Replace("～", "–");
        varstring1 = varstring1.Replace("~", "–");
        varstring1 = varstring1.Replace("—", "–");
        varstring1 = varstring1.Replace("―", "–");
        varstring1 = varstring1.Replace("-", "–");
        varstring1 = varstring1.Replace("–", "–");
        varstring1 = varstring1.Replace("－", "–");
        varstring1 = varstring1.Replace(" ", "");
        varstring1 = varstring1.Replace(":", "");
        varstring1 = varstring1.Replace(";", "");
        // Doubled dashes collapse so that, for example, "2010-now" becomes "2010–9999" rather than
        // "2010––9999" with an empty part between.
        varstring1 = varstring1.Replace("––", "–");

        varstring = varstring1;
        // Fast path for a start year and an end year or 9999 joined by a single hyphen, space,
        // slash or dot. "2008/2012" returns flag "9", 2008 and 2012 in both the raw and year
        // slots, and months "0".
        Regex dataReg3 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
        Regex dataReg4 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.](9999)$");
        if (dataReg3.IsMatch(varstring1) || dataReg4.IsMatch(varstring1))
        {
            arry[0] = "9";
            arry[1] = varstring1.Substring(0, 4);
            arry[2] = varstring1.Substring(5);
            arry[3] = arry[1];
            arry[4] = arry[2];
            arry[5] = "0";
            arry[6] = "0";
            return arry;
        }
        if (baohanvarcs.baohanvar(Exfenge1, varstring) != "" && varstring.Length > 4)
        {
            varstring = varstring1;
            string strCh = varstring.Substring(varstring.Length - 1, 1);
            if (strCh == "–")
            {
                varstring = varstring + "9999";
            }
            varstring = varstring.Replace("–", "^");
            varstring = varstring.Replace("\r\n", "^");
            varstring = varstring.Replace("^^", "^");
            string[] arry1 = varstring.Split(new char[] { '^' });
            Regex dataReg9 = new Regex(@"^([1-9]|0[1-9]|1[0-2])$");

            bool isriq = false;
            bool isriq2 = false;
            // The start part is cut at slashes, dots and spaces; a piece opening with a year sets
            // the start year, and a bare month piece, zero-padded, sets the start month. "2010.09"
            // gives 2010 and "09".
            if (arry1.Length > 1 && arry1[0].Length > 3)
            {
                string str = arry1[0];
                str = str.Replace("/", "^");
                str = str.Replace(".", "^");
                str = str.Replace(" ", "^");
                foreach (string i in str.Split(new char[] { '^' }))
                {
                    string str11 = i;
                    if (str11.Length > 3)
                    {
                        if (dataReg.IsMatch(str11.Substring(0, 4)))
                        {
                            isriq = true;
                            arry[3] = str11.Substring(0, 4);
                            // An end written as a three-character "MM/" with no year borrows the
                            // start year, so "06/" becomes "06/2010".
                            if (arry1[1].Length == 3)
                            {
                                if (arry1[1][2].ToString() == "/")
                                {
                                    arry1[1] = arry1[1] + arry[3];
                                }
                            }
                            // When the second part is a bare month, the dashes separate year and
                            // month. "2010–03–2012–06" gives start 2010/03 and end 2012/06. A
                            // two-part "2010–3" is read as one month, with the start year and
                            // month copied to the end.
                            if (dataReg9.IsMatch(arry1[1]))
                            {
                                arry[5] = arry1[1];
                                if (arry1.Length > 3)
                                {

                                    if (dataReg.IsMatch(arry1[2]))
                                    {
                                        if (dataReg9.IsMatch(arry1[3]))
                                        {
                                            isriq2 = true;
                                            arry[4] = arry1[2];
                                            arry[6] = arry1[3];
                                        }
                                    }
                                }
                                else if (arry1.Length == 2)
                                {
                                    isriq2 = true;
                                    arry[4] = arry[3];
                                    arry[6] = arry[5];
                                }
                            }
                        }
                    }
                    if (str11 != null)
                    {
                        if (dataReg2.IsMatch(str11))
                        {
                            if (str11.Length == 1)
                            {
                                str11 = "0" + str11;
                            }
                            arry[5] = str11;
                        }
                    }
                }

            }
            // An end part of four or more characters is cut the same way: 9999 marks the end as
            // found, a piece opening with a year sets the end year, and a piece that is or starts
            // with a month sets the end month, cut to two characters.
            if (arry1.Length > 1)
            {
                if (arry1[1].Length > 3)
                {

                    string str = arry1[1];
                    str = str.Replace("/", "^");
                    str = str.Replace(".", "^");
                    str = str.Replace(" ", "^");
                    foreach (string i in str.Split(new char[] { '^' }))
                    {
                        string str11 = i;
                        if (str11.Contains("9999"))
                        {
                            isriq2 = true;
                        }
                        if (str11.Length > 3)
                        {

                            if (arry1.Length > 1)
                            {

                                if (dataReg.IsMatch(str11.Substring(0, 4)))
                                {
                                    isriq2 = true;
                                    arry[4] = str11.Substring(0, 4);
                                }


                            }

                        }
                        if (str11 != null)
                        {
                            if (dataReg2.IsMatch(str11))
                            {
                                if (str11.Length == 1)
                                {
                                    str11 = "0" + str11;
                                }
                                arry[6] = str11;
                            }
                        }
                        if (str11.Length > 1)
                        {
                            if (dataReg2.IsMatch(str11.Substring(0, 2)))
                            {
                                if (str11.Length == 1)
                                {
                                    str11 = "0" + str11;
                                }
                                else if (str11.Length > 2)
                                {
                                    str11 = str11.Substring(0, 2);
                                }
                                arry[6] = str11;
                            }
                        }
                    }


                }
                // Trace, with Exfenge1 holding the en dash and Iszimu keeping digits and dots:
                // "2010.09-2014.06" yields "9", "2010.09", "2014.06", "2010", "2014", "09", "06".
                if (isriq == true)
                {
                    if (isriq2 == true)
                    {
                        arry[0] = "9";
                        arry[1] = arry1[0];
                        arry[2] = arry1[1];
                        if (arry[2].Contains("9999"))
                        {
                            arry[2] = "now";
                            arry[4] = "9999";
                        }
                    }
                }
            }
        }
        return arry;
    }

    /// <summary>
    /// Turns " to " and " till " into hyphens and then expands two-digit years. A leading one-digit
    /// month gains a zero. Then each five-character window at steps of 8 that reads month,
    /// separator, two-digit year gets 19 before years 60–99 or 20 before 00–29; years 30–59 stay as
    /// they are.
    /// </summary>
    public static string ReplaceData(string text)
    {
        text = text.Replace(" to ", "-");
        text = text.Replace(" till ", "-");

        // Text that already holds a year from 1900 to 2099 anywhere comes back with only the
        // to/till change.
        for (int i = 0; i <= text.Length - 4; i++)
        {
            string dstr1 = text.Substring(i, 4);
            Regex dataReg = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            if (dataReg.IsMatch(dstr1))
            {
                return text;
            }
        }
        if (text.Trim().Length > 3)
        {
            string dstr2 = text.Trim().Substring(0, 2);
            Regex dataReg = new Regex(@"^[1-9][- /.]$");
            if (dataReg.IsMatch(dstr2))
            {
                text = "0" + text;
            }
        }
        // The step of 8 fits an expanded "MM/YYYY" plus one separator: "03/98-05/02" becomes
        // "03/1998-05/2002". In "03/98 - 05/02", the spaces push the second date out of the next
        // window, so it is not expanded.
        for (int i = 0; i < text.Length - 4; i += 8)
        {
            string dstr2 = "";
            string dstr1 = text.Substring(0, i);
            if (i + 5 < text.Length)
            {
                dstr2 = text.Substring(i + 5);
            }

            string dstr = text.Substring(i, 5);
            Regex dataReg = new Regex(@"^(0[0-9]|1[0-2])[- /.]([6-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(0[0-9]|1[0-2])[- /.]([0-2][0-9])$");

            if (dataReg.IsMatch(dstr))
            {
                dstr = dstr.Substring(0, 3) + "19" + dstr.Substring(3, dstr.Length - 3);
            }
            if (dataReg2.IsMatch(dstr))
            {
                dstr = dstr.Substring(0, 3) + "20" + dstr.Substring(3, dstr.Length - 3);
            }
            text = dstr1 + dstr + dstr2;
        }
        return text;
    }

    /// <summary>
    /// Start and end must both match the same one of three shapes: bare year,
    /// month-year-month-year, or year-month-year-month. Matching values are carried as raw values
    /// and as years, with months "0"; otherwise the defaults with flag "9999" return. "2008" and
    /// "2012" give "9", "2008", "2012", "2008", "2012", "0", "0".
    /// </summary>
    public static string[] Tbiaoge(string startstr, string endstr)
    {
        string[] arry = new string[] { "9999", "", "", "", "", "0", "0" };
        Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
        Regex dataReg = new Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
        Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");
        if (dataReg2.IsMatch(startstr) && dataReg2.IsMatch(endstr))
        {
            arry[0] = "9";
            arry[1] = startstr;
            arry[2] = endstr;
            arry[3] = arry[1];
            arry[4] = arry[2];
            arry[5] = "0";
            arry[6] = "0";
            return arry;
        }
        else if (dataReg.IsMatch(startstr) && dataReg.IsMatch(endstr))
        {
            arry[0] = "9";
            arry[1] = startstr;
            arry[2] = endstr;
            arry[3] = arry[1];
            arry[4] = arry[2];
            arry[5] = "0";
            arry[6] = "0";
            return arry;
        }
        else if (dataReg1.IsMatch(startstr) && dataReg1.IsMatch(endstr))
        {
            arry[0] = "9";
            arry[1] = startstr;
            arry[2] = endstr;
            arry[3] = arry[1];
            arry[4] = arry[2];
            arry[5] = "0";
            arry[6] = "0";
            return arry;
        }
        return arry;
    }

    #region 出来数据后再加工

    /// <summary>
    /// Turns full-width and square brackets into round ones, then removes each bracketed group with
    /// its contents. A group holding a hyphen or " to " together with "19" or "20" is kept, with
    /// its brackets turned into carets. "Engineer (Beijing) (2010-2014)" becomes "Engineer
    /// ^2010-2014^".
    /// </summary>
    public static string delkuohao(string aa)
    {

        aa = aa.Replace("（", "(");
        aa = aa.Replace(" )", ")");
        aa = aa.Replace("[", "(");
        aa = aa.Replace("]", ")");
        aa = aa.Replace("）", ")");
        for (int i = 0; i < aa.Length; i++)
        {
            int a1 = aa.IndexOf("(");
            if (a1 != -1)
            {
                string a2 = aa.Substring(0, a1);
                string a4 = aa.Substring(a1);
                int a3 = a4.IndexOf(")");
                // An opening bracket with no closing bracket after it ends the loop and leaves the
                // rest of the text as it is.
                if (a3 == -1)
                { break; }
                string a5 = aa.Substring(a1 + 1, a3 - 1);

                if (a5.IndexOf("-") != -1 || a5.IndexOf(" to ") != -1)
                {
                    if (a5.IndexOf("20") != -1 || a5.IndexOf("19") != -1)
                    {
                        aa = a2 + "^" + a5 + "^" + a4.Substring(a3 + 1);
                        // i only bounds the number of passes; each pass searches again for the
                        // first remaining bracket from the start of the text.
                        i = a1;
                        continue;
                    }
                }
                if (a3 + 1 < a4.Length)
                {
                    aa = a2 + a4.Substring(a3 + 1);
                }
                else
                {
                    aa = a2;
                }
                i = a1;
            }
        }
        return aa;
    }
    /// <summary>
    /// While the text holds " -" or "- ", each pass trims the spaces on both sides of one hyphen,
    /// so "2010 - 2014" becomes "2010-2014". Any pass that runs also trims the text's outer ends.
    /// </summary>
    public static string delkongpo(string aa)
    {
        string str1 = "";
        string str2 = "";

        for (int i = 0; i < aa.Length - 1; i++)
        {
            int indexjj = aa.IndexOf("-", i);
            if ((aa.IndexOf(" -") == -1 && aa.IndexOf("- ") == -1) || indexjj == -1)
            {
                break;
            }
            str1 = aa.Substring(0, indexjj);
            str2 = aa.Substring(indexjj + 1);
            aa = str1.Trim() + "-" + str2.Trim();
            i = str1.Trim().Length;
        }
        return aa;
    }
    /// <summary>
    /// Joins caret-marked date pieces, such as those delkuohao produces, in two passes; any
    /// exception makes it return an empty string.
    /// </summary>
    public static string deljianpo(string aa)
    {
        try
        {
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg3 = new Regex(@"^([1-9]|0[1-9]|1[0-2])$");

            // First pass: before each hyphen past index 3, a caret followed by one or two
            // characters that baohanvarcs.IsNum accepts is dropped, so "x ^09-2014" becomes "x
            // 09-2014".
            for (int i = 0; i < aa.Length; i++)
            {
                i = aa.IndexOf("-", i);
                if (i == -1)
                {
                    break;
                }

                if (i > 3)
                {
                    char ch = aa[i - 2];
                    if (ch.ToString() == "^")
                    {
                        char ch1 = aa[i - 1];
                        if (baohanvarcs.IsNum(ch1.ToString()))
                        {
                            aa = aa.Substring(0, i - 2) + aa.Substring(i - 1);
                            i = i + 1;
                        }
                    }
                }
                if (i > 3)
                {
                    char ch = aa[i - 3];
                    if (ch.ToString() == "^")
                    {
                        char ch1 = aa[i - 2];
                        if (baohanvarcs.IsNum(ch1.ToString()))
                        {
                            char ch2 = aa[i - 1];
                            if (baohanvarcs.IsNum(ch2.ToString()))
                            {
                                aa = aa.Substring(0, i - 3) + aa.Substring(i - 2);
                                i = i + 1;
                            }

                        }
                    }
                }
            }
            // Second pass: for a caret with a year in the four characters before it (skipping a
            // dot right before it), a following month that is not a year is joined on, so "2010^06
            // role" becomes "201006 role". A following year turns the caret into a hyphen, so
            // "2010^2014 x" becomes "2010-2014 x". The pass stops at a caret at index 3 or lower,
            // or one with fewer than five characters after it.
            for (int i = 0; i < aa.Length; i++)
            {
                if (aa.Length <= i + 3)
                {
                    break;
                }
                i = aa.IndexOf("^", i + 3);
                if (i <= 3 || i + 5 >= aa.Length)
                {
                    break;
                }
                string sta1 = aa.Substring(i - 4, 4);
                string sta2 = aa.Substring(i + 1, 2);
                string sta3 = aa.Substring(i + 1, 1);
                string sta4 = aa.Substring(i + 1, 4);
                if (aa[i - 1].ToString() == ".")
                {
                    sta1 = aa.Substring(i - 5, 4);
                }
                if (dataReg2.IsMatch(sta1))
                {
                    if ((dataReg3.IsMatch(sta2) || dataReg3.IsMatch(sta3)) && !dataReg2.IsMatch(sta4))
                    {
                        aa = aa.Substring(0, i) + aa.Substring(i + 1);
                    }
                }
                if (dataReg2.IsMatch(sta1) && dataReg2.IsMatch(sta4))
                {
                    aa = aa.Substring(0, i) + "-" + aa.Substring(i + 1);
                }
            }
            return aa;
        }
        catch (Exception e)
        {
            return "";
        }
    }
    #endregion
}
