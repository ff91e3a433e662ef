/*
 * Pulls fields out of a resume. test runs the input through HtmlToText, flattens the result into
 * space-separated pieces and fills a jiexiPersume from it. Fields are found in three ways: by
 * keyword presence (baohanvar), by whole-piece patterns (phonevar, emailvar), and by reading the
 * text that follows a label (location2full, EXfull). The work-history block runs from its label to
 * the nearest section label and is split into lines. jidongwork then reads each entry from fixed
 * line offsets around a date line. workEX fills a table with the same six columns from free text
 * by scanning for a start date, an end date, a company and a title in turn. Point carries each
 * found string together with its offsets. findstr and findend both find the nearest of several
 * separators after a given index.
 */
using System;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
namespace PribeTor
{
    public class jiexijidong
    {
        /// <summary>
        /// Carries a found substring in shuzu0 together with two offsets into the searched text,
        /// usually its start (shuzu1) and the separator or end position (shuzu2); ("", 0, 0) means
        /// nothing was found, and callers test for that through shuzu0 == "".
        /// </summary>
        public class Point
        {
            public string shuzu0;
            public Int32 shuzu1;
            public Int32 shuzu2;

            public Point(string shuzu0, Int32 shuzu1, Int32 shuzu2)
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }

        }

        /// <summary>
        /// Returns the first entry of arr that occurs anywhere in bfulltext, so priority follows
        /// array order, not position in the text; for example, with {"男","女"} and a text holding
        /// only "女", the first pass fails and "女" is returned. Returns "" when nothing matches.
        /// </summary>
        public static string baohanvar(string[] arr, string bfulltext)//该方法用于传入字符串数组字符串，返回符合条件的字符串
        {
            int a = -1;
            string ss = "";
            for (int i = 0; i < arr.Length; i++)//遍历字符串数组
            {
                a = bfulltext.IndexOf(arr[i]);
                if (a != -1)//前一个字符串包含后一个
                {
                    ss = arr[i];//将符合条件的字符串返回
                    return ss;
                }

            }
            return ss;//一个都没有返回空
        }



        /// <summary>
        /// The outer loop runs over textvar, so the earliest piece in the text wins; the whole
        /// piece is returned, not the keyword, and null rather than "" signals no match.
        /// </summary>
        public static string baohanvar2(string[] Ivar, string[] textvar)//该方法用于传入字符串数组字符串，返回符合条件的字符串
        {
            string str = "";
            for (int i = 0; i < textvar.Length; i++)
            {
                int index = -1;
                for (int j = 0; j < Ivar.Length; j++)
                {
                    index = textvar[i].IndexOf(Ivar[j]);
                    if (index != -1)//前一个字符串包含后一个
                    {
                        str = textvar[i];//将符合条件的字符串返回
                        return str;
                    }

                }
            }
            return null;
        }

        //该方法从切割后的字符串数组中找到包含电话的那个字符串（并判断电话的合理性，排除小灵通，固话）
        public static string phonevar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                // Pieces shorter than 11 characters are dropped before spaces are stripped, so a
                // number written with spaces still qualifies when its total length is at least 11.
                if (bfulltextvar[i].Length >= 11)//排除固话
                {
                    string s = bfulltextvar[i];
                    s = s.Replace(" ", "");
                    // After spaces are removed the piece must be exactly 11 digits, starting with
                    // 1 followed by 3, 4, 5, 7 or 8; a 12-digit piece fails because of the $
                    // anchor. The space-free piece is what gets returned.
                    Regex regStr = new Regex(@"^1[34578][0123456789]\d{8}$");
                    if (regStr.IsMatch(s)) //用正则表达式，从切割后的字符串数组中找到包含电话的那个字符串
                    {
                        return s;
                    }

                }
            }
            return null;
        }

        //该方法从切割后的字符串数组中找到包含email的那个字符串
        public static string emailvar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                string s = bfulltextvar[i];
                s = s.Replace(" ", "");
                // Anchored to the whole piece, and the final label after the last dot must be 2 to
                // 5 word characters; empty pieces from repeated spaces never match.
                Regex regStr = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                if (regStr.IsMatch(s))
                {
                    return s;

                }
            }
            return null;//不是正则表达式规范的email
        }
       
        
        //该方法从输入开始下标，到一系列元素中最近的元素的下标，用于一些找边界的方法的使用
        public static Int32 findend(Int32 Istart, string[] Iarry, string ffulltext)
        {
            // Starts at the text length so that, when no marker occurs at or after Istart, the
            // caller gets a value it can use directly as an exclusive Substring end; for example,
            // "abc def" from index 1 with {" "} gives 3.
            Int32 indec = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string s = Iarry[i];
                Int32 tmpIndec = ffulltext.IndexOf(s, Istart);//从输入开始下标开始寻找元素
                if (tmpIndec < indec && tmpIndec != (-1))
                {
                    indec = tmpIndec;
                }
            }
            return indec;//用于判断以找到的下标
        }



        //用于先用iarry寻找关键字，如果没有找到则用2iarry寻找关键字
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            string daoda;

            // location2full returns the single space " " when no label is present or nothing
            // usable follows it; only then does the keyword fallback run, and that fallback can
            // return null.
            daoda = location2full(Ifront, ffulltext, null);
            if (daoda == " ")
            {
                daoda = baohanvar2(Imiddle, fulltextvar);
                return daoda;
            }
            return daoda;

        }
     

        //用于先用iarry寻找关键字，如果没有找到则用2iarry寻找关键字
        public static string twopossiName(string[] named, string text, string[] textvar)
        {
            // The label read comes first; the fallback takes the first of the first 95 pieces that
            // consists only of CJK ideographs in the range U+4E00 to U+9FA5 and has length 2 or 3.
            string str = location2full(named, text, null);
            if (str == " ")//如果旁边没有中文名字则从字符串中直接寻找（长度为2或3）
            {
                for (int i = 0; i < 95 && i < textvar.Length; i++)
                {

                    Regex regStr1 = new Regex(@"^[\u4e00-\u9fa5]+$");
                    Regex regStr2 = new Regex(@"^[A-Za-z]+$");
                    Regex regStr3 = new Regex(@"^[0-9]*$");


                    if (regStr1.IsMatch(textvar[i]))
                    {
                        if (textvar[i].Length == 3 || textvar[i].Length == 2)
                        {
                            str = textvar[i];
                            return str;
                        }
                    }
                }


            }
            return str;

        }


        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)//location第二次出现的位置,endtipe比来的位置
        {
            // Labels are tried in array order. The value starts one character after the label,
            // which skips the separator that follows it. With end markers, the value runs to the
            // nearest marker found from the label start plus one. For example, a label of length 2
            // at index 10 with the nearest marker at 40 gives Substring(13, 27). If no marker is
            // found, findend returns the text length and the value runs to the end. The result is
            // " " when no label occurs.
            string Istr = " ";
            Int32 endtipet = -1;
            for (Int32 i = 0; i < location.Length; i++)
            {
                Int32 a = bfulltextvar .IndexOf(location[i]);
                // Without end markers the method returns on the first label tried, so only
                // location[0] is used in that case.
                if(endtipe==null)
                {
                    Istr = bfulltextvar .Substring(a + location[i].Length+1);
                     return Istr;
                }
                if (a != -1 && endtipe !=null)
                {
                    endtipet = findend(a+1,endtipe, bfulltextvar);
                   Int32 endtipea=a + location[i].Length+1; 
                    Istr = bfulltextvar .Substring(endtipea,endtipet-endtipea);
                    return Istr;

                }
            }
            return Istr;

        }


        /// <summary>
        /// Takes the first label that occurs and has a usable character after it. From the end of
        /// that label it skips to the first CJK ideograph, ASCII letter or digit. The value runs
        /// from there to the nearest end marker, or to the next space, CR or LF when no markers are
        /// given or none follows. For example, "Label: Abc def" gives "Abc". The result is " " when
        /// no label yields a value.
        /// </summary>
        public static string location2full(string[] location, string bfulltextvar,string[] endtipe)//location第二次出现的位置,endtipe比来的位置
        {
            //middle用于防止外国人没有中文名字而带来的null
            string Istr = " ";
            Int32 endtipet = 0;
            for (Int32 i = 0; i < location.Length; i++)
            {
                Int32 a = bfulltextvar.IndexOf(location[i]);
                if (a != -1)
                {
                    for (Int32 j = a + location[i].Length; j < bfulltextvar.Length; j++)
                    {
                        Regex regStr1 = new Regex(@"^[\u4e00-\u9fa5]+$");

                        Regex regStr2 = new Regex(@"^[A-Za-z]+$");

                        Regex regStr3 = new Regex(@"^[0-9]*$");

                        // Each candidate character is tested on its own, so punctuation, spaces
                        // and full-width colons between label and value are skipped.
                        string str2 = bfulltextvar[j].ToString();

                        if (regStr1.IsMatch(str2) || regStr2.IsMatch(str2) || regStr3.IsMatch(str2))
                        {
                            Istr = bfulltextvar[j] + Istr;
                            if (endtipe != null)
                            {
                                endtipet = findend(j+1, endtipe, bfulltextvar);
                                // findend returns the text length when no terminator follows; the
                                // value then ends at the first whitespace instead.
                                if (endtipet == bfulltextvar.Length)
                                {
                                    endtipe = new string[] { " ", "\r", "\n" };
                                    endtipet = findend(j + 1, endtipe, bfulltextvar);
                                    Istr = bfulltextvar.Substring(j, endtipet - j);
                                    return Istr;
                                }
                                Istr = bfulltextvar.Substring(j, endtipet - j);
                                return Istr;


                            }
                            else
                            {
                                endtipe = new string[] { " ", "\r", "\n" };
                                endtipet = findend(j+1, endtipe, bfulltextvar);
                                Istr = bfulltextvar.Substring(j,endtipet-j);
                                return Istr;
                            }
                        }
                    }
                }

            }
            return Istr;
        }

        /// <summary>
        /// Returns the first run that starts at a CJK ideograph or an ASCII letter and ends at the
        /// nearest fenge separator, with its start and the separator index as offsets. For example,
        /// "  Acme Ltd|x" with {"|"} gives ("Acme Ltd", 2, 10).
        /// </summary>
        public static Point Netchar(string text, string[] fenge)
        {
            Point pnet;
            pnet = new Point("",0, 0);//用于存储三个输出值
            for (int i = 0; i < text.Length; i++)
            {
                Regex regStr1 = new Regex(@"^[\u4e00-\u9fa5]+$");
                Regex regStr2 = new Regex(@"^[A-Za-z]+$");
                // && binds tighter than ||, so the exclusion of "至" and "今" applies only to the
                // ideograph test, not to letters.
                if (regStr1.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今" || regStr2.IsMatch(text.Substring(i, 1)))
                {
                    int[] startendtemp = findstr(i, text.Length, text, fenge);   //找出标识符的开始及结束，为了断句
                    // findstr gives 0 when no separator follows, so startendtemp[0] - i > 0
                    // rejects that case and the scan moves on to the next character.
                    if (i < text.Length && i + startendtemp[0] - i < text.Length && startendtemp[0] - i > 0)
                    {
                        pnet.shuzu0 = text.Substring(i, startendtemp[0] - i);
                        pnet.shuzu1 = i;
                        pnet.shuzu2 = startendtemp[0];
                        return pnet;
                    }
                }
            }
            return pnet;
        }


        //判断是否含有指出类型
        public static bool panduan(string leixing, string text)
        {
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns {start, end} for the earliest occurrence of any Regvar entry at or after
        /// startnum, where end is start plus that entry's length. On a tie the earlier array entry
        /// is kept, because only a strictly smaller index replaces the current best. For example,
        /// "2010.3 - 2012" with {" ", "-"} from 0 gives {6, 7}.
        /// </summary>
        public static Int32[] findstr(Int32 startnum, Int32 endnum, string text, string[] Regvar)
        {
            // Only matches at an index below 2000 are accepted; when none is, the result stays {0,
            // 0}.
            Int32 qishi = 2000;
            Int32[] hadfstr;




            Int32[] hadfstrq = new Int32[2];
            hadfstr = hadfstrq;


            for (Int32 m = 0; m < Regvar.Length; m++)//从开始到结束
            {
                Int32 lastindex = text.IndexOf(Regvar[m], startnum);
                if (lastindex != -1 && qishi > lastindex)
                {
                    qishi = lastindex;
                    hadfstr[0] = qishi;
                    hadfstr[1] = Regvar[m].Length + lastindex;
                }
            }
            return hadfstr;


        }

        //专门找开始的时间的，从第一个时间找到结束一直到第一个空格产生
        //(用于查找第一个时间变换，因为第一个时间变换是时间点左右两边的时间，比如开始结束，到现在)
        public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, Int32 lastEX)//考虑float:left;
        {
            // At every digit position, takes the text up to the nearest fen1ge separator, removes
            // spaces and tests it against both date patterns; the first match wins. For example,
            // "from 2010.03 to" with {" "} gives ("2010.03", 5, 12). Offsets are relative to the
            // string passed in.
            Point pnet;
            pnet = new Point("",0, 0);//用于存储三个输出值
            string regStr = "";
            for (Int32 i = 0; i < missingexperincess.Length; i++)
            {
                if (IsNum(missingexperincess[i].ToString()))
                {
                    Int32[] startendtemp = findstr(i, i + 10, missingexperincess, fen1ge);   //找出标识符的开始及结束，为了断句
                    if (startendtemp[0] - i > 0)
                    {
                        regStr = missingexperincess.Substring(i, startendtemp[0] - i);
                    }
                    string regStr1 = regStr.Replace("/r", "");
                    regStr1 = regStr.Replace(" ", "");

                    if (dataReg1.IsMatch(regStr1) || dataReg2.IsMatch(regStr1))//找到第一个时间，比如说20104，或者20104/20121求职意向专业：程序员从 20104/20121到现在（两个版本偷来的），到了如下if也要注意16/6/2005-3/2/2007shige04/200411-06/200812中的应用
                    {
                        pnet.shuzu0 = regStr1;
                        pnet.shuzu1 = i;
                        pnet.shuzu2 = startendtemp[0];
                        return pnet;
                    }
                }


            }
            return pnet;
        }

        /// <summary>
        /// Requires a leading ASCII digit and then only digits; callers pass single characters, so
        /// it acts as a digit test, and an empty string returns false.
        /// </summary>
        public static Boolean IsNum(string Str) //32dateformat02 中22/12;67-70,获得最长字符串;
        {
            Boolean temp = false;
            string Iregex = @"^[0-9]\d*$";
            if (System.Text.RegularExpressions.Regex.IsMatch(Str, Iregex))
            {
                temp = true;
            }
            else
            {
                temp = false;
            }
            return temp;
        }


        //专门找最后一个时间的，从一个时间找到结束一直到第一个空格产生
        public static Point NET2workEX(string missingexperincess, Int32 datelenth, Int32 date2lenth, Regex dataReg1, Regex dataReg2)
        {    
            //pnet用于判断格式的字符串的存储
            Point pnet;
            // For each digit position, collects the following run of digits, spaces, '-', '/' and
            // '.'. It strips the spaces, keeps the leading part made of digits and those
            // separators, and tests it against the date patterns. For example, "-2012.06 Acme"
            // gives ("2012.06", 1, 7). The run ends at index 8 and shuzu2 is set to that index
            // minus 1.
            pnet = new Point("",0, 0);//用于存储三个输出值
            //regStr用于判断格式的字符串的临时存储
            string regStr = "";
            Regex regStr2;
            string regStr3 = "";
            Int32 lastsrrpos = 0;



            for (Int32 i = 0; i < missingexperincess.Length; i++)
            {
                // datelenth is the span of the start date, so the scan gives up and returns an
                // empty Point once fewer characters than that remain.
                if (missingexperincess.Length - i < datelenth)
                {
                    return pnet;
                }
                if (IsNum(missingexperincess[i].ToString()) && missingexperincess[i] != ' ')
                {
                    regStr = "";
                    regStr3 = "";
                    for (Int32 j = i; j < missingexperincess.Length; j++)
                    {
                        if (!IsNum(missingexperincess[j].ToString()) && missingexperincess[j] != ' ' && missingexperincess[j] != '-' && missingexperincess[j] != '/' && missingexperincess[j] != '.')
                        {
                            break;
                        }
                        regStr = regStr + missingexperincess[j];//时间判断用

                        lastsrrpos = j;
                    }

                    string regStr1 = regStr.Replace("/r", "");

                    regStr1 = regStr1.Replace("/n", "");
                    regStr1 = regStr1.Replace("：", "");

                    regStr1 = regStr1.Replace(" ", "");

                    for (Int32 n = 0; n < regStr1.Length; n++)
                    {
                        regStr2 = new Regex(@"^[0-9]*$");
                        if (!regStr2.IsMatch(regStr1.Substring(n, 1)) && regStr1[n] != '-' && regStr1[n] != '/' && regStr1[n] != '.')  //排除这些字符
                        {
                            break;
                        }
                        regStr3 = regStr3 + regStr1[n];
                    }

                    if (dataReg1.IsMatch(regStr3) || dataReg2.IsMatch(regStr3))//找到最后一个时间比如2011/20121
                    {
                        pnet.shuzu0 = regStr3;
                        pnet.shuzu1 = i;
                        pnet.shuzu2 = lastsrrpos - 1;
                        return pnet;
                    }
                }

            }
            return pnet;
        }

    



        //第二个参数判断条件数组，第一个参数分割后的数组，第三个参数日期的正则表达式
        public static DataTable workEX(string experiences, string[] fenge1, string[] fenge2, string[] fenge3, string[] fenge4, string[] zwfenge, string[] zw1fenge, Regex dataReg1, Regex dataReg2)
        {
            // Walks experiences with the index j. It finds a start date and then looks for an end
            // date within the next 20 characters. It then reads a company and a title from the
            // following text, each ending at its own separator set. The description is the text up
            // to the next start date. Each step moves j by the offset it returned; those offsets
            // are relative to Substring(j), so adding them converts back to full-text positions.
            Point pcompany;  //用于输出公司
            Point pdate2; //用于输出结束日期
            Point pdate1;  //用于输出开始日期
            Point ptitle;     //用于输出工作职位
            pcompany = new Point("", 0, 0);
            pdate2 = new Point("", 0, 0);
            pdate1 = new Point("", 0, 0);
            ptitle = new Point("", 0, 0);
            //定义三个输出值

            //添加一个dataTable
            DataTable dt = new DataTable("datatable");
            dt.Columns.Add("start", typeof(string));
            dt.Columns.Add("end", typeof(string));
            dt.Columns.Add("company_name", typeof(string));
            dt.Columns.Add("description", typeof(string));
            dt.Columns.Add("title", typeof(string));
            dt.Columns.Add("is_current", typeof(string));

            string work_intentiontween = "";


            //用于处理日期区间之间是否为空的警告
            Int32 wranning = 0;

            string[] experteim_times = null;
            //程序主入口开始===========================================
            for (Int32 j = 0; j < experiences.Length; j++)
            {
                DataRow dr = dt.NewRow();
                string regStrit = "";//定义日期段
                wranning = 0;
                //  ```````````````````对头部日期进行处理
                experiences.Substring(j);
                // For example, with j = 0 and a start date at 5–12, j becomes 12, just past the
                // date.
                pdate1 = NETworkEX(experiences.Substring(j), fenge4, fenge1, dataReg1, dataReg2, j);//找到最近时间，保存pdate1数组，在fenge标签1中
                j = j + pdate1.shuzu2;



                experiences.Substring(j);

                // The end date is looked for in the next 20 characters. Otherwise the remaining
                // tail is searched.
                if (j + 20 < experiences.Length)
                {
                    // The start date's span is passed as the minimum length, so the end-date scan
                    // stops once the remaining text is shorter than that date.
                    pdate2 = NET2workEX(experiences.Substring(j, 20), pdate1.shuzu2 - pdate1.shuzu1, pdate1.shuzu0.Length, dataReg1, dataReg2);
                }
                else
                {
                    pdate2 = NET2workEX(experiences.Substring(j), pdate1.shuzu2 - pdate1.shuzu1, pdate1.shuzu0.Length, dataReg1, dataReg2);
                }

                j = j + pdate2.shuzu2; //j判断字符串用，每一次循环都要重新定义
                //pdate1.shuzu2A 时间开始至字符结束的长度，shuzu1判断的最顶端的位置，折叠的结束位置 

                //````````````````对头部时间处理完毕这一段
                experiences.Substring(j);
                //```````````````后去公司及技术名称

                if (j + 30 < experiences.Length)
                {
                    // The company ends at a fenge2 separator and the title, read right after it,
                    // at a fenge3 separator; Netchar returns offset 0 when nothing qualifies,
                    // leaving j unchanged.
                    pcompany = Netchar(experiences.Substring(j, 30), fenge2);
                    j = j + pcompany.shuzu2;


                    ptitle = Netchar(experiences.Substring(j, Math.Min(30, experiences.Length - j)), fenge3);
                    j = j + ptitle.shuzu2;
                }
                else
                {
                    pcompany = Netchar(experiences.Substring(j, experiences.Length - j), fenge2);
                    j = j + pcompany.shuzu2;


                    ptitle = Netchar(experiences.Substring(j, experiences.Length - j), fenge3);
                    j = j + ptitle.shuzu2;
                }




                //`````````````后去公司及技术名称

                Int32 shuzu1Backup = 0;

                // The loop ends as soon as no further start date is found, and the rows already
                // added are returned.
                if (pdate1.shuzu0 == "")
                {
                    break;
                }

                // A missing end date marks the entry as ongoing, with "至今" as the end and
                // is_current set to "1".
                if (pdate2.shuzu0 == "")
                {

                    dr["start"] = pdate1.shuzu0;

                    dr["end"] = "至今";

                    dr["is_current"] = "1";
                }

                else if (pdate2.shuzu0 != "")
                {
                    dr["start"] = pdate1.shuzu0;
                    dr["end"] = pdate2.shuzu0;

                }


                dr["company_name"] = pcompany.shuzu0;

                dr["title"] = ptitle.shuzu0;






                Int32 textumheadbackup1 = j;


                Point pdate6;
                pdate6 = new Point("", 0, 0);


                // Finds the next start date after the title; where it begins bounds this entry's
                // description.
                pdate6 = NETworkEX(experiences.Substring(j), fenge4, fenge1, dataReg1, dataReg2, j);//找到最近时间，保存pdate1数组，在fenge标签1中





                if (pdate6.shuzu0 == "")
                {
                    regStrit = experiences.Substring(textumheadbackup1);

                    work_intentiontween = location2full(zwfenge, regStrit, null);
                    if (work_intentiontween != null)
                    {
                        dr["title"] = work_intentiontween;

                    }
                }
                else
                {
                    string regStrta = "";

                    Int32 regStri1 = 0;
                    // Runs while the next date parses as no earlier than this entry's start date,
                    // that is, while entries are in ascending order. DateTime.Parse reads both
                    // strings.
                    while (DateTime.Parse(pdate6.shuzu0) >= DateTime.Parse(pdate1.shuzu0))
                    {
                        wranning = 1;

                        pdate6 = NETworkEX(experiences.Substring(j), fenge4, fenge1, dataReg1, dataReg2, j);

                        j = pdate6.shuzu2 + j;
                        // Equals the old j plus the date's relative start minus 1; for example,
                        // with old j = 100 and a date at relative 5–12, j becomes 112 and
                        // shuzu1Backup becomes 104, one before the date.
                        shuzu1Backup = pdate6.shuzu1 + j - pdate6.shuzu2 - 1; //pdate6.shuzu2 该值为开始字符串索引，+j为与后续字符相加计算字符串索引，-1为删除1位

                        regStri1 = j;
                        pdate2 = NET2workEX(experiences.Substring(j, Math.Min(20, experiences.Length - j)), pdate1.shuzu2 - pdate1.shuzu1, pdate1.shuzu0.Length, dataReg1, dataReg2);

                        regStri1 += pdate2.shuzu2;

                        pcompany = Netchar(experiences.Substring(regStri1, Math.Min(20, experiences.Length - regStri1)), fenge2);
                        regStri1 += pcompany.shuzu2;



                        if (regStrta == "")
                        {
                            regStrta = pcompany.shuzu0 + " " + regStrta;
                        }
                        if (j - textumheadbackup1 + shuzu1Backup < experiences.Length)
                        {

                            regStrit = experiences.Substring(shuzu1Backup, j - textumheadbackup1);

                        }
                        else
                        {
                            regStrit = experiences.Substring(shuzu1Backup);

                        }


                        // shuzu1 is 0 both when no further date was found and when one starts
                        // right at j. In either case the rest of the text becomes the description
                        // and the table is returned at once, so no later entries are read.
                        if (pdate6.shuzu1 == 0)
                        {
                            //pdate6.shuzu1是为了这个该值为开始字符串索引
                            regStrit = experiences.Substring(textumheadbackup1);
                            //以下过滤
                            experteim_times = Regex.Replace(regStrit, "\r|\n", " ").Split(' ');

                            dr["title"] = twopossi(zwfenge, zw1fenge, regStrit, experteim_times);
                            dr["description"] = regStrit;

                            dt.Rows.Add(dr);
                            return dt;
                        }

                    }

                    // wranning stays 0 only when the loop body never ran, meaning the next date is
                    // earlier than the start. The description then ends right before that date.
                    // For example, textumheadbackup1 = 50 with the date at relative 30 gives
                    // Substring(50, 30).
                    if (wranning == 0)
                    {
                        regStrit = experiences.Substring(textumheadbackup1, pdate6.shuzu1);
                    }
                    else if (wranning == 1)
                    {
                        regStrit = experiences.Substring(textumheadbackup1, j - textumheadbackup1 - pdate6.shuzu0.Length);
                    }

                    // j is set one before the next date, and the for loop's j++ then lands exactly
                    // on that date's first character.
                    if (shuzu1Backup != 0)
                    {
                        j = shuzu1Backup;//下一个将是时间的开始



                    }
                }
                // Line breaks become spaces before splitting, so twopossi's fallback sees the
                // description as space-separated pieces.
                experteim_times = Regex.Replace(regStrit, "\r|\n", " ").Split(' ');

                dr["title"] = twopossi(zwfenge, zw1fenge, regStrit, experteim_times);
                dr["description"] = regStrit; 

                dt.Rows.Add(dr);
                }


            return dt;


            }

            // Returns arr[k], or "" when k is past the end.
            private static string jidongziduan(string[] arr, Int32 k)
            {
                return k < arr.Length ? arr[k] : "";
            }

            //````````````````````````````````对航海简历进行处理
            public static DataTable jidongwork(string[] jidongfulltextvar, Regex dataReg1, Regex dataReg2)//第二个参数判断条件数组，第一个参数分割后的数组，第三个参数日期的正则表达式
            {
                DataTable dttwork;//添加一个dttworkTable
                dttwork = new DataTable("datatable");
                dttwork.Columns.Add("start", typeof(string));
                dttwork.Columns.Add("end", typeof(string));
                dttwork.Columns.Add("company_name", typeof(string));
                dttwork.Columns.Add("description", typeof(string));
                dttwork.Columns.Add("title", typeof(string));
                dttwork.Columns.Add("is_current", typeof(string));

                // Starting at 8 keeps j - 4 and j - 2 inside the array for every match.
                for (Int32 j = 8; j < jidongfulltextvar.Length; j++)//j=8为最初的日期位置为16日后开始
                {
                    DataRow drt = dttwork.NewRow();
                    //思路：先找日期，然后解决种类的格式问题，然后填充datarow，最后dataatble.row.add(drt)
                    string regStr = jidongfulltextvar[j].Replace("/r", "");

                    regStr = regStr.Replace(" ", "");
                    if (dataReg1.IsMatch(regStr) || dataReg2.IsMatch(regStr))//首先找到第一个时间标识
                    {
                        // The untouched line, spaces included, is stored as the start; only the
                        // match test uses the space-free form.
                        drt["start"] = jidongfulltextvar[j];//j为msg[j]为2003/08日期格式
                        drt["end"] = jidongziduan(jidongfulltextvar, j + 2);//j+7为日期格式
                        drt["company_name"] = "船名" + jidongfulltextvar[j - 4];
                        // When j + 6 is past the end, fields beyond the array are left empty.
                        if (j + 6 >= jidongfulltextvar.Length)
                        {
                            drt["description"] = "离职原因：" + jidongziduan(jidongfulltextvar, j + 4) + "\t船舶类型：" + jidongziduan(jidongfulltextvar, j + 6) + "\t主型机号：" + jidongziduan(jidongfulltextvar, j + 8);
                        }

                        else
                        {
                            // Here j + 6 is known to be in range, so lines j + 4 and j + 6 are
                            // read directly, while the later fields still go through jidongziduan.
                            drt["description"] = "离职原因：" + jidongfulltextvar[j + 4] + "\t船舶类型：" + jidongfulltextvar[j + 6] + "\t主型机号：" + jidongziduan(jidongfulltextvar, j + 8)
                                + "\t航区：" + jidongziduan(jidongfulltextvar, j + 10) + "\t公司名称：" + jidongziduan(jidongfulltextvar, j + 12);//该字符串在每隔五行的下面用于简单说明，由于费用不同
                        }
                        drt["title"] = jidongfulltextvar[j - 2];
                        drt["is_current"] = "0";//这个if让字符串循环变成每隔五个字符串必考虑一次
                        j = j + 6;//循环变化自增5 
                        dttwork.Rows.Add(drt);
                    }
                }
                return dttwork;

            }



            //测试定模块
            public static jiexiPersume test(string fulltext)
            {
                // Two kinds of text are kept. fulltext is flattened: every whitespace character
                // becomes a space, both colon forms become spaces, and a space is inserted before
                // each opening parenthesis. fulltext2 keeps the converter's line breaks, which the
                // block extractions and the line split of the work history need.
                HtmlToText htmlConvert = new HtmlToText();
                HtmlToText2n htConvert = new HtmlToText2n();


                htConvert.Convert(fulltext);
                

                fulltext = htmlConvert.Convert(fulltext);
                string fulltext2 = fulltext;

                //简历中modelext[j][i](\t)制表符首先替换为空格，这样方便分辨字符
                fulltext = System.Text.RegularExpressions.Regex.Replace(fulltext, @"\s", " ");
                fulltext = fulltext.Replace("/r/n", " ");
                // Turning colons into spaces separates labels from values, both for
                // location2full's skipping and for the piece scanners.
                fulltext = fulltext.Replace(":", " ");
                fulltext = fulltext.Replace("：", " ");
                fulltext = fulltext.Replace("(", " (");
                fulltext = fulltext.Replace("（", " （");




                string[] fulltextvar;
                fulltextvar = fulltext.Split(new char[] { ' ' });//按照空格分割去掉重复的空格，在转换标签的时候已经进行了空格的去除



                //汉字变量
                string[] named = { "Name（中/英文姓名）" };
                //性别
                string[] sex = { "男", "女" };
                string[] location = { "居住所在地" };
                string[] datechecked = { "年纪"};
                string[] lenthI = { "kg" };
                string[] lenthIOne = { "cm" };
                string[] Iyart = { "鞋码" };
                string[] ithII1 = { "血型" };
                string[] Iqinrst = { "亲属姓名" };
                string[] IqinrstOne = { "关系" };
                string[] Ilational2 = { "户籍所在地" };
                //目前发现的工作经验 有年工作经验，  
                string[] work_experience = { "年工作经验", "年以上",};
                string[] work_score = { "工作年限" };
                string[] work_industry = { "所在行业", "期望行业", "希望行业", "行业", "行 业" };
                //职务,添加:(有的简历中有该关键字，为了信息抽取完整性我将该关键字添加进去，再次抽取的时候需将数据替换掉，这里目前暂时用不上)
                string[] dicsprex = { "职务" };
                //婚否
                string[] marryOrunmary = { "已婚", "未婚" };
                // Accepts a four-digit year from 1900 to 2099, then '-', space, '/' or '.', then a
                // month from 1 to 12 with an optional leading zero, e.g. "2007/07" or "2007-7".
                Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])$");  //匹配2007/07,96/06等

                // Adds a second separator and a day that is either 1 to 9 or two digits starting
                // with 0 to 3.
                Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[- /.]([1-9]|0[1-9]|1[0-2])[- /.]([1-9]|[0-3][0-9])$"); //匹配2007/05/27，96/05/27等

                //专业教育经历
                string[] work_yprofessionnaldegrees = { "专业培训" };
                //非专业教育经历
                string[] work_profesionnaldegree = { "Previous " };
                //证书
                string[] workercards = { "证 书 情 况" };
                //项目经验(与其他的不一样其输出结果含有两个，小心)
                string[] work_projectexperience = { "DETAILS" };
                //海上资历（驾驶员和轮机长），小心：（驾驶员是活的，轮机长固定）
                string[] hibstory = { "海上资历" };
                //工作经历（包含集体该日期后所有数据，内容中也含有项目内容）
                string[] work_experencess = { "教育经历", "自我评价", "项目经验  ", "项目经验\n", "项目经历" };
                //学校
                string[] school = { "毕业学校/时间/专业" };
                //专业
                string[] major = { "专业", "专　业", "专 业" };
                //学位
                string[] degree = { "博士", "MBA", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
                //语言熟练程度
                string[] ynameWc = { "英语很流利", "英语较流利", "英语不流利",
	                                   "日语精通","日语熟练","日语一般",
                                       "英语良好",
                                       "英语（良好）",
                                       "英语（一般）",
                                       "日语（良好）",
                                       "日语（一般）",
                                       "英语、",
                                       "英文可以"
			                        };




                jiexiPersume workmessge;
                workmessge = new jiexiPersume();
                // Keyword fields take the first array entry present in the text, so where several
                // degree or language words appear, the one listed earliest in its array is chosen.
                workmessge.sex = baohanvar(sex, fulltext);
                workmessge.yuyan = baohanvar(ynameWc, fulltext);
                workmessge.marrige = baohanvar(marryOrunmary, fulltext);
                workmessge.phone = phonevar(fulltextvar);
                workmessge.email = emailvar(fulltextvar);
              






                // A null end set makes location2full end each value at the next whitespace.
                string[] daoda = null;
                workmessge.location = location2full(location, fulltext, daoda);
                workmessge.dateOfBirth = location2full(datechecked, fulltext,daoda);
                workmessge.chineseName = twopossiName(named, fulltext, fulltextvar);
                workmessge.jjingyan = twopossi(work_score, work_experience, fulltext, fulltextvar);
                workmessge.hukou = location2full(Ilational2, fulltext, null);//籍贯
                
   
                // Each labelled value that is missing contributes " ", so the joined string keeps
                // every prefix.
                workmessge.city = "身高" + location2full(lenthIOne, fulltext, null) + ";体重" + location2full(lenthI, fulltext, null) +
                                       ";鞋码" + location2full(Iyart, fulltext, null) + ";血型" + location2full(ithII1, fulltext, null)+ ";亲属" + location2full(Iqinrst, fulltext, null) +
                                       ";亲属关系"+location2full(IqinrstOne, fulltext, null);
   

                //学校
                workmessge.school = location2full(school, fulltext, daoda);
                //专业
                workmessge.major = location2full(major, fulltext, daoda);
                //学位
                workmessge.degree = baohanvar(degree, fulltext);
                //专业教育经历
                workmessge.schoolexperience = EXfull(work_yprofessionnaldegrees, fulltext2, work_profesionnaldegree);
                workmessge.projectexperience = EXfull(workercards, fulltext2, work_projectexperience);






                //工作经历
                workmessge.workexperience = EXfull(hibstory, fulltext2, work_experencess);

                // When the label is missing, EXfull returns " ". That gives a single-element array
                // here, and jidongwork, which starts at index 8, then produces an empty table.
                string[] str = workmessge.workexperience.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                workmessge.industry = location2full(work_industry, fulltext, daoda);
                workmessge.zhineng = location2full(dicsprex, fulltext, daoda);
                workmessge.dt = PribeTor.jiexijidong.jidongwork(str, dataReg1, dataReg2);




                return workmessge;
            }
        }
}
