/*
 * Pulls resume fields out of an HTML resume page into a jiexiPersume object. test converts the
 * page to text with three converters and builds two forms of it: one with every whitespace
 * character turned into a space and split into tokens, and one that keeps its line breaks and is
 * split into lines. Most fields are read by finding a label and taking the text after it up to the
 * earliest end marker (location2full, EXfull, both using findend), or by returning the first
 * listed word present (baohanvar). The work-experience section is turned into a DataTable by
 * workEX or workEXENU. Every method is static and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Web;
using PribeTor;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;

namespace PribeTor
{
    public class jiexiCJOL
    {
        /// <summary>
        /// Carries a matched string in shuzu0 and two positions in the source text in shuzu1 and
        /// shuzu2; Netchar, NETworkEX and NET2workEX return an empty string with both positions 0
        /// when nothing matched.
        /// </summary>
        public class Point
        {
            public string shuzu0;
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
         /// Tests the candidates in array order, not by where they occur, and returns the first
         /// that appears anywhere in bfulltext; for arr {"A","B"} and text "xBxA" the result is
         /// "A". Returns "" when none appears.
         /// </summary>
         public static string baohanvar(string[] arr, string bfulltext)
        {
            int flagvar = -1;

            string flag = "";
            for (int i = 0; i < arr.Length; i++)
            {
                flagvar = bfulltext.IndexOf(arr[i]);
                if (flagvar != -1)
                {
                    flag = arr[i];
                    return flag;
                }

            }
            return flag;
        }

        /// <summary>
        /// The outer loop runs over textvar, so the earliest element of textvar that contains any
        /// Ivar entry wins, whatever the Ivar order. Unlike baohanvar it returns null, not "", when
        /// nothing matches.
        /// </summary>
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            string theke="";
            for (int j = 0; j < textvar.Length; j++)
            {
                int flag = -1;
                for (int i = 0; i < Ivar.Length; i++)
                {
                    flag = textvar[j].IndexOf(Ivar[i]);
                    if (flag != -1)
                    {
                       theke = textvar[j];
                        return theke;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Same test as baohanvar, but on a match it returns the whole bfulltext rather than the
        /// matching candidate; "" otherwise.
        /// </summary>
        public static string baohanvar3(string[] arr, string bfulltext)
        {
            int flagvar = -1;

            string flag = "";
            for (int i = 0; i < arr.Length; i++)
            {
                flagvar = bfulltext.IndexOf(arr[i]);
                if (flagvar != -1)
                {
                    flag = bfulltext;
                    return flag;
                }

            }
            return flag;
        }

        /// <summary>
        /// Returns the first token that, with spaces removed, is exactly 11 characters: '1', then
        /// one of 3, 4, 5, 7 or 8, then nine more digits, as in "13812345678". The pattern is
        /// anchored, so a token with trailing punctuation such as "13812345678," does not match.
        /// Returns null when no token qualifies.
        /// </summary>
        public static string phonevar(string[] bfulltextvar)
        {
            for (int j = 0; j < bfulltextvar.Length; j++)
            {
                if (bfulltextvar[j].Length >= 11)
                {
                    string var = bfulltextvar[j];

                    var = var.Replace(" ", "");

                    Regex phoneReg1 = new Regex(@"^1[34578][0123456789]\d{8}$");

                    if (phoneReg1.IsMatch(var) )
                    {
                        return var;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first whole token that matches the anchored pattern: a local part of
        /// letters, digits, '_' or '-' with optional dot-separated word parts, then '@', one or
        /// more word-and-dot groups, and a final part of 2 to 5 word characters. Spaces are removed
        /// first, so empty tokens from runs of spaces simply fail the match. Returns null when none
        /// matches.
        /// </summary>
        public static string emailvar(string[] bfulltextvar)
        {
            for (int j = 0; j < bfulltextvar.Length; j++)
            {
                    string var = bfulltextvar[j];

                    var = var.Replace(" ", "");

                    Regex phoneReg1 = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");

                    if (phoneReg1.IsMatch(var))
                    {
                        return var;
                    }

            }
            return null;
        }

        /// <summary>
        /// Returns the earliest index at or after Istart of any string in Iarry, or
        /// ffulltext.Length when none is found.
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {

            // Starting from the text length means that "no marker found" comes back as Length,
            // which callers use directly as the end of a Substring.
            int endnum = ffulltext.Length;
            for (int o = 0; o < Iarry.Length; o++)
            {
                string varstring = Iarry[o];
                int endvar = ffulltext.IndexOf(varstring, Istart);
                // The smallest position wins whatever the marker order; for text "abc\r\ndef",
                // Istart 0 and markers {"\n","\r"}, the result is 3.
                if (endvar < endnum && endvar != -1)
                {
                    endnum = endvar;
                }
            }
            return endnum;
        }

        /// <summary>
        /// location2full is given no end markers, so the label's value ends at the next space, CR
        /// or LF. It yields " " only when no label is found or no letter, digit or ideograph
        /// follows it; only then is the first line containing any Imiddle marker returned, which
        /// may be null.
        /// </summary>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext,string[] fulltextvar)
        {
            string tipe = location2full(Ifront, ffulltext,null);
            if (tipe==" ")
            {
                tipe = baohanvar2(Imiddle, fulltextvar);
                return tipe;
            }
           return tipe;
        }

        /// <summary>
        /// Looks at no more than the first 95 tokens and returns the first one made only of
        /// characters in the U+4E00 to U+9FA5 range and exactly 2 or 3 characters long; otherwise
        /// returns " ".
        /// </summary>
        public static string twopossiName(string[] named ,string text,string[] textvar)
        {
            string chineseFlag = " ";
            if (chineseFlag == " "){
            for (int i = 0; i < 95 && i < textvar.Length; i++)
            {
                Regex chineseReg1 = new Regex(@"^[\u4e00-\u9fa5]+$");
                Regex chineseReg2 = new Regex(@"^[A-Za-z]+$");
                Regex chineseReg3 = new Regex(@"^[0-9]*$");

                if (chineseReg1.IsMatch(textvar[i]) && (textvar[i].Length == 3 || textvar[i].Length == 2))
                {
                    chineseFlag = textvar[i]; ;
                    return chineseFlag;

                }
                

            }
            }
            return chineseFlag;
        }


        /// <summary>
        /// Labels are tried in array order and the first one found decides the result. With end
        /// markers, the slice starts one character past the label, which skips the separator after
        /// it, and runs to the earliest marker found after the label start. For example, a label of
        /// length 4 at 10 with a marker at 200 gives Substring(15, 185). Returns " " when no label
        /// is found.
        /// </summary>
        public static string EXfull(string[] location, string bfulltextvar,string[] endtipe)
        {
            string tipe = " ";
            int endnum = -1;
            for (int i = 0; i < location.Length; i++)
            {
                int flagvar = bfulltextvar.IndexOf(location[i]);
                if (endtipe == null)
                {
                    // With no end markers, the rest of the text after the label and one separator
                    // character is returned.
                    tipe = bfulltextvar.Substring(flagvar + location[i].Length + 1);
                    return tipe;
                }
                if (flagvar != -1 && endtipe != null)
                {
                    endnum = findend(flagvar + 1, endtipe, bfulltextvar);
                        int nnum = flagvar + location[i].Length + 1;
                        tipe = bfulltextvar.Substring(nnum, endnum - nnum);
                        return tipe;

                }
            }
            return tipe;
        }

        /// <summary>
        /// For the first label found, it skips forward to the first character that is an ideograph
        /// in U+4E00 to U+9FA5, an ASCII letter or a digit. The value runs from there to the
        /// earliest end marker after it. If no marker exists, the value runs to the next space, CR
        /// or LF. For "期望薪资  8000\r\n" with markers {"\r\n"}, j stops at '8' (index 6), the end is
        /// 10 and "8000" is returned. A label with nothing usable after it falls through to the
        /// next label; " " means nothing was found.
        /// </summary>
        public static string location2full(string[] location, string bfulltextvar,string[] endtipe)
        {
            string tipe = " ";
            int endnum=0;
            for (int i = 0; i < location.Length; i++)
            {
                int flagvar = bfulltextvar.IndexOf(location[i]);
                if (flagvar != -1)
                {

                    for (int j = flagvar + location[i].Length; j < bfulltextvar.Length; j++)
                    {
                        Regex chineseReg1 = new Regex(@"^[\u4e00-\u9fa5]+$");
                        Regex chineseReg2 = new Regex(@"^[A-Za-z]+$");
                        Regex chineseReg3 = new Regex(@"^[0-9]*$");
                        string bstr = bfulltextvar[j].ToString();
                        if (chineseReg1.IsMatch(bstr) || chineseReg2.IsMatch(bstr) || chineseReg3.IsMatch(bstr))
                        {

                            tipe = bfulltextvar[j] + tipe;

                            if (endtipe != null)
                            {
                                endnum = findend(j + 1, endtipe, bfulltextvar);

                                // findend reports "not found" as the text length, so the value is
                                // cut at whitespace instead of running to the end of the text.
                                if (endnum == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    endnum = findend(j + 1, endtipe, bfulltextvar);
                                    tipe = bfulltextvar.Substring(j, endnum - j);
                                    return tipe;
                                }

                                tipe = bfulltextvar.Substring(j, endnum - j);
                                return tipe;


                            }
                            else
                            {
                                endtipe = new string[] { " ", "\r", "\n"};
                                endnum = findend(j + 1, endtipe, bfulltextvar);
                                tipe = bfulltextvar.Substring(j, endnum - j);
                                return tipe;
                            }
                            
                           

                        }

                    }


                }
            }
            return tipe;
        }

        /// <summary>
        /// The condition groups as (ideograph other than "至" and "今") OR ASCII letter. From the
        /// first such character it finds the nearest separator in fenge. It returns the span from
        /// that character to the separator, with the start in shuzu1 and the separator index in
        /// shuzu2. A character with no separator after it, or one sitting right on a separator, is
        /// skipped and the scan moves on.
        /// </summary>
        public static Point Netchar(string text, string[] fenge)
        {

            Point tipe = new Point("",0,0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex chineseReg1 = new Regex(@"^[\u4e00-\u9fa5]+$");
                Regex chineseReg2 = new Regex(@"^[A-Za-z]+$");
                if ((chineseReg1.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今" || chineseReg2.IsMatch(text.Substring(i, 1))))
                {

                    int[] endvar = findstr(i, text.Length, text, fenge);
                    // The middle test reduces to endvar[0] < text.Length, and endvar[0] - i > 0
                    // excludes the 0 that findstr returns when nothing was recorded.
                    if (i < text.Length && i + endvar[0] - i < text.Length && endvar[0] - i > 0)
                    {

                        tipe.shuzu0 = text.Substring(i, endvar[0] - i);
                        tipe.shuzu1 = i;
                        tipe.shuzu2 = endvar[0] ;
                        return tipe;

                    }

                }
            }
            return tipe;
        }

        // 判断
        public static bool panduan(string leixing, string text)
        {
            // IndexOf gives -1 only when leixing is absent, so a match at position 0 also counts
            // as true.
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Spaces are removed, and the text must then be at least 7 characters. Only its first four
        /// characters are tested, and only against dataReg2. In workEXENU that pattern is a bare
        /// year from 1900 to 2099, so " 2015.03" becomes "2015.03", "2015" matches and the result
        /// is true.
        /// </summary>
        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2)
        {
           
                varstring = varstring.Replace(" ", "");
                if (varstring.Length >= 7)
                {
                    string var = varstring.Substring(0, 4);
                    if (dataReg2.IsMatch(var))
                    {
                        return true;

                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
        }

        /// <summary>
        /// Returns the earliest position at or after startnum where any Regvar entry occurs, plus
        /// that position plus the entry's length. Only positions below 2000 are recorded, and with
        /// none recorded both entries stay 0. Ties keep the earlier array entry: if "--" and "-"
        /// both start at 5, {5, 7} is returned.
        /// </summary>
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            int[] tipe = new int[2];
            int varnum = 2000;
            for (int i = 0; i < Regvar.Length; i++)
            {

                int num = text.IndexOf(Regvar[i], startnum);
                if (num != -1 && varnum > num)
                {
                    varnum = num;
                    tipe[0] = varnum;
                    tipe[1] = Regvar[i].Length + num;
                }

            }
            return tipe;
        }

        /// <summary>
        /// At each digit it takes the text up to the nearest fen1ge separator, removes spaces, and
        /// returns it if either date pattern matches. shuzu1 is the digit's index and shuzu2 the
        /// separator's index. With test's patterns, "2015-03" matches dataReg2, which is year first
        /// and then month.
        /// </summary>
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {
            Point tipe = new Point("", 0, 0);
            string strvar = "";
            for (int i = 0; i < missingexperincess.Length; i++)
            {

                if (IsNum(missingexperincess[i].ToString()))
                {
                    int[] num2 = findstr(i, i + 10, missingexperincess, fen1ge);
                    if (num2[0] - i > 0)
                    {

                        strvar = missingexperincess.Substring(i, num2[0] - i);
                    }
               
                            string varstring = strvar.Replace("/r", "");
                            varstring = strvar.Replace(" ", "");
                            if (dataReg1.IsMatch(varstring) || dataReg2.IsMatch(varstring))
                            {
                                tipe.shuzu0 = varstring;
                                tipe.shuzu1 = i;
                                tipe.shuzu2 = num2[0];
                                return tipe;

                            }
                        
                }

            }

            return tipe;
        }

        /// <summary>
        /// The first character must be an ASCII digit. Callers pass single characters, so this acts
        /// as a one-digit test, and an empty string gives false.
        /// </summary>
        public static bool IsNum(string Str)
        {
            bool result = false;
            //判断是否为数字
            string pattern = @"^[0-9]\d*$";
            //判断是否为整数
            if (Regex.IsMatch(Str, pattern))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Collects a run of digits and the characters space, '-', '/' and '.' starting at each
        /// digit, strips it back to digits and separators, and tests it as a date. str and strvar
        /// are reset for each attempt.
        /// </summary>
        public static Point NET2workEX(string missingexperincess, int datelenth, int date2lenth, Regex dataReg1, Regex dataReg2)
        {
            Point tipe = new Point("", 0, 0);
            string strvar = "";
            string str = "";
            int j = 0;
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                // Once fewer than datelenth characters remain, no date can start here and the
                // empty Point is returned.
                if (missingexperincess.Length - i < datelenth)
                {
                    return tipe;
                }
                 
                        char yearvar = missingexperincess[i];
                        if (IsNum(yearvar.ToString()) && missingexperincess[i] != ' ')
                        {
                            strvar = "";
                            str = "";
                            // Gathers the maximal run from i of digits, spaces, '-', '/' and '.',
                            // and j ends on the run's last index.
                            for (int k = i; k < missingexperincess.Length; k++)
                            {
                                if (!IsNum(missingexperincess[k].ToString()) && missingexperincess[k] != ' ' && missingexperincess[k] != '-' && missingexperincess[k] != '/' && missingexperincess[k] != '.')
                                {

                                break;
                                }
                                strvar = strvar + missingexperincess[k];
                                 j = k;
                            }
                            string varstring = strvar.Replace("/r", "");
                            varstring = varstring.Replace("/n", "");
                            varstring = varstring.Replace("：", "");
                            varstring = varstring.Replace(" ", "");
                            // Keeps the leading digits and the separators '-', '/' and '.',
                            // stopping at the first other character, so str is what the date
                            // patterns see.
                            for (int o = 0; o < varstring.Length; o++)
                            {
                                Regex chineseReg3 = new Regex(@"^[0-9]*$");
                                if (!chineseReg3.IsMatch(varstring.Substring(o, 1)) && varstring[o] != '-' && varstring[o] != '/' && varstring[o] != '.')
                                {
                                    break;

                                }
                                str = str + varstring[o];

                            }
                            if (dataReg1.IsMatch(str) || dataReg2.IsMatch(str))
                            {
                                tipe.shuzu0 = str;
                                tipe.shuzu1 = i;
                                // For "a2015 - 03b", i is 1, the run ends at j = 9 and str is
                                // "2015-03". The result is shuzu1 = 1 and shuzu2 = 8, which is one
                                // before the run's last character.
                                tipe.shuzu2 = j - 1;
                                return tipe;
                            }

                        }

                
            }

            return tipe;
        }




        /// <summary>
        /// Splits only on "\r\n", so lines separated by a lone LF stay joined. One row is produced
        /// for each qualifying date line, and its description is built from the lines that follow
        /// it.
        /// </summary>
        public static DataTable workEX(string experiences, Regex dataReg1, Regex dataReg2)
        {
            Point point = new Point("", 0, 0);
            Point point1 = new Point("", 0, 0);
            DataTable dtDataTable = new DataTable("datatable");

            dtDataTable.Columns.Add("start", typeof(String));
            dtDataTable.Columns.Add("end", typeof(String));
            dtDataTable.Columns.Add("company_name", typeof(String));
            dtDataTable.Columns.Add("description", typeof(String));
            dtDataTable.Columns.Add("title", typeof(String));
            dtDataTable.Columns.Add("is_current", typeof(String));

            string[] ExarrayString = experiences.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            for (int i = 0; i < ExarrayString.Length; i++)
            {
                int a = ExarrayString[i].IndexOf("至");
                int b = ExarrayString[i].IndexOf("（");
                int c = ExarrayString[i].IndexOf("/");
                // A date line needs "至", a full-width "（" and a "/", and it needs at least two
                // earlier lines, because company and title are read from the two lines above it.
                if (c != -1 && a != -1 && b != -1 && i > 1)
                {

                    DataRow dr = dtDataTable.NewRow();

                    dr["title"] = ExarrayString[i - 1];
                    dr["company_name"] = ExarrayString[i - 2];
                    // For "2015/03 至今（3年）", "至" is at 8 and Substring(0, 7) gives "2015/03".
                    // Cutting at a-1 drops the one character just before "至".
                    if (ExarrayString[i].Substring(a, 2)=="至今") {
                        dr["start"] = ExarrayString[i].Substring(0, a-1);
                        dr["end"] = "至今";
                        dr["is_current"] = "1";
                    }
                    else if (b - a - 1 > 0 && a + 1 < ExarrayString[i].Length)
                    {
                        dr["start"] = ExarrayString[i].Substring(0, a);
                        dr["end"] = ExarrayString[i].Substring(a + 1, b - a - 1);
                    }

                    // Appends the lines that follow as the description until the two lines above
                    // the next date line, which are the next entry's company and title. i is then
                    // set back so the outer loop resumes just before those lines.
                    for (int j = i - 3; j < ExarrayString.Length-4;j++ )
                    {
                        string nextLine = j + 6 < ExarrayString.Length ? ExarrayString[j + 6] : "";
                        int a1 = nextLine.IndexOf("至");
                        int b1 = nextLine.IndexOf("/");
                        int c1 = nextLine.IndexOf("（");
                        if (b1==-1 || a1 == -1 || c1 == -1)
                        {
                            // The first append adds to DBNull, whose text form is empty, and later
                            // lines are joined with no separator between them.
                            dr["description"] = dr["description"]+ExarrayString[j+4];
                        }
                        else
                        {
                            // i is set to j+2 and the outer loop increments it to j+3, so the next
                            // date line at j+6 will be examined again, with i > 1 still satisfied.
                            i = j + 2;
                            break;
                        }
                    }

                    dtDataTable.Rows.Add(dr);



                }
                

            }

              return  dtDataTable;
        }

        /// <summary>
        /// The two patterns and both arrays are replaced here, so the values passed in have no
        /// effect. Both patterns accept only a bare year from 1900 to 2099, which suits riqi's
        /// four-character test.
        /// </summary>
        public static DataTable workEXENU(string experiences, Regex dataReg1, Regex dataReg2, string[] Exfenge1,string[] zhiwei)
        {

            Point point = new Point("", 0, 0);
            Point point1 = new Point("", 0, 0);
            dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");

            dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Exfenge1 = new string[] { "to", "--", "--", " - ", "–", "-", "～", "—" };
            zhiwei = new string[] { "： ", "\u00A0", " ", "\r", "\n", "（", "(" };


            DataTable dtDataTable = new DataTable("datatable");

            dtDataTable.Columns.Add("start", typeof(String));
            dtDataTable.Columns.Add("end", typeof(String));
            dtDataTable.Columns.Add("company_name", typeof(String));
            dtDataTable.Columns.Add("description", typeof(String));
            dtDataTable.Columns.Add("title", typeof(String));
            dtDataTable.Columns.Add("is_current", typeof(String));
            // Line breaks are replaced by '^' before splitting, so a literal '^' in the text also
            // ends a line.
            experiences = experiences.Replace("\r\n", "^");
            string[] ExarrayString = experiences.Split('^');

            // num holds the line indices of up to 10 date lines, in order; the unused slots stay
            // 0.
            int[] num3 = new int[10];
            int[] num = num3;
            int num2 = 0;
            int endvar = -1;
            int flagvar = -1;
            for (int i = 0; i < ExarrayString.Length - 2; i++)
            {
                if (ExarrayString[i].Length > 12)
                {
                    string Dvar = ExarrayString[i];
                    flagvar = ExarrayString[i].IndexOf("From");
                    endvar = ExarrayString[i].IndexOf("to");
                    // Takes up to 8 characters after "From". For "From 2015.03 to 2018.06" this is
                    // " 2015.03", which riqi accepts. A line qualifies only if it is longer than
                    // 12 characters and also contains "to".
                    Dvar = ExarrayString[i].Substring(flagvar + 4, Math.Min(8, ExarrayString[i].Length - flagvar - 4));
                    if (riqi(Dvar, dataReg1, dataReg2) && num2 < 10 && endvar != -1)
                    {
                        num[num2] = i;
                        num2++;
                        // Together with the loop's increment, this moves i three lines past the
                        // date line before the search continues.
                        i = i + 2;

                    }
                }

            }

            for (int i = 0; i < num2; i++)
            {
                DataRow dr = dtDataTable.NewRow();
                int num11 = num[i];
                // An unused slot or the end of the array gives 0. That marks the last entry, and
                // further down it is widened to the line count.
                int num22 = i + 1 < num.Length ? num[i + 1] : 0;
                int addnum = 0;
                string varstring = ExarrayString[num11].Replace(" ", "");
                // Searches the space-stripped line for the separators in array order, so "to" is
                // tried before the dash forms.
                varstring = baohanvar(Exfenge1, varstring);
                int var = -1;
                var = ExarrayString[num11].IndexOf("（");
                addnum = ExarrayString[num11].IndexOf(varstring);
                if (addnum != -1 && var > 15)
                {
                    // Uses fixed offsets that fit "From 2015.03 to 2018.06（...）". Start is
                    // characters 4 to 11, which is " 2015.03" with its leading space, and end runs
                    // from 15 up to "（", giving " 2018.06".
                    dr["start"] = ExarrayString[num11].Substring(4, 8);
                    dr["end"] = ExarrayString[num11].Substring(15, var - 15);

                }
                else if (addnum != -1 && var == -1)
                {
                    dr["start"] = ExarrayString[num11].Substring(4, 8);
                    dr["end"] = ExarrayString[num11].Substring(15);
                }
                if (num11 >= 2)
                {
                    dr["company_name"] = ExarrayString[num11 - 2];
                    dr["title"] = ExarrayString[num11 - 1];
                }

                // When num11 is 0, num22 stays 0 and the description loop below does not run.
                if (num22 == 0 && num11 != 0)
                {
                    num22 = ExarrayString.Length;

                }

                for (int j = 2; j < num22 - num11 - 2 && j < ExarrayString.Length - num11; j++)
                {

                    dr["description"] = dr["description"] + "\r\n" + ExarrayString[num11 + j]; ;


                }

                // Every row built here is marked "0"; only workEX ever sets "1".
                dr["is_current"] = "0";



                dtDataTable.Rows.Add(dr);

            }

            return dtDataTable;
        }

        public static jiexiPersume test(string fulltext)
        {
            HtmlToText htt = new HtmlToText();

            HtmlToText2n htt2 = new HtmlToText2n();
            HtmlToTextspan htt3 = new HtmlToTextspan();
            // html, from htt2, is kept for the name and skill lookups, which search for tag text.
            // All other fields use htt3's output.
            string html = htt2.Convert(fulltext);
            fulltext = htt3.Convert(fulltext);

            // fulltext3 keeps the line breaks and colons. Labels ending in "：\r\n" can therefore
            // only match there, because fulltext turns each whitespace character and each colon
            // into a space.
            string fulltext3 = fulltext;
            fulltext = System.Text.RegularExpressions.Regex.Replace(fulltext, @"\s"," ");
            fulltext = fulltext.Replace("/r/n"," ");
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");
            string fulltext2 = fulltext;
            // Runs of whitespace become runs of spaces, so the token array contains empty strings.
            // phonevar and emailvar reject these.
            string[] fulltextvar = fulltext2.Split(' ');
            string fulltext1 = fulltext3.Replace("\r\n", "^");
            string[] fulltextvar1 = fulltext1.Split('^');
            string[] sex = { "男", "女", "Male", "FEMALE", "MALE", "Female" };
            string[] location = { "目前所在地", "Current Living Location：\r\n" };
            string[] cicy = { "意向地区", "Expected Location：\r\n" };
            string[] age ={"岁","Years old"};
            string[] age2 ={ "年龄"};
            string[] hukou = {"户口所在地","HUKOU"};
            string[] dyear = { "年工作经验", "年以上","years" };
            string[] jjyear = { "工作年限" };
            string[] xinzi = { "期望薪资", "Expected Salary：Negotiable\r\n" };
            string[] hangye = { "意向行业", "Expected Industry：\r\n" };
            string[] gangwei = { "意向岗位", "Expected Job Function：\r\n" };
            string[] marriedvar = { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };
            // dataReg1 is month then year and dataReg2 is year then month, with a '-', space, '/'
            // or '.' between them. "03/2015" matches the first and "2015.3" matches the second.
            Regex dataReg1 = new Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");
            string[] Exfenge ={ "--", "--", " - ", "-", "～", "—" };

            string[] zhiwei = { "： ", "\u00A0", " ", "\r", "\n", "（", "(" };

            string[] endEXvar = { "教育背景\n", "教育经历\r", "教育背景", "教育经历","Education\r\n" };
            string[] endEXvara = { "技能专长\n","自我评价","语言能力", "技能", "工作经验", "My Certificate\r\n" ,"LanguageAbility\r\n","Special Skill\r\n"}; 
            string[] endEXvar1 = { "技能专长\r" };
            string[] endEXvar1a = { "教育经验","自我评价" ,"语言能力"}; 
            string[] EXvarm = { "工作经历","Work Experience\r\n" };
            string[] endEXvarm = { "教育背景","Education\r\n","Special Skill\r\n"};
            string[] baoName = { "毕业院校", "Graduated from：\r\n" };
            string[] major = { "专业", "Major：\r\n" };
            string[] degree = { "博士", "Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School","Junior High School","硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
            string[] foreigner = { "外语", "English：\r\n" };
            string[] skillvar = { "Special Skil", "技能专","语言能力", "IT 技能","其他信息", "Language Skills", "IT Skills"};
            string[] skillvar1 = { "common_box", "</html>"};
            /////////////////基础数据

            fulltextvar = fulltext.Split(' ');







            string[] fen = { "\r\n" };
            string[] html1 = { "<title>" };
            string[] flog = { "(" };
            jiexiPersume jiexi = new jiexiPersume();
            // baohanvar returns the first candidate found anywhere in the text, in array order, so
            // "男" is tested before "女" and "Male" before "Female". "Female" contains "Male" only
            // in lower case, and "FEMALE" is tested before "MALE", which it contains.
            jiexi.sex = jiexiCJOL.baohanvar(sex, fulltext);
            // With end marker {"\r\n"}, each value ends at its line break and falls back to the
            // next space, CR or LF.
            jiexi.yuyan = jiexiCJOL.location2full(foreigner, fulltext3,fen);
            jiexi.xinzi = jiexiCJOL.location2full(xinzi, fulltext3, fen);
            jiexi.marrige = jiexiCJOL.baohanvar(marriedvar, fulltext);
            jiexi.phone = jiexiCJOL.phonevar(fulltextvar);
            jiexi.email = jiexiCJOL.emailvar(fulltextvar);
            jiexi.location = jiexiCJOL.location2full(location, fulltext3,fen);
            jiexi.city = jiexiCJOL.location2full(cicy, fulltext3, fen);

            // First tries the text after "年龄", which ends at the next whitespace because twopossi
            // passes no markers. Otherwise it takes the first line containing "岁" or "Years old".
            jiexi.dateOfBirth = jiexiCJOL.twopossi(age2, age, fulltext,fulltextvar1);
            // Reads the text after "<title>" in html up to the first "(".
            jiexi.chineseName = jiexiCJOL.location2full(html1, html, flog);
            jiexi.jjingyan = jiexiCJOL.twopossi(jjyear, dyear, fulltext,fulltextvar1);
            // Uses fulltext with no markers, so the value stops at the first space after the
            // label.
            jiexi.hukou = jiexiCJOL.location2full(hukou, fulltext,null);
            jiexi.school = jiexiCJOL.location2full(baoName, fulltext3,fen);
            jiexi.major = jiexiCJOL.location2full(major, fulltext3, fen);
            // baohanvar goes in array order. Text containing "EMBA" also contains "MBA", which is
            // listed earlier and is the one returned.
            jiexi.degree = jiexiCJOL.baohanvar(degree, fulltext);
            // The skill slice is taken from html up to "common_box" or "</html>", converted to
            // text, and then every '?' is removed.
            jiexi.skill = jiexiCJOL.EXfull(skillvar,html,skillvar1);
            jiexi.skill = htt.Convert(jiexi.skill);
            jiexi.skill = jiexi.skill.Replace("?", "");
            jiexi.schoolexperience = EXfull(endEXvar, fulltext3, endEXvara);
            jiexi.projectexperience = EXfull(endEXvar1, fulltext3, endEXvar1a);
            // EXfull returns " " when no work-experience label is present. That value has no "至"
            // and is routed to workEXENU.
            jiexi.workexperience = EXfull(EXvarm, fulltext3, endEXvarm);
            jiexi.industry = location2full(hangye, fulltext3,fen);
            jiexi.zhineng = location2full(gangwei, fulltext3,fen);
            DataTable dt = new DataTable("datatable");
            // "至" in the section selects workEX, which reads lines like "2015/03至2018/06（...）".
            // Otherwise workEXENU reads lines that begin with "From" and a year.
            if (jiexi.workexperience.IndexOf("至") == -1)
            {
                dt = workEXENU(jiexi.workexperience, dataReg1, dataReg2, Exfenge, zhiwei);
            }
            else
            {
                dt = workEX(jiexi.workexperience, dataReg1, dataReg2);
            }


            jiexi.dt = dt;
            return jiexi;
        }

        
    }
}
