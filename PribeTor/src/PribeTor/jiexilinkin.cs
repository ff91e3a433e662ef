/*
 * Pulls resume fields out of a profile page's markup. test runs the HTML through HtmlToText,
 * strips quotes and backslashes so entries read as key:value, and fills a jiexiPersume. Most
 * fields come from location2full, which finds a label, skips to the first letter, CJK character or
 * digit after it, and cuts the value at the earliest terminator that findend locates. Education
 * and workEX split the text into one block per record, then look up each record's dates in the
 * full text around a key taken from the block's parenthesised list. The methods of jiexilinkin are
 * all static and share no fields.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;

namespace PribeTor
{
    public class jiexilinkin
    {
        //包含属性
        //两个东西识别一样的  

        /// <summary>
        /// 包含属性
        /// </summary>
        /// <param name="arr">关键字数组</param>
        /// <param name="bfulltext">要寻找的数组</param> 
        /// <returns></returns>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            // Returns the first keyword in arr order (not text order) that occurs anywhere in
            // bfulltext, or an empty string when none does; e.g. arr {"男","女"} against text
            // containing both gives "男".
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
        /// Walks textvar in order and returns the first entry containing any Ivar keyword, or null
        /// when none does; unlike baohanvar, it returns the matching text entry, not the keyword.
        /// </summary>
        public static string baohanvar2(String[] Ivar, String[] textvar)
        {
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
        /// Strips every non-digit from each entry and returns the first result of 11 digits that
        /// starts with 1 followed by 3, 4, 5, 7 or 8; e.g. "Tel 138-1234-5678" becomes
        /// "13812345678" and is returned. Returns null when no entry qualifies.
        /// </summary>
        public static string phonevar(string[] bfulltextvar)
        {
            string s = "";
            for (int k = 0; k < bfulltextvar.Length; k++)
            {
                s = Regex.Replace(bfulltextvar[k], @"[^0-9]+", "");
                if (s.Length > 10 && s.Length < 15)
                {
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
        /// <summary>
        /// Removes spaces from each entry and returns the first whose whole text then matches the
        /// address pattern, whose last domain part is 2 to 5 word characters; the space-free form
        /// is returned, or null if none match.
        /// </summary>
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
        /// <summary>
        /// Returns the smallest index at or after Istart where any terminator in Iarry occurs, or
        /// ffulltext.Length when none occurs; e.g. "ab,c)d" with Istart 0 and {")", ","} gives 2.
        /// Callers compare the result with the length to detect a missing terminator.
        /// </summary>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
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

        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            // location2full's not-found value is a single space; only then is the keyword search
            // over the split entries used, and that search may return null.
            string textstring = location2full(Ifront, ffulltext, null);
            if (textstring == " ")
            {
                textstring = baohanvar2(Imiddle, fulltextvar);
                return textstring;
            }
            return textstring;
        }
        /// <summary>
        /// Returns the first entry that is non-empty, not a lone non-breaking space, not null and
        /// under 30 characters long; otherwise it returns a single space.
        /// </summary>
        public static string twopossiName(string[] textvar)
        {
            string textstring = " ";
            for (int j = 0; j < textvar.Length; j++)
            {
                if (textvar[j] != "" && textvar[j] != "\u00A0" && textvar[j] != null && textvar[j].Length < 30) return textvar[j];
            }
            return textstring;
        }
        /// <summary>
        /// With terminators, uses the first label in location order that occurs: the slice starts
        /// right at the label's end and stops at the earliest terminator found from one character
        /// past the label's start. E.g. "Experience:A,B" with label "Experience" and {","} gives
        /// ":A". Returns a single space when no label is found.
        /// </summary>
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe) //后面开始    [字段切割]
        {

            string text = " ";
            int number = -1;
            for (int i = 0; i < location.Length; i++)
            {


                int xnumber = bfulltextvar.IndexOf(location[i]);
                if (endtipe == null)
                {
                    // Without terminators, everything after the label and the one character
                    // following it is returned.
                    text = bfulltextvar.Substring(xnumber + location[i].Length + 1);
                    return text;
                }
                else if (xnumber != -1 && endtipe != null)
                {
                    number = findend(xnumber + 1, endtipe, bfulltextvar);
                    int numberstart = xnumber + location[i].Length;
                    text = bfulltextvar.Substring(numberstart, number - numberstart);//截取从y 到 z
                    return text;
                }

            }
            return text;
        }

        //前面抓字段
        //找字段  
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe) //后面开始
        {

            // Returns a single space when no label is found or nothing qualifying follows it;
            // callers test for " " to detect absence.
            string text = " ";
            int array = 0;

            // Labels are tried in array order, and each is located only at its first occurrence in
            // the text.
            for (int i = 0; i < location.Length; i++)
            {


                int first = bfulltextvar.IndexOf(location[i]);
                if (first != -1)
                {
                    // Punctuation and whitespace after the label are skipped; the value begins at
                    // the first CJK character, ASCII letter or ASCII digit. So
                    // "lastName:Li,firstName:Wei" with label "lastName" starts at 'L'.
                    for (int j = first + location[i].Length; j < bfulltextvar.Length; j++)
                    {
                        Regex reg0 = new Regex("^[\u4e00-\u9fa5]+$");
                        Regex reg3 = new Regex("^[A-Za-z]+$");
                        Regex reg4 = new Regex("^[0-9]*$");

                        string ss = bfulltextvar[j].ToString();

                        if (reg0.IsMatch(ss) || (reg3.IsMatch(ss)) || (reg4.IsMatch(ss)))
                        {
                            text = bfulltextvar[j] + text;

                            // With terminators, the value runs from that character to the earliest
                            // terminator after it, giving "Li" in the example with {","}. When
                            // none follows, it ends at the next space, CR or LF instead, or at the
                            // end of the text.
                            if (endtipe != null)
                            {
                                array = findend(j + 1, endtipe, bfulltextvar);
                                if (array == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    array = findend(j + 1, endtipe, bfulltextvar);
                                    text = bfulltextvar.Substring(j, array - j);//截取从y 到 z
                                    return text;
                                }
                                text = bfulltextvar.Substring(j, array - j);//截取从y 到 z
                                return text;
                            }
                            // Without terminators, the value ends at the first space, CR or LF
                            // after its start, or at the end of the text.
                            endtipe = new string[] { " ", "\r", "\n" };
                            array = findend(j + 1, endtipe, bfulltextvar);
                            text = bfulltextvar.Substring(j, array - j);//截取从y 到 z
                            return text;


                        }
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// 查找中文最近的字符
        /// </summary>
        /// <param name="text"></param> 
        /// <returns></returns>
        public static Point Netchar(string text, string[] fenge)
        {
            // Scans for the first CJK character other than 至 and 今, or ASCII letter, that has a
            // fenge separator after it, and returns that run with its start and the separator's
            // index. E.g. "2015至今 Acme,x" with {","} gives ("Acme", 7, 11). Finding nothing leaves
            // ("", 0, 0).
            Point thisp = new Point("", 0, 0);

            for (int i = 0; i < text.Length; i++)
            {
                //中文的正则表达式 

                Regex reg0 = new Regex("^[\u4e00-\u9fa5]+$");
                Regex reg3 = new Regex("^[A-Za-z]+$");

                if ((reg0.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今"
                    || (reg3.IsMatch(text.Substring(i, 1)))))//查看出现的时间
                {
                    // findstr reports 0 when no separator is found, so the check that the
                    // separator lies past i rejects that case and the scan moves on to the next
                    // character.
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
            // True when leixing occurs anywhere in text.
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            return false;
        }
        //找分格符标志 
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // small caps the search, so a separator first found at index 2000 or later is ignored.
            // result holds the earliest separator's start and the index just past it, e.g. {5, 7}
            // for "--" found at 5, and stays {0, 0} when none is found.
            int small = 2000;
            int[] result = new int[2];
            for (int j = 0; j < Regvar.Length; j++)
            {
                int Firstindex = text.IndexOf(Regvar[j], startnum);
                if (Firstindex != -1 && small > Firstindex)//查询比较小的值 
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
            // True only for one or more digits with nothing else; both "" and "12a" give false.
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
        /// 识别日前是否正确 
        /// </summary>
        /// <returns></returns>
        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2)
        {
            // Longer input is tested on its first 7 characters only, so text after the starting
            // date does not affect the result; both patterns come from the caller.
            if (varstring.Length > 7)//2015/10 - 2011/08
            {
                string dateRangeStr = varstring.Substring(0, 7);
                if (dataReg1.IsMatch(dateRangeStr) || dataReg2.IsMatch(dateRangeStr))
                {
                    return true;
                }
                else
                    return false;
            }
            else
            {//2015/11 - now
                if (dataReg1.IsMatch(varstring) || dataReg2.IsMatch(varstring))
                {
                    return true;
                }
                else
                    return false;
            }
        }



        public static string Education(string jidongfulltext, string fulltext3)
        {
            // jilu holds the offsets of up to 17 "degreeName" occurrences, and ss counts them.
            int[] jilu = new int[17];

            int ss = 0;
            string value = "";
            for (int i = 0; i < jidongfulltext.Length - 10; i++)
            {
                string value1 = jidongfulltext.Substring(i, 10);
                if (value1 == "degreeName")
                {
                    jilu[ss] = i;
                    ss++;
                }

            }


            // Each record block begins 100 characters before its "degreeName" and spans the gap to
            // the next occurrence. After the last recorded offset, the next slot is still 0, which
            // selects the end of the text.
            for (int k = 0; k < ss; k++)
            {
                int start = jilu[k];
                int end = jilu[k + 1];
                if (end == 0) end = jidongfulltext.Length;

                String thistext = jidongfulltext.Substring(start - 100, end - start);
                string[] schoolNamevar = { "schoolName:" };
                string[] Fieldvar = { "fieldOfStudy:" };
                string[] descriptionvar = { "description:" };
                string[] leibievar = { "degreeName:" };
                string[] start1 = { "year" };
                string[] start2 = { "month" };

                string[] end1 = { "year" };
                string[] end2 = { "month" };

                string[] fs_education = { "fs_education:(" };
                string[] ilangua = { ",", "," };

                string[] endd = { ")" };

                string[] endd2 = { "," };




                string start11 = "";
                string start22 = "";


                string[] aaaaaaaa = { "\r\n", "\\", "company:urn:li:", "recommendations", "entityUrn:", ",$type:", ",title:", ",timePeriod:", ",honors:", "schoolName" };
                //只包含哪个开始、截到哪个结束 04-2011 通过括号括住 
                string daikuaishi = location2full(fs_education, thistext, aaaaaaaa);
                string wantkuai = location2full(ilangua, daikuaishi, endd);
                //测试去fulltext里找到位置 
                int first = fulltext3.IndexOf(wantkuai);
                // The start year and month are read from the 150 characters just before the key's
                // first occurrence in fulltext3. When the key sits within the first 150
                // characters, the window stays empty and both values come back as " ".
                first -= 150;
                string tttttttt = "";
                if (first > 0) tttttttt = fulltext3.Substring(first, 150);

                string start1a = location2full(start1, tttttttt, endd2);
                string start2a = location2full(start2, tttttttt, endd2);

                // The end date comes from the 150 characters before the key's next occurrence,
                // searched from 10 characters past its first one (first + 160 after the 150
                // subtraction).
                string xiabiao = fulltext3.Substring(first + 160);

                int first1 = xiabiao.IndexOf(wantkuai);
                first1 -= 150;
                string xiabiao2 = "";
                if (first1 > 0) xiabiao2 = xiabiao.Substring(first1, 150);

                string end1a = location2full(end1, xiabiao2, endd2);
                string end2a = location2full(end2, xiabiao2, endd2);

                // Years are ordered so the earlier one comes first. A year that is not numeric
                // leaves the order as found.
                int endYear, startYear;
                if (end1a != " " && start1a != " " && int.TryParse(end1a, out endYear) && int.TryParse(start1a, out startYear) && endYear < startYear)
                {

                    // E.g. start1a "2015", start2a "9", end1a "2012", end2a "6": since 2012 <
                    // 2015, the record reads "2012/6-2015/9". A month that is not all digits, such
                    // as the " " not-found value, is dropped and only the year kept.
                    start11 = start1a + "/" + start2a;
                    start22 = end1a + "/" + end2a;
                    if (!IsNum(start2a)) start11 = start1a;
                    if (!IsNum(end2a)) start22 = end1a;
                }
                else
                {
                    start22 = start1a + "/" + start2a;
                    start11 = end1a + "/" + end2a;
                    if (!IsNum(start2a)) start22 = start1a;
                    if (!IsNum(end2a)) start11 = end1a;
                }

                string schoolName = location2full(schoolNamevar, thistext, ilangua);
                string Field = location2full(Fieldvar, thistext, ilangua);
                string description = location2full(descriptionvar, thistext, ilangua);
                string leibie = location2full(leibievar, thistext, aaaaaaaa);

                // A degree slice that runs into "recommendations,honors," is cleared to empty.
                if (leibie.IndexOf("recommendations,honors,") != -1) leibie = "";
                if (Field == "") Field = "";


                // Records are appended as two-space-separated fields (dates, school, field,
                // degree, description); with no "degreeName" in the text, the result is an empty
                // string.
                value += "  " + start22 + "-" + start11 + "  " + schoolName + "  " + Field + "  " + leibie + "  " + description;

            }

            return value;
        }

        public static DataTable workEX(string jidongfulltext, string fulltext3)
        {
            // strLimit holds the markers that end most values, while strLimit2, a comma, ends the
            // dates and the title.
            string[] strLimit =  { "\r\n", "\\", "company:urn:li:", "recommendations", "entityUrn:", ",$type:", ",title:", ",timePeriod:", ",honors:", "honors,entityLocale" };

            string[] strLimit2 = { "," };
            // Prefixing "locationName" puts an offset at 0, so the text before the first real
            // occurrence becomes the first block.
            jidongfulltext = "locationName"+jidongfulltext;
            //第二种方式
            System.Data.DataTable datatable = new System.Data.DataTable("datatable");
            // These six string columns match those of baohanvarcs.toWorkTable, so both tables have
            // the same shape.
            datatable.Columns.Add("start", typeof(String));
            datatable.Columns.Add("end", typeof(String));
            datatable.Columns.Add("company_name", typeof(String));
            datatable.Columns.Add("description", typeof(String));
            datatable.Columns.Add("title", typeof(String));
            datatable.Columns.Add("is_current", typeof(String));


            // jilu holds up to 17 block offsets; as in Education, the zero slot after the last one
            // selects the end of the text.
            int[] jilu = new int[17];

            int ss = 0;

            for (int i = 0; i < jidongfulltext.Length - 12; i++)
            {
                string value1 = jidongfulltext.Substring(i, 12);
                if (value1 == "locationName")
                {
                    jilu[ss] = i;
                    ss++;
                }

            }
            for (int k = 0; k < ss; k++)
            {
                int start = jilu[k];
                int end = jilu[k + 1];
                if (end == 0) end = jidongfulltext.Length;
                // Blocks here start exactly at their "locationName", without Education's
                // 100-character lead.
                String thistext = jidongfulltext.Substring(start, end - start);
                DataRow datarow = datatable.NewRow();
                string[] company_name = { "companyName" };
                string[] title_name = { "title" };
                string[] is_current_name = { "locationName" };
                string[] description_name = { "description" };
                string[] shijianmf = { "fs_position:(" };
                string[] ilangua = { "," };
                string[] endd = { ")" };




                string[] start1a = { "year" };
                string[] start2a = { "month" };

                string[] end1a = { "year" };
                string[] end2a = { "month" };

                // The date lookup mirrors Education: the fs_position:( list gives a key, and year
                // and month are read from 150-character windows before its first and next
                // occurrences in fulltext3.
                string daikuaishi = location2full(shijianmf, thistext, strLimit);
                string wantkuai = location2full(ilangua, daikuaishi, endd);
                int first = fulltext3.IndexOf(wantkuai);
                first -= 150;

                string shang = "";
                if (first > 0) shang = fulltext3.Substring(first, 150);

                string start11 = "";
                string start22 = "";
                string start1 = "";

                start1 = location2full(start1a, shang, strLimit2);
                string start2 = location2full(start2a, shang, strLimit2);
                string xiabiao = fulltext3.Substring(first + 160);

                int first1 = xiabiao.IndexOf(wantkuai);
                first1 -= 150;
                string xiabiao2 = "";
                if (first1 > 0) xiabiao2 = xiabiao.Substring(first1, 150);

                string end1 = location2full(end1a, xiabiao2, strLimit2);
                string end2 = location2full(end2a, xiabiao2, strLimit2);

                int endYear, startYear;
                // When both years parse, "start" gets the earlier one; e.g. start1 "2018", start2
                // "3", end1 "2016", end2 "7" give start "2016/7" and end "2018/3".
                if (end1 != " " && start1 != " " && int.TryParse(end1, out endYear) && int.TryParse(start1, out startYear) && endYear < startYear)
                {
                    datarow["end"] = start1 + "/" + start2;
                    datarow["start"] = end1 + "/" + end2;
                    if (!IsNum(start2)) datarow["end"] = start1;
                    if (!IsNum(end2)) datarow["start"] = end1;
                }
                else
                {
                    datarow["start"] = start1 + "/" + start2;
                    datarow["end"] = end1 + "/" + end2;
                    if (!IsNum(start2)) datarow["start"] = start1;
                    if (!IsNum(end2)) datarow["end"] = end1;
                }
                // A missing end year (" ") marks the position as ongoing, so "end" becomes "now"
                // whatever the branch above set.
                if (end1 == " ") datarow["end"] = "now";


                string title = location2full(title_name, thistext, strLimit2);
                string description = location2full(description_name, thistext, strLimit);
                // is_current takes the text after the block's "locationName" label.
                string is_current = location2full(is_current_name, thistext, strLimit);
                string company_name2 = location2full(company_name, thistext, strLimit);

                datarow["title"] = title;
                datarow["is_current"] = is_current;
                datarow["description"] = description;
                datarow["company_name"] = company_name2;

                // A location value starting with "projects" and a description starting with
                // "companyUrn" are cleared to empty.
                if (is_current.IndexOf("projects") == 0) datarow["is_current"] = "";
                if (description.IndexOf("companyUrn") == 0) datarow["description"] = "";
                datatable.Rows.Add(datarow);
            }

            return datatable;

        }

        public static jiexiPersume test(string fulltext)
        {
            HtmlToText htt = new HtmlToText();
            HtmlToText2n htt2 = new HtmlToText2n();
            //千万不要改动 
            string fulltext2 = htt.Convert(fulltext); //基本转换
            //自己写的去掉 " 和 / 在已经转移換换行后 
            string bianma1 = "\\";
            string bianma2 = "\"";
            // After conversion, the quote-colon-quote sequence becomes a colon and all backslashes
            // and double quotes are removed, so pairs read as key:value. Labels below such as
            // "phoneNumbers:" depend on this form.
            fulltext2 = fulltext2.Replace("\":\"", ":");
            fulltext2 = fulltext2.Replace(bianma1, ""); //主页核心抽取字段 已去除特殊符号 
            fulltext2 = fulltext2.Replace(bianma2, "");
            // Text before the first "fs_profileView" is dropped when that key appears after the
            // start; fulltext4 likewise starts at "industryName" and is used only for location and
            // city.
            int first2 = fulltext2.IndexOf("fs_profileView");
            if (first2 > 0) fulltext2 = fulltext2.Substring(first2);

            string fulltext4 = fulltext2;
            string fulltext44 = fulltext2;

            int first22 = fulltext2.IndexOf("industryName");
            if (first22 > 0) fulltext4 = fulltext2.Substring(first22);

            //本人的个人信息
            string[] dealing = { "firstName" };
            string[] Ifirstname = { "lastName" };
            string[] fenge = { "," };
            string[] sexvar = { "男", "女" };
            string[] birthplacevar = { "locationName", "Location" };
            string[] Iintent = { "意向地区" };
            string[] Ihangyevar = { "所属行业", "Industry" };
            string[] mubiaoxinzi = { "意向职位" };

            string[] yesnomarry = { "已婚", "未婚" };



            Regex Ibussinesstim = new Regex("^(1[9][0-9][0-9]|2[0][0-9][0-9])[ ][年][ ]$");
            Regex dataReg2 = new Regex("^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            //工作经验  
            string[] hezhuo = { "locationName", "Experience" }; //字段分割词
            string[] Iendworkday = { "fs_profileView" };
            //教育经验
            //字段分割词
            string[] Ieducation = { "schoolName" };

            string[] Ihighexation = { "博士", "Bachelor", "MBA", "Associate", "Master", "Doctor","EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School", "Junior High School", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
            string[] Ilanguagevar = { "英语精通", "英语一般", "普通话一般", "粤语一般", "普通话精通", "粤语精通" };
            string[] ihintphone = { "phoneNumbers:" };
            string[] emailhint = { "emailAddress:" };

            string[] endliimuu = { "\r\n", "\\", "," };


            jiexiPersume hh = new jiexiPersume();
            // baohanvar returns the first listed keyword found, so list order decides ties; e.g.
            // "男" wins when both appear.
            hh.sex = baohanvar(sexvar, fulltext2);
            hh.yuyan = baohanvar(Ilanguagevar, fulltext2);
            hh.xinzi = "";
            hh.marrige = baohanvar(yesnomarry, fulltext2);

            hh.phone = location2full(ihintphone, fulltext2, endliimuu);
            hh.email = location2full(emailhint, fulltext2, endliimuu);



            hh.location = location2full(birthplacevar, fulltext4, endliimuu);
            hh.city = location2full(Iintent, fulltext4, endliimuu);


            //提取所需对象 
            string Ifirstname2 = location2full(dealing, fulltext2, fenge);
            string Isecondname2 = location2full(Ifirstname, fulltext2, fenge);
            hh.chineseName = Isecondname2 + Ifirstname2;
            hh.jjingyan = "";
            hh.hukou = "";
            hh.school = location2full(Ieducation, fulltext2, fenge);
            hh.major = "";
            hh.degree = baohanvar(Ihighexation, fulltext2);
            hh.skill = "";
            hh.schoolexperience = Education(fulltext2, fulltext2);
            // workexperience is the text after the first "locationName" (or "Experience") up to
            // the next "fs_profileView"; workEX then splits it into the rows of dt.
            hh.workexperience = EXfull(hezhuo, fulltext44, Iendworkday);

            System.Data.DataTable datatableee = new System.Data.DataTable("datatable");
            datatableee = workEX(hh.workexperience, fulltext2);


            hh.industry = location2full(Ihangyevar, fulltext2, endliimuu);
            hh.zhineng = location2full(mubiaoxinzi, fulltext2, endliimuu);

            hh.dt = datatableee;
            return hh;


        }
        /// <summary>
        /// Netchar's result: shuzu0 is the text found, shuzu1 its start index and shuzu2 the index
        /// of the separator that ends it.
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
