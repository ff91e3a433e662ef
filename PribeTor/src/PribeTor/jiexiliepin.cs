/*
 * Turns a resume held as HTML into a jiexiPersume record, whose fields are filled by searching the
 * text for marker words, and a DataTable of work-experience rows. test makes two text forms of the
 * HTML and normalizes spaces, colons and brackets. It then fills each field with one of three
 * searches. location2full takes the first letter, digit or CJK run after a marker. twopossi falls
 * back to the first space-separated token holding a keyword. EXfull cuts a whole section between a
 * start marker and the nearest end marker. workEX walks the work section with the date, word and
 * separator finders, which report matches as Point objects; all methods are static and share no
 * stored state.
 */
using System;
using System.Text;
using HtmlAgilityPack;
using System.Web;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using System.Drawing;

namespace PribeTor
{
    /// <summary>
    /// Holds only static helpers plus the nested Point type, so nothing here needs an instance or
    /// keeps data between calls.
    /// </summary>
    public class jiexiliepin
    {
        /// <summary>
        /// 获取数组中存在的值
        /// </summary>
        /// <param name="arr">正则数组</param>
        /// <param name="bfulltext">源全文</param>
        /// <returns>获取相应正则</returns>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            // Returns the first array entry that occurs anywhere in the text, so array order
            // decides, not text order; with no hit the result is an empty string. Example: for
            // {"已婚","未婚"} and a text holding only 未婚, index 0 fails and 未婚 is returned.
            int wordFoundIndex = -1;
            string wordthing = "";
            for (int i = 0; i < arr.Length; i++)
            {
                wordFoundIndex = bfulltext.IndexOf(arr[i]);
                if (wordFoundIndex != -1)
                {
                    wordthing = arr[i];
                    return wordthing;
                }
            }

            return wordthing;
        }
        /// <summary>
        /// 获取数组中包含的字符
        /// </summary>
        /// <param name="Ivar">正则数组</param>
        /// <param name="textvar">全文分行数组</param>
        /// <returns>当前含有姓名，学校，年龄，专业，电话的数组</returns>
        public static string baohanvar2(string[] Ivar,string [] textvar)
        {
            // Walks the tokens in text order and, for each, tries every keyword; the first token
            // containing any keyword is returned whole, or null when none does. Example: keyword 岁
            // and tokens {"张三","28岁","本科"} give "28岁".
            string thistext = "";
            for (int i = 0; i < textvar.Length; i++)
            {
                int wordfind = -1;
                for (int j = 0; j < Ivar.Length; j++)
                {
                    wordfind = textvar[i].IndexOf(Ivar[j]);
                    if (wordfind!= -1)
                    {
                        thistext = textvar[i];
                        return thistext;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 电话号码匹配
        /// </summary>
        /// <param name="bfulltextvar">全文分行数组</param>
        /// <returns>电话号码字符</returns>
        public static string phonevar(string[] bfulltextvar)
        {
            // Tokens shorter than 11 characters are skipped before spaces are removed. A longer
            // one is returned with its spaces removed if it is then exactly 11 digits, starting
            // with 1 and then 3, 4, 5, 7 or 8. Example: "138 1234 5678" (13 chars) becomes
            // "13812345678" and matches; null means no token matched.
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                if (bfulltextvar[i].Length >= 11)
                {
                    string thistext = bfulltextvar[i];
                    //字符替换
                    thistext = thistext.Replace(" ", "");
                    //设计正则表达式
                    Regex phoneReg = new Regex(@"^1[34578][0123456789]\d{8}$");
                    if (phoneReg.IsMatch(thistext))
                    {
                        return thistext;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 邮箱匹配
        /// </summary>
        /// <param name="bfulltextvar">全文分行数组</param>
        /// <returns>邮箱字符</returns>
        public static string emailvar(string[] bfulltextvar)
        {
            // Returns the first token that, with spaces removed, is wholly an address: word
            // characters, hyphens and dots before @, one or more dotted labels after it, and a
            // final part of 2 to 5 word characters. Null if none matches.
            for (int i = 0; i < bfulltextvar.Length; i++)
            {

                string thistext = bfulltextvar[i];
                //字符替换
                thistext = thistext.Replace(" ", "");
                //设计正则表达式
                    Regex phoneReg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                    if (phoneReg.IsMatch(thistext))
                    {
                        return thistext;
                    }
                }
            return null;
        }
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            // Starting at the text length means the result is the end of the text when no marker
            // occurs at or after Istart, and otherwise the smallest marker index; it never returns
            // -1. Example: "abc def\rxyz", Istart 0, markers {" ","\r"} give 3. Istart past the
            // text length makes IndexOf throw.
            int newstart = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string Itext = Iarry[i];
                int Istart1 = ffulltext.IndexOf(Itext, Istart);
                if (Istart1 < newstart && Istart1 != -1)
                {
                    newstart = Istart1;
                }
            }
            return newstart;
        }
        /// <summary>
        /// 两种方式查找字段值
        /// </summary>
        /// <param name="Ifront">姓名，学校，年龄，专业，电话的数组</param>
        /// <param name="Imiddle">开始前的字符串匹配的正则</param>
        /// <param name="ffulltext">全文字符</param>
        /// <param name="fulltextvar">全文分行数组</param>
        /// <returns>姓名，学校，年龄，专业，电话的值</returns>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            // location2full方法准确度100%
            string possi = location2full(Ifront, ffulltext, null);
            // location2full reports no match as a single space, which triggers the fallback.
            // baohanvar2 returns the whole first token holding a keyword, or null, so callers can
            // receive null here.
            if (possi == " ")
            {//如果使用第一种方法查找不出来那就使用第二种方法
             //baohanvar2方法准确度80%
                possi = baohanvar2(Imiddle, fulltextvar);
                return possi;
            }
            else
            {
                return possi;
            }
           
        }
        public static string twopossiName(string[] named, string text, string[] textvar)
        {
            // location2full方法准确度100%
            string possi = location2full(named, text, null);
            // The fallback takes the first of at most 95 tokens that consists only of characters
            // in the CJK range and is 2 or 3 characters long. If neither search succeeds, the
            // single space from location2full is returned.
            if (possi == " ")
            {//如果使用第一种方法查找不出来那就使用第二种方法
                for (int i = 0; i < 95&&i<textvar.Length; i++)
                {

                    Regex chinese = new Regex(@"^[一-龥]+$");
                    Regex English = new Regex(@"^[A-Za-z]+$");
                    Regex shuzi = new Regex(@"^[0-9]*$");
                    if (chinese.IsMatch(textvar[i]))
                    {
                        if (textvar[i].Length==3||textvar[i].Length == 2) 
                        {
                            possi = textvar[i];
                            return possi;
                        }
                    }
                }
                
            }
               
            return possi;

        }
        /// <summary>
        /// 简历头部分解析方法
        /// </summary>
        /// <param name="location">匹配数组</param>
        /// <param name="bfulltextvar">全文</param>
        /// <param name="endtipe">结束匹配的字符</param>
        /// <returns>解析后的值,准确度100%</returns>
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            // A single space is the no-match result, the same signal location2full uses.
            string textfull = " ";
            int biaozhiEnd = -1;
            for (int i = 0; i < location.Length; i++)
            {
                // Markers are tried in array order and the first one present decides the result,
                // even if another marker appears earlier in the text.
                int biaozhiStart = bfulltextvar.IndexOf(location[i]);
                if (endtipe == null)//设置不需要结束匹配字段
                {
                    // With no end markers, the value runs from one character past the marker to
                    // the end of the text; the +1 skips the separator after the marker.
                    textfull = (bfulltextvar.Substring(biaozhiStart + location[i].Length + 1));
                    return textfull;
                }
                else if (biaozhiStart != -1&&endtipe!=null)
                {
                    biaozhiEnd = findend(biaozhiStart + 1, endtipe, bfulltextvar);//找到当前标志符内容结束位置
                    int biaozhiStart1 = biaozhiStart + location[i].Length + 1;
                    // Length is the end index minus the content start. Example: "工作经历 XYZ 项目经历":
                    // marker at 0 with length 4 gives start 5. The end marker is found at 9, so
                    // Substring(5, 4) returns "XYZ ".
                    textfull = (bfulltextvar.Substring(biaozhiStart1, biaozhiEnd - biaozhiStart1));
                    return textfull;
                }
            }
            return textfull;
        }

        public static  string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            // Returns a single space when no marker is present or nothing usable follows it.
            string textfull = " ";
            int biaozhiEnd = 0;
            for (int i = 0; i < location.Length; i++)
            {
                int biaozhiStart = bfulltextvar.IndexOf(location[i]);
                if (biaozhiStart != -1)
                {
                    // Skips everything after the marker that is not a CJK character, ASCII letter
                    // or digit, such as the spaces that test put in place of colons.
                    for (int n = biaozhiStart + location[i].Length; n < bfulltextvar.Length; n++)
                    {
                        Regex chinese = new Regex(@"^[一-龥]+$");
                        Regex English = new Regex(@"^[A-Za-z]+$");
                        Regex shuzi = new Regex(@"^[0-9]*$");
                        string cffullchar = (bfulltextvar[n]).ToString();
                        if (chinese.IsMatch(cffullchar) || English.IsMatch(cffullchar)||shuzi.IsMatch(cffullchar))
                        {
                            textfull = bfulltextvar[n] + textfull;
                            // With end markers supplied, the value runs from the first usable
                            // character to the nearest of those markers, or to the end of the
                            // text.
                            if (endtipe != null)
                            {
                                biaozhiEnd = findend(n + 1, endtipe, bfulltextvar);
                                if (biaozhiEnd == -1)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    biaozhiEnd = findend(n + 1, endtipe, bfulltextvar);
                                    textfull = bfulltextvar.Substring(n, biaozhiEnd - n);
                                    return textfull;
                                }
                                textfull = bfulltextvar.Substring(n, biaozhiEnd - n);
                                return textfull;
                            }
                            else
                            {
                                // Without end markers, the value stops at the nearest space, CR or
                                // LF. Example: "性别  男 年龄": 男 is at 4, the next space is at 5, so
                                // Substring(4, 1) returns "男".
                                endtipe = new string[] { " ", "\r", "\n" };
                                biaozhiEnd = findend(n + 1, endtipe, bfulltextvar);
                                textfull = bfulltextvar.Substring(n, biaozhiEnd - n);
                                return textfull;
                            }

                        }
                    }
                }
            }
            return textfull;
        }
        /// <summary>
        /// Carries a found string in shuzu0 with two offsets into the string that was searched, not
        /// into the whole resume, so callers add the offsets to their own position.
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


        public static Point Netchar(string text, string[] fenge)
        {

                // Finds the first CJK character other than 至 or 今, or the first ASCII letter, and
                // cuts from there to the nearest separator. Example: "  ABC Ltd" with {" "} gives
                // ("ABC", 2, 5). If no separator follows, findstr yields 0, the length check fails
                // and scanning goes on; with no hit, an empty Point with offsets 0 is returned.
                Point a = new Point("", 0, 0);
                for (int i = 0; i < text.Length; i++)
                {
                    Regex chinese = new Regex(@"^[一-龥]+$");
                    Regex English = new Regex(@"^[A-Za-z]+$");
                    if ((chinese.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今") || English.IsMatch(text.Substring(i, 1)))
                    {
                        int[] b = findstr(i, text.Length, text, fenge);
                        if (i < text.Length && (i + b[0] - i) < text.Length && (b[0] - i) > 0)
                        {
                            a.shuzu0 = text.Substring(i, b[0] - i);
                            a.shuzu1 = i;
                            a.shuzu2 = b[0];


                            return a;
                        }
                    }
                }

                return a;

        }
        public static bool panduan(string leixing, string text)
        {
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            return false;
        }

        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // Gives the smallest index at or after startnum where any separator occurs, and that
            // index plus the separator's length. Matches at index 2000 or beyond are not taken
            // because zuixiao starts at 2000. When nothing is found, both slots stay 0. Example:
            // "2019.05-2020.01" from 0 with {"--","-"} gives {7, 8}.
            int zuixiao = 2000;
            int[] Result = new int[2];
            for (int i = 0; i < Regvar.Length;i++)
            {
                int x = text.IndexOf(Regvar[i], startnum);
                if (x != -1 && zuixiao > (x))
                {
                    zuixiao = (x);
                    Result[0] = zuixiao;
                    Result[1] = Regvar[i].Length + x;
                }
            }
            return Result;

        }

        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2,int lastEX)
        {
            // Finds the first start date. At each digit it cuts up to the nearest fen1ge separator
            // and tests the piece against both date patterns. Example: "2018.03 - 2020.05": " - "
            // at 7 is the nearest separator, "2018.03" matches dataReg2, and ("2018.03", 0, 7) is
            // returned.
            Point missingstr = new Point("", 0, 0);
            string returnstr = "";
            for (int i = 0; i < missingexperincess.Length; i++)
            {//不能准确判断开始时间结束时间
                
                if (IsNum(missingexperincess[i].ToString()))
                {
                    int[] b = findstr(i, i + 10, missingexperincess, fen1ge);
                    if (b[0] - i > 0)
                    {
                        returnstr = missingexperincess.Substring(i, b[0] - i);
                    }
                    string texttest = returnstr.Replace("/r", "");
                    texttest = returnstr.Replace(" ", "");
                    if (dataReg1.IsMatch(texttest) || dataReg2.IsMatch(texttest))
                    {
                        missingstr.shuzu0 = texttest;
                        missingstr.shuzu1 = i;
                        missingstr.shuzu2 = b[0];
                        return missingstr;
                    }

                }
            }
            return missingstr;
        }
        public static bool IsNum(string Str)
        {
            // For the one-character strings passed in this file, this is true only for 0–9; an
            // empty string fails because at least one digit is required.
            bool result = false;
            string guize = "^[0-9]\\d*$";
            if (Regex.IsMatch(Str, guize))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        public static Point NET2workEX(string missingexperincess,int datelenth, int date2lenth,Regex dataReg1, Regex dataReg2)
        {
            // Finds the first end date. From each digit it gathers the run of digits, '-', '/',
            // '.' and spaces, strips spaces and full-width colons, and keeps the leading digits
            // and date punctuation. It then tests the result against both patterns.
            Point missingstr1 = new Point("", 0, 0);

            string returnstr = "";
            string returnstr1 ="";
            int n = 0;
            for (int i=0;i< missingexperincess.Length;i++)
            {
                // datelenth is the span of the start-date match, so a date is only sought while at
                // least that many characters remain. Example: start ("2018.03", 0, 7) gives 7.
                if (missingexperincess.Length-i < datelenth)
                {
                    return missingstr1;
                }
                if (IsNum(missingexperincess[i].ToString())&& missingexperincess[i] != ' ')
                {
                    returnstr = "";
                    returnstr1 = "";
                    for (int q = i; q < missingexperincess.Length; q++)
                    {
                        if (!IsNum(missingexperincess[q].ToString())&& (missingexperincess[q] != '-' ) && (missingexperincess[q] != '/') && (missingexperincess[q] != '.') && (missingexperincess[q] != ' '))
                        {
                            break;
                        }
                        returnstr = returnstr + missingexperincess[q];
                        n = q;
                    }
                    string returnstr2 = returnstr.Replace("/r", "");
                    returnstr2 = returnstr2.Replace("/n", "");
                    returnstr2 = returnstr2.Replace("：", "");
                    returnstr2 = returnstr2.Replace(" ", "");
                    for (int s = 0; s < returnstr2.Length; s++)
                    {
                        Regex shuzi = new Regex(@"^[0-9]*$");
                        if (shuzi.IsMatch(returnstr2.Substring(s, 1)) || (returnstr2[s] == '-') || (returnstr2[s] == '/') || (returnstr2[s] == '.'))
                        {
                            returnstr1 = returnstr1 + returnstr2[s];
                            continue;
                        }
                        else { break; }
                    }
                    if (dataReg1.IsMatch(returnstr1) || dataReg2.IsMatch(returnstr1))
                    {
                        missingstr1.shuzu0 = returnstr1;
                        missingstr1.shuzu1 = i;
                        // shuzu2 is one before the last gathered character. Example: window " -
                        // 2020.05 ABC" gathers "2020.05 " from 3, so n is 10 and the result is
                        // ("2020.05", 3, 9).
                        missingstr1.shuzu2 = n - 1;
                        return missingstr1;
                    }
                }
            }
            return missingstr1;
        }
        public static DataTable workEX(string experiences, string[] fenge1, string[] fenge2, string[] fenge3, string[] fenge4, string[] zwfenge, string[] zw1fenge, Regex dataReg1, Regex dataReg2, string fulltext3 )
        {
            // Builds one row per job. First a start date, then an end date within 20 characters,
            // then a company word and a title word within 30. The description is the text up to
            // the next start date. i moves forward by each match's end offset, so every search
            // resumes where the last one stopped.
            DataTable dt = new DataTable("datatable");
            DataRow dr;
            Point NetcharO = new Point("", 0, 0);
            Point NetcharT = new Point("", 0, 0);
            Point Net2workO = new Point("", 0, 0);
            Point NetworkO = new Point("", 0, 0);
            string temporaryStorage = "";//缓存
            int flag = 0;
            string[] quanwenshuzu = null;
            int quanwenint = -1;
            int quanwenint1 = -1;
            // Six string columns; company_name is added third, which is why dr[2] below reads it.
            dt.Columns.Add("start", typeof(string));
            dt.Columns.Add("end", typeof(string));
            dt.Columns.Add("company_name", typeof(string));
            dt.Columns.Add("description", typeof(string));
            dt.Columns.Add("title", typeof(string));
            dt.Columns.Add("is_current", typeof(string));
            for (int i = 0; i < experiences.Length; i++)//flag标志（1,0)
            {
                 dr = dt.NewRow();//备用行
                string fuckcsharp = "";//缓存
                flag = 0;//还原第一次判定
                string texttest0 = experiences.Substring(i);
                NetworkO=NETworkEX(experiences.Substring(i),fenge4, fenge1, dataReg1, dataReg2, i);
                // Example: "2018.03 - 2020.05 ABC Ltd ..." gives start shuzu2 7, so i becomes 7,
                // the index of " - ".
                i = i + NetworkO.shuzu2;//记录标志点
                texttest0 = experiences.Substring(i);
                // The end date is searched in the next 20 characters, or in what is left when
                // fewer remain.
                if (i+20 < experiences.Length) {
                    // datelenth is the start date's match span, which stops the end-date search
                    // once the window's remainder is shorter than that.
                    Net2workO = NET2workEX(experiences.Substring(i, 20), NetworkO.shuzu2 - NetworkO.shuzu1, NetworkO.shuzu0.Length, dataReg1, dataReg2);
                    
            }
                else {
                    Net2workO = NET2workEX(experiences.Substring(i), NetworkO.shuzu2 - NetworkO.shuzu1, NetworkO.shuzu0.Length, dataReg1, dataReg2);
                }
                // Continuing the example, the window " - 2020.05 ..." yields shuzu2 9, so i
                // becomes 16, the last digit of the end date.
                i = i + Net2workO.shuzu2;
                texttest0 = experiences.Substring(i);//从记录点向下寻找
                //为了缩短查找时间,只搜索范围30块空间
                if (i + 30 < experiences.Length)
                {
                    // The company word is cut at the broader separator set, which includes
                    // brackets, and the title word after it at plain whitespace. Each Netchar
                    // result moves i past its word.
                    NetcharO = Netchar(experiences.Substring(i, 30), fenge2);
                    i = i + NetcharO.shuzu2;
                    NetcharT = Netchar(experiences.Substring(i, Math.Min(30, experiences.Length - i)), fenge3);
                    i = i + NetcharT.shuzu2;
                }
                else {
                    NetcharO = Netchar(experiences.Substring(i, (experiences.Length-i)), fenge2);
                    i = i + NetcharO.shuzu2;
                    NetcharT = Netchar(experiences.Substring(i, (experiences.Length - i)), fenge3);
                    i = i + NetcharT.shuzu2;
                }
                
                 int newstartnum=0;
                 // No start date means the text is exhausted, so the table is returned with the
                 // rows added so far.
                 if (NetworkO.shuzu0== "")
                 {
                    return dt;
                 }
                 // With no end date found, the job is marked as ongoing with end 至今 and is_current
                 // "1"; otherwise is_current stays empty.
                 if (Net2workO.shuzu0 == "")
                 {
                    
                        dr["start"] = NetworkO.shuzu0;
                        dr["end"] = "至今";
                        dr["is_current"] = "1";
                 }
                    else if(Net2workO.shuzu0 != "")
                    {
                        dr["start"] = NetworkO.shuzu0;
                        dr["end"] = Net2workO.shuzu0;
                    }

                    dr["company_name"] = NetcharO.shuzu0;
                    dr["title"] = NetcharT.shuzu0;
                    int duqu = i;
                    // Looks for the next start date after the title, which bounds this job's
                    // description.
                    Point frist = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);

                if (frist.shuzu0 == "")
                {
                    //只有一个时间段获取全部的值
                    fuckcsharp = experiences.Substring(duqu);
                    // With no later date, the rest of the text from duqu becomes the description
                    // at the shared code below.
                    temporaryStorage = location2full(zwfenge, fuckcsharp, null);
                    if (temporaryStorage != null)
                    {
                        dr["title"] = temporaryStorage;
                    }
                }
                else
                {
                    string lpp = "";
                    int newstartnum1 = 0;

                    // DateTime.Parse compares the dates, so a string it cannot read throws
                    // FormatException. The loop keeps going while each next date is not earlier
                    // than this job's start.
                    while (DateTime.Parse(frist.shuzu0) >= DateTime.Parse(NetworkO.shuzu0))//找到简历数据
                    {
                        flag = 1;
                        frist = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                        i = frist.shuzu2 + i;
                        // Works out to the absolute index one before the found date: old i plus
                        // frist.shuzu1 minus 1.
                        newstartnum = frist.shuzu1 + i - frist.shuzu2 - 1;
                        newstartnum1 = i;
                        
                        Net2workO = NET2workEX(experiences.Substring(i, Math.Min(20, experiences.Length - i)), NetworkO.shuzu2 - NetworkO.shuzu1, NetworkO.shuzu0.Length, dataReg1, dataReg2);
                        
                        newstartnum1 = newstartnum1 + Net2workO.shuzu2;
                        NetcharO = Netchar(experiences.Substring(newstartnum1, Math.Min(20, experiences.Length - newstartnum1)), fenge2);
                        newstartnum1 = newstartnum1 + NetcharO.shuzu2;
                        if (lpp == "")
                        {
                            lpp = NetcharO.shuzu0 + " " + lpp;
                            
                            
                        }
                        if (i - duqu + newstartnum < experiences.Length)
                        {
                            string zangqian = experiences.Substring(newstartnum, i - duqu);
                        }
                        else
                        {
                            string zangqian = experiences.Substring(newstartnum);
                        }
                        // shuzu1 is 0 both when the date starts right at i and when no date was
                        // found. Either way the rest from duqu becomes the description, the row is
                        // added and the table returned.
                        if (frist.shuzu1 == 0)
                        {
                            fuckcsharp = (experiences.Substring(duqu));

                            fuckcsharp = fuckcsharp.Replace("/\r|\n", " ");
                            quanwenshuzu = fuckcsharp.Split(' ');
                            dr["description"] = fuckcsharp; 
                            fuckcsharp = dr[2].ToString();
                            // The company name is looked up in the HTML-derived text, and the text
                            // between the next <strong> and </strong> becomes the title; +8 is the
                            // length of "<strong>".
                            quanwenint = fulltext3.IndexOf(fuckcsharp);
                            if (quanwenint != -1)
                            {
                                fuckcsharp = fulltext3.Substring(quanwenint);
                                quanwenint = fuckcsharp.IndexOf("<strong>");
                                quanwenint1 = fuckcsharp.IndexOf("</strong>");
                                if (quanwenint != -1 && quanwenint1 != -1 && quanwenint1 > quanwenint)
                                {
                                    dr["title"] = fuckcsharp.Substring(quanwenint + 8, quanwenint1 - quanwenint - 8);
                                }
                            }
                            
                            dt.Rows.Add(dr);
                            return dt;
                        }


                    }
                    // flag 0 means the loop body never ran, so frist was searched from duqu and
                    // its shuzu1 is this job's text length.
                    if (flag == 0)
                    {
                        fuckcsharp = (experiences.Substring(duqu, frist.shuzu1));
                    }
                    else if (flag == 1)
                    {
                        // After the loop, the description stops before the last date found, whose
                        // text length is subtracted.
                        fuckcsharp = (experiences.Substring(duqu, i - duqu - frist.shuzu0.Length ));
                    }
                    if (newstartnum != 0)
                    {
                        // Rewinds to one before the next job's start date, so the for loop's i++
                        // lands exactly on that date.
                        i = newstartnum;
                    }
                }
                // CR and LF become spaces before splitting, so twopossi can pick a title from the
                // 职位名称 marker or else from the first token containing a role word.
                quanwenshuzu = Regex.Replace(fuckcsharp, "\r|\n", " ").Split(' ');
                dr["title"] = twopossi(zwfenge, zw1fenge, fuckcsharp, quanwenshuzu);
                dr["description"] = fuckcsharp;
                fuckcsharp = dr[2].ToString();
                quanwenint = fulltext3.IndexOf(fuckcsharp);
                if (quanwenint != -1)
                {
                    fuckcsharp = fulltext3.Substring(quanwenint);
                    quanwenint = fuckcsharp.IndexOf("<strong>");
                    quanwenint1 = fuckcsharp.IndexOf("</strong>");
                    if (quanwenint != -1 && quanwenint1 != -1 && quanwenint1 > quanwenint)
                    {
                        dr["title"] = fuckcsharp.Substring(quanwenint + 8, quanwenint1 - quanwenint - 8);
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        public static int baohanvar3(string[] Ivar, string[] textvar)
        {
            
            // Same search as baohanvar2, but returns the index of the matching piece, or -1.
            for (int i = 0; i < textvar.Length; i++)
            {
                int wordfind = -1;
                for (int j = 0; j < Ivar.Length; j++)
                {
                    wordfind = textvar[i].IndexOf(Ivar[j]);
                    if (wordfind != -1)
                    {
                        string thistext = textvar[i];
                        return i;
                    }
                }
            }
            return -1;
        }
        public static string location2full(string[] location, string[] bfulltextvar, string[] endtipe, int lan, string puth, string Maxpth)
        {
            
            string textfull = " ";
            int biaozhiEnd = -1;
            int paosuanzhiname = -1;
            int biaozhiStart = baohanvar3(location, bfulltextvar);//baohanvar3
            int zhunquwei = -1;
            // The +3 bound guarantees the three pieces after the marker exist before they are
            // read.
            if (biaozhiStart+3 < bfulltextvar.Length&&biaozhiStart!=-1)
            {
                for (int i = 1; i < 4; i++)
                {
                    zhunquwei = (bfulltextvar[biaozhiStart+i].IndexOf("src="));
                    if (zhunquwei != -1)
                    {
                        // The path runs from six characters after "src=" starts to two characters
                        // before the first '>'. It is appended to puth and handed to imgtostr,
                        // whose result is returned.
                        paosuanzhiname = bfulltextvar[biaozhiStart+i].IndexOf("src=") + 6;
                        biaozhiEnd = bfulltextvar[biaozhiStart+i].IndexOf(">") - 2;
                        puth = puth + bfulltextvar[biaozhiStart+i].Substring(paosuanzhiname, biaozhiEnd - paosuanzhiname);
                        textfull = imgtostr(puth, Maxpth, lan,biaozhiStart);
                        return textfull;
                    }
                }
                
            }
            return textfull;
        }
        public static string imgtostr(string puth,string Maxpth,int lan,int biaozhi)
        {
            string tezhengfuchuanzhuanhuan = "";
            Bitmap curImg = new Bitmap(981, 524);
            int feiwen = -1;
             int deng = -1;
            int lie = -1;
            feiwen = tezhengfuchuanzhuanhuan.IndexOf("胡老轨船员");
            deng = tezhengfuchuanzhuanhuan.IndexOf("V5a4");
            lie = tezhengfuchuanzhuanhuan.IndexOf("\r\nMfl");
            if (feiwen!=-1)
            {
                tezhengfuchuanzhuanhuan = tezhengfuchuanzhuanhuan.Substring(0, feiwen);
            }
            if (deng != -1)
            {
                tezhengfuchuanzhuanhuan = tezhengfuchuanzhuanhuan.Substring(0, deng);
            }
            if (lie != -1)
            {
                tezhengfuchuanzhuanhuan = tezhengfuchuanzhuanhuan.Substring(0, lie);
            }
            return tezhengfuchuanzhuanhuan;
        }
       
        public static jiexiPersume test(string fulltext)
        {
            // htmlD2nstr is kept separately because it is later split on '<' and searched for src=
            // and <strong>, while fulltext feeds the marker searches.
            HtmlToText htmlD = new HtmlToText();
            HtmlToText2n htmlD2n = new HtmlToText2n();
            string htmlD2nstr = htmlD2n.Convert(fulltext);
            fulltext = htmlD.Convert(fulltext);//用于处理正则的
            string fulltext2 = fulltext;//不去空格的
            //替换空白字符
            fulltext = System.Text.RegularExpressions.Regex.Replace(fulltext, @"\s", " ");
            fulltext = fulltext.Replace("/r/n", " ");
            // Colons become spaces so a marker and its value split into separate tokens. Example:
            // "年龄：28" gives "年龄" and "28".
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            // Inserting a space before brackets ends a value there. Example: "本科(统招)" yields "本科"
            // from location2full.
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");
            // 分解简历全文伪全文
            string fulltext3 = fulltext;//分离全文
            string[] fulltextvar;//分离全文数组
            {
                //liepin
                string[] Name = { "姓名", "姓   名", "候选人 ","Name" };//全文标记：姓名
                string[] Gender = { "Gender", "性别" };//全文标记：性别
                string[] Locus = { "现住地", "居住地", "所在地", "住址", "现居", "Present Locus" };//全文标记：所住地点
                string[] ExpectedWorkplace = { "期望工作地区", "期望工作地", "目标地点", "期望地点", "意向地区", "Expected Location" };//全文标记：期望工作地点
                string[] NewIntegrated = { "岁" };                                                         //全文标记：岁
                string[] Age = { "出生年月", "年龄", "Age" };                                                                            //全文标记：出生年月
                string[] Registered_Residence = { "户\u3000口", "户口", "户 口", "籍贯", "籍 贯", "户籍" };//全文标记：户口
                string[] NewService_Age = { "年工作经验", "年以上" };//全文标记：年份
                string[] Service_Age = { "工作年限", "Service Year" };//全文标记：工作年限
                string[] Base_Pay = { "目标薪资", "期望薪资", "期望月薪", "期望薪资", "基本工资", "Expected Salary" };//全文标记：基本工资
                string[] Industry = { "所在行业", "期望行业", "希望行业", "行业", "行 业", "Industry" };//全文标记：行业
                string[] Titile = { "所任职位", "目标职能", "期望职位", "推荐职位", "职能", "期望从事职业", "职 位", "Expected Position" };//全文标记：职业
                string[] hunyin = { "已婚", "未婚", "Married", "Unmarried" };//全文标记：婚姻
                // Both patterns accept years 1900–2099 and months 1–12 with an optional leading
                // zero, separated by '-', space, '/' or '.'. dataReg1 is month first, as in
                // "03/2018"; dataReg2 is year first, as in "2018.03".
                System.Text.RegularExpressions.Regex dataReg1 = new System.Text.RegularExpressions.Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
                System.Text.RegularExpressions.Regex dataReg2 = new System.Text.RegularExpressions.Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");
                string[] fenge1 = { "--", "--", " - ", "-","～","—" };
                string[] whitespacefenge = { "： ", "\u00A0", " ", "\r", "\n", "（", "(" };
                string[] whitespacefenge1 = { " ", "\u00A0", "\r", "\n" };
                string[] whitespacefenge2 = { " ", "。 ", "\u00A0", "\r", "\n" };
                string[] zwfenge = { "职位名称" ,"职位名称"};
                string[] zw1fenge = { "助理", "顾问", "工程师", "负责人", "经理", "主管", "教师", "销售", "行政", "后勤", "CEO" };

                string[] degree = { "Degree", "学历" };//全文标记：学历

                string[] Missingexperience = { "教育经历\n", "教育经历\r","教育背景", "教育经历", "Educational Experience" };//全文标记：教育经历
                string[] Missingexperience1 = { "培训经历", "自我评价", "语言能力", "技能", "工作经验", "Language Ability", "Self-evaluation" };//结束全文标记：教育经历
                string[] Missingexperiences = { "项目经验\n", "项目经验\r", "项目经历", "项目经验", "Project Experience" };//全文标记：项目经验
                string[] Schoolex = { "教育经验", "自我评价", "语言能力", "Educational Experience" };
                string[] Workex1 = { "工作经验  ", "工作经验\r", "工作经历", "Work Experience" };
                string[] Workex = { "教育经历", "自我评价", "项目经验  ",  "项目经验\n", "项目经历", "Project Experience" };
                string[] MissingSchoolex = { "学校", "学\u3000校", "学 校", "毕业院校" };
                string[] MissingSchoolex1 = { "专业", "专\u3000业", "专 业" };
                string[] zuid = { "英语很流利", "英语较流利", "英语不流利", "日语精通", "日语熟练", "日语一般", "英语良好", "英语（良好）", "英语（一般）", "日语（良好）", "日语（一般）", "英语、", "英文可以", "英语四级", "英语六级" };//语言能力
                string[] email = { "电子邮件" };//电子邮件所在文内
                string[] phone = { "联系电话" };//联系电话所在文内
                string imagepath = "https://h.liepin.com/";//照片URL开头名
                string imagepath1 = @"C:\new1.jpg";//兜底照片URL

                //分隔字符数组
                fulltextvar = fulltext3.Split(' ');
                string[] fulltext4orig = htmlD2nstr.Split(new string[] { "<" }, StringSplitOptions.None);
                string[] endtipe = null;
                ////格式化简历
                jiexiPersume FormattedResume = new jiexiPersume();

                
                
                FormattedResume.sex = location2full(Gender, fulltext, endtipe);
                FormattedResume.yuyan = baohanvar(zuid, fulltext);
                FormattedResume.xinzi = location2full(Base_Pay, fulltext, endtipe);
                FormattedResume.marrige = baohanvar(hunyin, fulltext);
                // Phone and email use the overload that reads the '<'-split pieces and passes a
                // found image path on to imgtostr.
                FormattedResume.phone = location2full(phone, fulltext4orig, endtipe, 1, imagepath, imagepath1);
                FormattedResume.email = location2full(email, fulltext4orig, endtipe, 1, imagepath, imagepath1);

                FormattedResume.location = location2full(Locus, fulltext, endtipe);//当前有
                FormattedResume.city = location2full(ExpectedWorkplace, fulltext, endtipe);
                // The birth-date marker is tried first; failing that, the first token containing 岁
                // is used.
                FormattedResume.dateOfBirth = twopossi(Age, NewIntegrated, fulltext, fulltextvar);
                FormattedResume.chineseName =location2full(Name, fulltext, endtipe);
                FormattedResume.jjingyan = twopossi(Service_Age, NewService_Age, fulltext, fulltextvar); ;
                FormattedResume.hukou = location2full(Registered_Residence, fulltext, null);
                FormattedResume.school = location2full(MissingSchoolex, fulltext, endtipe);
                FormattedResume.major = location2full(MissingSchoolex1, fulltext, endtipe);
                FormattedResume.degree = location2full(degree, fulltext, endtipe);
                // Sections are cut from fulltext2, which keeps the original whitespace, between
                // the start marker and the nearest end marker.
                FormattedResume.schoolexperience = EXfull(Missingexperience, fulltext2, Missingexperience1);
                FormattedResume.projectexperience = EXfull(Missingexperiences, fulltext2, Schoolex);
                FormattedResume.workexperience = EXfull(Workex1, fulltext2, Workex);
                FormattedResume.industry = location2full(Industry, fulltext, endtipe);//行业位置
                FormattedResume.zhineng = location2full(Titile, fulltext, endtipe);

                // Narrows the HTML-derived text to the work section, so the <strong> title lookup
                // in workEX only searches there.
                htmlD2nstr = EXfull(Workex1, htmlD2nstr, Workex);

                DataTable fuvk = workEX(FormattedResume.workexperience, fenge1, whitespacefenge, whitespacefenge1, whitespacefenge2, zwfenge, zw1fenge, dataReg1, dataReg2, htmlD2nstr);


                FormattedResume.dt=fuvk;

                return FormattedResume;
            }

        }
    }
}
