/*
 * Turns an HTML résumé into a jiexiPersume record. test converts the page to text twice: it
 * flattens one copy into space-separated tokens and keeps the other with its line breaks, then
 * fills each field using dictionary arrays of labels and keywords. Short fields come from keyword
 * containment (baohanvar, baohanvar2), from the first value after a label (location2full, which
 * uses findend to find the nearest end marker), or from whole-token regexes for phone and email.
 * EXfull slices each section between a start heading and the nearest end heading after it. workEX
 * then cuts the work section into one DataTable row per dated entry, using riqi to spot entry
 * headers. Every method is static and no state is shared; failure shows up as sentinel returns,
 * mostly a single space.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
namespace PribeTor
{
    /// <summary>
    /// Not-found results differ by helper: location2full, EXfull and twopossiName give a single
    /// space, baohanvar gives an empty string, and baohanvar2, phonevar and emailvar give null, so
    /// callers must test for the matching sentinel.
    /// </summary>
    public class jiexizhilian
    {
        /// <summary>
        /// Carries a matched substring in shuzu0, the index where it starts in shuzu1 and the index
        /// of the separator that ended it in shuzu2; Netchar and NETworkEX return it as "", 0, 0
        /// when nothing matched.
        /// </summary>
        public class Point
        {
            public string shuzu0;
            public int shuzu1=0;
            public int shuzu2;

            public Point(string shuzu0, int shuzu1, int shuzu2)
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }
        }

        /// <summary>
        /// 判断文本包含词典域
        /// </summary>
        /// <param name="arr">词典域</param>
        /// <param name="bfulltext">文本</param>
        /// <returns>包含的词</returns>
        public static string baohanvar(string [] arr,string bfulltext)
        {
            int a = -1;
            string r="";
            // Dictionary order decides the winner, not position in the text: with arr {男, 女}, a
            // text containing both yields 男 even when 女 appears first.
            for (int i = 0; i < arr.Length; i++)
            {
                a = bfulltext.IndexOf(arr[i]);
                if (a != -1)
                {
                    r = arr[i];
                    return r;
                }
            }
            return r;
        }

        /// <summary>
        /// The outer loop runs over tokens, so the earliest token containing any dictionary word
        /// wins, and the whole token is returned rather than the word; for example, word 岁 and
        /// tokens {abc, 28岁} give 28岁. Returns null when nothing matches.
        /// </summary>
        public static string baohanvar2(string [] Ivar,string[] textvar)
        {
            string r = "";
            for (int i = 0; i < textvar.Length; i++)
            {
                int a = -1;
                for (int te = 0; te < Ivar.Length; te++)
                {
                    a = textvar[i].IndexOf(Ivar[te]);
                    if (a != -1)
                    {
                        r = textvar[i];
                        return r;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 分割出手机
        /// </summary>
        /// <param name="bfulltextvar"></param>
        /// <returns></returns>
        public static string phonevar(string [] bfulltextvar)
        {
            // Returns the first token that, once spaces are removed, is exactly 11 digits: a 1,
            // then 3, 4, 5, 7 or 8, then nine more digits. Tokens shorter than 11 characters are
            // skipped; null when none qualifies.
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
            if (bfulltextvar[i].Length>=11)
            {
                string s=bfulltextvar[i];
                s = s.Replace(" ", "");
                Regex dataReg1 = new Regex(@"^1[34578][0123456789]\d{8}$");
                if (dataReg1.IsMatch(s))
                {
                    return s;
                }
            }
            }
            return null;
        }


        /// <summary>
        /// 找到email
        /// </summary>
        /// <param name="bfulltextvar"></param>
        /// <returns></returns>
        public static string emailvar(string[] bfulltextvar)
        {
            // Returns the first token that, with spaces removed, is a whole address: a local part
            // of letters, digits, _ or - with optional dotted parts, then @, one or more dot-ended
            // labels and a final part of 2 to 5 word characters; null when none does.
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                 string s=bfulltextvar[i];
                s = s.Replace(" ", "");
                Regex dataReg1 =new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (dataReg1.IsMatch(s))
                {
                    return s;
                }
            }
            return null;
        }

        /// <summary>
        /// 查找其中最近的文本key
        /// </summary>
        /// <param name="Istart">起始位置</param>
        /// <param name="Iarry">域</param>
        /// <param name="ffulltext">文本</param>
        /// <returns>key的位置</returns>
        public static int findend(int Istart,string[] Iarry,string ffulltext)
        {
            // Starting from the text length means that when no term occurs at or after Istart the
            // caller gets the rest of the text, so the result is never -1. Example: text
            // ab<cd_files/ with terms {_files/, <} and Istart 0 gives 2. Istart must not exceed
            // the text length, because String.IndexOf throws for a larger start index.
            int iend = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string a = Iarry[i];
                int p2 = ffulltext.IndexOf(a,Istart);
                if (p2<iend&&p2!=-1)
                {
                    iend=p2;
                }
            }
            return iend;
        }

        /// <summary>
        /// 如果一个key出现多遍的情况
        /// </summary>
        /// <param name="Ifront">经验</param>
        /// <param name="Imiddle">学历</param>
        /// <param name="ffulltext">text</param>
        /// <param name="fulltextvar">数组</param>
        /// <returns></returns>
        public static string twopossi(string[] Ifront,string[] Imiddle,string ffulltext,string [] fulltextvar)
        { 
            // Tries the label form first, reading the value after a front word such as 工作年限. Only
            // the single-space sentinel triggers the fallback, which returns the first token
            // containing a middle word such as 年工作经验, or null.
            string r = location2full(Ifront, ffulltext, null);
            if (r==" ")
            {
                r=baohanvar2(Imiddle,fulltextvar);
                return r;
            }
            return r;
 
        }

        public static string twopossiName(string [] named,string text,string [] textvar)
        {
            string r = " ";
            if (r == " ")
            {
                // Checks at most the first 95 tokens and takes the first one made only of
                // characters in the 一 to 龥 range and exactly two or three characters long;
                // otherwise the single-space sentinel is returned.
                for (int i = 0; i < 95&& i < textvar.Length; i++)
                {
                    Regex dataReg1 = new Regex(@"^[一-龥]+$");
                    new Regex(@"^[A-Za-z]+$");
                    new Regex(@"^[0-9]*$");
                    if (dataReg1.IsMatch(textvar[i]))
                    {
                        if (textvar[i].Length==3|| textvar[i].Length == 2)
                        {
                            r=textvar[i];
                            return r;
                        }
                    }
                }
            }
            return r;
        }


        /// <summary>
        /// 找到位置的下一个位置
        /// </summary>
        /// <param name="location">标志位</param>
        /// <param name="bfulltextvar">文本</param>
        /// <param name="endtipe">标志位结束的域</param>
        /// <returns></returns>
        public static string EXfull(string[] location, string bfulltextvar,string [] endtipe)
        {
            string returnvar = " ";
            int p2 = -1;
            // Headings are tried in array order and the first one present wins, even when a later
            // heading appears earlier in the text.
            for (int i = 0; i < location.Length; i++)
            {
                int p1 =bfulltextvar.IndexOf(location[i]);
                if (endtipe==null)
                {
                    // With no end terms the section runs to the end of the text, skipping the
                    // heading and the one character after it.
                    returnvar = bfulltextvar.Substring(p1 + location[i].Length + 1);
                    return returnvar;
                }
                if (p1 != -1 && endtipe != null)
                {
                    // Searching from p1 + 1 finds the nearest end heading after this heading; when
                    // none exists findend returns the text length, so the section runs to the end.
                    p2 = findend(p1 + 1, endtipe, bfulltextvar);
                    // The + 1 drops the one character right after the heading, such as a
                    // line-break character. For example, heading 工作经历 at index 0 gives varstart 5.
                    int varstart = p1 + location[i].Length + 1;
                    returnvar = bfulltextvar.Substring(varstart, p2 - varstart);
                    return returnvar;
                }
            }
            return returnvar;

        }

        /// <summary>
        /// 找到头部位置的下一个位置
        /// </summary>
        /// <param name="location">头部位置</param>
        /// <param name="bfulltextvar">文本</param>
        /// <returns></returns>
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            string returnvar = " ";
            Regex dataReg1 = new Regex(@"^[一-龥]+$");
            Regex dataReg2 = new Regex(@"^[A-Za-z]+$");
            Regex dataReg3 = new Regex(@"^[0-9]*$");
            int p2 = 0;
            for (int i = 0; i < location.Length; i++)
            {
                int p1 = bfulltextvar.IndexOf(location[i]);
                // If a label is present but no letter, digit or ideograph follows it, the scan
                // finishes without returning and the next label is tried.
                if (p1 != -1)
                {
                    // Scans forward from the end of the label past spaces and punctuation to the
                    // first CJK ideograph, ASCII letter or digit; that character starts the value.
                    for (int t = p1 + location[i].Length; t < bfulltextvar.Length; t++)
                    {
                        string temp = bfulltextvar[t].ToString();
                        if (dataReg1.IsMatch(temp) || dataReg2.IsMatch(temp) || dataReg3.IsMatch(temp))
                        {
                            returnvar = bfulltextvar[t] + returnvar;
                            if (endtipe != null)
                            {
                                // With end terms the value runs from its first character to the
                                // nearest end term or the end of the text. In test this reads the
                                // text between a start marker and the next < or _files/.
                                p2 = findend(t+1, endtipe, bfulltextvar);
                                if (p2==-1)
                                {
                                    string [] endtipe2 ={" ","\r","\n"};
                                    p2 = findend(t + 1,endtipe2, bfulltextvar);
                                    returnvar = bfulltextvar.Substring( t, p2 - t);
                                    return returnvar;
                                }
                                returnvar = bfulltextvar.Substring(t, p2 - t);
                                return returnvar;
                            }
                            else
                            {
                                // Without end terms the value stops at the next space, \r or \n.
                                // For example, once colons have become spaces, 期望月薪 8000-10000元/月
                                // followed by a space yields 8000-10000元/月.
                                string[] endtipe2 = { " ", "\r", "\n" };
                                p2 = findend(t + 1, endtipe2, bfulltextvar);
                                returnvar = bfulltextvar.Substring(t, p2 - t);
                                return returnvar;
                            }

                        }
                    }

                }
            }
            return returnvar;
        }

        /// <summary>
        /// 对工作经验进行分割
        /// </summary>
        /// <param name="text">工作经验</param>
        /// <param name="fenge">分隔符</param>
        /// <returns></returns>
        public static Point Netchar(string text,string [] fenge)
        {
            // Returns the first run that begins at an ASCII letter or at an ideograph other than 至
            // or 今 and ends at the nearest fenge separator. For example, text 2015至今 Acme|Dev with
            // fenge {|} gives Acme, 7, 11.
            Point returnv = new Point("",0,0);
            
            for (int i = 0; i < text.Length; i++)
            {
                Regex dataReg1 = new Regex(@"^[一-龥]+$");
                Regex dataReg2 = new Regex(@"^[A-Za-z]+$");
                // && binds tighter than ||, so the 至 and 今 exclusions apply only to ideographs and
                // any ASCII letter qualifies.
                if (dataReg1.IsMatch(text.Substring(i,1))&&text.Substring(i, 1)!="至"&&text.Substring(i,1)!="今"||dataReg2.IsMatch(text.Substring(i,1)))
                { 
                    int[] iar = findstr(i, text.Length, text, fenge);
                    int startnum = iar[0];
                    // findstr reports 0 when no separator follows, so startnum - i > 0 also
                    // rejects that case, and the scan moves on to the next character.
                    if (i < text.Length && i + startnum - i < text.Length && startnum - i > 0)
                    {
                        returnv.shuzu0 = text.Substring(i, startnum - i);
                        returnv.shuzu1 = i;
                        returnv.shuzu2 = startnum;
                        return returnv;
                    }
                }
            }
            return returnv;
        }

        /// <summary>
        /// Culture-sensitive containment test; an empty leixing gives true, because IndexOf of an
        /// empty string returns 0.
        /// </summary>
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
            // Keeps the earliest occurrence at or after startnum across all terms, giving its
            // start in [0] and its exclusive end in [1]. valu starts at 2000, so only matches
            // before index 2000 count. A tie keeps the earlier term because the comparison is
            // strict, and with no match both stay 0. For example, text 2015.03 - 2018.06 with
            // terms { - } gives {7, 10}.
            int valu = 2000; int i;
            int[] temp = new int[2];
            for (i = 0; i < Regvar.Length; i++)
            {
                int p = text.IndexOf(Regvar[i], startnum);
                if (p != -1 && valu > p)
                {
                    valu = p;
                    temp[0] = valu;
                    temp[1] = Regvar[i].Length + p;
                }
            }
            return temp;
        }
        /// <summary>
        /// 分割时间段
        /// </summary>
        /// <param name="missingexperincess"></param>
        /// <param name="fen1ge"></param>
        /// <returns></returns>
        public static Point  NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge,Regex dataReg1,Regex dataReg2,int lastEX)
        {   
            // Starting at each digit, takes the text up to the nearest fen1ge separator, strips
            // its spaces and returns it with its start and separator positions once it matches
            // dataReg1 or dataReg2.
            Point returnv = new Point("",0,0);
                string shuzu0 = "";
                for (int i = 0; i < missingexperincess.Length; i++)
                {
                    if (IsNum(missingexperincess[i].ToString()))
                    { 
                    int[] iar = findstr(i, i + 10, missingexperincess, fen1ge);
                    int startnum = iar[0];
                    // When no separator follows this digit, shuzu0 keeps the candidate from an
                    // earlier digit, and that candidate is tested again.
                    if (startnum -i > 0)
                    {
                         shuzu0= missingexperincess.Substring(i, startnum - i);
                        }
                    string kong = shuzu0.Replace("/r", "");
                    kong = shuzu0.Replace(" ", "");
                    if (dataReg1.IsMatch(kong) || dataReg2.IsMatch(kong))
                    {
                    returnv.shuzu0 = kong;
                    returnv.shuzu1 = i;
                    returnv.shuzu2 = startnum;
                    return returnv;
                    }
                    }
            }
            return returnv;

        }
        /// <summary>
        /// 判断是否0-9
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static bool IsNum(string Str)
        {
            // Accepts only non-empty all-digit strings; for the single characters callers pass,
            // only 0 to 9 qualify.
            bool result = false;
            string reg = "^[0-9]\\d*$";
            if (System.Text.RegularExpressions.Regex.IsMatch(Str, reg))
            {
                result = true;
            }
            else
            { result = false; }
            return result;
        }

        /// <summary>
        /// 写法是否符合要求
        ///  /// </summary>
        /// <param name="varstring"></param>
        /// <param name="dataReg1"></param>
        /// <param name="dataReg2"></param>
        /// <returns></returns>
        public static bool riqi(string varstring,Regex dataReg1,Regex dataReg2)
        {
            // Only the first seven characters are tested, against dataReg2. With test's year-first
            // pattern, 2015.03 - … passes but 2015.3 - … fails, because its seventh character is a
            // space. Strings shorter than 7 characters give false.
            if (varstring.Length >= 7)
            {
                string timenum = varstring.Substring(0, 7);
                 if (dataReg2.IsMatch(timenum))
                {
                return true;
                }
                else { return false; }
            }
            return false; 
        }

        /// <summary>
        /// 处理workEX
        /// </summary>
        /// <param name="experiences">experiences</param>
        /// <returns></returns> 
        public static DataTable workEX(string experiences,Regex dataReg1,Regex dataReg2)
        {
            Point v1 = new Point("", 0, 0);
            Point wwt = new Point("", 0, 0);
            DataTable dtexperience = new DataTable("datatable");
            dtexperience.Columns.Add("start", typeof(string));
            dtexperience.Columns.Add("end", typeof(string));
            dtexperience.Columns.Add("company_name", typeof(string));
            dtexperience.Columns.Add("description", typeof(string));
            dtexperience.Columns.Add("title", typeof(string));
            dtexperience.Columns.Add("is_current", typeof(string));
            // Splitting on \r\n keeps empty lines, so offsets such as p1 + 2 and p1 + 4 count
            // blank lines too.
            string[] workarray = experiences.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // Holds the line index of each entry header. At most 10 are recorded, so the 11th slot
            // stays 0 and array[i + 1] always exists.
            int[] array = new int[11];
            int leix = 0;
            string wotemp="";
            // Stopping at Length - 2 guarantees that line p1 + 2 exists for the title lookup.
            // After a hit, i += 2 plus the loop increment resumes the search three lines later.
            for (int i = 0; i < workarray.Length-2; i++)
            {
                string temp = workarray[i];
                if (riqi(temp, dataReg1, dataReg2) && leix < 10)
                {
                    array[leix] = i;
                    leix++;
                    i += 2;
                }
            }
            for (int i = 0; i < leix; i++)
            {
                DataRow dr1 = dtexperience.NewRow();
                    int p1 = array[i];
                    int dianoli = 0;
                    int p2 = 0;
                    // start is the seven-character date that riqi already matched, for example
                    // 2015.03.
                    dr1["start"] = workarray[p1].Substring(0,7);
                        int zhijin=-1;
                        zhijin=workarray[p1].IndexOf("至今");
                        p2 = workarray[p1].IndexOf("-");
                        // A dated end is the eight characters after the first hyphen. That needs
                        // at least 17 characters, as in 2015.03 - 2018.06, where the hyphen is at
                        // 8 and the end spans indices 9 to 16. Lines containing 至今, with no
                        // hyphen, or shorter than 17 characters are recorded as 至今.
                        if (workarray[p1].Length >= 17 && zhijin==-1 && p2 != -1)
                        {
                            wotemp = workarray[p1].Substring(p2 + 1, 8);
                            dr1["end"]  =wotemp;
                        }
                        else
                        {
                            dr1["end"] = "至今";
                        }
                    // The title is the part of the second line after the header that comes before
                    // the first |, or the whole line when there is no |.
                    dianoli = workarray[p1+2].IndexOf("|");
                    if (dianoli != -1) { 
                        dr1["title"] = workarray[p1 + 2].Substring(0, dianoli);
                    }
                    else
                    {
                        dianoli = workarray[p1 + 2].IndexOf("|");
                        if (dianoli != -1)
                        {
                            dr1["title"] = workarray[p1 + 2].Substring(0, dianoli);
                        }
                        else
                        {
                            dr1["title"] = workarray[p1 + 2];
                        }
                    }
                    dianoli = workarray[p1].IndexOf("（");
                    // When a full-width （ follows the dates, the company is the text between the
                    // dates and it, starting nine characters past the hyphen for a dated end and
                    // four for 至今. For 2015.03 - 2018.06 Acme（…, the hyphen is at 8, so the
                    // company runs from index 17 up to the （.
                    if (dianoli!=-1&& dianoli >p2+9)
                    {
                        if (dr1["end"] != (object)"至今")
                        {
                            dr1["company_name"] = workarray[p1].Substring(p2 + 9, dianoli - p2 - 9);
                        }
                        else { dr1["company_name"] = workarray[p1].Substring(p2 + 4, dianoli - p2 - 4); }
                    }
                    else
                    {
                        // Without （, the first space ends the company, but only if it lies beyond
                        // p2 + 9; otherwise company_name stays unset.
                        dianoli = workarray[p1].IndexOf(" ");
                        if (dianoli != -1&& workarray[p1].Length>p2+9&&dianoli> p2+9)
                        {
                             if (dr1["end"] != (object)"至今")
                        {
                            dr1["company_name"] = workarray[p1].Substring(p2 + 9, dianoli - p2 - 9);
                        }
                             else { dr1["company_name"] = workarray[p1].Substring(p2 + 3, dianoli - p2 - 3); }
                        }
                    }
                    // is_current is "1" for entries ending in 至今, else "0".
                    dr1["description"] ="";
                    dr1["is_current"] = dr1["end"].ToString() == "至今" ? "1" : "0";
                    // A zero here means no later header, because headers recorded after the first
                    // sit at index 3 or more. It is replaced by the line count so the last entry's
                    // description runs to the end.
                    if (array[i+1]==0)
                    {
                        array[i+1] = workarray.Length;
                    }
                    for (int j = p1 + 4; j < array[i+1] - 1; j++)
                    {
                        if (workarray[j]!="")
                        {
                            dr1["description"] += "\r\n" + workarray[j];
                        }
                    }
                    // When no company was found on a header line of at least 18 characters, a
                    // second layout is assumed: the company is the line two below, the title is
                    // the header from index 18 on, and the description is rebuilt.
                    if ((dr1.IsNull("company_name") || (string)dr1["company_name"] == "") && workarray[p1].Length >= 18)
                    {
                        dr1["description"] = "";
                        dr1["company_name"] = workarray[p1+2];
                        dr1["title"] = workarray[p1].Substring(18);

                        for (int j = p1 + 8; j < array[i + 1] - 2; j++)
                        {
                            if (workarray[j] != "")
                            {
                                dr1["description"] += "\r\n" + workarray[j];
                            }
                        }
                    }
                    dtexperience.Rows.Add(dr1);
            }
            return dtexperience;
        }

        public static jiexiPersume test(string fulltext)
        {
            HtmlToText changeword = new HtmlToText();
            HtmlToText2n changeword2n = new HtmlToText2n();
            // This conversion is used only for the name lookup with the < and _files/ end markers.
            string fulltext2n=changeword2n.Convert(fulltext);
            
            fulltext = changeword.Convert(fulltext);
            // Keeps the converted text with its line breaks for EXfull, because several headings
            // end in \r and workEX splits on \r\n.
            string backfull2n = fulltext;
            // Every whitespace character becomes a space, so the flat copy holds no line breaks.
            fulltext = System.Text.RegularExpressions.Regex.Replace(fulltext, @"\s", " ");
            fulltext = fulltext.Replace("/r/n", " ");
            // Colons become spaces so that a label and its value are separated, which lets
            // location2full skip to the value.
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            // Inserting a space before each opening parenthesis separates bracketed notes into
            // their own tokens.
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");
            // Consecutive spaces produce empty tokens, which the token-based helpers scan without
            // matching.
            string[] fulltextvar = fulltext.Split(' ');
            ////dictionary area


            string[] chinesenamestart = { "智联简历-", "fc6699cc", "pfd=#" };
            string[] chinesenameend = { "<", "_files/" };
            string[] sex = { "男", "女", "Male", "Female" };
            string[] residency = { "Residency", "现居住地" };
            string[] DesiredLocation = { "Desired Location", "期望工作地区","期望工作地点" };
            string[] dateofbirth = { "Age", "岁" };
            string[] hukou = { "Hukou", "户口所在地","户口" };
            string[] jingyan = { "years", "年工作经验" , "年以上" };
            string[] jingyanjingyan = { "工作年限"};
            string[] desiredsalary = { "Desired Salary", "期望薪水" , "期望月薪" };
            string[] desiredindustry = { "Desired Industry", "期望从事行业" };
            string[] desiredposition = { "Desired Position", "期望从事职业" };
            string[] marriagestatus = { "已婚", "未婚","Unmarried"," Married" };
            // dataReg1 is month-first, for example 03/2015; dataReg2 is year-first, for example
            // 2015.03. Both accept years 1900 to 2099, months 1 to 12 with an optional leading
            // zero, and a -, space, / or . separator.
            Regex dataReg1 = new Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");
            string[] schoolexperiencestart = { "Education\r", "教育经历", "教育经历\r" , "教育背景" , "教育经历" };
            string[] schoolexperienceend = { "Training\r", "Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies" , "培训经历"  , "求职意向" , "个人评价" , "证书及奖项"   , "语言能力"  , "专业技能", "工作经验" };
            string[] projectexperiencestart = { "Project Experience\r", "技能专长\r", "项目经验\r", "项目经历" ,"项目经验" };
            string[] projectexperienceend = { "Education\r", "Training","Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies" , "培训经历\r"  , "自我评述\r"  , "语言能力" };
            string[] workexperiencestart = { "Work Experience", "工作经历"  };
            string[] workexperienceend = { "Project Experience\r", "Education\r", "Training\r", "Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies", "项目经历" , "教育经历"  , "求职意向" , "个人评价" , "证书及奖项"   , "自我评述"  };
            string[] major = { "专业"};
            string[] degree = { "博士", "Bachelor", "MBA" , "Associate" , "Master" , "Doctor" , "EMBA" , "Secondary Specialized" , "Skilled Workers Training" , "Senior High School" , "Junior High School" ,  "硕士", "本科", "大专" , "中专" , "中技" , "高中" , "初中" };
            string[] language = { "英语精通", "英语一般", "普通话一般","粤语一般","普通话精通","粤语精通"};


            //processing
            fulltextvar = fulltext.Split(new char[] { ' ' });
            // A null end list makes location2full stop each value at the next whitespace.
            string[] hei = null;
            //myresume
            jiexiPersume myresume = new jiexiPersume();
            //myresume  line
            myresume.sex = baohanvar(sex, fulltext);
            myresume.yuyan = baohanvar(language, fulltext);
            myresume.xinzi = location2full(desiredsalary, fulltext, hei);
            myresume.marrige=baohanvar(marriagestatus, fulltext);

            myresume.phone = phonevar(fulltextvar);
            myresume.email = emailvar(fulltextvar);
            ///////line2
            myresume.location = location2full(residency, fulltext, hei);
            myresume.city = location2full(DesiredLocation, fulltext, hei);
            // The first token containing Age or 岁 is split on / and searched again, keeping only
            // the piece that holds the word. A null first result becomes one empty piece, and the
            // second search then returns null.
            myresume.dateOfBirth = baohanvar2(dateofbirth, fulltextvar);
            string[] birthvar = (myresume.dateOfBirth ?? "").Split(new char[] { '/' });
            myresume.dateOfBirth = baohanvar2(dateofbirth, birthvar);
            //////line3
    
            myresume.chineseName = location2full(chinesenamestart, fulltext2n, chinesenameend);
            if (myresume.chineseName==" ")
            {
                myresume.chineseName = twopossiName(chinesenamestart, fulltext, fulltextvar);
            }
            myresume.jjingyan = twopossi(jingyanjingyan, jingyan, fulltext, fulltextvar);
            myresume.hukou = location2full(hukou, fulltext,null);

            ////area
            myresume.major = location2full(major, fulltext, hei);
            myresume.degree = baohanvar(degree, fulltext);
            ////line year name major
            myresume.schoolexperience = EXfull(schoolexperiencestart, backfull2n, schoolexperienceend);
            fulltextvar = myresume.schoolexperience.Split(new char[] { ',' });
            // A comma layout with more than three parts puts the school in part 1 and the major in
            // part 2; otherwise a layout split on non-breaking spaces with more than four parts
            // uses parts 2 and 4. Either one overwrites the label-based major.
            if (fulltextvar.Length>3)
            {
                    myresume.major = fulltextvar[2];
                    myresume.school = fulltextvar[1];
            }
            else
            {
                fulltextvar = myresume.schoolexperience.Split(new char[] { '\u00A0' });
                if (fulltextvar.Length > 4)
                {
                    myresume.major = fulltextvar[4];
                    myresume.school = fulltextvar[2];
                }
            }


            ////area
            myresume.projectexperience = EXfull(projectexperiencestart, backfull2n, projectexperienceend);
            myresume.workexperience = EXfull(workexperiencestart, backfull2n, workexperienceend);

            //////line +area
            myresume.industry = location2full(desiredindustry, fulltext, hei);
            myresume.zhineng = location2full(desiredposition, fulltext, hei);
            // When no work heading was found, EXfull's single space gives workEX one line, no
            // headers and an empty table.
            DataTable dtexperience=workEX(myresume.workexperience, dataReg1, dataReg2);
            myresume.dt = dtexperience;
            return myresume ;
        }
    }
}
