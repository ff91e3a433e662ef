/*
 * Extracts profile fields from an HTML document into a jiexiPersume object and turns its
 * work-experience section into a DataTable of jobs. test is the entry point: it converts the HTML
 * to text, keeps one copy with its line breaks for cutting out sections, and makes a
 * space-separated copy for keyword and value lookups. Small static helpers do the lookups:
 * baohanvar and baohanvar2 pick the first listed keyword or matching token, location2full reads
 * the value after a heading, and EXfull cuts a section between a heading and the nearest
 * terminator that findend locates. workEX then splits the section's lines into job rows wherever a
 * line begins with a year-month date; no state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public class jiexizhitong
    {
        /// <summary>
        /// Result of Netchar: shuzu0 is the text found, shuzu1 its start index and shuzu2 the index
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

        #region  解析基础函数

        /// <summary>
        /// 符号作用是检测所需的字符串是否包含在全文(fulltext)中
        /// </summary>
        /// <param name="arr">所需字符串</param>
        /// <param name="bfulltext">全文</param>
        /// <returns></returns>
        public static string baohanvar(string[] arr, string bfulltext)
        {
            // Returns the first entry of arr that occurs anywhere in bfulltext, or "" when none
            // does. Entries are tried in arr's own order, not text order, so with { "男", "女" } a
            // text containing both yields "男".
            int o = -1;
            string s = "";
            for (int i = 0; i < arr.Length; i++)
            {
                o = bfulltext.IndexOf(arr[i]);
                if (o != -1)
                {
                    s = arr[i];
                    break;//只取第一个
                }
            }
            // Both branches return s, so the result is either the matched entry or the empty
            // string.
            if (s != "")
            {
                return s;
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// baohanvar的升级版 - 与baohanvar相反 和 Exfenge1 配套
        /// exfenge1是用主题关键词-id进行解析的
        /// baohanvar（-系列）和location2full（-系列）是一对解析关系。
        /// </summary>
        /// <param name="Ivar"></param>
        /// <param name="textvar"></param>
        /// <returns></returns>
        public static string baohanvar2(string[] Ivar, string[] textvar)
        {
            // The outer loop runs over textvar, so the earliest token that contains any Ivar
            // keyword wins, not the earliest keyword. The whole token is returned, and null rather
            // than "" when nothing matches.
            string s = "";
            for (int i = 0; i < textvar.Length; i++)
            {
                int o = -1;
                for (int j = 0; j < Ivar.Length; j++)
                {
                    o = textvar[i].IndexOf(Ivar[j]);
                    if (o != -1)
                    {
                        s = textvar[i];
                        return s;//只取第一个
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 得到电话 - 修改用正则检索法
        /// </summary>
        /// <param name="bfulltextvar"></param>
        /// <returns></returns>
        public static string phonevar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                // The length test runs before spaces are removed, so a spaced-out token of 11 or
                // more characters still qualifies and is returned with its spaces stripped.
                if (bfulltextvar[i].Length >= 11)
                {
                    string s = bfulltextvar[i];
                    s = s.Replace(" ", "");
                    // Anchored at both ends, so the stripped token must be exactly 11 digits: 1,
                    // then 3, 4, 5, 7 or 8, then nine more digits.
                    Regex reg2 = new Regex(@"^1[34578][0123456789]\d{8}$");//电话的正则表达式
                    bool bo = reg2.IsMatch(s);
                    if (bo == true)
                    {
                        return s;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获得email 修改用正则检索法
        /// </summary>
        /// <param name="bfulltextvar"></param>
        /// <returns></returns>
        public static string emailvar(string[] bfulltextvar)
        {
            for (int i = 0; i < bfulltextvar.Length; i++)
            {
                string s = bfulltextvar[i];
                s = s.Replace(" ", "");
                Regex reg2 = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                bool bo = reg2.IsMatch(s);
                if (bo == true)
                {
                    return s;
                }
            }
            return null;
        }
        /// <summary>
        /// findend 找出终点
        /// </summary>
        /// <param name="Istart"></param>
        /// <param name="Iarry"></param>
        /// <param name="ffulltext"></param>
        /// <returns></returns>
        public static int findend(int Istart, string[] Iarry, string ffulltext)
        {
            // Returns the smallest position at or after Istart where any terminator in Iarry
            // occurs, and the text length when none does. For example, Istart 6 over "期望职位 销售经理
            // 行业" with the terminators space, CR and LF gives 9.
            int jianliimaxlen = ffulltext.Length;
            for (int i = 0; i < Iarry.Length; i++)
            {
                string s = Iarry[i];
                int index = ffulltext.IndexOf(s, Istart);
                if (index < jianliimaxlen && index != -1)
                {
                    jianliimaxlen = index;
                }

            }
            return jianliimaxlen;
        }
        /// <summary>
        /// 前后二种方式
        /// </summary>
        /// <param name="Ifront"></param>
        /// <param name="Imiddle"></param>
        /// <param name="ffulltext"></param>
        /// <returns></returns>
        public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar)
        {
            // First tries the value after an Ifront heading, ending at whitespace. location2full
            // returns " " when no heading yields a value, and only then is the first fulltextvar
            // token containing an Imiddle word used, which may be null.
            string s = location2full(Ifront, ffulltext, null);
            if (s == " ")
            {
                s = baohanvar2(Imiddle, fulltextvar);
                return s;
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// 对于姓名而言，任何东东只要那怕有一点包含非常的姓名，我想都有可能是简历的联系人。
        /// </summary>
        /// <param name="textvar"></param>
        /// <returns></returns>
        public static string twopossiName(string[] textvar)
        {
            // Returns the first entry that is non-empty, not a lone no-break space, not null and
            // shorter than 30 characters, or " " when there is none. The null test comes before
            // Length is read, so null entries are skipped without throwing.
            string s = " ";
            for (int i = 0; i < textvar.Length; i++)
            {
                if (textvar[i] != "" && textvar[i] != "\u00A0" && textvar[i] != null && textvar[i].Length < 30)
                {
                    return textvar[i];
                }
            }
            return s;
        }

        /// <summary>
        /// 得到从 所需字符串 到字符串尾部的所有数据
        /// </summary>
        /// <param name="location"></param>
        /// <param name="bfulltextvar"></param>
        /// <returns></returns>
        public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
        {
            // Returns " " when no heading in location occurs. Headings are tried in array order,
            // and the first one present decides the result.
            string s = " ";
            int jianliimaxlen = -1;
            for (int i = 0; i < location.Length; i++)
            {
                int index = bfulltextvar.IndexOf(location[i]);
                // With no terminators the first heading present is used and the rest of the text
                // after it is returned.
                if (index != -1 && endtipe == null)
                {
                    s = bfulltextvar.Substring(index + location[i].Length + 1);
                    return s;
                }
                if (index != -1 && endtipe != null)
                {
                    // The section ends at the nearest terminator found from index + 1, or at the
                    // end of the text. startnum skips the heading plus one more character, so with
                    // "教育经历" found at 0 the value starts at position 5.
                    jianliimaxlen = findend(index + 1, endtipe, bfulltextvar);
                    int startnum = index + location[i].Length + 1;
                    s = bfulltextvar.Substring(startnum, jianliimaxlen - startnum);
                    return s;
                }
            }
            return s;
        }


        /// <summary>
        /// 姓名解析专用
        /// </summary>
        /// <param name="location"></param>
        /// <param name="bfulltextvar"></param>
        /// <returns></returns>
        public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
        {
            // Returns " " when no heading is followed by a usable character; twopossi checks for
            // exactly that value.
            string s = " ";
            int jianliimaxlen = 0;
            for (int i = 0; i < location.Length; i++)
            {
                int index = bfulltextvar.IndexOf(location[i]);
                if (index != -1)
                {
                    // Scans forward from the end of the heading to the first character that is a
                    // CJK ideograph in the 一-龥 range, an ASCII letter or a digit, skipping spaces
                    // and punctuation. For example, in "期望职位 销售经理 行业" the space at 4 is skipped
                    // and the value starts at 5. If nothing qualifies, the next heading is tried.
                    for (int j = index + location[i].Length; j < bfulltextvar.Length; j++)
                    {

                        Regex Z1 = new Regex(@"^[一-龥]+$");
                        Regex Z2 = new Regex(@"^[A-Za-z]+$");
                        Regex Z3 = new Regex(@"^[0-9]*$");
                        string zfushu = bfulltextvar[j].ToString();
                        if (Z1.IsMatch(zfushu) || Z2.IsMatch(zfushu) || Z3.IsMatch(zfushu))
                        {
                            s = bfulltextvar[j] + s;
                            if (endtipe != null)
                            {
                                jianliimaxlen = findend(j + 1, endtipe, bfulltextvar);
                                // findend returns the text length when no terminator follows; the
                                // value then ends at the first whitespace instead.
                                if (jianliimaxlen == bfulltextvar.Length)
                                {//姓名错误判定
                                    endtipe = new string[3] { " ", "\r", "\n" };
                                    jianliimaxlen = findend(j + 1, endtipe, bfulltextvar);
                                    s = bfulltextvar.Substring(j, jianliimaxlen - j);
                                    return s;
                                }
                                // When a terminator is found, the value runs from j up to but not
                                // including it. For example, "期望待遇 8000元" with fenge stops at "元"
                                // and gives "8000".
                                s = bfulltextvar.Substring(j, jianliimaxlen - j);
                                return s;
                            }
                            else
                            {
                                // With no terminators given, the value ends at the first space, CR
                                // or LF after its first character. Start 5 in "期望职位 销售经理 行业" ends
                                // at 9, giving "销售经理".
                                endtipe = new string[3] { " ", "\r", "\n" };
                                jianliimaxlen = findend(j + 1, endtipe, bfulltextvar);
                                s = bfulltextvar.Substring(j, jianliimaxlen - j);
                                return s;
                            }
                        }
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Finds the first character that is an ASCII letter or a CJK ideograph other than 至 and 今,
        /// and returns the text from there to the nearest separator in fenge, together with both
        /// indexes. Returns ("", 0, 0) when no such run exists.
        /// </summary>
        public static Point Netchar(string text, string[] fenge)
        {
            Point pointx = new Point("", 0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                Regex reg2 = new Regex(@"^[一-龥]+$");
                Regex Z12 = new Regex(@"^[A-Za-z]+$");
                if ((reg2.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今") || Z12.IsMatch(text.Substring(i, 1)))
                {
                    int[] js = findstr(i, text.Length, text, fenge);
                    // A separator must lie after i. findstr gives 0 when it finds none, which
                    // fails js[0] - i > 0, so the scan moves on to the next character.
                    if (i < text.Length && i + js[0] - i < text.Length && (js[0] - i > 0))
                    {
                        pointx.shuzu0 = text.Substring(i, js[0] - i);
                        pointx.shuzu1 = i;
                        pointx.shuzu2 = js[0];
                        return pointx;
                    }
                }
            }
            return pointx;
        }

        /// <summary>
        /// 包含判断
        /// </summary>
        /// <param name="leixing"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool panduan(string leixing, string text)
        {
            // True exactly when text contains leixing.
            if (text.IndexOf(leixing) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 寻找数组,可以知道开始位置和查找字符的长度，是工作经历，学校经历，培训经历，证书的一个很好的补充
        /// </summary>
        /// <param name="startnum"></param>
        /// <returns></returns>
        public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
        {
            // Picks the earliest occurrence at or after startnum of any Regvar entry and returns
            // its start and its end (start plus entry length). Only positions below 2000 count,
            // and {0, 0} is returned when none qualifies. On a tie the earlier-listed entry is
            // kept; startnum 0 over "销售 经理" with { " " } gives {2, 3}.
            int xiaob = 2000;
            int[] hs = new int[2];
            int[] intarray = hs;
            for (int i = 0; i < Regvar.Length; i++)
            {
                int j = text.IndexOf(Regvar[i], startnum);//判断index位置
                if (j != -1 && xiaob > j)
                {
                    xiaob = j;//数组中的某一个角标
                    intarray[0] = xiaob;
                    intarray[1] = Regvar[i].Length + j;
                }
            }
            return intarray;
        }

        /// <summary>
        /// True when Str starts with an ASCII digit and every later character is a decimal digit.
        /// An empty string gives false, and a null Str makes Regex.IsMatch throw
        /// ArgumentNullException.
        /// </summary>
        public static bool IsNum(string Str)
        {
            bool result = false;
            string regexstr = @"^[0-9]\d*$";
            if (System.Text.RegularExpressions.Regex.IsMatch(Str, regexstr))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// True when either date regex matches varstring. workEX passes only the first seven
        /// characters of a line, so with the regexes built in test "2015-03" and "2015-3 " both
        /// pass.
        /// </summary>
        public static bool riqi(string varstring, Regex dataReg1, Regex dataReg2)
        {
            string jstr = varstring;//防止字符串在开头被错误识别
            if ((dataReg1.IsMatch(jstr) == true) || (dataReg2.IsMatch(jstr)))
            {
                //当工作经历格式有误时，发生下标越界的问题
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds one row per job from the section's lines. A line longer than 7 characters whose
        /// first 7 characters riqi accepts starts a job, and each later line up to the next start
        /// is added to that job's description.
        /// </summary>
        public static DataTable workEX(string[] jidongfulltextvar, Regex dataReg1, Regex dataReg2)
        {

            // Uses the same six string columns as the job tables built in getfilecs and workEXcs.
            DataTable dt = new DataTable("datatable");
            dt.Columns.Add("start", typeof(string));
            dt.Columns.Add("end", typeof(string));
            dt.Columns.Add("company_name", typeof(string));
            dt.Columns.Add("description", typeof(string));
            dt.Columns.Add("title", typeof(string));
            dt.Columns.Add("is_current", typeof(string));
            //开始块分离

            int[] type = new int[11];
            // type holds the line index of each job start. Its 11 slots cover the 10-job cap plus
            // one trailing slot that stays 0, so type[i + 1] is always in range and a 0 there
            // means there is no further job.
            int typenum = 0;
            string[] spilitString = new string[5] { "", "", "", "", "" };
            int jieshuindex = 0;
            for (int i = 0; i < jidongfulltextvar.Length; i++)
            {
                if (jidongfulltextvar[i].Length > 7)
                {
                    string mathdstr = jidongfulltextvar[i].Substring(0, 7);//可以换成子串 
                    // Only the first 7 characters are tested, which fits a year-month such as
                    // "2015-03". Starts after the tenth are not recorded, so their lines fall into
                    // the tenth job's description.
                    if (riqi(mathdstr, dataReg1, dataReg2) && typenum < 10)
                    {//块分类1 - dataReg1, dataReg2 判断代码 假设时 中小专标准
                        type[typenum] = i;//按传入数组划分文章
                        typenum++;
                    }
                }
            }
            for (int i = 0; i < typenum; i++)
            {//开始数据转换
                DataRow Irow = dt.NewRow();
                int native = type[i];
                Irow["start"] = jidongfulltextvar[native].Substring(0, 7);
                spilitString = jidongfulltextvar[native].Split('|');//|作为分隔符
                // jieshuindex is found in the whole line but applied inside the first '|' field.
                // end is taken from two characters past "～", so "2015-03 ～ 2018-06|A|B|C" gives
                // end "2018-06".
                jieshuindex = jidongfulltextvar[native].IndexOf("～");
                if (jieshuindex != -1 && spilitString[0].Length > (jieshuindex + 2))
                {
                    Irow["end"] = spilitString[0].Substring(jieshuindex + 2);
                }
                // The field count decides the layout: with four fields company is field 1 and
                // title is field 3 (field 2 is not used); with three, title is field 2; with two
                // there is only a company; any other count leaves both empty.
                if (spilitString.Length == 4)
                {
                    Irow["title"] = spilitString[3];
                    Irow["company_name"] = spilitString[1];
                }
                else if (spilitString.Length == 3)
                {
                    Irow["title"] = spilitString[2];
                    Irow["company_name"] = spilitString[1];
                }
                else if (spilitString.Length == 2)
                {
                    Irow["title"] = "";
                    Irow["company_name"] = spilitString[1];
                }
                else
                {
                    Irow["title"] = "";
                    Irow["company_name"] = "";
                }
                Irow["description"] = "";
                // A row with no end keeps DBNull, whose ToString is "", so it gets "0"; only an
                // end of exactly "至今" gives "1".
                Irow["is_current"] = Irow["end"].ToString() == "至今" ? "1" : "0";

                // Later starts always have larger indexes, so a 0 here can only be the unused
                // trailing slot, and the last job's description runs to the final line.
                if (type[i + 1] == 0)
                {
                    type[i + 1] = jidongfulltextvar.Length;
                }
                for (int j = native + 1; j < type[i + 1]; j++)
                {
                    // Empty lines are skipped. Each kept line is prefixed with CRLF, so a
                    // non-empty description starts with a line break.
                    if (jidongfulltextvar[j] != "")
                    {
                        Irow["description"] = Irow["description"] + "\r\n" + jidongfulltextvar[j];
                    }


                }
                dt.Rows.Add(Irow);
            }
            return dt;
        }

        /// <summary>
        /// Takes HTML and returns the filled jiexiPersume, with the jobs table in its dt field.
        /// </summary>
        public static jiexiPersume test(string fulltext)
        {
            HtmlToText htmlToText = new HtmlToText();
            HtmlToText2n htmlToText2n = new HtmlToText2n();
            string jidongfulltext = htmlToText2n.Convert(fulltext);
            fulltext = htmlToText.Convert(fulltext);//html=>文本

            #region

            string jingleifulltext = fulltext;//防止判别符号时失去换行符
            // In the lookup copy every whitespace character and both colon forms become spaces,
            // and a space is put before each opening parenthesis. So "期望职位：销售经理" becomes "期望职位
            // 销售经理", which location2full can read.
            fulltext = System.Text.RegularExpressions.Regex.Replace(fulltext, @"\s", " ");
            fulltext = fulltext.Replace("/r/n", " ");
            fulltext = fulltext.Replace(":", " ");
            fulltext = fulltext.Replace("：", " ");
            fulltext = fulltext.Replace("(", " (");
            fulltext = fulltext.Replace("（", " （");
            string[] fulltextvar = fulltext.Split(' ');
            int jieshuindex = 0;
            // When the marker 主要内容在下方 is present, the line-preserving copy is cut to start at it.
            // Headings before the marker are then not seen by EXfull or the line split, while the
            // lookup copy stays whole.
            jieshuindex = jingleifulltext.IndexOf("主要内容在下方");
            if (jieshuindex != -1)
            {
                jingleifulltext = jingleifulltext.Substring(jieshuindex);
            }

            // jidongfulltext is reassigned to the cut copy with each CRLF turned into ^, and
            // fulltextvar to its lines; a ^ already in the text also splits a line.
            jidongfulltext = jingleifulltext.Replace("\r\n", "^");
            fulltextvar = jidongfulltext.Split('^');


            #endregion

            #region 二-分块 可以单独用了
            //条件区分
            string[] nanarry = new string[] { "男", "女" };//xingbie
            string[] xianjuzhdi = new string[] { "现居住地" };
            string[] qiwangdidian = new string[] { "期望地区" };
            string[] jingyan1 = new string[] { "年及以上", "年以上" };
            string[] jingyan2 = new string[] { "工作年限" };
            string[] xinziarry = new string[] { "期望待遇" };
            // Terminators for the salary value: it stops before a space, 万, 元, "0 ", "9 " or 面议.
            string[] fenge = new string[] { " ", "万", "元", "0 ", "9 ", "面议" };
            string[] hangyearry = new string[] { "行业" };
            string[] qiwangzhiwei = new string[] { "期望职位" };
            string[] hunarry = new string[] { "已婚", "未婚" };
            // Matches a year from 1900 to 2099, a hyphen, and a month from 00 to 12. dataReg2 also
            // accepts a one-digit month followed by a space, such as "2015-3 ", which fills the
            // same seven characters as "2015-03".
            Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[-](0[0-9]|[1][0-2]|[0-9])$");
            Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])[-](0[0-9]|[1][0-2]|[0-9][ ])$");
            string[] jiaoyujl = new string[] { "教育经历", "教育经历\r", "教育背景", "教育经历" };
            string[] peixunjl = new string[] { "培训经历", "证书", "语言能力" };
            string[] peixunjl1 = new string[] { "培训经历" };
            string[] peixunjl2 = new string[] { "证书", "语言能力" };
            string[] gongzuojl = new string[] { "工作经验/社会实践", "工作经验" };
            // The work section ends at the first of 教育经历, 培训经历, 证书 or 语言能力 that follows it.
            string[] endtipe = new string[] { "教育经历", "培训经历", "证书", "语言能力" };
            string[] xxxfull12 = new string[] { "学校", "学院", "University", "UNIVERSITY" };
            string[] zhzarr = new string[] { "专业" };
            string[] xulieyuan = new string[] { "博士", "MBA", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
            string[] yuyanzhinegli = new string[] { "英语精通", "英语一般", "普通话一般", "粤语一般", "普通话精通", "粤语精通" };
            string[] hengliname = new string[] { "联系方式" };
            // The phone value ends at the first "若" after its first character, or at the next
            // space, CR or LF when no "若" follows.
            string[] llander = new string[] { "若" };//开源条件
            string[] altend = null;
            #endregion

            jiexiPersume mode = new jiexiPersume();

            // baohanvar returns the first listed keyword present anywhere, so sex, yuyan, marrige
            // and degree hold that keyword itself, or "" when none is present.
            mode.sex = baohanvar(nanarry, fulltext);//sex 性别
            mode.yuyan = baohanvar(yuyanzhinegli, fulltext);
            mode.xinzi = location2full(xinziarry, fulltext, fenge);
            mode.marrige = baohanvar(hunarry, fulltext);
            // The phone is read after the 联系方式 heading in the marker-cut line copy, not in the
            // space-separated copy.
            mode.phone = location2full(hengliname, jidongfulltext, llander);
            // The email is the first space-separated token of the lookup copy that is a whole
            // address.
            mode.email = emailvar(fulltext.Split(' '));
            mode.zhineng = location2full(qiwangzhiwei, fulltext, altend);
            mode.industry = location2full(hangyearry, fulltext, altend);
            mode.location = location2full(xianjuzhdi, fulltext, altend);
            mode.city = location2full(qiwangdidian, fulltext, altend);

            // Every line containing 编号 overwrites chineseName, so the last such line is kept.
            for (int i = 0; i < fulltextvar.Length; i++)
            {//条码
                if (fulltextvar[i].IndexOf("编号") != -1)
                {
                    mode.chineseName = fulltextvar[i];
                }
            }
            // Experience is the value after 工作年限, or else the first line containing 年及以上 or 年以上.
            mode.jjingyan = twopossi(jingyan2, jingyan1, fulltext, fulltextvar);//jjingyan 经验
            mode.hukou = "";
            mode.school = location2full(xxxfull12, fulltext, altend);
            mode.major = location2full(zhzarr, fulltext, altend);
            mode.degree = baohanvar(xulieyuan, fulltext);
            // The three sections are cut from the marker-cut copy that still has its line breaks;
            // each is " " when its heading is missing.
            mode.schoolexperience = EXfull(jiaoyujl, jingleifulltext, peixunjl);
            mode.projectexperience = EXfull(peixunjl1, jingleifulltext, peixunjl2);
            mode.workexperience = EXfull(gongzuojl, jingleifulltext, endtipe);
            // The work section is split into lines for workEX. A missing section gives the single
            // line " ", which is too short to start a job, so dt has no rows.
            mode.workexperience = mode.workexperience.Replace("\r\n", "^");
            fulltextvar = mode.workexperience.Split('^');
            DataTable dt = workEX(fulltextvar, dataReg1, dataReg2);
            mode.dt = dt;
            return mode;
        }
        #endregion
    }
}
