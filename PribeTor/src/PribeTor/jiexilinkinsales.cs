/*
 * Extracts profile fields from a résumé HTML page into a jiexiPersume object. test trims the page
 * to start at the member-name heading and converts it to plain text in two ways. It then splits
 * the text into pieces on several separators and fills each field with keyword helpers: baohanvar
 * picks the first listed word present, location2full reads the value after a label, EXfull cuts a
 * section between a heading and the nearest end heading, and emailvar finds the first piece shaped
 * like an email. The work-experience section is then split into a DataTable by workEX, one row per
 * line that starts with a date before a dash. The helpers keep no shared state; each gets its
 * keyword arrays and text as arguments.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
namespace PribeTor
{
    public class jiexilinkinsales
    {
        #region 各种辅助用方法
        /// <summary>
        /// Returns the first element of arr, in array order rather than text order, that occurs
        /// anywhere in bfulltext. Returns "" when none occurs or arr is empty, and riqi treats ""
        /// as no match. Example: arr {"男","女"} with text holding only "女" gives "女".
        /// </summary>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            int i = -1;
            string result = "";
            for (int n = 0; n < arr.Length; n++)
            {
                int j = bfulltext.IndexOf(arr[n]);
                if (j != -1)
                {
                    result = arr[n];
                    return result;
                }
            }
            return result;
        }
        /// <summary>
        /// Scans the lines in order and returns the first whole line that contains any of Ivar.
        /// Unlike baohanvar it returns null when nothing matches, and twopossi passes that null on.
        /// </summary>
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            string result = "";
            for (int m = 0; m < textvar.Length; m++)
            {
                int i = -1;
                for (int n = 0; n < Ivar.Length; n++)
                {
                    int j = textvar[m].IndexOf(Ivar[n]);
                    if (j != -1)
                    {
                        result = textvar[m];
                        return result;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first element whose space-free form is exactly 11 digits, starting with 1
        /// and with 3, 4, 5, 7 or 8 second; for example "138 1234 5678" gives "13812345678". The
        /// length check runs before spaces are removed, so spaced numbers still qualify. Returns
        /// null when no element matches.
        /// </summary>
        public static string phonevar(string[] bfulltextvar) 
        {
            for (int n = 0; n < bfulltextvar.Length; n++)
            {
                if (bfulltextvar[n].Length>=11)
                {
                string var=bfulltextvar[n];
                var = var.Replace(" ", "");
                Regex phoneReg = new Regex("^1[34578][0123456789]\\d{8}$");  
                if (phoneReg.IsMatch(var))
                {return var;}
                }
            }
            return null;

        }
        /// <summary>
        /// Returns the first element that, with spaces removed, matches the whole-string email
        /// pattern. The pattern needs a local part of letters, digits, _ or -, optional dotted
        /// segments, and a last domain label of 2 to 5 word characters. The space-free form is what
        /// is returned; null means no match.
        /// </summary>
        public static string emailvar(string[] bfulltextvar)
        {
            for (int n = 0; n < bfulltextvar.Length; n++)
            {
                
                    string var = bfulltextvar[n];
                    var = var.Replace(" ", "");
                    Regex emialReg = new Regex("^\\s*([A-Za-z0-9_-]+(\\.\\w+)*@(\\w+\\.)+\\w{2,5})\\s*$");
                    if (emialReg.IsMatch(var))
                    { return var; }
                
            }
            return null;

        }
        /// <summary>
        /// Returns the smallest index at or after Istart where any marker occurs, or
        /// ffulltext.Length when none occurs, which callers read as "run to the end". Example: text
        /// "ab cd\nef" from 0 with markers {" ","\n"} gives 2.
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            int xxx = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string tem = Iarry[i];
                
                int yyy = ffulltext.IndexOf(tem, Istart);

                if ((yyy < xxx) && (yyy != -1))
                {
                    xxx= yyy;
                }
            }
            return xxx;
        }
        /// <summary>
        /// A label lookup comes first; the " " that location2full returns on failure triggers the
        /// fallback to the first line containing any Imiddle term, which may be null.
        /// </summary>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            string result = location2full(Ifront, ffulltext, null);
            if (result == " ")
            {
                result = baohanvar2(Imiddle, fulltextvar);
                return result;
            }
            return result;
        }
        public static string twopossiName(string[] named, string text, string[] textvar)
        {
            string result = " ";
            if (result == " ")

                for (int i = 0; (i < 95) && (i < textvar.Length); i++)
                {
                    Regex nameChinese = new Regex("^[\u4e00-\u9fa5]+$");  
                    Regex nameEnglish = new Regex("^[A-Za-z]+$");
                    Regex numbers = new Regex("^[0-9]*$");
                    if (nameChinese.IsMatch(textvar[i]))
                    {
                        if ((textvar[i].Length == 3) || (textvar[i].Length == 2))
                        {
                            result = textvar[i];
                            return result;
                        }
                    }
                }
            return result;
        }

        /// <summary>
        /// Cuts out a section: takes the first label in array order found in the text, then returns
        /// from one character past the label's end up to the nearest end marker searched from the
        /// label position plus one. Example: "Skills\nC#\nLanguages" with end "Languages" gives
        /// start 7 and end 10, so the result is "C#\n". With a null endtipe only location[0] is
        /// used and everything after it is returned. The result is " " when no label is found.
        /// </summary>
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            string result = " ";
            int END23 = -1;
            for (int n = 0; n < location.Length; n++)
            {

                int j = bfulltextvar.IndexOf(location[n]);
                if (endtipe == null)
                {
                    result = bfulltextvar.Substring(j + location[n].Length + 1);
                    return result;
                }
                if ((j != -1)&&(endtipe!=null))
                {
                    END23=findend(j + 1, endtipe, bfulltextvar);
                    int start = j + location[n].Length + 1;
                    result = bfulltextvar.Substring(start, END23 - start);
                    return result;
                }
            }
            return result;
        }


        /// <summary>
        /// Reads the value after the first label found in array order. It scans forward from the
        /// label's end to the first ideograph, ASCII letter or digit, skipping colons, separators
        /// and spaces, then returns text from there up to the nearest end marker. With a null
        /// endtipe, or when no marker follows, the value stops at the next space, CR or LF.
        /// Example: "Phone^ 138 000" with markers {"^"} finds "1", has no later "^", and so returns
        /// "138". Returns " " when no label or no such character is found.
        /// </summary>
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            string result = " ";

            int eeend = 0;
            for (int n = 0; n < location.Length; n++)
            {
                int j = bfulltextvar.IndexOf(location[n]);//首先找到标找后的第一个中文字符，开始循环，如果
                if (j != -1)
                {
                    for (int m = j + location[n].Length; m < bfulltextvar.Length; m++)
                    {
                        Regex nameChinese = new Regex("^[\u4e00-\u9fa5]+$");  
                        Regex nameEnglish = new Regex("^[A-Za-z]+$");
                        Regex numbers = new Regex("^[0-9]*$");
                        string car = bfulltextvar[m].ToString();
                        if (nameChinese.IsMatch(car) || nameEnglish.IsMatch(car) || numbers.IsMatch(car))
                        {
                            result = bfulltextvar[m] + result;
                            if (endtipe != null)
                            {
                                eeend = findend(m + 1, endtipe, bfulltextvar);
                                // findend returns the text length when no end marker follows;
                                // the value then ends at the first whitespace instead.
                                if (eeend == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };

                                    eeend = findend(m + 1, endtipe, bfulltextvar);
                                    result = bfulltextvar.Substring(m, eeend - m);
                                    return result;
                                }
                                else
                                {
                                    result = bfulltextvar.Substring(m, eeend - m);
                                    return result;
                                }
                            }
                            else
                            {
                                endtipe = new string[] { " ", "\r", "\n" };
                                eeend = findend(m + 1, endtipe, bfulltextvar);
                                result = bfulltextvar.Substring(m, eeend - m);
                                return result;
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Holds a matched string (shuzu0) and two indexes: its start (shuzu1) and an end position
        /// (shuzu2). Netchar, NETworkEX and NET2workEX return ("", 0, 0) to mean nothing was found.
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
        //找字符
        public static Point Netchar(string text, string[] fenge)
        {
            
            // Finds the first letter, either an ideograph other than 至 and 今 or an ASCII letter,
            // that has a separator after it. It returns the text from that letter to the nearest
            // separator, plus the letter's index and the separator's index. Example: "2019
            // Acme,Inc" with {","} gives ("Acme", 5, 9). When findstr finds no separator it
            // returns 0, so k[0] - i > 0 fails and the scan moves on.
            Point xy = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex nameChinese = new Regex("^[\u4e00-\u9fa5]+$");  
                Regex nameEnglish = new Regex("^[A-Za-z]+$");
                if ((nameChinese.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今")
                     || nameEnglish.IsMatch(text.Substring(i, 1)))
                {
                    int[] k = findstr(i, text.Length, text, fenge);//找出从i位置开始，最近的test标记所在位置，返家给K
                    if (i < text.Length && i + k[0] - i < text.Length && k[0] - i > 0)
                    {
                        xy.shuzu0 = text.Substring(i, k[0] - i);
                        xy.shuzu1 = i;
                        xy.shuzu2 = k[0];
                        return xy;
                    }
                }
            }
            return xy;
        }


        /// <summary>
        /// True when leixing occurs anywhere in text; workEX uses it to set is_current when the end
        /// text contains "Present".
        /// </summary>
        public static bool panduan(string leixing, string text)
        {
            if (text.IndexOf(leixing) > -1)
            {
                return true; 
            } 
            return false; 
        }


        /// <summary>
        /// 返回指定字符串首次出现位置,startnum是开始查找的位置
        /// </summary>
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // Starting x at 2000 means a marker found at index 2000 or later is never recorded.
            // returnx[0] holds the start of the earliest marker and returnx[1] its end; both stay
            // 0 when none is found. endnum is not read.
            int x = 2000;
            int[] returnx = new int[2];
            for (int i = 0; i < Regvar.Length; i++)
            {
                int y = text.IndexOf(Regvar[i], startnum);
                if (y != -1 && x > y)
                {
                    x = y;
                    returnx[0] = x;
                    returnx[1] = Regvar[i].Length + y;
                }
            }
            return returnx;
        }

        /// <summary>
        /// At each digit, takes the text up to the nearest fen1ge marker with spaces removed. If
        /// that text matches either date pattern, it returns it with the digit's index and the
        /// marker's index. fenge and lastEX are not read.
        /// </summary>
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {
            Point Nofindreturn = new Point("", 0, 0);

            string Nofindworkg = "";

            for (int i = 0; i < missingexperincess.Length; i++)
            {

                if (IsNum(missingexperincess[i].ToString()))
                {
                    int[] Nofindwork = findstr(i, i + 10, missingexperincess, fen1ge);//不带分隔符的
                    if (Nofindwork[0] - i > 0)
                    {
                        Nofindworkg = missingexperincess.Substring(i, Nofindwork[0] - i);
                    }
                    string No21 = Nofindworkg.Replace("/r", "");
                    No21 = Nofindworkg.Replace(" ", "");
                    if (dataReg1.IsMatch(No21) || dataReg2.IsMatch(No21))
                    {
                        Nofindreturn.shuzu0 = No21;
                        Nofindreturn.shuzu1 = i;
                        Nofindreturn.shuzu2 = Nofindwork[0];
                        return Nofindreturn;

                    }

                }


            }
            return Nofindreturn;
        }
        /// <summary>
        /// The first character must be an ASCII digit and any others must be decimal digits; an
        /// empty string gives false. Callers pass single characters, so it acts as a one-digit
        /// test.
        /// </summary>
        public static bool IsNum(string Str)
        {
            //判断字符串是否是数字
            //用正则表达式处理
            bool result = false;
            string pattern = @"^[0-9]\d*$";
            if (Regex.IsMatch(Str, pattern)) { result = true; }
            else
            { result = false; }

            return result;
        }
        /// <summary>
        /// Returns the empty Point as soon as fewer than datelenth characters remain. At each digit
        /// it gathers the run of digits, spaces, '-', '/' and '.', removes spaces and full-width
        /// colons, and keeps the leading run of digits and date separators. That run is then tested
        /// against the date patterns. Example: "Jan 2019.03 to" gathers "2019.03 " from index 4,
        /// and LastNum ends at the space at 11, giving ("2019.03", 4, 10). date2lenth is not read.
        /// </summary>
        public static Point NET2workEX(string missingexperincess, int datelenth, int date2lenth, Regex dataReg1, Regex dataReg2)
        {
            Point Nofindreturn = new Point("", 0, 0);

            string Nofindworkg = "";
            string yuchlidate = "";
            int LastNum = 0;
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                if (missingexperincess.Length - i < datelenth)
                { return Nofindreturn; }
                // Nofindworkg and yuchlidate are reset at each starting position, so digits from
                // earlier failed attempts do not carry over.
                if (IsNum(missingexperincess[i].ToString()) && missingexperincess[i] != ' ')
                {
                    Nofindworkg = "";
                    yuchlidate = "";

                    for (int j = i; j < missingexperincess.Length; j++)
                    {
                        if (!IsNum(missingexperincess[j].ToString()) && missingexperincess[j] != ' ' && missingexperincess[j] != '-' && missingexperincess[j] != '/' && missingexperincess[j] != '.')
                        {
                            break;
                        }
                        else
                        {
                            Nofindworkg = Nofindworkg + missingexperincess[j];
                            LastNum = j;
                        }
                    }
                    string NO22 = Nofindworkg.Replace("/r", "");
                    NO22 = NO22.Replace("/n", "");
                    NO22 = NO22.Replace("：", "");
                    NO22 = NO22.Replace(" ", "");


                    for (int c = 0; c < NO22.Length; c++)
                    {
                        Regex numbers = new Regex("^[0-9]*$");
                        if (!numbers.IsMatch(NO22.Substring(c, 1)) && NO22[c] != '-' && NO22[c] != '/' && NO22[c] != '.')
                        {
                            break; 
                        }
                        else
                        {
                            yuchlidate = yuchlidate + NO22[c];
                        }
                    }

                    if (dataReg1.IsMatch(yuchlidate) || dataReg2.IsMatch(yuchlidate))
                    {
                        Nofindreturn.shuzu0 = yuchlidate;
                        Nofindreturn.shuzu1 = i;
                        Nofindreturn.shuzu2 = LastNum - 1;
                        return Nofindreturn;

                    }


                }


            }
            return Nofindreturn;
        }
        /// <summary>
        /// True when the text contains any English month name or fully matches one of the three
        /// patterns. Example: "June 2018 " passes through the month list, while test's dataReg2
        /// accepts "2018.06".
        /// </summary>
        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2, Regex dataReg3) 
        {
            string[] Monthstring ={"January","February","March","April","May","June",
                                       "July","August","September","October","November","December"};
            if (baohanvar(Monthstring, varstring) != "")
            {
                return true;
            }
            string x = varstring;
            if (dataReg1.IsMatch(x) || dataReg2.IsMatch(x) || dataReg3.IsMatch(x))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Turns CRLF into '^' and collapses doubled '^' in one non-overlapping pass, so "^^^"
        /// still leaves "^^" and some empty lines remain after the split. Every column holds
        /// strings.
        /// </summary>
        public static DataTable workEX(string jidongfulltext, Regex dataReg1, Regex dataReg2, Regex dataReg3)
        {
            jidongfulltext = jidongfulltext.Replace("\r\n", "^");
            jidongfulltext = jidongfulltext.Replace("^^", "^");
            string[] fulltextvar = jidongfulltext.Split('^');
            DataTable fulltempdt = new DataTable("datatable");
            fulltempdt.Columns.Add("start", typeof(string));
            fulltempdt.Columns.Add("end", typeof(string));
            fulltempdt.Columns.Add("company_name", typeof(string));
            fulltempdt.Columns.Add("description", typeof(string));
            fulltempdt.Columns.Add("title", typeof(string));
            fulltempdt.Columns.Add("is_current", typeof(string));

            // Holds the line indexes of at most 10 date lines. Unfilled slots stay 0, and the row
            // loop reads a 0 at numarry[n + 1] as "no next date line"; the eleventh slot is what
            // is read after the tenth entry.
            int[] numarry= new int[11];
            int numq = 0;
            int x = 0;
            int y = 0;
            for (int i = 0; i < fulltextvar.Length; i++)
            {
                // A line counts as a date line when it is longer than 7 characters and riqi
                // accepts the text before its first '-'. For example, "March 2015 - Present (3
                // years)" qualifies through "March". Only the first 10 such lines are kept.
                if (fulltextvar[i].Length > 7)//是否超过7位的文字，找到有“-”的一行
                {
                    
                    string p0 = fulltextvar[i];
                     y = fulltextvar[i].IndexOf("-");
                    if (y != -1)
                    {
                        p0 = fulltextvar[i].Substring(0,y);
                        if (riqi(p0, dataReg1, dataReg2, dataReg3))
                        {
                            if (numq < 10)
                            {
                                numarry[numq] = i;
                                numq = numq + 1;
                            }
                        }
                    }
                }

            }
            for (int n = 0; n < numq; n++)
            {
                DataRow frowwork = fulltempdt.NewRow();
                int aa = numarry[n];//AA是有“ -”的
                
                fulltextvar[aa].Split('|');
                 y = fulltextvar[aa].IndexOf("-");

                x = fulltextvar[aa].IndexOf("(");
                // Start is the text before the dash, and end is the text from two characters after
                // the dash up to '('. For "March 2015 - Present (3 years)" the dash is at 11 and
                // '(' at 21, so start is "March 2015 " and end is "Present ". Without a '(' both
                // stay DBNull, whose ToString() gives "", so is_current becomes "0".
                if (y != -1 && x > y + 2 && x != -1)
                {
                    frowwork["start"] = fulltextvar[aa].Substring(0, y);
                    frowwork["end"] = fulltextvar[aa].Substring(y + 2, x - y - 2);
                }
                if (aa >= 4 && aa + 8 < fulltextvar.Length)
                {
                    frowwork["title"] = fulltextvar[aa + 8];
                    frowwork["company_name"] = fulltextvar[aa - 4];
                }
                // These assignments run whenever aa >= 2 and overwrite the title and company_name
                // set just above, so the final values come from the two lines before the date line.
                // A date line at index 0 or 1 has no such lines, so they are skipped.
                if (aa >= 2)
                {
                    frowwork["title"] = fulltextvar[aa - 2];
                    frowwork["company_name"] = fulltextvar[aa - 1];
                }
                frowwork["description"] = "";
                frowwork["is_current"] = panduan("Present", frowwork["end"].ToString()) ? "1" : "0";



                // When there is no next date line, the bound becomes length + 1, so the
                // description loop stops before the last line. For earlier entries it stops two
                // lines before the next date line, because those two lines are that entry's title
                // and company.
                if (numarry[n + 1] == 0)
                {
                    numarry[n + 1] = fulltextvar.Length + 1;
                }
                for (int j = aa + 1; j < numarry[n + 1] - 2; j++)
                {
                    if (fulltextvar[j] != "")
                    {
                        // Non-empty lines are joined with a leading CRLF each, so any non-empty
                        // description starts with "\r\n".
                        frowwork["description"] = frowwork["description"] + "\r\n" + fulltextvar[j];
                    }
                }

                fulltempdt.Rows.Add(frowwork);
            }
            return fulltempdt;
        }



        /// <summary>
        /// Cuts the page at the member-name heading when present. fulltexthtml comes from
        /// HtmlToText2n and is used only for skills; the plain text from HtmlToText is kept
        /// unchanged in fulltextwithorigin for section cuts, and its separated form drives the
        /// field lookups.
        /// </summary>
        public static jiexiPersume test(string fulltext)
        {
            #region<<48


            string cvname = "<h1 class=\"member-name\">";
            int aas = fulltext.IndexOf(cvname);
            if (aas != -1)
            {
                fulltext = fulltext.Substring(aas);
            }
          HtmlToText html = new HtmlToText();
           HtmlToText2n htmldtext = new HtmlToText2n();
            string fulltexthtml = htmldtext.Convert(fulltext);
            fulltext=html.Convert(fulltext);

            string fulltextwithorigin = fulltext;

            // Colons, slashes and CRLF become '^' so that a label and its value land in separate
            // pieces; fulltext keeps the '^' characters, which later serve as end markers.
            fulltext = fulltext.Replace("/r/n", "^");
            fulltext = fulltext.Replace(":", "^");
            fulltext = fulltext.Replace("/", "^");
            fulltext = fulltext.Replace("(", "(");
            fulltext = fulltext.Replace("\r\n", "^");
            fulltext = fulltext.Replace("/", "^");
            string[] fulltextvar = fulltext.Split('^');//全部文本按照分隔符分开取码



            string[] sexv = new string[] { "男", "女", "Male", "Female", "FEMALE", "MALE" };
            string[] companyv = new string[] { "工作地区","Locations"};
            string[] birthv = new string[] { "出生日期","Age" };
            string[] locationv = new string[] { "户籍","Location" };
            string[] jjingyanv = new string[] { "年工作经验", "年以上","Work Experience"};
            string[] jjingyanv2 = new string[] { "工作年限" };
            string[] xinzix = new string[] { "月薪要求", "Salary"};
            string[] marriagev = new string[] { "意向行业", "Industry" };
            string[] schoolextent = new string[] { "意向岗位","Positions" };
            string[] wedding = new string[] { "已婚", "未婚","Unmarried"," Married","Married","Single"};
            // All three patterns accept years 1900 to 2099: dataReg1 matches forms like "2015年3月",
            // dataReg2 matches "2015-03" or "2015/3", and dataReg3 matches only four month names
            // followed by a space and a year.
            Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[年]([1-9]|0[1-9]|1[0-2])[月]$"); //定义日期
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$"); //定义日期
           Regex dataReg3=new Regex(@"^(March |February |December |September )(1[9][0-9][0-9]|2[0][0-9][0-9])$");//定义日期

            string[] schoolExvar = new string[] { "教育背景／培训经历", "教育经历\n","Education", "教育经历\r", "教育背景" };

            string[] schoolExvarEnd = new string[] { "Skills", "Languages", "Additional Info", "工作经验\r\n", "联系方式","工作经历\r", "自我评价", "语言能力","技能","工作经验" };

            string[] projectexvar = new string[] { "项目经验","Project Experience","项目经历", "项目经验", "技能专长\r" }; 
            string[] projectexvarEnd = new string[] { "Education", "Skills", "Languages", "Additional Info", "语言能力", "技能专长", "培训经历", "自我评述", "相关附件", "Language Skills", "Special Skills", "Training", "Attachments" };



            string[] workexvar = new string[] { "工作经验\r\n", "\r\nExperience" };
            string[] workexvarEnd = new string[] { "Education", "Skills", "Languages", "Additional Info", "联系方式", "Project Experience", "Language Skills", "Special Skills", "Training", "Attachments", "语言能力", "技能专长", "培训经历", "自我评述" };

            string[] schoolvar = new string[] { "Education","学院", "University", "college" };

            string[] shiyongyuyan = new string[] { "英语精通", "英语熟练", "英语一般", "普通话一般", "粤语一般", "普通话精通", "粤语精通" };

            string[] phonevarr = new string[] { "Phone" };
            string[] skillvnar = new string[] { "Skills", "Special Skills</th", "语言能力", "IT 技能", "其他信息", "Language Skills", "IT Skills" };
                string[] skillvnarend = new string[] { "Languages", "Additional Info" };
            // "^" as the end marker makes location2full stop each value at the next separator,
            // meaning the end of that field.
            string[] kong = new string[] { "^" };


            jiexiPersume jiexipersume = new jiexiPersume();
            jiexipersume.sex = jiexilinkinsales.baohanvar(sexv, fulltext);
            jiexipersume.yuyan = jiexilinkinsales.baohanvar(shiyongyuyan, fulltext);
            jiexipersume.xinzi = jiexilinkinsales.location2full(xinzix, fulltext, null);
            jiexipersume.marrige = jiexilinkinsales.baohanvar(wedding, fulltext);
            jiexipersume.phone = jiexilinkinsales.location2full(phonevarr, fulltext, kong);
            jiexipersume.email = jiexilinkinsales.emailvar(fulltextvar);
            jiexipersume.city = jiexilinkinsales.location2full(companyv, fulltext, null);
            jiexipersume.dateOfBirth = jiexilinkinsales.location2full(birthv, fulltext, null);
            // Name and location are taken by fixed position, the first and fifth pieces, and only
            // when there are more than four pieces.
            if (fulltextvar.Length > 4)
            {
                jiexipersume.chineseName = fulltextvar[0];
                jiexipersume.location = fulltextvar[4];
            }
            jiexipersume.jjingyan = jiexilinkinsales.twopossi(jjingyanv2, jjingyanv, fulltext, fulltextvar);
            jiexipersume.hukou = jiexilinkinsales.location2full(locationv, fulltext, null);
            jiexipersume.school = jiexilinkinsales.location2full(schoolvar, fulltext, kong);
            jiexipersume.major = "";
            jiexipersume.degree = "";
            // Skills are cut from the HTML-derived text between a skill heading and "Languages" or
            // "Additional Info", converted to plain text again, and stripped of '?'.
            jiexipersume.skill = jiexilinkinsales.EXfull(skillvnar, fulltexthtml, skillvnarend);
            jiexipersume.skill = html.Convert(jiexipersume.skill);
            jiexipersume.skill = jiexipersume.skill.Replace("?", "");
            
            // These sections are cut from fulltextwithorigin because several headings contain
            // "\r\n" or "\r", which no longer exist in fulltext after the '^' replacements.
            jiexipersume.schoolexperience = jiexilinkinsales.EXfull(schoolExvar, fulltextwithorigin, schoolExvarEnd);
            jiexipersume.projectexperience = jiexilinkinsales.EXfull(projectexvar, fulltextwithorigin, projectexvarEnd);
            jiexipersume.workexperience = jiexilinkinsales.EXfull(workexvar, fulltextwithorigin, workexvarEnd);
            jiexipersume.industry = jiexilinkinsales.location2full(marriagev, fulltext, kong);
            jiexipersume.zhineng = jiexilinkinsales.location2full(schoolextent, fulltext, kong);


            // When no work heading is found, EXfull returns " ", which has no line longer than 7
            // characters, so the table comes back empty.
            DataTable fulltempdt = jiexilinkinsales.workEX(jiexipersume.workexperience, dataReg1, dataReg2, dataReg3);
            jiexipersume.dt = fulltempdt;
            return jiexipersume;

            #endregion
        }

        #endregion
    }
}
