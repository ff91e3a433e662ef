/*
 * Turns a resume into a jiexiPersume. test passes the text through HtmlToText, normalises
 * whitespace and colons, and splits the text into space-separated tokens. It then fills each field
 * with a small static helper: a keyword present anywhere, the value after a label, a label with a
 * token fallback, or a regex over tokens. Whole sections are cut between headings from the text
 * before normalisation. workEX walks the work section with a cursor, locating start and end dates,
 * company and title, and returns a DataTable with one row per entry. Point carries a matched
 * string and its offsets between these helpers, which share no state.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using PribeTor;

namespace PribeTor
{
    public class jiexi51liepin
    {

        /// <summary>
        /// 各解析字段判断
        /// </summary>
        /// <param name="arr">解析字段名（必须连城繁体）数组</param>
        /// <param name="bfulltextvar">要与什么字段进行对比的字符串</param>
        /// <returns>对比正确的字段</returns>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            int cc = -1;
            String ptext = "";
            // Keywords are tried in array order, and the first one found anywhere in the text is
            // returned whole, not its position. With {"男", "女"}, a text containing both yields
            // "男". Returns "" when none occurs.
            for (int pp = 0; pp < arr.Length; pp++)
            {
                cc = bfulltext.IndexOf(arr[pp]);
                if (cc != -1)
                {
                    ptext = arr[pp];
                    return ptext;
                }
            }
            return ptext;
        }

        /// <summary>
        /// 各解析字段判断(二)
        /// </summary>
        /// <param name="Ivar">解析字段名（必须连城繁体）数组</param>
        /// <param name="textvar">要与什么字段数组进行对比判断</param>
        /// <returns>返回一个字段</returns>
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            String returntext = "";
            // Tokens form the outer loop, so the earliest token (not the earliest keyword) that
            // contains any keyword is returned in full. Tokens {"张三", "28岁"} with keyword "岁" give
            // "28岁". Returns null, not "", when nothing matches.
            for (int fvar = 0; fvar < textvar.Length; fvar++)
            {
                int index = -1;
                for (int jj = 0; jj < Ivar.Length; jj++)
                {
                    index = textvar[fvar].IndexOf(Ivar[jj]);
                    if (index != -1)
                    {
                        returntext = textvar[fvar];
                        return returntext;
                    }

                }
            }
            return null;
        }


        /// <summary>
        /// 电话搜索
        /// </summary>
        /// <param name="bfulltext">对比字段</param>
        /// <returns>电话字符串</returns>
        public static string phonevar(string[] bfulltextvar)
        {
            for (int fvar = 0; fvar < bfulltextvar.Length; fvar++)
            {
                // Tokens under 11 characters are skipped before spaces are removed. The pattern
                // then needs exactly 11 digits, starting with 1 and a second digit of 3, 4, 5, 7
                // or 8. The first such token is returned, otherwise null.
                if (bfulltextvar[fvar].Length >= 11)
                {
                    string bfulltext = bfulltextvar[fvar];
                    bfulltext = bfulltext.Replace(" ", "");
                    Regex reg = new Regex(@"^1[34578][0123456789]\d{8}$");
                    if (reg.IsMatch(bfulltext))
                    {
                        return bfulltext;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 邮箱搜索
        /// </summary>
        ///<param name="bfulltextvar">对比字段</param>
        ///<returns>邮箱字符串</returns>
        public static string emailvar(string[] bfulltextvar)
        {
            for (int fvar = 0; fvar < bfulltextvar.Length; fvar++)
            {
                string bfulltext = bfulltextvar[fvar];
                bfulltext = bfulltext.Replace(" ", "");
                // The whole token must be one address: a local part of letters, digits, '_' or '-'
                // with optional dotted word segments, then '@', then one or more word labels each
                // followed by a dot, then a final label of 2 to 5 word characters. The first match
                // wins; null when none does.
                Regex reg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (reg.IsMatch(bfulltext))
                {
                    return bfulltext;
                }
            }
            return null;
        }
        /// <summary>
        /// 查找索引
        /// </summary>
        ///  <param name="Istart">固定长度</param>
        /// <param name="Iarry">要索引的字符串</param>
        /// <param name="ffulltext">需要匹配的字符串完整的</param>
        /// <returns></returns>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            // Starts at the text length so that, when no terminator occurs at or after Istart, the
            // length itself comes back as an end-of-text marker. Example: terminators {"a", "b"}
            // in "xxbxa" from 0 give 2. An Istart past the text length makes IndexOf throw.
            int end = ffulltext.Length;
            int eend;
            for (int cc = 0; cc < Iarry.Length; cc++)
            {
                string dd = Iarry[cc];
                eend = ffulltext.IndexOf(dd, Istart);
                if (eend < end && eend != -1)
                {
                    end = eend;
                }
            }
            return end;
        }
        /// <summary>
        /// 双选择
        /// </summary>
        ///  <param name="Ifront">与简历中对比字段</param>
        ///  <param name="Imiddle">与简历模块内容对比字段</param>
        /// <param name="ffulltext"></param>
        /// <param name="fulltextvar"></param>
        /// <returns></returns>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {

            // location2full signals "label not found" with a single space, so only that exact
            // value falls back to the token search, which can return null. In test, dateOfBirth
            // uses the 出生年月/年龄 labels, else the first token containing 岁.
            string returntext = location2full(Ifront, ffulltext, null);
            if (returntext == " ")
            {
                returntext = baohanvar2(Imiddle, fulltextvar);
                return returntext;
            }
            else
            {
                return returntext;
            }
        }

        /// <summary>
        /// 姓名专用双选择
        /// </summary>
        /// <param name="named"></param>
        /// <param name="text"></param>
        /// <param name="textvar"></param>
        /// <returns></returns>
        public static string twopossiName(string[] named, string text, string[] textvar)
        {
            string returntext = location2full(named, text, null);
            if (returntext == " ")
            {
                Regex numReg = new Regex(@"^[0-9]*$");
                Regex en = new Regex(@"^[A-Za-z]+$");
                Regex zh_cn = new Regex(@"^[\u4e00-\u9fa5]+$");
                // The fallback looks at no more than the first 95 tokens. It returns the first
                // token made only of CJK ideographs U+4E00–U+9FA5 that is 2 or 3 characters long;
                // if none qualifies, the single space from location2full is returned.
                for (int fvar = 0; fvar < 95; fvar++)
                {
                    if (fvar < textvar.Length)
                    {
                        if (zh_cn.IsMatch(textvar[fvar]))
                        {
                            if (textvar[fvar].Length == 3 || textvar[fvar].Length == 2)
                            {
                                returntext = textvar[fvar];
                                return returntext;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }

                }
            }
            return returntext;
        }
        /// <summary>
        /// 全文搜索
        /// </summary>
        ///  <param name="location">搜索字段</param>
        /// <param name="bfulltextvar">字符串</param>
        /// <param name="endtipe">结束字符串数组</param>
        /// <returns></returns>
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {

            // A single space is returned when no label occurs in the text.
            string returntext = " ";
            int end = -1;
            // Labels are tried in array order, and the first one present wins even if another
            // label appears earlier in the text.
            for (int fvar = 0; fvar < location.Length; fvar++)
            {
                int ii = bfulltextvar.IndexOf(location[fvar]);
                if (ii != -1 && endtipe == null)
                {
                    // With no terminators the section runs from one character past the first label
                    // present to the end of the text.
                    returntext = bfulltextvar.Substring(ii + location[fvar].Length + 1);
                    return returntext;
                }
                if (ii != -1 && endtipe != null)
                {
                    // Terminators are searched from one character into the label. The section
                    // starts one character past the label, skipping one separator: for "工作经历 ABC
                    // 教育经历" with terminator "教育经历", ls is 5, end is 9 and the result is "ABC ". If
                    // the nearest terminator lies before ls, Substring throws.
                    end = findend(ii + 1, endtipe, bfulltextvar);
                    int ls = ii + location[fvar].Length + 1;
                    returntext = bfulltextvar.Substring(ls, end - ls);
                    return returntext;
                }
            }
            return returntext;
        }
        /// <summary>
        /// 截取简历内容
        /// </summary>
        /// <param name="location">搜索字段</param>
        /// <param name="bfulltextvar">字符串</param>
        /// <param name="endtipe">结束字符串数组</param>
        /// <returns></returns>
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {

            // A single space means no label was found or nothing usable followed it; twopossi and
            // twopossiName test for exactly this value.
            string returntext = " ";
            int end = 0;
            for (int fvar = 0; fvar < location.Length; fvar++)
            {
                int ii = bfulltextvar.IndexOf(location[fvar]);
                if (ii != -1)
                {
                    Regex zh_cn = new Regex(@"^[\u4e00-\u9fa5]+$");
                    Regex en = new Regex(@"^[A-Za-z]+$");
                    Regex numReg = new Regex(@"^[0-9]*$");

                    // From the end of the label it skips separators such as spaces and colons
                    // until the first CJK ideograph, ASCII letter or digit, where the value
                    // begins. If a label has no such character after it, the next label is tried.
                    for (int ivar = ii + location[fvar].Length; ivar < bfulltextvar.Length; ivar++)
                    {
                        string dft = bfulltextvar[ivar].ToString();
                        if (zh_cn.IsMatch(dft) || en.IsMatch(dft) || numReg.IsMatch(dft))
                        {
                            returntext = bfulltextvar[ivar] + returntext;
                            if (endtipe != null)
                            {
                                // findend returns the text length when no terminator is found; the
                                // value then ends at the first space, CR or LF instead.
                                end = findend(ivar + 1, endtipe, bfulltextvar);
                                if (end == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    end = findend(ivar + 1, endtipe, bfulltextvar);
                                    returntext = bfulltextvar.Substring(ivar, end - ivar);
                                    return returntext;
                                }
                                returntext = bfulltextvar.Substring(ivar, end - ivar);
                                return returntext;
                            }
                            else
                            {
                                // Without terminators the value runs to the next space, CR or LF,
                                // or to the end of the text. For example, "姓名：张三 男" gives ivar 3,
                                // end 5 and "张三".
                                endtipe = new string[] { " ", "\r", "\n" };
                                end = findend(ivar + 1, endtipe, bfulltextvar);

                                returntext = bfulltextvar.Substring(ivar, end - ivar);
                                return returntext;
                            }


                        }


                    }
                }
            }
            return returntext;
        }
        /// <summary>
        /// 精确查找返回内容
        /// </summary>
        /// <param name="text">从什么字符串筛查</param>
        /// <param name="fenge">筛查字符串数组</param>
        /// <returns></returns>
        public static Point Netchar(string text, string[] fenge)
        {
            // Returns the first run that starts at an ASCII letter, or at a CJK ideograph other
            // than 至 and 今, and stops before the nearest separator. shuzu1 is its start and shuzu2
            // the separator's index, which workEX adds to its cursor. For "  阿里巴巴 工程师" with a
            // space separator this gives "阿里巴巴", 2 and 6.
            Point point = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex zh_cn = new Regex(@"^[\u4e00-\u9fa5]+$");
                Regex en = new Regex(@"^[A-Za-z]+$");
                if ((zh_cn.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今") || en.IsMatch(text.Substring(i, 1)))
                {

                    int[] NUM = findstr(i, text.Length, text, fenge);
                    // When findstr finds no separator it reports 0, which fails NUM[0] - i > 0, so
                    // scanning moves on. A run with nothing after it is never returned, and the
                    // default Point("", 0, 0) results.
                    if (i < text.Length && i + NUM[0] - i < text.Length && NUM[0] - i > 0)
                    {
                        point.shuzu0 = text.Substring(i, NUM[0] - i);
                        point.shuzu1 = i;
                        point.shuzu2 = NUM[0];
                        return point;
                    }

                }
            }
            return point;
        }
        /// <summary>
        /// 判断是否包含
        /// </summary>
        /// <param name="leixing">要查找的字符串</param>
        /// <param name="text">当前字符串</param>
        /// <returns>包含返回true</returns>
        public static bool panduan(string leixing, string text)
        {
            // IndexOf returns 0 for an empty leixing, so that case is true.
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查找结束
        /// </summary>
        /// <param name="startnum">开始字符串</param>
        /// <param name="text">当前字符串</param>
        /// <param name="Regvar">结束字符串数组</param>
        /// <returns>返回字符开始结束位置坐标</returns>
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // Returns {start, end} of the nearest separator at or after startnum, with end one
            // past it. Only positions below 2000 are accepted, and with no match both stay 0.
            // Example: "2019.05 2020" with separator " " from 0 gives {7, 8}.
            int numtext = 2000;
            int[] xia = new int[2];
            int[] shouxi = xia;
            for (int i = 0; i < Regvar.Length; i++)
            {
                int oi = text.IndexOf(Regvar[i], startnum);

                if (oi != -1 && numtext > oi)
                {
                    numtext = oi;
                    shouxi[0] = numtext;
                    shouxi[1] = Regvar[i].Length + oi;
                }
            }
            return shouxi;
        }
        /// <summary>
        /// 经历转工作经历(一)
        /// </summary>
        /// <param name="missingexperincess"></param>
        /// <param name="fenge">工作时间觉查字段</param>
        /// <param name="fen1ge">排除工作经历字段</param>
        /// <param name="dataReg1">时间正则1</param>
        /// <param name="dataReg2">时间正则2</param>
        /// <param name="lastEX">时间开始坐标(没用)</param>
        /// <returns></returns>
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {
            // At each digit it cuts from there to the nearest separator in fen1ge, drops spaces
            // and tests the piece against either date pattern; with no match it returns Point("",
            // 0, 0). With "2018.03 - 2020.01 公司" and test's dash list, " - " is nearest at 7, so
            // the result is "2018.03", 0, 7, relative to the given text.
            Point point = new Point("", 0, 0);
            String shuzu = "";
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                if (IsNum(missingexperincess[i].ToString()))
                {
                    int[] NUM = findstr(i, i + 10, missingexperincess, fen1ge);
                    if (NUM[0] - i > 0)
                    {
                        shuzu = missingexperincess.Substring(i, NUM[0] - i);
                    }
                    string ss = shuzu.Replace("/r", "");
                    ss = shuzu.Replace(" ", "");
                    if (dataReg1.IsMatch(ss) == true || dataReg2.IsMatch(ss) == true)
                    {
                        point.shuzu0 = ss;
                        point.shuzu1 = i;
                        point.shuzu2 = NUM[0];
                        return point;
                    }
                }
            }
            return point;
        }

        public static bool IsNum(string Str)
        {
            bool result = false;
            // For one-character input this is true only for '0' to '9'. Longer strings need an
            // ASCII first digit followed by \d, which also admits other Unicode decimal digits.
            string pattern = @"^[0-9]\d*$";
            if (System.Text.RegularExpressions.Regex.IsMatch(Str, pattern))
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
        /// 经历转工作经历(二)
        /// </summary>
        /// <param name="missingexperincess"></param>
        /// <param name="datelenth">时间长度</param>
        /// <param name="date2lenth">时间长度2</param>
        /// <param name="dataReg1">时间正则1</param>
        /// <param name="dataReg2">时间正则2</param>
        /// <returns></returns>
        public static Point NET2workEX(string missingexperincess, int datelenth, int date2lenth, Regex dataReg1, Regex dataReg2)
        {
            // Finds the first digit that begins a run of digits, spaces, '-', '/' and '.', removes
            // the spaces and tests the run against the date patterns. shuzu2 is one less than the
            // index of the run's last character: in " - 2020.01 公司" the run starts at 3 and ends
            // with the space at 10, giving "2020.01", 3, 9.
            Point point = new Point("", 0, 0);
            string shuzu1text = "";
            string shuzu2text = "";
            int setshuzu1 = 0;
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                // workEX passes the start date's width here (7 for "2018.03"); the scan gives up
                // once fewer characters than that remain from i.
                if (missingexperincess.Length - i < datelenth)
                {
                    return point;
                }
                if (IsNum(missingexperincess[i].ToString()) && missingexperincess[i] != ' ')
                {

                    shuzu1text = "";
                    shuzu2text = "";
                    for (int ii = i; ii < missingexperincess.Length; ii++)
                    {
                        if (IsNum(missingexperincess[ii].ToString()) || missingexperincess[ii] == ' ' || missingexperincess[ii] == '-' || missingexperincess[ii] == '/' || missingexperincess[ii] == '.')
                        {
                            // shuzu1text and shuzu2text are reset for each candidate position.
                            shuzu1text = shuzu1text + missingexperincess[ii];
                            setshuzu1 = ii;
                        }
                        else
                        {
                            break;
                        }
                    }
                    string ss = shuzu1text.Replace("/r", "");
                    ss = ss.Replace("/n", "");
                    ss = ss.Replace("：", "");
                    ss = ss.Replace(" ", "");
                    for (int iii = 0; iii < ss.Length; iii++)
                    {
                        Regex numReg = new Regex(@"^[0-9]*$");
                        if (numReg.IsMatch(ss.Substring(iii, 1)) || ss[iii] == '-' || ss[iii] == '/' || ss[iii] == '.')
                        {
                            shuzu2text = shuzu2text + ss[iii];
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (dataReg1.IsMatch(shuzu2text) == true || dataReg2.IsMatch(shuzu2text) == true)
                    {
                        point.shuzu0 = shuzu2text;
                        point.shuzu1 = i;
                        point.shuzu2 = setshuzu1-1;
                        return point;
                    }
                }
            }
            return point;
        }
        /// <summary>
        /// 将经历转换为工作经验
        /// </summary>
        ///  <param name="fenge1">匹配字符 跟 数值判断排除1</param>
        ///   <param name="fenge2">匹配字符 跟 数值判断排除2</param>
        ///   <param name="fenge3">匹配字符 跟 数值判断排除3</param>
        ///   <param name="fenge4">时间字符排除</param>
        ///   <param name="zwfenge">职位搜索字符排除1</param>
        ///   <param name="zw1fenge">职位搜索字符排除2</param>
        ///   <param name="dataReg1">正则表达式1</param>
        ///   <param name="dataReg2">正则表达式2</param>
        /// <param name="experiences">工作经历</param>
        /// <returns>表格类datatable</returns>
        public static DataTable workEX(string experiences, string[] fenge1, string[] fenge2, string[] fenge3, string[] fenge4, string[] zwfenge, string[] zw1fenge, Regex dataReg1, Regex dataReg2)
        {
            // netchar2 holds the start date, netchar3 the end date, netchar the company and
            // netchar1 the title of the entry being read; each pass overwrites them.
            Point netchar = new Point("", 0, 0), netchar1 = new Point("", 0, 0), netchar2 = new Point("", 0, 0), netchar3 = new Point("", 0, 0);

            DataTable dt = new DataTable("datatable");
            dt.Columns.Add("start", typeof(string));
            dt.Columns.Add("end", typeof(string));
            dt.Columns.Add("company_name", typeof(string));
            dt.Columns.Add("description", typeof(string));
            dt.Columns.Add("title", typeof(string));
            dt.Columns.Add("is_current", typeof(string));
            string zhiwei = "";
            int type = 0;
            string[] textvarArray = null;
            // i is a cursor into experiences that helpers advance with offsets relative to the
            // substring they were given, and the loop's own i++ adds one more per pass. Each pass
            // reads one entry and adds at most one row.
            for (int i = 0; i < experiences.Length; i++)
            {
                DataRow dr1 = dt.NewRow();
                string description = "";
                type = 0;
                string setip = experiences.Substring(i);
                // NETworkEX's shuzu2 is the separator index after the start date, so the cursor
                // moves to it: 7 for "2018.03 - 2020.01".
                netchar2 = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                i = i + netchar2.shuzu2;
                string setip1 = experiences.Substring(i);
                // NET2workEX sees a 20-character window, or what is left near the end of the text.
                if (i + 20 < experiences.Length)
                {
                    // The start date's width (shuzu2 - shuzu1) is passed as the shortest remaining
                    // length worth scanning.
                    netchar3 = NET2workEX(experiences.Substring(i, 20), netchar2.shuzu2 - netchar2.shuzu1, netchar2.shuzu0.Length, dataReg1, dataReg2);
                }
                else
                {
                    netchar3 = NET2workEX(experiences.Substring(i), netchar2.shuzu2 - netchar2.shuzu1, netchar2.shuzu0.Length, dataReg1, dataReg2);
                }
                // When no end date is found, netchar3.shuzu2 is 0 and the cursor does not move.
                // Otherwise it moves to one before the last character of the date run.
                i = i + netchar3.shuzu2;
                string setip2 = experiences.Substring(i);

                // Company and title are read from 30-character windows, or from the remainder. The
                // company runs to a separator from fenge2; the title then starts at that separator
                // and runs to one from fenge3. Each Netchar shuzu2 advances the cursor.
                if (i + 30 < experiences.Length)
                {
                    netchar = Netchar(experiences.Substring(i, 30), fenge2);
                    i = i + netchar.shuzu2;
                    netchar1 = Netchar(experiences.Substring(i, Math.Min(30, experiences.Length - i)), fenge3);
                    i = i + netchar1.shuzu2;
                }
                else
                {
                    netchar = Netchar(experiences.Substring(i, experiences.Length - i), fenge2);
                    i = i + netchar.shuzu2;
                    netchar1 = Netchar(experiences.Substring(i, experiences.Length - i), fenge3);
                    i = i + netchar1.shuzu2;
                }
                int isss = 0;
                // No start date means no further entries; the loop ends without adding a row for
                // this pass.
                if (netchar2.shuzu0 == "")
                {
                    break;
                }
                // Without an end date the entry is current, so end is "至今" and is_current is "1".
                // For dated entries is_current stays DBNull.
                if (netchar3.shuzu0 == "")
                {
                    dr1["start"] = netchar2.shuzu0;
                    dr1["end"] = "至今";
                    dr1["is_current"] = "1";
                }
                else if (netchar3.shuzu0 != "")
                {
                    dr1["start"] = netchar2.shuzu0;
                    dr1["end"] = netchar3.shuzu0;
                }
                dr1["company_name"] = netchar.shuzu0;
                dr1["title"] = netchar1.shuzu0;
                int SETCHANGE = i;
                // Looks for the next date after company and title. If there is none, everything
                // from here is the description, and its title is first read from the zwfenge
                // labels.
                Point isnumvar = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                if (isnumvar.shuzu0 == "")
                {
                    description = experiences.Substring(SETCHANGE);
                    zhiwei = location2full(zwfenge, description, null);
                    if (zhiwei != null)
                    {
                        dr1["title"] = zhiwei;
                    }
                }
                else
                {
                    string csadad = "";
                    int setnum = 0;
                    // Consumes dates as long as each one found is not earlier than this entry's
                    // start. DateTime.Parse throws FormatException for a matched string it cannot
                    // read under the current culture.
                    while (DateTime.Parse(isnumvar.shuzu0) >= DateTime.Parse(netchar2.shuzu0))
                    {
                        type = 1;
                        isnumvar = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                        i = isnumvar.shuzu2 + i;
                        // Since i already includes shuzu2, isss = old i + shuzu1 - 1, the absolute
                        // index just before the new date's first digit.
                        isss = isnumvar.shuzu1 + i - isnumvar.shuzu2 - 1;
                        setnum = i;
                        // This takes at most a 20-character substring, shorter near the end of
                        // the text.
                        netchar3 = NET2workEX(experiences.Substring(i, Math.Min(20, experiences.Length - i)), netchar2.shuzu2 - netchar2.shuzu1, netchar2.shuzu0.Length, dataReg1, dataReg2);
                        setnum = setnum + netchar3.shuzu2;
                        netchar = Netchar(experiences.Substring(setnum, Math.Min(20, experiences.Length - setnum)), fenge2);
                        setnum = setnum + netchar.shuzu2;
                        if (csadad == "")
                        {
                            csadad = netchar.shuzu0 + " " + csadad;
                        }
                        if (i - SETCHANGE + isss < experiences.Length)
                        {
                            string stext = experiences.Substring(isss, i - SETCHANGE);
                        }
                        else
                        {
                            string stext = experiences.Substring(isss);
                        }
                        // NETworkEX reports shuzu1 as 0 both for a date at the very start and for
                        // no date at all. Either case makes the rest of the text this entry's
                        // description and ends the parse with this as the last row.
                        if (isnumvar.shuzu1 == 0)
                        {
                            description = experiences.Substring(SETCHANGE);
                            // Line breaks count as spaces when the description is split into words.
                            textvarArray = Regex.Replace(description, "\r|\n", " ").Split(' ');
                            dr1["title"] = twopossi(zwfenge, zw1fenge, description, textvarArray);
                            dr1["description"] = description;
                            dt.Rows.Add(dr1);
                            return dt;
                        }
                    }
                    // type 0 means the next date was earlier than the start date, so the
                    // description stops right before it (shuzu1 characters). type 1 cuts the
                    // description before the last date consumed in the loop, by that date's
                    // length.
                    if (type == 0)
                    {
                        description = experiences.Substring(SETCHANGE, isnumvar.shuzu1);


                    }
                    else if (type == 1)
                    {
                        description = experiences.Substring(SETCHANGE, i - SETCHANGE - isnumvar.shuzu0.Length);

                    }
                    // Rewinding to isss lets the next pass find that date as its start date; the
                    // loop's i++ lands on its first digit.
                    if (isss != 0)
                    {
                        i = isss;
                    }
                }
                // The title is taken from a zwfenge label in the description, else from the first
                // token containing any zw1fenge keyword.
                textvarArray = Regex.Replace(description, "\r|\n", " ").Split(' ');
                dr1["title"] = twopossi(zwfenge, zw1fenge, description, textvarArray);
                dr1["description"] = description;
                dt.Rows.Add(dr1);
            }
            return dt;
        }

        /// <summary>
        /// 将匹配到的简历文本进入各个判断
        /// </summary>
        /// <param name="fulltext">无格式简历全文</param>
        /// <returns>简历全文转换为对象返回</returns>
        public static jiexiPersume test(string fulltext)
        {
            HtmlToText htmltotext = new HtmlToText();
            HtmlToText2n htmltotext2 = new HtmlToText2n();
            htmltotext2.Convert(fulltext);
            fulltext = htmltotext.Convert(fulltext);
            // ls1 keeps the line breaks that some section labels given to EXfull include, such as
            // "教育经历\n"; the normalised copy below loses them.
            string ls1 = fulltext;
            // All whitespace becomes spaces, both colon forms become spaces, and a space goes
            // before each opening parenthesis. This splits labels, values and bracketed notes into
            // separate tokens; runs of spaces yield empty tokens.
            fulltext = Regex.Replace(fulltext, "\\s", " ");
            fulltext = fulltext.Replace("/r/n", " ");
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");
            string ls = fulltext;
            string[] fulltextvar = ls.Split(' ');
            // Each array is tried in order by its helper, so earlier entries take priority.
            string[] namevar = new string[] { "姓名", "姓   名", "候选人 ", "name1", "name" };
            string[] sexvar = new string[] { "男", "女" };
            string[] city = new string[] { "现住地", "居住地", "所在地", "住址", "现居" };
            string[] citytwo = new string[] { "期望工作地区", "期望工作地", "目标地点", "期望地点", "意向地区" };
            string[] zwenge = new string[] { "岁" };
            string[] zwenge2 = new string[] { "出生年月", "年龄" };
            string[] jg = new string[] { "户\u3000口", "户口", "户 口", "籍贯", "籍 贯", "户籍" };
            string[] jjingyan = new string[] { "年工作经验", "年以上" };
            string[] jjingyan2 = new string[] { "工作年限" };
            string[] xz = new string[] { "目标薪资", "期望薪资", "期望月薪", "期望薪资", "基本工资" };
            string[] xy = new string[] { "所在行业", "期望行业", "希望行业", "行业", "行 业" };
            string[] zw = new string[] { "所任职位", "目标职能", "期望职位", "推荐职位", "职能", "期望从事职业", "职 位" };
            string[] hyzk = new string[] { "已婚", "未婚" };
            // Dates are month then year (dataReg1) or year then month (dataReg2), joined by '-',
            // space, '/' or '.'. Months run 1–12, optionally zero-padded, and years 1900–2099.
            Regex dataReg1 = new Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");
            string[] fenge = new string[] { "--", "--", " - ", "-", "～", "—" };
            string[] fenge1 = new string[] { "： ", "\u00A0", " ", "\r", "\n","（","(" };
            string[] fenge2 = new string[] { " ", "\u00A0", "\r", "\n" };
            string[] fenge3 = new string[] { " ", "。 ", "\u00A0", "\r", "\n" };
            string[] zw1fenge = new string[] { "职位名称", "职位名称" };
            string[] zw2fenge = new string[] { "助理", "顾问", "工程师", "负责人", "经理", "主管", "教师", "销售", "行政", "后勤", "CEO" };
            string[] fenge4 = new string[] { "教育经历\n", "教育经历\r", "教育背景", "教育经历" };
            string[] fenge5 = new string[] { "培训经历", "自我评价", "语言能力", "技能", "工作经验" };
            string[] fenge6 = new string[] { "项目经验\n", "项目经验\r", "项目经历", "项目经验" };
            string[] fenge7 = new string[] { "教育经验", "自我评价", "语言能力" };
            string[] fenge8 = new string[] { "工作经验  ", "工作经验\r", "工作经历" };
            string[] fenge9 = new string[] { "教育经历", "自我评价", "项目经验  ", "项目经验\n", "项目经历" };
            string[] fenge10 = new string[] { "学校", "学\u3000校", "学 校", "毕业院校" };
            string[] fenge11 = new string[] { "专业", "专\u3000业", "专 业" };
            string[] fenge12 = new string[] { "博士", "MBA", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
            string[] fenge13 = new string[] { "英语很流利", "英语较流利", "英语不流利", "日语精通", "日语熟练", "日语一般", "英语良好", "英语（良好）"
                                              ,"英语（一般）","日语（良好）","日语（一般）","英语、","英文可以","英语四级","英语六级"};
            string[] fulltextvar1 = fulltext.Split(' ');
            string[] ss = null;
            jiexiPersume person = new jiexiPersume();
            // sex is "男" if that character occurs anywhere in the text, else "女" if that one does,
            // else "".
            person.sex = baohanvar(sexvar, fulltext);
            person.yuyan = baohanvar(fenge13, fulltext);
            person.xinzi = location2full(xz, fulltext, ss);
            person.marrige = baohanvar(hyzk, fulltext);
            // Phone and email are matched against the space-split tokens, so each must form a
            // whole token.
            person.phone = phonevar(fulltextvar1);
            person.email = emailvar(fulltextvar1);
            person.location = location2full(city, fulltext, ss);
            person.city = location2full(citytwo, fulltext, ss);
            person.dateOfBirth = twopossi(zwenge2, zwenge, fulltext, fulltextvar1);
            person.chineseName = twopossiName(namevar, fulltext, fulltextvar1);
            person.jjingyan = twopossi(jjingyan2, jjingyan, fulltext, fulltextvar1);
            person.hukou = location2full(jg, fulltext, null);
            person.school = location2full(fenge10, fulltext, ss);
            person.major = location2full(fenge11, fulltext, ss);
            person.degree = baohanvar(fenge12, fulltext);
            // Sections are cut from ls1, each running from a heading to the nearest terminator
            // from the next list; for example, work experience runs from 工作经历 up to 教育经历 or 项目经历.
            person.schoolexperience = EXfull(fenge4, ls1, fenge5);
            person.projectexperience = EXfull(fenge6, ls1, fenge7);
            person.workexperience = EXfull(fenge8, ls1, fenge9);
            person.industry = location2full(xy, fulltext, ss);
            person.zhineng = location2full(zw, fulltext, ss);
            // Arguments shift by position. test's dash list becomes workEX's fenge1 (date
            // separators for NETworkEX), fenge1 becomes the company separators, and fenge2 the
            // title separators. zw1fenge becomes the title labels and zw2fenge the job keywords.
            DataTable ssss = workEX(person.workexperience, fenge, fenge1, fenge2, fenge3, zw1fenge, zw2fenge, dataReg1, dataReg2);
            person.dt = ssss;

            return person;
        }
        /// <summary>
        /// 匹配精确位置类
        /// </summary>
        public class Point
        {
            /// <summary>
            /// 值
            /// </summary>
            public string shuzu0;
            /// <summary>
            /// 开始
            /// </summary>
            public int shuzu1;
            /// <summary>
            /// 结束
            /// </summary>
            public int shuzu2;
            /// <summary>
            /// shuzu1 and shuzu2 are positions within the string the producing helper received, not
            /// within the whole resume, so callers add them to their own offsets.
            /// </summary>
            public Point(string shuzu0, int shuzu1, int shuzu2)
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }
        }
    }
}
