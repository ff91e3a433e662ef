/*
 * Extracts résumé fields from HTML. test turns the markup into plain text, then reads the phone
 * and e-mail after fixed labels with location2full and takes the first short line as the name. It
 * cuts the education, project and work sections between start and end labels with EXfull, and
 * parses the work section into a DataTable with workEX. Searching rests on findend and findstr,
 * which give the nearest position of any word in a list, and on Point, which carries a matched
 * text with its start and end index. Every method is static and shares no state; several return a
 * single space on no match, while baohanvar2, phonevar and emailvar return null.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using HtmlAgilityPack;
using System.Text.RegularExpressions;

namespace PribeTor
{
    /// <summary>
    /// Holds only static helpers; nothing needs to be created or called in a set order.
    /// </summary>
    public class jiexiword811
    {


        //模糊查找全字符，返回，以结束符结束
        public static  string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            // A single space is the "not found" value that twopossi tests for.
            string shuzu0 = " ";
            for (int jj = 0; jj < location.Length; jj++)
            {
                // Only the first occurrence of each label is tried, in array order; the first
                // label followed by a usable character decides the result.
                int leftIndex = bfulltextvar.IndexOf(location[jj]);   //查找上一个字符串所在位置

                //当找到上一个字符串
                if (leftIndex != -1)
                {
                    //逐位查找上一个字符串之后的第一个有效字符
                    for (int ii = leftIndex + location[jj].Length; ii < bfulltextvar.Length; ii = ii + 1)
                    {
                        // Each character after the label is tested on its own, so "^[0-9]*$" here
                        // matches just one digit. Colons, spaces and other punctuation are
                        // skipped, e.g. "Mobile: 138" starts the value at '1'.
                        Regex dc = new Regex("^[一-龥]+$");     //汉字
                        Regex yw = new Regex("^[A-Za-z]+$");    //英文
                        Regex sz = new Regex("^[0-9]*$");       //数字
                        string quchuzifu = bfulltextvar[ii].ToString();
                        if (dc.IsMatch(quchuzifu) || yw.IsMatch(quchuzifu) || sz.IsMatch(quchuzifu))    //如果该字符是英文，汉字或数字
                        {
                            if (endtipe == null)
                            {
                                // The default end words are space, CR and LF, and the assignment
                                // stays in force for any later labels.
                                endtipe = new string[3] { " ", "\r", "\n" };
                            }
                            // The search starts one past the first valid character, so the value
                            // is never empty; with no end word ahead, findend gives the text
                            // length and the value runs to the end.
                            int Iend = findend(ii + 1, endtipe, bfulltextvar);
                            shuzu0 = bfulltextvar.Substring(ii, Iend - ii);
                            return shuzu0;
                        }
                    }
                }
            }
            // Reached when no label occurs or nothing but skipped characters follows it.
            return shuzu0;
        }

        //返回第一次查到的，前后定位的，中间文本
        public static string EXfull(string[] location, string bfulltextvar,string[] endtipe)
        {
            string shuzu0 = " ";
            int   Istart = -1;
            for (int jj = 0; jj < location.Length; jj++)
            {
                // The first label in array order that appears in the text decides the section;
                // later labels are not tried.
                int leftIndex = bfulltextvar.IndexOf(location[jj]);   //查找前一个字符串所在位置，
                // With no end words given, everything after the first label found and one
                // separator character is returned.
                if (leftIndex != -1 && endtipe == null)
                {
                    // The +1 drops the one character right after the label, such as the CR or
                    // space that follows a heading.
                    shuzu0 = bfulltextvar.Substring(leftIndex + location[jj].Length + 1);
                    return shuzu0;
                }
                else
                {
                    if (leftIndex != -1 && endtipe != null)
                    {
                        // Istart is the nearest end word found from leftIndex + 1 on, or the text
                        // length when none occurs.
                        Istart = findend(leftIndex + 1, endtipe, bfulltextvar);
                        int Istart2 = leftIndex + location[jj].Length + 1;
                        // Example: "项目经历 X系统 语言能力" with end word "语言能力": the label is at 0 with
                        // length 4, Istart2 is 5, the end word is at 9, so the result is "X系统 ".
                        shuzu0 = bfulltextvar.Substring(Istart2, Istart - Istart2);
                        return shuzu0;
                    }
                }
            }
            return shuzu0;
        }
        //按切割词分裂，HLV的段落形式
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext,string[] fulltextvar)
        {
           
            string salary ;
            // A null end list makes location2full stop the value at a space, CR or LF.
            salary = location2full(Ifront, ffulltext, null);
            // Only when the label search gives the single-space sentinel does the fallback run; it
            // returns the whole line that contains any Imiddle word, or null.
            if (salary == " ")
            {

                salary = baohanvar2(Imiddle, fulltextvar);
                return salary;
            }
            return salary;

        }

        public static string twopossiName(string[] textvar)
        {

            string salary  = " ";
            for (int ii = 0; ii < textvar.Length; ii++)
            {
                //返回第一个非空且长度小于30的行
                if (textvar[ii] != "" && textvar[ii] != "\u00A0" && textvar[ii] != null && textvar[ii].Length < 30) 
                {
                    return textvar[ii];
                }
            }

            // A single space when no line qualifies, including for an empty array.
            return salary;
        }


        //返回本行， 并以空格切脱，返回以空格间隔的上一个字符串
        public static Point Netchar(string text, string[] fenge)
        {
            // An empty Point with both indexes 0 is returned when no word is found.
            Point point1 = new Point("", 0, 0);
            for (int ii = 0; ii < text.Length; ii++)
            {
                Regex Reg = new Regex("^[一-龥]+$");
                Regex Reg2 = new Regex("^[A-Za-z]+$");
                // A word may start with a Latin letter or any Chinese character except 至 and 今;
                // digits and punctuation are passed over.
                if ((Reg.IsMatch(text.Substring(ii, 1)) && text.Substring(ii, 1) != "至" && text.Substring(ii, 1) != "今") || Reg2.IsMatch(text.Substring(ii, 1)))
                {
                    int[] jieshu = findstr(ii, text.Length, text, fenge);

                    // jieshu[0] - ii > 0 rejects findstr's {0,0} no-match result, and the middle
                    // test reduces to jieshu[0] < text.Length. On failure the scan moves to the
                    // next character. Example: "2019 Acme Ltd" with separator " " gives "Acme", 5,
                    // 9.
                    if (ii < text.Length && ii + jieshu[0] - ii < text.Length && jieshu[0] - ii > 0)
                    {
                        point1.shuzu0 = text.Substring(ii, jieshu[0] - ii);
                        point1.shuzu1 = ii;
                        point1.shuzu2 = jieshu[0];
                        return point1;
                    }
                }
            }
            return point1;
        }

        public static bool panduan(string leixing, string text)
        {
            // True when leixing occurs anywhere in text.
            if (text.IndexOf(leixing) > -1)
                return true;
            return false;
        }


        //在全文返回，数组对象中最近的一个，从位置 startnum位置开始，
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // Starting at 2000 means only matches before index 2000 can be chosen.
            int shortpath = 2000;

            // Holds the start and end of the nearest match; it stays {0,0} when nothing matches,
            // which callers detect by comparing with their start index.
            int[] shuzu1 = new int[2];
            for (int jj = 0; jj < Regvar.Length; jj++)
            {
                int q = text.IndexOf(Regvar[jj], startnum);
                // The strict > keeps the earlier array entry when two words match at the same
                // position. Example: text "ab, cd;" with {";", ","} gives {2, 3}.
                if (q != -1 && shortpath > q)
                {
                    shortpath = q;
                    shuzu1[0] = shortpath;
                    shuzu1[1] = Regvar[jj].Length + q;
                }
            }
            return shuzu1;
        }
        public static bool IsNum(string Str)
        {
            bool Result = false;
            // Matches a string made only of digits with at least one character, so an empty string
            // gives false; callers pass single characters.
            string P = "^[0-9]\\d*$";
            if (Regex.IsMatch(Str, P))
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }


        //返回工作经历格式的标准开始时间与结束时间
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {
            Point point1 = new Point("", 0, 0);
            string missingworkexperinces1_Copy = "";
            for (int ii = 0; ii < missingexperincess.Length; ii++)
            {

                if (IsNum(missingexperincess[ii].ToString()))
                {

                    // Each digit starts a candidate that runs to the nearest fen1ge separator.
                    int[] jieshu = findstr(ii, ii + 10, missingexperincess, fen1ge);

                    // When no separator follows, the copy keeps the previous candidate's text, or
                    // "" if there was none.
                    if (jieshu[0] - ii > 0)
                    {
                        missingworkexperinces1_Copy = missingexperincess.Substring(ii, jieshu[0] - ii);
                    }

                    string shuzu = missingworkexperinces1_Copy.Replace("/r", "");
                    shuzu = missingworkexperinces1_Copy.Replace(" ", "");
                    if (dataReg1.IsMatch(shuzu) || dataReg2.IsMatch(shuzu))
                    {
                        // shuzu1 is where the digits start and shuzu2 is the separator's index.
                        point1.shuzu0 = shuzu;
                        point1.shuzu1 = ii;
                        point1.shuzu2 = jieshu[0];
                        return point1;
                    }
                }

            }
            return point1;

        }
        //返回工作经历格式的标准开始时间与结束时间
        public static Point NET2workEX(string missingexperincess, int datelenth,int date2lenth, Regex dataReg1, Regex dataReg2)
        {
            Point point1 = new Point("", 0, 0);
            string missingworkexperinces1_Copy = "";
            string riqistr = "";
            string shuzu = "";
            int jieshu = 0;
            for (int ii = 0; ii < missingexperincess.Length; ii++)
            {

                // Once fewer than datelenth characters remain, no date can fit, so the empty Point
                // is returned.
                if (missingexperincess.Length - ii < datelenth)
                {
                    return point1;
                }

                if (IsNum(missingexperincess[ii].ToString()) && missingexperincess[ii] != ' ')
                {
                    missingworkexperinces1_Copy = "";
                    riqistr = "";

                    // Collects the run of digits, spaces, '-', '/' and '.' that starts at ii;
                    // jieshu ends on the run's last index.
                    for (int iii = ii; iii < missingexperincess.Length; iii++)
                    {
                        if (!IsNum(missingexperincess[iii].ToString()) && missingexperincess[iii] != ' ' && missingexperincess[iii] != '-' && missingexperincess[iii] != '/' && missingexperincess[iii] != '.')
                        {
                            break;
                        }
                        missingworkexperinces1_Copy = missingworkexperinces1_Copy + missingexperincess[iii];
                        jieshu = iii;
                    }

                    // Removes the literal two-character sequences "/r" and "/n", the full-width
                    // colon and spaces before the date check.
                    shuzu = missingworkexperinces1_Copy.Replace("/r", "");
                    shuzu = shuzu.Replace("/n", "");
                    shuzu = shuzu.Replace("：", "");
                    shuzu = shuzu.Replace(" ", "");

                    //  遍历数组，只留下组成日期的字符
                    for (int iii = 0; iii < shuzu.Length; iii++)
                    {

                        Regex dc2 = new Regex("^[0-9]*$");
                        if (!dc2.IsMatch(shuzu.Substring(iii, 1)) && shuzu[iii] != '-' && shuzu[iii] != '/' && shuzu[iii] != '.')
                        {
                            break;
                        }
                        riqistr = riqistr + shuzu[iii];

                    }

                    if (dataReg1.IsMatch(riqistr) || dataReg2.IsMatch(riqistr))
                    {
                        point1.shuzu0 = riqistr;
                        point1.shuzu1 = ii;
                        // Example: "2019.01 - 2020.03 公司" gives riqistr "2019.01-2020.03", shuzu1
                        // 0, and shuzu2 16, one before the run's trailing space at 17. If neither
                        // regex matches, scanning resumes at ii + 1 inside the same run.
                        point1.shuzu2 = jieshu - 1;
                        return point1;
                    }
                

                }

            }
            return point1;

        }


        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2)
        {
            // More than 18 characters ensures workEX can read the end date at 11–18 and the
            // company from 20.
            if (varstring.Length > 18)
            {
                // Eleven characters is the length of a prefix such as "Jan 2019 – ", which
                // dataReg1 in test matches exactly.
                string shuzu = varstring.Substring(0, 11);
                if (dataReg1.IsMatch(shuzu))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        //从空格分裂开始，转为datatable
        public static DataTable workEX(string[] jidongfulltextvar, Regex dataReg1, Regex dataReg2)
        {
            DataTable myDataTable = new DataTable("datatable");
            myDataTable.Columns.Add("start", typeof(string));
            myDataTable.Columns.Add("end", typeof(string));
            myDataTable.Columns.Add("company_name", typeof(string));
            myDataTable.Columns.Add("description", typeof(string));
            myDataTable.Columns.Add("title", typeof(string));
            myDataTable.Columns.Add("is_current", typeof(string));
            // At most ten date lines are recorded; later ones are ignored.
            int[] shuzu = new int[10];
            int inum = 0;

            //　找到以日期开头的行
            for (int ii = 0; ii < jidongfulltextvar.Length; ii++)
            {
                string dcc = jidongfulltextvar[ii];
                if (riqi(dcc, dataReg1, dataReg2) && inum < 10)
                {
                    shuzu[inum] = ii;//保存在数据
                    inum = inum + 1;
                }
            }

            for (int ii = 0; ii < inum; ii++)
            {
                DataRow row1 = myDataTable.NewRow();

                int workex = shuzu[ii];
                // Layout example: "Jan 2019 – Mar 2021 Acme" gives start "Jan 2019", end "Mar
                // 2021" (index 11) and company "Acme" (index 20).
                row1["start"] = jidongfulltextvar[workex].Substring(0, 8);
                row1["end"] = jidongfulltextvar[workex].Substring(11, 8);
                // The title is read from the second line below the date line.
                row1["title"] = jidongfulltextvar[workex + 2];
                row1["company_name"] = jidongfulltextvar[workex].Length >= 20 ? jidongfulltextvar[workex].Substring(20) : "";
                row1["description"] = "";
                // Every row is marked as not current.
                row1["is_current"] = "0";

               
                // Unfilled slots of shuzu hold 0, so the last entry, or the tenth, takes all lines
                // to the end of the array as its description.
                int next = ii + 1 < shuzu.Length ? shuzu[ii + 1] : 0;
                if (next == 0)
                    next = jidongfulltextvar.Length;
                // Description lines start three below the date line; empty lines are skipped and
                // each kept line is prefixed with CRLF, so the text begins with a line break.
                for (int iii = workex + 3; iii < next; iii++)
                {
                    if (jidongfulltextvar[iii] != "")
                    {
                        row1["description"] = row1["description"] + "\r\n" + jidongfulltextvar[iii];
                    }
                }

                myDataTable.Rows.Add(row1);
            }
            return myDataTable;
        }


        public static  jiexiPersume test(string fulltext)
        {
            
            //去除HTML标签
            HtmlToText Convert2 = new HtmlToText();
            // Two HTML-to-text converters are used; the output of Convert2 is what the rest of the
            // method works on.
            HtmlToText2n Convert2n = new HtmlToText2n();
            string fulltext2 = Convert2n.Convert(fulltext);
            fulltext = Convert2.Convert(fulltext);
            string fulltextNoCut = fulltext;
            // Every whitespace character becomes a space, and parentheses get a space before them
            // so they split off.
            fulltext = Regex.Replace(fulltext, "\\s", " ");
            //去除特殊符号
            fulltext = fulltext.Replace("/r/n", " ");
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");

            string[] fulltextvar = fulltext.Split(' ');//以空格切割字符串

            // The uncut text loses '?' characters and its CRLF breaks become '^', so splitting on
            // '^' yields one entry per line.
            fulltextNoCut = fulltextNoCut.Replace("?", "");
            fulltext2 = fulltextNoCut.Replace("\r\n", "^");

            fulltextvar = fulltext2.Split('^');//以回车换行切割字符串  




            //工作经历时间格式记录
            Regex dataReg1 = new Regex("^[a-zA-Z][a-zA-Z][a-zA-Z][ ](1[9][0-9][0-9]|2[0][0-9][0-9])[ ][–][ ]$");            //英语全缩写格式
            // Adds a second three-letter month and a month number from 1 to 12 after the dash.
            Regex dataReg2 = new Regex("^[a-zA-Z][a-zA-Z][a-zA-Z][ ](1[9][0-9][0-9]|2[0][0-9][0-9])[ ][–][ ][a-zA-Z][a-zA-Z][a-zA-Z][ ]([1-9]|0[1-9]|1[0-2])$");

            //教育经历为简历的首段                  教育经历尾段：           中间段
            string[] schoolexp = new string[4] { "Education", "教育经历\r", "教育背景", "教育经历" };
            string[] schoolexp_End = new string[6] { "Skill and Certificate", "Recommendation", "自我评价", "语言能力", "技能", "工作经验" };

            //项目经历
            string[] experience = new string[4] { "Skill and Certificate", "项目经验\r", "项目经历", "项目经验" };
            string[] experience_End = new string[3] { "Recommendation", "自我评述\r", "语言能力" };

            //工作经历
            string[] workexp = new string[1] { "Experience" };
            string[] workexp_End = new string[3] { "Education", "Skill and Certificate", "Recommendation" };


            //查找持机号码
            string[] Telphone = new string[1] { "Mobile:" };
            string[] Email = new string[1] { "E-mail:" };
            // Since fulltext2 marks line breaks with '^', this end word stops a phone or e-mail
            // value at the end of its line.
            string[] end1 = new string[1] { "^" };



            //jiexiPersume 类全部赋值
            jiexiPersume jp = new jiexiPersume();
            
            jp.sex = "";
            jp.yuyan = "";
            jp.xinzi = "";
            jp.marrige = "";

            jp.phone = location2full(Telphone, fulltext2, end1); 

            jp.email = location2full(Email, fulltext2, end1);

            jp.location = "";
            jp.city = "";
            jp.dateOfBirth = "";
            jp.dateOfBirth = "";
            // The name is taken as the first non-empty line shorter than 30 characters.
            jp.chineseName = twopossiName(fulltextvar);

            jp.jjingyan = "";
            jp.hukou ="";
            jp.school = "";
            jp.major = "";
            jp.degree = "";


            // Sections are cut from the text that keeps its CRLF breaks, so they can later be
            // split into lines.
            jp.schoolexperience = EXfull(schoolexp, fulltextNoCut, schoolexp_End);

            jp.projectexperience = EXfull(experience, fulltextNoCut, experience_End);

              jp.workexperience = EXfull(workexp, fulltextNoCut, workexp_End);
              jp.workexperience = jp.workexperience.Replace("\r\n", "^");

            // If no "Experience" label exists the section is a single space, workEX finds no date
            // lines, and the table is empty.
            fulltextvar = jp.workexperience.Split('^');


            jp.industry = "";
            jp.zhineng = "";


            DataTable dt = workEX(fulltextvar, dataReg1, dataReg2);
            jp.dt = dt;


            return jp;
        }


        public static string baohanvar(string[] arr, string bfulltext)
        {
            // Returns the first matching word itself, not its position, or "" when none occurs.
            int mindex = -1;
            string returnarr = "";
            for (int jj = 0; jj < arr.Length; jj++)
            {
                mindex = bfulltext.IndexOf(arr[jj]);
                if (mindex != -1)
                {
                    returnarr = arr[jj];
                    return returnarr;

                }

            }
            return returnarr;

        }

        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            string returnarr = "";
            int mindex = -1;
            // Lines form the outer loop, so the earliest matching line wins whichever word
            // matched.
            for (int ii = 0; ii < textvar.Length; ii++)
            {
                mindex = -1;
                for (int jj = 0; jj < Ivar.Length; jj++)
                {
                    mindex = textvar[ii].IndexOf(Ivar[jj]);
                    if (mindex != -1)
                    {
                        returnarr = textvar[ii];
                        return returnarr;

                    }
                }
            }
            return null;

        }

        public static string phonevar(string[] bfulltextvar)
        {
            for (int ii = 0; ii < bfulltextvar.Length; ii++)
            {
                // Length is checked before spaces are removed, so a spaced-out number still passes
                // this check.
                if (bfulltextvar[ii].Length >= 11)
                {
                    string bb = bfulltextvar[ii];
                    bb = bb.Replace(" ", "");
                    // Accepts eleven digits starting with 1 followed by 3, 4, 5, 7 or 8; returns
                    // null when no entry matches.
                    Regex reg = new Regex("^1[34578][0123456789]\\d{8}$");

                    if (reg.IsMatch(bb))
                    {
                        return  bb;
                    }


                }

            }
            return null;
        }

        public static string emailvar(string[] bfulltextvar)
        {
            for (int ii = 0; ii < bfulltextvar.Length; ii++)
            {

                string bb = bfulltextvar[ii];
                bb = bb.Replace(" ", "");
                // Spaces are removed first, so \s* only absorbs other whitespace such as tabs; the
                // domain must end in 2 to 5 word characters.
                Regex reg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (reg.IsMatch(bb))
                {
                    return  bb;
                }



            }
            return null;
        }

        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            // Defaults to the text length so callers cut to the end when no end word follows
            // Istart. Example: "abc 技能" with {"技能", " "} from 0 gives 3.
            int IIendsmall = ffulltext.Length;
            for (int ii = 0; ii < Iarry.Length; ii++)
            {
                string Iarryvar = Iarry[ii];
                int location = ffulltext.IndexOf(Iarryvar, Istart);  //从Istart处开始查找结束词出现的位置
                if (location < IIendsmall && location != -1)
                {
                    IIendsmall = location;
                }
            }
            return IIendsmall;
        }

        /// <summary>
        /// Carries a matched text with its start index in shuzu1 and its end index in shuzu2; ("",
        /// 0, 0) means nothing was found.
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
}
