/*
 * Pulls résumé fields out of an HTML résumé using keyword lists and regular expressions. test is
 * the entry point: it converts the HTML to text, rewrites the usual separators to "^", and fills a
 * jiexiPersume with the helpers. baohanvar and baohanvar2 do plain substring searches.
 * location2full reads the value after a label, and EXfull cuts out a section that runs from one
 * heading to the next. phonevar and emailvar scan segments with a regex. workEX turns the work
 * section into a DataTable. Every method is static and shares no state, so the only required order
 * is inside test: workexperience must be cut out before workEX parses it.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
namespace PribeTor

{
    /// <summary>
    /// Holds only static helpers; the nested Point class carries Netchar's result.
    /// </summary>
    public class jiexidyfyuyi
    {
        /// <summary>
        /// No method reads instance state, so callers need no instance to use the helpers.
        /// </summary>
        public jiexidyfyuyi() { }

        /// <summary>
        /// Returns the first keyword, in array order, that occurs anywhere in the text, or "" when
        /// none does. Array order sets priority, not position in the text: with arr {"男","女"}, any
        /// text containing 男 anywhere returns 男 even if 女 comes first.
        /// </summary>
        public static String baohanvar(String[] arr, String bfulltext)
        {
            int a = -1;
            String b="";
            for (int i = 0; i < arr.Length; i++)
            {
                a = bfulltext.IndexOf(arr[i]);
                if (a != -1)
                {
                    b = arr[i];
                    return b;
                }

            }
            return b;
        }
        /// <summary>
        /// Like baohanvar, but only the first occurrence of each keyword is checked, and it must
        /// start at one of the last three character positions. Returns "" when nothing qualifies.
        /// </summary>
        public static String baohanvarEnd(String[] arr, String bfulltext)
        {
            int a = -1;
            String b = "";
            for (int i = 0; i < arr.Length; i++)
            {
                a = bfulltext.IndexOf(arr[i]);
                if (a != -1)
                {
                    // The start index a must be Length-1, Length-2 or Length-3. For a 6-character
                    // text ending in "男", "男" sits at 5 and 5+1 == 6 matches. A keyword longer
                    // than three characters cannot fit there, so it never matches.
                    if ((a + 1 == bfulltext.Length) || (a + 2 == bfulltext.Length) || (a + 3 == bfulltext.Length))
                    {
                        b = arr[i];
                        return b;
                    }
                }
            }
            return b;
        }
        /// <summary>
        /// Returns the whole text unchanged when any keyword occurs in it, and "" otherwise.
        /// </summary>
        public static String baohanvar3(String[] arr, String bfulltext)
        {
            int a = -1;
            String b = "";
            for (int i = 0; i < arr.Length; i++)
            {
                a = bfulltext.IndexOf(arr[i]);
                if (a != -1)
                {
                    b = bfulltext;
                    return b;
                }
            }
            return b;
        }
        /// <summary>
        /// Returns the first segment, in segment order, that contains any of the keywords. Segment
        /// order takes priority over keyword order. Unlike baohanvar it returns null on no match,
        /// which is what test checks for when it falls back for school.
        /// </summary>
        public static String baohanvar2(String[] Ivar, String[] textvar)
        {
            String a = "";
            for (int i = 0; i < textvar.Length; i++)//遍历字符串数组

            {
                int k = -1;
                for (int c = 0; c < Ivar.Length; c++)//遍历字符
                {
                    k = textvar[i].IndexOf(Ivar[c]);
                    if (k != -1)
                    {
                        a = textvar[i];
                        return a;
                    }
                }
            }
            return null;

        }
        //遍历电话 
        public static String phonevar(String[] bfulltextvar)
        {
         // Returns the first segment that is an 11-digit number starting with 1 and then 3, 4, 5,
         // 7 or 8. The match is made after spaces are removed, and that space-free form is
         // returned. Returns null if no segment qualifies.
         for(int i=0;i<bfulltextvar.Length;i++)
         {
            // Length is checked before spaces are removed, so "138 0013 8000" (13 characters) gets
            // through and becomes 11 digits.
            if(bfulltextvar[i].Length>=11)
            {
            String varstring=bfulltextvar[i];
            varstring = varstring.Replace(" ", "");
            Regex phoneReg = new Regex(@"^1[34578][0123456789]\d{8}$");
            if (phoneReg.IsMatch(varstring))//电话匹配判断
            {
                return varstring;
            }
                }
         }
            return null;
        }
        //遍历邮件
        public  static String emailvar(String[] bfulltextvar)
        {
            // Returns the first segment that, once spaces are removed, is wholly one e-mail
            // address, or null. The anchors reject addresses with other text in the same segment.
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                String varstring = bfulltextvar[i];
                varstring = varstring.Replace(" ", "");
                // A local part of letters, digits, "_" or "-", optionally followed by ".word"
                // groups, then "@", one or more "word." groups, and a final part of 2 to 5 word
                // characters.
                Regex emailReg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (emailReg.IsMatch(varstring))//邮件匹配判断
                {
                    return varstring;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the smallest index at or after Istart where any marker occurs, or
        /// ffulltext.Length when none does. Callers test for Length to detect "no marker". Example:
        /// text "a^b|c", markers {"|","^"}, Istart 0: "|" at 3, then "^" at 1, so the result is 1.
        /// Istart greater than the text length makes IndexOf throw.
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            int c = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string findstr = Iarry[i];

                int cc = ffulltext.IndexOf(findstr, Istart);
                if (cc < c && cc != -1)
                {
                    c = cc;
                }
            }
            return c;
        }
        /// <summary>
        /// Tries the label lookup first. Only when it returns the " " sentinel (no label followed
        /// by a letter or digit) does it fall back to the first segment containing a hint word.
        /// That fallback can be null.
        /// </summary>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar, string[] Iend)
        {
            String fultext = location2full(Ifront, ffulltext, Iend);
            if (fultext == " ")
            {
                String fultext2 = baohanvar2(Imiddle, fulltextvar);
                return fultext2;
            }
            else
            {
                return fultext;
            }
        }
        /// <summary>
        /// Returns the first segment among the first 95 that is made only of characters in the 一-龥
        /// range and is 2 or 3 characters long. Returns " " when none qualifies.
        /// </summary>
        public static string twopossiName(string[] named, String text, string[] textvar)
        {
            String xxs = " ";
            if (xxs == " ")
            {

                // Positions past textvar's end are skipped by the j < textvar.Length test, so
                // shorter arrays are safe to scan.
                for (int j = 0; j < 95; j++)
                {
                    Regex regPos1 = new Regex(@"^[一-龥]+$");
                    Regex regPos2 = new Regex(@"^[A-Za-z]+$");
                    Regex regPos3 = new Regex(@"^[0-9]*$");
                    if (j < textvar.Length)
                    {
                        if (regPos1.IsMatch(textvar[j]))
                        {

                            if (textvar[j].Length == 3 || textvar[j].Length == 2)
                            {
                                xxs = textvar[j];
                                return xxs;
                            }
                        }
                    }
                }
            }

            return xxs;
        }
        /// <summary>
        /// Cuts out a section: the text after the first start keyword, in array order, found in the
        /// text, up to the nearest end marker. Returns " " when no start keyword occurs.
        /// </summary>
        public static String EXfull(String[] location, String bfulltextvar, string[] endtipe)
        {
            // Only the LF-then-CR pair is turned into the "^" separator here; test has already
            // converted CRLF itself.
            bfulltextvar = bfulltextvar.Replace("\n\r", "^");
            String fulltext = " ";
            int endindex = -1;
            // Keywords are tried in array order. The first one present wins, even if another one
            // appears earlier in the text.
            for (int i = 0; i < location.Length; i++)
            {
                int a = bfulltextvar.IndexOf(location[i]);
                // With no end markers, the text after the first keyword present is returned.
                if (a != -1 && endtipe == null)
                {
                    // The + 1 also drops the single character after the keyword. If the keyword
                    // ends at the very end of the text, the start index passes Length and
                    // Substring throws.
                    fulltext = bfulltextvar.Substring(a + location[i].Length + 1);
                    return fulltext;
                }
                if (a != -1 && endtipe != null)
                {
                    // The marker search starts at a + 1, so the keyword's own position is never
                    // taken as the end. A marker that starts inside the keyword can still be
                    // found, and that gives a zero length. With no marker, endindex is Length and
                    // the section runs to the end of the text.
                    endindex = findend(a + 1, endtipe, bfulltextvar);

                    int tempa2 = a + location[i].Length + 1;


                    // Start is a + keyword length, so the keyword is dropped. Length is endindex -
                    // a - keyword length, at least 0. Example: keyword "^Education^" (11) at 5, end
                    // marker at 60: Substring(16, 44). An empty section gives an empty string.
                    fulltext = bfulltextvar.Substring(tempa2 - 1, Math.Max(0, endindex - tempa2 + 1));
                    return fulltext;
                }

            }
            return fulltext;
        }

        /// <summary>
        /// Reads a labelled value. It finds the first label present, in array order, then skips
        /// punctuation, "^" and spaces up to the first CJK character, ASCII letter or digit. From
        /// there the value runs up to the nearest end marker. Returns " " if no label is followed
        /// by such a character.
        /// </summary>
        public static String location2full(String[] location, String bfulltextvar, string[] endtipe)/////根据关键词，互殴区字段内容
        {
            // The " " sentinel is what twopossi and test compare against to detect "not found".
            String fulltext = " ";
            int endindex = 0;
            endindex = bfulltextvar.IndexOf("“");
            for (int i = 0; i < location.Length; i++)
            {
                int a = bfulltextvar.IndexOf(location[i]);
                if (a != -1)
                {
                    // If the label is present but nothing after it qualifies, this loop runs out
                    // and the next label is tried.
                    for (int j = a + location[i].Length; j < bfulltextvar.Length; j++)
                    {
                        Regex regPos1 = new Regex(@"^[一-龥]+$");
                        Regex regPos2 = new Regex(@"^[A-Za-z]+$");
                        Regex regPos3 = new Regex(@"^[0-9]*$");

                        String cc = bfulltextvar[j].ToString();
                        // Each test sees a single character. Letters are ASCII only, so accented
                        // or full-width letters and "+" are skipped rather than starting the
                        // value.
                        if (regPos1.IsMatch(cc) || regPos2.IsMatch(cc) || regPos3.IsMatch(cc))
                        {
                            fulltext = bfulltextvar[j] + fulltext;
                            if (endtipe != null)
                            {
                                // findend returns the text length when no marker follows; the
                                // value then ends at the first space, CR or LF instead.
                                endindex = findend(j + 1, endtipe, bfulltextvar);
                                if (endindex == bfulltextvar.Length)
                                {

                                    string[] newIending = new string[3];
                                    newIending[0] = " ";
                                    newIending[1] = "\r";
                                    newIending[2] = "\n";
                                    endindex = findend(j + 1, newIending, bfulltextvar);
                                    fulltext = bfulltextvar.Substring(j, endindex - j);
                                    return fulltext;

                                }
                                else
                                {
                                    // Example: "姓名^张三^男" with label "姓名" at 0 and marker "^".
                                    // Index 2 is "^" and is skipped, 3 is "张", findend(4) finds
                                    // "^" at 5, and Substring(3, 2) gives "张三".
                                    fulltext = bfulltextvar.Substring(j, endindex - j);
                                    return fulltext;
                                }
                            }

                            else
                            {
                                string[] newIending = new string[3];
                                newIending[0] = " ";
                                newIending[1] = "\r";
                                newIending[2] = "\n";
                                endindex = findend(j + 1, newIending, bfulltextvar);
                                fulltext = bfulltextvar.Substring(j, endindex - j);
                                return fulltext;
                            }

                        }

                    }
                }

            }
            return fulltext;
        }

        /// <summary>
        /// Finds the first CJK character (other than 至 or 今) or ASCII letter that has a separator
        /// after it. It returns the text between them along with its start and end indexes. The
        /// result is Point("", 0, 0) when nothing qualifies.
        /// </summary>
        public static Point Netchar(string text, string[] fenge)
        {
            Point NP = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex regPos1 = new Regex(@"^[一-龥]+$");
                Regex regPos2 = new Regex(@"^[A-Za-z]+$");
                // 至 is excluded as a start character, and it is also one of the range separators
                // in Exfenge.
                if ((regPos1.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今") || regPos2.IsMatch(text.Substring(i, 1)))
                {
                    int[] testarr = findstr(i, text.Length, text, fenge);                      //关键文本中有一下任何字符
                    // findstr returns {0, 0} when no separator is found, so testarr[0] - i > 0
                    // fails and the scan moves on to the next candidate character.
                    if (i < text.Length && i + testarr[0] - i < text.Length && testarr[0] - i > 0)
                    {
                        NP.shuzu0 = text.Substring(i, testarr[0] - i);
                        NP.shuzu1 = i;
                        NP.shuzu2 = testarr[0];
                        return NP;
                    }
                }
            }
            return NP;
        }

        /// <summary>
        /// True when leixing occurs anywhere in text, as a substring rather than a whole word.
        /// </summary>
        public static bool panduan(string leixing, string text)
        {
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            return false;
        }

        /// 
        /// 判断一个字符串是否满足开始、结尾字符
        /// 
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {

            // 2000 is a ceiling: a separator found at index 2000 or later is ignored, and if
            // nothing is found below it the result stays {0, 0}.
            int endstrposion = 2000;
            int[] returnA = new int[2];

            for (int i = 0; i < Regvar.Length; i++)
            {
                int regPos = text.IndexOf(Regvar[i], startnum);
                if (regPos != -1)
                {
                    // The strict comparison means that when two separators match at the same
                    // index, the earlier array entry wins. Example: "2010-2012" from 0 with
                    // {"--","-"} gives {4, 5}.
                    if (endstrposion > regPos)
                    {
                        endstrposion = regPos;
                        returnA[0] = endstrposion; returnA[1] = Regvar[i].Length + regPos;
                    }
                }
            }
            return returnA;
        }
        /// <summary>
        /// True only for a non-empty string whose first character is an ASCII digit. Later
        /// characters match .NET's \d, which also accepts other Unicode decimal digits. "" and "-1"
        /// give false.
        /// </summary>
        public static bool IsNum(string Str)              //判断是否数字
        {
            bool blReturn = false;
            string strRegNumber = @"^[0-9]\d*$";         //利用正则表达式判断字符串是否是数字
            if (Regex.IsMatch(Str, strRegNumber))
                blReturn = true;
            else
                blReturn = false;

            return blReturn;
        }
        /// <summary>
        /// Returns 0 for letters, 1 for digits or the listed punctuation, and 3 for anything else.
        /// char.IsLetter is true for CJK ideographs, so Chinese text returns 0. char.IsNumber also
        /// accepts full-width and other numeric characters.
        /// </summary>
        public static int Iszimu(char s)              //判断是否标点符号、数字、字母判断标点符号数字字母下标
        {
            string s1 = s.ToString();
            string[] cet = { ",", ".", "?", "-", " ", ":", "/", "(", ")", "[", "]" };
            if (char.IsLetter(s))
            {
                return 0;
            }
            if (char.IsNumber(s))
            {
                return 1;
            }
            for (int v = 0; v < cet.Length; v++)
            {
                if (cet[v] == s1)
                {
                    return 1;
                }
            }
            return 3;
        }
        /// <summary>
        /// Treats a segment as a date when, after spaces are removed, it fully matches dataReg3, or
        /// when its first four characters match dataReg2 and form a year between 1800 and 2500,
        /// both ends excluded. Example: "2015.03 - 2017.06" becomes "2015.03-2017.06", "2015"
        /// matches, and the result is true.
        /// </summary>
        public static Boolean riqi(string varstring, Regex dataReg1, Regex dataReg2, Regex dataReg3)

        {
            varstring = varstring.Replace(" ", "");
            if (dataReg3.IsMatch(varstring)) return true;
            if (varstring.Length > 3)
            {
                // Length > 3 guarantees four characters exist. The dataReg2 match before
                // Convert.ToInt32 keeps the conversion to digit strings.
                string year = varstring.Substring(0, 4);
                if (dataReg2.IsMatch(year))
                {
                    int n = Convert.ToInt32(year);
                    if (1800 < n && 2500 > n)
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
        /// True when any element is exactly equal to zifuchuan, comparing whole strings rather than
        /// substrings.
        /// </summary>
        public static bool panduan(string[] Iend, string zifuchuan)
        {
            int mm = 0;
            for (int i = 0; i < Iend.Length; i++)
            {
                if (Iend[i] == zifuchuan)
                {
                    mm = 1;
                }
            }
            if (mm == 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Splits a date range at the first separator, in array order, that is present. Example:
        /// "2010.01-2012.06" with Exfenge reaches "-" at 7 and gives {"2010.01", "2012.06"}. The
        /// placeholders {"1","2"} are returned when the separator sits at index 3 or earlier, or
        /// when none is found.
        /// </summary>
        public static string[] riqi2(string[] riqigeduan, string zifuchuan)
        {
            String[] riqi = new String[2] { "1", "2" };
            String bbb = baohanvar(riqigeduan, zifuchuan);
            int aaa = zifuchuan.IndexOf(bbb);
            // When no separator matches, bbb is "" and IndexOf("") is 0, so the placeholders are
            // kept.
            if (aaa > 3)
            {
                riqi[0] = zifuchuan.Substring(0, aaa);
                riqi[1] = zifuchuan.Substring(aaa + bbb.Length, zifuchuan.Length - aaa - bbb.Length);
            }
            return riqi;
        }
        //工作经验

        public static DataTable workEX(String experiences, Regex dataReg1, Regex dataReg2, Regex dataReg3, String[] Exfenge1, string[] zhiwei)     //工作经验
        {

            // Adding "^" before every table cell makes each cell its own segment after HTML
            // conversion.
            experiences = experiences.Replace("<td", "^<td");
            HtmlToText ConvertTexter = new HtmlToText();
            experiences = ConvertTexter.Convert(experiences);   //把html转换成纯文本
            // Line breaks are removed without leaving a separator, so text split across lines
            // joins into one segment.
            experiences = experiences.Replace("\r\n", "");
            String[] salryString = { "元", "薪", "20000", "19999", "20001" };
            Point check = new Point("", 0, 0);
            Point check2 = new Point("", 0, 0);
            DataTable dtable = new DataTable("datatable");

            dtable.Columns.Add("start", typeof(string));

            dtable.Columns.Add("end", typeof(string));
            dtable.Columns.Add("company_name", typeof(string));
            dtable.Columns.Add("description", typeof(string));
            dtable.Columns.Add("title", typeof(string));
            dtable.Columns.Add("is_current", typeof(string));



            experiences = experiences.Replace("^^", "^");
            // Cuts out each full-width parenthesised part, from "（" to the first "）" after it, but
            // only when text remains on both sides. Example: "某公司（外资）^销售" becomes "某公司^销售".
            for (int o = 0; o < experiences.Length; o++)
            {

                String str = experiences.Substring(o, 1);
                if (str == "（")
                {

                    for (int o2 = o + 1; o2 < experiences.Length; o2++)
                    {
                        if (experiences.Substring(o2, 1) == "）")
                        {
                            String str1 = experiences.Substring(0, o);
                            String str2 = experiences.Substring(o2 + 1, experiences.Length - o2 - 1);
                            if (str1 != "" && str2 != "")
                            {
                                experiences = str1 + str2;
                                break;
                            }
                        }

                    }
                }
            }
            // The layout is assumed to be: company, title, start date, end date, description, as
            // consecutive segments.
            String[] jingyanvar = experiences.Split('^');
            // Room for one date per segment.
            int[] jingyannum = new int[jingyanvar.Length];
            int dr = 0;
            // Stopping two short of the end ensures that the end date and description segments
            // exist for any date recorded here.
            for (int j = 0; j < jingyanvar.Length - 2; j++)
            {
                String temp = jingyanvar[j];
                // Segments containing salary words are rejected. A figure such as "20000" would
                // otherwise pass riqi, because its first four characters "2000" read as a year.
                if (riqi(temp, dataReg1, dataReg2, dataReg3) && baohanvar(salryString, jingyanvar[j]) == "")
                {
                    jingyannum[dr] = j;
                    dr = dr + 1;
                    // Together with the loop's j++, the next segment checked is j + 3, so the end
                    // date and description are not read as new entries.
                    j = j + 2;//跳过两行
                }

            }
            for (int i = 0; i < dr; i++)
            {
                int it = jingyannum[i];
                DataRow rp = dtable.NewRow();
                // A date at index 0 or 1 fails this test. Such a row is still added, but with all
                // fields empty (DBNull).
                if (jingyannum[i] - 2 >= 0 && jingyannum[i] + 2 < jingyanvar.Length)//如果不满足则不填充
                {
                    // is_current is never filled and stays DBNull in every row.
                    rp["start"] = jingyanvar[it];
                    rp["end"] = jingyanvar[it + 1];
                    rp["title"] = jingyanvar[it - 1];
                    rp["description"] = jingyanvar[it + 2];
                    rp["company_name"] = jingyanvar[it - 2];
                }
                dtable.Rows.Add(rp);//添加表格
            }
            return dtable;
        }

        /// <summary>
        /// Entry point: converts résumé HTML to text and extracts each field with keyword lists.
        /// The text is normalised so colons, "|", tabs, line breaks and "——" all become "^", the
        /// segment separator the keyword lists use. The raw HTML is kept separately as a second
        /// e-mail source.
        /// </summary>
        public static jiexiPersume test(String fulltext)
        {
            String fulltext2 = fulltext;
            HtmlToText ConvertText = new HtmlToText();

            HtmlToText2n htmltext = new HtmlToText2n();
            fulltext = ConvertText.Convert(fulltext);
            // Removing spaces around hyphens makes "2010 - 2012" into "2010-2012", so riqi and the
            // range separators see one token.
            fulltext = fulltext.Replace(" -", "-");
            fulltext = fulltext.Replace("- ", "-");
            // ASCII and full-width colons become separators, so "姓名：张三" splits into the label and
            // the value.
            fulltext = fulltext.Replace(":", "^");
            fulltext = fulltext.Replace("——", "^");
            fulltext = fulltext.Replace("：", "^");
            fulltext = fulltext.Replace("\r\n", "^");
            fulltext = fulltext.Replace("|", "^");
            fulltext = fulltext.Replace("\\r\\n", "^");
            fulltext = fulltext.Replace("\t", "^");
            // Each pass shortens runs of separators, so Split yields fewer empty segments.
            fulltext = fulltext.Replace("^^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            String[] textvar = fulltext.Split('^');
            // The raw HTML is split on spaces, with "^" treated as a space too, so e-mail
            // addresses inside markup can be found as whole tokens.
            fulltext2 = fulltext2.Replace("^", " ");
            String[] textvar2 = fulltext2.Split(' ');

            // These are used as end markers, not starting labels: most values end at the next "^".
            string[] chineseIfront ={
                        "PROFILE ",//名字之前
                        "^"//名字之后
                    };
            string[] nameIfront ={
                       "English Name",
                       "姓名",
                       "Name","name"
                    };
            // A name ends at the next segment separator.
            string[] nameIafter = { "^" };
            string[] I_sex = { "男", "女", "Male", "Female", "FEMALE", "MALE" };
            string[] I_location ={
                        "Present Locus",
                        "Location",
                        "Residency",
                        "Address",
                        "Residential Address",
                        "居住地",
                        "现居","现居住","目前所在地"
            };
            string[] I_loction2 ={
                            "Desired Location",
                      "目标地点",
                      "期望工作地区",
                      "期望工作地点",
                      "地点",
                      "意向地区",
                            "Expected Location"
            };
            string[] I_riqi ={
                                "Years old",
                                "岁",
                                "Born in",
                                "生"
            };
            string[] I_riqi2 ={
                                "of Birth",
                            "Age",
                            "Date of Birth",
                            "Date of Birth",
                            "年龄"
            };
            string[] I_hukou ={
                                    "户口所在地",
                             "Hukou",
                             "户 口",
                             "户口",
                             "户籍"
            };
            string[] I_experiene ={
                                    "years",
                            "年工作经验",
                            "年以上"
            };
            string[] I_experiene2 ={
                                    "Service Year", 
                               "工作经验",  
                               "工作年限" 
            };
            string[] xinzi ={
                                    "期望薪资",  
                           "期望月薪",  
                           "期望薪水",  
                           "Expected Salary",
                           "Current Salary",
                           "Desired Salary"
            };
            string[] I_Industry ={ 
                                    "Industry",
                           "Desired Industry", 
                           "行 业", 
                           "期望行业", 
                           "意向行业", 
                           "Expected Industry"
            };
            string[] I_positio ={
                                  "Job Title", 
                                 "职 位", 
                                 "期望从事职业", 
                                 "意向岗位", 
                                 "意向职位", 
                                 "Positions Held", 
                                 "Expected Position"
            };
            string[] I_marrige ={
                                 "已婚", 
                                 "未婚", 
                                 "Unmarried",
                                 " Married",
                                 "Married", 
                                 "Single"
            };

            // dataReg1 and dataReg2 are the same pattern: a four-digit year from 1900 to 2099.
            Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            // Day 1–9 or 00–39, month 1–9 or 00–12, then a 1900–2099 year, separated by "-",
            // space, "/" or ".".
            Regex dataReg3 = new Regex(@"^([1-9]|[0-3][0-9])[- /.]([1-9]|0[0-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$"); //dd/mm/yyyy，dd-mm-yyyy，dd.mm.yyyy
            string[] Exfenge = { "--", "--", " - ", "–", "-", "～", "—", "至", " -", "- " };
            string[] Exzhiwei ={
                    //职位
                    "Sales",
                                   "manager",
                                   "Manager",
                                   "Assistant",
                                   "Supervisor",
                                   "er",
                                   "or",
                          "Student",
                          "Part-time",
                          "Trainee",
                          "CIO", 
                          "CTO", 
                          "QA",
                          "QC",
                          "EHS",
                          "助理",  
                          "顾问",  
                          "工程师",  
                          "负责人",  
                          "经理",  
                          "长",  
                          "主管",  
                          "师",  
                          "销售",  
                          "行政",  
                          "后勤",  
                           "CEO",  
                          "专家"  ,  
                          "员"  ,  
                          "开发"  ,  
                          "官"  ,  
                          "总监"  ,  
                          "客服"  ,  
                          "店长"  ,  
                          "模特"  ,  
                          "测试"  ,  
                          "策划"  ,  
                          "美工"  ,  
                          "维修"  ,  
                          "维护"  ,  
                          "推广"  ,  
                          "技术"  ,  
                          "管理"  ,  
                          "经销商",  
                          "会计"  ,  
                          "经纪人",  
                          "分析"  ,  
                          "行长"  ,  
                          "代理"  ,  
                          "内勤"  ,  
                          "经理人",  
                          "主任"  ,  
                          "组长"  ,  
                          "厂长"  ,  
                          "工"  ,  
                          "士"  ,  
                          "生"  , 
                          "医"  ,  
            "针灸，推拿",  
            "研发",  
            "执行",  
            "导",  
            "制作",  
            "编",  
            "鉴定",  
            "分析",  
            "保",  
            "中介",  
            "合伙人",  
            "教",  
            "领班",  
            "学徒",  
            "配菜",  
            "司机",  
            "船长",  
            "代驾",  
            "教练",  
            "保姆",  
            "翻译",  
            "者",  
            "兼职",  
            "干部",  
            "规划",  
            "场长",  
            "药",  
            "操作",  
            "负责人"
            };
            // Headings wrapped in "^" match only when they stand as a whole segment in the
            // normalised text.
            string[] Edu_Ifront ={
                                "^Education^",
                                "^教育经历^",
                                "、教育经历^",
                                "^Language Skills^",
                                "^Education^",
                                "^教育背景^", 
                                "^教育背景／培训经历^",
                                "^专业培训^",
                                "EDUCATION, PROFESSIONAL & OTHER CERTIFICATES"
                                 
            };
            string[] ExperienceIEnd = {
                                            "^Practical Experience^",
                                          "^Career Objective^",
                                          "^Self assessment^", "^Self Assessment^",
                                          "^Language Skills^", 
                                           "^Training^",    
                                           "^Awards/Scholarship^",
                                           "LANGUAGES / DIALECTS",
                                            "^Language Skills^", "^Professional Skills^",  "^Interests & Hobbies^",
                                           "^Training^","^培训经历^",
                              "^技能特长^",  "^求职意向^",  "^个人评价^",  "^证书及奖项^",  "^语言能力^","、语言能力^",
                              "^专业技能^",  "^联系方式^",
                              "^工作经验^",
                              "^技能^",
                              "^数据统计^"
                                   };
            string[] projectIend = {
                                     "^Project Experience^",
                            "^技能专长^",  
                            "^项目经验^",  
                            "^项目经历^",  
                            "^培训经历^","^Skill and Certificate^"
                                    };
            string[] schoolIend ={
                                       "^Education^", "^Practical Experience^", "^Training^", 
                                      "^Language Skills^", "^Professional Skills^",  "^Interests & Hobbies^","^培训经历^","^自我评述^","^语言能力^"

            };
            string[] EXIfront ={
                                        "^Work Experience^",
                      "^工作经验^",  
                      "^工作经历^",
                      "、工作经历^",
                      "^WORKING EXPERIENCE^",
                      "^工作经验/社会实践^",
                            "EMPLOYMENT HISTORY"
                              };
            string[] I_skill ={
                                          "^Project Experience^",  
                           "^Education^",  
                           "^Practical Experience^",  
                           "^Training^",  
                        "、教育经历",  "^教育背景^",  "^项目经验^",  "^项目经历^",  "^教育经历^",  "^培训经历^",
                        "^语言能力^",
                              "Awards/Hobbies",
                              "^Language Skills^",
                              "^Attachments^",
                              "^Education experience^",
                              "^Education Background^",
                              "^OTHER DATA^",
                          "^Project Experience^",  
                           "^Education^",  
                           "^Training^",  
                           "^Awards/Scholarship^",  
                           "^Language Skills^",  "^Professional Skills^", "^Special Skills^",  "^Interests & Hobbies^",  "^项目经历^",  
                           "^教育经历^",  "^求职意向^",  "^个人评价^",  "^证书及奖项^",  
                           "^自我评述^",  "^培训经历^",  "^证书^","^语言能力^",  "^联系方式^",
                              "^Career Objective^",
                              "^数据统计^"
                              
                                     };
            string[] fenge ={
                                  "学校",

            };
            string[] schoolTAG ={
                                   "UNIVERSITY", 
                           "University",
                           "College",
                           "大学", 
                           "学院", 
                           "学校",
                           "学院",
                           "University",
                           "college",
                           "Institute"
            };
            string[] majorTAG = {
                               "Major", 
                            "专 业", 
                            "专业"
                        };
            string[] degree = {
                                    "博士",  
                           "Bachelor", 
                           "MBA",  
                           "Associate", 
                           "Master", 
                           "Doctor",  
                           "EMBA", 
                           "Secondary Specialized",
                           "Skilled Workers Training",
                           "Senior High School",
                           "Junior High School", 
                           "硕士", 
                           "本科", 
                           "大专", 
                           "中专",
                                        "中技",
                    "高中^",
                    "初中"
                                   };
            string[] language ={
                                    "^英语精通^",
                           "^英语一般^",
                           "^普通话一般^",
                           "^粤语一般^",
                           "^普通话精通^",
                           "^粤语精通^",
                           "^英语很流利^",
                           "^英语较流利^",
                           "^英语不流利^",
                           "^日语精通^",
                           "^日语熟练^",
                           "^日语一般^",
                           "^英语良好^",
                           "^英语（良好）^",
                            "^英语（一般）^",
                             "^日语（良好）^",
                               "^日语（一般）^",
                               "^英语、^",
                                "^英文可以^", //文本中可以出现此关键字
                           "^英语四级^",
                           "^英语六级^" 
                                  
                                   };
            string[] I_email ={
                               "电子邮件",  
                               "邮箱",  
                               "E-mail"
                                 };

            string[] I_phone ={
                                      "Mobile No", 
                              "Telephone",  
                              "Telephone number",  
                              "电 话",  
                              "Mobile Phone",  
                              "Mobile",  
                              "手机号码", 
                              "联系电话",  
                              "手机",  
                              "手机号码",  
                              "联系方式",
                              "Cell/Telephone"
                             };
            string[] endtipe ={
                                        "^（^",
                              "^<^",
                              "户口所在地",
                              "^",
                              "手机已验证"
                               };
            string[] skillIEnd ={
                                          "^证书^",
                              "^技能特长^",                                   
                               "^技能专长^",  
                               "^语言能力^", "^IT 技能^",  
                                          "LANGUAGES / DIALECTS",
                                          "^其他信息^",
                                          "^数据统计^",
                                "^专业技能^", 
                             "^语言技能^",
                              "^Language Skills^",
                              "^IT Skills^",
                                            "^技能^",
                                          };
            string[] skillIEnd1 ={
                                            "^简历小精灵^",
                                 "^数据统计^",
                                 "EMPLOYMENT HISTORY",
                                 "^教育背景^",
                                 "^个人评价^",
                                 "^附件简历^",
                                 "^Education^",
                                "^common_box^",
                                "^Languages^",
                                "^Education^",
                                "^Additional Info^",
                                "^Organizations^",
                                "^Volunteer Experience & Causes^",
                                "^</html>^"
                                     };




            jiexiPersume tozD = new jiexiPersume();
            // baohanvar takes the first list entry present anywhere, so 男 wins whenever it occurs
            // in the text, even outside a gender field.
            tozD.sex = baohanvar(I_sex, fulltext);
            tozD.yuyan = baohanvar(language, fulltext);
            // The salary value runs from the first letter or digit after the label up to the next
            // "^".
            tozD.xinzi = location2full(xinzi, fulltext, chineseIfront);
            tozD.marrige = baohanvar(I_marrige, fulltext);
            tozD.phone = location2full(I_phone, fulltext, endtipe);
            // phonevar can return null, so phone is " " from the label path, a number, or null.
            if (tozD.phone == " ")
            {
                tozD.phone = phonevar(textvar);
            }
            // E-mail lookup has three steps: text segments, raw-HTML tokens, then the text after
            // an e-mail label.
            tozD.email = emailvar(textvar);
            if (tozD.email == null)
            {
                tozD.email = emailvar(textvar2);
            }
            if (tozD.email == null)
            {
                tozD.email = location2full(I_email, fulltext, chineseIfront);
            }
            tozD.location = location2full(I_location, fulltext, chineseIfront);
            tozD.city = location2full(I_loction2, fulltext, chineseIfront);
            tozD.dateOfBirth = twopossi(I_riqi2, I_riqi, fulltext, textvar, chineseIfront);
            tozD.chineseName = location2full(nameIfront, fulltext, nameIafter);
            // Without a name label, the first segment of the normalised text is used, whatever it
            // contains.
            if (tozD.chineseName == " ")
            {
                tozD.chineseName = textvar[0];
            }
            tozD.jjingyan = twopossi(I_experiene2, I_experiene, fulltext, textvar, chineseIfront);

            tozD.hukou = location2full(I_hukou, fulltext, chineseIfront);
            //学校经验
            tozD.school = baohanvar2(schoolTAG, textvar);
            // schoolTAG matches return a whole segment. The fallback reads the value after "学校".
            if (tozD.school == null)
            {
                tozD.school = location2full(fenge, fulltext, chineseIfront);
            }
            tozD.major = location2full(majorTAG, fulltext, chineseIfront);
            // degree is only the matched keyword itself, such as "本科", not the text around it.
            tozD.degree = baohanvar(degree, fulltext);//大学  大专  中技 中专  职校  高中

            // skillIEnd supplies the start headings here, and skillIEnd1 the ends.
            tozD.skill = EXfull(skillIEnd, fulltext, skillIEnd1);
            tozD.schoolexperience = EXfull(Edu_Ifront, fulltext, ExperienceIEnd);
            tozD.projectexperience = EXfull(projectIend, fulltext, schoolIend);
            // Work history is cut from the normalised text, where headings are wrapped in "^".
            // When nothing is found the result is " ", which gives an empty table.
            tozD.workexperience = EXfull(EXIfront, fulltext, I_skill);
            tozD.industry = location2full(I_Industry, fulltext, chineseIfront);
            tozD.zhineng = location2full(I_positio, fulltext, chineseIfront);
            // Only workexperience is passed on. workEX does not read Exfenge or Exzhiwei to build
            // the table.
            DataTable dt = workEX(tozD.workexperience, dataReg1, dataReg2, dataReg3, Exfenge, Exzhiwei);
            tozD.dt = dt;

            return tozD;
        }


        /// <summary>
        /// Result of Netchar: the found text plus where it starts and ends in the scanned string.
        /// </summary>
        public class Point
        {
            /// <summary>
            /// The substring found, or "" when Netchar finds nothing.
            /// </summary>
            public string shuzu0;
            /// <summary>
            /// Start index of shuzu0 in the scanned text.
            /// </summary>
            public int shuzu1;
            /// <summary>
            /// Index of the separator that ends shuzu0, which is exclusive.
            /// </summary>
            public int shuzu2;

            public Point(string shuzu0, int shuzu1, int shuzu2)
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }
        }
    }


}
