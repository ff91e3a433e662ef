/*
 * Extracts fields of a resume from its HTML into a jiexiPersume record plus a DataTable of
 * work-history rows. test converts the HTML to text with HtmlToText, turns colons, line breaks,
 * tabs, pipes and double spaces into '^' and splits on it; a second token list comes from the raw
 * text split on single spaces. Each field is then found through keyword arrays: the baohanvar
 * helpers report which keyword or segment occurs, location2full takes the value after a label,
 * EXfull cuts a section between a heading and end markers, and phonevar and emailvar match
 * regexes. workEX then splits the work-experience section on brackets and turns each segment that
 * opens with a year into a row. The helpers keep no shared state, and the string helpers report
 * "not found" with differing sentinels: a single space, an empty string or null.
 */
using System;
using System.Text;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.Data;
using System.Drawing;

namespace PribeTor
{
    /// <summary>
    /// Holds only static methods plus the nested Point holder, so no call depends on another call
    /// having been made first; test is the method that chains the others into one parse.
    /// </summary>
    public class jiexi51job
    {
        /// <summary>
        /// 判断文本中是否含有{arr}中的元素
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="bfulltext"></param>
        /// <returns></returns>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            // Returns the first element of arr in array order, not text order, that occurs
            // anywhere in bfulltext, or "" when none does. Example: arr {"男","女"} against text
            // containing only "女" checks "男" first, misses, then returns "女". An empty element in
            // arr matches any text, because IndexOf("") is 0.
            int startnum = -1;
            string returntext = "";
            for (int i = 0; i < arr.Length; i++)
            {
                startnum = bfulltext.IndexOf(arr[i]);
                if (startnum != -1) { returntext = arr[i]; return returntext; }
            }
            return returntext;
        }
        /// <summary>
        /// Same scan as baohanvar, but a hit returns the whole bfulltext rather than the keyword.
        /// Callers therefore use it as a filter: the text comes back unchanged when it contains any
        /// keyword, otherwise "".
        /// </summary>
        public static string baohanvar3(string[] arr, string bfulltext)
        {
            int startnum = -1;
            string returntext = "";
            for (int i = 0; i < arr.Length; i++)
            {
                startnum = bfulltext.IndexOf(arr[i]);
                if (startnum != -1) { returntext = bfulltext; return returntext; }
            }
            return returntext;
        }
        /// <summary>
        /// Segments are the outer loop, so the result is the earliest segment in textvar that
        /// contains any keyword in Ivar, whatever the keyword order. Unlike baohanvar, a miss
        /// returns null, not "".
        /// </summary>
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            string llll = "";
            for (int j = 0; j < textvar.Length; j++)
            {
                int IVar_indexof = -1;
                for (int i = 0; i < Ivar.Length; i++)
                {
                    IVar_indexof = textvar[j].IndexOf(Ivar[i]);
                    if (IVar_indexof != -1) { llll = textvar[j]; return llll; }
                }
            }
            return null;
        }
        /// <summary>
        /// The 11-character minimum is checked before spaces are removed, so a spaced number still
        /// qualifies. Example: "138 1234 5678" (13 chars) becomes "13812345678", which is a 1, then
        /// one of 3/4/5/7/8, then nine more digits, so it matches. The space-free form is what gets
        /// returned; null when no segment matches.
        /// </summary>
        public static string phonevar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                if (bfulltextvar[i].Length >= 11)
                {
                    string text1 = bfulltextvar[i];
                    text1 = text1.Replace(" ", "");
                    Regex PhoneReg = new Regex(@"^1[34578][0123456789]\d{8}$");
                    if (PhoneReg.IsMatch(text1)) { return text1; }
                }
            }
            return null;
        }
        /// <summary>
        /// Spaces are stripped before matching, and the pattern allows only other whitespace around
        /// the address. Example: "mail.example.com" after the @ is covered by (\w+\.)+ for "mail."
        /// and "example." followed by \w{2,5} for "com". The stripped segment is returned; null
        /// when none matches.
        /// </summary>
        public static string emailvar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                string text1 = bfulltextvar[i];
                text1 = text1.Replace(" ", "");
                Regex emailReg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (emailReg.IsMatch(text1)) { return text1; }
            }
            return null;
        }
        /// <summary>
        /// 从{Istart}开始找{Iarry}里参数最先出现的位置
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            // Imin starts at the text length, so when no marker occurs at or after Istart the
            // result is ffulltext.Length rather than -1, and callers using it as a Substring end
            // take the rest of the text. Example: length 50 with markers at 35 and 20 returns 20.
            // Istart must lie between 0 and the text length, or IndexOf throws.
            int Imin = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string temp1 = Iarry[i];
                int iiii = ffulltext.IndexOf(temp1, Istart);
                if (iiii < Imin && iiii != -1) { Imin = iiii; }
            }
            return Imin;
        }
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar, string[] Iend)
        {
            // A single space is location2full's "no label found" result; only then does the lookup
            // fall back to the first segment holding an Imiddle keyword, which may be null.
            string returnfull = location2full(Ifront, ffulltext, Iend);
            if (returnfull == " ")
            {
                returnfull = baohanvar2(Imiddle, fulltextvar);
                return returnfull;
            }
            return returnfull;
        }
        public static string twopossiName(string[] named, string text, string[] textvar)
        {
            string returnfull = " ";
            // Checks at most the first 95 segments and returns the first that consists only of
            // characters in the 一-龥 range and is two or three characters long; otherwise the
            // initial single space is returned.
            if (returnfull == " ") { for (int i = 0; i < 95 && i < textvar.Length; i++) { Regex reg1 = new Regex(@"^[一-龥]+$"); Regex reg2 = new Regex(@"^[A-Za-z]+$"); Regex reg3 = new Regex(@"^[0-9]*$"); if (reg1.IsMatch(textvar[i])) { if (textvar[i].Length == 3 || textvar[i].Length == 2) { returnfull = textvar[i]; return returnfull; } } } }
            return returnfull;
        }
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            // Headings are tried in array order and the first one present wins; a single space
            // comes back when none occurs.
            string returnfull = " ";
            int endnum = -1;
            for (int m = 0; m < location.Length; m++)
            {
                int locnum = bfulltextvar.IndexOf(location[m]);
                // With no end markers, everything after the heading is returned, skipping the one
                // character right after it.
                if (locnum != -1 && endtipe == null)
                {
                    returnfull = bfulltextvar.Substring(locnum + location[m].Length + 1);
                    return returnfull;
                }
                if (locnum != -1 && endtipe != null)
                {
                    // The end search starts one character after the heading's first position, and
                    // findend gives the text length when no marker is found, so the section then
                    // runs to the end of the text.
                    endnum = findend(locnum + 1, endtipe, bfulltextvar);
                    int startnum = locnum + location[m].Length + 1;
                    // The value starts right after the heading and stops at the end marker.
                    // Example: heading at 10 with length 4 and end at 30 gives Substring(14, 16),
                    // which is characters 14 to 29.
                    returnfull = bfulltextvar.Substring(startnum - 1, endnum - startnum + 1);
                    return returnfull;
                }
            }
            return returnfull;
        }
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            // For each label in array order, the value is the run that starts at the first CJK,
            // Latin or digit character after the label and ends at the earliest end marker.
            // Example from test: "户口：上海" normalized to "户口^ 上海^" skips "^" and the space, starts
            // at "上", stops at the "^" from coby1, giving "上海". A label with no such character
            // after it moves the search on to the next label.
            string returnfull = " ";
            int endnum = 0;
            for (int m = 0; m < location.Length; m++)
            {
                int locnum = bfulltextvar.IndexOf(location[m]);
                if (locnum != -1)
                {
                    //n从关键参数的结束位置开始往后找，若没发现有效字符（一-龥或A-Za-z或0-9）则继续找
                    for (int n = locnum + location[m].Length; n < bfulltextvar.Length; n++)
                    {
                        Regex dataReg1 = new Regex(@"^[一-龥]+$");

                        Regex dataReg2 = new Regex(@"^[A-Za-z]+$");

                        Regex dataReg3 = new Regex(@"^[0-9]*$");

                        // Each character is tested on its own, so punctuation, spaces and '^'
                        // separators between label and value are skipped.
                        string text2 = bfulltextvar[n].ToString();
                        if (dataReg1.IsMatch(text2) || dataReg2.IsMatch(text2) || dataReg3.IsMatch(text2))
                        {
                            returnfull = bfulltextvar[n] + returnfull;
                            if (endtipe != null)
                            {
                                endnum = findend(n + 1, endtipe, bfulltextvar);
                                if (endnum == -1)
                                {
                                    string[] endtipe1 = { " ", "\r", "\n" };
                                    endnum = findend(n + 1, endtipe1, bfulltextvar);
                                    returnfull = bfulltextvar.Substring(n, endnum - n);
                                    return returnfull;
                                }
                                else
                                {
                                    returnfull = bfulltextvar.Substring(n, endnum - n);
                                    return returnfull;
                                }
                            }
                            else
                            {
                                // Without caller-supplied end markers, the value stops at the
                                // first space, CR or LF, or at the end of the text.
                                string[] endtipe1 = { " ", "\r", "\n" };
                                endnum = findend(n + 1, endtipe1, bfulltextvar);
                                returnfull = bfulltextvar.Substring(n, endnum - n);
                                return returnfull;
                            }
                        }
                    }
                }
            }
            return returnfull;
        }
        #region 取无位置标记参数

        /// <summary>
        /// 从头开始找，若是一个字符（一-龥或A-Za-z开头则连接，直到到了填充字符{fenge}
        /// 再返回（该哥字符串，该哥字符串开始位置，该哥字符串结束位置）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fenge"></param>
        /// <returns></returns>
        public static Point Netchar(string text, string[] fenge)
        {
            // Finds the first CJK character other than "至" or "今", or the first Latin letter, then
            // returns the run up to the earliest separator in fenge with its start and the
            // separator position. Example: "2010-2012 腾讯 公司" with fenge {" "} gives ("腾讯", 10,
            // 12). With no match, the result is ("", 0, 0).
            Point returnPoint = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex reg1 = new Regex(@"^[一-龥]+$");
                Regex reg2 = new Regex(@"^[A-Za-z]+$");
                if ((reg1.IsMatch(text.Substring(i, 1)) == true && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今") || reg2.IsMatch(text.Substring(i, 1)) == true)//一-龥A-Za-z
                {

                    int[] locationPoi = findstr(i, text.Length, text, fenge);

                    // findstr reports {0,0} when no separator follows, which fails locationPoi[0]
                    // - i > 0, so the scan moves on to the next letter instead of returning an
                    // empty run.
                    if (i < text.Length && i + locationPoi[0] - i < text.Length && locationPoi[0] - i > 0)
                    {
                        returnPoint.shuzu0 = text.Substring(i, locationPoi[0] - i);
                        returnPoint.shuzu1 = i;
                        returnPoint.shuzu2 = locationPoi[0];
                        return returnPoint;
                    }
                }
            }
            return returnPoint;
        }
        /// <summary>
        /// 替代Netchar的一个判断模块
        /// </summary>
        /// <param name="leixing"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool panduan(string leixing, string text)
        {
            // True when leixing occurs anywhere in text; an empty leixing always gives true.
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 找关键词
        // 在数组{Regvar}中找{startnum}之后最先出现的一个值的位置
        // 传回（开始位置，结束位置）
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // min starts at 2000, so only matches starting before position 2000 are reported. The
            // result is the earliest start and the end (exclusive) of that keyword; on no match it
            // stays {0,0}, which looks the same as a hit at position 0.
            int min = 2000;
            int[] returnpoint;
            int[] returnpoint00000 = new int[2];
            returnpoint = returnpoint00000;
            for (int i = 0; i < Regvar.Length; i++)
            {
                int locationnum = text.IndexOf(Regvar[i], startnum);
                // The strict comparison keeps the earlier array entry on ties. Example: text
                // "abc--d" with Regvar {"-","--"} records "-" at 3 as {3,4}; "--" also starts at
                // 3, is not smaller, and does not replace it.
                if (locationnum != -1 && (min > locationnum))
                {
                    min = locationnum;
                    returnpoint[0] = min;
                    returnpoint[1] = Regvar[i].Length + locationnum;
                }
            }
            return returnpoint;
        }
        #endregion

        #region 工作经历截取2.0
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {
            // For each digit, takes the text up to the earliest fen1ge separator and tests it
            // against the caller's two patterns. The first match returns the text, the digit
            // position and the separator position; with no match the result is ("", 0, 0).
            Point returnPoint = new Point("", 0, 0);
            string text1 = "";
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                //从这个字符开始，找日期或含有日期的字段
                if (IsNum(missingexperincess[i].ToString()))
                {
                    #region //把含有日期的字段取出来
                    int[] post111 = findstr(i, i + 10, missingexperincess, fen1ge);
                    if ((post111[0] - i > 0))
                    {
                        text1 = missingexperincess.Substring(i, post111[0] - i);
                    }
                    #endregion

                    string text2 = text1.Replace("/r", "");
                    text2 = text1.Replace(" ", "");
                    // Only spaces are removed before matching, so the segment must match one of
                    // the caller's whole-string patterns.
                    if (dataReg1.IsMatch(text2) || dataReg2.IsMatch(text2))
                    {
                        returnPoint.shuzu0 = text2;
                        returnPoint.shuzu1 = i;
                        returnPoint.shuzu2 = post111[0];
                        return returnPoint;
                    }
                }
            }
            return returnPoint;
        }

        #region 判断是否是数字
        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static bool IsNum(string Str)
        {
            bool flag = false;

            // Needs at least one character and only digits; \d in .NET also accepts non-ASCII
            // decimal digits after the first ASCII one.
            string pattern = @"^[0-9]\d*$";
            if (Regex.IsMatch(Str, pattern))
                flag = true;
            else
                flag = false;
            return flag;
        }
        #endregion

        #region 判断是否是日期
        /// <summary>
        /// 判断是否是日期
        /// </summary>
        /// <param name="varstring"></param>
        /// <returns></returns>
        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2)
        {
            // After spaces are removed, the string needs at least seven characters and its first
            // four must match dataReg2. With test's pattern that is a year from 1900 to 2099.
            // Example: "2010 -2013" becomes "2010-2013" (9 chars), "2010" matches, so the result
            // is true.
            varstring = varstring.Replace(" ", "");
            if (varstring.Length >= 7)
            {
                string text2 = varstring.Substring(0, 4);
                if (dataReg2.IsMatch(text2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        #endregion

        #region 从工作经历段取公司名，起止日期，职位等信息
        /// <summary>
        /// 从工作经历段取公司名，起止日期，职位等信息
        /// </summary>
        /// <param name="experiences"></param>
        /// <param name="dataReg1"></param>
        /// <param name="dataReg2"></param>
        /// <param name="Exfenge1"></param>
        /// <param name="zhiwei"></param>
        /// <returns></returns>
        public static DataTable workEX(string experiences, Regex dataReg1, Regex dataReg2, string[] Exfenge1, string[] zhiwei)
        {
            Point returnPoint = new Point("", 0, 0);
            Point returnPoint1 = new Point("", 0, 0);
            // Cells never assigned stay DBNull; test's caller receives the table with these six
            // string columns.
            DataTable table1 = new DataTable("datatable");
            table1.Columns.Add("start", typeof(string));
            table1.Columns.Add("end", typeof(string));
            table1.Columns.Add("company_name", typeof(string));
            table1.Columns.Add("description", typeof(string));
            table1.Columns.Add("title", typeof(string));
            table1.Columns.Add("is_current", typeof(string));
            #region 工作经历分割
            // "[" and "(" become split points next to the '^' separators already in the normalized
            // text, so bracketed parts become their own segments.
            experiences = experiences.Replace("[", "^");//分割
            experiences = experiences.Replace("(", "^");//分割
            string[] expeArray = experiences.Split('^');
            #endregion

            #region 找含有 年 月 的段落的段落数（最多找十段） (下标，段数，年含月含的标志位，段落的长度)传回点
            #region
            // Holds the segment indexes of up to ten job headers.
            int[] arrayLocanum = new int[10];
            int i = 0; int numnum = 0;
            int monthlocan = -1;
            // The last two segments are never checked. After a hit, i moves three places (i+2,
            // then i++), so the two segments after a header cannot be headers. Segments containing
            // "月" are skipped.
            for (i = 0; i < expeArray.Length - 2; i++)
            {
                string text1 = expeArray[i];
                //含有日期且不包含月字（以1980年12月这种格式，或者是“-2013年 1789等类似文字”）
                monthlocan = text1.IndexOf("月");
                if (riqi(text1, dataReg1, dataReg2) && numnum < 10 && monthlocan == -1)
                {
                    arrayLocanum[numnum] = i;
                    numnum++;
                    i = i + 2;
                }
            }
            #endregion
            #region
            //这个i大小等于numnum
            for (i = 0; i < numnum; i++)
            {
                DataRow row1 = table1.NewRow();
                int num1 = arrayLocanum[i];
                // num2 is the next header's index, or 0 for the last header; it bounds the
                // description below.
                int num2 = i + 1 < numnum ? arrayLocanum[i + 1] : 0;
                int flag250 = 1;
                //开始和结束终于在/行内的
                int num3001 = 0;

                string text1001 = expeArray[num1].Replace(" ", "");
                // text1001 now holds whichever Exfenge1 dash occurs in the space-free header,
                // checked in array order, so "--" is found before "-". If no dash is found it is
                // "", and IndexOf("") puts num3001 at 0.
                text1001 = jiexi51job.baohanvar(Exfenge1, text1001);
                expeArray[num1].IndexOf("至今");
                int flagnum30 = 0;
                #region
                num3001 = expeArray[num1].IndexOf(text1001);
                Regex strReg1 = new Regex(@"^[a-zA-Z]");
                Regex strReg2 = new Regex(@"^[^\x00-\xff]");
                string textxrz20 = "啊aaa";
                int numxrz20 = 0;
                // Scans from two characters past the separator for the first Latin letter or
                // character outside 0x00-0xFF; numxrz20 is its index, or 0 if none. Example:
                // "2010-2013 ABC公司" has "-" at 4, the scan starts at 6 and stops at "A", so
                // numxrz20 is 10.
                for (int j = 0; j < expeArray[num1].Length - num3001 - 2; j++)
                {
                    textxrz20 = expeArray[num1].Substring(num3001 + 2); textxrz20 = textxrz20.Substring(j, 1);

                    if (strReg1.IsMatch(textxrz20) || strReg2.IsMatch(textxrz20))
                    {
                        numxrz20 = j + num3001 + 2; break;
                    }
                }
                #endregion

                #region
                #region
                //1.开始和结束在同一行(行内就截取始和终，行外就只截开始)
                if (num3001 != -1 && numxrz20 > num3001 + 4)
                {
                    row1["start"] = expeArray[num1].Substring(0, num3001);
                    row1["end"] = expeArray[num1].Substring(num3001 + text1001.Length, numxrz20 - num3001 - text1001.Length);
                }
                #endregion
                #region
                else if (num3001 != -1 && numxrz20 != 0)
                {
                    row1["start"] = expeArray[num1].Substring(0, num3001);
                    row1["end"] = "Present"; flagnum30 = 1;
                }
                #endregion
                #region
                //2截不到
                if (num3001 != -1 && numxrz20 == 0)
                {
                    row1["start"] = expeArray[num1].Substring(0, num3001);
                    row1["end"] = expeArray[num1].Substring(num3001 + text1001.Length);
                }
                #endregion
                #endregion
                #endregion
                #region 工作经历段大于20个字符
                //工作经历段大于20个字符
                if (expeArray[num1].Length > 20 && flagnum30 == 0)
                {
                    row1["company_name"] = expeArray[num1].Substring(numxrz20 != 0 ? numxrz20 : expeArray[num1].Length);
                }
                else if (expeArray[num1].Length > 20 && flagnum30 == 1)
                {
                    // For an ongoing job, the company starts after the first space at or after the
                    // letter, or eight characters past it when no space follows.
                    int companyPos = expeArray[num1].IndexOf(' ', numxrz20);
                    row1["company_name"] = expeArray[num1].Substring(companyPos != -1 ? companyPos + 1 : numxrz20 + 8);
                }
                #endregion
                #region 找公司名
                //找公司名
                else
                {
                    // Short headers take the company from the next segments, up to five; flag250
                    // records the offset where the loop stopped and stays 1 when it never breaks,
                    // so the title search starts after it.
                    for (int m = 1; m < 6 && m < expeArray.Length - num1; m++)
                    {
                        row1["company_name"] = expeArray[num1 + m];
                        if (row1["company_name"] != "")
                        {
                            flag250 = m; break;
                        }
                    }
                }
                #endregion
                #region 职位确认
                //职位确认
                for (int n = flag250 + 1; n < 8 && n < expeArray.Length - num1; n++)
                {
                    // baohanvar3 returns the whole segment when it contains a zhiwei keyword;
                    // short keywords such as "er" and "or" match many words.
                    row1["title"] = jiexi51job.baohanvar3(zhiwei, expeArray[num1 + n]);
                    if (row1["title"] != "")
                    {
                        break;
                    }
                }
                #endregion
                #region 工作职位定义
                #region //修改点1
                //工作职位定义    
                for (int n = flag250 + 1; n < 8 && n < expeArray.Length - num1; n++)
                {
                    string[] Indust = { "Industry", "行业" };
                    string eex = "";
                    eex = jiexi51job.baohanvar3(Indust, expeArray[num1 + n]);
                    if (eex != "" && num1 + n + 4 < expeArray.Length)
                    {
                        row1["title"] = expeArray[num1 + n + 4];
                        break;
                    }
                }
                #endregion
                #endregion
                #region 找下一段的起始位置
                // The last header's description runs to the end of the array.
                if (num2 == 0)
                {
                    num2 = expeArray.Length;
                }
                // Segments from offset 2 up to the next header are appended after "\r\n". Because
                // the cell starts as DBNull, which turns into "", the text begins with a line
                // break. Example: header at 3 and next header at 9 joins segments 5 to 8.
                for (int flag = 2; flag < num2 - num1 && flag < expeArray.Length - num1; flag++)
                {
                    row1["description"] = row1["description"] + "\r\n" + expeArray[num1 + flag];
                }
                #endregion 
            #endregion
                // is_current is "1" when end is set to "Present" (the job is ongoing), else "0".
                row1["is_current"] = row1["end"].ToString() == "Present" ? "1" : "0";
                table1.Rows.Add(row1);
            }

            return table1;
        }
        #endregion
        #endregion
        public static jiexiPersume test(string fulltext)
        {
            #region 分割
            //读出全文，去换行符
            string bfulltext = fulltext;
            HtmlToText baoxueshengjianli = new HtmlToText();
            HtmlToText2n baoxueshengjianli2 = new HtmlToText2n();
            fulltext = baoxueshengjianli.Convert(fulltext);
            // Colons become "^ " so each label and its value land in separate segments, and "("
            // gains a leading space.
            fulltext = fulltext.Replace(":", "^ ");
            fulltext = fulltext.Replace("：", "^ ");
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");

            fulltext = fulltext.Replace("\r\n", "^");

            fulltext = fulltext.Replace("|", "^");
            fulltext = fulltext.Replace("  ", "^");
            fulltext = fulltext.Replace("\\r\\n", "^");
            fulltext = fulltext.Replace("\t", "^");
            // Replacing runs of separators in sequence shortens them but does not always collapse
            // them: a run of 16 '^' ends as "^^", so Split can still yield empty entries.
            fulltext = fulltext.Replace("^^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            string[] fulltextvar = fulltext.Split('^');
            // The raw text with '^' turned into spaces is split on single spaces, giving a second
            // token list used as the email fallback.
            bfulltext = bfulltext.Replace("^", " ");
            string[] bfulltextvar = bfulltext.Split(' ');


            // Values found after a label end at the next '^' field boundary or at "PROFILE ".
            string[] coby1 = { "PROFILE ", "^" };
            string[] coby2 = { "<span style=\"font-size:25px;\"><b>", "fc6699cc", "pfd=#" };
            string[] coby3 = { "</b>", "_files/" };
            string[] sex = { "男", "女", "Male", "Female", "FEMALE", "MALE" };
            string[] location = { "Location", "Residency", "Address", "居住地" };
            string[] city = { "Desired Location", "目标地点", "期望工作地区", "期望工作地点" };
            //候选{年龄}
            string[] DOB = { "Years old", "岁", "Born in", "生" };
            string[] DOB2 = { "Date of Birth", "年龄" };
            string[] hukou = { "Hukou", "户 口", "户口" };
            string[] jjingyan = { "years", "年工作经验", "年以上" };
            string[] xinzi = { "Current Salary", "Desired Salary", "期望薪资", "期望月薪" };
            string[] industrynames = { "Industry", "Desired Industry", "行 业" };
            string[] nname = { "Job Title", "职 位", "期望从事职业" };
            string[] marry = { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };
            //工作经历分段开始和结束时间
            Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            // Order matters: baohanvar returns the first of these found in a header, so longer
            // dashes are tried before "-".
            string[] Exfenge1 = { "--", "--", " - ", "–", "-", "～", "—" };
            string[] zhiwei = { "Sales", "manager", "Manager", "Assistant", "Supervisor", "er", "or", "Student", "Part-time", "Trainee", "助理", "顾问", "工程师", "负责人", "经理", "主管", "师", "销售", "行政", "后勤", "CEO" };

            #endregion
            string[] schoolF = { "Education</td", "教育经历", "Language Skills", "Education\r", "教育经历", "教育经历\r", "教育背景", "教育经历" };

            string[] schoolM = { "Practical Experience", "Self assessment", "Language Skills", "Training\r", "Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies", "Training", "培训经历", "求职意向", "个人评价", "证书及奖项", "语言能力", "专业技能", "工作经验" };
            string[] projectF = { "Project Experience", "技能专长\r", "项目经验\r", "项目经历", "项目经验" };
            string[] projectM = { "Education", "Practical Experience", "Training", "Language Skills", "Professional Skills", "Interests & Hobbies", "培训经历\r", "自我评述\r", "语言能力" };
            string[] experienceF = { "Work Experience", "工作经验^", "工作经历", "WORKING EXPERIENCE" };
            string[] experinceM = { "Project Experience", "Education", "Practical Experience", "Training", "项目经验", "项目经历", "教育经历", "培训经历", "语言能力", "Language Skills", "Education experience", "Education Background", "OTHER DATA", "Project Experience\r", "Education\r", "Training\r", "Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies", "项目经历", "教育经历", "求职意向", "个人评价", "证书及奖项", "自我评述" };
            string[] school1 = { "University", "College", "大学", "学院", "学校" };
            string[] mejor = { "Major", "专 业" };
            string[] degree = { "博士", "Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School", "Junior High School", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
            string[] beizhu = { "英语精通", "英语一般", "普通话一般", "粤语一般", "普通话精通", "粤语精通" };
            string[] phone111 = { "Telephone number", "电 话", "Mobile Phone", "Mobile" };
            string[] phone2 = { "（", "<" };
            string[] skills = { "证书", "语言能力", "IT 技能", "其他信息", "Language Skills", "IT Skills" };
            string[] skillsend = { "<input", "</html>" };
            jiexiPersume jiexiP = new jiexiPersume();
            jiexiP.sex = jiexi51job.baohanvar(sex, fulltext);
            jiexiP.yuyan = jiexi51job.baohanvar(beizhu, fulltext);
            jiexiP.xinzi = jiexi51job.location2full(xinzi, fulltext, coby1);
            jiexiP.marrige = jiexi51job.baohanvar(marry, fulltext);
            jiexiP.phone = jiexi51job.location2full(phone111, fulltext, phone2);
            // A single space means no phone label was found, so the normalized segments are
            // scanned for a bare mobile number instead.
            if (jiexiP.phone == " ") { jiexiP.phone = jiexi51job.phonevar(fulltextvar); }
            jiexiP.email = jiexi51job.emailvar(fulltextvar);
            // emailvar returns null on a miss, so the raw space-split tokens are tried next.
            if (jiexiP.email == null) { jiexiP.email = jiexi51job.emailvar(bfulltextvar); }
            //从{fulltext}中找location里的关键词，取其后面到分割参数出现为止
            jiexiP.location = jiexi51job.location2full(location, fulltext, coby1);
            jiexiP.city = jiexi51job.location2full(city, fulltext, coby1);
            jiexiP.dateOfBirth = jiexi51job.twopossi(DOB2, DOB, fulltext, fulltextvar, coby1);
            jiexiP.chineseName = jiexi51job.location2full(coby2, bfulltext, coby3);
            // With no name markers in the raw HTML, the first normalized segment is used as the
            // name.
            if (jiexiP.chineseName == " ") { jiexiP.chineseName = fulltextvar[0]; }
            jiexiP.jjingyan = jiexi51job.baohanvar2(jjingyan, fulltextvar);
            jiexiP.hukou = jiexi51job.location2full(hukou, fulltext, coby1);
            jiexiP.school = jiexi51job.baohanvar2(school1, fulltextvar);
            jiexiP.major = jiexi51job.location2full(mejor, fulltext, coby1);
            jiexiP.degree = jiexi51job.baohanvar(degree, fulltext);
            // The skill section is cut from raw HTML up to "<input" or "</html>", then converted
            // to plain text.
            jiexiP.skill = jiexi51job.EXfull(skills, bfulltext, skillsend);
            jiexiP.skill = baoxueshengjianli.Convert(jiexiP.skill);

            jiexiP.schoolexperience = jiexi51job.EXfull(schoolF, bfulltext, schoolM);
            jiexiP.schoolexperience = baoxueshengjianli.Convert(jiexiP.schoolexperience);
            jiexiP.projectexperience = jiexi51job.EXfull(projectF, fulltext, projectM);
            jiexiP.workexperience = jiexi51job.EXfull(experienceF, fulltext, experinceM);
            jiexiP.industry = jiexi51job.location2full(industrynames, fulltext, coby1);
            jiexiP.zhineng = jiexi51job.location2full(nname, fulltext, coby1);

            // When no work heading was found, EXfull's single space splits into one segment, the
            // header loop never runs, and the table is returned with no rows.
            DataTable dtable = jiexi51job.workEX(jiexiP.workexperience, dataReg1, dataReg2, Exfenge1, zhiwei);

            jiexiP.dt = dtable;
            return jiexiP;
        }

        #region 坐标点
        /// <summary>
        /// 坐标点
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

        #endregion
    }



}
