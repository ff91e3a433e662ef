/*
 * Pulls single values out of résumé text with regular expressions: contact data, name, birth date,
 * education level, current company, residence, first work year and salary. It also has formatters
 * for names, cities and company names, and produces pinyin initials. Most lookups rest on two
 * primitives: First, the text of the first match or "", and Label, the value after a label up to
 * the line end, a bar or a colon. Null text is treated as empty by these lookups. Many public
 * methods only forward to one shared implementation under a site-specific name. SysParam reads a
 * setting from the ySysParams table, and ResumeFromWhere holds integer source codes.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace PribeTor
{
    /// <summary>
    /// Text-matching helpers shared by the résumé parsers: pattern positions, contact data,
    /// birth date, education level, current company, city, salary, and a few formatters.
    /// Label lookups take the value after "label[:：]" up to the end of its line or field.
    /// </summary>
    public class GetBaseInfo
    {
        private const string Email = @"[A-Za-z0-9][A-Za-z0-9._%+\-]*@[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)*\.[A-Za-z]{2,}";
        private const string Degrees = "博士后|博士|硕士|研究生|MBA|EMBA|本科|学士|大专|专科|中专|中技|高中|初中";

        /// <summary>Start index of the first match of the regular expression in text, or -1.</summary>
        public int GetMatchIndex(string pattern, string getTxt)
        {
            string m = "";
            return GetMatchIndex(pattern, getTxt, ref m);
        }

        /// <summary>As GetMatchIndex; strMatch receives the matched text ("" when none).</summary>
        public int GetMatchIndex(string pattern, string getTxt, ref string strMatch)
        {
            // Null text counts as empty and gives -1. The pattern is a regular expression, so
            // literal text with metacharacters must be escaped by the caller.
            Match mat = Regex.Match(getTxt ?? "", pattern);
            strMatch = mat.Success ? mat.Value : "";
            return mat.Success ? mat.Index : -1;
        }

        private static string First(string getTxt, string pattern)
        {
            // A failed match has an empty Value, so no match gives "".
            return Regex.Match(getTxt ?? "", pattern).Value;
        }

        /// <summary>Value written after one of the labels (alternatives separated by |).</summary>
        private static string Label(string getTxt, string labels)
        {
            // labels is spliced in as an alternation. The value stops at a line break, an ASCII or
            // full-width bar, or a colon, and is trimmed. Example: "姓名：张三 | 性别：男" gives "张三". A
            // label with nothing after it on its line gives "".
            Match mat = Regex.Match(getTxt ?? "", "(?:" + labels + ")[ ]*[:：]?[ ]*([^\r\n|｜:：]*)");
            return mat.Success ? mat.Groups[1].Value.Trim() : "";
        }

        public string getEmail(string getTxt)
        {
            return First(getTxt, Email);
        }

        /// <summary>E-mail from the text, else from the page source.</summary>
        public string getEmail(string sourceHtml, string getTxt)
        {
            // The text is tried first, and the page source only when the text has no address.
            string s = getEmail(getTxt);
            return s != "" ? s : getEmail(sourceHtml);
        }

        public string getEmailFor51job(string getTxt) { return getEmail(getTxt); }
        public string getEmailForMaiMai(string getTxt) { return getEmail(getTxt); }
        public string getEmailLagou(string getTxt) { return getEmail(getTxt); }
        public static string getEmailForLiePin(string getTxt) { return First(getTxt, Email); }

        /// <summary>LinkedIn pages carry the address in a mailto: link.</summary>
        public string getEmailForLinkedInForEnglish(string sourceHtml)
        {
            // An address inside a mailto: link wins; failing that, any address anywhere in the
            // source is taken.
            Match mat = Regex.Match(sourceHtml ?? "", "mailto:(" + Email + ")");
            return mat.Success ? mat.Groups[1].Value : getEmail(sourceHtml);
        }

        /// <summary>Mobile number (11 digits, dashes or spaces allowed), else a landline.</summary>
        public string getPhone(string getTxt)
        {
            // A mobile number is 1, then 3–9, then nine more digits, with an optional space or
            // dash after the third and seventh digit. It must not sit inside a longer digit run.
            // Example: "138 1234-5678" gives "13812345678".
            string s = First(getTxt, @"(?<![0-9])1[3-9][0-9][ \-]?[0-9]{4}[ \-]?[0-9]{4}(?![0-9])");
            if (s == "")
            {
                // The fallback is a landline: 0 plus 2–3 digits, an optional dash, then 7–8
                // digits. "021-12345678" gives "02112345678".
                s = First(getTxt, @"(?<![0-9])0[0-9]{2,3}-?[0-9]{7,8}(?![0-9])");
            }
            // Spaces and dashes are stripped, so numbers compare as plain digits.
            return s.Replace(" ", "").Replace("-", "");
        }

        public static string Getphone51job(string getTxt) { return new GetBaseInfo().getPhone(getTxt); }
        public static string GetphoneZhaoPin1(string getTxt) { return new GetBaseInfo().getPhone(getTxt); }

        /// <summary>Name after a 姓名 label, else from a "XX的简历"/"XX简历" title.</summary>
        public string getName(string sourceHtml, string getTxt)
        {
            // Only the leading run of the label value counts: 2–5 Chinese characters or middle
            // dots, or a Latin name starting with a letter. "姓名：张三 男 28岁" gives "张三", because the
            // space ends the run.
            string s = First(Label(getTxt, "姓\\s*名"), "^[\u4e00-\u9fa5·]{2,5}|^[A-Za-z][A-Za-z .]{1,40}");
            return s != "" ? s.Trim() : getNameForOther(sourceHtml);
        }

        public string getNameForOther(string sourceHtml)
        {
            // This matches a lazy run of 2–4 Chinese characters before an optional 先生/女士, 的 and
            // 个人, and then 简历. Example: "张三的简历" gives "张三".
            Match mat = Regex.Match(sourceHtml ?? "", "([\u4e00-\u9fa5]{2,4}?)(?:先生|女士)?的?(?:个人)?简历");
            return mat.Success ? mat.Groups[1].Value : "";
        }

        /// <summary>Birth date after a label, else a "yyyy年m月(生)"/"yyyy-mm-dd" date, else year from "NN岁".</summary>
        public string getBirthForOther(string getTxt)
        {
            // The date is a 19xx/20xx year, a 年 - . / separator and a month, then either a day
            // (optionally with 日) or 月. Spaces between parts are allowed and removed at the end.
            // "1990年 5月" gives "1990年5月".
            string d = "[12][09][0-9]{2}\\s*[年\\-\\./]\\s*[0-9]{1,2}(?:\\s*[月\\-\\./]\\s*[0-9]{1,2}日?|月)?";
            string s = First(Label(getTxt, "出生日期|出生年月|生\\s*日|出\\s*生|Birthday|Date of Birth"), d);
            if (s == "")
            {
                // Without a label, a date directly followed by 生 or a closing parenthesis counts.
                // "1990.05生" gives "1990.05".
                s = First(getTxt, d + "(?=\\s*[生）\\)])");
            }
            if (s == "")
            {
                // As a last resort, an age of 10–69 not preceded by a digit gives only a year: the
                // current year minus the age. The result therefore depends on when the parse runs.
                Match age = Regex.Match(getTxt ?? "", "(?<![0-9])([1-6][0-9])\\s*岁");
                if (age.Success)
                {
                    s = (DateTime.Now.Year - int.Parse(age.Groups[1].Value)).ToString();
                }
            }
            return s.Replace(" ", "");
        }

        public string getBirth(string getTxt) { return getBirthForOther(getTxt); }
        public string getBirthForZhiLian(string getTxt) { return getBirthForOther(getTxt); }
        public string getBirthForZhiLianEnglish(string getTxt) { return getBirthForOther(getTxt); }
        public string getBirthFor51job(string getTxt) { return getBirthForOther(getTxt); }
        public string getBirthChinahr(string getTxt) { return getBirthForOther(getTxt); }
        public string getBirthForFoxmail(string getTxt) { return getBirthForOther(getTxt); }

        /// <summary>Highest education level named in the text, or "".</summary>
        public string getXueLiWgx2(string getTxt)
        {
            // Levels are checked highest first, so the first one found wins even if lower levels
            // also appear: "本科 … 硕士" gives "硕士". 博士后 precedes 博士 and EMBA precedes MBA because the
            // shorter word is contained in the longer.
            string[] order = { "博士后", "博士", "EMBA", "MBA", "硕士", "研究生", "本科", "学士", "大专", "专科", "中专", "中技", "高中", "初中" };
            foreach (string d in order)
            {
                if ((getTxt ?? "").IndexOf(d) >= 0)
                {
                    // Synonyms map to one value: 学士 to 本科, 专科 to 大专, 研究生 to 硕士.
                    return d == "学士" ? "本科" : d == "专科" ? "大专" : d == "研究生" ? "硕士" : d;
                }
            }
            return "";
        }

        public string getXueLiWgx1(string getTxt) { return getXueLiWgx2(getTxt); }
        public string getXueLiForChinaHr(string getTxt) { return getXueLiWgx2(getTxt); }

        /// <summary>Education level of the section that starts at strKey; "未填写" when none.</summary>
        public string getXueLi(string getTxt, string strKey)
        {
            // A missing or empty key, or a key absent from the text, means the whole text is
            // searched. A key that is found hides degree words that come before it.
            int i = (getTxt ?? "").IndexOf(strKey ?? "");
            string s = getXueLiWgx2(i >= 0 && strKey != "" ? getTxt.Substring(i) : getTxt);
            return s == "" ? "未填写" : s;
        }

        public string getXueLiWgx(string getTxt, string strKey) { return getXueLi(getTxt, strKey); }

        public string getXueLiWgx2ForEnglish(string getTxt)
        {
            // Checks run highest first on lower-case text, so "Bachelor … MBA" gives "硕士". If no
            // English term matches, Chinese level words are tried.
            string t = (getTxt ?? "").ToLower();
            if (Regex.IsMatch(t, "ph\\.?d|doctor")) return "博士";
            if (Regex.IsMatch(t, "master|mba|m\\.sc")) return "硕士";
            if (Regex.IsMatch(t, "bachelor|b\\.sc|undergraduate")) return "本科";
            if (Regex.IsMatch(t, "associate|junior college|diploma")) return "大专";
            return getXueLiWgx2(getTxt);
        }

        /// <summary>Desired industry (F2).</summary>
        public string GetF2(string getTxt)
        {
            return Label(getTxt, "期望行业|期望从事行业|目标行业|希望行业");
        }

        /// <summary>Current company (F4): a label, else the company after the first range ending in 至今, else after the first closed range.</summary>
        public string GetF4(string getTxt)
        {
            // A labelled value wins over any date range.
            string s = Label(getTxt, "目前公司|当前公司|所在公司|最近公司|目前就职|最近工作单位|现任职公司");
            if (s == "")
            {
                // This is a start date with 0–2 month digits and a separator run. The open-ended
                // pass runs first, so the current job wins over earlier closed ranges. Example: in
                // "2019年3月至今 某公司", 至 is taken by the separator run and 今 by the last alternative,
                // giving "某公司". The company is one token that ends at a space, bar or line break.
                string range = "[12][09][0-9]{2}[年\\.\\-/][0-9]{0,2}月?\\s*[\\-–—~至到]+\\s*";
                Match mat = Regex.Match(getTxt ?? "", range + "(?:至今|现在|今)\\s*[|｜:：]?\\s*([^\r\n|｜ ]+)");
                if (!mat.Success)
                {
                    // The fallback takes the first closed range in text order, which is the
                    // current job only when entries are listed newest first.
                    mat = Regex.Match(getTxt ?? "", range + "[12][09][0-9]{2}[年\\.\\-/][0-9]{0,2}月?\\s*[|｜:：]?\\s*([^\r\n|｜ ]+)");
                }
                s = mat.Success ? mat.Groups[1].Value : "";
            }
            return s.Trim();
        }

        public string GetF4_1(string getTxt) { return GetF4(getTxt); }
        public string GetF4ForChinaHR(string getTxt) { return GetF4(getTxt); }
        public string GetF4ForChinaHR1(string getTxt) { return GetF4(getTxt); }

        /// <summary>Residence (A0112) after a 现居住地-type label, to the first separator.</summary>
        public string GetA0112(string getTxt)
        {
            string s = Label(getTxt, "现居住地|目前居住地|现居住城市|居住地|现住址|所在地|现居");
            // Only the part before the first space, comma, semicolon or slash is kept. "现居住地：上海
            // 浦东" gives "上海".
            return First(s, "^[^ ，,；;/]*");
        }

        public string GetA0112ChinaHr(string getTxt) { return GetA0112(getTxt); }

        /// <summary>Year work began: the earliest 19xx/20xx year in the work text.</summary>
        public string GetBeginWorkYear(string getTxt)
        {
            int min = 0;
            // Only standalone four-digit years from 1950 to 2099 count. Digits on either side
            // block a match but dots do not, so "2015.07 - 2018.03" gives "2015".
            foreach (Match m in Regex.Matches(getTxt ?? "", "(?<![0-9])(19[5-9][0-9]|20[0-9]{2})(?![0-9])"))
            {
                int y = int.Parse(m.Value);
                // Years after the current one are ignored; 0 means none found yet.
                if (y <= DateTime.Now.Year && (min == 0 || y < min))
                {
                    min = y;
                }
            }
            return min == 0 ? "" : min.ToString();
        }

        public string GetBeginWorkYearForBZ(string getTxt) { return GetBeginWorkYear(getTxt); }

        /// <summary>Annual salary after a 年薪 label.</summary>
        public string GetNianXin(string getTxt)
        {
            return Label(getTxt, "目前年薪|当前年薪|年薪");
        }

        /// <summary>Annual salary in 万 (e.g. "30万").</summary>
        public string GetNianXinW(string getTxt)
        {
            // This keeps a number or range followed by 万. "30 - 50万/年" gives "30-50万", and a value
            // without 万 gives "".
            string s = First(GetNianXin(getTxt), "[0-9]+(\\.[0-9]+)?\\s*(-\\s*[0-9]+(\\.[0-9]+)?)?\\s*万");
            return s.Replace(" ", "");
        }

        /// <summary>City name without 省/市 suffix.</summary>
        public string FormatCity(string strCity)
        {
            string s = (strCity ?? "").Trim();
            // Everything up to and including 省 is cut unless 省 is the last character. "广东省深圳市"
            // becomes "深圳市".
            int p = s.IndexOf("省");
            if (p >= 0 && p < s.Length - 1)
            {
                s = s.Substring(p + 1);
            }
            // A trailing 市 or 省 is then dropped when the name is longer than two characters, so
            // "深圳市" gives "深圳" while two-character names keep their suffix.
            return s.Length > 2 && (s.EndsWith("市") || s.EndsWith("省")) ? s.Substring(0, s.Length - 1) : s;
        }

        public string ToTraditionalChinese(string strSimple)
        {
            return Microsoft.VisualBasic.Strings.StrConv(strSimple, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0);
        }

        public static bool IsNum(string str)
        {
            // Only ASCII digits count, and null or empty is false; IsCharAndNum below adds ASCII
            // letters under the same rule.
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[0-9]+$");
        }

        public static bool IsCharAndNum(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[A-Za-z0-9]+$");
        }

        private const string Surnames = "王李张刘陈杨黄赵吴周徐孙马朱胡郭何高林罗郑梁谢宋唐许韩冯邓曹彭曾肖田董袁潘于蒋蔡余杜叶程苏魏吕丁任沈姚卢姜崔钟谭陆汪范金石廖贾夏韦付方白邹孟熊秦邱江尹薛闫段雷侯龙史陶黎贺顾毛郝龚邵万钱严覃武戴莫孔向汤常温康施文牛樊葛邢安齐易乔伍庞颜倪庄聂章鲁岳翟殷詹申欧耿关兰焦俞左柳甘祝包宁尚符舒阮柯纪梅童凌毕单季裴霍涂成苗谷盛曲翁冉骆蓝路游辛靳管柴蒙鲍华喻祁蒲房滕屈饶解牟艾尤阳时穆农司卓古吉缪简车项连芦麦褚娄窦戚岑景党宫费卜冷晏席卫米柏宗瞿桂全佟应臧闵苟邬边卞姬师和仇栾隋商刁沙荣巫寇桑郎甄丛仲虞敖巩明佘池查麻苑迟邝";

        /// <summary>True when the character is a common Chinese surname.</summary>
        public static bool IsExistsSurname(string str)
        {
            // This is a substring test: any single listed character is true, as is a longer string
            // that appears contiguously in the list. Null or empty is false.
            return !string.IsNullOrEmpty(str) && Surnames.IndexOf(str) >= 0;
        }

        /// <summary>Pinyin initials of the Chinese characters (GB2312 level-1 table); other characters are kept, upper-cased when blCase is false.</summary>
        public static string Convert(string str, bool blCase)
        {
            // Each entry is the first code of one letter's block, in letter order. The loop reads
            // only the first 23 entries, and the literal 55290 below serves as the upper bound.
            int[] start = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
            // The list has 23 letters: I, U and V are absent because no pinyin syllable is written
            // starting with them.
            const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
            Encoding gb = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in str ?? "")
            {
                // A two-byte result is a double-byte character, whose code is the first byte × 256
                // + the second.
                byte[] b = gb.GetBytes(c.ToString());
                if (b.Length == 2)
                {
                    int code = b[0] * 256 + b[1];
                    // The scan runs from the highest block down, and the first start not above the
                    // code picks the letter. Codes below the first start match no block and add
                    // nothing. Codes at or above 55290 are dropped by the check.
                    for (int i = letters.Length - 1; i >= 0; i--)
                    {
                        if (code >= start[i])
                        {
                            if (code < 55290) sb.Append(letters[i]);
                            break;
                        }
                    }
                }
                else if (char.IsLetterOrDigit(c))
                {
                    // Single-byte characters are kept only when they are letters or digits, so
                    // spaces and punctuation are dropped.
                    sb.Append(c);
                }
            }
            // blCase true gives lower case; false gives upper case.
            return blCase ? sb.ToString().ToLower() : sb.ToString().ToUpper();
        }

        /// <summary>Company name trimmed of labels, separators and white-space runs; "Co Ltd" written "Co.,Ltd.".</summary>
        public static string FormatCompanyName(string str)
        {
            // The label is removed only when it starts the string and is directly followed by a
            // colon. Separators are then trimmed from both ends. Example: "公司名称：ABC Co Ltd" gives
            // "ABC Co.,Ltd.".
            string s = Regex.Replace(str ?? "", "^(公司名称|公司|单位名称|Company)[:：]", "").Trim(' ', '|', '｜', ':', '：', '-', '—', ',', '，', '\t', '\r', '\n');
            s = Regex.Replace(s, "\\s{2,}", " ");
            return Regex.Replace(s, "\\bCo\\.?,?\\s*Ltd\\.?", "Co.,Ltd.", RegexOptions.IgnoreCase);
        }

        public static string FormatTitle(string str)
        {
            string s = Regex.Replace(str ?? "", "^(职位名称|职位|职务|Title)[:：]", "").Trim(' ', '|', '｜', ':', '：', '-', '—', ',', '，', '\t', '\r', '\n');
            return Regex.Replace(s, "\\s{2,}", " ");
        }

        /// <summary>Name without label, white space or punctuation.</summary>
        public static string FromatName(string str)
        {
            // The label may appear anywhere. After it is removed, every white-space and listed
            // punctuation character goes too, so "姓 名：张 三" gives "张三".
            string s = Regex.Replace(str ?? "", "姓\\s*名[:：]?", "");
            return Regex.Replace(s, "[\\s:：,，;；|｜()（）\\-]", "");
        }

        public static string CityEnglishToChinese(string str)
        {
            string[] map = { "beijing", "北京", "shanghai", "上海", "guangzhou", "广州", "shenzhen", "深圳", "changzhou", "常州", "hangzhou", "杭州", "nanjing", "南京", "suzhou", "苏州", "tianjin", "天津", "chongqing", "重庆", "chengdu", "成都", "wuhan", "武汉", "xi'an", "西安", "xian", "西安", "dalian", "大连", "qingdao", "青岛", "xiamen", "厦门", "shenyang", "沈阳", "changsha", "长沙", "ningbo", "宁波", "wuxi", "无锡", "hong kong", "香港", "hongkong", "香港", "taipei", "台北" };
            string t = (str ?? "").ToLower().Trim();
            // Pairs are tested in order by substring, and the first key found wins. "changzhou" is
            // listed before "hangzhou" because it contains it.
            for (int i = 0; i < map.Length; i += 2)
            {
                if (t.IndexOf(map[i]) >= 0)
                {
                    return map[i + 1];
                }
            }
            // With no match, the trimmed input is returned in its original case.
            return (str ?? "").Trim();
        }

        /// <summary>Source name of a detected résumé code.</summary>
        public static string GetCVSource(int fromFlag)
        {
            // Only the listed codes have a name; any other code gives "".
            switch (fromFlag)
            {
                case 1: return "智联招聘";
                case 2: return "51job";
                case 3: return "ChinaHR";
                case 4: return "liepin";
                case 1111: return "智联卓聘";
                case 1114: return "linkedin";
                case 201605: return "58同城";
                case 20180119: return "脉脉";
                case 20200112: return "BOSS直聘";
                case 20210630: return "51精英";
                case 20191028: return "新安人才网";
                case 22222: return "建筑英才";
            }
            return "";
        }

        /// <summary>ySysParams value (fixed parameter name), "0" when the row is missing.</summary>
        private static string SysParam(string strSql)
        {
            // A null or DBNull result gives "0"; otherwise the result is the value's text,
            // trimmed.
            object o = new LsDataAccess.TDataAccess().ExecuteScalar(strSql);
            return o == null || o is DBNull ? "0" : o.ToString().Trim();
        }

        /// <summary>
        /// Each getter reads the ySysParams row with a fixed parameter name and yields "0" when it
        /// has no value.
        /// </summary>
        public static string GetInputCVRepeatFlagParam() { return SysParam("select ParamValue from ySysParams where ParamName='InputCVRepeatFlag'"); }
        public static string GetAnalysisFlagParam() { return SysParam("select ParamValue from ySysParams where ParamName='AnalysisFlag'"); }
        public static string GetDemoSystemFlagParam() { return SysParam("select ParamValue from ySysParams where ParamName='DemoSystem'"); }
    }

    /// <summary>Source codes of the legacy import dispatcher (AnalyMain); the shared ones match the FlagFoxmail detection codes.</summary>
    public static class ResumeFromWhere
    {
        /// <summary>
        /// Codes 1–4, 1111, 1114, 22222 and 201605 also appear as GetCVSource cases and get a
        /// source name there.
        /// </summary>
        public const int FromZhiLian = 1;
        public const int FromJob51 = 2;
        public const int FromChinaHr = 3;
        public const int FromLiepin = 4;
        /// <summary>
        /// Codes 20 to 36 and 11111 have no case in GetCVSource, which gives "" for them.
        /// </summary>
        public const int Flag20CV = 20;
        public const int Frojobcncom = 27;
        public const int FromEnglish = 28;
        public const int FromHigh = 1111;
        public const int FromLinkedUser = 1114;
        public const int FromJob5156 = 11111;
        public const int FromBuildHr = 22222;
        public const int FromWuBa = 201605;
        public const int FromMyChinaHr = 30;
        public const int FromJ = 31;
        public const int FromShJob = 32;
        public const int FromWord = 33;
        public const int FromJomao = 34;
        public const int FromOtherS = 35;
        public const int FlagScout = 36;
    }
}
