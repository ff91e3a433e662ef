/*
 * Extracts résumé fields from plain text. test first rewrites the text so that colons, line
 * breaks, pipes, tabs and runs of spaces all become "^", then splits it into tokens. It fills a
 * jiexiPersume from that text using four kinds of helper. The baohanvar family finds the first
 * keyword contained in the text, location2full reads the run that follows a label up to a stop
 * marker, EXfull cuts a whole section between a heading and the next heading, and
 * phonevar/emailvar match tokens against a pattern. The work section cut out by EXfull is passed
 * to workEX, which turns each year-led line into a DataTable row. All methods are static and share
 * no state; the "^" rewriting must come before the section lookups, because many heading lists
 * contain "^".
 */
using System;
using System.Data;
using System.Text.RegularExpressions;//读取输入的文本

namespace PribeTor
{
    public class jiexiyuyienu
    {
        /// <summary>
        /// Carries a substring plus two positions; Netchar fills shuzu0 with the cut text, shuzu1
        /// with its first index and shuzu2 with the index of the nearest separator after it.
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
        //判断数组中的某一个字符串是否被包含，并且返回该数组中对应位置的字符串
        //第一个参数为一个数组，第二个参数为一个字符串
        //输出结果为第一个包含的字符串
        public static string baohanvar(string[] arr, string bfulltext)
        {
            // Array order decides, not position in the text: the first element of arr that occurs
            // anywhere is returned, else "". With arr {"男","女"} and text "女^25岁" the result is
            // "女". An empty string in arr always matches, since IndexOf("") is 0.
            int J = -1;
            string Test = "";
            for (int i = 0; i < arr.Length; i++)
            {
                J = bfulltext.IndexOf(arr[i]);
                if (J != -1)
                {
                    Test = arr[i];
                    break;
                }
            }

            return Test;
        }

        //查询字符串以什么结尾，且不能超过倒数第三个字符
        public static string baohanvarEnd(string[] arr, string bfulltext)
        {
            // Only the first occurrence of each keyword is judged.
            int J = -1;
            string Test = "";
            for (int i = 0; i < arr.Length; i++)
            {
                J = bfulltext.IndexOf(arr[i]);
                if (J != -1)
                {
                    // The match must start within the last three characters. For "abcde" and "de",
                    // J=3 and J+2 equals the length, so "de" is returned. A keyword longer than
                    // three characters can never satisfy this, and one that also appears earlier
                    // in the text fails because only its first position is checked.
                    if (J + 1 == bfulltext.Length || J + 2 == bfulltext.Length || J + 3 == bfulltext.Length)
                    {
                        Test = arr[i];
                        break;
                    }
                }
            }

            return Test;
        }

        //判断数组中的某一个字符串是否被包含，并且bfulltext
        // 第一个参数为一个数组，第二个参数为一个字符串
        //输出结果为第一个包含的字符串
        public static string baohanvar3(string[] arr, string bfulltext)
        {
            // Same scan as baohanvar, but on a hit the whole bfulltext is returned instead of the
            // keyword; "" when nothing matches.
            int J = -1;
            string Test = "";
            for (int i = 0; i < arr.Length; i++)
            {
                J = bfulltext.IndexOf(arr[i]);
                if (J != -1)
                {
                    Test = bfulltext;
                    break;
                }
            }

            return Test;
        }


        //判断数组1中的某一个字符串是否被数组2包含，并且返回数组2中对应位置的字符串
        // 第一个参数为一个数组，第二个参数为一个数组
        //输出结果为第二个数组中的第一个包含的字符串
        #region
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            // Token order wins over keyword order: the first element of textvar that contains any
            // Ivar keyword is returned whole. With Ivar {"岁"} and textvar {"张三","25岁"} the result
            // is "25岁". Unlike baohanvar, no match gives null, and test stores that null directly.
            string Test = "";
            for (int j = 0; j < textvar.Length; j++)
            {
                int J0 = -1;
                for (int i = 0; i < Ivar.Length; i++)
                {
                    J0 = textvar[j].IndexOf(Ivar[i]);
                    if (J0 != -1)
                    {
                        Test = textvar[j];
                        return Test;


                    }
                }
            }
            return null;
        }
        #endregion
        //判断文本是否是手机号
        //输入数组
        //返回结果
        #region
        public static string phonevar(string[] bfulltextvar)
        {

            #region
            for (int i = 0; i < bfulltextvar.Length; i++)
            {

                // The length test runs on the raw token, before spaces are removed, so "138 1234
                // 5678" (13 characters) gets through and is then squeezed to 11 digits.
                if (bfulltextvar[i].Length >= 11)
                {
                    string strSource = bfulltextvar[i];

                    strSource = strSource.Replace(" ", "");

                    // The whole token must be 11 digits, starting with 1, with the second digit
                    // one of 3, 4, 5, 7 or 8. The first such token is returned without spaces;
                    // null if none.
                    Regex reg = new Regex(@"^1[34578][0123456789]\d{8}$");

                    if (reg.IsMatch(strSource))
                    {
                        return strSource;
                    }
                }
            }
            #endregion
            return null;
        }
        #endregion
        //判断文本是否是email
        //输入数组
        //返回结果
        #region
        public static string emailvar(string[] bfulltextvar)
        {

            #region
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                //去除所有空格
                string strSource = bfulltextvar[i];

                // Spaces are removed before matching, and the \s* at either end still tolerates
                // tabs or line breaks. The first token that matches is returned with its spaces
                // gone, else null.
                strSource = strSource.Replace(" ", "");


                //是否为邮箱格式正则表达式
                Regex reg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");

                if (reg.IsMatch(strSource))
                {
                    return strSource;
                }



            }
            #endregion
            return null;

        }
        #endregion

        #region

        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            // Starts at the text length, so the result is the smallest index at or after Istart
            // where any marker occurs, or ffulltext.Length when none does; it never returns -1.
            // For "Name^Tom^Male", Istart 5 and markers {"^"}, the result is 8. An Istart past the
            // end of the text makes IndexOf throw.
            int E = 0;
            E = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string Iend = Iarry[i];

                int E1 = ffulltext.IndexOf(Iend, Istart);
                if (E1 < E && E1 != -1)
                {
                    E = E1;
                }
            }
            return E;


        }
        #endregion
        #region twopossi
        //解决多个可能情况，现解决识别出了文章没有key值的情况
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar, string[] Iend)
        {
            string value;
            // location2full yields " " when no label is found or nothing readable follows it. Only
            // then are the tokens searched for one containing an Imiddle keyword, which can give
            // null.
            value = location2full(Ifront, ffulltext, Iend);
            if (value == " ")
            {
                value = baohanvar2(Imiddle, fulltextvar);
                return value;

            }
            return value;
        }
        #endregion

        public static string twopossiName(string[] named, string text, string[] textvar)
        {
            string anser = " ";

            if (anser == " ")
            {
                // Only the first 95 tokens are examined. The first token made solely of characters
                // in the 一–龥 ideograph range, with length 2 or 3 (for example "张三"), is returned;
                // otherwise " ".
                for (int i = 0; i < 95 && i < textvar.Length; i++)
                {

                    Regex pattern_fst = new Regex(@"^[一-龥]+$");//汉字的寻找
                    Regex pattern_fst1 = new Regex(@"^[A-Za-z]+$");//字母的寻找
                    Regex pattern_fst2 = new Regex(@"^[0-9]*$");//数字的寻找

                    if (pattern_fst.IsMatch(textvar[i]))
                    {
                        if (textvar[i].Length == 3 || textvar[i].Length == 2)
                        {
                            anser = textvar[i];
                            return anser;

                        }
                    }


                }
            }
            return anser;
        }

        #region

        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            // test has already turned "\r\n" into "^"; this also catches the reversed pair "\n\r".
            bfulltextvar = bfulltextvar.Replace("\n\r", "^");
            //解析中间的文本信息，返回中间的文本
            //若遇到结束限定条件则返回结尾限定条件之前的文本
            string jiangguo = " ";
            int ending = -1;
            // Headings are tried in array order, and the method returns at the first one present,
            // so an earlier heading in the list beats an earlier position in the text.
            for (int i = 0; i < location.Length; i++)
            {
                //返回该文本所在文章的下标
                int J = 0;
                J = bfulltextvar.IndexOf(location[i]);
                {
                    //当为无结束词条件的时候，返回该词条后的所有文本
                    if (endtipe == null)
                    {
                        // With no end markers, the method returns on the first entry of location,
                        // giving everything from one character past that heading.
                        jiangguo = bfulltextvar.Substring(J + location[i].Length + 1);
                        return jiangguo;
                    }
                    if (J != -1 && endtipe != null)
                    {
                        // The search starts at J+1 so that a heading's own leading "^" is not
                        // taken as the start of an end marker that also begins with "^".
                        ending = findend(J + 1, endtipe, bfulltextvar);

                        // The slice runs from J+len (just after the heading) up to the marker. For
                        // "^工作经历^A^B^教育经历^C" with heading "^工作经历^" (J=0, length 6), J1=7 and the
                        // marker "^教育经历^" is at 9, so the slice is Substring(6, 3) = "A^B". With
                        // no marker, the section runs to the end of the text.
                        int J1 = J + location[i].Length + 1;
                        // The slice starts at J + keyword length and runs up to the end marker. An
                        // empty section, whose marker may share the heading's last "^", gives "".
                        jiangguo = bfulltextvar.Substring(J1 - 1, Math.Max(0, ending - J1 + 1));
                        return jiangguo;
                    }
                }

            }
            return jiangguo;



        }
        #endregion
        #region
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            //用此方法可解析简单文章
            //解析中间的文本信息，返回中间的文本
            //若遇到结束限定条件则返回结尾限定条件之前的文本

            String jiangguo = " ";
            int ending = 0;
            ending = bfulltextvar.IndexOf("“");


            //遍历数组，寻找出文本包含的元素
            for (int i = 0; i < location.Length; i++)
            {
                int J = -1;
                // A label is matched as a plain substring at its first occurrence, so it can sit
                // inside a longer label. Labels are tried in array order, and a label with nothing
                // readable after it moves on to the next label.
                J = bfulltextvar.IndexOf(location[i]);
                if (J != -1)
                {
                    for (int j = J + location[i].Length; j < bfulltextvar.Length; j++)
                    {

                        #region 啊啊啊啊啊啊

                        Regex pattern_fst = new Regex(@"^[一-龥]+$");//汉字的寻找
                        Regex pattern_fst1 = new Regex(@"^[A-Za-z]+$");//字母的寻找
                        Regex pattern_fst2 = new Regex(@"^[0-9]*$");//数字的寻找

                        string b = bfulltextvar[j].ToString();
                        #endregion
                        // Separators such as "^", spaces and punctuation are skipped. The value
                        // begins at the first ideograph, ASCII letter or digit after the label,
                        // and punctuation inside the value is kept.
                        if (pattern_fst.IsMatch(b) || pattern_fst1.IsMatch(b) || pattern_fst2.IsMatch(b))
                        {

                            //把匹配到的text内容给逆置，添加到字符串之后
                            jiangguo = bfulltextvar[j] + jiangguo;

                            //当没有结束条件时，用空格判断location之后的文本（以空格或回车隔开）是否为要获取的文本
                            if (endtipe != null)
                            {
                                // The value runs from that character up to the nearest end marker
                                // after it. For "Name^Tom^Male" with markers {"PROFILE ","^"}, j=5
                                // and the marker is at 8, so the result is "Tom". Because findend
                                // returns the text length rather than -1, a value with no later
                                // marker runs to the end.
                                ending = findend(j + 1, endtipe, bfulltextvar);
                                if (ending == -1)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    ending = findend(j + 1, endtipe, bfulltextvar);
                                    jiangguo = bfulltextvar.Substring(j, ending - j);
                                    return jiangguo;

                                }
                                jiangguo = bfulltextvar.Substring(j, ending - j);
                                return jiangguo;
                            }
                            // With no end markers given, a space, carriage return or newline ends
                            // the value instead.
                            endtipe = new string[] { " ", "\r", "\n" };
                            ending = findend(j + 1, endtipe, bfulltextvar);
                            jiangguo = bfulltextvar.Substring(j, ending - j);
                            return jiangguo;//我也不知道为什么为结尾词为空的时候要这么解析
                        }
                    }

                }

            }
            // " " (a single space) means no label was found or nothing readable followed any
            // label; callers test for that exact value.
            return jiangguo;
        }
        #endregion


        //解析语言,返回语言名称和截取的文本第一个字符的位置和截取的文本最后字符的位置
        //第一个参数是文本，第二个是语言所有类型的数组
        #region
        public static Point Netchar(string text, string[] fenge)
        {
            //截取语言时的小函数
            #region

            for (int j = 0; j < text.Length; j++)
            {
                // A position qualifies when it is an ideograph other than 至 or 今, or an ASCII
                // letter; && binds tighter than ||, so the 至/今 exclusion applies only to the
                // ideograph test.
                Regex IN = new Regex(@"^[一-龥]+$");
                Regex IA = new Regex(@"^[A-Za-z]+$");
                //取到有意义的第一个symbol
                //有文本长度差
                //Result需要当前的语言子内容
                //results返回当前语言的名称和当前语言子内容第一个字符的位置和最后一个字符的位置
                if (IN.IsMatch(text.Substring(j, 1)) == true && text.Substring(j, 1) != "至" && text.Substring(j, 1) != "今" || IA.IsMatch(text.Substring(j, 1)) == true)
                {

                    // findstr leaves {0,0} when no separator follows, and the num[0]-j > 0 test
                    // then rejects the position, so the scan moves on to the next qualifying
                    // character.
                    int[] num = findstr(j, text.Length, text, fenge);

                    if (j < text.Length && j + num[0] - j < text.Length && num[0] - j > 0)
                    {
                        Point results = new Point("", 0, 0);
                        // For "英语 熟练" with fenge {" "}, j=0 and the separator is at 2, giving
                        // ("英语", 0, 2).
                        results.shuzu0 = text.Substring(j, num[0] - j);//找到语言与当前symbol最近的位置，方便截取
                        results.shuzu1 = j;//返回当前语言子内容的第一个位置
                        results.shuzu2 = num[0];//当前语言子内容的最后一个位置
                        return results;
                    }
                }



            }
            #endregion
            // An empty Point with both positions at 0 signals that no qualifying text followed by
            // a separator was found.
            Point results1 = new Point("", 0, 0);
            return results1;//表示字符串所有内容都解析完了

        }
        #endregion
        //判断文本中是否含有关键词
        //第一个参数是关键词
        //第二个参数是文本

        #region
        public static bool panduan(string leixing, string text)
        {

            // Plain substring test; an empty keyword always gives true.
            if (text.IndexOf(leixing) > -1)
            {
                return true;

            }
            return false;
        }
        #endregion

        #region findstr
        //找到symbol最近的位置，并且返回
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {

            // 2000 acts as a ceiling, so separators at index 2000 or later are never reported.
            int num = 2000;
            //现写为返回查询位置，可改为返回问题位置
            int[] nums0 = new int[2];
            int[] nums = nums0;
            for (int j = 0; j < Regvar.Length; j++)
            {
                //返回第一个近似的位置
                //不能为空格
                int num1 = text.IndexOf(Regvar[j], startnum);
                //获取findIndex最近的位置
                if (num1 != -1 && num > num1)
                {
                    num = num1;
                    nums[0] = num;
                    nums[1] = Regvar[j].Length + num1;//返回最后字符的位置
                }

            }
            return nums;

        }

        #endregion

        //判断数字
        #region
        public static Boolean IsNum(string Str)
        {
            // True for one or more digits with no sign or point, so "12" passes while "1.5" and ""
            // fail. In .NET, \d also accepts non-ASCII decimal digits after the first character.
            Boolean result = false;
            //输入为数字时
            string reg = @"^[0-9]\d*$";

            //正则表达式判定输出结果是否为数字
            if (Regex.IsMatch(Str, reg))
            {
                result = true;
            }
            //小数时输出失败
            else
            {
                result = false;
            }

            return result;
        }
        #endregion
        #region  Iszimu
        //判断该文本是否只有字母或者中文或者两者都有，用于判断文本是否为英文名或者中文名
        public static bool Iszimu(string s)
        {
            #region
            // The result becomes true as soon as any character is a letter by Char.IsLetter, which
            // counts ideographs as letters. Digits or symbols alongside a letter do not undo that,
            // so "A1" gives true, while an empty string gives false.
            bool result = false;
            foreach (char c in s)
            {
                if (Char.IsLetter(c))
                //判断文本中是否包含英文字符
                {
                    result = true;
                }
                Regex reg = new Regex(@"^[一-龥]$");
                if (reg.IsMatch(s))
                {
                    result = true;
                }


            }
            #endregion
            return result;
        }
        #endregion


        //判断文本是否是时间格式段
        //赋予两个时间的正则表达式
        //判断是否是合法的时间格式
        #region
        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2)
        {
            // Spaces are removed first, and then only the first four characters are tested against
            // dataReg2. In test that pattern accepts the years 1900–2099, so "2015.03-2017.06" is
            // true and "Jan 2015" is false.
            varstring = varstring.Replace(" ", "");
            //判断是否是年或者是时间类型
            #region
            if (varstring.Length >= 4)
            {
                //扫描前四位
                string riqi = varstring.Substring(0, 4);
                if (dataReg2.IsMatch(riqi)) //仅判断年
                {
                    return true;
                }
                return false;

            }
            return false;
            #endregion

        }
        #endregion
        //判断数组中是否存在该字符串
        #region
        public static bool panduan(string[] Iend, string zifuchuan)
        {
            // Exact equality with any element, not containment: "至今" matches the list {"至今",...},
            // but "2015至今" does not.
            int num = 0;
            for (int i = 0; i < Iend.Length; i++)
            {
                if (Iend[i] == zifuchuan)
                {
                    num = 1;

                }

            }

            if (num == 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        //判断时间格式是否合法，如果合法返回两个时间
        //riqigeduan只有两个
        //第一个参数为时间关键词的，第二个参数为该段时间内的文本
        #region
        public static string[] riqi2(string[] riqigeduan, string zifuchuan)
        {
            // The whole text is returned as the start, with no end, when no separator is found or
            // it sits at index 3 or lower.
            string[] Dates = { zifuchuan,""};
            //检测文本是否为时间合法
            string TF = baohanvar(riqigeduan, zifuchuan);
            // The position found is that of the first separator in list order that the text
            // contains, not the earliest separator in the text. If no separator is found, TF is ""
            // and IndexOf gives 0.
            int TF1 = zifuchuan.IndexOf(TF);
                if (TF1 > 3)
            {
                Dates[0] = zifuchuan.Substring(0, TF1);
                // For "2015.03-2017.06" with Exfenge1, "-" is found at 7, giving start "2015.03"
                // and end "2017.06". For "2015-至今" the result is "2015" and "至今".
                Dates[1] = zifuchuan.Substring(TF1 + TF.Length, zifuchuan.Length - TF1 - TF.Length);
            }
            return Dates;
        }
        #endregion
        //workEX工作经历解析
        #region
        public static DataTable workEX(string experiences, Regex dataReg1, Regex dataReg2, string[] Exfenge1, string[] zhiwei)
        {

            // A line containing any of these, "(" and "[" included, is a company candidate unless
            // it also holds a word from errorcompany.
            string[] company = {"Group","Company", "Corp.", "Co.", "Technology", "Firm", "Inc.","GE" , "Ltd", "Academy",
            "Wall Street", "Siemens","School","[","("};//公司名称
            // When this label appears in a job's block, the value read after it replaces whatever
            // company was picked earlier.
            string[] companyflag = { "Company Name" };

            //用来去除无效的公司标记
            string[] errorcompany = { "、", "/", "负责", "Name" };
            //用来识别结束位置的词汇
            string[] jieshu = { "至今", "现在", "now", "Now" };//时间后的特殊标记 

            //用来去除职位误识别
            string[] zhiweijiequchu = { "Group","Company", "Corp.", "Co.", "Technology", "Inc.","GE" , "Ltd", "Academy",
                    "Wall Street","School","[","("};//职位判定染色体，因为职位调用了公司的技术

            //用来去除工资误识别
            string[] errzhiwei = { "元", "薪", "20000", "19999", "20001" };



            // Single characters such as "务" and "位" make almost any description that contains them
            // trigger the title re-read further down.
            string[] exz = { "Title:", "职务", "务", "位" };
            // End markers for that re-read: a line break, "^" or a double space ends the title.
            string[] tithfen = { "\r\n", "^", "  " };
            //创建表格文件，创建表格属性
            DataTable dt = new DataTable("datatable");
            //创建表格属性
            dt.Columns.Add("start", typeof(string));//开始时间
            // Every column holds strings, and is_current is stored as "0" or "1".
            dt.Columns.Add("end", typeof(string));//结束时间
            dt.Columns.Add("company_name", typeof(string));//公司名称
            dt.Columns.Add("description", typeof(string));//描述
            dt.Columns.Add("title", typeof(string));//职位名称
            dt.Columns.Add("is_current", typeof(string));//是否为当前工作
            //先进行预处理大三格问题和括号内先添加添加问题
            experiences = experiences.Replace("      ", "^");
            experiences = experiences.Replace("\u00A0\u00A0", "^");
            experiences = experiences.Replace("\\t", "^");
            experiences = experiences.Replace("\t", "^");
            experiences = experiences.Replace("^^", "^");
            //括号问题处理
            for (int j = 0; j < experiences.Length; j++)
            {
                // A full-width parenthesised part is cut out only when text remains on both sides,
                // so "A（B）C" becomes "AC", while a parenthesis at the very start or a closing one
                // at the very end is kept. The scan then continues at the same index on the
                // shortened string.
                if (experiences.Substring(j, 1) == "（")
                {
                    for (int i = j + 1; i < experiences.Length; i++)
                    {
                        if (experiences.Substring(i, 1) == "）")
                        {
                            string left = experiences.Substring(0, j);
                            string right = experiences.Substring(i + 1, experiences.Length - i - 1);
                            if (left != "" && right != "")
                            {
                                experiences = left + right;
                                break;
                            }
                        }
                    }

                }

            }

            //先将文本进行分段
            string[] Exfen1 = experiences.Split('^');
            // Unused slots stay 0, and the row loop reads a 0 in the next slot as "no further
            // job". The j1 < 9 cap keeps Excel[j + 1] inside the array.
            int[] Excel = new int[10];//存放文本起始下表的数组，因为我知道最高不超过十
            int j1 = 0;
            //遍历体会流程最为明白
            for (int i = 0; i < Exfen1.Length - 2; i++)
            {
                string strUP = Exfen1[i];
                // A job starts at a line that begins with a year, is under 90 characters and names
                // no salary word.
                if (riqi(strUP, dataReg1, dataReg2) && Exfen1[i].Length < 90 && baohanvar(errzhiwei, Exfen1[i]) == "" && j1 < 9)
                {

                    Excel[j1] = i;
                    j1++;
                    // Together with the loop's own increment, the next candidate is three lines
                    // later, so an end date on one of the two following lines is not mistaken for
                    // a new job.
                    i = i + 2;//以测试为验证每段时间之前流一行

                }


            }
            //循环取列
            for (int j = 0; j < j1; j++)
            {

                DataRow dr = dt.NewRow();
                int now = Excel[j];
                int next = Excel[j + 1];
                // The last job's block runs to the end of the segments.
                if (next == 0)
                {
                    next = Exfen1.Length;
                }
                string[] datestra = { "", "" };
                // A short date line such as "2015.03" is taken as the start only; longer lines are
                // split into start and end by riqi2.
                if (Exfen1[now].Length < 8)
                {
                    dr["start"] = Exfen1[now];
                }
                else
                {
                    datestra = riqi2(Exfenge1, Exfen1[now]);
                    dr["start"] = datestra[0];
                    dr["end"] = datestra[1];
                }


                //在时间次数附近寻找当前并将其赋值到iscurrent
                //再附近寻找公司名称和职位
                //注:阅读是对当前时间节点之后的解析
                #region

                for (int i = 0; i < next - now - 1 && i < 8; i++)
                {
                    // Up to 8 lines after the date line are read, stopping before the next job's
                    // date line. Each field keeps the first value found; an unset cell is DBNull,
                    // whose ToString() gives "".
                    string near = Exfen1[now + i + 1];//正在寻找的固定数组下表所对应的文本

                    if (riqi(near, dataReg1, dataReg2) && near.Length < 17 && dr["end"].ToString() == "")//当时间json中end没有被赋值的情况下
                    {
                        dr["end"] = near;
                    }
                    //寻找工作结束的标记，用来给end赋值
                    if (panduan(jieshu, near) && dr["end"].ToString() == "")
                    {
                        dr["end"] = near;
                    }

                    //寻找文本中的公司名称在工作经历中的解析
                    if (baohanvar(company, near) != "" && dr["company_name"].ToString() == "" && baohanvar(errorcompany, near) == "")
                    {
                        dr["company_name"] = near;
                    }

                    //寻找文本中相当的职位
                    if (baohanvar(zhiwei, near) != "" && near.Length < 50 && baohanvar(zhiweijiequchu, near) == "" && dr["title"].ToString()=="")//默认不包括有关部门
                    {
                        dr["title"] = near;
                    }
                }

                //寻找文本中的最接近时间段最近的公司名称和公司名称
                //仅作为补充之前的解析

                for (int i = -5; i < 1; i++)
                {
                    //寻找文本中的公司名称
                    if (now + i > -1)
                    {
                        // The lines run from five before the date line up to the date line itself,
                        // farthest first, so the earliest qualifying line fills a field still left
                        // empty after the forward pass.
                        string near = Exfen1[now + i];
                        if (baohanvar(company, near) != "" && dr["company_name"].ToString() == "" && baohanvar(errorcompany, near) == "")
                        {
                            dr["company_name"] = near;

                        }

                        if (baohanvar(zhiwei, near) != "" && near.Length < 50 && baohanvar(zhiweijiequchu, near) == "" && dr["title"].ToString() == "")
                        {
                            dr["title"] = near;
                        }
                    }
                }

                #endregion


                //描述解析的算法
                #region
                string EXdec = "";
                for (int i = 0; i < next - now && i < Exfen1.Length - now; i++)
                {
                    //将next-now之间的所有文本加入，以算时间中的特殊标记的地方为起始点
                    EXdec = EXdec + "^" + Exfen1[now + i];
                    //当次数大于4的时候
                    if (i > 4)
                    {
                        //描述
                        dr["description"] = dr["description"] + "\r\n" + Exfen1[now + i];
                    }
                }
                //当job title的特殊标记在描述文本中的时候将job title赋值到title
                //部门
                if (baohanvar(exz, dr["description"].ToString()) != "")
                {
                    // The title is re-read from the description, where its keyword was found.
                    dr["title"] = location2full(exz, dr["description"].ToString(), tithfen);
                }
                // The block is searched with its "^" separators, which tithfen uses to end the
                // company value.
                if (baohanvar(companyflag, EXdec) != "")
                {
                    dr["company_name"] = location2full(companyflag, EXdec, tithfen);
                }
                // A missing end, or one that is just 今, defaults to "至今", which then marks the job
                // current.
                if (dr["end"].ToString() == "今" || dr["end"].ToString() == "")
                {
                    dr["end"] = jieshu[0];
                }
                #endregion
                dr["is_current"] = "0";
                // An end of 至今, 现在 or now marks the job current.
                if (panduan(jieshu, dr["end"].ToString()))
                {
                    dr["is_current"] = "1";
                }



                // A block of four or fewer lines after its date line is dropped; with now=10 and
                // next=13, no row is added.
                if (next - now > 4 || next - now < 0)
                {
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }


        #endregion


        #region
        //解析模块实现于一身的方法
        public static jiexiPersume test(string fulltext)
        {
            #region
            // The raw text is kept for the second, space-split token list used by the email
            // fallback.
            string fulltextRe = fulltext;
            // Tightening the dashes first makes "2015 - 2017" read as "2015-2017", so the runs of
            // spaces replaced next do not split date ranges.
            fulltext = fulltext.Replace(" -", "-");
            fulltext = fulltext.Replace("- ", "-");
            fulltext = fulltext.Replace(":", "^");
            fulltext = fulltext.Replace("——", "^");
            fulltext = fulltext.Replace("：", "^");
            fulltext = fulltext.Replace("\r\n", "^");
            fulltext = fulltext.Replace("|", "^");
            // Three spaces are replaced before two, so a run of three becomes a single "^"; single
            // spaces survive, as in "Name^ Tom" from "Name: Tom".
            fulltext = fulltext.Replace("   ", "^");
            fulltext = fulltext.Replace("  ", "^");
            fulltext = fulltext.Replace("\\r\\n", "^");
            fulltext = fulltext.Replace("\t", "^");
            fulltext = fulltext.Replace("^^^", "^");
            fulltext = fulltext.Replace("^^", "^");
            fulltext = fulltext.Replace(" ^", "^");
            // The tokens are the segments between "^" marks and can include empty strings.
            string[] fulltextvar = fulltext.Split('^');
            //将原文中的^替换为空格后按空格分割
            fulltextRe = fulltextRe.Replace("^", " ");
            string[] fulltextsp = fulltextRe.Split(' ');
            #region 截取用的关键词
            // The end markers for single-value labels: a value stops at the next "^" or at
            // "PROFILE ".
            string[] qufen = { "PROFILE ", "^" };
            string[] Name = { "Name", "NAME" };
            string[] gender = { "男", "女", "Male", "Female", "FEMALE", "MALE" };
            string[] location = { "Location", "Residency", "Address", "居住地", "现居", "现居住", "目前所在地" };
            string[] city = { "Desired Location", "目标地点", "期望工作地区", "期望工作地点", "地点", "意向地区" };
            string[] DateOfBirth = { "Years old", "岁", "Born in", "生" };
            string[] DateOfBirth1 = { "Date of Birth", "Year of Birth", "年龄" };
            string[] hukou = { "户口所在地", "Hukou", "户 口", "户口", "户籍" };
            string[] jjingyan = { "years", "年工作经验", "年以上", "工作经验" };
            string[] income = { "Current Salary", "Desired Salary", "期望薪资", "期望月薪", "期望薪水" };
            string[] industry = { "Industry", "Desired Industry", "Expected Industry", "行 业", "期望行业", "意向行业" };
            string[] occupation = { "Expected Function", "Job Title", "职 位", "期望从事职业", "意向岗位", "意向职位" };
            string[] marriage = { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };
            // Both patterns accept exactly a four-digit year from 1900 to 2099; riqi tests only
            // dataReg2.
            Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            // List order decides which separator riqi2 splits on, so "-" is chosen before "至" or
            // "to" whenever the text contains it.
            string[] Exfenge1 = { "--", "--", " - ", "–", "-", "～", "—", "至", " -", "- ", "To", "to", "So"," – " };//工作经历分隔符

            // These are matched as substrings, so short entries such as "长", "师" or "员" flag many
            // lines as titles.
            string[] zhiwei = { "Sales", "Partner", "manager", "Manager", "Assistant",
            "Supervisor","Director","Accountant","Adviser","Trainer",
        "er ","or ","Student","Consultant","HR","Part-time","Trainee","CIO","CTO","QA","QC","EHS",
        "助理", "顾问", "工程师", "负责人", "经理", "长","主管","师","销售","行政","后勤","CEO","专家","员","开发","官","总监","客服","店长","模特","测试","策划","美工","维修","维护","推广","技术","管理","经销商","会计","经纪人","分析","行长","代理","内勤","经理人","主任",
        "组长","厂长","工","士","生","医","针灸，推拿","研发","执行","导","制作","编","鉴定","分析","保","中介","合伙人","教",
        "领班","学徒","配菜","司机","船长","代驾","教练","保姆","翻译","者","兼职",
        "干部","规划","场长","药","操作","负责人"
                           };//职位数组
            // Each EX list holds the headings that open a section, and the matching IE list holds
            // the headings that end it. Entries wrapped in "^" only match a heading that stands as
            // its own segment after the rewriting.
            string[] schoolexperienceEX = { "^Education Background", "^Education", "Education", "^教育经历^", "、教育经历^", "Language Skills", "Education", "^教育背景^", "^教育背景／培训经历^", "^专业培训^"};
            string[] schoolexperienceIE = {  "Practical Experience^", "Career Objective^", "^Self assessment^", "Self Assessment^", "Language Skills^", "^Training^", "^Awards/Scholarship^","Language Skills" , "Training^", "Professional Skills", "^Interests & Hobbies^", "^Training^", "^培训经历^", "^技能特长^", "^求职意向^", "^个人评价^", "^证书及奖项^", "^语言能力^", "、语言能力^", "^专业技能^", "^联系方式^", "^工作经验^", "^技能^", "^数据统计^"  };
            string[] projectexperienceEX = { "^Project Experience", "^技能专长^", "^项目经验^", "^项目经历^", "^培训经历^", "Skill and Certificate"  };
            string[] projectexperienceIE = { "^Education^", "^Practical Experience^", "^Training^", "^Language Skills^", "^Professional Skills^", "Interests & Hobbies", "^培训经历^", "^自我评述^", "^语言能力^" };
            string[] workexperienceEX = { "^Work Experience", "^Work experience", "Professional Experience", "Work Experience", "^工作经验^", "^工作经历^", "、工作经历^", "^WORKING EXPERIENCE", "^工作经验/社会实践^" };
            string[] workexperienceIE = { "^Education Background^", "^Project Experience^", "^Education^", "^Practical Experience^", "^Training^", "、教育经历", "^教育背景^", "^项目经验^", "^项目经历^", "^教育经历^", "^培训经历^", "^语言能力^", "^Language Skills^", "^Attachments^", "^Education experience^", "^Education Background^", "^OTHER DATA^", "^Project Experience^", "^Education^", "^Training^", "^Awards/Scholarship^", "^Language Skills^", "^Professional Skills^", "^Special Skills^", "^Interests & Hobbies^", "^项目经历^", "^教育经历^", "^求职意向^", "^个人评价^", "^证书及奖项^", "^自我评述^", "^培训经历^","^证书^" ,"^语言能力^", "^联系方式^", "^Career Objective^", "^数据统计^" };
            string[] school = { "University Name" };//学校
            string[] school1 = { "UNIVERSITY", "University", "College", "大学", "University", "college", "Institute" };
            //学校
            string[] major = { "Major", "专 业", "专业" };//专业
            string[] degree = { "博士", "Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized",
                                "Skilled Workers Training", "Senior High School", "Junior High School", "硕士", "本科", "大专",
                                "中专", "中技", "高中^", "初中"};//学历
            string[] yuyanIE = { "^英语精通^", "^英语一般^", "^普通话一般^", "^粤语一般^", "^普通话精通^", "^粤语精通^", "^英语很流利^", "^英语较流利^", "^英语不流利^", "^日语精通^", "^日语熟练^"
                               , "^日语一般^", "^英语良好^", "^英语（良好）^", "^英语（一般）^", "^日语（良好）^", "^日语（一般）^", "^英语、^", "^英文可以^", "^英语四级^", "^英语六级^", };
            // These serve as phone labels; "Mobile" also matches inside "Mobile Phone".
            string[] yuyanEX = { "Mobile", "Tel" };
            string[] emailphone = { "Telephone number", "E-mail", "Mobile Phone", "Mobile", "手机号码", "联系电话", "手机", "手机号码", "联系方式" };
            //与邮箱有联系的关键词
            string[] mallocationkey = { "^（^", "^<^", "户口所在地", "^", "手机已验证" };
            //专长类别
            string[] skillEX = { "^证书^", "^技能特长^", "^技能专长^", "^语言能力^", "^IT 技能^", "^其他信息^", "^数据统计^", "^专业技能^", "^语言技能^", "^Language Skills^", "^IT Skills^", "^技能^" };
            //专长类别
            string[] skillIE = { "^简历小精灵^", "^数据统计^", "^教育背景^", "^个人评价^", "^附件简历^", "^Education^", "^common_box^", "^Languages^", "^Education^", "^Additional Info^", "^Organizations^", "^Volunteer Experience & Causes^", "^</html>^" };
            #endregion
            //开始解析！
            jiexiPersume one = new jiexiPersume();
            one.sex = baohanvar(gender, fulltext);//性别为任何语言下都必须强制有性别男，所以我们需要他，选择那些不滥用的关键词来判断语言指标
            one.yuyan = baohanvar(yuyanIE, fulltext);
            //判断是否存在有X的关键词，如果判断出，认为数组距离最近的位置为切割点，如果没有寻找到X关键词则不切割X
            one.xinzi = location2full(income, fulltext, qufen);

            //判断是否存在结婚关键词
            one.marrige = baohanvar(marriage, fulltext);
            // The phone value is read after a Mobile or Tel keyword. When none is found, the
            // result is " " and the pattern scan takes over.
            one.phone = location2full(yuyanEX, fulltext, mallocationkey);
            // The pattern scan itself can give null when no token matches.
            if (one.phone == " ")
            {
                one.phone = phonevar(fulltextvar);
                //若手机关键词没有找到，判断数组中是否存在手机号格式的文本
            }
            // There are three tries in turn: whole tokens split on "^", then the raw text split on
            // single spaces, then the value read after a contact label. The last can return " ".
            one.email = emailvar(fulltextvar);
            if (one.email == null)
            {

                one.email = emailvar(fulltextsp);

            }

            if (one.email == null)
            {

                one.email = location2full(emailphone, fulltext, qufen);

            }



            //判断location
            one.location = location2full(location, fulltext, qufen);
            //判断city
            one.city = location2full(city, fulltext, qufen);
            //生日的判断，复合判断含有年或者生或者岁的为生日
            one.dateOfBirth = twopossi(DateOfBirth1, DateOfBirth, fulltext, fulltextvar, qufen);
            //姓名的判断，顺序： 匹配关键词；匹配数组中第一个字符串
            one.chineseName = location2full(Name, fulltext, qufen);
            if (one.chineseName == " ")
            {
                // The first token stands in for the name, which is "" when the text starts with a
                // separator.
                one.chineseName = fulltextvar[0];
            }

            //判断工作经验
            one.jjingyan = baohanvar2(jjingyan, fulltextvar);
            //判断户口
            one.hukou = location2full(hukou, fulltext, qufen);

            //判断学校
            one.school = location2full(school, fulltext, qufen);
            if (one.school == " ")
            {
                // This holds the first token naming a university or college, or null.
                one.school = baohanvar2(school1, fulltextvar);
            }
            //判断专业
            one.major = location2full(major, fulltext, qufen);
            //判断学历
            one.degree = baohanvar(degree, fulltext);
            //判断专长
            one.skill = EXfull(skillEX, fulltext, skillIE);
            //判断教育经历/留学经历 
            one.schoolexperience = EXfull(schoolexperienceEX, fulltext, schoolexperienceIE);
            //判断项目经历
            one.projectexperience = EXfull(projectexperienceEX, fulltext, projectexperienceIE);

            //判断工作经历 
            one.workexperience = EXfull(workexperienceEX, fulltext, workexperienceIE);
            //判断行业
            one.industry = location2full(industry, fulltext, qufen);
            //判断职位
            one.zhineng = location2full(occupation, fulltext, qufen);
            //返回datatable
            DataTable dt1 = workEX(one.workexperience, dataReg1, dataReg2, Exfenge1, zhiwei);
            // The table's rows come only from the work section that EXfull cut out, so an empty
            // section yields an empty table.
            one.dt = dt1;


            return one;
            #endregion
        }
        #endregion
    }
}
