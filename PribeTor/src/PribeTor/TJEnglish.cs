/*
 * Reads the plain text of a résumé and fills a jiexiPersume record with personal fields and lists
 * of work and education entries. test turns the text's separators into '^' segments and fills the
 * simple fields with the keyword finders baohanvar, baohanvar2, location2full, twopossi and
 * EXfull. It then cuts out the work and education sections and passes them to workEXByArrayList
 * and EducationEXByArrayList. Those two find date-range segments through ReplaceData and riqi3 or
 * riqiEdu, and gather the segments around each date into TWork entries. Iszimu's character classes
 * drive the digit filtering in the date parsers and in phonevar2. The parsing methods are static
 * and share no fields.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace PribeTor
{
    /// <summary>
    /// Holds the parsing helpers. It has no instance members of its own, only static methods and
    /// the nested Point type.
    /// </summary>
    public class TJEnglish
    {
        //include var(looking for words)
        public static string baohanvar(string[] arr, string bfulltext)//是不是包含arr字符串数组里的某个字符串，如果包含返回对应字符串
        {
            // Tests the keywords in array order and returns the first one found anywhere in
            // bfulltext, so an earlier entry wins even when a later entry appears earlier in the
            // text. When none occurs it returns an empty string, which is the value callers
            // compare against.
            int c = -1;
            string p = "";

            for (int i = 0; i < arr.Length; i++)
            {
                c = bfulltext.IndexOf(arr[i]);
                if (c != -1)
                {
                    p = arr[i];
                    return p;
                }
            }
            return p;
        }
        //include var(and return the line)
        public static string baohanvar2(string[] Ivar, string[] textvar)//是不是包含arr字符串数组里的某个字符串，如果包含返回对应字符串
        {
            // Walks the lines first and the keywords second, so the result is the earliest line in
            // textvar order that contains any keyword, returned whole. Unlike baohanvar it returns
            // null, not an empty string, when nothing matches.
            string p = "";

            for (int j = 0; j < textvar.Length; j++)
            {
                int c = -1;
                for (int i = 0; i < Ivar.Length; i++)
                {
                    c = textvar[j].IndexOf(Ivar[i]);
                    if (c != -1)
                    {
                        p = textvar[j];
                        return p;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Returns the first segment of at least 11 characters that, with its spaces removed, is
        /// exactly 11 digits: a 1, then one of 3, 4, 5, 7 or 8, then nine more digits. The length
        /// test runs before the spaces are removed, so '138 1234 5678' (13 characters) passes it
        /// and is returned as '13812345678'. Returns null when no segment fits.
        /// </summary>
        public static string phonevar(string[] bfulltextvar)
        {
            for (int j = 0; j < bfulltextvar.Length; j++)
            {
                if (bfulltextvar[j].Length >= 11)
                {
                    string a = bfulltextvar[j];
                    a = a.Replace(" ", "");
                    Regex reg = new Regex(@"^1[34578][0123456789]\d{8}$");
                    if (reg.IsMatch(a))
                    {
                        return a;

                    }

                }
            }

            return null;
        }       
        /// <summary>
        /// Fallback phone finder. For each segment it drops spaces and keeps only the characters
        /// Iszimu puts in class 1 (digits and its listed punctuation). It returns that kept string
        /// from the first segment where it is longer than nine characters. Example: 'Tel (021)
        /// 555-1234' keeps '(021)555-1234', 13 characters, which is returned with its brackets and
        /// hyphen. Returns null when no segment qualifies.
        /// </summary>
        public static string phonevar2(string[] bfulltextvar)//不是11位的但是是数字
        {
            for (int j = 0; j < bfulltextvar.Length; j++)
            {
               
                string a = bfulltextvar[j];
                a = a.Replace(" ", "");
                string s = "";
                for (int n = 0; n < a.Length; n++)
                {
                    if ( Iszimu(a[n]) == 1 )
                    {
                        s = s + a[n];
                    }
                }
                if (s.Length > 9)
                {
                    return s;

                }

            }

            return null;
        }   

        /// <summary>
        /// Returns the first segment that, with its spaces removed, is one address. Before the '@'
        /// it has letters, digits, '_' or '-' with optional dotted parts; after it come one or more
        /// word-and-dot groups and a last part of two to five word characters. The pattern is
        /// anchored at both ends, so the whole segment must match; returns null otherwise.
        /// </summary>
        public static string emailvar(string[] bfulltextvar)
        {
            for (int j = 0; j < bfulltextvar.Length; j++)
            {
                string a = bfulltextvar[j];
                a = a.Replace(" ", "");
                Regex reg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (reg.IsMatch(a))
                {
                    return a;
                }
            }

            return null;
        }


        /// <summary>
        /// to make the spacial time become the normal time
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        /// 
        public static string ReplaceData(string text)
        {
            // The range words ' to ' and ' till ' are first rewritten as hyphens so the date
            // parsers see a dash; '03/98 to 12/05' becomes '03/98-12/05'.
            text = text.Replace(" to ", "-");
            text = text.Replace(" till ", "-"); ;
            // If any four-character window is a year from 1900 to 2099, the text already has full
            // years and is returned with only the range words replaced. The two-digit expansion
            // below runs only when no such window exists.
            for (int i = 0; i <= text.Length - 4; i++)
            {
                string ttext = text.Substring(i, 4);
                Regex dataReg = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
                if (dataReg.IsMatch(ttext))
                {
                    return text;
                }
            }
            // A single-digit month at the start, followed by '-', space, '/' or '.', gets a
            // leading zero so the five-character windows below line up as MM?YY; '3/98-5/02'
            // becomes '03/98-5/02'. The zero is put before the untrimmed text, so it lands ahead
            // of any leading spaces.
            if (text.Trim().Length > 3)
            {
                string tt00 = text.Trim().Substring(0, 2);
                Regex reg00 = new Regex(@"^[1-9][- /.]$");
                if (reg00.IsMatch(tt00))
                {
                    text =  "0" + text;
                }

            }

            // One MM?YY window is checked every eight characters: an expanded 'MM/YYYY' is seven
            // characters plus one separator, so after the first window grows the next date starts
            // at offset 8. Trace: in '03/98-12/05' the window '03/98' becomes '03/1998', giving
            // '03/1998-12/05'; at offset 8 '12/05' becomes '12/2005', giving '03/1998-12/2005'.
            for (int i = 0; i < text.Length - 4; i += 7 + 1)
            {
                // fir and end are the text before and after the five-character window at i; end
                // stays empty when the window reaches the end of the text.
                string end = "";
                string fir = text.Substring(0, i);
                if (i + 5 < text.Length)
                {
                    end = text.Substring(i + 5);
                }
                string tt1 = text.Substring(i, 5);
                // Two-digit years 60–99 get '19' and years 00–29 get '20', inserted after the
                // month and separator; years 30–59 match neither pattern and are left alone. Month
                // 00 is accepted by both patterns. Only one pattern can apply, because after an
                // insertion the window is seven characters and the anchored five-character
                // patterns no longer fit.
                Regex r_1x = new Regex(@"^(0[0-9]|1[0-2])[- /.]([6-9][0-9])$");
                Regex r_2x = new Regex(@"^(0[0-9]|1[0-2])[- /.]([0-2][0-9])$");
                if (r_1x.IsMatch(tt1))
                {
                    tt1 = tt1.Substring(0, 3) + "19" + tt1.Substring(3, tt1.Length - 3);
                }
                if (r_2x.IsMatch(tt1))
                {
                    tt1 = tt1.Substring(0, 3) + "20" + tt1.Substring(3, tt1.Length - 3);
                }
                // Rebuilding changes the text's length, and the loop bound re-reads text.Length on
                // each pass, so later windows are measured on the expanded string.
                text = fir + tt1 + end;



            }
            return text;
        }


        /// <summary>
        /// Returns the smallest index at or after Istart where any marker occurs. When none occurs
        /// it returns ffulltext.Length rather than -1, so callers can use the result directly as an
        /// exclusive end. Example: markers '^' and '\r' in 'ab^c\rd' from 0 give 2.
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            int p = ffulltext.Length;

            for (int i = 0; i < Iarry.Length; i++)
            {
                string vv = Iarry[i];
                int pp;
                pp = ffulltext.IndexOf(vv, Istart);
                if (pp < p && pp != -1)
                {
                    p = pp;
                }
            }
            return p;
        }        //two from the possition or from the whole peper 
        /// <summary>
        /// The label search runs first. location2full returns the single space ' ' when no label
        /// yields a value, and only then is the whole first segment of fulltextvar containing an
        /// Imiddle word returned, which may be null. In test this lets a labelled value win over a
        /// bare phrase, such as a segment containing 'Born in'.
        /// </summary>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar, string[] Iend)
        {
            string m = "";
            m = location2full(Ifront, ffulltext, Iend);
            if (m == " ")
            {
                m = baohanvar2(Imiddle, fulltextvar);
                return m;
            }
            return m;
        }


        //from begining to end
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            // Returns the text of one section. For the first start marker, in array order, that
            // occurs in the text, it returns what follows the marker up to the earliest end marker
            // after it. It returns the single space ' ' when no start marker occurs. With endtipe
            // null it returns the rest of the text, skipping the one character right after the
            // marker.
            string a = " ";
            int e = -1;
            for (int i = 0; i < location.Length; i++)
            {
                int d = bfulltextvar.IndexOf(location[i]);
                if (d != -1 && endtipe == null)
                {
                    a = bfulltextvar.Substring(d + location[i].Length + 1);
                    return a;
                }

                if (d != -1 && endtipe != null)
                {
                    // The end search starts at d + 1, not after the marker, so an end marker lying
                    // inside the start marker itself can be found first. Such a hit sits before
                    // exIstart and falls to the else branch below.
                    e = findend(d + 1, endtipe, bfulltextvar);
                    int exIstart = d + location[i].Length + 1;
                    // The end marker is used only when one was found (e below the length) and it
                    // lies more than one character past exIstart; otherwise the section runs to
                    // the end of the text. Example: 'EDUCATION\r\nBSc 2010\r\nSKILLS' with start
                    // 'EDUCATION' and end 'SKILLS' gives d 0, exIstart 10 and e 21, so
                    // Substring(9, 12) returns '\r\nBSc 2010\r\n'.
                    if (e < bfulltextvar.Length && e - exIstart > 1)
                    {
                        a = bfulltextvar.Substring(exIstart - 1, e - exIstart + 1);
                    }
                    else
                    {
                        a = bfulltextvar.Substring(exIstart - 1, bfulltextvar.Length - exIstart + 1);
                    }
                    return a;
                }

            }
            return a;
        }



        /// <summary>
        /// Plain holder of one string and two integers, all set through the constructor.
        /// </summary>
        public class Point
        {
            public string  shuzu0;
            public int shuzu1;
            public int shuzu2;
            public Point(string shuzu0, int shuzu1, int shuzu2)
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }
        }


        /// <summary>
        /// Finds a labelled value. For the first label, in array order, that occurs in the text, it
        /// moves past the label to the first character that is an ideograph of the listed range, an
        /// ASCII letter or an ASCII digit. It returns from that character up to the earliest end
        /// marker, or to the end of the text. It returns the single space ' ' when no label yields
        /// a value, and tries only the first occurrence of each label.
        /// </summary>
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)// from location to endtipe
        {

            string a = " ";
            int e = 0;
            e = bfulltextvar.IndexOf("“");
            for (int i = 0; i < location.Length; i++)
            {
                int d = bfulltextvar.IndexOf(location[i]);
                if (d != -1)
                {
                    // This scan skips separators between label and value, such as '^', ':' or
                    // spaces. Example: in 'Name^John Smith^Email' with label 'Name' and end '^', m
                    // stops at 'J' (index 5) and findend gives 15, so 'John Smith' is returned.
                    for (int m = d + location[i].Length; m < bfulltextvar.Length; m++)
                    {
                        Regex dataReg = new Regex(@"^[一-龥]+$");
                        Regex dataReg1 = new Regex(@"^[A-Za-z]+$");
                        Regex dataReg2 = new Regex(@"^[0-9]*$");
                        string mm = bfulltextvar[m].ToString();
                        if (dataReg.IsMatch(mm) || dataReg1.IsMatch(mm) || dataReg2.IsMatch(mm))
                        {
                            a = bfulltextvar[m] + a;
                            if (endtipe != null)
                            {
                                e = findend(m + 1, endtipe, bfulltextvar);
                                if (e == -1)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    e = findend(m + 1, endtipe, bfulltextvar);
                                    a = bfulltextvar.Substring(m, e - m);
                                    return a;
                                }
                                // The value runs from its first character up to, but not
                                // including, the end marker.
                                a = bfulltextvar.Substring(m, e - m);

                                return a;
                            }
                            // Without end markers the value is a single word or line, ending at
                            // the next space, CR or LF after its first character.
                            endtipe = new string[] { " ", "\r", "\n" };
                            e = findend(m + 1, endtipe, bfulltextvar);
                            a = bfulltextvar.Substring(m, e - m);
                            return a;
                        }
                    }

                }
            }
            return a;
        }
        /// <summary>
        /// Sorts a character into a class for the digit filters. Letters of any script give 0,
        /// numeric characters give 1, and the listed punctuation also gives 1: dots, hyphens and
        /// dashes, space, colon, slash, brackets, a tilde and the question mark. Anything else
        /// gives 3. Callers keep only class 1, so commas, semicolons, tabs and '^' are dropped
        /// along with letters.
        /// </summary>
        public static int Iszimu(char s)//return 0,1,3
        {
            string left = s.ToString();
            string[] midleft = { ".", "?", "-", "—", "―", " ", ":", "/", "(", ")", "[", "]", "–", "~", "－" };
            if (Char.IsLetter(s))
            {
                return 0;
            }
            if (Char.IsNumber(s))
            {
                return 1;
            }
            for (int i = 0; i < midleft.Length; i++)
            {
                if (midleft[i] == left)
                {
                    return 1;
                }
            }
            return 3;
        }



        /// <summary>
        /// education work to date artaylist
        /// </summary>
        /// <param name="varstring"></param>
        /// <param name="dataReg"></param>
        /// <param name="Exfenge1"></param>
        /// <returns></returns>
        public static string[] riqiEdu(string varstring, Regex dataReg, string[] Exfenge1)//可以计算从1900年 到目前至今
        {
            // Reads one segment as a year range. Slot 0 becomes '9' on success and stays '9999'
            // otherwise. Slots 1 and 2 get the cleaned start and end texts, with 'now' for an open
            // end. Slots 3 and 4 get the last dataReg year found in each part.
            string[] a = { "9999", "", "", "", "" };
            string text = "";
            // Full month names must be replaced before their abbreviations, or 'January' would
            // become '01/uary'. Each month becomes its number plus '/', so it reads like a numeric
            // date.
            varstring = varstring.Replace("January", "01/");
            varstring = varstring.Replace("Jan", "01/");
            varstring = varstring.Replace("February", "02/");
            varstring = varstring.Replace("Feb", "02/");
            varstring = varstring.Replace("March", "03/");
            varstring = varstring.Replace("Mar", "03/");
            varstring = varstring.Replace("April", "04/");
            varstring = varstring.Replace("Apr", "04/");
            varstring = varstring.Replace("May", "05/");
            varstring = varstring.Replace("June", "06/");
            varstring = varstring.Replace("July", "07/");

            varstring = varstring.Replace("August", "08/");
            varstring = varstring.Replace("Aug", "08/");
            varstring = varstring.Replace("September", "09/");
            varstring = varstring.Replace("Sept", "09/");
            varstring = varstring.Replace("October", "10/");
            varstring = varstring.Replace("Oct", "10/");
            varstring = varstring.Replace("November", "11/");
            varstring = varstring.Replace("Nov", "11/");
            varstring = varstring.Replace("December", "12/");
            varstring = varstring.Replace("Dec", "12/");
            // 'present' and 'now' become 9999, the open-end marker checked further down.
            varstring = varstring.Replace("present", "9999");
            varstring = varstring.Replace("Present", "9999");
            varstring = varstring.Replace(",", " ");
            varstring = varstring.Replace("now", "9999");
            varstring = varstring.Replace("Now", "9999");
            // Appending '–9999' gives every segment an en-dash range, so a lone '2010' reads as
            // 2010 to now. When the segment already has an end, the appended part becomes a third
            // piece and is ignored.
            varstring = varstring + "–9999";
            // Keeps only Iszimu class 1 characters, so leftover words, commas and other symbols
            // vanish while digits, '/', '.', spaces and dashes remain.
            for (int i = 0; i < varstring.Length; i++)
            {
                if (TJEnglish.Iszimu(varstring[i]) == 1)
                {
                    text = text + varstring[i];
                }
            }
            text = text.Replace("~", "–");
            text = text.Replace("～", "–");
            text = text.Replace("~", "–");
            text = text.Replace("—", "–");
            // Every dash form, the plain hyphen included, becomes the en dash and spaces are
            // removed. 'Sept 2010 - June 2014' ends up as '09/2010–06/2014–9999'.
            text = text.Replace("-", "–");
            text = text.Replace(" ", "");


            varstring = text;


            // With the separator list test passes, the en dash survives the filtering and '–9999'
            // makes the text at least five characters, so this test holds for segments parsed from
            // there.
            if ((TJEnglish.baohanvar(Exfenge1, varstring) != "") && (varstring.Length > 4))
            {
                varstring = text;
                string data = varstring.Substring(varstring.Length - 1, 1);
                if (data == "–")
                {
                    varstring = varstring + "9999";
                }
                // En dashes become '^' split points and doubled ones collapse, so
                // '09/2010–06/2014–9999' splits into '09/2010', '06/2014' and '9999'.
                varstring = varstring.Replace("–", "^");
                varstring = varstring.Replace("^^", "^");

                string[] vararr = varstring.Split('^');

                bool start = false;
                bool end = false;

                if (vararr.Length > 1 && vararr[0].Length > 3)//提取开始年份
                {

                    // Every four-character window of the start part is checked and the last
                    // year-looking one wins, so '09/2010' gives '2010'.
                    for (int i = 0; i <= vararr[0].Length - 4; i++)
                    {
                        string smallvariable = vararr[0].Substring(i, 4);
                        if (dataReg.IsMatch(smallvariable))
                        {
                            start = true;
                            a[3] = smallvariable;
                        }
                    }

                    // The end part counts as found when it contains 9999 or a year. a[4] keeps the
                    // last year window, so an end of just '9999' leaves a[4] empty.
                    for (int i = 0; i <= vararr[1].Length - 4; i++)//提取结束年份
                    {
                        string vs = vararr[1].Substring(i, 4);
                        if (vararr[1].Contains("9999"))
                        {
                            end = true;
                        }
                        if (dataReg.IsMatch(vs))
                        {
                            end = true;
                            a[4] = vs;
                        }
                    }
                    // Success needs both a start year and an end; otherwise the array keeps its
                    // '9999' marker and blank slots. For the example above the result is '9',
                    // '09/2010', '06/2014', '2010', '2014'.
                    if (start)
                    {
                        if (end)
                        {
                            a[0] = "9";
                            a[1] = vararr[0];
                            a[2] = vararr[1];
                            if (a[2].Contains("9999"))//现在
                            {
                                a[2] = "now";
                            }
                        }
                    }
                }
            }
            return a;
        }
        public static string[] riqi3(string varstring, Regex dataReg, string[] Exfenge1)
        {
            // Does the same range parsing as riqiEdu but also reads months: slots 5 and 6 hold
            // two-digit start and end months, or '0' when none is found. It also turns 年 and 月
            // into '/'. It does not append an open end, so a lone date is not a range here.
            string[] a = { "9999", "", "", "", "", "0", "0" };
            string text = "";
            // Month pattern: one digit 1–9, or two digits 00–12.
            Regex mm = new Regex(@"^([1-9]|0[0-9]|1[0-2])$");
            varstring = varstring.Replace("January", "01/");
            varstring = varstring.Replace("Jan", "01/");
            varstring = varstring.Replace("February", "02/");
            varstring = varstring.Replace("Feb", "02/");
            varstring = varstring.Replace("March", "03/");
            // Some abbreviations here carry a trailing space, so they are replaced only when
            // followed by a space.
            varstring = varstring.Replace("Mar ", "03/");
            varstring = varstring.Replace("April", "04/");
            varstring = varstring.Replace("Apr", "04/");
            varstring = varstring.Replace("May", "05/");
            varstring = varstring.Replace("June", "06/");
            varstring = varstring.Replace("Jun ", "06/");
            varstring = varstring.Replace("July", "07/");
            varstring = varstring.Replace("Jul ", "07/");
            varstring = varstring.Replace("August", "08/");
            varstring = varstring.Replace("Aug", "08/");
            varstring = varstring.Replace("September", "09/");
            varstring = varstring.Replace("Sept", "09/");
            varstring = varstring.Replace("Sep ", "09/");
            varstring = varstring.Replace("October", "10/");
            varstring = varstring.Replace("Oct", "10/");
            varstring = varstring.Replace("November", "11/");
            varstring = varstring.Replace("Nov", "11/");
            varstring = varstring.Replace("December", "12/");
            varstring = varstring.Replace("Dec", "12/");
            varstring = varstring.Replace("年", "/");
            varstring = varstring.Replace("月", "/");


            varstring = varstring.Replace("present", "9999");
            varstring = varstring.Replace("Present", "9999");
            varstring = varstring.Replace(",", " ");
            varstring = varstring.Replace("now", "9999");
            varstring = varstring.Replace("Now", "9999");
            for (int i = 0; i < varstring.Length; i++)
            {
                if (Iszimu(varstring[i]) == 1)
                {
                    text = text + varstring[i];
                }
            }
            // After the class-1 filter, brackets, colons and every dash variant are normalised and
            // spaces dropped. Because letters are already gone, only the en dash of the list test
            // passes can still be found by the separator check below.
            text = text.Replace("~", "–");
            text = text.Replace("(", "");
            text = text.Replace(")", "");
            text = text.Replace("～", "–");
            text = text.Replace("~", "–");
            text = text.Replace("—", "–");
            text = text.Replace("―", "–");
            text = text.Replace("-", "–");
            text = text.Replace("－", "–");
            text = text.Replace(" ", "");
            text = text.Replace(":", "");
            text = text.Replace(";", "");


            varstring = text;
            // Two years written back to back, or a year followed by 9999, are taken at once as a
            // year-only range with months '0'. This covers ranges whose separator was a space.
            // Example: '2012 2015' becomes '20122015', giving start '2012' and end '2015'.
            Regex r1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex r2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])(9999)$");

            if (r1.IsMatch(text) || r2.IsMatch(text))
            {

                a[0] = "9";
                a[1] = text.Substring(0, 4);
                a[2] = text.Substring(4);
                a[3] = a[1];
                a[4] = a[2];
                a[5] = "0";
                a[6] = "0";
                return a;
            }
            // The text needs a separator and more than four characters. A trailing dash marks an
            // open range and gets 9999, so '2015.03–' becomes '2015.03–9999'.
            if ((TJEnglish.baohanvar(Exfenge1, varstring) != "") && (varstring.Length > 4))
            {
                varstring = text;
                string data = varstring.Substring(varstring.Length - 1, 1);
                if (data == "–")
                {
                    varstring = varstring + "9999";
                }
                varstring = varstring.Replace("–", "^");
                varstring = varstring.Replace("^^", "^");
                string[] vararr = varstring.Split('^');

                bool start = false;
                bool end = false;

                // The start part is cut at '/', '.' and spaces. A piece whose first four
                // characters are a year sets a[3], and a piece that is a month number sets a[5],
                // padded to two digits; later pieces overwrite earlier ones.
                if (vararr.Length > 1 && vararr[0].Length > 3)//提取开始年份
                {
                    string splitString;
                    splitString = vararr[0];
                    splitString = splitString.Replace("/", "^");
                    splitString = splitString.Replace(".", "^");
                    splitString = splitString.Replace(" ", "^");
                    string[] strsss1 = splitString.Split('^');
                    foreach (string strVar in strsss1)
                    {
                        string i = strVar;

                        if (i.Length > 3)
                        {
                            if (dataReg.IsMatch(i.Substring(0, 4)))
                            {
                                start = true;
                                a[3] = i.Substring(0, 4);
                            }
                        }
                        if (i != null)
                        {
                            if (mm.IsMatch(i))
                            {
                                if (i.Length == 1)
                                {
                                    i = "0" + i;
                                }
                                a[5] = i;
                            }
                        }
                    }
                }
                // The end part is read the same way but must be at least four characters long.
                // Trace: '2015.03–2018.7' gives a[3] '2015', a[5] '03', a[4] '2018' and a[6] '07'.
                if (vararr.Length > 1 && vararr[1].Length > 3)//提取结束年份
                {
                    string sp;
                    sp = vararr[1];
                    sp = sp.Replace("/", "^");
                    sp = sp.Replace(".", "^");
                    sp = sp.Replace(" ", "^");
                    string[] strsss = sp.Split('^');
                    foreach (string j in strsss)
                    {
                        string i = j;
                        if (i.Contains("9999"))
                        {
                            end = true;
                        }
                        if (i.Length > 3)
                        {
                            if (dataReg.IsMatch(i.Substring(0, 4)))
                            {
                                end = true;
                                a[4] = i.Substring(0, 4);
                            }
                        }
                        if (i != null)
                        {
                            if (mm.IsMatch(i))
                            {
                                if (i.Length == 1)
                                {
                                    i = "0" + i;
                                }
                                a[6] = i;
                            }
                        }
                    }
                }
                if (start)
                {
                    if (end)
                    {
                        a[0] = "9";
                        a[1] = vararr[0];
                        a[2] = vararr[1];
                        // An open end shows as 'now' in a[2], while a[4] is set to 9999, which the
                        // work parser uses both for ordering and for printing 'now'.
                        if (a[2].Contains("9999"))//现在
                        {
                            a[2] = "now";
                            a[4] = "9999";
                        }
                    }
                }
            }
            return a;
        }
        /// <summary>
        /// Splits a work-history section into TWork entries. The text is cut into '^' segments and
        /// each segment is tried as a date range. Accepted ranges mark where entries start, and
        /// company, title and detail are gathered from the segments around each date. Returns null
        /// for empty input, otherwise a list that may be empty.
        /// </summary>
        public static ArrayList workEXByArrayList(string experiences, Regex dataReg, string[] Exfenge1, string[] zhiwei)
        {
            // company marks segments that name an employer. title and positionName are labels
            // whose following segment is taken as the value. gongxian and weizhi veto a segment as
            // company or title, and judge and yyueshu veto a segment as a date line.
            string[] company = new string[] { "公司", "Wall Street English", "Group", "School", "University", "College", "Corp.", "Co.", "CO.", "co ltd", "Technology", "Institute", "store", "Firm", "Inc.", "GE", "Ltd", "Ltd.", "LTD.", "ltd", "Company", "Limited", "International", "Goverment", "Government", "PRICEWATERHOUSECOOPERS", "Club", "Inland Revenue", "Factory", "LOGISTICS", "Google", "Coursera", "RRJ", "Abax", "Temasek", "China HQ", "School", "Center", "Corporation", "Centers", "Co. Ltd.", "Sdn Bhd" };
            string[] title = new string[] { "Organization", "School:" };//title
            string[] gongxian = new string[] { "、", "/", "负责", "Type of", "Company Size", "Position", "Dept", "th Company:", "1st Company:", "2nd Company:", "3rd Company:", "change", " consumer" };
            string[] judge = new string[] { "was", "were", "from", "can", " applied " };
            string[] positionName = new string[] { "Position:", " held:" };
            string[] weizhi = new string[] { "NQA", "工作", "leaving", "change" };
            string[] yyueshu = new string[] { "元", "薪", "20000", "19999", "20001" };
            Point shuzu0 = new Point("", 0, 0);
            Point shuzu1 = new Point("", 0, 0);
            ArrayList alWork = new ArrayList();
            experiences = experiences.Replace(" to:", "to");
            // A comma before a 19xx or 20xx year becomes a space before commas turn into split
            // points, so 'June, 2015' stays in one segment.
            experiences = experiences.Replace(", 19", " 19");
            experiences = experiences.Replace(", 20", " 20");
            experiences = experiences.Replace("_", "");
            // '^' is the segment separator. It is inserted after pipes, commas, tabs, line breaks,
            // colons and semicolons, so the original character stays at the end of its segment.
            experiences = experiences.Replace("|", "|^");
            experiences = experiences.Replace(",", ",^");

            // Tab runs are shortened before each tab gets a '^', so a run of tabs does not produce
            // a chain of empty segments; a tab-tab-colon-tab group becomes a plain colon.
            experiences = experiences.Replace("\t\t:\t", ":");
            experiences = experiences.Replace("\t\t\t", "\t");
            experiences = experiences.Replace("\t\t", "\t");
            experiences = experiences.Replace("\t\t", "\t");
            experiences = experiences.Replace("\t", "\t^");

            experiences = experiences.Replace("\u0007", "\u0007^");


            // A space or no-break space just before a line break is dropped, so the break stays
            // attached to the text it ends.
            experiences = experiences.Replace(" \r\n", "\r\n");
            experiences = experiences.Replace("\u00A0\r\n", "\r\n");
            experiences = experiences.Replace("\r\n\r\n", "\r\n^");
            experiences = experiences.Replace("\r\n", "\r\n^");
            experiences = experiences.Replace("\r\n1", "\r\n1^");
            experiences = experiences.Replace("\r\n2", "\r\n2^");
            experiences = experiences.Replace("\r\n3", "\r\n3^");
            experiences = experiences.Replace("\r\n4", "\r\n4^");
            experiences = experiences.Replace("\r\n5", "\r\n5^");
            experiences = experiences.Replace("\r\n6", "\r\n6^");
            experiences = experiences.Replace("\r\n7", "\r\n7^");
            experiences = experiences.Replace("till now   ", "till now^");
            // Each colon starts a new segment, so a label such as 'Position:' stands alone and its
            // value is the next segment, which the positionName and title checks rely on.
            experiences = experiences.Replace(":", ":^");
            experiences = experiences.Replace(":", ":^");
            experiences = experiences.Replace(";", ";^");
            experiences = experiences.Replace("；", "；^");




            // Runs of '^' are collapsed, and a '^' before a colon or a line break is removed. ' Co
            // LTD' is rejoined, so labels and company suffixes stay with their text.
            experiences = experiences.Replace("^^^^", "^");
            experiences = experiences.Replace("^^^", "^");
            experiences = experiences.Replace("^^", "^");
            experiences = experiences.Replace("^^", "^");
            experiences = experiences.Replace("^:", ":");
            experiences = experiences.Replace("^:", ":");
            experiences = experiences.Replace("^\r\n", "\r\n");
            experiences = experiences.Replace("^Co LTD", " Co LTD");
            int indexchar = 0;

            // Empty input returns null rather than an empty list. Leading '^' and colons are then
            // stripped so the first segment holds text.
            experiences = experiences.Trim();
            if (experiences == "")
            {
                return null;
            }
            char v = experiences[0];
            string ss = v.ToString();
            while (ss == "^" || ss == ":" || ss == "：")
            {
                if (experiences.Length < indexchar)
                {
                    break;
                }
                experiences = experiences.Substring(1, experiences.Length - 1);
                experiences = experiences.Trim();
                char val = experiences[0];
                ss = val.ToString();
                indexchar++;
            }
            string[] vararr = experiences.Split('^');
            string[] a = { "9999", "", "", "", "" };
            // iAry records, in order, the segment index of each accepted date range; unused slots
            // keep 9999, which later reads as 'no next entry'. ab to ag hold each entry's start
            // text, end text, start year, end year, start month and end month from riqi3.
            int[] iAry = new int[] { 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999 };
            string[] ab = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] ac = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] ad = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] ae = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] af = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] ag = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            int tNum = 0;
            int itt0 = 0;
            // Each segment goes through ReplaceData and riqi3. A range is accepted only when the
            // raw segment contains no yyueshu entry and no judge word. itt0 always points at the
            // last accepted entry.
            for (int i = 0; i < vararr.Length && tNum < 22; i++)
            {
                string ttemp = vararr[i];
                ttemp = TJEnglish.ReplaceData(ttemp);
                a = riqi3(ttemp, dataReg, Exfenge1);
                if (a[0] != "9999" && TJEnglish.baohanvar(yyueshu, vararr[i]) == "" && TJEnglish.baohanvar(judge, vararr[i]) == "")
                {//这里保证了月份不会被罗列为工作年份
                    if (tNum == 0)
                    {
                        ab[tNum] = a[1];
                        ac[tNum] = a[2];

                        ad[tNum] = a[3];
                        ae[tNum] = a[4];
                        af[tNum] = a[5];
                        ag[tNum] = a[6];

                        iAry[tNum] = i;
                        tNum = tNum + 1;
                        itt0 = tNum - 1;
                    }
                    else
                    {
                        // Later ranges are compared with the last accepted one as year*100+month
                        // numbers. A range lying wholly inside it is skipped, and so is an open
                        // range (end 9999) that starts inside it. Example: a last entry of
                        // 2015.03–2018.07 gives 201503 to 201807. Then '2016–2017' (201600,
                        // 201700) is skipped and '2019.01–now' (201901, 999900) is kept.
                        int s1 = 0;
                        int tBegin = Convert.ToInt32(ad[itt0]) * 100 + Convert.ToInt32(af[itt0]);
                        // An empty end year counts as 9999 in this comparison.
                        if (ae[itt0] == "")
                        {
                            s1 = 9999;
                        }
                        else
                        {
                            s1 = Convert.ToInt32(ae[itt0]) * 100 + Convert.ToInt32(ag[itt0]);
                        }


                        int ta2_2 = Convert.ToInt32(a[3]) * 100 + Convert.ToInt32(a[5]);
                        int ta3_3 = Convert.ToInt32(a[4]) * 100 + Convert.ToInt32(a[6]);
                        if (ta2_2 < tBegin || ta2_2 > s1 || ta3_3 < tBegin || ta3_3 > s1)
                        {
                            if (a[4] == "9999" && ta2_2 >= tBegin && ta2_2 <= s1)
                            {

                            }
                            else
                            {
                                ab[tNum] = a[1];
                                ac[tNum] = a[2];

                                ad[tNum] = a[3];
                                ae[tNum] = a[4];
                                af[tNum] = a[5];
                                ag[tNum] = a[6];
                                iAry[tNum] = i;
                                tNum = tNum + 1;
                                itt0 = tNum - 1;
                            }
                        }
                    }

                }

            }

            // itt is the segment index of the first date. When it is above 0, the segments before
            // the first date are read as a header of that many segments, and each entry looks back
            // the same distance.
            int itt = iAry[0];
            for (int ii = 0; ii < tNum; ii++)
            {

                TWork w = new TWork();

                // varInt1 is this entry's date segment and varInt2 the next entry's, or 9999 for
                // the last entry.
                int varInt1 = iAry[ii];
                int varInt2 = iAry[ii + 1];
                // When the section starts with a date, company and title are searched from the
                // date segment forward up to the next date or the end of the list. The first match
                // for each field wins, because every assignment requires the field to still be
                // empty.
                if (iAry[0] == 0)
                {
                    for (int j = 0; j < varInt2 - varInt1 && j < vararr.Length - varInt1; j++)
                    {
                        string t = vararr[varInt1 + j];
                        // A line break is appended before matching so that keywords ending in
                        // '\r\n' match a segment ending with them; an assigned company or title
                        // keeps this line break.
                        t = t + "\r\n";
                        // A title label takes the following segment as the company, and a company
                        // keyword takes the segment itself unless a gongxian word vetoes it.
                        // Titles follow the same two rules with positionName and zhiwei, vetoed by
                        // weizhi.
                        if (TJEnglish.baohanvar(title, t) != "" && w.strCompany.ToString() == "" && varInt1 + j + 1 < vararr.Length)
                        {
                            w.strCompany = vararr[varInt1 + j + 1];
                        }
                        if (TJEnglish.baohanvar(company, t) != "" && w.strCompany.ToString() == "" && TJEnglish.baohanvar(gongxian, t) == "")
                        {
                            w.strCompany = t;
                        }
                        if (TJEnglish.baohanvar(positionName, t) != "" && w.strTitle.ToString() == "" && varInt1 + j + 1 < vararr.Length)
                        {
                            w.strTitle = vararr[varInt1 + j + 1];
                        }
                        if (TJEnglish.baohanvar(zhiwei, t) != "" && TJEnglish.baohanvar(weizhi, t) == "" && w.strTitle.ToString() == "")
                        {
                            w.strTitle = t;
                        }
                    }
                    if (varInt2 == 9999)
                    {
                        varInt2 = vararr.Length;
                    }
                    // The detail joins all segments from the date up to the next date, or to the
                    // end of the list for the last entry.
                    for (int j = varInt1; j < varInt2 && j < vararr.Length; j++)//梳理职位描述
                    {
                        w.strDetail = w.strDetail + vararr[j];
                    }
                    // If no keyword named a company, the first segment after the date is used,
                    // moving on past empty segments, the chosen title and gongxian matches. The
                    // walk stops at the last segment.
                    if (w.strCompany == "" && varInt1 + 1 < vararr.Length)
                    {
                        int index2 = varInt1 + 1;
                        string tt202 = vararr[index2];
                        while (index2 <= vararr.Length - 2 && (vararr[index2] == "" || tt202.Trim() == w.strTitle.Trim() || TJEnglish.baohanvar(gongxian, tt202) != ""))
                        {
                            index2++;
                            tt202 = vararr[index2];
                            if (vararr.Length <= index2 + 1)
                            {
                                break;
                            }
                        }
                        w.strCompany = vararr[index2];
                    }
                }
                else
                {
                    // Otherwise the search window starts itt segments before the date and covers
                    // at most ten segments from the date, stopping at the next date; indexes
                    // outside the list are skipped. Example: a first date at 2 gives itt 2, so an
                    // entry at 9 with the next at 15 scans segments 7 to 14.
                    for (int j = (-1 * itt); j < 10 && j < varInt2 - varInt1; j++)
                    {
                        if (varInt1 + j > -1 && varInt1 + j < vararr.Length)
                        {
                            string t = vararr[varInt1 + j];
                            t = t + "\r\n";
                            if (TJEnglish.baohanvar(title, t) != "" && w.strCompany.ToString() == "" && varInt1 + 1 + j < vararr.Length)
                            {
                                w.strCompany = vararr[varInt1 + 1 + j];
                            }
                            if (TJEnglish.baohanvar(company, t) != "" && w.strCompany.ToString() == "" && TJEnglish.baohanvar(gongxian, t) == "")
                            {
                                w.strCompany = t;
                            }
                            if (TJEnglish.baohanvar(positionName, t) != "" && w.strTitle.ToString() == "" && varInt1 + 1 + j < vararr.Length)
                            {
                                w.strTitle = vararr[varInt1 + 1 + j];
                            }
                            if (TJEnglish.baohanvar(zhiwei, t) != "" && TJEnglish.baohanvar(weizhi, t) == "" && w.strTitle.ToString() == "")
                            {
                                w.strTitle = t;
                            }
                        }
                    }


                    // The fallback company walk starts at the header position itt segments before
                    // the date. It moves forward past empty, title-equal and gongxian segments and
                    // ends at the last segment.
                    if (w.strCompany == "" && varInt1 + 1 < vararr.Length && varInt1 - itt >= 0)
                    {
                        int index20 = varInt1 - itt;
                        string tt200 = vararr[index20];
                        while (vararr[index20] == "" || tt200.Trim() == w.strTitle.Trim() || TJEnglish.baohanvar(gongxian, tt200) != "")
                        {
                            if (vararr.Length <= index20 + 1)
                            {
                                break;
                            }
                            index20 = index20 + 1;
                            tt200 = vararr[index20];
                        }
                        w.strCompany = vararr[index20];
                    }
                    // For the last entry the end is set past the list, and the detail loop is
                    // capped by the list length. The detail starts at the date segment, not at the
                    // header.
                    if (varInt2 == 9999)
                    {
                        varInt2 = vararr.Length + itt;
                    }
                    for (int j = varInt1; j < varInt2 && j < vararr.Length; j++)//梳理职位描述
                    {
                        w.strDetail = w.strDetail + vararr[j];
                    }
                }

                // Dates are rebuilt as year/month, such as '2015/03'. A missing month shows as
                // '0', as in '2016/0', and an open end without a month, '9999/0', becomes 'now'.
                w.strBegin = ad[ii] + "/" + af[ii];
                w.strEnd = ae[ii] + "/" + ag[ii];
                if (w.strEnd == "9999/0")
                {
                    w.strEnd = "now";
                }
                alWork.Add(w);
                
            }
            return alWork;
        }        
        /// <summary>
        /// Uses the same segment-and-date approach for an education section, with riqiEdu (years
        /// only) and school and degree keywords. strBegin and strEnd get riqiEdu's range texts
        /// rather than rebuilt year/month values. Returns null for empty input.
        /// </summary>
        public static ArrayList EducationEXByArrayList(string experiences, Regex dataReg, string[] Exfenge1, string[] zhiwei)
        {
            // judge words carry spaces around them, so only a word standing alone inside a
            // sentence vetoes a date line. title holds the school keywords whose segment becomes
            // strCompany.
            string[] judge = new string[] { " from ", " was ", " were ", " with ", " in " };
            string[] title = new string[] { "UNIVERSITY", "University", "College", "Technikon", "Online course", "大学", "学院", "学校", "学院", "University", "UNVERSITY", "college", "COLLEGE", "Institute", "School", "Group", "Université", "Diego", "MoE" };
            string[] gongxian = new string[] { "负责", "", "Type of" };
            string[] weizhi = new string[] { "NQA", "工作" };
            string[] yyueshu = new string[] { "元", "薪" };
            Point shuzu0 = new Point("", 0, 0);
            Point shuzu1 = new Point("", 0, 0);
            ArrayList alWork = new ArrayList();
            // A tab before '1997' is removed, and 'from' followed by a tab is kept as a word, so
            // neither becomes a split point when tabs turn into '^'.
            experiences = experiences.Replace("\t1997", "1997");
            experiences = experiences.Replace(", 20", " 20");
            experiences = experiences.Replace(", 19", " 19");
            experiences = experiences.Replace("from \t", " from ");
            // Double spaces are also split points here, and each tab is replaced by '^' rather
            // than followed by one.
            experiences = experiences.Replace("  ", "^");
            experiences = experiences.Replace("|", "|^");
            experiences = experiences.Replace(",", ",^");


            experiences = experiences.Replace("\t\t\t", "\t");
            experiences = experiences.Replace("\t\t", "\t");
            experiences = experiences.Replace("\t\t", "\t");
            experiences = experiences.Replace("\t", "^");
            experiences = experiences.Replace("\u0007", "\u0007^");


            experiences = experiences.Replace(" \r\n", "\r\n");
            experiences = experiences.Replace("\u00A0\r\n", "\r\n");
            experiences = experiences.Replace("\r\n\r\n", "\r\n^");
            experiences = experiences.Replace("\r\n", "\r\n^");
            experiences = experiences.Replace("\r\n1", "\r\n1^");
            experiences = experiences.Replace("\r\n2", "\r\n2^");
            experiences = experiences.Replace("\r\n3", "\r\n3^");
            experiences = experiences.Replace("\r\n4", "\r\n4^");
            experiences = experiences.Replace("\r\n5", "\r\n5^");
            experiences = experiences.Replace("\r\n6", "\r\n6^");
            experiences = experiences.Replace("\r\n7", "\r\n7^");

            // A no-break space followed by a space splits too, and a space after '^' is removed so
            // segments do not start with it.
            experiences = experiences.Replace("\u00A0 ", "^");
            experiences = experiences.Replace("  ", "^");
            experiences = experiences.Replace(":", ":^");
            experiences = experiences.Replace(":", ":^");
            experiences = experiences.Replace(";", ";^");
            experiences = experiences.Replace("；", "；^");
            experiences = experiences.Replace("^ ", "^");
            experiences = experiences.Replace("^^^", "^");
            experiences = experiences.Replace("^^^", "^");
            experiences = experiences.Replace("^^", "^");
            experiences = experiences.Replace("^^", "^");
            experiences = experiences.Replace("^^", "^");
            experiences = experiences.Replace("^\r\n", "\r\n");
            experiences = experiences.Replace("^Co LTD", " Co LTD");
            int indexc = 0;



            experiences = experiences.Trim();
            if (experiences == "")
            {
                return null;
            }
            char s = experiences[0];
            string left = s.ToString();
            while (left == "^" || left == ":" || left == "：")
            {
                if (experiences.Length < indexc)
                {
                    break;
                }
                experiences = experiences.Substring(1, experiences.Length - 1);
                experiences = experiences.Trim();
                char vav = experiences[0];
                left = vav.ToString();
                indexc++;
            }
            string[] vararr = experiences.Split('^');

            string[] a = { "9999", "", "", "", "" };
            // At most twelve entries are collected. iAry and the per-entry arrays work as in the
            // work parser, but without month slots.
            int[] iAry = new int[] { 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999 };
            string[] ab = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] ac = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] ad = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] ae = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            int tNum = 0;
            for (int i = 0; i < vararr.Length && tNum < 12; i++)
            {
                string ttemp = vararr[i];
                ttemp = TJEnglish.ReplaceData(ttemp);


                ttemp = ttemp.Replace(" to ", "-");
                a = riqiEdu(ttemp, dataReg, Exfenge1);
                // Every accepted range is stored, without the nesting check used for work entries.
                // The segment right after it is skipped, so a date there cannot open another
                // entry.
                if (a[0] != "9999" && TJEnglish.baohanvar(yyueshu, vararr[i]) == "" && TJEnglish.baohanvar(judge, vararr[i]) == "")
                {
                    ab[tNum] = a[1];
                    ac[tNum] = a[2];
                    ad[tNum] = a[3];
                    ae[tNum] = a[4];
                    iAry[tNum] = i;
                    tNum = tNum + 1;
                    i = i + 1;
                }
            }
            int itt0 = iAry[0];
            for (int ii = 0; ii < tNum; ii++)
            {
                TWork w = new TWork();

                int varInt1 = iAry[ii];
                int varInt2 = iAry[ii + 1];
                // When the section starts with a date, school and degree are searched in the
                // segments after the date and before the next date, with a line break appended as
                // in the work parser.
                if (iAry[0] == 0)
                {
                    for (int j = 0; j < varInt2 - varInt1 - 1 && j <= vararr.Length - varInt1 - j - 1; j++)
                    {
                        string t = vararr[varInt1 + j + 1];
                        t = t + "\r\n";
                        if (TJEnglish.baohanvar(title, t) != "" && w.strCompany.ToString() == "" && TJEnglish.baohanvar(gongxian, t) == "")
                        {
                            w.strCompany = t;
                        }
                        if (TJEnglish.baohanvar(zhiwei, t) != "" && TJEnglish.baohanvar(weizhi, t) == "" && w.strTitle.ToString() == "")
                        {
                            w.strTitle = t;
                        }
                    }
                    if (varInt2 == 9999)
                    {
                        varInt2 = vararr.Length;
                    }
                    for (int j = varInt1; j < varInt2 && j < vararr.Length; j++)
                    {
                        w.strDetail = w.strDetail + vararr[j];
                    }
                    // Fallback school: the first segment after the date, moving on past empty
                    // segments, the chosen title and gongxian matches, and stopping at the last
                    // segment.
                    if (w.strCompany == "" && varInt1 + 1 < vararr.Length)
                    {
                        int index202 = varInt1 + 1;
                        string tt2002 = vararr[index202];
                        while (vararr[index202] == "" || tt2002.Trim() == w.strTitle.Trim() || TJEnglish.baohanvar(gongxian, tt2002) != "")
                        {
                            if (vararr.Length <= index202 + 1)
                            {
                                break;
                            }
                            index202++;
                            tt2002 = vararr[index202];
                        }
                        w.strCompany = vararr[index202];
                    }
                }
                else
                {
                    // Otherwise the scan starts itt0 segments before the date, as in the work
                    // parser, but with no ten-segment cap and no line break appended.
                    for (int j = (-1 * itt0); j < varInt2 - varInt1; j++)
                    {
                        if (varInt1 + j > -1 && varInt1 + j < vararr.Length)
                        {
                            string t = vararr[varInt1 + j];
                            if (TJEnglish.baohanvar(title, t) != "" && w.strCompany.ToString() == "" && TJEnglish.baohanvar(gongxian, t) == "")
                            {
                                w.strCompany = t;
                            }
                            if (TJEnglish.baohanvar(zhiwei, t) != "" && TJEnglish.baohanvar(weizhi, t) == "" && w.strTitle.ToString() == "")
                            {
                                w.strTitle = t;
                            }
                        }
                    }
                    if (varInt2 == 9999)
                    {
                        varInt2 = vararr.Length + itt0;
                    }
                    // The detail window is shifted back by itt0, so it includes the header before
                    // the date and stops before the next entry's header; negative indexes are
                    // skipped.
                    for (int j = varInt1 - itt0; j < varInt2 - itt0 && j < vararr.Length; j++)
                    {
                        if (j >= 0)
                            w.strDetail = w.strDetail + vararr[j];
                    }
                }
                // Begin and end keep riqiEdu's cleaned range texts, such as '09/2010' and
                // '06/2014', with 'now' for an open end.
                w.strBegin = ab[ii];
                w.strEnd = ac[ii];
                alWork.Add(w);
            }

            return alWork;
        }
        /// <summary>
        /// institute main part
        /// </summary>
        /// <param name="fulltext"></param>
        /// <returns></returns>
        public static jiexiPersume test(string fulltext)
        {

            // A long run of spaces becomes ' \t', so a wide column gap turns into a split point
            // below.
            fulltext = fulltext.Replace("                            ", " \t");
            // Commas before Ltd and Inc suffixes are removed, so the work parser, which splits at
            // commas, keeps company names whole.
            fulltext = fulltext.Replace(",Ltd", " Ltd");
            fulltext = fulltext.Replace(", Ltd", " Ltd");
            fulltext = fulltext.Replace("., LTD", " LTD.");
            fulltext = fulltext.Replace(", Inc", " Inc");

            fulltext = fulltext.Replace(",Inc", " Inc");

            fulltext = fulltext.Replace(", ltd", " ltd");
            fulltext = fulltext.Replace("Candidate’s Name", "Name");

            // a keeps the text with its line breaks and tabs. The EXfull section cuts use it,
            // because several section markers contain '\r\n'.
            string a = fulltext;
            fulltext = fulltext.Replace(" \r\n", "\r\n");
            // Colons, semicolons, pipes, tabs, double spaces and CR LF line breaks all become '^'
            // in fulltext, so a labelled value ends at the next '^'.
            fulltext = fulltext.Replace(":", "^");
            fulltext = fulltext.Replace(";", "^");

            // ',0' loses its comma, so '10,000' becomes '10000' and a figure is not cut at its
            // comma.
            fulltext = fulltext.Replace(",0", "0");
            fulltext = fulltext.Replace("：", "^");
            fulltext = fulltext.Replace("  ", "^");
            fulltext = fulltext.Replace("|", "^");
            fulltext = fulltext.Replace("\t", "^");


            fulltext = fulltext.Replace("\u0007", "^");


            fulltext = fulltext.Replace("\r\n", "^");
            fulltext = fulltext.Replace("\r\n1", "^");
            fulltext = fulltext.Replace("\r\n2", "^");
            fulltext = fulltext.Replace("\r\n3", "^");
            fulltext = fulltext.Replace("\r\n4", "^");
            fulltext = fulltext.Replace("\r\n5", "^");
            fulltext = fulltext.Replace("\r\n6", "^");
            fulltext = fulltext.Replace("\r\n7", "^");
            // Runs of '^' are collapsed and spaces around them removed. Leading '^' are stripped
            // so the first segment is text.
            fulltext = fulltext.Replace("^^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            fulltext = fulltext.Replace(" ^", "^");
            fulltext = fulltext.Replace("^ ", "^");
            while (fulltext.Length > 0 && fulltext[0] == '^')
            {
                fulltext = fulltext.Substring(1, fulltext.Length - 1);
            }
            // vararr holds the '^' segments. vararr2 splits the copy a at spaces, with its '^'
            // turned into spaces first, giving single words for the email fallback.
            string[] vararr = fulltext.Split('^');
            a = a.Replace("^", " ");
            string[] vararr2 = a.Split(' ');
            // qishizimiao ends a labelled value at the next segment boundary or at 'PROFILE ';
            // most location2full calls below use it.
            string[] qishizimiao = { "PROFILE ", "^" };
            string[] xingming = { "English Name", "Candidate", "姓名", "Name", "name", "Basic Info." };
            string[] xingming3 = { "^" };
            string[] begint = { "1", "2", "3", "@", "Email", "phone", "mobile", "Personal", "RESUME", "Hukou/Nation" };
            string[] nan = { "男", "女", "Female", "FEMALE", "Male", "MALE" };
            string[] dijian = { "Present Locus", "Location", "Residency", "Address", "Residential Address", "Current Residence", "Place of living", "目前所在地" };
            string[] mudi = { "Desired Location", "目标地点", "期望工作地区", "期望工作地点", "地点", "意向地区", "Expected Location" };


            string[] oldd = { "Years old", "岁", "Born in", "生" };
            string[] oldd2 = { "Age", "Date of Birth", "Birthdate", "Date of Birth", "Year of Birth", "Date of birth", "Birthdate", "年龄" };
            string[] dizhi = { "户口所在地", "Hukou", "Hukou", "Birthplace", "Yrs.of Experience", "Hukou/Nation" };
            string[] jingyan = { "years", "年工作经验", "年以上" };
            string[] jingyan2 = { "Service Year", "工作经验", "工作年限" };
            string[] xinzi = { "期望薪资", "Current salary", "Salary", "Expected Salary", "Current Salary", "Desired Salary", "Expectation", "Income:" };
            string[] hangye = { "Industry", "Desired Industry", "行 业", "期望行业", "意向行业", "Expected Industry" };
            string[] zhineng = { "Job Title", "职 位", "期望从事职业", "意向岗位", "意向职位", "Positions Held", "Expected Position", "Position" };
            string[] hunyin = { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };
            // Years 1900 to 2099, matched against four-character pieces in the date parsers.
            Regex dataReg = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");

            string[] Exfenge1 = new string[] { "-", "～", "—", "to", "--", "至", "till", "–", "~" };
            string[] yy18 = new string[] { ">", "year" };
            // Job-title keywords for the work parser. Entries like 'er\r\n' match a segment ending
            // in 'er', because that parser appends a line break.
            string[] memebers = { "Sales", "manager", "Manager", "Analyst", "secretary", "Supervisor", "Internship", "Payroll associate", "er,", "or,", "or|", "er\r\n", "or\r\n", "er,", "or,", "administration", "Professor", "Student", "Representative", "Trainee", "Master", "Accountant", "accountant", "Assistant", " Supervisor", "Buyer", "Officer", "CIO", "CEO", "CTO", "QA", "COO", "CFO", "Strategy", "Operation", "QC", "EHS", "Part Time", "Part-time", "Senior", "Head of", "Executive", "President", "Scientist", "Chairman", "founder", "Founder", "Investment", "Technician", "Director", "Expert", "CEO", "Consultant", "Teacher", "Engineer" };
            // Start and end marker lists pair up for EXfull: top0 with sshijian for education,
            // exment1 with top1 for work, skills with finalttt, and project with other. Earlier
            // entries in each start list take priority.
            string[] top0 = { "Educational Background", "Educations:", "Education & Certificates", "EDUCATIONAL BACKGROUND", "Education experience", "Educational Experience", "E ducational B ackground", "EDUCATION", "EDUC ATION", "^Language Skills^", "\r\nEducation\r\n", "EDUCATION, PROFESSIONAL & OTHER CERTIFICATES", "Education Background", "Education & Courses:", "Education and Qualifications", "Education:", "6. Education\r\n", "\r\nPROFESSIONAL EXPERIENCE\r\n", "EDUCATION \r\n \r\n", "Education \r\n", "Career  Development" };
            string[] sshijian = { "Practical Experience", "Work Experience", "WORK EXPERIENCES", "PROFESSIONAL EXPERIENCE", "Professional experience:", "WORKING EXPERIENCE", "Language / Skills", "TEACHING EXPERIENCE", "\r\nExperience\r\n", "Career Objective", "\r\nSelf assessment\r\n", "Self Assessment", "Language Skills", "\r\nTraining\r\n", "Awards/Scholarship", "LANGUAGES / DIALECTS", "Language Skills", "Professional Skills", "TEA CHER CER TIFIC ATION", "Languages\r\n", "Interests & Hobbies", "\r\nTraining\r\n", "Teaching Achievements:", "Employment History", "Paid Teaching Experience", "EXPERIENCE", "INTERNSHIP", "CAREER HISTORY", "Training Courses", "Achievements / Special", "\r\nLANGUAGES\r\n", "EXTRACURRICULAR ACTIVITY \r\n", "Work Experience \r\n", "Work experience\r\n\r\n"};
            string[] project = { "^Project Experience^", "Personal Skills", "^技能专长^", "^项目经验^", "^项目经历^", "^培训经历^", "^Skill and Certificate^" };
            string[] other = { "^Education^", "^Practical Experience^", "^Training^", "^Language Skills^", "Employment History", "^Professional Skills^", "^Interests & Hobbies^", "^培训经历^", "^自我评述^", "^语言能力^" };
            string[] exment1 = { "\r\n\r\nHIGHER EDUCATION\r\n\r\n", "EXPERIENCE \r\n", "Working Experience", "W ork E xperience", "Professional experience:", "PROFESSIONAL EXPERIENCE", "CAREER HISTORY", "WORK HISTORY", "Paid Teaching Experience", "WORKING EXPERIENCE", "EMPLOYMENT HISTORY", "Employment History", "WORKING EXPERIENCE", "Professional Experience", "\r\nExperience\r\n", "ACHIEVEMENTS\r\n", "Employment Experience", "Experience in International Schools:", "EDUCATION","Teaching Experience:","Work experience\r\n\r\n","WORK EXPERIENCES","Work Experience"};
            string[] top1 = { "^Project Experience\r\n", "Personal Skills\r\n", "\r\nEducation\r\n", "^Practical Experience\r\n", "Educational Experience", "COMMUNITY SERVICES", "\r\nTraining\r\n", "SKILLS", "Languages\r\n", "HONORS", "Education experience", "Certificates & Qualifications:", "AWARDS", "Awards/Hobbies", "^Language Skills^", "^Attachments^", "\r\nEducation experience\r\n", "Education Background", "^OTHER DATA^", "Project Experience", "\r\nEducation\r\n", "\r\nTraining\r\n", "^Awards/Scholarship^", "Professional Skills", "Professional Development", "Special Skills", "Interests & Hobbies", "Career Objective", "EDUC ATION", "LEADERSHIP", "INTERNSHIP", "Curriculum Development Experience\r\n", "Fields of Certification", "Education:", "COACHING EXPERIENCE", "Seminars/Workshops", "Education & Courses:"};
            string[] external = { "学校" };
            string[] school = { "UNIVERSITY", "University", "College", "大学", "学院", "学校", "学院", "University", "college", "Institute" };
            string[] zhuanye = { "Major", "专 业", "专业" };
            string[] xueli = { "Professor", "博士", "Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School", "Junior High School", "Associate", "BBA", "Certificate", "Diploma","Baccalaureus","Ph.D","CIE"," PhD "};
            string[] yuyan = { " English", "Putonghua", "Cantonese", "Mandarin", "French", "German", "Japanese", "Spanish", "Korean" };
            string[] mail = { "电子邮件", "Email address", "E-mail", "Email", "E-mail", "Mail box" };
            string[] mailAry = { "@", ".com" };
            string[] phoneAry = { "Phone", "Cell/Telephone", "Mobile No", "Telephone", "Mobile phone", "Telephone number", "Mobile number", "Tel", "Mobile", "电 话", "Mobile Phone", "Mobile", "手机号码", "联系电话", "手机", "手机号码", "联系方式", "Cell/Telephone" };
            string[] phone2 = { "^（^", "^<^", "户口所在地", "^", "手机已验证" };
            string[] skills = { "技能特长\r\n", "SKILLS", "Languages\r\n", "SKILLS\r\n", "Skills\r\n", "Language / Skills", "LANGUAGES / DIALECTS", "Language Skills", "^IT Skills","Key Skills \r\n" };
            string[] finalttt = { "^简历小精灵^", "^数据统计^", "EMPLOYMENT HISTORY", "^教育背景^", "^个人评价^", "^附件简历^", "^Education^", "^common_box^", "^Languages^", "^Education^", "^Additional Info^",
            "^Organizations^","^Volunteer Experience & Causes^","^</html>^"};
            jiexiPersume f = new jiexiPersume();
            // Sex and marital status are the first listed word found anywhere, in array order.
            // 'FEMALE' is listed before 'MALE', which it contains.
            f.sex = TJEnglish.baohanvar(nan, fulltext);
            f.yuyan = TJEnglish.baohanvar2(yuyan, vararr);
            f.xinzi = TJEnglish.location2full(xinzi, fulltext, qishizimiao);
            f.marrige = TJEnglish.baohanvar(hunyin, fulltext);
            // Phone is first a labelled value in the first 500 characters, with Math.Min keeping
            // short texts in range. Next comes an 11-digit segment, then any segment with more
            // than nine digit-like characters. location2full's ' ' counts as not found.
            f.phone = TJEnglish.location2full(phoneAry, fulltext.Substring(0, Math.Min(500, fulltext.Length)), phone2);
            if (f.phone == " " || f.phone == null)
            {
                f.phone = TJEnglish.phonevar(vararr);
            }
            if (f.phone == " " || f.phone == null)
            {
                f.phone = TJEnglish.phonevar2(vararr);
            }
            // Email is tried as a whole segment, then as a single word, then as a labelled value,
            // then as the first segment containing '@' or '.com'. Each later step runs only when
            // the result so far is null or empty.
            f.email = TJEnglish.emailvar(vararr);
            if (f.email == null)
            {
                f.email = TJEnglish.emailvar(vararr2);
            }
            if (f.email == null || f.email == "")
            {
                f.email = TJEnglish.location2full(mail, fulltext, qishizimiao);
            }
            if (f.email == null || f.email == "")
            {
                f.email = TJEnglish.baohanvar2(mailAry, vararr);
            }
            // Current and desired location are labelled values ending at the next segment.
            f.location = TJEnglish.location2full(dijian, fulltext, qishizimiao);
            f.city = TJEnglish.location2full(mudi, fulltext, qishizimiao);
            // Date of birth is a labelled value in the first 500 characters, or else the whole
            // first segment containing an oldd phrase such as 'Born in'.
            f.dateOfBirth = TJEnglish.twopossi(oldd2, oldd, fulltext.Substring(0, Math.Min(500, fulltext.Length)), vararr, qishizimiao);
            // Name is a labelled value in the first 500 characters, ending at '^'. If it is
            // missing or contains a begint marker, such as a digit 1–3, '@', Email or RESUME,
            // segments are tried from the start until one passes. For example, 'RESUME' followed
            // by 'John Smith' gives 'John Smith'. If none passes, the last segment is kept.
            f.chineseName = TJEnglish.location2full(xingming, fulltext.Substring(0, Math.Min(500, fulltext.Length)), xingming3);
            for (int ixm = 0; (f.chineseName == " " || TJEnglish.baohanvar(begint, f.chineseName) != "" || f.chineseName == null) && ixm < vararr.Length; ixm++)
            {
                f.chineseName = vararr[ixm];
            }
            // Years of experience uses the same label-then-phrase fallback as date of birth, over
            // the whole text.
            f.jjingyan = TJEnglish.twopossi(jingyan2, jingyan, fulltext, vararr, qishizimiao);
            f.hukou = TJEnglish.location2full(dizhi, fulltext, qishizimiao);
            // School is the first segment containing a school word; only when none does is a
            // labelled value used.
            f.school = TJEnglish.baohanvar2(school, vararr);
            if (f.school == null)
            {
                f.school = TJEnglish.location2full(external, fulltext, qishizimiao);
            }
            f.major = TJEnglish.location2full(zhuanye, fulltext, qishizimiao);
            // Degree is the first xueli word found anywhere in the text, in array order.
            f.degree = TJEnglish.baohanvar(xueli, fulltext);
            // Skills, education and work sections are cut from a, which still has its line breaks.
            // The project section is cut from fulltext, because most of its markers are wrapped in
            // '^', which only fulltext has.
            f.skill = TJEnglish.EXfull(skills, a, finalttt);
            f.schoolexperience = TJEnglish.EXfull(top0, a, sshijian);
            f.projectexperience = TJEnglish.EXfull(project, fulltext, other);
            string exp = TJEnglish.EXfull(exment1, a, top1);

            string exp2 = "";

            // If the first ten characters of the work section contain '>' or 'year', its first
            // five characters are dropped and the work markers are searched again in the rest. The
            // section is then taken from the next marker, or is ' ' when none follows; the length
            // test keeps both Substring calls in range.
            if (exp.Length > 10)
            {
                exp2 = TJEnglish.baohanvar(yy18, exp.Substring(0, 10));
            }
            if (exp2 != "")
            {
                exp = TJEnglish.EXfull(exment1, exp.Substring(5, exp.Length - 5), top1);
            }

            f.workexperience = exp;
            
            f.industry = TJEnglish.location2full(hangye, fulltext, qishizimiao);
            f.zhineng = TJEnglish.location2full(zhineng, fulltext, qishizimiao);
            // The work parser gets memebers as title keywords, and the education parser gets xueli
            // as degree keywords. A missing section is ' ', which trims to empty, so its list is
            // null.
            f.alWork = TJEnglish.workEXByArrayList(f.workexperience, dataReg, Exfenge1, memebers);
            f.alEducation = TJEnglish.EducationEXByArrayList(f.schoolexperience, dataReg, Exfenge1, xueli);
            return f;
        }
    }
}
