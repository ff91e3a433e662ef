/*
 * Extracts resume fields from an HTML resume by keyword search: test converts the HTML to text,
 * reshapes it into one spaced line, a line array and a word array, and fills a jiexiPersume from
 * them. Each field comes from one helper: baohanvar returns the first keyword found, baohanvar2
 * the first line holding a keyword, location2full the token after a label, EXfull the span between
 * a start label and the nearest end label, and emailvar the first word shaped like an address.
 * findend and findstr pick the earliest of several markers, and the other lookups build on them.
 * The work-experience span is then split by workEX into one DataTable row per job. Most helpers
 * return " ", "" or null when nothing is found, and callers test for these values to choose a
 * fallback.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;

namespace PribeTor
{
    public class jiexijobcn
    {//用来存储定位的点的x,y
        /// <summary>
        /// Holds a matched string with two indices: the search helpers put the match in shuzu0 and
        /// its start and end positions in shuzu1 and shuzu2, and return Point("", 0, 0) when
        /// nothing matches.
        /// </summary>
        public class Point
        {
            public string shuzu0;
            public int shuzu1;
            public int shuzu2;
            public Point(string shuzu0, int shuzu1, int shuzu2)//构造函数
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }
        }
        //判断文本中是否包含数组中的某个值返回该数组中的值
        public static string baohanvar(string[] arr, string bfulltext)//随便判断
        {
            int rr = -1;
            string bb = "";
            // Keywords are tried in array order, not text order, so the first array entry present
            // wins even if a later one occurs earlier in the text; with gender {"男","女",...} a
            // text holding both returns "男". Returns "" when none occurs.
            for (int w = 0; w < arr.Length; w++)
            {
                rr = bfulltext.IndexOf(arr[w]);
                if (rr != -1)//如果在bfulltext中能找到数组中的w元素，再让bb等于数组中的w元素
                {
                    bb = arr[w];
                    return bb;
                }
            }
            return bb;//返回在bfulltext中找到的arr元素，没有找到返回空值
        }//end baohanvar
        //判断文本数组中是否包含数组中的某个值，返回第一个包含该值的文本
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            string shuzu01 = "";
            // Lines are the outer loop, so the result is the earliest line that holds any keyword,
            // returned whole; unlike baohanvar this gives null, not "", when no line matches.
            for (int j = 0; j < textvar.Length; j++)
            {//判断有没有下列字符，让shuzu01等于文本数组
                int loa = -1;
                //足够有效的文本数组
                for (int k = 0; k < Ivar.Length; k++)
                {
                    loa = textvar[j].IndexOf(Ivar[k]);
                    if (loa != -1)
                    {
                        shuzu01 = textvar[j];
                        return shuzu01;
                    }
                }
            }
            return null;
        }
        //找到数组中第一个出现电话的
        public static string phonevar(string[] bfulltextvar)
        {
            for (int w = 0; w < bfulltextvar.Length; w++)
            {
                // The length test runs before spaces are removed, and the pattern needs exactly 11
                // digits: a 1, then 3, 4, 5, 7 or 8, then nine more; the value returned is the
                // form without spaces.
                if (bfulltextvar[w].Length >= 11)
                {
                    string bb = bfulltextvar[w];//让bb等于数组中的第w个
                    //将将数组中的第w个中的空格全部换成空值
                    bb = bb.Replace(" ", "");
                    ////定义一个正则表达式，判断数组中的第w个是否是电话的正则
                    Regex phoneReg = new Regex(@"^1[34578][0123456789]\d{8}$");
                    if (phoneReg.IsMatch(bb))
                    {
                        return bb;
                    }
                }
            }
            return null;
        }//end phonevar
        //找到数组中第一个出现邮箱的
        public static string emailvar(string[] bfulltextvar)
        {
            for (int w = 0; w < bfulltextvar.Length; w++)
            {
                string bb = bfulltextvar[w];
                // Spaces are removed before matching and the address must fill the whole element,
                // ending in a label of 2 to 5 word characters; null when no element matches.
                bb = bb.Replace(" ", "");
                Regex emailReg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (emailReg.IsMatch(bb))
                {
                    return bb;
                }
            }
            return null;
        }//end emailvar

        //查找结束位置
        public static int findend(int Istart, string[] Iarry,string ffulltext)
        {
            // Returns the smallest index at or after Istart where any marker occurs, or the text
            // length when none does; e.g. in "abc def\rx" from 0 with {" ", "\r"} the space at 3
            // beats the \r at 7. An Istart above the text length makes IndexOf throw
            // ArgumentOutOfRangeException.
            int I = ffulltext.Length;//让查找的长度等于整体长度
            for (int j = 0; j < Iarry.Length; j++)//从开始位置的下一个开始查找
            {
                string Itext = Iarry[j];
                int k = ffulltext.IndexOf(Itext, Istart);//让k从ffulltext中的Istart后一位开始判断数组中j元素是否依次包含
                if (k < I && k != -1)//如果没有包含就返回自然长度
                {
                    I = k;
                }
            }
            return I;//如果m数组里面包含就返回数组中j的位置
        }
        //判断无结束符或者是两者存在一起的
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {//用前一个数组开始查找直到空格结束如果没有找到，在用后面数组在文本数组中查看
            // location2full signals no match with a single space, which is the only case that
            // switches to the line search; the line search can itself return null.
            string result = location2full(Ifront, ffulltext, null);//用前一个数组开始查找直到空格结束
            if (result==" ")
            {
                result = baohanvar2(Imiddle, fulltextvar);//用后面数组在文本数组中查看
                return result;
            }
            return result;//返回一个值
        }
        //判断两个地方可能有名字
        public static string twopossiName(string[] named, string text, string[] textvar)//匿名数组
        {
            string reqult = " ";
            if (reqult==" ")
            {
                for (int i = 0; i < 95; i++)//循环95
                {
                    if (i < textvar.Length)//如果循环的小于文本长度
                    {
                        Regex hanzi = new Regex(@"^[\u4e00-\u9fa5]+$");//建立分别中英文正则表达式
                        Regex yingwen = new Regex(@"^[A-Za-z]+$");
                        Regex shuzi = new Regex(@"^[0-9]*$");
                        if (hanzi.IsMatch(textvar[i]))//如果给定的文本满足给定的正则表达式模式，则指定 Match 操作是否返回 true
                        {
                            if (textvar[i].Length == 3 || textvar[i].Length == 2)
                            {
                                reqult = textvar[i];
                                return reqult;//名字就麻烦在要分昵称啊，又没有关键字大家知道
                            }
                        }
                    }
                }
            }
            return reqult;
        }
        //找上面开始下面结束的
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)//工作经历
        {
            string shuzu0 = " ";
            int end = -1;//结束点位起始值
            // Labels are tried in array order and the first one present anywhere in the text is
            // used; the section starts one character past the label, skipping the separator after
            // it.
            for (int i = 0; i < location.Length; i++)//遍历数组
            {
                int point = bfulltextvar.IndexOf(location[i]);//点位等于文本中开始点位与数组中的i相同的地方
                if (point != -1 && endtipe == null)//结束符是无
                {
                    // With no end markers the rest of the text after the first label found is
                    // returned.
                    shuzu0 = bfulltextvar.Substring(point + location[i].Length + 1);//将点位从开始字符串后+1字符串截取开始位置往后的字符串全部输出
                    return shuzu0;
                }
                if (point != -1 && endtipe != null)//结束符存在且找到开始点位
                {
                    // The end search begins at point + 1, so the nearest end marker must lie
                    // beyond the start or Substring gets a negative length and throws; with no end
                    // marker findend gives the text length and the section runs to the end.
                    // Example: in "工作经历 A公司 项目经验" with end {"项目经验"}, start is 0 + 4 + 1 = 5 and
                    // end is 9, giving "A公司 ".
                    end = findend(point + 1, endtipe, bfulltextvar);//结束位置等于
                    int start = point + location[i].Length + 1;//  开始节点等于开始点位+数组长度中i号位置的长度+1哦字符串
                    shuzu0 = bfulltextvar.Substring(start, end - start);//开始截取
                    return shuzu0;
                }
            }
            // A single space means no label was found.
            return shuzu0;
        }

        //上面数组中的字符在开始出现，下面是结束条件找字符串
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            string shuzu0 = " ";
            int end = 0;//末尾
            // Labels are tried in array order; if a label is found but no letter, digit or CJK
            // character follows it, the next label is tried, and " " is returned when all fail.
            for (int i = 0; i < location.Length; i++)//遍历数组中的第i号
            {
                int point = bfulltextvar.IndexOf(location[i]);//数组中第i好符号在文本中的位置
                if (point != -1)//如果找到
                {
                    for (int j = point + location[i].Length; j < bfulltextvar.Length; j++)//从找到的位置之后遍历字符串
                    {
                        Regex hanzi = new Regex(@"^[\u4e00-\u9fa5]+$");//正则表达式判断字符串中的字符是中文还是英文
                        Regex yingwen = new Regex(@"^[A-Za-z]+$");
                        Regex shuzi = new Regex(@"^[0-9]*$");
                        string tempPoint = bfulltextvar[j].ToString();
                        // Spaces and punctuation after the label, such as a full-width colon,
                        // match none of the three single-character patterns and are skipped, so
                        // the value starts at the first letter, digit or CJK character.
                        if (hanzi.IsMatch(tempPoint) || yingwen.IsMatch(tempPoint) || shuzi.IsMatch(tempPoint))
                        {//如果上面这三个有一个是匹配的，
                            shuzu0 =bfulltextvar[j]+ shuzu0;//字符串前面等于原来的
                            if (endtipe != null)
                            {
                                // With end markers the value runs from j to the nearest marker
                                // after j; e.g. "手机 12345(x" with {"("}: j is 3, end is 8 and the
                                // result is "12345".
                                end = findend(j + 1, endtipe, bfulltextvar);//他的查找字符串有结束标记
                                // findend returns the text length when no end marker is found,
                                // so the search then falls back to whitespace.
                                if (end == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };//结束符等于空格回车换行
                                    end = findend(j + 1, endtipe, bfulltextvar);//用上面方法查找结束位置
                                    shuzu0 = bfulltextvar.Substring(j, end - j);//截取
                                    return shuzu0;
                                }
                                //如果查出来是-1就返回空格回车查找
                                shuzu0 = bfulltextvar.Substring(j, end - j);//没有查处来是-1就截取
                                return shuzu0;
                            }
                            // Without end markers the value stops at the next space, carriage
                            // return or line feed, or at the text end; e.g. "期望月薪 8000元 行业" gives
                            // "8000元" with j 5 and end 10.
                            endtipe = new string[] { " ", "\r", "\n" };
                            end = findend(j + 1, endtipe, bfulltextvar);//用空格回车方式查找
                            shuzu0 = bfulltextvar.Substring(j, end - j);//用查出来的开始点与结束点截取
                            return shuzu0;//返回截取之后的文本
                        }
                    }
                }
            }
            return shuzu0;
        }
        //查找中文英文符号的位置判断数组中的key是否包含在字符串中
        public static Point Netchar(string text, string[] fenge)//找文本中网络工作开始的点位
        { //查找中文英文符号的位置，分割
            Point p = new Point("", 0, 0);//创建一个用来的点的对象名字为p,有三个参数第二个第三个分别是0，0
            // The scan stops at the first CJK character other than 至 or 今, or the first ASCII
            // letter, that has a fenge separator after it; the text between them becomes the
            // result, with its start and the separator index.
            for (int i = 0; i < text.Length; i++)
            {//如果上面出现的键名与文本字符串中的第i个相同表达也会返回true，可以匹配多个，但元素必须是字符串，不能是数字应该是随便判断，是否存在
                Regex hanzi = new Regex(@"^[\u4e00-\u9fa5]+$");//正则表达式判断中文英文与数字
                Regex yingwen = new Regex(@"^[A-Za-z]+$");
                if ((hanzi.IsMatch(text.Substring(i, 1))//如果正则表达式匹配中文，  
                    && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今")//从开始取一个字符串然后判断结果不等于至并且不等于今
                    || yingwen.IsMatch(text.Substring(i, 1)))//或者正则表达式匹配英文
                {
                    // findstr gives {0, 0} when no separator follows and ignores matches at index
                    // 2000 or later, so temp[0] - i > 0 rejects both and the scan moves on to the
                    // next character.
                    int[] temp = findstr(i, text.Length, text, fenge);//从开始位置查出字符串在数组中查出的i号位置到文本长度判断
                    if (i < text.Length && i + temp[0] - i < text.Length && temp[0] - i > 0)//如果开始值小于文本长度,开始值加数组文本i位置的长度小于文本长度并且
                    {
                        p.shuzu0 = text.Substring(i, temp[0] - i);//用创立好的对象从开始值取字符串
                        p.shuzu1 = i;
                        p.shuzu2 = temp[0];
                        return p;
                    }
                }
            }
            return p;
        }//end Netchar
        //判断文本中是否含有指定字符串
        public static bool panduan(string leixing, string text)//随便判断是否含有
        {
            // Comparison is case-sensitive; an occurrence at index 0 also counts.
            if (text.IndexOf(leixing) > -1)//如果他的查询长度大于-1
            {
                return true;//返回真，符合
            }
            return false;//否则返回假
        }

        //找到文本中第一个出现数组中任意一个值的开始点和终止点
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)//找网络工作经验
        {//声明用变量一文本长度为存储最大值，一个数组
            // maxrelust starts at 2000, so only matches before index 2000 count; each closer match
            // replaces the stored one, and on a tie the earlier array entry stays because the
            // comparison is strict.
            int maxrelust = 2000;
            int[] xshuzu;//声明数组，宽度为数组长度
            xshuzu = new int[2];
            // The result holds the start and exclusive end of the earliest match; e.g.
            // "2010.01-2012" from 0 with {"-", " "} gives {7, 8}. It stays {0, 0} when nothing
            // matches, which callers must tell apart from a real match at 0.
            for (int i = 0; i < Regvar.Length; i++)//判断数组中是否有一个字符串满足判断
            {
                int rs = text.IndexOf(Regvar[i], startnum);
                if (rs != -1 && maxrelust > rs) //如果不等于-1，并且最大结果大于rs
                {
                    maxrelust = rs;//不满足不执行
                    xshuzu[0] =maxrelust;
                    xshuzu[1] = Regvar[i].Length + rs;//开始节点是找到的，结束点是开始节点位置加上数组元素的长度
                }
            }
            return xshuzu;
        }
        //找到工作起始位置用
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
        {//创立一个对象p,string Missingexperincess,三个数组，正则匹配datareg1,datareg2，某个值
            Point p = new Point("", 0, 0);
            string str = "";
            // Each digit position is tried in turn: the text from it to the nearest fen1ge
            // separator is stripped of spaces and tested against the two date patterns, and the
            // first match is returned with its start and the separator index.
            for (int i = 0; i < missingexperincess.Length; i++)//遍历字符串missingexperincess
            {
                if (IsNum(missingexperincess[i].ToString()))//判断当前字符是否为数字
                {
                    int[] check = findstr(i, i + 10, missingexperincess, fen1ge);//定义数组并且赋予初值存储截取的字符串
                    // When no separator follows, check[0] is 0, so str is left as set at an
                    // earlier digit, or empty at first.
                    if (check[0]-i>0)//确保位置相同
                    {
                        str = missingexperincess.Substring(i, check[0] - i);//开始位置与结束节点
                    }
                    string DATE = str.Replace("/r", "");
                    DATE = str.Replace(" ", "");//替换
                    if (dataReg1.IsMatch(DATE) || dataReg2.IsMatch(DATE))//满足给定的值我们替换后的值匹配正则式就执行
                    {
                        p.shuzu0 = DATE;
                        p.shuzu1 = i;
                        p.shuzu2 = check[0];//过滤掉的两个正则式
                        return p;//返回P
                    }
                }
            }
            return p;
        }//end NETworkEX
        //循环遍历文本判定每个字符串是否满足正则表达式，返回一个bool值
        public static bool IsNum(string Str)
        {
            bool isconform = false;
            // True only for a non-empty string starting with 0-9 and followed by digits; callers
            // pass single characters, so it tests for one ASCII digit.
            string patten = @"^[0-9]\d*$";
            //启动验证
            if (System.Text.RegularExpressions.Regex.IsMatch(Str, patten))
            {
                isconform = true;//返回正则表达式验证的结果
            }
            else
            {
                isconform = false;
            }
            return isconform;//返回正则表达式验证的结果
        }//END ISNUM

        //找到工作结束位置用
        public static Point NET2workEX(string missingexperincess, int datelenth, int date2lenth, Regex dataReg1, Regex dataReg2)
        {
            Point p = new Point("", 0, 0);
            string str = "";
            string str2 = "";
            int shuzu12 = 0;
            for (int i = 0; i < missingexperincess.Length; i++)//循环为了截取miss并且判断MISS长度是不是是小于10过小
            {
                // Returns an empty Point once fewer than datelenth characters remain, since no
                // date of that length can start there.
                if (missingexperincess.Length - i < datelenth)
                {
                    return p;
                }
                if (IsNum((missingexperincess[i].ToString())) && missingexperincess[i] != ' ')
                {//如果missing某位置在数组中是满足的并且在miss中不是一个空格
                    string str1;
                    str = "";
                    str2 = "";
                    // Collects the run from i of digits, spaces, '-', '/' and '.'; shuzu12 ends as
                    // the index of the run's last character.
                    for (int j = i; j < missingexperincess.Length; j++)//循环为了判断miss
                    {
                        if (!IsNum(missingexperincess[j].ToString()) && missingexperincess[j] != ' ' && missingexperincess[j] != '-' && missingexperincess[j] != '/' && missingexperincess[j] != '.')//判断tostring不满足，missing不为空格，-  .不满足
                        { break; //满足其中的任意一条就直接执行BREAK循环j
                        }
                        // str and str2 are reset at each starting position, so text from an
                        // earlier failed attempt does not stay in front of later candidates.
                        str = str + missingexperincess[j];//不break  strmiss不变
                        shuzu12 = j;
                    }
                    str1 = str.Replace("/r", "");
                    str1 = str1.Replace("/n", "");
                    str1 = str1.Replace("：", "");
                    str1 = str1.Replace(" ", "");//只过滤以上数据
                    // str2 keeps the leading part of the cleaned run made of digits, '-', '/' and
                    // '.'. Example with datelenth 7: in "入职 2010/05 离职" the run from 3 is "2010/05
                    // ", shuzu12 is 10, str2 is "2010/05" and, if a pattern accepts it, the result
                    // is ("2010/05", 3, 9).
                    for (int k = 0; k < str1.Length; k++)
                    {//判断如果不满足数组-/.数字
                        Regex yingwen = new Regex(@"^[0-9]*$");
                        if (!yingwen.IsMatch(str1.Substring(k, 1))
                            && str1[k] != '-'
                            && str1[k] != '/'
                            && str1[k] != '.')
                        { break; }
                        str2 = str2 + str1[k];
                    }
                    if (dataReg1.IsMatch(str2) || dataReg2.IsMatch(str2))
                    {
                        p.shuzu0 = str2;
                        p.shuzu1 = i;
                        p.shuzu2 = shuzu12 - 1;
                        return p;
                    }
                }
            }
            return p;
        }
        //找到文本中工作正则式年月的结束位置和开始位置=====
        public static DataTable workEX(string experiences, Regex dataReg1, Regex dataReg2)
        {
            string[] locationString;
            locationString = new string[1];
            locationString[0] = "担任职位";//找有关键字的
            // pointBEGIN and pointEND are created once for the whole loop, so a header line
            // without a matching bracket or comma keeps the dates of the previous entry.
            Point pointEND = new Point("", 0, 0);
            Point pointBEGIN = new Point("", 0, 0);
            int start = 0;
            int end = 0;
            DataTable datatemp = new DataTable("datatable");
            datatemp.Columns.Add("start", typeof(string));
            datatemp.Columns.Add("end", typeof(string));
            datatemp.Columns.Add("company_name", typeof(string));
            datatemp.Columns.Add("description", typeof(string));
            datatemp.Columns.Add("title", typeof(string));
            datatemp.Columns.Add("is_current", typeof(string));
            string[] fullarry = experiences.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // The loop stops five lines before the end so that fullarry[i + 2] and fullarry[i + 5]
            // stay in range; fullarry[i + 8] is read only where it exists.
            for (int i = 0; i < fullarry.Length - 5; i++)//i小于文本数组-5
            {
                string[] yy1 = new string[] { "（", "研究所", "厂", "制品" };
                string[] yy2 = new string[] { "～" };
                string[] yy3 = new string[] { "-" };
                DataRow dr = datatemp.NewRow();//行对象
                string Missjob1 = baohanvar(yy1, fullarry[i]);
                string Missjob2 = baohanvar(yy2, fullarry[i]);
                string Missjob3 = baohanvar(yy3, fullarry[i]);
                // A line is taken as the header of a job entry when it holds a bracket or company
                // word, a wave dash and a hyphen.
                if (Missjob1 != "" && Missjob2 != "" && Missjob3 != "")
                {
                    // j moves to just past the bracket; start here is relative to the substring
                    // taken at j, not to the whole line.
                    for (int j = 0; j < fullarry[i].Length; j = j + start + 1)
                    {
                        Missjob1 = fullarry[i].Substring(j);
                        start = Missjob1.IndexOf("（");
                        end = Missjob1.IndexOf("～");
                        if (start == -1)
                        {
                            break;
                        }
                        // A begin date is accepted only when the wave dash lies 9 characters after
                        // the bracket, and the 7 characters after the bracket are kept; e.g.
                        // "A公司（2010.01 ～" gives "2010.01", dropping the character before the dash.
                        if (start != -1 && end != -1 && end - start ==9)
                        {
                            pointBEGIN.shuzu0 =Missjob1.Substring(start + 1, end - start-2);
                            pointBEGIN.shuzu1 = j + start;
                            pointBEGIN.shuzu2 = end;
                            break;
                        }
                    }
                    start = fullarry[i].IndexOf("～");
                    end = fullarry[i].IndexOf("，");

                    // The end date skips the wave dash and one more character and runs to the
                    // first full-width comma; e.g. "～ 2012.05，" gives "2012.05".
                    if (start != -1 && end != -1 && end - start >= 2)
                    {
                        pointEND.shuzu0 = fullarry[i].Substring(start + 2, end - start-2);
                        pointEND.shuzu1 = start;
                        pointEND.shuzu2 = end;
                    }
                    dr["start"] =pointBEGIN.shuzu0;
                    dr["end"] =pointEND.shuzu0;
                    // The company name is everything before the start bracket less one character;
                    // pointBEGIN.shuzu1 is the bracket index within the whole line.
                    dr["company_name"] = fullarry[i].Substring(0, Math.Max(0, pointBEGIN.shuzu1 - 1));
                    dr["title"] = location2full(locationString, fullarry[i + 2], null);
                    // location2full returns " " when nothing is found; only then is the title taken
                    // from the line five below.
                    if (location2full(locationString, fullarry[i + 2], null) == " " && fullarry.Length>5)
                    {
                        dr["title"] = fullarry[i + 5];
                    }
                    // The fallback to the line eight below applies only when the title chosen so
                    // far is empty and that line exists.
                    if (dr["title"].ToString()=="" && i + 8 < fullarry.Length)
                    {
                        dr["title"] = fullarry[i + 8];
                    }
                    // Lines from three below the header are appended to description with no
                    // separator until a line holding a bracket or company word and a wave dash,
                    // taken as the next header; i is set just before it so the outer i++ lands on
                    // it. When no header follows, i reaches the last line and the outer loop ends.
                    for (int j = i + 3; j < fullarry.Length; j++)
                    {
                        Missjob1 = baohanvar(yy1, fullarry[j]);
                        Missjob2 = baohanvar(yy2, fullarry[j]);
                        if (Missjob1 != "" && Missjob2 != "")
                        {
                            i = j - 1;
                            break;
                        }
                        dr["description"] +=fullarry[j];
                        i = j;
                    }
                    datatemp.Rows.Add(dr);
                }
            }
            return datatemp;
        }

        //解析简历文本
        public static jiexiPersume test(string fulltext)//jiexiPersume提取变量
        {
            // bfulltext keeps the HtmlToText2n conversion and serves the name and skill searches;
            // the HtmlToText conversion feeds fulltext and text.
            HtmlToText h = new HtmlToText();//新建一个去除标签的文本
            HtmlToText2n newtext = new HtmlToText2n();
            string bfulltext;

            bfulltext = newtext.Convert(fulltext);

            fulltext = h.Convert(fulltext);
            string text = fulltext;

            // fulltext becomes one line: every whitespace character, ASCII colon and slash turns
            // into a space, so location2full and findend can stop values at spaces.
            fulltext = Regex.Replace(fulltext, @"\s", " ");//匹配符合正则式的文本替换为空格，整理成为一行输出
            fulltext = fulltext.Replace("/r/n", " ");
            fulltext = fulltext.Replace(":", " ");//所有：替换为空格
            fulltext = fulltext.Replace("/", " ");
            fulltext = fulltext.Replace("(", "(");
            string bfulltextvar = fulltext;//用两种换行分隔来提取数据划分模块
            string[] fullarry = bfulltextvar.Split(' ');//将文本以空格分隔成数组

            // bvar splits text into lines at CRLF and at slashes, for fields taken as a whole
            // line, such as the age, school and work-year lines.
            string text0 = text.Replace("\r\n", "^");
            text0 = text0.Replace("/", "^");
            string[] bvar = text0.Split('^');

            string[] named = { "perName=", "pername=" };
            string[] stoptype = { "\"" };
            string[] gender = { "男", "女", "Female", "FEMALE", "Male", "MALE" };
            string[] location1 = { "现居", "Residence" };//获取方位的字符
            string[] location2 = { "意向地区", "Locations" };//文本中存储的是意向地区获取文本中意向地区
            string[] age = { "岁", "Age" };
            string[] location3 = { "户籍", "Location" };//获取户籍
            string[] dateOfBirth = { "年工作经验", "年以上", "Work Experience" };//获取年限（写死）
            string[] jjingyan1 = { "工作年限" };
            string[] salary = { "期望月薪", "Salary" };//期望月薪
            string[] industry = { "行业类别", "Industry" };//获取行业类别
            string[] zhineng = { "意向职位", "Positions" };//获取意向职位

            string[] marrige = { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };//获取婚姻状况
            // phoneReg accepts month then year and phoneReg1 year then month, with years 1900 to
            // 2099 and a '-', space, '/' or '.' between, e.g. "5/2010" and "2010.05".
            Regex phoneReg = new Regex(@"^([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");//日期前面正则池
            Regex phoneReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");//日期后面正则池
            // Start and end label arrays are paired in the EXfull calls below: each section runs
            // from its label to the nearest label of a following section.
            string[] shulun = { "教育经历", "教育经历\n", "Education", "教育经历\r", "教育背景" };

            string[] experience = { "技能专长\r", "Work Experience", "工作经历\r", "自我评价", "语言能力", "技能", "工作经验" };
            string[] project = { "项目经验", "Project Experience", "项目经历", "项目经验", "技能专长\r" };
            string[] selfevaluation = { "语言能力", "技能专长", "培训经历", "自我评述", "相关附件", "Language Skills", "Special Skills", "Training", "Attachments" };
            string[] gongzuojingyan = { "工作经历", "\r\nWork Experience" };
            string[] projcetEX = { "项目经验", "Project Experience", "Language Skills", "Special Skills", "Training", "Attachments", "语言能力", "技能专长", "培训经历", "自我评述" };
            //找学校判断大学的学下面那个
            string[] school = { "大学", "学院", "University", "college" };
            string[] specialtyarry = { "专业", "Major" };
            string[] degreerarry = { "博士", "硕士", "本科", "大专", "中专", "中技", "高中", "初中", "Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School", "Junior High School" };
            string[] specialskill = { "英语精通", "英语一般", "普通话一般", "粤语一般", "普通话精通", "粤语精通" };//语言能力

            string[] phone = { "手机", "Mobile" };
            string[] Mobile1 = { "(" };
            string[] specialskill1 = {"技能专长</th", "Special Skills</th","语言能力","IT 技能","其他信息","Language Skills","IT Skills"};
            string[] specialskillEX = { "自我评述", "Training", "Self Info.", "Attachments", "</html>" };
            string fulltext1 = fulltext;
            string[] fullarry1 = fulltext1.Split(' ');
            string[] breaktip = { "(", "^" };
            jiexiPersume jp = new jiexiPersume();
            // Fields that are a keyword itself use baohanvar, fields that are the value after a
            // label use location2full, and the email comes from the space-split words.
            jp.sex = baohanvar(gender, fulltext);//性别
            jp.yuyan = baohanvar(specialskill, fulltext);//找到包含表格中有关键词的行，输出结果
            jp.xinzi = location2full(salary, fulltext, null);//薪资
            jp.marrige = baohanvar(marrige, fulltext);//婚姻状况
            jp.phone = location2full(phone, fulltext, Mobile1);//手机位置
            jp.email = emailvar(fullarry1);//email
            jp.location = location2full(location1, fulltext, null);//文本中的居住地
            jp.city = location2full(location2, fulltext, null);
            jp.dateOfBirth = baohanvar2(age, bvar);//找term数组年纪行等学系，输出结果
            // The name is read from bfulltext after perName= up to the next double quote; when
            // that yields " " the first short CJK word is used instead.
            jp.chineseName = location2full(named, bfulltext, stoptype);//算法基于标签和姓名旁的括号分码存储
            if (jp.chineseName == " ")
            {
                jp.chineseName = twopossiName(named, fulltext, fullarry1);
            }

            // jjingyan takes the value after 工作年限, or else the first line that mentions years of
            // work experience.
            jp.jjingyan = twopossi(jjingyan1, dateOfBirth, fulltext, bvar);//年限
            jp.hukou = location2full(location3, fulltext, null);
            jp.school = baohanvar2(school, bvar);
            jp.major = location2full(specialtyarry, fulltext, null);


            jp.degree = baohanvar(degreerarry, fulltext);
            // skill is cut from bfulltext between a skill heading and the next heading or </html>,
            // then passed through HtmlToText again and stripped of question marks.
            jp.skill = EXfull(specialskill1, bfulltext, specialskillEX);
            jp.skill = h.Convert(jp.skill);
            jp.skill = jp.skill.Replace("?", "");
            // Section spans are cut from text, which keeps its line breaks, so workEX can split
            // the work span into CRLF lines.
            jp.schoolexperience = EXfull(shulun, text, experience);
            jp.projectexperience = EXfull(project, text, selfevaluation);
            jp.workexperience = EXfull(gongzuojingyan, text, projcetEX);
            // Industry and target position stop at '(' or '^' before falling back to whitespace.
            jp.industry = location2full(industry, fulltext, breaktip);
            jp.zhineng = location2full(zhineng, fulltext, breaktip);
            // Each job entry found in the work span becomes one row of jp.dt.
            DataTable dtaa = jiexijobcn.workEX(jp.workexperience, phoneReg, phoneReg1);
            jp.dt = dtaa;
            return jp;
        }//end test
    }
}
