/*
 * Collects static text-matching helpers for extracting resume fields, many identical to those in
 * jiexilinkin, plus phone extraction, string replacement and space tidying. An instance method
 * turns a list of TWork records into a DataTable. The keyword helpers baohanvar, baohanvar3,
 * baohanvar4 and baohanvarEnd differ only in what they return once a keyword is found.
 * location2full and EXfull slice a value after a label, with findend locating its end; phone3 cuts
 * a candidate after a label, and phonevar2 keeps its digits and separators as classed by Iszimu.
 * No method keeps state between calls.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using HtmlAgilityPack;


public class baohanvarcs
{
    /// <summary>
    /// 将時间生成datatable
    /// </summary>
    /// <param name="array"></param>
    /// <returns></returns>
    public DataTable toWorkTable(ArrayList array)
    {
        // A null list gives null rather than an empty table.
        if (array == null)
        {
            return null;
        }
        DataTable tabel = new DataTable("datatable");
        tabel.Columns.Add("start", typeof(String));
        tabel.Columns.Add("end", typeof(String));
        tabel.Columns.Add("company_name", typeof(String));
        tabel.Columns.Add("description", typeof(String));
        tabel.Columns.Add("title", typeof(String));
        tabel.Columns.Add("is_current", typeof(String));

        // Each element is cast to TWork, so any other element type throws InvalidCastException;
        // is_current is always left empty.
        foreach (TWork w in array)
        {
            DataRow dr = tabel.NewRow();
            dr["start"] = w.strBegin; ;
            dr["end"] = w.strEnd;
            dr["company_name"] = w.strCompany;
            dr["description"] = w.strDetail;
            dr["title"] = w.strTitle;
            dr["is_current"] = "";
            tabel.Rows.Add(dr);
        }
        return tabel;
    }

    /// <summary>
    /// 包含属性
    /// </summary>
    /// <param name="arr">关键字数组</param>
    /// <param name="bfulltext">要寻找的数组</param> 
    /// <returns></returns>
    public static string baohanvar(string[] arr, string bfulltext)
    {
        // First keyword in arr order found in the text, else an empty string.
        int a = -1;
        string ss = "";
        for (int i = 0; i < arr.Length; i++)
        {
            a = bfulltext.IndexOf(arr[i]);
            if (a != -1)
            {
                ss = arr[i];
                return ss;
            }
        }
        return ss;
    }
    /// <summary>
    /// 包含属性
    /// </summary>
    /// <param name="arr">关键字数组</param>
    /// <param name="bfulltext">要寻找的数组</param> 
    /// <returns></returns>
    public static string baohanvar4(string[] arr, string bfulltext)
    {
        // Like baohanvar, except that when the first keyword found equals the whole text apart
        // from surrounding whitespace, it returns "-1". E.g. {"本科"} gives "-1" for " 本科 " and "本科"
        // for "本科学历".
        int a = -1;
        string ss = "";
        for (int i = 0; i < arr.Length; i++)
        {
            a = bfulltext.IndexOf(arr[i]);
            if (a != -1)
            {
                ss = arr[i];
                if (ss.Trim() == bfulltext.Trim())
                {
                    return "-1";
                }
                return ss;
            }
        }
        return ss;
    }
    /// <summary>
    /// 包含属性
    /// </summary>
    /// <param name="arr">关键字数组</param>
    /// <param name="bfulltext">要寻找的数组</param> 
    /// <returns></returns>
    public static string baohanvarEnd(string[] arr, string bfulltext)
    {
        // A keyword counts only when its first occurrence starts at one of the last three
        // positions of the text. E.g. "男" in "张三 男" (length 4, index 3) passes, while in "男 张三" it
        // fails and the next keyword is tried.
        int a = -1;
        string ss = "";
        for (int i = 0; i < arr.Length; i++)
        {
            a = bfulltext.IndexOf(arr[i]);
            if (a != -1)
            {
                if (a + 1 == bfulltext.Length || a + 2 == bfulltext.Length || a + 3 == bfulltext.Length)
                {
                    ss = arr[i];
                    return ss;
                }
            }
        }
        return ss;
    }
    /// <summary>
    ///  包含属性2 
    /// </summary>
    /// <param name="arr">关键字数组</param>
    /// <param name="bfulltext">要寻找的数组</param> 
    /// <returns></returns>
    public static string baohanvar3(string[] arr, string bfulltext)
    {
        // Returns the whole text, not the keyword, as soon as any keyword occurs in it; otherwise
        // it returns an empty string.
        int a = -1;
        string ss = "";
        for (int i = 0; i < arr.Length; i++)
        {
            a = bfulltext.IndexOf(arr[i]);
            if (a != -1)
            {
                ss = bfulltext;
                return ss;
            }
        }
        return ss;
    }
    //包含属性
    //两个东西识别一样的  


    public static string baohanvar2(String[] Ivar, String[] textvar)
    {
        // Returns the first textvar entry containing any Ivar keyword, or null.
        string backstr = "";
        for (int i = 0; i < textvar.Length; i++)
        {
            int a = -1;
            for (int j = 0; j < Ivar.Length; j++)
            {
                a = textvar[i].IndexOf(Ivar[j]);
                if (a != -1)
                {
                    backstr = textvar[i];
                    return backstr;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 手机识别
    /// </summary>
    /// <param name="bfulltextvar"></param>
    /// <returns></returns>
    public static string phonevar(string[] bfulltextvar)
    {
        // Only spaces are removed here, so an entry passes only if it is then exactly 11 digits
        // starting with 1 and 3, 4, 5, 7 or 8; "138 1234 5678" passes, but "138-1234-5678" does
        // not.
        for (int k = 0; k < bfulltextvar.Length; k++)
        {

            if (bfulltextvar[k].Length >= 11)
            {
                string s = bfulltextvar[k];
                s = s.Replace(" ", "");
                //移动号码段：134,135,136,137,138,139,150,151,157,158,159,182,187,188 
                //联通号码段：130,131,132,152,155,156,185,186，145 
                // 电信号码段：133,153,180,189 
                Regex reg = new Regex(@"^1[34578][0123456789]\d{8}$");
                if (reg.IsMatch(s))
                {
                    return s;
                }
            }
        }
        return null;
    }
    public static string phone3(string[] Iphone, string fulltext)
    {
        // One Replace pass halves runs of spaces rather than collapsing them; e.g. four spaces
        // become two.
        fulltext = fulltext.Replace("  ", " ");
        for (int i = 0; i < Iphone.Length; i++)
        {
            int a = fulltext.IndexOf(Iphone[i]);
            if (a != -1)
            { //没有问题

                a += Iphone[i].Length;
                // From the label's end, the candidate runs up to the first letter found more than
                // 6 characters later. E.g. "Tel: 138-1234-5678 Email" with label "Tel:" yields "
                // 138-1234-5678 ", which phonevar2 turns into "138-1234-5678". If no such letter
                // follows, the next label is tried.
                for (int j = a; j < fulltext.Length; j++)
                {
                    if (Iszimu(fulltext[j]) == 0 && (j - a > 6))
                    {

                        string s = fulltext.Substring(a, j - a);
                        String[] s2 = new String[1] { s };
                        s = phonevar2(s2);
                        return s;
                    }
                }
            }
        }
        return "";
    }
    public static string phonevar2(string[] bfulltextvar)
    {
        // Keeps only characters that Iszimu classes as digits or listed separators, so hyphens and
        // brackets stay in the result. The first entry yielding more than 9 such characters is
        // returned, else null.
        for (int k = 0; k < bfulltextvar.Length; k++)
        { //没有问题
            string s = bfulltextvar[k];
            s = s.Replace(" ", "");
            string s2 = "";
            for (int i = 0; i < s.Length; i++)
            {
                if (Iszimu(s[i]) == 1)
                {
                    s2 += s[i];
                }
            }

            if (s2.Length > 9)
            {
                return s2;
            }
        }
        return null;
    }
    public static string emailvar(string[] bfulltextvar)
    {

        for (int k = 0; k < bfulltextvar.Length; k++)
        {
            string s = bfulltextvar[k];
            s = s.Replace(" ", "");

            Regex reg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
            if (reg.IsMatch(s))
            {
                return s;
            }
        }
        return null;
    }
    public static int findend(int Istart, string[] Iarry, string ffulltext)
    {
        // Returns the earliest index at or after Istart of any terminator, or the text length when
        // none occurs.
        int jj = ffulltext.Length;
        for (int i = 0; i < Iarry.Length; i++)
        {
            string a5 = Iarry[i];
            int t = ffulltext.IndexOf(a5, Istart);

            //取出第一个最靠前的值
            if (t < jj && t != -1)
            {
                jj = t;
            }
        }
        return jj;
    }
    //两种可能 （先拿专有词判断再用形状判断）

    public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar, string[] Iend)
    {
        // Here the label lookup uses the terminators Iend; a single-space result means not found
        // and triggers the keyword search over fulltextvar.
        string textstring = location2full(Ifront, ffulltext, Iend);
        if (textstring == " ")
        {
            textstring = baohanvar2(Imiddle, fulltextvar);
            return textstring;
        }
        return textstring;
    }
    public static string EXfull(string[] location, string bfulltextvar, string[] endtipe) //后面开始    [字段切割]
    {
        // Labels are tried in array order; a single space is returned when none occurs.
        string text = " ";
        int number = -1;
        for (int i = 0; i < location.Length; i++)
        {
            int xnumber = bfulltextvar.IndexOf(location[i]);
            // With endtipe null, the first label present is used and the rest of the text after
            // it is returned.
            if (xnumber != -1 && endtipe == null)
            {
                text = bfulltextvar.Substring(xnumber + location[i].Length + 1);
                return text;
            }
            else if (xnumber != -1 && endtipe != null)
            {
                number = findend(xnumber + 1, endtipe, bfulltextvar);
                int numberstart = xnumber + location[i].Length + 1;
                // If the terminator is fewer than two characters past numberstart, or there is
                // none at all, the value runs to the end of the text instead. E.g. "Experience: A
                // Co,x" with {","} yields ": A Co".
                if (number < bfulltextvar.Length && (number - numberstart) > 1)
                {
                    // The slice starts right after the label and runs up to the terminator.
                    text = bfulltextvar.Substring(numberstart - 1, number - numberstart + 1);//截取从y 到 z
                }
                else
                {
                    text = bfulltextvar.Substring(numberstart - 1);//截取从y 到 z

                }
                return text;
            }

        }
        return text;
    }

    //前面抓字段
    //找字段  
    public static Point Netchar(string text, string[] fenge)
    {
        // Finds the first CJK character (except 至 and 今) or ASCII letter with a fenge separator
        // after it, and returns the run, its start and the separator index, or ("", 0, 0).
        Point thisp = new Point("", 0, 0);

        for (int i = 0; i < text.Length; i++)
        {
            //中文的正则表达式 
            Regex reg0 = new Regex("^[\u4e00-\u9fa5]+$");
            Regex reg3 = new Regex("^[A-Za-z]+$");

            if ((reg0.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今"
                || (reg3.IsMatch(text.Substring(i, 1)))))//查看出现的时间
            {
                int[] thisml = findstr(i, text.Length, text, fenge);
                if (i < text.Length && i + thisml[0] - i < text.Length && thisml[0] - i > 0)
                {
                    thisp.shuzu0 = text.Substring(i, thisml[0] - i);
                    thisp.shuzu1 = i;
                    thisp.shuzu2 = thisml[0];
                    return thisp;
                }
            }
        }
        return thisp;
    }
    //判断是否属于某一种类型 按类型判断
    public static bool panduan(string leixing, string text)
    {
        // Tests for a substring; the string[] overload below tests for exact equality with an
        // array element instead.
        if (text.IndexOf(leixing) > -1)
        {
            return true;
        }
        return false;
    }
    //找分格符标志 
    public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
    {
        // Separators first found at index 2000 or later are not counted; result is {start, end} of
        // the earliest separator, or {0, 0}.
        int small = 2000;
        int[] result = new int[2];
        for (int j = 0; j < Regvar.Length; j++)
        {
            int Firstindex = text.IndexOf(Regvar[j], startnum);
            //查询比较小的值 
            if (Firstindex != -1 && small > Firstindex)
            {
                small = Firstindex;
                result[0] = small;
                result[1] = Regvar[j].Length + Firstindex;
            }
        }
        return result;
    }

    //是否全为数字
    public static bool IsNum(string Str)
    {
        // True only for one or more digits; an empty string gives false.
        bool r = false;
        if (System.Text.RegularExpressions.Regex.IsMatch(Str, @"^[0-9]\d*$"))
        {
            r = true;
        }
        else
        {
            r = false;
        }
        return r;
    }



    /// <summary>
    /// 是否包含字母返回 0
    /// 是否包含数字或分隔符返回 1
    /// 都不否会返回 3
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static int Iszimu(char s)
    {
        // Letters are tested first with char.IsLetter, which includes CJK characters, then
        // char.IsNumber, then the listed ASCII and full-width punctuation and the space. Anything
        // else, such as ',' or '@', gives 3.
        string ss = s.ToString();
        string[] kk = new string[19] { ".", "?", "-", "—", "―", " ", ":", "/", "(", ")", "[", "]", "–", "~", "－", "|", "：", "（", "）" };

        if (char.IsLetter(s))
        {
            return 0;
        }
        else if (char.IsNumber(s))
        {
            return 1;
        }
        for (int p = 0; p < kk.Length; p++)
        {
            if (kk[p] == ss)
            {
                return 1;
            }
        }

        return 3;
    }

    /// <summary>
    /// 字符串是否在数组中
    /// </summary>
    /// <param name="Iend"></param>
    /// <param name="zifuchuan"></param>
    /// <returns></returns>
    public static bool panduan(string[] Iend, string zifuchuan)
    {

        // True when any element equals zifuchuan exactly; every element is compared, even after a
        // match.
        int a = 0;
        for (int p = 0; p < Iend.Length; p++)
        {
            if (Iend[p] == zifuchuan)
            {
                a = 1;
            }
        }
        if (a == 0)
        {
            return false;
        }
        return true;
    }
    public static string location2full(string[] location, string bfulltextvar, string[] endtipe) //后面开始
    {

        // Slices the same way as jiexilinkin.location2full, except that the whitespace fallback
        // also stops at tabs; " " still means not found.
        string text = " ";
        int array = 0;


        array = bfulltextvar.IndexOf("“");
        for (int i = 0; i < location.Length; i++)
        {


            int first = bfulltextvar.IndexOf(location[i]);
            if (first != -1)
            {
                // The value starts at the first CJK character, ASCII letter or digit after the
                // label; e.g. "phone: 138 0000 0000,x" with label "phone" and {","} gives "138
                // 0000 0000".
                for (int j = first + location[i].Length; j < bfulltextvar.Length; j++)
                {
                    Regex reg0 = new Regex("^[\u4e00-\u9fa5]+$");
                    Regex reg3 = new Regex("^[A-Za-z]+$");
                    Regex reg4 = new Regex("^[0-9]*$");

                    string ss = bfulltextvar[j].ToString();

                    if (reg0.IsMatch(ss) || (reg3.IsMatch(ss)) || (reg4.IsMatch(ss)))
                    {
                        text = bfulltextvar[j] + text;

                        if (endtipe != null)
                        {
                            array = findend(j + 1, endtipe, bfulltextvar);
                            // findend returns the text length when no terminator follows; the
                            // value then ends at the first whitespace instead.
                            if (array == bfulltextvar.Length)
                            {
                                endtipe = new string[] { " ", "\r", "\n", "\t" };
                                array = findend(j + 1, endtipe, bfulltextvar);
                                text = bfulltextvar.Substring(j, array - j);//截取从y 到 z
                                return text;
                            }
                            text = bfulltextvar.Substring(j, array - j);//截取从y 到 z
                            return text;
                        }
                        endtipe = new string[] { " ", "\r", "\n", "\t" };
                        array = findend(j + 1, endtipe, bfulltextvar);
                        text = bfulltextvar.Substring(j, array - j);//截取从y 到 z
                        return text;


                    }
                }
            }
        }
        return text;
    }
    public static string replacevar(string[] Ichushivar, string[] Ijieguovar, string textstring)
    {
        // Replacements run in order on the running result, pairing Ichushivar[i] with
        // Ijieguovar[i], so a later pair can rewrite earlier output; e.g. {"a","b"} to {"b","c"}
        // turns "a" into "c". Ijieguovar needs at least as many entries.
        for (int i = 0; i < Ichushivar.Length; i++)
        {
            textstring = textstring.Replace(Ichushivar[i], Ijieguovar[i]);
        }
        return textstring;

    }
    public static string replacetoone(string[] Ichushivar, string jieguo, string textstring)
    {
        // Every pattern in Ichushivar is replaced by the same jieguo, one after another on the
        // running result.
        for (int i = 0; i < Ichushivar.Length; i++)
        {
            textstring = textstring.Replace(Ichushivar[i], jieguo);
        }
        return textstring;

    }
    public static string replacebigkongge(string textstring)
    {
        // These passes shrink runs of spaces toward two; e.g. eight spaces become four, then two.
        textstring = textstring.Replace("    ", "  ");
        textstring = textstring.Replace("    ", "  ");
        textstring = textstring.Replace("   ", "  ");
        textstring = textstring.Replace("   ", "  ");
        textstring = textstring.Replace("   ", "  ");

        string peichu = "";
        string houmian = "";
        // A double space right after an uppercase letter from B to Y (the comparisons are strict)
        // loses one space, so "B  C" becomes "B C". If the remainder would start with " 0", the
        // text is returned as it then stands.
        for (int i = 0; i < textstring.Length - 2; i++)
        {
            char aa = textstring[i + 2];

            if (aa.ToString() == " ")
            {
                if (textstring[i + 1].ToString() == " " && textstring[i] > 'A' && textstring[i] < 'Z')
                {
                    peichu = textstring.Substring(0, i + 1);
                    houmian = textstring.Substring(i + 2);

                    if (houmian.StartsWith(" 0", StringComparison.Ordinal)) return textstring;
                    textstring = peichu + houmian;

                }

            }
        }

        return textstring;

    }

    /// <summary>
    /// One work-history entry; toWorkTable copies strBegin, strEnd, strCompany, strDetail and
    /// strTitle into its columns, and every field starts as an empty string.
    /// </summary>
    public class TWork
    {
        public string strBegin = "";
        public string strEnd = "";
        public string strCompany = "";
        public string strTitle = "";
        public string strDetail = "";
        public string strCity = "";
        public string strGZ = "";
        public string strIndustry = "";
        public string strDept = "";
    }
    /// <summary>
    /// Netchar's result: shuzu0 is the text found, shuzu1 its start index and shuzu2 the index of
    /// the separator that ends it.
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
}
