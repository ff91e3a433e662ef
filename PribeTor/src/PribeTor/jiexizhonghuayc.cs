/*
 * Pulls structured fields out of a résumé page's HTML and returns them in a jiexiPersume. test
 * builds several views of the input: the raw HTML, a normalized copy split into '^' segments, a
 * flattened plain-text copy, and space-separated tokens. Each field then comes from one helper:
 * keyword presence (baohanvar, baohanvar2), a value after a label (location2full, twopossi), a
 * section cut between a heading and the nearest terminator (EXfull via findend), or a phone or
 * email pattern. workEX then splits the work section into one DataTable row per job, keyed on date
 * lines recognised by riqi.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Data.OleDb;
using BelteRix;
using HtmlAgilityPack;


namespace PribeTor
{
    /// <summary>
    /// 简历总测试
    /// </summary>
    public class jiexizhonghuayc
    {
        /// <summary>
        /// Returns the first entry of arr, in array order rather than text order, that occurs
        /// anywhere in bfulltext, or "" if none does. For example, with {"男","女"} and a text
        /// holding both, "男" wins.
        /// </summary>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            int bvar = -1;
        
            string panduanvar = "";
            for (int aaa = 0; aaa < arr.Length; aaa++)
            {
                bvar = bfulltext.IndexOf(arr[aaa]);
                if (bvar != -1)
                {
                    panduanvar = arr[aaa];
                    return panduanvar;
                }
            }
            return panduanvar;
        }
        //存在俩套词汇
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            // Returns the first whole segment of textvar, in segment order, that contains any term
            // of Ivar, or null if none does. For example, with {"岁"} the segment "28岁" comes back
            // whole.
            string panduanvar = "";
            for (int aaa = 0; aaa < textvar.Length; aaa++)
            {
                int bvar = -1;
                for (int bbb = 0; bbb < Ivar.Length; bbb++)
                {
                    bvar = textvar[aaa].IndexOf(Ivar[bbb]);
                    if (bvar != -1)
                    {
                        panduanvar = textvar[aaa];
                        return panduanvar;
                    }
                }
            }
            return null ;
        }
/// <summary>
/// Only tokens of at least 11 characters are tried, and spaces are stripped before matching. The
/// first token that is an 11-digit mobile number starting with 1 followed by 3, 4, 5, 7 or 8 is
/// returned, otherwise null.
/// </summary>
public static string phonevar(string[] bfulltextvar)
        {
            for (int aaa = 0; aaa < bfulltextvar.Length; aaa++)
            {
                if (bfulltextvar[aaa].Length >= 11)
                {
                    string phone = bfulltextvar[aaa];
                    phone = phone.Replace(" ", "");
                    Regex isMatch = new Regex(@"^1[34578][0123456789]\d{8}$");
                    if (isMatch.IsMatch(phone))
                    {
                        return phone;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first token, with spaces removed, that matches the address pattern (local
        /// part, @, dotted domain with a 2–5 character last label), or null.
        /// </summary>
        public static string emailvar(string[] bfulltextvar)
        {
            for (int aaa = 0; aaa < bfulltextvar.Length; aaa++)
            {
                string email = bfulltextvar[aaa];
                email = email.Replace(" ", "");
                Regex isMatch = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (isMatch.IsMatch(email))
                {
                    return email;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the smallest index at or after Istart of any terminator in Iarry. If none
        /// occurs, it returns ffulltext.Length, which callers compare against to detect "no
        /// terminator". Example: terminators found at 12 and 8 from Istart 5 give 8.
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)//找到最近的终结词
        {
            int famax=ffulltext.Length;
            for (int aaa = 0; aaa < Iarry.Length; aaa++)
            {
                string ivarstring = Iarry[aaa];
                int ivar = ffulltext.IndexOf(ivarstring, Istart);

                if (ivar < famax && ivar != -1)
                {famax=ivar ; }
            }

            return famax;
        }

        /// <summary>
        /// Passing null terminators makes location2full end the value at the next space or line
        /// break. Its " " result means no label was found, and only then does the search fall back
        /// to the first segment containing an Imiddle term.
        /// </summary>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            string y = location2full(Ifront, ffulltext, null);
            if (y == " ")
            {
                y = baohanvar2(Imiddle, fulltextvar);
                return y;
            }
            else
            {
                return y;
            }
        }

        public static string twopossiName(string[] named, string text, string[] textvar)
        {//名字的第二种查找方法 以/r /n去掉之后查找
            // Because y starts as " ", the scan below always runs. Callers treat a returned " " as
            // "no name found".
            string y = " ";
            if (y == " ")
            {
                // Only the first 95 segments are examined. The first one made only of characters
                // in the 一-龥 range and exactly 2 or 3 characters long is taken as the name.
                for (int aaa = 0; aaa < 95 && aaa < textvar.Length; aaa++)
                {
                    Regex isMatch = new Regex(@"^[一-龥]+$");
                    if (isMatch.IsMatch(textvar[aaa]))
                    {
                        if (textvar[aaa].Length == 3 || textvar[aaa].Length == 2)
                        {
                            y = textvar[aaa];
                            return y;
                        }
                    }
                }
            }
            return y;
        }


      

        /// <summary>
        /// Cuts a section: it finds the first heading in location, in array order, and skips the
        /// heading plus one following character. With no terminators it returns the rest of the
        /// text. Otherwise it returns up to the nearest terminator found from one past the heading
        /// start. It returns " " if no heading occurs.
        /// </summary>
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            string y = " ";
            int bvar = -1;//判断词汇列表中的词是否已经被找到
            for (int iii = 0; iii < location.Length; iii++)
            {
                int fvar = bfulltextvar.IndexOf(location[iii]);
                if (fvar != -1 && endtipe == null)//对在末尾的特殊处理
                {
                    y = bfulltextvar.Substring(fvar + location[iii].Length + 1);
                    return y;
                }
                if (fvar != -1 && endtipe != null)
                {
                    // The terminator search starts at fvar + 1, so the heading itself is never
                    // found as its own end marker.
                    bvar = findend(fvar + 1, endtipe, bfulltextvar);
                    int fvarstart=fvar + location[iii].Length + 1;
                    y = bfulltextvar.Substring(fvarstart, bvar - fvarstart);
                    return y;
                }
            }
            return y;
        }



        //调用此方法的时候 第一次放正常避免特殊值 第二次调用的时候将终止符定为" ","\r","\n"
        //在这个方法的内部调用 避免终止符为空的情况
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            // Looks up a labelled value. For the first label found (in array order), it skips
            // forward to the first Chinese character, Latin letter or digit, which passes over
            // colons and spaces. The value runs from there to the nearest terminator. Example:
            // "Location: Shanghai\r\n" with {"\r\n"} gives "Shanghai". The result is " " when no
            // label has a usable character after it.
            string y = " ";
            int bvar=0;
            for (int iii = 0; iii < location.Length; iii++)
            {
                int fvar = bfulltextvar.IndexOf(location[iii]);
                if (fvar != -1)
                {
                    // Each regex sees a single character, so the digit pattern matches exactly one
                    // digit here.
                    for (int fishy = fvar + location[iii].Length; fishy < bfulltextvar.Length; fishy++)//解决冒号不存在的情况
                    {
                        Regex isMatch = new Regex(@"^[一-龥]+$");
                        Regex isMatch1 = new Regex(@"^[A-Za-z]+$");
                        Regex isMatch2 = new Regex(@"^[0-9]*$");


                        string panduanvar = bfulltextvar[fishy].ToString();
                        if (isMatch.IsMatch(panduanvar) || isMatch1.IsMatch(panduanvar) || isMatch2.IsMatch(panduanvar))
                        {
                            y = bfulltextvar[fishy] + y;
                            if (endtipe != null)
                            {
                                bvar = findend(fishy + 1, endtipe, bfulltextvar);
                                // When findend returns the text length, no given terminator
                                // follows. The value then ends at the next space, CR or LF
                                // instead, so it does not swallow the rest of the document.
                                if (bvar == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    bvar = findend(fishy + 1, endtipe, bfulltextvar);
                                    y = bfulltextvar.Substring(fishy, bvar - fishy);
                                   
                                    return y;
                                }
                                y = bfulltextvar.Substring(fishy, bvar - fishy);

                                
                                return y;
                            }
                            else
                            {
                                // With no terminators supplied, a space, CR or LF ends the value.
                                endtipe = new string[] { " ", "\r", "\n" };
                                bvar = findend(fishy + 1, endtipe, bfulltextvar);
                                y = bfulltextvar.Substring(fishy, bvar - fishy);
                               
                                return y;

                            }
                        }
                    }
                }
            }
            return y;
        }//原始地址查找字符串之中最接近的终结词


        /// <summary>
        /// Carries a found substring (shuzu0) together with its start index (shuzu1) and end index
        /// (shuzu2) in the searched text.
        /// </summary>
        public class Point
        {
            public string shuzu0;
            public int shuzu1;
            public int shuzu2;
            public Point(string shuzu0, int shuzu1, int shuzu2)//构造方法   
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }
        }
        /// <summary>
        /// Scans for the first character that is a Chinese character other than 至 or 今, or a Latin
        /// letter. It returns the text from there to the nearest separator in fenge. If nothing
        /// qualifies, it returns an empty Point with indices 0.
        /// </summary>
        public static Point Netchar(string text, string[] fenge)
        {//找出网上转化的txt中第一个汉字或者字符出现
            Point y = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex isMatch = new Regex(@"^[一-龥]+$");
                Regex isMatch1 = new Regex(@"^[A-Za-z]+$");
                // && binds tighter than ||, so the 至/今 exclusions apply only to the
                // Chinese-character test, not to the Latin-letter test.
                if (isMatch.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今" || isMatch1.IsMatch(text.Substring(i, 1)))
                {
                    int[] aaa = findstr(i, text.Length, text, fenge);//单个工作经验之中最近的时间边界
                    // findstr yields 0 when no separator is found, so aaa[0] - i is not positive
                    // and scanning moves on to the next character.
                    if (i < text.Length && i + aaa[0] - i < text.Length && aaa[0] - i > 0)
                    {
                        y.shuzu0 = text.Substring(i, aaa[0] - i);
                        y.shuzu1 = i;
                        y.shuzu2 = aaa[0];
                        return y;
                    }

                }

            }
            return y;
        }

        /// <summary>
        /// True when leixing occurs anywhere in text.
        /// </summary>
        public static bool panduan(string leixing, string text)
        {
            if (text.IndexOf(leixing) > -1)//存在该词汇在字符串数组中的复制
            { return true; }
            else
            { return false; }
        }

        //找寻终结词
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // Only matches below index 2000 can be chosen. A text whose separators all lie at 2000
            // or beyond yields {0, 0}.
            int jiaoyan = 2000;


            // y[0] is where the nearest separator starts and y[1] is where it ends. Example:
            // "abc\r\n" with {"\r\n"} from 0 gives {3, 5}.
            int[] y = new int[2];
            for (int ilocation = 0; ilocation < Regvar.Length; ilocation++)
            {

                int vharchar = text.IndexOf(Regvar[ilocation], startnum);
                if (vharchar != -1)
                {

                    // A strict comparison keeps the earlier array entry when two separators start
                    // at the same index.
                    if (jiaoyan > vharchar)
                    {
                        jiaoyan = vharchar;
                        y[0] = jiaoyan;
                        y[1] = Regvar[ilocation].Length + vharchar;
                    }
                }
            }
            return y;
        }


        /// <summary>
        /// Walks the text to each digit, takes the span from that digit up to the nearest fen1ge
        /// separator, strips spaces, and returns the first span matching either date pattern with
        /// its bounds. An empty Point is returned if none matches.
        /// </summary>
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {
            Point y = new Point("", 0, 0);
            string missing = "";
            for (int i = 0; i < missingexperincess.Length; i++)
            {
                if (IsNum(missingexperincess[i].ToString()))
                {
                    int[] aaa = findstr(i, (i + 10), missingexperincess, fen1ge);
                    if (aaa[0] - i > 0)
                    {
                        missing = missingexperincess.Substring(i, (aaa[0] - i));
                    }

                    string missing2 = missing.Replace("/r", "");
                    missing2 = missing.Replace(" ", "");

                    if (dataReg1.IsMatch(missing2) || dataReg2.IsMatch(missing2))
                    {
                        y.shuzu0 = missing2;
                        y.shuzu1 = i;
                        y.shuzu2 = aaa[0];
                        return y;

                    }
                }
            }
            return y;
        }


        /// <summary>
        /// True only for a non-empty string made entirely of ASCII digits.
        /// </summary>
        public static bool IsNum(string Str)
        {
            bool isifnum = false;
            const string pattern = "^[0-9]\\d*$";
            if (Regex.IsMatch(Str, pattern))
            { isifnum = true; }
            else
            { isifnum = false; }
            return isifnum;
        }

        /// <summary>
        /// A line counts as a date line when its first 7 characters match dataReg2 (year,
        /// separator, month). Example: "2015.03 - 2018.06" gives "2015.03", so it returns true.
        /// Lines shorter than 7 characters return false.
        /// </summary>
        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2)
        {
            if (varstring.Length >= 7)
            {


                string ywebdate = varstring.Substring(0, 7);
                if (dataReg2.IsMatch(ywebdate))
                {

                    return true;
                }

                return false;
            }
            return false;
        }





        /// <summary>
        /// Turns the work-experience section into one DataTable row per job. It first records the
        /// indices of up to 10 date lines. For each, start is taken from the date line, end from
        /// the same line or "至今", title from five lines above, company from two lines below, and
        /// description from the following lines up to six lines before the next job's date line.
        /// </summary>
        public static DataTable workEX(string experiences, Regex dataReg1, Regex dataReg2)
        {
          
            // Running the replacement twice collapses runs of up to four blank-line breaks into a
            // single line break.
            experiences = experiences.Replace("\r\n\r\n", "\r\n");
            experiences = experiences.Replace("\r\n\r\n", "\r\n");
            DataTable dtexperiences = new DataTable("datatable");

            dtexperiences.Columns.Add("start", typeof(string));
            dtexperiences.Columns.Add("end", typeof(string));

            dtexperiences.Columns.Add("company_name", typeof(string));
            dtexperiences.Columns.Add("description", typeof(string));
            dtexperiences.Columns.Add("title", typeof(string));
            dtexperiences.Columns.Add("is_current", typeof(string));

            string[] ldatestr = experiences.Split(new[] { "\r\n" }, StringSplitOptions.None);

            int[] finallabel = new int[11];
            int finallabel1 = 0;
            string ydate = "";


            // Stopping two lines short keeps ldatestr[finallabel2 + 2], read later for the
            // company, inside the array.
            for (int bbb = 0; bbb < ldatestr.Length - 2; bbb++)//小的地方标记
            {
                string dbvar = ldatestr[bbb];
                if (riqi(dbvar, dataReg1, dataReg2) && finallabel1 < 10)
                {
                    finallabel[finallabel1] = bbb;
                    finallabel1++;
                    // Together with the loop's own increment, three lines are skipped after each
                    // date line, so a job's end-date or company line is not recorded as a new job.
                    bbb = bbb + 2;//表格截取最短中间最短间隔
                }
            }


            for (int ccc = 0; ccc < finallabel1; ccc++)
            {
                DataRow dtexprience = dtexperiences.NewRow();

                int finallabel2 = finallabel[ccc];
                // The date line was accepted only with at least 7 characters, so this substring is
                // in range.
                dtexprience["start"] = ldatestr[finallabel2].Substring(0, 7);

                int ytaptap = -1;
                ytaptap = ldatestr[finallabel2].IndexOf("至今");
                // Example: "2015.03 - 2018.06" has length 17, and characters 10–16 are "2018.06".
                // A line containing "至今" is treated as ongoing.
                if (ldatestr[finallabel2].Length >= 17 && ytaptap == -1)
                {
                    
                     ydate = ldatestr[finallabel2].Substring(10, 7);
                    dtexprience["end"] = ydate;

                }
                else
                {
                    dtexprience["end"] = "至今";

                }
                


                // The title is read five lines above the date line, and only when such a line
                // exists.
                if (finallabel2 > 4)
                {
                    dtexprience["title"] = ldatestr[finallabel2 - 5];
                }


                // A triple space separates the company name from what follows on that line, so the
                // name is cut there.
                int jloca = ldatestr[finallabel2 + 2].IndexOf("   ");
                if (jloca != -1)
                {
                    dtexprience["company_name"] = ldatestr[finallabel2 + 2].Substring(0, jloca);
                }
                else
                {
                    dtexprience["company_name"] = ldatestr[finallabel2 + 2];
                }

                dtexprience["description"] = "";
                dtexprience["is_current"] = dtexprience["end"].ToString() == "至今" ? "1" : "0";



                // finallabel has 11 slots while at most 10 are filled, so slot ccc + 1 always
                // exists. An unused slot is set to the line count to mark the end.
                if (finallabel[ccc + 1] == 0)
                {
                    finallabel[ccc + 1] = ldatestr.Length;
                }
                int iaabb = 0;
                // The last job's description runs to the end of the text. Earlier jobs stop six
                // lines before the next date line, where the next job's title and header lines
                // sit.
                for (iaabb = finallabel2 + 1; iaabb < (ccc + 1 == finallabel1 ? ldatestr.Length : finallabel[ccc + 1] - 6); iaabb++)
                {
                    if (ldatestr[iaabb] != "")
                    {
                        dtexprience["description"] = dtexprience["description"] + "\r\n" + ldatestr[iaabb];
                       
                    }
                }
               
                // Fallback layout: the company is taken from the whole line two below the date
                // line, and the description restarts eight lines down.
                if (dtexprience["company_name"] == "")
                {
                    dtexprience["description"] = "";
                    dtexprience["company_name"] = ldatestr[finallabel2 + 2];
                    for (int iaacc = finallabel2 + 8; iaacc < finallabel[ccc + 1] - 2; iaacc++)
                    {

                        if (ldatestr[iaacc] != "")
                        {
                            dtexprience["description"] = dtexprience["description"] + "\r\n" + ldatestr[iaacc];

                        }
                    }
                }

                dtexperiences.Rows.Add(dtexprience);
            }

            return dtexperiences;

        }


        /// <summary>
        /// Entry point. It normalizes the HTML into several views, then fills every jiexiPersume
        /// field from the helpers above.
        /// </summary>
        public static jiexiPersume test(string fulltext)
       
        {
            HtmlToText htmlToText = new HtmlToText();
            // A plain-text copy with line breaks turned into spaces. It is split into tokens for
            // the phone and email search.
            string testtext = htmlToText.Convert(fulltext).Replace("\r\n", " ");
           
            string ffulltextvar = fulltext;//fulltext中存放的是原汁原味的供调试的简历
            string bfulltextvar = ffulltextvar;
            // Rewriting is order-dependent. Colons and separators become '^', then runs of '^' are
            // collapsed, so the later '^' split yields roughly one label or value per segment.
            fulltext = fulltext.Replace("</em>", "   ");//处理时间的标志 解决时间comapnyname等标记问题
            fulltext = fulltext.Replace("<em>", "");
            fulltext = fulltext.Replace(":", "^ ");
            fulltext = fulltext.Replace("：", "^ ");//only for chinese

            // A space is put before opening brackets so the bracketed part is separated from the
            // preceding word.
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");//only for chinese
            fulltext = fulltext.Replace("\r\n", "^");
            fulltext = fulltext.Replace("  ", "^");
            // Literal backslash-r-backslash-n text is treated as a break just like real CR LF.
            fulltext = fulltext.Replace("\\r\\n", "^");
            fulltext = fulltext.Replace("\t", "^");
            fulltext = fulltext.Replace("^^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            fulltext = fulltext.Replace("^^", "^");


            // ffulltextvar becomes the flattened plain text used for label lookups and section
            // cutting, and tbubble holds the '^' segments used for segment-based searches.
            ffulltextvar = htmlToText.Convert(fulltext);
         string [] tbubble=fulltext.Split(new char []{'^'});


            ffulltextvar = ffulltextvar.Replace("^", " ");//变成一行两用

            string[] dbtext = testtext.Split(new char[] { ' ' });

            // The name is read between <h3> and </h3> in the untouched HTML held by bfulltextvar.
            string[] chineseName = new string[] { "<h3>" };
            string[] chineseName1 = new string[] { "</h3>" };//姓名的开始和结束符

      





            string[] sex = new string[] { "男", "女", "Male", "Female", "FeMale" };
                string[] location = new string[] { "目前居住地", "Residency" };
                string[] city = new string[] { "期望地点", "Location" };
                string[] dateOfBirth = new string[] { "岁", "years old" };
                string[] hukou = new string[] { "户口所在地", "Place" };
                string[] jjingyan1 = new string[] { "年工作经验", "年以上", "years work" };
                string[] jjingyan2 = new string[] { "工作年限" };
                string[] expectedsal = new string[] { "期望薪水", "Expected Salary" };
                string[] indusust = new string[] { "期望行业" };
                string[] zhiwei = new string[] { "期望工作", "Desired Position" };
                // baohanvar honours array order, so when a text contains both, "已婚" is reported
                // before "未婚".
                string[] maritalstatus = new string[] { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };

                //以下为经验模块判别条件
                Regex dataReg1 = new Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
                // dataReg1 matches month-first dates such as "3/2015", and dataReg2 matches
                // year-first dates such as "2015.03". Years must be in 1900–2099 and months in
                // 1–12.
                Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");

                string[] schoolex = new string[] { "教育经历", "Education", "教育经历\r", "教育背景", "教育经历" };
                string[] poorex = new string[] { "求职意向", "Career Objective", "个人评价", "Specialty Skills", "Language Skills", "Self Assessment", "证书及奖项", "语言能力", "技能", "工作经验" };
                string[] projectex = new string[] { "技能专长\r", "项目经验\r", "项目经历", "项目经验" };
                string[] exo = new string[] { "培训经历\r", "自我评述\r", "语言能力" };
                string[] workex = new string[] { "工作经历", "Work Experience" };
                //两个首项作为是否已经到最后项目经验的标准
                string[] workexex = new string[] { "教育经历", "Education", "求职意向", "Career Objective", "个人评价", "证书及奖项", "自我评述", "Specialty Skills", "Language Skills", "Self Assessment" };

                //以下是教育模块
                string[] iischool = new string[] { "大学", "学院", "学校", "校" };
                // baohanvar returns the first listed degree present, so a text containing both
                // "硕士" and "本科" yields "硕士".
                string[] degree = new string[] { "博士", "MBA", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };

                //以下是其他模块
                string[] yuyan = new string[] { "英语精通", "英语一般", "普通话一般", "粤语一般", "普通话精通", "粤语精通" };
                string[] skillex = new string[] { "证书", "语言能力", "IT 技能", "个人评价", "其他信息", "Specialty Skills", "Language Skills", "IT Skills", "Self Assessment" };
                string[] ljieshu = new string[] { "已选标签", "</html>" };
                // A line break ends single-line values such as salary, residence or household
                // registration.
                string[] endtipe = new string[] { "\r\n" };//截取长文本时候的终结词




                jiexiPersume jjexi = new jiexiPersume();

               

                jjexi.sex = baohanvar(sex, fulltext);
                jjexi.yuyan = baohanvar(yuyan, fulltext);
                jjexi.xinzi = location2full(expectedsal, ffulltextvar, endtipe);
                jjexi.marrige = baohanvar(maritalstatus, fulltext);
                // Phone and email are searched in the space-split tokens, where each candidate
                // stands alone for the anchored patterns.
                jjexi.phone = phonevar(dbtext);
                jjexi.email = emailvar(dbtext);
                jjexi.location = location2full(location, ffulltextvar, endtipe);
                jjexi.city = location2full(city, ffulltextvar, endtipe);
                // The age is taken as the whole segment containing "岁" or "years old".
                jjexi.dateOfBirth = baohanvar2(dateOfBirth, tbubble);
                jjexi.chineseName = location2full(chineseName, bfulltextvar, chineseName1);
                // " " means the <h3> lookup found nothing. The fallback then takes the first short
                // all-Chinese segment.
                if (jjexi.chineseName == " ")
                {
                    jjexi.chineseName = twopossiName(chineseName, fulltext, tbubble);
                }

                // The years-of-experience value is first read after the "工作年限" label. Failing
                // that, it is the whole segment containing phrases such as "年工作经验".
                jjexi.jjingyan = twopossi(jjingyan2, jjingyan1, fulltext, tbubble);

                jjexi.hukou = location2full(hukou, ffulltextvar, endtipe);


                jjexi.school = baohanvar2(iischool, tbubble);
                jjexi.major = "";
                jjexi.degree = baohanvar(degree, fulltext);//只需要学历这个等级

                // The skills section runs from a skills heading to "已选标签" or the end of the HTML,
                // and any tags left in it are converted to text.
                jjexi.skill = EXfull(skillex, ffulltextvar, ljieshu);
                jjexi.skill = htmlToText.Convert(jjexi.skill);


                // Each section is cut from the flattened text, ending at the nearest heading in
                // its own terminator list.
                jjexi.schoolexperience = EXfull(schoolex, ffulltextvar, poorex);
                jjexi.projectexperience = EXfull(projectex, ffulltextvar, exo);
                jjexi.workexperience = EXfull(workex, ffulltextvar, workexex);
                jjexi.industry = location2full(indusust, ffulltextvar, endtipe);
                jjexi.zhineng = location2full(zhiwei, ffulltextvar, endtipe);

                // The work section string is parsed into per-job rows and stored alongside the raw
                // section text.
                DataTable trueExp = workEX(jjexi.workexperience, dataReg1, dataReg2);
                jjexi.dt = trueExp;

                return jjexi;
        }
    }

}
