/*
 * Pulls fields out of labelled Chinese résumé text and turns its work-experience section into a
 * list of entries. AnalysisMain keeps a raw copy for cutting sections with EXfull and a
 * whitespace-normalized copy for label lookups through location2full, twopossi, baohanvar,
 * phonevar and emailvar. The work section goes to workEX, which repeatedly finds a start date with
 * NETworkEX, an end date with NET2workEX, a company and a title with Netchar, and then a
 * description, writing one DataTable row per entry. Point carries a found string with positions
 * that callers add to their running index, and no state is kept between calls. The rows are
 * finally copied into TWork objects in an ArrayList.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections;
using BelteRix;
namespace PribeTor
{
    /// <summary>
    /// Result of a search: shuzu0 holds the text found, shuzu1 its start index and shuzu2 the end
    /// position the producing method reports, both relative to the string that method searched; a
    /// Point of ("", 0, 0) means nothing was found.
    /// </summary>
    public class Point
    {
        public string shuzu0;
        public int shuzu1;
        public int shuzu2;
        public Point(String shuzu0, int shuzu1, int shuzu2)
        {
            this.shuzu0 = shuzu0;
            this.shuzu1 = shuzu1;
            this.shuzu2 = shuzu2;
        }
    }
    public class TJAnalysis
    {
        //一个合集寻找测试字段是否 存在
        public string baohanvar(string[] arr, string bfulltext)
        {
            int weizhi = -1;
            string value = "";
            // Terms are tried in array order, so the first term listed that occurs anywhere in the
            // text wins, not the one appearing earliest in it; with none present the result is an
            // empty string.
            for (int i = 0; i < arr.Length; i++)
            {
                weizhi = bfulltext.IndexOf(arr[i]);
                if (weizhi != -1)
                {
                    value = arr[i];
                    return value;
                }
            }
            return value;
        }
        public string baohanvar2(string[] Ivar, string[] textvar)
        {
            string value = "";
            // The outer loop runs over the words, so the earliest word containing any term is
            // returned whole; null, not a space or an empty string, means no word matched, and
            // twopossi passes that null on.
            for (int j = 0; j < textvar.Length; j++)
            {
                int weizhi = -1;
                for (int i = 0; i < Ivar.Length; i++)
                {
                    weizhi = textvar[j].IndexOf(Ivar[i]);
                    if (weizhi != -1)
                    {
                        value = textvar[j];
                        return value;
                    }
                }
            }
            return null;
        }
      
        //寻找电话

        public string phonevar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                // The pattern requires exactly 11 digits starting with 1 and a second digit of 3,
                // 4, 5, 7 or 8 once spaces are removed, so 13912345678 passes while 12912345678
                // does not; the first matching token is returned, or null.
                if (bfulltextvar[i].Length >= 11)
                {
                    string dh1 = bfulltextvar[i];
                    dh1 = dh1.Replace(" ", "");
                    Regex r = new Regex("^1[34578][0123456789]\\d{8}$");
                    if (r.IsMatch(dh1) == true)
                    {
                        return dh1;
                    }
                }
            }
            return null;
        }

        //寻找Email
        public string emailvar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                string dh1 = bfulltextvar[i];
                dh1 = dh1.Replace(" ", "");
                //判断邮箱格式是否正确
                Regex r = new Regex("^\\s*([A-Za-z0-9_-]+(\\.\\w+)*@(\\w+\\.)+\\w{2,5})\\s*$");
                if (r.IsMatch(dh1) == true)
                {
                    return dh1;
                }
            }
            return null;
        }


        //查找最早出现的结束符位置
        public int findend(int Istart, string[] Iarry, string ffulltext)
        {
            // Starting from the text length means that no terminator is reported as
            // ffulltext.Length, which location2full tests for; otherwise the smallest index at or
            // after Istart wins, whatever the array order. Example: "ab;c,d" from 0 with "," and
            // ";" gives 2.
            int end1 = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string s0fs = Iarry[i];
                int neend = ffulltext.IndexOf(s0fs, Istart);
                if (neend < end1 && neend != -1)
                {
                    end1 = neend;
                }
            }

            return end1;
        }
        //几个 字段搜索抽取
        public string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            // location2full signals a miss with a single space, so only then is the word search
            // tried, and its null result is returned as it is.
            string s = location2full(Ifront, ffulltext, null);
            if (s == " ")
            {
                s = baohanvar2(Imiddle, fulltextvar);
                return s;
            }

            return s;
        }

        public string twopossiName(string[] named, string text, string[] textvar)
        {
            string s = location2full(named, text, null);
            if (s == " ")
            {


                for (int ee = 0; ee < 95; ee++)
                {
                    if (ee >= textvar.Length)
                    {
                        break;
                    }
                    //匹配汉字
                    Regex regEx = new Regex(@"^[\u4e00-\u9fa5]+$");
                    Regex regEx1 = new Regex(@"^[A-Za-z]+$");
                    Regex regEx2 = new Regex(@"^[0-9]*$");
                    if ((regEx.IsMatch(textvar[ee])) && (textvar[ee].Length == 3 || textvar[ee].Length == 2))
                    {
                        s = textvar[ee];
                        return s;
                    }

                }
            }
            return s;
        }
        //教育经历，自我评价 抽取
        public string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            // A single space is the miss value, as in location2full, returned when no label occurs
            // in the text.
            string s = " ";
            int end1 = -1;
            for (int i = 0; i < location.Length; i++)
            {
                // Labels are tried in array order and only the first occurrence of each counts, so
                // a label listed earlier wins even if another appears before it in the text.
                int weizhi = bfulltextvar.IndexOf(location[i]);
                // With no terminators, the first label present is used and the rest of the text
                // after it is returned.
                if (weizhi != -1 && endtipe == null)
                {
                    s = bfulltextvar.Substring(weizhi + location[i].Length + 1);
                    return s;
                }
                else if (weizhi != -1 && endtipe != null)
                {

                    // The terminator search starts one past the label's first character; with no
                    // terminator after it, end1 is the text length and the section runs to the
                    // end.
                    end1 = findend(weizhi + 1, endtipe, bfulltextvar);
                    // The extra 1 skips the character right after the label. Example: in "工作经历 X公司
                    // 教育经历" the label at 0 gives start1 5 and the terminator 教育经历 sits at 9, so
                    // "X公司 " is returned.
                    int start1 = weizhi + location[i].Length + 1;
                    s = bfulltextvar.Substring(start1, end1 - start1);
                    return s;

                }
            }
            return s;
        }



        //寻找字段 后  汉字 英文 数字 
        public string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            // A single space is returned when no label is found or no letter or digit follows any
            // label that was found.
            string s = " ";
            int end12 = 0;

            for (int i = 0; i < location.Length; i++)
            {
                int weizhi = bfulltextvar.IndexOf(location[i]);
                if (weizhi != -1)
                {
                    for (int j = weizhi + location[i].Length; j < bfulltextvar.Length; j++)
                    {
                        //匹配汉字
                        Regex regEx = new Regex(@"^[\u4e00-\u9fa5]+$");
                        Regex regEx1 = new Regex(@"^[A-Za-z]+$");
                        Regex regEx2 = new Regex(@"^[0-9]*$");
                        string str1 = bfulltextvar[j].ToString();
                        if ((regEx.IsMatch(str1)) || (regEx1.IsMatch(str1)) || (regEx2.IsMatch(str1)))
                        {
                            s = bfulltextvar[j] + s;
                            if (endtipe != null)
                            {
                                // With terminators the value ends at the earliest one after its
                                // first character.
                                end12 = findend(j + 1, endtipe, bfulltextvar);
                                // findend returns the text length when no terminator follows; the
                                // value then ends at the first whitespace instead.
                                if (end12 == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    end12 = findend(j + 1, endtipe, bfulltextvar);
                                    s = bfulltextvar.Substring(j, end12 - j);
                                    return s;
                                }

                                s = bfulltextvar.Substring(j, end12 - j);
                                return s;
                            }
                            else
                            {
                                // Without terminators the value runs to the next space, CR or LF,
                                // or to the end of the text. Example: "现住地 北京市 朝阳" with label 现住地
                                // starts at 4 and ends at the space at 7, giving "北京市".
                                endtipe = new string[] { " ", "\r", "\n" };
                                end12 = findend(j + 1, endtipe, bfulltextvar);
                                s = bfulltextvar.Substring(j, end12 - j);
                                return s;
                            }
                        }
                    }
                }


            }
            return s;
        }



        /************************************************************/

        //找到下一个汉字 返回 汉字的串和起始位置

        public Point Netchar(string text, string[] fenge)
        {
            // Returns the first run that starts with an ASCII letter or a CJK ideograph and ends
            // at the earliest separator after it; shuzu1 is the run's start and shuzu2 the
            // separator's index. Example: " ABC公司 经理" with " " gives ("ABC公司", 1, 6).
            Point shuzux = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex regEx = new Regex(@"^[\u4e00-\u9fa5]+$");
                Regex regEx1 = new Regex(@"^[A-Za-z]+$");
                // 至 and 今 never start a run, though they can appear inside one.
                if ((regEx.IsMatch((text.Substring(i, 1))) && (text.Substring(i, 1)) != "至" && text.Substring(i, 1)
                    != "今") || regEx1.IsMatch((text.Substring(i, 1))))
                {
                    //分隔符
                    int[] ex = findstr(i, text.Length, text, fenge);
                    if (i < text.Length && i + ex[0] - i < text.Length)
                    {
                        // findstr reports a missing separator as index 0, which makes this length
                        // non-positive, so a run with no separator after it is skipped; the result
                        // then stays ("", 0, 0).
                        if (ex[0] - i > 0)
                        {
                            shuzux.shuzu0 = text.Substring(i, ex[0] - i);
                            shuzux.shuzu1 = i;
                            shuzux.shuzu2 = ex[0];
                            //分隔符存在  没影响      无分隔符
                            return shuzux;
                        }
                    }

                }
            }
            return shuzux;
        }
        //查找分割符号Str 在startnum 到 endnum中的  包括最早出现的所有种类  几个种类都有的选从最早出现的坐标
        public int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            //不包括i并从i后面开始找
            int one1 = 2000;
            // one1 starts at 2000, so only separators found below index 2000 count; the earliest
            // wins, and at equal indexes the one listed first. Returns [index, index + separator
            // length], or [0, 0] when none. Example: "ABC 公司" from 0 with " " gives [3, 4].
            int[] one = new int[2];
            int neone1;
            for (int i = 0; i < Regvar.Length; i++)
            {
                neone1 = text.IndexOf(Regvar[i], startnum);
                if (neone1 != -1 && one1 > neone1)
                {
                    one1 = neone1;
                    one[0] = one1;
                    one[1] = Regvar[i].Length + neone1;
                }
            }
            return one;
        }
        //找到下一个数字 返回 数字的串和起始位置
        public Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {
            // At each digit the candidate runs up to the earliest separator in fen1ge and must
            // match dataReg1 or dataReg2 once spaces are removed. Example with the range
            // separators from AnalysisMain: "2015.03-2018.06 …" gives ("2015.03", 0, 7), 7 being
            // the index of "-".
            Point shuzux = new Point("", 0, 0);
            string shuzu = "";
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                if (IsNum(missingexperincess[i].ToString()))
                {
                    //分隔符
                    int[] ex = findstr(i, i + 10, missingexperincess, fen1ge);
                    if (ex[0] - i > 0)
                    {
                        shuzu = missingexperincess.Substring(i, ex[0] - i);
                    }
                    string str = shuzu.Replace("/r", "");
                    str = shuzu.Replace(" ", "");
                    if (dataReg1.IsMatch(str) || dataReg2.IsMatch(str))
                    {
                        shuzux.shuzu0 = str;
                        shuzux.shuzu1 = i;
                        shuzux.shuzu2 = ex[0];
                        return shuzux;

                    }
                }
            }

            return shuzux;
        }
        //用正则表达式判断是否是数字    
        public bool IsNum(string Str)
        {
            bool res = false;
            // True for one or more digits whose first character is 0-9; the callers pass single
            // characters.
            string str = "^[0-9]\\d*$";
            if (Regex.IsMatch(Str, str))
            {
                res = true;
            }
            else
            {
                res = false;
            }
            return res;
        }

        public Point NET2workEX(string missingexperincess, int datelenth, int date2lenth, Regex dataReg1, Regex dataReg2)
        {
            // datelenth is the start date's length as workEX measured it; once fewer characters
            // than that remain, the empty Point is returned.
            Point shuzux = new Point("", 0, 0);
            string shuzu = "";
            string shuzu2 = "";
            int lastshu = 0;
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                //判断距离最终位置是否小于判断数字
                if (missingexperincess.Length - i < datelenth)
                {
                    return shuzux;
                }
                if ((IsNum(missingexperincess[i].ToString()) && missingexperincess[i] != ' '))
                {
                    shuzu = "";
                    shuzu2 = "";
                    // From a digit, the run gathers digits, spaces, '-', '/' and '.' until any
                    // other character; lastshu tracks the last index gathered.
                    for (int j = i; j < missingexperincess.Length; j++)
                    {


                        if (!IsNum(missingexperincess[j].ToString()) && missingexperincess[j] != ' ' && missingexperincess[j] != '-' && missingexperincess[j] != '/' && missingexperincess[j] != '.')
                        {
                            break;
                        }
                        else
                        {
                            shuzu = shuzu + missingexperincess[j];
                            lastshu = j;
                        }
                    }
                    // Literal "/r" and "/n", full-width colons and spaces are removed before the
                    // date check.
                    string str = shuzu.Replace("/r", "");
                    str = str.Replace("/n", "");
                    str = str.Replace("：", "");
                    str = str.Replace(" ", "");
                    // The braced block after the if is not an else: each character is appended
                    // unless it is something other than a digit, '-', '/' or '.', which stops the
                    // copy.
                    for (int k = 0; k < str.Length; k++)
                    {
                        Regex regEx2 = new Regex(@"^[0-9]*$");
                        if (!regEx2.IsMatch(str.Substring(k, 1)))
                        {
                            if (str[k] != '-')
                            {
                                if (str[k] != '/')
                                {
                                    if (str[k] != '.')
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        {
                            shuzu2 = shuzu2 + str[k];
                        }
                    }
                    // A run that fails both patterns does not end the search; scanning resumes at
                    // the next character, which can lie inside the same run.
                    if (dataReg1.IsMatch(shuzu2) || dataReg2.IsMatch(shuzu2))
                    {
                        shuzux.shuzu0 = shuzu2;
                        shuzux.shuzu1 = i;

                        // shuzu2 is one before the last gathered index. Example: on "-2018.06 公司"
                        // the run from 1 gathers "2018.06 " up to the space at 8, giving
                        // ("2018.06", 1, 7).
                        shuzux.shuzu2 = lastshu - 1;
                        return shuzux;

                    }
                }
            }

            return shuzux;
        }

        //创建动态数组
        public DataTable workEX(string experiences, string[] fenge1, string[] fenge2, string[] fenge3, string[] fenge4, string[] zwfenge, string[] zw1fenge, Regex dataReg1, Regex dataReg2)
        {

            Point shuzux = new Point("", 0, 0);
            Point shuzux2 = new Point("", 0, 0);
            Point shuzux2ss = new Point("", 0, 0);
            Point shuzux3 = new Point("", 0, 0);
            // Each row is one work entry; all six columns are strings and is_current is set only
            // for entries without an end date.
            DataTable dataTable = new DataTable("datatable");
            dataTable.Columns.Add("start", typeof(string));
            dataTable.Columns.Add("end", typeof(string));
            dataTable.Columns.Add("company_name", typeof(string));
            dataTable.Columns.Add("description", typeof(string));
            dataTable.Columns.Add("title", typeof(string));
            dataTable.Columns.Add("is_current", typeof(string));
            //职位
            string description2 = "";
            int Index1 = 0;
            string[] fulltextvar = null;


            // i is the absolute position in experiences; each step below adds an offset taken from
            // a substring that starts at i.
            for (int i = 0; i < experiences.Length; i++)
            {
                DataRow dr1 = dataTable.NewRow();
                string description = "";
                Index1 = 0;
                string substr1 = experiences.Substring(i);
                // The start date is searched in all the remaining text; its shuzu2 moves i onto
                // the range separator after it.
                shuzux3 = NETworkEX(substr1, fenge4, fenge1, dataReg1, dataReg2, i);
                i = i + shuzux3.shuzu2;
                substr1 = experiences.Substring(i);
                // The end date is searched in the next 20 characters, or in what is left when fewer
                // remain.
                if (i + 20 < experiences.Length)
                {
                    shuzux2ss = NET2workEX(experiences.Substring(i, 20), (shuzux3.shuzu2 - shuzux3.shuzu1), (shuzux3.shuzu0.Length), dataReg1, dataReg2);
                }
                else
                {
                    shuzux2ss = NET2workEX(experiences.Substring(i), (shuzux3.shuzu2 - shuzux3.shuzu1), (shuzux3.shuzu0.Length), dataReg1, dataReg2);
                }
                i = i + shuzux2ss.shuzu2;
                substr1 = experiences.Substring(i);

                // Company and title are each the next letter-led run, searched in at most 30
                // characters when enough remain; the company ends at fenge2 separators, the title
                // at fenge3 separators, and i moves onto each separator.
                if (i + 30 < experiences.Length)
                {
                    shuzux = Netchar(experiences.Substring(i, 30), fenge2);//公司名
                    i = i + shuzux.shuzu2;
                    shuzux2 = Netchar(experiences.Substring(i, Math.Min(30, experiences.Length - i)), fenge3);//职位名称
                    i = i + shuzux2.shuzu2;

                }
                else
                {
                    shuzux = Netchar(experiences.Substring(i, experiences.Length - i), fenge2);//公司名
                    i = i + shuzux.shuzu2;
                    shuzux2 = Netchar(experiences.Substring(i, experiences.Length - i), fenge3);//职位名称
                    i = i + shuzux2.shuzu2;
                }
                int enumber = 0;
                // No start date means no further entry, so the loop ends before a row is made.
                if (shuzux3.shuzu0 == "")
                {
                    break;
                }
                // A missing end date marks the entry as current, with the literal 至今 as its end.
                if (shuzux2ss.shuzu0 == "")
                {
                    dr1["start"] = shuzux3.shuzu0;

                    dr1["end"] = "至今";
                    dr1["is_current"] = "1";

                }
                else if (shuzux2ss.shuzu0 != "")
                {
                    dr1["start"] = shuzux3.shuzu0;
                    dr1["end"] = shuzux2ss.shuzu0;

                }
                dr1["company_name"] = shuzux.shuzu0;

                dr1["title"] = shuzux2.shuzu0;
                // llm keeps the position where this entry's description starts.
                int llm = i;

                Point shuzux4 = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);

                if (shuzux4.shuzu0 == "")
                {
                    description = experiences.Substring(llm);

                    // location2full returns a string, so this title is always written; twopossi
                    // below writes the title again.
                    description2 = location2full(zwfenge, description, null);
                    if (description2 != null)
                    {
                        dr1["title"] = description2;
                    }

                }
                else
                {
                    string dd = "";
                    int zqs = 0;
                    // Dates are consumed while they are not earlier than this entry's start, and
                    // the first pass re-finds the same date; a date earlier than the start ends
                    // the loop and is left for the next entry.
                    while (DateTime.Parse(shuzux4.shuzu0) >= DateTime.Parse(shuzux3.shuzu0))
                    {
                        Index1 = 1;
                        shuzux4 = NETworkEX(experiences.Substring(i), fenge4, fenge1, dataReg1, dataReg2, i);
                        i = shuzux4.shuzu2 + i;
                        // enumber works out to the old i plus shuzu1 minus 1, one before the
                        // absolute start of the date just found, so the for loop's i++ after i =
                        // enumber lands on that date.
                        enumber = shuzux4.shuzu1 + i - shuzux4.shuzu2 - 1;
                        zqs = i;
                        shuzux2ss = NET2workEX(experiences.Substring(i, Math.Min(20, experiences.Length - i)), (shuzux3.shuzu2 - shuzux3.shuzu1), (shuzux3.shuzu0.Length), dataReg1, dataReg2);
                        zqs = zqs + shuzux2ss.shuzu2;

                        shuzux = Netchar(experiences.Substring(zqs, Math.Min(20, experiences.Length - zqs)), fenge2);//公司名

                        zqs = zqs + shuzux.shuzu2;
                        if (dd == "")
                        {
                            dd = shuzux.shuzu0 + " " + dd;
                        }
                        string Goal;
                        if (i - llm + enumber < experiences.Length)
                        {
                            Goal = experiences.Substring(enumber, i - llm);
                        }
                        else
                        {

                            Goal = experiences.Substring(enumber);
                        }
                        // A date at offset 0 of the remaining text, which is also what the empty
                        // Point reports when no date is left, makes the rest from llm the final
                        // description; the row is added and the table returned, ending the parse.
                        if (shuzux4.shuzu1 == 0)
                        {
                            description = experiences.Substring(llm);
                            // Line breaks count as spaces when the description is split into words.
                            fulltextvar = Regex.Replace(description, "\r|\n", " ").Split(' ');
                            dr1["title"] = twopossi(zwfenge, zw1fenge, description, fulltextvar);
                            dr1["description"] = description;

                            dataTable.Rows.Add(dr1);
                            return dataTable;
                        }
                    }
                    // Index1 0 means the first date after the title was already earlier, so
                    // shuzu1, measured from llm, bounds the description; with Index1 1, i is past
                    // that date's separator and subtracting the date's length reaches its start.
                    if (Index1 == 0)
                    {
                        description = experiences.Substring(llm, shuzux4.shuzu1);

                    }
                    else if (Index1 == 1)
                    {
                        description = experiences.Substring(llm, i - llm - shuzux4.shuzu0.Length);

                    }
                    // enumber stays 0 when the loop did not run; i then stays at llm and the next
                    // pass searches from llm + 1.
                    if (enumber != 0)
                    {
                        i = enumber;
                    }
                }
                // Line breaks count as spaces when the description is split into words.
                fulltextvar = Regex.Replace(description, "\r|\n", " ").Split(' ');
                // The title becomes the value after a zwfenge label in the description, or else
                // the first word containing a zw1fenge term; twopossi can give a single space or
                // null here.
                dr1["title"] = twopossi(zwfenge, zw1fenge, description, fulltextvar);
                dr1["description"] = description;

                dataTable.Rows.Add(dr1);
            }
            return dataTable;
        }






        //        

        public ArrayList AnalysisMain(string fulltext)
        {
            // The raw copy keeps line breaks, which section labels such as "教育经历\n" need; the
            // normalized copy feeds the word and label searches.
            string fulltext2 = fulltext;
            //替换掉 所有 空格 回车 换行
            fulltext = Regex.Replace(fulltext, @"\s", " ");
            fulltext = fulltext.Replace("/r/n", " ");
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");
            /*******************************************************/
            //主要数组
            string[] nametest = { "姓名", "姓   名", "候选人 ", "name1", "name" };
            string[] sex = new string[] { "男", "女" }; //产生判断是否匹配模版的首个元素
            string[] local = new string[] { "现住地", "居住地", "所在地", "住址" };
            string[] desiredlocal = new string[] { "期望工作地区", "期望工作地", "目标地点", "期望地点" }; //产生判断是否匹配模版的首个元素
            string[] age = new string[] { "岁" };//产生判断是否匹配模版的首个元素
            string[] birthday = new string[] { "出生年月", "年龄" };//产生判断是否匹配模版的首个元素
            string[] address = new string[] { "户　口", "户口", "户 口", "籍贯", "籍 贯" };
            string[] workyearnumber = new string[] { "年工作经验", "年以上" };//产生判断是否匹配模版的首个元素
            string[] workyearnumbers = new string[] { "工作年限" };//
            string[] desiredindustry = new string[] { "所在行业", "期望行业", "希望行业", "行业", "行 业" };
            string[] desiredposition = new string[] { "所任职位", "目标职能", "期望职位", "推荐职位", "职能", "期望从事职业", "职 位" };
            string[] maritalstate = new string[] { "已婚", "未婚" };
            /*******************************************************/
            //系统辅助数组
            Regex dataReg1 = new Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");
            //判断工作年限开始结束
            string[] fenge0 = new string[] { "--", "--", " - ", "-", "～", "—" };
            string[] fenge1 = new string[] { "： ", "\u00A0", " ", "\r", "\n", "（", "(" };
            string[] fenge1ss = new string[] { " ", "\u00A0", "\r", "\n" };
            //工作职位职责分割符号
            string[] fenge2 = new string[] { " ", "。 ", "\u00A0", "\r", "\n" };
            //职位专用
            string[] zw1fenge = { "职位名称", "职位名称" };
            //匹配职位描述的数组
            string[] zwmiaoshu = { "助理", "顾问", "工程师", "负责人", "经理", "主管", "教师", "销售", "行政", "后勤", "CEO" };

            /*已做工作经验，教育经历，自我评价，职位匹配*/
            //工作经验  未饱含 最后个一个简历工作经验可以 单的 工作经验 匹配
            string[] workyears = new string[] { "教育经历\n", "教育经历\r", "教育背景", "教育经历" };
            string[] workyear3 = new string[] { "培训经历", "自我评价", "语言能力", "技能", "工作经验" };
            string[] tst = new string[] { "项目经验\n", "项目经验\r", "项目经历", "项目经验" };
            string[] endtipe1 = new string[] { "教育经验", "自我评价", "语言能力" };
            string[] bbb = new string[] { "工作经验  ", "工作经验\r", "工作经历" };
            string[] endtipe2 = new string[] { "教育经历", "自我评价", "项目经验  ", "项目经验\n", "项目经历" };
            string[] school = new string[] { "学校", "学　校", "学 校" };
            string[] professional = new string[] { "专业", "专　业", "专 业" };
            string[] read = new string[] { "博士", "MBA", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
            string[] English = new string[] { "英语很流利", "英语较流利", "英语不流利", "日语精通", "日语熟练", "日语一般", "英语良好", "英语（良好）", "英语（一般）", "日语（良好）", "日语（一般）", "英语、", "英文可以" };

            /*******************************************************/
            var fulltextvar = fulltext.Split(' ');

            var sex1 = baohanvar(sex, fulltext);
            var desiredEnglish = baohanvar(English, fulltext);
            var marriage = baohanvar(maritalstate, fulltext);
            string dh = phonevar(fulltextvar);

            string email = emailvar(fulltextvar);
            string[] name = null;
            var fulltextvar1 = fulltext.Split(' ');//年工作经验
            // name is null, so each of these location2full calls ends its value at the next space.
            var currentadress = location2full(local, fulltext, name);
            string desiredplace = location2full(desiredlocal, fulltext, name); //期望工作地点  应该是个集合
            // The birthday falls back to the first word containing 岁, and the work-years value to
            // the first word containing 年工作经验 or 年以上.
            var birthday1 = twopossi(birthday, age, fulltext, fulltextvar1);
            var name1 = twopossiName(nametest, fulltext, fulltextvar1);
            var workyearnumber0 = twopossi(workyearnumbers, workyearnumber, fulltext, fulltextvar1);
            string address1 = location2full(address, fulltext, null);//可以认为是户口
            var School = location2full(school, fulltext, name);
            var Professional = location2full(professional, fulltext, name);
            var currentEducational = baohanvar(read, fulltext);
            // Sections are cut from the raw text, each from its first listed heading to the
            // earliest of its end headings; fulltext1 is the work section that workEX splits into
            // entries.
            var experience1 = EXfull(workyears, fulltext2, workyear3);
            var experience2 = EXfull(tst, fulltext2, endtipe1);
            var fulltext1 = EXfull(bbb, fulltext2, endtipe2);
            var desiredindustry1 = location2full(desiredindustry, fulltext, name);
            var desiredposition1 = location2full(desiredposition, fulltext, name);

            // fenge0 separates dates, fenge1 ends the company name and fenge1ss the title;
            // zw1fenge supplies the title label and zwmiaoshu the role words.
            DataTable dataTable = workEX(fulltext1, fenge0, fenge1, fenge1ss, fenge2, zw1fenge, zwmiaoshu, dataReg1, dataReg2);
            ArrayList array2 = new ArrayList();
            TWork tmp = null;
            foreach (DataRow dr in dataTable.Rows)
            {
                tmp = new TWork();
                // An unset DataRow cell holds DBNull.Value rather than null, so these tests pass
                // and ToString gives an empty string; is_current is not copied into TWork.
                if (dr["start"] != null)
                {
                    tmp.strBegin = dr["start"].ToString();
                }
                if (dr["end"] != null)
                {
                    tmp.strEnd = dr["end"].ToString();
                }
                if (dr["company_name"] != null)
                {
                    tmp.strCompany = dr["company_name"].ToString();
                }
                if (dr["title"] != null)
                {
                    tmp.strTitle = dr["title"].ToString();
                }
                if (dr["description"] != null)
                {
                    tmp.strDetail = dr["description"].ToString();
                }
                array2.Add(tmp);

            }

            // The work entries are returned, one TWork per row in table order.
            return array2;





        }








    }

}
