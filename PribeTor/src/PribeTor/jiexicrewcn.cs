/*
 * Pulls résumé fields out of HTML text into a jiexiPersume object. test converts the HTML to text,
 * keeps one copy with its line breaks for cutting sections, and flattens another into
 * space-separated text and tokens for single-value lookups. Values come from keyword lists, from
 * the text after a label (bounded by findend) or from pattern matches on tokens. The experience
 * section is split into lines and turned into a DataTable by jidongwork; workEX builds the same
 * columns from unsplit text using a moving cursor and Point results.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Data;
namespace PribeTor
{
    public class jiexicrewcn
    {
        /// <summary>
        /// Returns the first entry of arr, in array order rather than text order, that occurs
        /// anywhere in bfulltext, or an empty string when none does. For sex {"男","女"}, a text
        /// containing both returns "男" even if "女" comes first in the text.
        /// </summary>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            int i = -1;
            string zhiname = "";
            for (int y = 0; y < arr.Length; y++)
            {
                i = bfulltext.IndexOf(arr[y]);
                if (i != -1)
                {
                    zhiname = arr[y];
                    return zhiname;
                }
            }
            return zhiname;
        }
        /// <summary>
        /// Walks the tokens in order and returns the first whole token that contains any Ivar
        /// entry; unlike baohanvar it returns null, not an empty string, when nothing matches. With
        /// Ivar {"年"} and tokens {"abc", "5年", "2010年"} the result is "5年".
        /// </summary>
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            string zhiname = "";
            for (int u = 0; u < textvar.Length; u++)
            {
                int i = -1;
                for (int y = 0; y < Ivar.Length; y++)
                {
                    i = textvar[u].IndexOf(Ivar[y]);
                    if (i != -1)
                    {
                        zhiname = textvar[u];
                        return zhiname;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first token that, with spaces removed, is 11 digits beginning with 1 and
        /// then 3, 4, 5, 7 or 8, such as "13812345678"; "12812345678" fails on its second digit.
        /// Returns null when no token qualifies.
        /// </summary>
        public static string phonevar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                if (bfulltextvar[i].Length >= 11)
                {
                    string phone = bfulltextvar[i];
                    phone = phone.Replace(" ", "");
                    Regex reg1 = new Regex("^1[34578][0123456789]\\d{8}$");
                    if (reg1.IsMatch(phone))
                    {
                        return phone;
                    }
                }
            }
            return null;
        }
        public static string emailvar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                string phone = bfulltextvar[i];
                phone = phone.Replace(" ", "");
                Regex reg1 = new Regex("^\\s*([A-Za-z0-9_-]+(\\.\\w+)*@(\\w+\\.)+\\w{2,5})\\s*$");
                if (reg1.IsMatch(phone))
                {
                    return phone;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the smallest index at or after Istart where any Iarry string occurs, or
        /// ffulltext.Length when none occurs. For "ab cd\nef" with Istart 1 and Iarry {"\n", " "},
        /// "\n" is at 5 and " " at 2, so the result is 2.
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            int end = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string temp = Iarry[i];
                int endtemp = ffulltext.IndexOf(temp, Istart);
                if (endtemp < end && endtemp != -1)
                {
                    end = endtemp;
                }
            }
            return end;
        }
        /// <summary>
        /// location2full signals that there is no label or no value with a single space. Only then
        /// does this fall back to the first token that contains an Imiddle entry, so the result is
        /// null when both lookups fail.
        /// </summary>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            string jjingyan = location2full(Ifront, ffulltext, null);
            if (jjingyan == " ")
            {
                jjingyan = baohanvar2(Imiddle, fulltextvar);
                return jjingyan;
            }
            return jjingyan;
        }
        /// <summary>
        /// Reads the value after a name label. When the label is absent, it falls back to the first
        /// token among the first 95 that consists only of CJK ideographs and is 2 or 3 characters
        /// long. Returns the single-space string when both fail.
        /// </summary>
        public static string twopossiName(string[] named, string text, string[] textvar)
        {
            string prenamed = location2full(named, text, null);
            if (prenamed == " ")
            {
                for (int y = 0; y < 95 && y < textvar.Length; y++)
                {
                    Regex chinese = new Regex("^[一-龥]+$");
                    Regex English = new Regex("^[A-Za-z]+$");
                    Regex number = new Regex("^[0-9]*$");
                    if (chinese.IsMatch(textvar[y]))
                    {
                        if (textvar[y].Length == 3 || textvar[y].Length == 2)
                        {
                            prenamed = textvar[y];
                            return prenamed;
                        }
                    }
                }
            }
            return prenamed;
        }
        /// <summary>
        /// For the first label in location that occurs, the section starts one character past the
        /// label's end. It stops at the nearest endtipe terminator found from the label's second
        /// character on. Returns the single-space string when no label occurs.
        /// </summary>
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            string EXFulltext = " ";
            int end = -1;
            for (int y = 0; y < location.Length; y++)
            {
                int start = bfulltextvar.IndexOf(location[y]);
                if (endtipe == null)
                {
                    EXFulltext = bfulltextvar.Substring(start + location[y].Length + 1);
                    return EXFulltext;
                }
                if (start != -1&& endtipe != null)
                {
                    end = findend(start + 1, endtipe, bfulltextvar);
                    // The +1 skips one separator character after the label. A label of length 4 at
                    // index 10 gives d = 15, and a terminator at 40 yields Substring(15, 25).
                    int d = start + location[y].Length + 1;
                    EXFulltext = bfulltextvar.Substring(d, end - d);
                    return EXFulltext;
                }
            }
            return EXFulltext;
        }
        /// <summary>
        /// Finds the first label that occurs, then moves forward to the first character after it
        /// that is a CJK ideograph, an ASCII letter or a digit, so spaces and punctuation between
        /// label and value are dropped. The value runs from there to the nearest terminator. If a
        /// label has no such character after it, the next label is tried; the single-space string
        /// means nothing was found.
        /// </summary>
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            string EXFulltext = " ";
            int end = 0;
            for (int y = 0; y < location.Length; y++)
            {
                int start = bfulltextvar.IndexOf(location[y]);
                if (start != -1)
                {
                    for (int g = start + location[y].Length; g < bfulltextvar.Length; g++)
                    {
                        Regex chinese = new Regex("^[一-龥]+$");
                        Regex English = new Regex("^[A-Za-z]+$");
                        Regex number = new Regex("^[0-9]*$");
                        string stemp = bfulltextvar[g].ToString();
                        if (chinese.IsMatch(stemp) || English.IsMatch(stemp) || number.IsMatch(stemp))
                        {
                            EXFulltext = bfulltextvar[g] + EXFulltext;
                            if (endtipe != null)
                            {
                                end = findend(g + 1, endtipe, bfulltextvar);
                                // findend returns the text length when no terminator follows; the
                                // value then ends at the first whitespace instead.
                                if (end == bfulltextvar.Length)
                                {
                                    string[] tempendtipe = new string[]
                                    {
                                        " ",
                                        "\r",
                                        "\n"
                                    };
                                    end = findend(g + 1, tempendtipe, bfulltextvar);
                                    EXFulltext = bfulltextvar.Substring(g, end - g);
                                    return EXFulltext;
                                }
                                EXFulltext = bfulltextvar.Substring(g, end - g);
                                return EXFulltext;
                            }
                            else
                            {
                                // Without terminators the value ends at the first space, CR or LF,
                                // or at the end of the text. For "现居住地  北京市 朝阳区", g is 6 and the
                                // next space is at 9, so the value is "北京市".
                                string[] tempendtipe = new string[] { " ", "\r", "\n" };
                                end = findend(g + 1, tempendtipe, bfulltextvar);
                                EXFulltext = bfulltextvar.Substring(g, end - g);
                                return EXFulltext;
                            }
                        }
                    }
                }
            }
            return EXFulltext;
        }
        /// <summary>
        /// Carries one match result. shuzu0 is the matched text, shuzu1 the offset where it starts,
        /// and shuzu2 the offset the caller adds to its cursor; both offsets are relative to the
        /// string searched. An empty shuzu0 with both offsets 0 means no match.
        /// </summary>
        public class Point
        {
            public string shuzu0;
            public int shuzu1;
            public int shuzu2;
            public Point(string shuzu0, int shuzu1, int shuzu2)//构造函数。
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }

        }
        /// <summary>
        /// Finds the first ASCII letter, or CJK ideograph other than 至 and 今, that has a fenge
        /// separator somewhere after it. Returns the text from that character up to the separator,
        /// or an empty Point when no position qualifies.
        /// </summary>
        public static Point Netchar(string text, string[] fenge)
        {
            Point thepointd = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex chinese = new Regex("^[一-龥]+$");
                Regex English = new Regex("^[A-Za-z]+$");
                // && binds tighter than ||, so the 至/今 exclusion applies only to ideographs and
                // any ASCII letter qualifies.
                if (chinese.IsMatch((text.Substring(i, 1))) &&
                    text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今" || English.IsMatch(text.Substring(i, 1)))
                {
                    int[] startnum = findstr(i, text.Length, text, fenge);
                    // findstr returns {0, 0} when no separator is found, which fails the
                    // startnum[0] - i > 0 test. For "(2)ABC Ltd, x" with fenge {","}, i is 3 and
                    // "," is at 10, giving "ABC Ltd" with shuzu1 3 and shuzu2 10.
                    if (i < text.Length && i + startnum[0] - i < text.Length && startnum[0] - i > 0)
                    {
                        thepointd.shuzu0 = text.Substring(i, startnum[0] - i);
                        thepointd.shuzu1 = i;
                        thepointd.shuzu2 = startnum[0];
                        return thepointd;
                    }
                }
            }
            return thepointd;
        }
        public static bool panduan(string leixing, string text)
        {
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns {position, position + separator length} for the earliest occurrence of any
        /// Regvar string at or after startnum. On a tie the earlier array entry wins. For "ab, cd;
        /// e" with {";", ","}, ";" at 6 is recorded first, then "," at 2 replaces it, giving {2,
        /// 3}.
        /// </summary>
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // Only positions below 2000 count; if every occurrence is at 2000 or later, or there
            // is none, the result stays {0, 0}.
            int JKstart = 2000;
            int[] shuzu = new int[2];
            for (int i = 0; i < Regvar.Length; i++)
            {
                int pos = text.IndexOf(Regvar[i], startnum);
                if (pos != -1 && JKstart > pos)
                {
                    JKstart = pos;
                    shuzu[0] = JKstart;
                    shuzu[1] = Regvar[i].Length + pos;
                }
            }
            return shuzu;
        }
        /// <summary>
        /// At each digit it takes the text up to the nearest fen1ge separator and removes spaces.
        /// It returns the first candidate that matches either date pattern, with shuzu1 at the
        /// digit and shuzu2 at the separator. With separator " ", "x 2010.05 至" yields "2010.05", 2
        /// and 9.
        /// </summary>
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {

            Point thepoint = new Point("", 0, 0);
            string preWorkExs = "";
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                if (IsNum(missingexperincess[i].ToString()))
                {
                    int[] startnum = findstr(i, i + 10, missingexperincess, fen1ge);
                    if (startnum[0] - i > 0)
                    {
                        preWorkExs = missingexperincess.Substring(i, startnum[0] - i);
                    }
                    string thedate = preWorkExs.Replace("/r", "");
                    thedate = preWorkExs.Replace(" ", "");
                    if (dataReg1.IsMatch(thedate) || dataReg2.IsMatch(thedate))
                    {
                        thepoint.shuzu0 = thedate;
                        thepoint.shuzu1 = i;
                        thepoint.shuzu2 = startnum[0];
                        return thepoint;
                    }
                }

            }
            return thepoint;
        }

        /// <summary>
        /// True only for a string of decimal digits whose first character is 0-9, so for the single
        /// characters passed here it means 0-9 exactly.
        /// </summary>
        public static bool IsNum(string Str)
        {
            bool result = false;
            string pattern = @"^[0-9]\d*$";

            if (System.Text.RegularExpressions.Regex.IsMatch(Str, pattern))
            {
                result = true; // 是整数
            }
            else
            {
                result = false; // 不是整数
            }
            return result;
        }
        /// <summary>
        /// At each digit it gathers the run of digits, spaces, '-', '/' and '.' that follows, then
        /// strips spaces, full-width colons and the sequences "/r" and "/n". It returns the first
        /// run that matches either date pattern; when a run fails, scanning resumes at the next
        /// character inside it.
        /// </summary>
        public static Point NET2workEX(string missingexperincess, int datelenth, int date2lenth, Regex dataReg1, Regex dataReg2)
        {
            Point thepoint = new Point("", 0, 0);
            string preWorkExs = "";
            string preWorkI = "";
            int endposition = 0;
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                // workEX passes the span length of the start date here, so a tail shorter than
                // that span is not searched.
                if (missingexperincess.Length - i < datelenth)
                {
                    return thepoint;
                }
                if (IsNum(missingexperincess[i].ToString()) && missingexperincess[i] != ' ')
                {
                    preWorkExs = "";
                    preWorkI = "";
                    for (int j = i; j < missingexperincess.Length; j++)
                    {
                        if (!IsNum(missingexperincess[j].ToString()) && missingexperincess[j] != ' ' && missingexperincess[j] != '-' && missingexperincess[j] != '/' && missingexperincess[j] != '.')
                        {
                            break;
                        }
                        preWorkExs = preWorkExs + missingexperincess[j];
                        endposition = j;
                    }
                    string temp = preWorkExs.Replace("/r", "");
                    temp = temp.Replace("/n", "");
                    temp = temp.Replace("：", "");
                    temp = temp.Replace(" ", "");
                    for (int j = 0; j < temp.Length; j++)
                    {
                        Regex number = new Regex("^[0-9]*$");
                        if (!number.IsMatch(temp.Substring(j, 1)) && temp[j] != '-' && temp[j] != '/' && temp[j] != '.')
                        {
                            break;
                        }
                        preWorkI = preWorkI + temp[j];
                    }
                    if (dataReg1.IsMatch(preWorkI) || dataReg2.IsMatch(preWorkI))
                    {
                        thepoint.shuzu0 = preWorkI;
                        thepoint.shuzu1 = i;
                        // For " 2012/03 x", the run "2012/03 " covers indices 1 to 8, so shuzu1 is
                        // 1 and shuzu2 is 7.
                        thepoint.shuzu2 = endposition - 1;
                        return thepoint;
                    }
                }
            }
            return thepoint;
        }
        /// <summary>
        /// Each pass reads a start date, an end date within the next 20 characters, and a company
        /// and title within the next 30, moving i by each Point's shuzu2. It then looks ahead for
        /// the next start date to bound the description and adds one row. The loop ends when no
        /// start date remains.
        /// </summary>
        public static DataTable workEX(string experiences, string[] fenge1, string[] fenge2, string[] fenge3, string[] fenge4, string[] zwfenge, string[] zw1fenge, Regex dataReg1, Regex dataReg2)
        {
            Point thepointc = new Point("", 0, 0);
            Point thepointp = new Point("", 0, 0);
            Point thepointq = new Point("", 0, 0);
            Point thepointt = new Point("", 0, 0);
            DataTable dt = new DataTable("datatable");
            dt.Columns.Add("start", typeof(string));
            dt.Columns.Add("end", typeof(string));
            dt.Columns.Add("company_name", typeof(string));
            dt.Columns.Add("description", typeof(string));
            dt.Columns.Add("title", typeof(string));
            dt.Columns.Add("is_current", typeof(string));
            string isworktille = "";
            int QQQ = 0;
            string[] array = null;
            for (int i = 0; i < experiences.Length; i++)
            {

                DataRow dr = dt.NewRow();
                string workExs = "";
                QQQ = 0;
                string ss = experiences.Substring(i);
                thepointt = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                // Offsets are relative to Substring(i), so a date at offset 5 whose separator is
                // at 12 moves i from 0 to 12.
                i = i + thepointt.shuzu2;
                string ssss = experiences.Substring(i);
                // The window is 20 characters, or the rest of the text when less remains, so
                // Substring stays in range.
                if (i + 20 < experiences.Length)
                {
                    thepointq = NET2workEX(experiences.Substring(i, 20), thepointt.shuzu2 - thepointt.shuzu1, thepointt.shuzu0.Length, dataReg1, dataReg2);
                }
                else
                {
                    thepointq = NET2workEX(experiences.Substring(i), thepointt.shuzu2 - thepointt.shuzu1, thepointt.shuzu0.Length, dataReg1, dataReg2);
                }
                i = i + thepointq.shuzu2;
                string JKJKJK = experiences.Substring(i);
                if (i + 30 < experiences.Length)
                {
                    thepointc = Netchar(experiences.Substring(i, 30), fenge2);
                    i = i + thepointc.shuzu2;
                    thepointp = Netchar(experiences.Substring(i, Math.Min(30, experiences.Length - i)), fenge3);
                    i = i + thepointp.shuzu2;
                }
                else
                {
                    thepointc = Netchar(experiences.Substring(i, experiences.Length - i), fenge2);
                    i = i + thepointc.shuzu2;
                    thepointp = Netchar(experiences.Substring(i, experiences.Length - i), fenge3);
                    i = i + thepointp.shuzu2;
                }
                int last = 0;
                if (thepointt.shuzu0 == "")
                {
                    break;
                }
                if (thepointq.shuzu0 == "")
                {
                    dr["start"] = thepointt.shuzu0;
                    dr["end"] = "至今";
                    dr["is_current"] = "1";
                }
                else if (thepointq.shuzu0 != "")
                {
                    dr["start"] = thepointt.shuzu0;
                    dr["end"] = thepointq.shuzu0;
                }
                dr["company_name"] = thepointc.shuzu0;
                dr["title"] = thepointp.shuzu0;
                int ikk = i;
                // The next start date marks where this entry's text stops; when there is none, the
                // description runs to the end of the text.
                Point thepointT = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                if (thepointT.shuzu0 == "")
                {
                    workExs = experiences.Substring(ikk);
                    isworktille = jiexicrewcn.location2full(zwfenge, workExs, null);
                    if (isworktille != null)
                    {
                        dr["title"] = isworktille;
                    }
                }
                else
                {

                    string strtemp = "";
                    int strplace = 0;
                    // While the next date found is not earlier than this entry's start, it is
                    // absorbed into this entry, the cursor moves past it, and the search repeats.
                    while (DateTime.Parse(thepointT.shuzu0) >= DateTime.Parse(thepointt.shuzu0))
                    {
                        QQQ = 1;
                        thepointT = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                        i = thepointT.shuzu2 + i;
                        last = thepointT.shuzu1 + i - thepointT.shuzu2 - 1;
                        strplace = i;
                        thepointq = NET2workEX(experiences.Substring(i, Math.Min(20, experiences.Length - i)), thepointt.shuzu2 - thepointt.shuzu1, thepointt.shuzu0.Length, dataReg1, dataReg2);
                        strplace = strplace + thepointq.shuzu2;
                        thepointc = Netchar(experiences.Substring(strplace, Math.Min(20, experiences.Length - strplace)), fenge2);
                        strplace = strplace + thepointc.shuzu2;
                        if (strtemp == "")
                        {
                            strtemp = thepointc.shuzu0 + " " + strtemp;
                        }
                        if (i - ikk + last < experiences.Length)
                        {
                            string elseTemp = experiences.Substring(last, i - ikk);
                        }
                        else
                        {
                            string elseTemp = experiences.Substring(last);
                        }
                        // Offset 0 is also what an empty result reports. Either way, the rest of
                        // the text from ikk becomes this row's description and the table is
                        // returned at once.
                        if (thepointT.shuzu1 == 0)
                        {
                            workExs = experiences.Substring(ikk);
                            array = Regex.Replace(workExs, "\r|\n", " ").Split(new char[] { ' ' });
                            dr["title"] = jiexicrewcn.twopossi(zwfenge, zw1fenge, workExs, array);
                            dr["description"] = workExs;
                            dt.Rows.Add(dr);
                            return dt;
                        }
                    }

                    // If the loop never ran, i still equals ikk, so shuzu1 is the length of this
                    // entry's text. Otherwise the text is cut at i minus the length of the last
                    // date found.
                    if (QQQ == 0)
                    {
                        workExs = experiences.Substring(ikk, thepointT.shuzu1);
                    }
                    else if (QQQ == 1)
                    {
                        workExs = experiences.Substring(ikk, i - ikk - thepointT.shuzu0.Length);
                    }
                    // last is one position before the last date found, so after the for loop's i++
                    // the next pass starts on that date.
                    if (last != 0)
                    {
                        i = last;
                    }


                }
                // Line breaks count as spaces when the description is split into words.
                array = Regex.Replace(workExs, "\r|\n", " ").Split(new char[] { ' ' });
                // twopossi reads a zwfenge label in the description, or else takes the first word
                // that contains a zw1fenge entry; this replaces the title read earlier.
                dr["title"] = jiexicrewcn.twopossi(zwfenge, zw1fenge, workExs, array);
                dr["description"] = workExs;
                dt.Rows.Add(dr);




            }
            return dt;
        }

        /// <summary>
        /// Turns experience lines into rows. A line whose first 年, 月 and 至 appear in that order
        /// opens an entry, and the lines after it supply the title, the company and labelled
        /// description fields joined by tabs.
        /// </summary>
        public static DataTable jidongwork(string[] jidongfulltextvar, Regex dataReg1, Regex dataReg2)
        {
            DataTable dt = new DataTable("datatable");
            dt.Columns.Add("start", typeof(string));
            dt.Columns.Add("end", typeof(string));
            dt.Columns.Add("company_name", typeof(string));
            dt.Columns.Add("description", typeof(string));
            dt.Columns.Add("title", typeof(string));
            dt.Columns.Add("is_current", typeof(string));
            for (int i = 0; i < jidongfulltextvar.Length; i++)
            {
                DataRow dr1 = dt.NewRow();
                string value = jidongfulltextvar[i];
                int yearPos = value.IndexOf("年");
                int monthPos = value.IndexOf("月");
                int toPos = value.IndexOf("至");
                if (toPos > monthPos && monthPos > yearPos && yearPos > -1)
                {
                    dr1["start"] = value.Substring(0, toPos);
                    // For "2015年3月至2016年1月", the start is "2015年3月" and the end is "2016年1月".
                    dr1["end"] = value.Substring(toPos + 1, (value.Length - toPos - 1));
                    dr1["is_current"] = "0";
                    // Each branch reads only the lines that exist; a date on the last line gets an
                    // empty title.
                    if (i + 2 >= jidongfulltextvar.Length)
                    {
                        dr1["company_name"] = "";
                        dr1["title"] = i + 1 < jidongfulltextvar.Length ? jidongfulltextvar[i + 1] : "";
                    }
                    else if (i + 3 >= jidongfulltextvar.Length)
                    {

                        dr1["company_name"] = jidongfulltextvar[i + 2];
                        dr1["title"] = jidongfulltextvar[i + 1];
                    }
                    else if (i + 4 >= jidongfulltextvar.Length)
                    {
                        dr1["company_name"] = jidongfulltextvar[i + 2];
                        dr1["title"] = jidongfulltextvar[i + 1];
                        dr1["description"] = "船舶类型：" + jidongfulltextvar[i + 3];

                    }
                    else if (i + 5 >= jidongfulltextvar.Length)
                    {
                        dr1["company_name"] = jidongfulltextvar[i + 2];
                        dr1["title"] = jidongfulltextvar[i + 1];
                        dr1["description"] = "船舶类型：" + jidongfulltextvar[i + 3] + "\t" + "总吨/马力：" + jidongfulltextvar[i + 4];
                    }
                    else
                    {
                        dr1["company_name"] = jidongfulltextvar[i + 2];
                        dr1["title"] = jidongfulltextvar[i + 1];
                        dr1["description"] = "船舶类型：" + jidongfulltextvar[i + 3] + "\t" + "总吨/马力：" + jidongfulltextvar[i + 4] + "\t" + "所在公司：" + jidongfulltextvar[i + 5];
                    }
                    // Together with i++, this skips to the fourth line after the date line, so
                    // lines used for description fields are checked again as possible date lines.
                    i = i + 3;
                    dt.Rows.Add(dr1);
                }
            }

            return dt;
        }
        /// <summary>
        /// Single-value fields read the flattened text or its tokens, while sections read the
        /// converted text with its line breaks kept.
        /// </summary>
        public static jiexiPersume test(string fulltext)
        {
            HtmlToText htmlConvert = new HtmlToText();
            HtmlToText2n htmlConvert2n = new HtmlToText2n();
            htmlConvert2n.Convert(fulltext);
            fulltext = htmlConvert.Convert(fulltext);
            // caitest keeps the text before whitespace is flattened, so section cuts and the later
            // split on "\r\n" still see line breaks.
            string caitest = fulltext;
            // Whitespace and both colon forms become spaces, so a label is separated from its
            // value only by characters that location2full skips.
            fulltext = Regex.Replace(fulltext, @"\s", " ");
            fulltext = fulltext.Replace(@"/r/n", " ");
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");

            // Runs of spaces leave empty tokens; the phone and email patterns do not match these.
            string[] engFulltextvar = fulltext.Split(' ');

            string[] Name = new string[] { "姓 名" };

            string[] sex = new string[] { "男", "女" };

            string[] location = new string[] { "现居住地" };

            string[] datebirth = new string[] { "出生日期" };

            string[] high = new string[] { "身 高" };

            string[] hukou = new string[] { "籍 贯" };

            string[] jingyan = new string[] { "年", "年以上" };

            string[] xinzi = new string[] { "要求月薪", "期望薪资", "期望月薪", "基本工资" };

            string[] hanlp = new string[] { "所在行业", "期望行业", "希望行业", "行业", "行 业" };

            string[] zhiwei = new string[] { "职位" };

            string[] marriage = new string[] { "已婚", "未婚" };

            // The year runs from 1900 to 2099, followed by '-', ' ', '/' or '.', then a month of
            // 1-9 or 01-12; "2010.05" matches.
            Regex hangHai = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");

            Regex hangmm = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])[- /.]([1-9]|[0-3][0-9])$");

            string[] schoolEXEX = new string[] { "专业培训" };

            string[] xxxEndchar = new string[] { "Previous " };

            string[] projectEx = new string[] { "持有证书" };

            string[] situation = new string[] { "联系方式" };

            string[] workEx = new string[] { "航海经历" };

            string[] qitaEX = new string[] { "持有证书", "自我评价", "项目经验  ", "项目经验\n", "项目经历" };

            string[] school = new string[] { "毕业学校" };

            string[] major = new string[] { "专 业", "专\u3000业", "专 业" };

            string[] degree = new string[] { "博士", "MBA", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };

            string[] language = new string[] { "英语一般", "英语很流利", "英语较流利", "英语不流利", "日语精通", "日语熟练", "日语一般", "英语良好", "英语（良好）", "英语（一般）", "日语（良好）", "日语（一般）", "英语、", "英文可以" };



            jiexiPersume all = new jiexiPersume();
            all.sex = baohanvar(sex, fulltext);
            all.yuyan = baohanvar(language, fulltext);
            all.marrige = baohanvar(marriage, fulltext);
            all.phone = phonevar(engFulltextvar);
            all.email = emailvar(engFulltextvar);
            string[] infoEX = null;



            all.location = location2full(location, fulltext, infoEX);//当前居住地
            string[] infoEX22 = null;
            all.dateOfBirth = location2full(datebirth, fulltext, infoEX22);//出生日期
            all.chineseName = twopossiName(Name, fulltext, engFulltextvar);
            all.jjingyan = baohanvar2(jingyan, engFulltextvar);
            all.hukou = location2full(hukou, fulltext, null);
            all.city = "身高" + location2full(high, fulltext, null);
            string[] infoEX6 = null;
            all.school = jiexicrewcn.location2full(school, fulltext, infoEX6);
            string[] infoEX33 = null;
            all.major = jiexicrewcn.location2full(major, fulltext, infoEX33);

            all.degree = baohanvar(degree, fulltext);
            all.schoolexperience = jiexicrewcn.EXfull(schoolEXEX, caitest, xxxEndchar);

            all.projectexperience = jiexicrewcn.EXfull(projectEx, caitest, situation);
            all.workexperience = jiexicrewcn.EXfull(workEx, caitest, qitaEX);
            // A missing section gives the single line " ", which jidongwork skips because it holds
            // no 年.
            string[] thearry = all.workexperience.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            all.xinzi = jiexicrewcn.location2full(xinzi, fulltext, infoEX);
            all.industry = location2full(hanlp, fulltext, infoEX);
            all.zhineng = location2full(zhiwei, fulltext, infoEX);
            all.dt = jiexicrewcn.jidongwork(thearry, hangHai, hangmm);


            return all;
        }
    }
}
