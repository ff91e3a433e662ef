/*
 * Turns the plain text of one resume into a ZPResumeInfo row plus related rows, or reports that a
 * matching active row already exists. Each public entry point finds dozens of Chinese field labels
 * in the text and stores their positions as FlagItem entries in one list, getns. Each field is
 * then read as the text between its own label and the nearest later label in that list. The
 * extracted name, sex, birth, email and phone drive a cascade of lookup queries, and a hit sets
 * SameResume and SameResumeID and returns true without inserting. Otherwise the values are
 * inserted by position into a fixed column list, the new identity is read back, and follow-up
 * statements add work text, raw text and, in the first overload, a second analyser's results.
 */
using System;
using System.Linq;
using System.Collections;
using System.Text.RegularExpressions;
using LsDataAccess;
namespace PribeTor
{
    /// <summary>
    /// Besides the two duplicate fields, the class keeps no state between calls: each entry point
    /// builds its own getns list, its GetBaseInfo helper and its data-access objects.
    /// </summary>
    public class Flag29ResumeAnanly
    {
        /// <summary>
        /// Set to true by an entry point when a lookup finds an active ZPResumeInfo row that
        /// matches the parsed identity; that call then returns true without inserting. A fresh
        /// insert also returns true, so callers can only tell the two cases apart through this
        /// flag. Nothing in this class sets it back to false, so an instance that is reused keeps
        /// the value from an earlier call.
        /// </summary>
        public bool SameResume;
        /// <summary>
        /// ID of the matching row, taken with int.Parse from the text of the scalar the lookup
        /// returned. It is written in the same statement group that sets SameResume, so it only
        /// describes the current call when SameResume was set by that call.
        /// </summary>
        public int SameResumeID;
        /// <summary>
        /// Returns a work-experience phrase by trying three regexes in turn and stopping at the
        /// first non-blank result: a count followed by 年工作经验, then the 工作年限 label with its value,
        /// then a graduation phrase ending in 毕业. When none match it returns an empty string,
        /// because Groups[0] of a failed Match has an empty Value. All three entry points call it
        /// first when they fill the work-years column A0104.
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {
            ClearHtml clh = new ClearHtml();
            string getInfo = "";
            // The count is one or two characters from the Chinese numerals 一 to 十 or the digits,
            // so 3年工作经验 and 十二年工作经验 match in full. With a three-character count such as 二十五, the
            // leftmost match that can succeed starts at 十, and the result is 十五年工作经验.
            string patn = "[一二三四五六七八九十0-9]{1,2}年工作经验";
            Regex reg = new Regex(patn);
            Match mat = reg.Match(getTxt);
            GroupCollection groupParams = mat.Groups;
            // Groups[0] is the whole match. On no match it is an empty string rather than null,
            // which is why a Trim comparison with "" serves as the no-match test here and in every
            // later regex block of the file.
            getInfo = groupParams[0].Value;
            if (getInfo.Trim() == "")
            {
                 // Second pattern, the label form: 工作年限, an optional colon in either width, a one-
                 // or two-character count, and an optional 年. Both 工作年限：5年 and 工作年限5 match.
                 patn = "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                 reg = new Regex(patn);
                 mat = reg.Match(getTxt);
                 groupParams = mat.Groups;
                 getInfo = groupParams[0].Value;
                 if (getInfo.Trim() != "")
                 {
                     // Only the label and the two colon widths are removed, so 工作年限：5年 comes back
                     // as 5年. A result of the first pattern instead keeps its whole 年工作经验 suffix,
                     // so callers receive the value in either shape.
                     getInfo = getInfo.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }else{
                    // Last try when neither experience form is present: four digits, 年, one or two
                    // month digits and 毕业. The match is returned whole, so the work-years field
                    // may end up holding a graduation phrase instead of a duration.
                    patn = "[0-9]{4}年[0-9]{1,2}月毕业";
                 reg = new Regex(patn);
                 mat = reg.Match(getTxt);
                 groupParams = mat.Groups;
                 getInfo = groupParams[0].Value;
                }
            }
            return getInfo;
        }
        /// <summary>
        /// Returns the first run in the text shaped like an 11-digit mobile number: a 1, one digit
        /// from 3 to 9, then nine more digits. The pattern has no anchors or boundaries, so the
        /// first match is taken wherever it lies, including inside a longer run of digits. Returns
        /// an empty string when nothing matches.
        /// </summary>
        private string Getphone51job(string getTxt)
        {
            ClearHtml clh = new ClearHtml();
            string getInfo = "";

            // The three parts add up to 1 + 1 + 9 = 11 digits. A run that begins with 12, or one
            // that has only ten digits, is not matched.
            string patn = "1[3456789]{1}[0-9]{9}";
            Regex reg = new Regex(patn);
            Match mat = reg.Match(getTxt);
            GroupCollection groupParams = mat.Groups;
            getInfo = groupParams[0].Value;
            return getInfo;
        }
        /// <summary>
        /// Looks for a mobile number that the text labels explicitly, in three forms tried in order
        /// and stopping at the first hit: the number followed by 手机 in brackets, then the 手机 label
        /// in front of the number, then the 电话 label in front of it. Each form strips its own
        /// decoration so only the digits remain, and an empty string comes back when all three
        /// fail. Flag20Info1 calls it before falling back to the unlabeled Getphone51job on the
        /// whole text.
        /// </summary>
        private string GetphoneZhaoPin1(string getTxt)
        {
            ClearHtml clh = new ClearHtml();
            string getInfo = "";

            // Each bracket class accepts the ASCII and the full-width bracket on its own, so mixed
            // pairs such as （手机) also match. The {1} quantifiers require exactly one bracket on
            // each side.
            string patn = "1[3456789]{1}[0-9]{9}[\\(（]{1}手机[\\)）]{1}";
            Regex reg = new Regex(patn);
            Match mat = reg.Match(getTxt);
            GroupCollection groupParams = mat.Groups;
            getInfo = groupParams[0].Value;
            // A 15-character match, made of 11 digits, two brackets and the two characters 手机,
            // shrinks to the 11 digits. On no match the replacements act on an empty string and
            // leave it empty, which leads into the next form.
            getInfo = getInfo.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
            if (getInfo.Trim() == "")
            {
                // Second form: the 手机 label, an optional colon in either width, then the number.
                // The label and colon are removed right after the match.
                patn = "手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
                reg = new Regex(patn);
                mat = reg.Match(getTxt);
                groupParams = mat.Groups;
                getInfo = groupParams[0].Value;
                     getInfo = getInfo.Replace("：", "").Replace(":", "").Replace("手机", "");
                     if (getInfo.Trim() == "")
                     {

                         // Third form, with the broader 电话 label. It is reached only when both 手机
                         // forms failed, so a number labelled as a mobile is preferred over one
                         // under a general phone label.
                         patn = "电话[：:]{0,1}1[3456789]{1}[0-9]{9}";
                         reg = new Regex(patn);
                         mat = reg.Match(getTxt);
                         groupParams = mat.Groups;
                         getInfo = groupParams[0].Value;
                         getInfo = getInfo.Replace("：", "").Replace(":", "").Replace("电话", "");
                     }
                }
            return getInfo;
        }


        /// <summary>
        /// Main entry point for one resume text, submitted by getUser with a mail subject, a date
        /// string and a source passed on to the second analyser. It collects label positions,
        /// extracts fields, runs the duplicate cascade, inserts a ZPResumeInfo row, and then
        /// enriches that row: work and raw text first, then rows and fields from the second
        /// analyser. Returns true after a successful insert and also when a duplicate is found
        /// (with SameResume set). Returns false when the insert yields no identity or when anything
        /// before the post-insert blocks throws.
        /// </summary>
        public bool  Flag20Info(string getTxt, string getUser, string getSubject, string getDate,string strSource)
        {
            // getInfo carries the outcome of the insert phase, and getOk is what the method
            // returns. The outer catch sets getOk to false, so an exception anywhere before the
            // insert phase overrides everything else.
            bool getInfo=false;
            bool getOk;
            try
            {
                // clh is created but never read in this method. getBaseInfo supplies GetMatchIndex
                // and the other extractors used throughout.
                GetBaseInfo getBaseInfo=new GetBaseInfo ();
                ClearHtml clh = new ClearHtml();

                string sqlInsert = "";
                string sqlValue = "";

                // Section headers. str2 to str8 are used only after the insert, when they join
                // getns so that they can end the work-experience slice. str1 feeds temp1, which is
                // not read afterwards.
                string str1 = "基本信息";
                string str2 = "自我评价";
                string str3 = "项目经验";
                string str4 = "教育经历";
                string str5 = "证书";
                string str6 = "语言能力";
                string str7 = "IT技能";
                string str8 = "培训经历";

                int temp1 = getBaseInfo.GetMatchIndex(str1, getTxt);
                if (temp1 < 0)
                {
                    temp1 = getBaseInfo.GetMatchIndex("个人信息", getTxt);
                }
                // getns is the shared position list. Every label search below adds a FlagItem
                // holding the index (which may be negative) and the label text. Each field is
                // later read up to the smallest FlagItem index greater than its own label's index.
                ArrayList getns = new ArrayList();

                // Label texts as they appear in resumes. The number in each variable name is only
                // a name: because every lookup takes the minimum qualifying index, the order in
                // which labels are added to getns does not change any result.
                string i01 = "姓名";
                string i02 = "性别";
                string i03 = "居住地";
                string i04 = "工作年限";
                string i05 = "户口";
                string i06 = "目前年薪";
                string i07 = "地址";
                string i08 = "邮编";
                string i09 = "家庭电话";
                string i10 = "移动电话";
                string i11 = "个人主页";
                string i12 = "公司电话";
                string i13 = "传呼机";
                string i14 = "证件类型";
                string i15 = "证件号";
                string i16 = "毕业学校";
                string i17 = "学历";
                string i18 = "联系电话";
                string i19 = "年龄";
                string i20 = "工作类型";
                string i21 = "教育程度";
                string i22 = "期望职位";
                string i23 = "期望薪资";
                string i24 = "期望工作地点";
                string i25 = "期望行业";
                string i26 = "职业专长";
                string i27 = "电子邮箱";
                string i28 = "电话";
                string i29 = "求职意向";
                string i30 = "到岗所需时间";
                string i31 = "出生日期";
                string i32 = "现住址";
                string i33 = "专业";
                string i34 = "出生年月";
                string i35 = "出身年月";
                string i36 = "工作经验";
                string i37 = "学历以及专业";
                string i38 = "E-mail";
                string i39 = "原籍";
                string i40 = "政治面貌";
                string i41 = "民族";
                string i42 = "毕业院校";
                string i43 = "自我评价";
                string i44 = "教育背景";
                string i45 = "教育经历";
                string i46 = "项目经验";
                string i47 = "语言能力";
                string i48 = "现居住地";
                string i49 = "手机";
                string i50 = "Email";
                string i51 = "IT技能";
                string i52 = "电子邮件";
                string i53 = "特长技能";
                string i54 = "籍贯";
                string i55 = "希望行业";
                string i56 = "目标地点";
                string i57 = "期望工资";
                string i58 = "目标职能";
                string i59 = "期望薪金";
                string i60 = "英语水平";
                string i61 = "技术特长";
                string i62 = "工作经历";
                string i63 = "国籍";
                string i64 = "户口所在地";
                string i65 = "婚姻状况";
                string i66 = "教育培训";
                string i67 = "联系方式";
                string i68 = "所在地区";
                string i69 = "健康状况";
                string i70 = "婚否";
                string i71 = "身高";
                string i72 = "户籍";
                string i73 = "希望职能";
                
                // These labels include their own full-width colon, so a slice that follows them
                // starts after the colon. ]公司： also begins with a closing bracket, and that
                // bracket is what tells it apart from 公司：.
                string i74 = "生日：";
                string i75 = "公司：";
                string i76 = "职位：";
                string i77 = "学校：";
                string i78 = "学校行业：";
                string i79 = "期望月薪：";
                string i80 = "期望薪水";
                string i81 = "]公司：";

                // 所任职位： and 目前薪金： exist only in this overload and serve purely as end markers: no
                // value is read after them.
                string i82 = "所任职位：";
                string i83 = "目前薪金：";
                // Position of the first date range. The pattern is a year from 1000 to 2999, an
                // optional 年 . / or -, optional month digits and 月, one to three separator
                // characters (dashes, tildes or 至), then a second date of the same shape. This
                // position anchors the search for the work-history header, which is taken from
                // text before the first dated entry.
                int xx00 = getBaseInfo.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
               
                // Each label index comes from GetMatchIndex. The code treats a negative result as
                // not found, and such entries never end a slice, because only indexes above an
                // already found label are considered.
                int i01Index = getBaseInfo.GetMatchIndex(i01, getTxt);
                getns.Add(new FlagItem(i01Index, i01));

                int i02Index = getBaseInfo.GetMatchIndex(i02, getTxt);
                getns.Add(new FlagItem(i02Index, i02));

                int i03Index = getBaseInfo.GetMatchIndex(i03, getTxt);
                getns.Add(new FlagItem(i03Index, i03));

                int i04Index = getBaseInfo.GetMatchIndex(i04, getTxt);
                getns.Add(new FlagItem(i04Index, i04));

                int i05Index = getBaseInfo.GetMatchIndex(i05, getTxt);
                getns.Add(new FlagItem(i05Index, i05));

                int i06Index = getBaseInfo.GetMatchIndex(i06, getTxt);
                getns.Add(new FlagItem(i06Index, i06));

                int i07Index = getBaseInfo.GetMatchIndex(i07, getTxt);
                getns.Add(new FlagItem(i07Index, i07));

                int i08Index = getBaseInfo.GetMatchIndex(i08, getTxt);
                getns.Add(new FlagItem(i08Index, i08));

                // 移动电话 is registered before 家庭电话 here. Since lookups take the minimum index, this
                // order has no effect on any extracted value.
                int i10Index = getBaseInfo.GetMatchIndex(i10, getTxt);
                getns.Add(new FlagItem(i10Index, i10));

                int i09Index = getBaseInfo.GetMatchIndex(i09, getTxt);
                getns.Add(new FlagItem(i09Index, i09));

                int i11Index = getBaseInfo.GetMatchIndex(i11, getTxt);
                getns.Add(new FlagItem(i11Index, i11));

                int i12Index = getBaseInfo.GetMatchIndex(i12, getTxt);
                getns.Add(new FlagItem(i12Index, i12));

                int i13Index = getBaseInfo.GetMatchIndex(i13, getTxt);
                getns.Add(new FlagItem(i13Index, i13));

                int i14Index = getBaseInfo.GetMatchIndex(i14, getTxt);
                getns.Add(new FlagItem(i14Index, i14));

                int i15Index = getBaseInfo.GetMatchIndex(i15, getTxt);
                getns.Add(new FlagItem(i15Index, i15));

                int i16Index = getBaseInfo.GetMatchIndex(i16, getTxt);
                getns.Add(new FlagItem(i16Index, i16));

                int i17Index = getBaseInfo.GetMatchIndex(i17, getTxt);
                getns.Add(new FlagItem(i17Index, i17));

                int i18Index = getBaseInfo.GetMatchIndex(i18, getTxt);
                getns.Add(new FlagItem(i18Index, i18));

                int i19Index = getBaseInfo.GetMatchIndex(i19, getTxt);
                getns.Add(new FlagItem(i19Index, i19));

                int i20Index = getBaseInfo.GetMatchIndex(i20, getTxt);
                getns.Add(new FlagItem(i20Index, i20));

                int i21Index = getBaseInfo.GetMatchIndex(i21, getTxt);
                getns.Add(new FlagItem(i21Index, i21));

                int i22Index = getBaseInfo.GetMatchIndex(i22, getTxt);
                getns.Add(new FlagItem(i22Index, i22));

                int i23Index = getBaseInfo.GetMatchIndex(i23, getTxt);
                getns.Add(new FlagItem(i23Index, i23));

                int i24Index = getBaseInfo.GetMatchIndex(i24, getTxt);
                getns.Add(new FlagItem(i24Index, i24));

                int i25Index = getBaseInfo.GetMatchIndex(i25, getTxt);
                getns.Add(new FlagItem(i25Index, i25));

                int i26Index = getBaseInfo.GetMatchIndex(i26, getTxt);
                getns.Add(new FlagItem(i26Index, i26));

                int i27Index = getBaseInfo.GetMatchIndex(i27, getTxt);
                getns.Add(new FlagItem(i27Index, i27));

                int i28Index = getBaseInfo.GetMatchIndex(i28, getTxt);
                getns.Add(new FlagItem(i28Index, i28));

                int i29Index = getBaseInfo.GetMatchIndex(i29, getTxt);
                getns.Add(new FlagItem(i29Index, i29));

                int i30Index = getBaseInfo.GetMatchIndex(i30, getTxt);
                getns.Add(new FlagItem(i30Index, i30));

                int i31Index = getBaseInfo.GetMatchIndex(i31, getTxt);
                getns.Add(new FlagItem(i31Index, i31));

                int i32Index = getBaseInfo.GetMatchIndex(i32, getTxt);
                getns.Add(new FlagItem(i32Index, i32));

                int i33Index = getBaseInfo.GetMatchIndex(i33, getTxt);
                getns.Add(new FlagItem(i33Index, i33));
                int i34Index = getBaseInfo.GetMatchIndex(i34, getTxt);
                getns.Add(new FlagItem(i34Index, i34));
                int i35Index = getBaseInfo.GetMatchIndex(i35, getTxt);
                getns.Add(new FlagItem(i35Index, i35));
                int i37Index = getBaseInfo.GetMatchIndex(i37, getTxt);
                getns.Add(new FlagItem(i37Index, i37));
                int i38Index = getBaseInfo.GetMatchIndex(i38, getTxt);
                getns.Add(new FlagItem(i38Index, i38));

                int i39Index = getBaseInfo.GetMatchIndex(i39, getTxt);
                getns.Add(new FlagItem(i39Index, i39));
                int i40Index = getBaseInfo.GetMatchIndex(i40, getTxt);
                getns.Add(new FlagItem(i40Index, i40));

                int i41Index = getBaseInfo.GetMatchIndex(i41, getTxt);
                getns.Add(new FlagItem(i41Index, i41));
                int i42Index = getBaseInfo.GetMatchIndex(i42, getTxt);
                getns.Add(new FlagItem(i42Index, i42));
                int i43Index = getBaseInfo.GetMatchIndex(i43, getTxt);
                getns.Add(new FlagItem(i43Index, i43));

                int i44Index = getBaseInfo.GetMatchIndex(i44, getTxt);
                getns.Add(new FlagItem(i44Index, i44));
                int i45Index = getBaseInfo.GetMatchIndex(i45, getTxt);
                getns.Add(new FlagItem(i45Index, i45));
                int i46Index = getBaseInfo.GetMatchIndex(i46, getTxt);
                getns.Add(new FlagItem(i46Index, i46));

                int i47Index = getBaseInfo.GetMatchIndex(i47, getTxt);
                getns.Add(new FlagItem(i47Index, i47));
                int i48Index = getBaseInfo.GetMatchIndex(i48, getTxt);
                getns.Add(new FlagItem(i48Index, i48));
                int i49Index = getBaseInfo.GetMatchIndex(i49, getTxt);
                getns.Add(new FlagItem(i49Index, i49));
                // The Email label is located with IndexOf on a lower-cased copy instead of
                // GetMatchIndex, so EMAIL, Email and email all yield a position. The stored label
                // text keeps its original casing, which matters only for the label-equality tests
                // used as exclusions elsewhere.
                int i50Index = getTxt.ToLower().IndexOf("email");
                getns.Add(new FlagItem(i50Index, i50));
                // IT技能 is found case-insensitively in the same way. The IT技能 section header is
                // registered again after the insert through GetMatchIndex, so it can appear twice
                // in the list.
                int i51Index = getTxt.ToLower().IndexOf("it技能");
                getns.Add(new FlagItem(i51Index, i51));
                int i52Index = getBaseInfo.GetMatchIndex(i52, getTxt);
                getns.Add(new FlagItem(i52Index, i52));
                int i53Index = getBaseInfo.GetMatchIndex(i53, getTxt);
                getns.Add(new FlagItem(i53Index, i53));
                int i54Index = getBaseInfo.GetMatchIndex(i54, getTxt);
                getns.Add(new FlagItem(i54Index, i54));
                int i55Index = getBaseInfo.GetMatchIndex(i55, getTxt);
                getns.Add(new FlagItem(i55Index, i55));

                int i56Index = getBaseInfo.GetMatchIndex(i56, getTxt);
                getns.Add(new FlagItem(i56Index, i56));

                int i57Index = getBaseInfo.GetMatchIndex(i57, getTxt);
                getns.Add(new FlagItem(i57Index, i57));
                int i58Index = getBaseInfo.GetMatchIndex(i58, getTxt);

                getns.Add(new FlagItem(i58Index, i58));
                int i59Index = getBaseInfo.GetMatchIndex(i59, getTxt);
                getns.Add(new FlagItem(i59Index, i59));

                int i60Index = getBaseInfo.GetMatchIndex(i60, getTxt);
                getns.Add(new FlagItem(i60Index, i60));
                int i61Index = getBaseInfo.GetMatchIndex(i61, getTxt);
                getns.Add(new FlagItem(i61Index, i61));
                // iAIndex marks the work-history header (工作经历 or a synonym) and iBIndex a 工作经验
                // position. Both start at -1, meaning not found, and both decide where the
                // work-experience slice begins after the insert.
                int iAIndex = -1;
                int iBIndex = -1;
                // With a dated entry past position 0, the header is searched backwards from it, so
                // the header closest before the dated entries wins over an earlier mention.
                // Example: with 工作经历 at 120 and at 400 and the first date range at 420,
                // LastIndexOf over the first 420 characters picks 400.
                if (xx00 > 0)
                {
                    iAIndex = getTxt.Substring(0, xx00).LastIndexOf(i62);
                    if (iAIndex == -1)
                    {
                        iAIndex = getTxt.Substring(0, xx00).LastIndexOf("工作经验");
                        if (iAIndex == -1)
                        {
                            // Header synonyms tried in list order, each searched only before the
                            // first date range. The first synonym found past position 0 wins, even
                            // if a synonym later in the list sits closer to the dates.
                            string[] jobPostList = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int k = 0; k < 6; k++)
                            {
                                // iBB > 0 rather than >= 0, so a synonym at the very start of the
                                // text is not accepted.
                                int iBB = getTxt.Substring(0, xx00).LastIndexOf(jobPostList[k]);
                                if (iBB > 0)
                                {
                                    iAIndex = iBB;
                                    break;
                                }
                            }
                        }
                    }

                    // iBIndex copies whatever the search produced, a position or -1. When it is
                    // -1, the block below still runs its own 工作经验 search.
                    iBIndex = iAIndex;
                }
                // No dated entry, or no header before it: fall back to the last 工作经历 anywhere in
                // the text. This can put the header after the dated entries.
                if (iAIndex == -1)
                {
                    iAIndex = getTxt.LastIndexOf(i62);
                }
                // Only this one chosen position is registered for 工作经历, so other occurrences of
                // the word never act as end markers for other fields.
                getns.Add(new FlagItem(iAIndex, i62));
                if (iBIndex == -1)//没有找到工作详细，就从求职意向之后找工作经验
                {
                    // The search starts at the 求职意向 label, so a 工作经验 that appears earlier in the
                    // text is not used. IndexOf from that start returns -1 when none follows, and
                    // -1 is registered like any other position.
                    if (i29Index > 0)
                    {
                        iBIndex = getTxt.IndexOf(i36, i29Index);
                        getns.Add(new FlagItem(iBIndex, i36));
                    }
                    else
                    {
                        // Without a 求职意向 label past position 0, the last 工作经验 in the whole text is
                        // used.
                        iBIndex = getTxt.LastIndexOf(i36);
                        getns.Add(new FlagItem(iBIndex, i36));
                    }
                }
                // The remaining labels are registered after the work headers. Since only positions
                // matter, their place in the list does not change which label ends a slice.
                int i63Index = getBaseInfo.GetMatchIndex(i63, getTxt);
                getns.Add(new FlagItem(i63Index, i63));
                int i64Index = getBaseInfo.GetMatchIndex(i64, getTxt);
                getns.Add(new FlagItem(i64Index, i64));
                int i65Index = getBaseInfo.GetMatchIndex(i65, getTxt);
                getns.Add(new FlagItem(i65Index, i65));
                int i66Index = getBaseInfo.GetMatchIndex(i66, getTxt);
                getns.Add(new FlagItem(i66Index, i66));
                int i70Index = getBaseInfo.GetMatchIndex(i70, getTxt);
                getns.Add(new FlagItem(i70Index, i70));
                int i71Index = getBaseInfo.GetMatchIndex(i71, getTxt);
                getns.Add(new FlagItem(i71Index, i71));
                int i72Index = getBaseInfo.GetMatchIndex(i72, getTxt);
                getns.Add(new FlagItem(i72Index, i72));
                int i73Index = getBaseInfo.GetMatchIndex(i73, getTxt);
                getns.Add(new FlagItem(i73Index, i73));
                int i67Index = getBaseInfo.GetMatchIndex(i67, getTxt);
                getns.Add(new FlagItem(i67Index, i67));
                int i68Index = getBaseInfo.GetMatchIndex(i68, getTxt);
                getns.Add(new FlagItem(i68Index, i68));
                int i69Index = getBaseInfo.GetMatchIndex(i69, getTxt);
                getns.Add(new FlagItem(i69Index, i69));
                int i74Index = getBaseInfo.GetMatchIndex(i74, getTxt);
                getns.Add(new FlagItem(i74Index, i74));
                int i75Index = getBaseInfo.GetMatchIndex(i75, getTxt);
                getns.Add(new FlagItem(i75Index, i75));
                int i76Index = getBaseInfo.GetMatchIndex(i76, getTxt);
                getns.Add(new FlagItem(i76Index, i76));
                int i77Index = getBaseInfo.GetMatchIndex(i77, getTxt);
                getns.Add(new FlagItem(i77Index, i77));
                int i78Index = getBaseInfo.GetMatchIndex(i78, getTxt);
                getns.Add(new FlagItem(i78Index, i78));
                int i79Index = getBaseInfo.GetMatchIndex(i79, getTxt);
                getns.Add(new FlagItem(i79Index, i79));
                int i80Index = getBaseInfo.GetMatchIndex(i80, getTxt);
                getns.Add(new FlagItem(i80Index, i80));
                int i81Index = getBaseInfo.GetMatchIndex(i81, getTxt);
                getns.Add(new FlagItem(i81Index, i81));

                   int i82Index = getBaseInfo.GetMatchIndex(i82, getTxt);
                getns.Add(new FlagItem(i82Index, i82));

                   int i83Index = getBaseInfo.GetMatchIndex(i83, getTxt);
                getns.Add(new FlagItem(i83Index, i83));

                // Sex is inferred from where the characters 男 and 女 first occur anywhere in the
                // text, not from the value after the 性别 label. When only one appears, it wins and
                // i02Index is moved two characters before it. When both appear, the earlier one
                // wins. Otherwise 先生 or 小姐 decide, and if neither appears the value stays empty.
                // The result goes to column A0102 and into the name-sex-birth duplicate check.
                string str51 = "男";
                string str52 = "女";
                int int51 = getBaseInfo.GetMatchIndex(str51, getTxt);
                int int52 = getBaseInfo.GetMatchIndex(str52, getTxt);
                string getstr51 = "";
                // Example: 男 at 50 and no 女 gives getstr51 = 男 and i02Index = 48, the position a
                // 性别 label would have directly in front. That index later limits where the phone
                // and email are searched. A lone match at position 0 does not count in these two
                // branches.
                if ((int51 > 0) && (int52 == -1))
                {
                    getstr51 = str51;
                    i02Index = int51 - i02.Length;
                }
                else if ((int52 > 0) && (int51 == -1))
                {
                    getstr51 = str52;
                    i02Index = int52 - i02.Length;
                }
                else if ((int51 != -1) && (int52 != -1) && (int51 < int52))
                {
                    getstr51 = "男";
                }
                else if ((int51 != -1) && (int52 != -1) && (int52 < int51))
                {
                    getstr51 = "女";
                }
                else if (getBaseInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    // 先生 or 小姐 only need to appear past position 0 anywhere in the text. These
                    // branches do not move i02Index.
                    getstr51 = "男";
                }
                else if (getBaseInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    getstr51 = "女";
                }
                // getstr4 holds the candidate name. It goes to column A0101, into the duplicate
                // checks, and into the raw-text row written after the insert.
                string getstr4 = "";
                // Label path: read from just after 姓名 up to the nearest later label, remove the
                // colons, then limit the length. Unlike most other fields, a 姓名 label at position
                // 0 also qualifies here.
                if (i01Index >= 0)
                {
                    // i11111 is the running minimum of label positions after 姓名. It starts at the
                    // sentinel 1000000, which means no later label; i011 records which label holds
                    // the minimum.
                    int i11111 = 1000000;
                    string i011 = "";
                    // Linear scan over every FlagItem, including the -1 entries, which always fail
                    // the greater-than test. Two labels at the same position leave whichever came
                    // first in the list.
                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i01Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    // Guard on the slice length. While the sentinel is still 1000000, the computed
                    // length exceeds any text shorter than about a million characters, so nothing
                    // is taken. Example: 姓名 at 10 and 性别 at 15 give start 12 and length 15 - 10 -
                    // 2 = 3, and for ：AB that leaves AB after the colons are removed.
                    if (getTxt.Length > (i11111 - i01Index - i01.Length))
                    {
                        getstr4 = getTxt.Substring(i01Index + i01.Length, i11111 - i01Index - i01.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value over three characters is cut to three, unless the next label is 性别.
                    // In that case only a value over 30 characters triggers the regex below, and a
                    // value of 4 to 30 characters is kept whole.
                    if ((getstr4.Length > 3) && (i011 != "性别"))
                    {
                        getstr4 = getstr4.Substring(0, 3);
                    }
                    else if ((i011 == "性别") && (getstr4.Length > 30))
                    {
                        // Used for a long gap between 姓名 and 性别: a tight pattern of 姓名, optional
                        // colon, two or three Han characters, 性别, optional colon and 男 or 女. Only
                        // the name characters are kept.
                        string patn = "姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}";
                        Regex reg = new Regex(patn);
                        Match mat = reg.Match(getTxt);
                        GroupCollection groupParams = mat.Groups;
                        getstr4 = groupParams[0].Value;
                        if (getstr4.Trim() != "")
                        {
                            // Cuts the match at 性别 and drops the label and colon, leaving the two
                            // or three Han characters. When the pattern finds nothing, getstr4
                            // becomes empty and the later fallbacks run.
                            getstr4 = getstr4.Substring(0, getstr4.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    // No 姓名 label: take the first run of three Han characters in the text, and
                    // keep it only if the mail subject contains the same run. This filters out
                    // ordinary three-character words, which rarely appear in the subject.
                    string patn = "[\u4e00-\u9fa5]{3}";
                    Regex reg = new Regex(patn);
                    Match mat = reg.Match(getTxt);
                    GroupCollection groupParams = mat.Groups;
                    string g1 = groupParams[0].Value;
                    if (g1.Trim() != "")
                    {
                        getstr4 = g1;
                        // getSubject.IndexOf(getstr4) < 0 means the subject lacks the candidate.
                        // getSubject is assumed non-null: a null here throws and lands in the
                        // outer catch, which returns false.
                        if (getSubject.IndexOf(getstr4) < 0)
                        {
                            getstr4 = "";
                        }
                    }
                    if (getstr4 == "")
                    {
                        // Next: two or three Han characters followed by a bracketed sex and a
                        // two-digit age, such as AB（男/28岁）. The part before the opening bracket is
                        // kept, either bracket width.
                        patn = "[\u4e00-\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}";
                        reg = new Regex(patn);
                        mat = reg.Match(getTxt);
                        groupParams = mat.Groups;
                        getstr4 = groupParams[0].Value;
                        if (getstr4.Trim() != "")
                        {
                            // The full-width bracket is checked first. For a real match IndexOf is
                            // at least 2, because the name part has at least two characters, so
                            // the > 0 tests always pass.
                            if (getstr4.IndexOf("（") > 0)
                            {
                                getstr4 = getstr4.Substring(0, getstr4.IndexOf("（"));
                            }
                            else if (getstr4.IndexOf("(") > 0)
                            {
                                getstr4 = getstr4.Substring(0, getstr4.IndexOf("("));
                            }
                        }
                    }
                }
                // Still no name: three header patterns are tried in order, each built around a
                // |-separated summary line. The first is six or seven Han characters before
                // 工作经验|sex|, the second two or three Han characters before 应届毕业生|sex|, and the
                // third two or three Han characters before 匹配度：.
                if (getstr4.Trim() == "")
                {
                    // The match must be longer than five characters. The name is then cut from its
                    // first characters and checked against the subject, as in the cascade below.
                    Regex reg = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    Match mat = reg.Match(getTxt);
                    GroupCollection groupParams = mat.Groups;
                    string getResult = groupParams[0].Value;
                    if (getResult.Trim() != "" && getResult.Length > 5)
                    {
                        // Candidates are tried in order: the first three characters, characters
                        // two and three, then the first two. The first one the subject contains is
                        // kept, and if the subject contains none, the first three are used anyway.
                        // Example: for a match beginning ABC, a subject that contains BC but not
                        // ABC yields BC.
                        getstr4 = getResult.Substring(0, 3);
                        if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                        {
                            getstr4 = getResult.Substring(1, 2);
                            if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                            {
                                getstr4 = getResult.Substring(0, 2);
                                if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                {
                                    getstr4 = getResult.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        reg = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        mat = reg.Match(getTxt);
                        groupParams = mat.Groups;
                        getResult = groupParams[0].Value;
                        if (getResult.Trim() != "" && getResult.Length > 5)
                        {
                            // Same candidate order for the 应届毕业生 line: three characters, the
                            // middle two, the first two, and the first three again as the default.
                            getstr4 = getResult.Substring(0, 3);
                            if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                            {
                                getstr4 = getResult.Substring(1, 2);
                                if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                {
                                    getstr4 = getResult.Substring(0, 2);
                                    if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                    {
                                        getstr4 = getResult.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The 匹配度 variant skips the middle-two candidate and tries three
                            // characters, then two, falling back to three.
                            reg = new Regex("[\u4e00-\u9fa5]{2,3}匹配度：");
                            mat = reg.Match(getTxt);
                            groupParams = mat.Groups;
                            getResult = groupParams[0].Value;
                            if (getResult.Trim() != "" && getResult.Length > 5)
                            {
                                getstr4 = getResult.Substring(0, 3);
                                if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                {
                                    getstr4 = getResult.Substring(0, 2);
                                    if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                    {
                                        getstr4 = getResult.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }
                    // Last resort, working on the subject alone. First a fixed set of common
                    // surname characters followed by two Han characters, then the same set
                    // followed by one. If the subject is shorter than 80 characters, the whole
                    // subject minus file extensions is used.
                    if (getstr4.Trim() == "")
                    {
                        // The surname class lists single characters, so the match is always one
                        // surname character plus the required Han characters: three in this
                        // pattern and two in the next.
                        Regex regFirstName = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{2}");
                        Match matFirstName = regFirstName.Match(getSubject);
                        GroupCollection groupParamsFirstName = matFirstName.Groups;
                        getstr4 = groupParamsFirstName[0].Value;
                        if (getstr4.Trim() == "")
                        {
                            regFirstName = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{1}");
                            matFirstName = regFirstName.Match(getSubject);
                            groupParamsFirstName = matFirstName.Groups;
                            getstr4 = groupParamsFirstName[0].Value;
                        }
                        // Subjects of 80 characters or more are not used as a name, so the name
                        // can stay empty, which steers the duplicate cascade to its subject
                        // branch.
                        if (getstr4.Trim() == "" && getSubject.Length < 80)
                        {
                            // .docx is removed before .doc, so a .docx subject does not keep a
                            // trailing x, e.g. resume.docx becomes resume rather than resumex.
                            getstr4 = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                        }
                    }
                }
                // getstr5 stays empty and fills column A0125 at insert time. The follow-up update
                // then sets A0125 to the new row's ID.
                string getstr5 = "";
                // getstr6 is the birth field, column A0103. The sources in order are 出生日期, 出生年月,
                // the variant 出身年月, 生日：, a 年龄 age pattern, and finally getBirthForOther on the
                // whole text.
                string getstr6 = "";
                // Each branch requires its label past position 0 and reads up to the nearest later
                // label, with the same sentinel length guard as the name.
                if (i31Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i31Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i31Index - i31.Length))
                    {
                        getstr6 = getTxt.Substring(i31Index + i31.Length, i11111 - i31Index - i31.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i34Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i34Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i34Index - i34.Length))
                    {
                        getstr6 = getTxt.Substring(i34Index + i34.Length, i11111 - i34Index - i34.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i35Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i35Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i35Index - i35.Length))
                    {
                        getstr6 = getTxt.Substring(i35Index + i35.Length, i11111 - i35Index - i35.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i74Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i74Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i74Index - i74.Length))
                    {
                        getstr6 = getTxt.Substring(i74Index + i74.Length, i11111 - i74Index - i74.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i19Index > 0)
                {
                    // Age fallback: 年龄, an optional colon and two digits. Only the last two
                    // characters are kept, e.g. 年龄：28 gives 28. An age therefore lands in the
                    // birth column.
                    string patn = "年龄[：:]{0,1}[0-9]{2}";
                    Regex reg = new Regex(patn);
                    Match mat = reg.Match(getTxt);
                    GroupCollection groupParams = mat.Groups;
                    getstr6 = groupParams[0].Value;
                    if (getstr6.Trim() != "")
                    {
                        // For a match such as 年龄28, Length - 2 points at the two digits, whatever
                        // colon width came before them.
                        getstr6 = getstr6.Substring(getstr6.Length - 2, 2);
                    }
                }
                else
                {
                    // No birth or age label: getBirthForOther extracts a value from the whole
                    // text, and it may return an empty string.
                    getstr6 = getBaseInfo.getBirthForOther(getTxt);
                }
                // Whatever the source, at most 12 characters go to column A0103 and to the
                // name-sex-birth duplicate check.
                if (getstr6.Length > 12)
                {
                    getstr6 = getstr6.Substring(0, 12);
                }

                // Phone and email are searched only from i02Index onward, which the sex logic may
                // have moved. With no sex position past 0 both stay empty here: the phone may
                // still be filled later from labels, but the email stays empty for the rest of
                // this method.
                string temp_phone = "";
                if (i02Index > 0)
                {
                    // Getphone51job returns the first mobile-shaped run at or after that point.
                    // This value is the one used in the duplicate cascade, before any labelled
                    // fallback.
                    temp_phone = Getphone51job(getTxt.Substring(i02Index, getTxt.Length - i02Index));
                }
                string temp_email = "";
                if (i02Index > 0)
                {
                    // getEmail is given the same tail of the text. Its result is cleaned below
                    // before any query uses it.
                    temp_email = getBaseInfo.getEmail(getTxt.Substring(i02Index, getTxt.Length - i02Index));
                }
                if (temp_email != "")
                {
                    // Lower-cased, so the label checks below and the domain checks in the cascade
                    // ignore case. A .comm ending is folded back to .com.
                    temp_email = temp_email.ToLower().Replace(".comm", ".com");
                    // When the extractor returned text with a label stuck in front, everything up
                    // to and including the first label found is dropped. The offsets 4, 2 and 6
                    // are the lengths of 电子邮件, 邮箱 and e-mail, and only one label is removed.
                    if (temp_email.IndexOf("电子邮件") >= 0)
                    {
                        int temp1111=temp_email.IndexOf("电子邮件");
                        temp_email = temp_email.Substring(temp1111 + 4, temp_email.Length - temp1111 - 4);

                    }
                    else if (temp_email.IndexOf("邮箱") >= 0)
                    {
                        int temp1111 = temp_email.IndexOf("邮箱");
                        temp_email = temp_email.Substring(temp1111 + 2, temp_email.Length - temp1111 - 2);
                    }
                    else if (temp_email.IndexOf("e-mail") >= 0)
                    {
                        int temp1111 = temp_email.IndexOf("e-mail");
                        temp_email = temp_email.Substring(temp1111 + 6, temp_email.Length - temp1111 - 6);
                    }
                    // Limited to 100 characters for column A0122 and for the lookup query.
                    if (temp_email.Length > 100)
                    {
                        temp_email = temp_email.Substring(0, 100);
                    }
                }
                // Duplicate cascade: exactly one branch runs, chosen by which identity fields are
                // present, and only a hit in that branch ends the method early. A miss in the
                // chosen branch falls through to the insert, and no other branch is tried.
                TDataAccess TDA = new TDataAccess();
                // Email plus a 姓名 label past position 0: look for active rows with the same A0122.
                // isnull(active,1)=1 also treats rows whose active is NULL as active.
                if (temp_email.Trim() != "" && i01Index > 0)
                {
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + temp_email.Replace("'", "''") + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        // ExecuteScalar returns the first column of the first row, so when several
                        // rows match, one ID is used. int.Parse reads its text form.
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }

                }
                else if (temp_email.Trim() != "" && ((temp_email.IndexOf("163.") > 0) || (temp_email.IndexOf("126.") > 0) || (temp_email.IndexOf("hotmail.") > 0) || (temp_email.IndexOf("yahoo.") > 0) || (temp_email.IndexOf("qq.com") > 0) || (temp_email.IndexOf("sina.") > 0) || (temp_email.IndexOf("sohu.") > 0) || (temp_email.IndexOf("gmail.") > 0)))
                {
                    // Email present but no 姓名 label: the lookup runs only for addresses that
                    // contain one of eight fixed webmail domain fragments, each of which must
                    // appear past position 0.
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + temp_email.Replace("'", "''") + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }
                }
                else if (temp_phone.Trim() != "")
                {
                    // Reached only without a qualifying email: match the extracted phone against
                    // A0118. An email that qualified and missed does not lead here, because the
                    // branches are chained with else-if.
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + temp_phone.Trim() + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }
                }
                else if (getstr4.Trim() != "" && getstr51.Trim() != "" && getstr6.Trim() != "")
                {
                    // Name, sex and birth all non-blank: all three must equal A0101, A0102 and
                    // A0103 exactly as extracted, so a birth value that differs only in spacing
                    // does not match.
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + getstr4.Replace("'", "''") + "' and A0102='" + getstr51 + "' and A0103='" + getstr6.Replace("'", "''") + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }

                }
                else
                {
                    // Final branch: match on the mail subject, narrowed by name, sex and phone
                    // when each is non-empty. A separate TDataAccess instance runs this query.
                    TDataAccess TDACheck = new TDataAccess();
                    string strCheck = "";
                    strCheck = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    // Each filter is added only for a non-empty value, so with all three empty the
                    // query matches any active row that has the same subject.
                    if (getstr4 != "")
                    {
                        strCheck = strCheck + " and A0101='" + getstr4.Replace("'", "''") + "'";
                    }
                    if (getstr51 != "")
                    {
                        strCheck = strCheck + " and A0102='" + getstr51 + "'";
                    }

                    if (temp_phone != "")
                    {
                        strCheck = strCheck + " and A0118='" + temp_phone + "'";
                    }

                    // A hit sets the ID before the flag, the reverse of the other branches. The
                    // order has no effect, because the method returns right after.
                    object oHasResumeCheck = TDACheck.ExecuteScalar(strCheck);
                    if (oHasResumeCheck != null)
                    {
                        this.SameResumeID = int.Parse(oHasResumeCheck.ToString());
                        this.SameResume = true;
                        return true;
                    }
                }

                // getstrSex actually holds marital status: 未婚 is tested before 已婚 and matches at
                // position 0 are ignored. It is stored in column A0105.
                string getstrSex = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    getstrSex = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    getstrSex = "已婚";
                }

                // getstr3 is the residence, column A0112, read after 居住地 or else after 现住址.
                string getstr3 = "";
                if (i03Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i03Index)
                        {
                            // 地址 is never taken as the end marker, because inside 居住地址 it starts
                            // within the 居住地 label. With 居住地 at 30 and 地址 at 32, the length would
                            // be 32 - 30 - 3 = -1.
                            if ((fi.Index < i11111) && (fi.Value != "地址"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i03Index - i03.Length))
                    {
                        getstr3 = getTxt.Substring(i03Index + i03.Length, i11111 - i03Index - i03.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i32Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i32Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i32Index - i32.Length))
                    {
                        getstr3 = getTxt.Substring(i32Index + i32.Length, i11111 - i32Index - i32.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // A residence over 50 characters is cut to its first two characters rather than to
                // 50. An empty residence is then filled by GetA0112 from the whole text.
                if (getstr3.Length > 50)
                {
                    getstr3 = getstr3.Substring(0, 2);
                }
                if (getstr3.Trim() == "")
                {
                    // This GetA0112 fallback exists only in this overload.
                    getstr3 = getBaseInfo.GetA0112(getTxt);
                }
                string getstrBH = "";
                // Work years, column A0104: first the GetnianxianJob helper, then the slice after
                // 工作年限, then a keyword scan.
                getstrBH = GetnianxianJob(getTxt);

                // The label slice is tried only when the helper found nothing. The helper already
                // covers the common 工作年限 forms, so this catches values the regex misses.
                if (getstrBH.Trim() == "" && (i04Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i04Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    // Here the sentinel itself is the guard, so a 工作年限 label with no later label
                    // yields nothing.
                    if (i11111 != 1000000)
                    {
                        getstrBH = getTxt.Substring(i04Index + i04.Length, i11111 - i04Index - i04.Length).Replace("：", "").Replace(":", "");
                        if (getstrBH.Length > 50)
                        {
                            // A value over 50 characters keeps its first 49.
                            getstrBH = getstrBH.Substring(0, 49);
                        }
                    }

                }
                // Keyword scan in list order: the first keyword found past position 0 becomes the
                // value. Longer phrases come before their prefixes, so text containing 三年以上 stops
                // at 三年以上 before 三年 is tested.
                if (getstrBH.Trim() == "")
                {
                    string str14 = "在读学生";
                    string str15 = "应届毕业生";
                    string str16 = "一年以上";
                    string str17 = "二年以上";
                    string str18 = "三年以上";
                    string str19 = "五年以上";
                    string str20 = "八年以上";
                    string str21 = "十年以上";
                    string str22 = "一年半";
                    string str23 = "一年";
                    string str24 = "二年半";
                    string str25 = "二年";
                    string str26 = "三年半";
                    string str27 = "三年";
                    string str28 = "四年半";
                    string str29 = "四年";
                    string str30 = "五年半";
                    string str31 = "五年";
                    string str32 = "半年";
                    string str33 = "1年以上";
                    string str34 = "2年以上";
                    string str35 = "3年以上";
                    string[] workAgeList = new string[] { str14, str15, str16, str17, str18, str19, str20, str21, str22, str23, str24, str25, str26, str27, str28, str29, str30, str31, str32, str33, str34, str35 };
                    // The fixed list of 22 phrases is searched through GetMatchIndex one at a
                    // time, and break ends the loop at the first hit.
                    for (int k = 0; k < workAgeList.Length; k++)
                    {
                        if (getBaseInfo.GetMatchIndex(workAgeList[k].ToString(), getTxt) > 0)
                        {
                            getstrBH = workAgeList[k].Trim().ToString();
                            break;
                        }
                    }
                }

                // getstr62 is the current salary after 目前年薪, column A0109, limited to 50
                // characters.
                string getstr62 = "";
                string getstr6Schoot = "";

                if (i06Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i06Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }

                    // The same length guard as the name slice: when no label follows 目前年薪, the
                    // sentinel length fails for texts of normal size and nothing is taken.
                    if (i11111 - i06Index - i06.Length < getTxt.Length)
                    {
                        getstr62 = getTxt.Substring(i06Index + i06.Length, i11111 - i06Index - i06.Length).Replace("：", "").Replace(":", "");
                        if (getstr62.Length > 50)
                        {
                            getstr62 = getstr62.Substring(0, 50);
                        }
                    }
                }
                #region 解析学校
                // Education text, taken after 教育背景, else 教育经历, else 教育培训. It feeds the degree
                // detection below and column A0110 in the follow-up update.
                getstr6Schoot = "";
                if (i44Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i44Index)
                        {
                            // 专业 and 毕业院校 never end the 教育背景 slice, so major and school lines
                            // inside the section stay part of it.
                            if ((fi.Index < i11111) && (fi.Value != "专业") && (fi.Value != "毕业院校"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    // The usual guard. When the sentinel remains, the else branch below takes
                    // everything to the end of the text instead.
                    if ((i11111 - i44Index - i44.Length) < getTxt.Length)
                    {
                        getstr6Schoot = getTxt.Substring(i44Index + i44.Length, i11111 - i44Index - i44.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        // No later label: the rest of the text is taken with quotes doubled and
                        // limited to 400 characters. Colons are not removed on this path.
                        getstr6Schoot = getTxt.Substring(i44Index + i44.Length, getTxt.Length - i44Index - i44.Length).Replace("'", "''");
                        if (getstr6Schoot.Length > 400)
                        {
                            getstr6Schoot = getstr6Schoot.Substring(0, 400);
                        }
                    }
                }
                else if (i45Index > 0)
                {
                    // 教育经历 path: only 专业 is excluded as an end marker; otherwise the same rules as
                    // for 教育背景.
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i45Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "专业"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 - i45Index - i45.Length) < getTxt.Length)
                    {
                        getstr6Schoot = getTxt.Substring(i45Index + i45.Length, i11111 - i45Index - i45.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        getstr6Schoot = getTxt.Substring(i45Index + i45.Length, getTxt.Length - i45Index - i45.Length).Replace("'", "''");
                        if (getstr6Schoot.Length > 400)
                        {
                            getstr6Schoot = getstr6Schoot.Substring(0, 400);
                        }
                    }
                }
                else if (i66Index > 0)
                {
                    // 教育培训 path: the same rules as for 教育经历.
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i66Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "专业"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 - i66Index - i66.Length) < getTxt.Length)
                    {
                        getstr6Schoot = getTxt.Substring(i66Index + i66.Length, i11111 - i66Index - i66.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        getstr6Schoot = getTxt.Substring(i66Index + i66.Length, getTxt.Length - i66Index - i66.Length).Replace("'", "''");
                        if (getstr6Schoot.Length > 400)
                        {
                            getstr6Schoot = getstr6Schoot.Substring(0, 400);
                        }
                    }
                }

                // Quotes are doubled because getstr6Schoot is concatenated directly into the
                // follow-up UPDATE. getXueLiWgx2 also receives the doubled form.
                getstr6Schoot = getstr6Schoot.Replace("'", "''");
                // getstrm1 is the degree, column A0124: getXueLiWgx2 on the education slice first,
                // then on the whole text.
                string getstrm1="";
                if (getstr6Schoot != "")
                {
                    getstrm1 = getBaseInfo.getXueLiWgx2(getstr6Schoot);

                }
                // A result of 未填写 from getXueLiWgx2 is treated the same as an empty one, so the
                // next source is tried.
                if (getstrm1 == "" || getstrm1 == "未填写")
                {
                    getstrm1 = getBaseInfo.getXueLiWgx2(getTxt);
                }
                // Label fallback when detection failed: after 学历以及专业, with 专业 ignored as an end
                // marker, or else after 学历.
                if (getstrm1 == "" || getstrm1 == "未填写")
                {
                    if (i37Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i37Index)
                            {
                                // i33 is 专业, the same label excluded by text in the education
                                // slices above.
                                if ((fi.Index < i11111) && (fi.Value != i33))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrm1 = getTxt.Substring(i37Index + i37.Length, i11111 - i37Index - i37.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (i17Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i17Index)
                            {
                                if (fi.Index < i11111)
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }

                        if ((i11111 - i17Index - i17.Length) < getTxt.Length)
                        {
                            getstrm1 = getTxt.Substring(i17Index + i17.Length, i11111 - i17Index - i17.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // A label value over 20 characters is discarded entirely rather than cut,
                    // leaving the degree empty.
                    if (getstrm1.Length > 20)
                    {
                        getstrm1 = "";
                    }
                }
                #endregion
                // getstr7 stays empty for column A0116. getsNow, the parse time, goes to A0117.
                string getstr7 = "";
                DateTime getTime = DateTime.Now;
                string getsNow = getTime.ToString("yyyy-MM-dd HH:mm:ss");
                // Labelled mobile fallback when the regex found nothing: read after 移动电话, where 电话
                // is never the end marker. 电话 starts two characters into 移动电话, which would give 2
                // - 4 = -2 as the length.
                if ((i10Index > 0) && (temp_phone.Trim() == ""))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i10Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "电话"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }

                    // A normal slice when a later label exists. With no later label, the else
                    // branch takes the rest of the text, and the length rules below then trim it.
                    if ((i11111 - i10Index - i10.Length) < getTxt.Length)
                    {
                        temp_phone = getTxt.Substring(i10Index + i10.Length, i11111 - i10Index - i10.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        // The rest of the text after 移动电话, colons removed. Values over 20
                        // characters are handled just below.
                        temp_phone = getTxt.Substring(i10Index + i10.Length, getTxt.Length - i10Index - i10.Length).Replace("：", "").Replace(":", "");
                    }

                }
                // Still no phone: try 联系电话, else 电话, else 手机, each past position 0.
                if (temp_phone.Trim() == "")
                {
                    if ((i18Index > 0))
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i18Index)
                            {
                                // 联系电话 also contains 电话 two characters in, so 电话 is excluded as
                                // its end marker for the same reason as with 移动电话.
                                if ((fi.Index < i11111) && (fi.Value != i28))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        // Without a usable end, a fixed width is read after the label: 8
                        // characters here and for 电话, 11 for 手机.
                        if ((i11111 == 1000000) || (i11111 - i18Index - i18.Length > getTxt.Length))
                        {
                            // The eight characters may include a colon, which is removed, leaving
                            // seven or eight characters.
                            temp_phone = getTxt.Substring(i18Index + i18.Length, 8).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            temp_phone = getTxt.Substring(i18Index + i18.Length, i11111 - i18Index - i18.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (i28Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i28Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }

                        // 电话 path: no label is excluded, since none of the registered labels
                        // starts inside 电话.
                        if ((i11111 == 1000000) || (i11111 - i28Index - i28.Length > getTxt.Length))
                        {
                            temp_phone = getTxt.Substring(i28Index + i28.Length, 8).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            temp_phone = getTxt.Substring(i28Index + i28.Length, i11111 - i28Index - i28.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i49Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i49Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        // 手机 path, reading 11 characters, the length of a mobile number, when no
                        // end marker exists.
                        if ((i11111 == 1000000) || (i11111 - i49Index - i49.Length > getTxt.Length))
                        {
                            temp_phone = getTxt.Substring(i49Index + i49.Length, 11).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            temp_phone = getTxt.Substring(i49Index + i49.Length, i11111 - i49Index - i49.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }

                // Long values: keep 11 characters when the value starts with 1, as a mobile number
                // would, and drop it otherwise.
                if (temp_phone.Length > 20)
                {

                   // Substring(0, 1) checks only the first character, so a value such as 1
                   // followed by letters also keeps its first 11 characters.
                   if (temp_phone.Substring(0, 1) == "1")
                    {
                        temp_phone = temp_phone.Substring(0, 11);
                       
                    }
                    else
                    {
                        temp_phone = "";
                    
                    }

                }
                else
                {
                    // Values of up to 20 characters pass through a regex that removes every
                    // character outside the range 0x00 to 0xFF and every ASCII letter. Example:
                    // Tel 12-34 becomes " 12-34", and a full-width colon would also go. The
                    // optional parts mean empty matches occur too, and those remove nothing.
                    temp_phone = System.Text.RegularExpressions.Regex.Replace(temp_phone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                    
                }
                if (temp_phone.Length > 20)
                {
                    temp_phone = temp_phone.Substring(0, 18);
                }

                // getstrGJ is the registered home, column A0111, tried from 户口所在地 first.
                string getstrGJ = "";
                if (i64Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i64Index)
                        {
                            if ((fi.Index < i11111))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    // If 户口所在地 has no usable end (no later label, a negative length or one beyond
                    // the text), the four characters after the label are taken instead, colons
                    // removed.
                    if ((i11111 == 1000000) || (i11111 - i64Index - i64.Length > getTxt.Length) || (i11111 - i64Index - i64.Length) < 0)
                    {
                        getstrGJ = getTxt.Substring(i64Index + i64.Length, 4).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        getstrGJ = getTxt.Substring(i64Index + i64.Length, i11111 - i64Index - i64.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                    if ((i05Index > 0) && (i05Index > i01Index))
                    {
                        // Otherwise 户口, but only when it lies after the 姓名 label. With 姓名 missing,
                        // i01Index is -1 and any position past 0 qualifies.
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i05Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        // The 户口, 原籍, 籍贯 and 户籍 paths all require a later label and otherwise
                        // leave the value empty.
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i05Index + i05.Length, i11111 - i05Index - i05.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i39Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i39Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i39Index + i39.Length, i11111 - i39Index - i39.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i54Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i54Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i54Index + i54.Length, i11111 - i54Index - i54.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i72Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i72Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i72Index + i72.Length, i11111 - i72Index - i72.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                // A value over 100 characters keeps only its first two characters.
                if (getstrGJ.Length > 100)
                {
                    getstrGJ = getstrGJ.Substring(0, 2);
                }
                // sqlInsert is the middle block of the VALUES list, 14 values in this column
                // order: A0101, A0102, A0103, A0112, A0109, A0110 (empty here), A0122, A0116,
                // A0117, A0118, A0104, A0111, A0125, A0124. Any change to the count or order must
                // match the column list built at insert time.
                sqlInsert = "'" + getstr4.Replace("'", "''") + "','" + getstr51 + "','" + getstr6.Replace("'", "''") + "','" + getstr3.Replace("'", "''") + "','" + getstr62.Replace("'", "''") + "'";
                sqlInsert = sqlInsert + ",'','" + temp_email.Replace("'", "''") + "','" + getstr7 + "','" + getsNow + "','" + temp_phone.Replace("'", "''") + "'";
                sqlInsert = sqlInsert + ",'" + getstrBH.Replace("'", "''") + "','" + getstrGJ.Replace("'", "''") + "','" + getstr5 + "','" + getstrm1.Replace("'", "''") + "'";
                // getstrBegin is empty at insert time (A0201). The follow-up update sets it from
                // the work-experience slice.
                string getstrBegin = "";
                // If 目标职能 is missing, the position of 寻求职位 is used instead. That position was
                // never added to getns, so it cannot end another field's slice.
                if (i58Index < 0)
                {
                    i58Index = getBaseInfo.GetMatchIndex("寻求职位", getTxt);
                }
                // Job-intention fields: strCan1 is the location (A0202), strCan2 the industry
                // (A0203), strCan5 the position (A0204) and strCan3 the salary (A0205).
                string strCan1 = "";
                string strCan2 = "";
                string strCan3 = "";
                string strCan5 = "";
                // Location from 目标地点 first. 期望工作地点 is used further down only when 目标地点 is absent.
                if (i56Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i56Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000))
                    {
                        strCan1 = getTxt.Substring(i56Index + i56.Length, i11111 - i56Index - i56.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Salary from 期望工资, else from 期望月薪：, and either way limited to 20 characters.
                if (i57Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i57Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000))
                    {
                        strCan3 = getTxt.Substring(i57Index + i57.Length, i11111 - i57Index - i57.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strCan3.Length > 20)
                    {
                        strCan3 = strCan3.Substring(0, 20);
                    }
                }
                else if (i79Index > 0)
                {
                    // 期望月薪： already includes its colon, so the slice starts right at the amount.
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i79Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000))
                    {
                        strCan3 = getTxt.Substring(i79Index + i79.Length, i11111 - i79Index - i79.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strCan3.Length > 20)
                    {
                        strCan3 = strCan3.Substring(0, 20);
                    }

                }
                // Position after 目标职能 or 寻求职位. The slice is taken only when its length is strictly
                // between 0 and the text length, which also excludes the sentinel case.
                if (i58Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i58Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (((i11111 - i58Index - i58.Length) > 0) && ((i11111 - i58Index - i58.Length) < getTxt.Length))
                    {
                        strCan5 = getTxt.Substring(i58Index + i58.Length, i11111 - i58Index - i58.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Industry comes only from 期望行业, and only when 希望行业 is absent, so a resume that
                // uses 希望行业 leaves strCan2 empty in this overload.
                if ((i55Index < 0) && (i25Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i25Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i25Index - i25.Length) > 0))
                    {
                        strCan2 = getTxt.Substring(i25Index + i25.Length, i11111 - i25Index - i25.Length).Replace("：", "").Replace(":", "");
                        // Slices over 500 characters keep 500.
                        if (strCan2.Length > 500)
                        {
                            strCan2 = strCan2.Substring(0, 500);
                        }
                    }
                }
                if (strCan2.Length > 500)
                {
                    strCan2 = strCan2.Substring(0, 300);
                }
                // Location from 期望工作地点 when 目标地点 was not found. It requires a later label and a
                // positive length.
                if ((i56Index < 0) && (i24Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i24Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i24Index - i24.Length) > 0))
                    {
                        strCan1 = getTxt.Substring(i24Index + i24.Length, i11111 - i24Index - i24.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A location over 90 characters is cut to its first two characters.
                if (strCan1.Length > 90)
                {
                    strCan1 = strCan1.Substring(0, 2);
                }
                // Position from 期望职位 only when neither 目标职能 nor 寻求职位 was found, since i58Index was
                // reassigned above.
                if ((i58Index < 0) && (i22Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i22Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i22Index - i22.Length) > 0))
                    {
                        strCan5 = getTxt.Substring(i22Index + i22.Length, i11111 - i22Index - i22.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strCan5.Length > 100)
                {
                    strCan5 = strCan5.Substring(0, 100);
                }
                // strCan5 is quote-doubled here, so the insert concatenates it without another
                // Replace.
                strCan5 = strCan5.Replace("'", "''");
                // i82111111 is the current company, column F4, taken from ]公司： when present, else
                // from 公司：.
                string i82111111 = "";

                if (i81Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i81Index)
                        {
                            // 公司： is never the end marker here, because it starts one character
                            // into ]公司：. Its length would be (p + 1) - p - 4 = -3.
                            if ((fi.Index < i11111) && (fi.Value != i75))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i81Index - i81.Length) > 0))
                    {
                        // Removes the full-width colon and any closing bracket, then limits the
                        // value to 99 characters.
                        i82111111 = getTxt.Substring(i81Index + i81.Length, i11111 - i81Index - i81.Length).Replace("：", "").Replace("]", "");
                        if (i82111111.Length > 99)
                        {
                            i82111111 = i82111111.Substring(0, 99);
                        }
                    }
                }
                else if (i75Index > 0)
                {
                    // 公司： path, used when ]公司： is absent. Only the full-width colon is removed.
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i75Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i75Index - i75.Length) > 0))
                    {
                        i82111111 = getTxt.Substring(i75Index + i75.Length, i11111 - i75Index - i75.Length).Replace("：", "");
                        if (i82111111.Length > 99)
                        {
                            i82111111 = i82111111.Substring(0, 99);
                        }
                    }
                }

                // i82111112 is the current position after 职位：, column A0206, limited to 140
                // characters.
                string i82111112 = "";

                if (i76Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i76Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    // Requires a later label. A 职位： at the very end of the registered labels
                    // yields nothing.
                    if (i11111 != 1000000)
                    {

                        i82111112 = getTxt.Substring(i76Index + i76.Length, i11111 - i76Index - i76.Length).Replace("：", "");
                        if (i82111112.Length > 140)
                        {
                            i82111112 = i82111112.Substring(0, 140);
                        }
                    }
                }

                // Insert phase. An exception in it turns the result into false through the catch
                // below. Exceptions inside the post-insert blocks are swallowed and leave the
                // result true.
                TDataAccess TDA1 = new TDataAccess();
                
                try
                {
                    string getUserS = "";
                    getUserS = getUser;
                    // An empty date means now. Any other value is reformatted through
                    // Convert.ToDateTime, which throws on text it cannot parse, and that leads to
                    // the false result.
                    if (getDate == "")
                    {
                        getDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        getDate = System.Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // sqlValue puts the five intention values (A0201 to A0205) in front and
                    // appends six trailing values for CreUser, subject, RDate, A0105, F4 and
                    // A0206, giving 5 + 14 + 6 = 25 values.
                    sqlValue = "";
                    sqlValue = sqlValue + "'" + getstrBegin + "','" + strCan1.Replace("'", "''") + "'";
                    sqlValue = sqlValue + ",'" + strCan2.Replace("'", "''") + "','" + strCan5 + "','" + strCan3.Replace("'", "''") + "'";
                    sqlValue = sqlValue + "," + sqlInsert + ",'" + getUserS.Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + getstrSex + "','" + i82111111.Replace("'", "''") + "','" + i82111112.Replace("'", "''") + "' ";

                    string strInsert1 = "";
                    // Column list; its order must line up one-to-one with sqlValue.
                    string i1 = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    i1 += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";
                    strInsert1 = "insert into ZPResumeInfo(";
                    strInsert1 = strInsert1 + i1 + ")values(" + sqlValue + ")";
                    // SELECT @@IDENTITY in the same batch returns the ID generated by the insert,
                    // and ExecuteScalar hands it back as otemp111.
                    strInsert1 = strInsert1 + "; select @@IDentity";
                    object otemp111 = TDA1.ExecuteScalar(strInsert1);
                    // A non-null identity means the row exists. getInfo becomes true and stays
                    // true whatever the following blocks do.
                    if (otemp111 != null)
                    {
                        getInfo = true;
                        try
                        {
                            string strInfoExec = "";
                            int getIndexMyself = -1;
                            int getIndexWork = -1;
                            int getIndexEdu = -1;
                            int getIndexCer = -1;
                            int getIndexLan = -1;
                            int getIndexITSkill = -1;
                            int getIndexTrain = -1;
                            string getstr = "";
                            getstr = getTxt;

                            // Section headers are added to getns only now, after all earlier
                            // slices, so they affect only the work-experience slice below.
                            getIndexMyself = getBaseInfo.GetMatchIndex(str2, getstr);
                            getns.Add(new FlagItem(getIndexMyself, str2));
                            getIndexWork = getBaseInfo.GetMatchIndex(str3, getstr);
                            getns.Add(new FlagItem(getIndexWork, str3));
                            getIndexEdu = getBaseInfo.GetMatchIndex(str4, getstr);
                            // If 教育经历 is absent, 教育背景 is used as the education header. Only one of
                            // the two is added, and str4 is reassigned to 教育背景.
                            if (getIndexEdu < 0)
                            {
                                str4 = "教育背景";
                                getIndexEdu = getBaseInfo.GetMatchIndex(str4, getstr);
                                getns.Add(new FlagItem(getIndexEdu, str4));
                            }
                            else
                            {
                                getns.Add(new FlagItem(getIndexEdu, str4));
                            }
                            getIndexCer = getBaseInfo.GetMatchIndex(str5, getstr);
                            getns.Add(new FlagItem(getIndexCer, str5));
                            // 语言能力 is searched from the education header onward, else from the
                            // 工作经验 position, else anywhere. A language header that appears before
                            // those points is therefore not registered as an end marker.
                            if (getIndexEdu > 0)
                            {
                                // IndexOf with a start index returns -1 when no 语言能力 follows, and
                                // that -1 entry never ends a slice.
                                getIndexLan = getstr.IndexOf(str6, getIndexEdu);
                                getns.Add(new FlagItem(getIndexLan, str6));
                            }
                            else
                                if (iBIndex > 0)
                                {
                                    // Used when no education header was found past position 0 but
                                    // a 工作经验 position was.
                                    getIndexLan = getstr.IndexOf(str6, iBIndex);
                                    getns.Add(new FlagItem(getIndexLan, str6));
                                }
                                else
                                {
                                    getIndexLan = getBaseInfo.GetMatchIndex(str6, getstr);
                                    getns.Add(new FlagItem(getIndexLan, str6));
                                }
                            // IT技能 and 培训经历 complete the set of headers that can end the work
                            // slice.
                            getIndexITSkill = getBaseInfo.GetMatchIndex(str7, getstr);
                            getns.Add(new FlagItem(getIndexITSkill, str7));
                            getIndexTrain = getBaseInfo.GetMatchIndex(str8, getstr);
                            getns.Add(new FlagItem(getIndexTrain, str8));
                            string StrProjectExp = "";
                            // str2212 comes from GetF2 on the whole text. Values over 20
                            // characters keep only 8. It is written to column F2.
                            string  str2212 = getBaseInfo.GetF2(getTxt);
                            if (str2212.Length > 20)
                            {
                                str2212 = str2212.Substring(0, 8);
                            }

                            // Work slice from the work-history header.
                            if (iAIndex > 0)
                            {
                                int i11111 = 1000000;
                                string i011 = "";

                                foreach (FlagItem fi in getns)
                                {
                                    // 居住地 and 专业 never end the work slice, so those words inside
                                    // job entries do not cut it short.
                                    if ((fi.Index > iAIndex) && (fi.Value != i03) && (fi.Value != i33))
                                    {
                                        if (fi.Index < i11111)
                                        {
                                            i11111 = fi.Index;
                                            i011 = fi.Value;
                                        }
                                    }
                                }
                                // A later label gives a normal slice with quotes doubled. The
                                // slice is not length-capped on this path.
                                if ((i11111 != 1000000) && ((i11111 - iAIndex - i62.Length) < getstr.Length))
                                {
                                    StrProjectExp = getstr.Substring(iAIndex + i62.Length, i11111 - iAIndex - i62.Length).Replace("'", "''");
                                }
                                else if (i11111 == 1000000)
                                {
                                    // With no later label, the slice runs to the end of the text
                                    // and is limited to 800 characters.
                                    StrProjectExp = getstr.Substring(iAIndex + i62.Length, getstr.Length - iAIndex - i62.Length).Replace("'", "''");
                                    if (StrProjectExp.Length > 800)
                                    {
                                        StrProjectExp = StrProjectExp.Substring(0, 800);
                                    }
                                }
                            }
                            else if (iBIndex > 0)
                            {
                                // Without a usable work-history header, the slice starts after the
                                // 工作经验 position instead, with the same end rules and the same 800
                                // limit.
                                int i11111 = 1000000;
                                string i011 = "";

                                foreach (FlagItem fi in getns)
                                {
                                    if ((fi.Index > iBIndex) && (fi.Value != i03) && (fi.Value != i33))
                                    {
                                        if (fi.Index < i11111)
                                        {
                                            i11111 = fi.Index;
                                            i011 = fi.Value;
                                        }
                                    }
                                }
                                if ((i11111 != 1000000) && ((i11111 - iBIndex - i36.Length) < getstr.Length))
                                {
                                    StrProjectExp = getstr.Substring(iBIndex + i36.Length, i11111 - iBIndex - i36.Length).Replace("'", "''");
                                }
                                else if (i11111 == 1000000)
                                {
                                    StrProjectExp = getstr.Substring(iBIndex + i36.Length, getstr.Length - iBIndex - i36.Length).Replace("'", "''");
                                    if (StrProjectExp.Length > 800)
                                    {
                                        StrProjectExp = StrProjectExp.Substring(0, 800);
                                    }
                                }
                            }
                            // A non-empty slice gives the start year through GetBeginWorkYear,
                            // which goes to A0201. When no company was found from labels, it also
                            // gives one through GetF4.
                            if (StrProjectExp.Trim() != "")
                            {
                                getstrBegin = getBaseInfo.GetBeginWorkYear(StrProjectExp);
                                if (i82111111.Trim() == "")
                                {
                                    i82111111 = getBaseInfo.GetF4(StrProjectExp);
                                }
                            }
                            // If the company is still empty, GetF4 is tried on the whole text.
                            if (i82111111.Trim() == "")
                            {
                                i82111111 = getBaseInfo.GetF4(getTxt);
                            }

                            // Follow-up update keyed by the new ID. It sets F4, copies the ID into
                            // A0125, writes the start year to A0201 and the education text to
                            // A0110, and sends the work slice as the @strF2 Text parameter for F1.
                            strInfoExec = "update ZPResumeInfo set F4='" + i82111111.Replace("'", "''") + "',A0125='" + otemp111.ToString() + "',A0201='" + getstrBegin.Replace("'", "''") + "',A0110='" + getstr6Schoot + "',F1=@strF2,F2='" + str2212.Replace("'", "''") + "' where ID=" + otemp111.ToString();
                            System.Data.SqlClient.SqlCommand sqlcm = new System.Data.SqlClient.SqlCommand(strInfoExec);
                            System.Data.SqlClient.SqlParameter param1 = sqlcm.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                            // Straight apostrophes in the parameter value are turned into ’ before
                            // it is sent.
                            param1.Value = StrProjectExp.Replace("'", "’");
                            TDA.ExecuteNonQuery(sqlcm);
                            // ZPResumeInfo_3 keeps the raw text followed by name, email and phone,
                            // each ended by $$$, e.g. text$$$name$$$mail$$$phone$$$. A reader can
                            // split the value on $$$ to recover the four parts.
                            strInfoExec = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + otemp111.ToString() + ",@Content)";
                            sqlcm = new System.Data.SqlClient.SqlCommand(strInfoExec);
                            System.Data.SqlClient.SqlParameter param2 = sqlcm.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                            // The same apostrophe-to-’ rule is applied to all four parts of the
                            // Content parameter.
                            param2.Value = getTxt.Replace("'", "’") + "$$$" + getstr4.Replace("'", "’") + "$$$" + temp_email.Replace("'", "’") + "$$$" + temp_phone.Replace("'", "’") + "$$$";
                            TDA.ExecuteNonQuery(sqlcm);

                        }
                        catch (System.Exception)
                        {
                        }
                        try
                        {
                            // Second pass: a separate analyser parses the same text, and its work
                            // list, education list and personal fields add to or overwrite what
                            // was stored above. Any exception in this block is swallowed, and the
                            // result stays true.
                            FlagFoxmailResumeAnanly fff = new FlagFoxmailResumeAnanly();
                            // The two boolean flags are passed as true. Only the returned pitId
                            // and the analyser's public fields are used afterwards.
                            int pitId = fff.AnanlyResumeForNewWWW(strSource, getTxt, getUser.ToString(), getSubject,true,true);

                            // pitId is mapped to a source label by the static GetCVSource and
                            // written to CVSource when the label is non-blank.
                            string pSource = GetBaseInfo.GetCVSource(pitId);
                            string Pusernamejob = "";

                            string Pbusinessqinf = "";
                            // All work rows are concatenated into one batch of INSERT statements
                            // and sent in a single call. If no item is built, nothing is executed.
                            if (fff.alWork != null && fff.alWork.Count > 0)
                            {
                                // sqlWork collects one INSERT per job, so a failure when the batch
                                // runs affects every job row at once.
                                string sqlWork = "";
                                foreach (TWork tw in fff.alWork)
                                {
                                    try
                                    {
                                        int isCur = 0;
                                        // Date normalisation: / and . become -, 至 is removed, and
                                        // 年 and 月 become -. YYYY.MM turns into YYYY-MM, and
                                        // YYYY年MM月 into YYYY-MM- with a trailing dash.
                                        string getWorkStart = tw.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        string getWorkEnd = tw.strEnd;
                                        //前一段截取不干净还是脏数据 ”-“
                                        if (getWorkEnd.IndexOf("-") == 0 && getWorkEnd.Length > 3)
                                        {
                                            // A leading dash is removed only when the value is
                                            // longer than three characters.
                                            getWorkEnd = getWorkEnd.Substring(1, getWorkEnd.Length - 1);
                                        }
                                        getWorkEnd = getWorkEnd.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                        //至今 
                                        if (tw.strEnd.IndexOf("至") >= 0 || tw.strEnd.IndexOf("今") >= 0)
                                        {
                                            // An end containing 至 or 今, tested on the original
                                            // strEnd, clears the end date and marks the job as
                                            // current with IsCur 1.
                                            getWorkEnd = "";
                                            isCur = 1;
                                        }

                                        // Removes &#160; and turns &#x20; into a space. Any other
                                        // "&#" prefix is dropped, which leaves the entity digits
                                        // in the text.
                                        string getJobNameTwo = tw.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        // The job detail text gets the same entity clean-up as the
                                        // title and company.
                                        string getWorkContent = tw.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", ""); ;
                                        string getBusiness = tw.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                        // The first non-blank company and title are remembered for
                                        // F4 and A0206 in the update below.
                                        if (Pbusinessqinf.Trim() == "")
                                        {
                                            Pbusinessqinf = getBusiness;
                                        }
                                        if (Pusernamejob.Trim() == "")
                                        {
                                            Pusernamejob = getJobNameTwo;
                                        }

                                        // Column order: ResumeID, start, end, company, title in
                                        // F1, detail in F5, then IsCur as a bare number.
                                        sqlWork = sqlWork + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (";
                                        sqlWork = sqlWork + otemp111.ToString();
                                        sqlWork = sqlWork + ",'" + getWorkStart.Replace("'", "''");
                                        sqlWork = sqlWork + "','" + getWorkEnd.Replace("'", "''");
                                        sqlWork = sqlWork + "','" + getBusiness.Replace("'", "''");
                                        sqlWork = sqlWork + "','" + getJobNameTwo.Replace("'", "''");
                                        sqlWork = sqlWork + "','" + getWorkContent.Replace("'", "''") + "'," + isCur;
                                        sqlWork = sqlWork + ") ";
                                    }
                                    catch (Exception)
                                    {
                                        // An item that throws while its statement is built is
                                        // skipped without affecting the others already added to
                                        // the batch.
                                        continue;
                                    }
                                }
                                if (sqlWork.Trim() != "")
                                {
                                    TDA.ExecuteNonQuery(sqlWork);
                                }

                            }

                            // schoolName and schoolMajor feed the School and Major update at the
                            // end.
                            string schoolName = "";
                            string schoolMajor = "";
                            try
                            {
                                string sqlEdu = "";
                                // Education rows: the first entry sets school and major. A later
                                // entry whose title is 大专 or 本科 replaces them, so the last such
                                // entry wins.
                                if (fff.alEducation != null && fff.alEducation.Count > 0)
                                {
                                    foreach (TWork tw in fff.alEducation)
                                    {
                                        if (schoolName == "")
                                        {
                                            schoolName = tw.strCompany;
                                            schoolMajor = tw.strDept;
                                        }
                                        else if (tw.strTitle == "大专" || tw.strTitle == "本科")
                                        {
                                            schoolName = tw.strCompany;
                                            schoolMajor = tw.strDept;
                                        }
                                        // Every education entry gets its own zpresumeedu row:
                                        // company as School, department as F1, title as F2, detail
                                        // as Detail. All rows go in one batch.
                                        sqlEdu = sqlEdu + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (";
                                        sqlEdu = sqlEdu + otemp111.ToString();
                                        sqlEdu = sqlEdu + ",'" + tw.strBegin.Replace("'", "''");
                                        sqlEdu = sqlEdu + "','" + tw.strEnd.Replace("'", "''");
                                        sqlEdu = sqlEdu + "','" + tw.strCompany.Replace("'", "''");
                                        sqlEdu = sqlEdu + "','" + tw.strDept.Replace("'", "''");
                                        sqlEdu = sqlEdu + "','" + tw.strTitle.Replace("'", "''");
                                        sqlEdu = sqlEdu + "','" + tw.strDetail.Replace("'", "''");
                                        sqlEdu = sqlEdu + "')";
                                    }
                                    if (sqlEdu != "")
                                    {
                                        TDA.ExecuteNonQuery(sqlEdu);
                                    }
                                }

                            }
                            catch (Exception)
                            {
                            }
                            string sql = "";
                            
                            // A0110 and PX1 are always overwritten from the analyser, replacing
                            // the education text written by the first follow-up update.
                            string A0110 = fff.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            string PX1 = fff.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            sql = "update zpresumeinfo set A0110='" + A0110.Replace("'", "''") + "',PX1='" + PX1.Replace("'", "''") + "'";

                            // F4 and A0206 are replaced only when the work list supplied a company
                            // or a title. Question marks are removed from both.
                            if (Pbusinessqinf.Trim() != "")
                            {
                                sql += ",F4='" + Pbusinessqinf.Replace("'", "''").Replace("?", "") + "'";
                            }
                            if (Pusernamejob.Trim() != "")
                            {
                                sql += ",A0206='" + Pusernamejob.Replace("'", "''").Replace("?", "") + "'";
                            }
                            // The analyser's Pusernamejob, when non-blank, replaces the name in
                            // A0101.
                            if (fff.Pusernamejob.Trim() != "")
                            {
                                sql += ",A0101='" + fff.Pusernamejob.Replace("'", "''") + "'";
                            }

                            // pSource is concatenated as it is, without quote doubling.
                            if (pSource.Trim() != "")
                            {
                                sql += ",CVSource='" + pSource + "'";
                            }

                            // The analyser's residence goes through FormatCity before it replaces
                            // A0112.
                            if (fff.PjuzhuAdd.Trim() != "")
                            {
                                sql += ",A0112='" + getBaseInfo.FormatCity(fff.PjuzhuAdd).Replace("'", "''") + "'";
                            }

                            // A non-blank email from the analyser replaces A0122, which the first
                            // parse had filled from the text after the sex position.
                            if (fff.Pemail.Trim() != "")
                            {
                                sql += ",A0122='" + fff.Pemail.Replace("'", "''") + "'";
                            }
                            // All the SET parts above apply to the row just inserted. This update
                            // runs before the School and Major update.
                            sql += " where id=" + otemp111.ToString();
                            TDA.ExecuteNonQuery(sql);
                            // School and Major are written only when both were found.
                            if (schoolName.Trim() != "" && schoolMajor.Trim() != "")
                            {
                                sql = "update zpresumeinfo set School='" + schoolName.Replace("'", "''") + "',Major='" + schoolMajor.Replace("'", "''") + "' where ID=" + otemp111.ToString() + "";
                                TDA.ExecuteNonQuery(sql);
                            }
                        }
                        catch (Exception)
                        {

                        }

                    }
                    else
                    {
                        getInfo = false;

                    }

                }
                catch
                {
                     // Any exception in the insert phase, including the date conversion, gives
                     // false.
                     getInfo = false;

                }
                // getOk takes the insert-phase result only when the outer try completes.
                getOk = getInfo;

            }
            catch (System.Exception)
            {
                // An exception before the insert phase, for example a Substring past the end of
                // the text, also gives false.
                getOk = false;

            }
            return getOk;
        }

        /// <summary>
        /// Variant of the first Flag20Info for a layout that may carry a 姓名|个人电话 table header. It
        /// differs in how name, phone and email are found, and its duplicate cascade adds an
        /// email-plus-phone branch and a final phone lookup. It lacks the ]公司：, 所任职位： and 目前薪金：
        /// labels, the GetA0112 fallback and the second analyser pass, and its follow-up update
        /// does not set F4. Return values follow the same rules.
        /// </summary>
        public bool Flag20Info1(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {
            // getInfo and getOk play the same roles as in Flag20Info: an exception in the outer
            // try returns false.
            bool getInfo = false;
            bool getOk;
            try
            {
                GetBaseInfo getBaseInfo = new GetBaseInfo();
                ClearHtml clh = new ClearHtml();

                string sqlInsert = "";
                string sqlValue = "";

                // The same section headers, registered in getns only after the insert.
                string str1 = "基本信息";
                string str2 = "自我评价";
                string str3 = "项目经验";
                string str4 = "教育经历";
                string str5 = "证书";
                string str6 = "语言能力";
                string str7 = "IT技能";
                string str8 = "培训经历";

                int temp1 = getBaseInfo.GetMatchIndex(str1, getTxt);
                if (temp1 < 0)
                {
                    temp1 = getBaseInfo.GetMatchIndex("个人信息", getTxt);
                }
                // getns works as before: each label adds a FlagItem, and each field reads up to
                // the nearest later registered position.
                ArrayList getns = new ArrayList();

                // The label set matches the first overload up to 期望薪水. The three extra labels of
                // the first overload are not registered here, so they never end a slice.
                string i01 = "姓名";
                string i02 = "性别";
                string i03 = "居住地";
                string i04 = "工作年限";
                string i05 = "户口";
                string i06 = "目前年薪";
                string i07 = "地址";
                string i08 = "邮编";
                string i09 = "家庭电话";
                string i10 = "移动电话";
                string i11 = "个人主页";
                string i12 = "公司电话";
                string i13 = "传呼机";
                string i14 = "证件类型";
                string i15 = "证件号";
                string i16 = "毕业学校";
                string i17 = "学历";
                string i18 = "联系电话";
                string i19 = "年龄";
                string i20 = "工作类型";
                string i21 = "教育程度";
                string i22 = "期望职位";
                string i23 = "期望薪资";
                string i24 = "期望工作地点";
                string i25 = "期望行业";
                string i26 = "职业专长";
                string i27 = "电子邮箱";
                string i28 = "电话";
                string i29 = "求职意向";
                string i30 = "到岗所需时间";
                string i31 = "出生日期";
                string i32 = "现住址";
                string i33 = "专业";
                string i34 = "出生年月";
                string i35 = "出身年月";
                string i36 = "工作经验";
                string i37 = "学历以及专业";
                string i38 = "E-mail";
                string i39 = "原籍";
                string i40 = "政治面貌";
                string i41 = "民族";
                string i42 = "毕业院校";
                string i43 = "自我评价";
                string i44 = "教育背景";
                string i45 = "教育经历";
                string i46 = "项目经验";
                string i47 = "语言能力";
                string i48 = "现居住地";
                string i49 = "手机";
                string i50 = "Email";
                string i51 = "IT技能";
                string i52 = "电子邮件";
                string i53 = "特长技能";
                string i54 = "籍贯";
                string i55 = "希望行业";
                string i56 = "目标地点";
                string i57 = "期望工资";
                string i58 = "目标职能";
                string i59 = "期望薪金";
                string i60 = "英语水平";
                string i61 = "技术特长";
                string i62 = "工作经历";
                string i63 = "国籍";
                string i64 = "户口所在地";
                string i65 = "婚姻状况";
                string i66 = "教育培训";
                string i67 = "联系方式";
                string i68 = "所在地区";
                string i69 = "健康状况";
                string i70 = "婚否";
                string i71 = "身高";
                string i72 = "户籍";
                string i73 = "希望职能";

                string i74 = "生日：";
                string i75 = "公司：";
                string i76 = "职位：";
                string i77 = "学校：";
                string i78 = "学校行业：";
                string i79 = "期望月薪：";
                string i80 = "期望薪水";
                // Date-range anchor identical to Flag20Info. The header search below uses it in
                // the same way.
                int xx00 = getBaseInfo.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                // Position lookups and registrations follow Flag20Info, with the same case-folded
                // search for Email and IT技能.
                int i01Index = getBaseInfo.GetMatchIndex(i01, getTxt);
                getns.Add(new FlagItem(i01Index, i01));

                int i02Index = getBaseInfo.GetMatchIndex(i02, getTxt);
                getns.Add(new FlagItem(i02Index, i02));

                int i03Index = getBaseInfo.GetMatchIndex(i03, getTxt);
                getns.Add(new FlagItem(i03Index, i03));

                int i04Index = getBaseInfo.GetMatchIndex(i04, getTxt);
                getns.Add(new FlagItem(i04Index, i04));

                int i05Index = getBaseInfo.GetMatchIndex(i05, getTxt);
                getns.Add(new FlagItem(i05Index, i05));

                int i06Index = getBaseInfo.GetMatchIndex(i06, getTxt);
                getns.Add(new FlagItem(i06Index, i06));

                int i07Index = getBaseInfo.GetMatchIndex(i07, getTxt);
                getns.Add(new FlagItem(i07Index, i07));

                int i08Index = getBaseInfo.GetMatchIndex(i08, getTxt);
                getns.Add(new FlagItem(i08Index, i08));

                int i10Index = getBaseInfo.GetMatchIndex(i10, getTxt);
                getns.Add(new FlagItem(i10Index, i10));

                int i09Index = getBaseInfo.GetMatchIndex(i09, getTxt);
                getns.Add(new FlagItem(i09Index, i09));

                int i11Index = getBaseInfo.GetMatchIndex(i11, getTxt);
                getns.Add(new FlagItem(i11Index, i11));

                int i12Index = getBaseInfo.GetMatchIndex(i12, getTxt);
                getns.Add(new FlagItem(i12Index, i12));

                int i13Index = getBaseInfo.GetMatchIndex(i13, getTxt);
                getns.Add(new FlagItem(i13Index, i13));

                int i14Index = getBaseInfo.GetMatchIndex(i14, getTxt);
                getns.Add(new FlagItem(i14Index, i14));

                int i15Index = getBaseInfo.GetMatchIndex(i15, getTxt);
                getns.Add(new FlagItem(i15Index, i15));

                int i16Index = getBaseInfo.GetMatchIndex(i16, getTxt);
                getns.Add(new FlagItem(i16Index, i16));

                int i17Index = getBaseInfo.GetMatchIndex(i17, getTxt);
                getns.Add(new FlagItem(i17Index, i17));

                int i18Index = getBaseInfo.GetMatchIndex(i18, getTxt);
                getns.Add(new FlagItem(i18Index, i18));

                int i19Index = getBaseInfo.GetMatchIndex(i19, getTxt);
                getns.Add(new FlagItem(i19Index, i19));

                int i20Index = getBaseInfo.GetMatchIndex(i20, getTxt);
                getns.Add(new FlagItem(i20Index, i20));

                int i21Index = getBaseInfo.GetMatchIndex(i21, getTxt);
                getns.Add(new FlagItem(i21Index, i21));

                int i22Index = getBaseInfo.GetMatchIndex(i22, getTxt);
                getns.Add(new FlagItem(i22Index, i22));

                int i23Index = getBaseInfo.GetMatchIndex(i23, getTxt);
                getns.Add(new FlagItem(i23Index, i23));

                int i24Index = getBaseInfo.GetMatchIndex(i24, getTxt);
                getns.Add(new FlagItem(i24Index, i24));

                int i25Index = getBaseInfo.GetMatchIndex(i25, getTxt);
                getns.Add(new FlagItem(i25Index, i25));

                int i26Index = getBaseInfo.GetMatchIndex(i26, getTxt);
                getns.Add(new FlagItem(i26Index, i26));

                int i27Index = getBaseInfo.GetMatchIndex(i27, getTxt);
                getns.Add(new FlagItem(i27Index, i27));

                int i28Index = getBaseInfo.GetMatchIndex(i28, getTxt);
                getns.Add(new FlagItem(i28Index, i28));

                int i29Index = getBaseInfo.GetMatchIndex(i29, getTxt);
                getns.Add(new FlagItem(i29Index, i29));

                int i30Index = getBaseInfo.GetMatchIndex(i30, getTxt);
                getns.Add(new FlagItem(i30Index, i30));

                int i31Index = getBaseInfo.GetMatchIndex(i31, getTxt);
                getns.Add(new FlagItem(i31Index, i31));

                int i32Index = getBaseInfo.GetMatchIndex(i32, getTxt);
                getns.Add(new FlagItem(i32Index, i32));

                int i33Index = getBaseInfo.GetMatchIndex(i33, getTxt);
                getns.Add(new FlagItem(i33Index, i33));
                int i34Index = getBaseInfo.GetMatchIndex(i34, getTxt);
                getns.Add(new FlagItem(i34Index, i34));
                int i35Index = getBaseInfo.GetMatchIndex(i35, getTxt);
                getns.Add(new FlagItem(i35Index, i35));
                int i37Index = getBaseInfo.GetMatchIndex(i37, getTxt);
                getns.Add(new FlagItem(i37Index, i37));
                int i38Index = getBaseInfo.GetMatchIndex(i38, getTxt);
                getns.Add(new FlagItem(i38Index, i38));

                int i39Index = getBaseInfo.GetMatchIndex(i39, getTxt);
                getns.Add(new FlagItem(i39Index, i39));
                int i40Index = getBaseInfo.GetMatchIndex(i40, getTxt);
                getns.Add(new FlagItem(i40Index, i40));

                int i41Index = getBaseInfo.GetMatchIndex(i41, getTxt);
                getns.Add(new FlagItem(i41Index, i41));
                int i42Index = getBaseInfo.GetMatchIndex(i42, getTxt);
                getns.Add(new FlagItem(i42Index, i42));
                int i43Index = getBaseInfo.GetMatchIndex(i43, getTxt);
                getns.Add(new FlagItem(i43Index, i43));

                int i44Index = getBaseInfo.GetMatchIndex(i44, getTxt);
                getns.Add(new FlagItem(i44Index, i44));
                int i45Index = getBaseInfo.GetMatchIndex(i45, getTxt);
                getns.Add(new FlagItem(i45Index, i45));
                int i46Index = getBaseInfo.GetMatchIndex(i46, getTxt);
                getns.Add(new FlagItem(i46Index, i46));

                int i47Index = getBaseInfo.GetMatchIndex(i47, getTxt);
                getns.Add(new FlagItem(i47Index, i47));
                int i48Index = getBaseInfo.GetMatchIndex(i48, getTxt);
                getns.Add(new FlagItem(i48Index, i48));
                int i49Index = getBaseInfo.GetMatchIndex(i49, getTxt);
                getns.Add(new FlagItem(i49Index, i49));
                // The Email position comes from a lower-cased copy, so any casing of the word is
                // found.
                int i50Index = getTxt.ToLower().IndexOf("email");
                getns.Add(new FlagItem(i50Index, i50));
                int i51Index = getTxt.ToLower().IndexOf("it技能");
                getns.Add(new FlagItem(i51Index, i51));
                int i52Index = getBaseInfo.GetMatchIndex(i52, getTxt);
                getns.Add(new FlagItem(i52Index, i52));
                int i53Index = getBaseInfo.GetMatchIndex(i53, getTxt);
                getns.Add(new FlagItem(i53Index, i53));
                int i54Index = getBaseInfo.GetMatchIndex(i54, getTxt);
                getns.Add(new FlagItem(i54Index, i54));
                int i55Index = getBaseInfo.GetMatchIndex(i55, getTxt);
                getns.Add(new FlagItem(i55Index, i55));

                int i56Index = getBaseInfo.GetMatchIndex(i56, getTxt);
                getns.Add(new FlagItem(i56Index, i56));

                int i57Index = getBaseInfo.GetMatchIndex(i57, getTxt);
                getns.Add(new FlagItem(i57Index, i57));
                int i58Index = getBaseInfo.GetMatchIndex(i58, getTxt);

                getns.Add(new FlagItem(i58Index, i58));
                int i59Index = getBaseInfo.GetMatchIndex(i59, getTxt);
                getns.Add(new FlagItem(i59Index, i59));

                int i60Index = getBaseInfo.GetMatchIndex(i60, getTxt);
                getns.Add(new FlagItem(i60Index, i60));
                int i61Index = getBaseInfo.GetMatchIndex(i61, getTxt);
                getns.Add(new FlagItem(i61Index, i61));
                // iAIndex and iBIndex follow the same rules as in Flag20Info, synonym list
                // included.
                int iAIndex = -1;
                int iBIndex = -1;
                // Example: first date range at 300, 工作经历 absent, 工作简历 at 280: the first five
                // synonyms are missing before 300, so 工作简历 gives iAIndex 280, and iBIndex copies
                // it.
                if (xx00 > 0)
                {
                    iAIndex = getTxt.Substring(0, xx00).LastIndexOf(i62);
                    if (iAIndex == -1)
                    {
                        iAIndex = getTxt.Substring(0, xx00).LastIndexOf("工作经验");
                        if (iAIndex == -1)
                        {
                            string[] jobPostList = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int k = 0; k < 6; k++)
                            {
                                int iBB = getTxt.Substring(0, xx00).LastIndexOf(jobPostList[k]);
                                if (iBB > 0)
                                {
                                    iAIndex = iBB;
                                    break;
                                }
                            }
                        }
                    }

                    iBIndex = iAIndex;
                }
                // Fallback to the last 工作经历 in the whole text when the anchored search found
                // nothing.
                if (iAIndex == -1)
                {
                    iAIndex = getTxt.LastIndexOf(i62);
                }
                // As before, only the chosen work-history position is registered.
                getns.Add(new FlagItem(iAIndex, i62));
                if (iBIndex == -1)//没有找到工作详细，就从求职意向之后找工作经验
                {
                    // 工作经验 is searched after 求职意向 when that label is present, else its last
                    // occurrence is used.
                    if (i29Index > 0)
                    {
                        iBIndex = getTxt.IndexOf(i36, i29Index);
                        getns.Add(new FlagItem(iBIndex, i36));
                    }
                    else
                    {
                        iBIndex = getTxt.LastIndexOf(i36);
                        getns.Add(new FlagItem(iBIndex, i36));
                    }
                }
                int i63Index = getBaseInfo.GetMatchIndex(i63, getTxt);
                getns.Add(new FlagItem(i63Index, i63));
                int i64Index = getBaseInfo.GetMatchIndex(i64, getTxt);
                getns.Add(new FlagItem(i64Index, i64));
                int i65Index = getBaseInfo.GetMatchIndex(i65, getTxt);
                getns.Add(new FlagItem(i65Index, i65));
                int i66Index = getBaseInfo.GetMatchIndex(i66, getTxt);
                getns.Add(new FlagItem(i66Index, i66));
                int i70Index = getBaseInfo.GetMatchIndex(i70, getTxt);
                getns.Add(new FlagItem(i70Index, i70));
                int i71Index = getBaseInfo.GetMatchIndex(i71, getTxt);
                getns.Add(new FlagItem(i71Index, i71));
                int i72Index = getBaseInfo.GetMatchIndex(i72, getTxt);
                getns.Add(new FlagItem(i72Index, i72));
                int i73Index = getBaseInfo.GetMatchIndex(i73, getTxt);
                getns.Add(new FlagItem(i73Index, i73));
                int i67Index = getBaseInfo.GetMatchIndex(i67, getTxt);
                getns.Add(new FlagItem(i67Index, i67));
                int i68Index = getBaseInfo.GetMatchIndex(i68, getTxt);
                getns.Add(new FlagItem(i68Index, i68));
                int i69Index = getBaseInfo.GetMatchIndex(i69, getTxt);
                getns.Add(new FlagItem(i69Index, i69));
                int i74Index = getBaseInfo.GetMatchIndex(i74, getTxt);
                getns.Add(new FlagItem(i74Index, i74));
                int i75Index = getBaseInfo.GetMatchIndex(i75, getTxt);
                getns.Add(new FlagItem(i75Index, i75));
                int i76Index = getBaseInfo.GetMatchIndex(i76, getTxt);
                getns.Add(new FlagItem(i76Index, i76));
                int i77Index = getBaseInfo.GetMatchIndex(i77, getTxt);
                getns.Add(new FlagItem(i77Index, i77));
                int i78Index = getBaseInfo.GetMatchIndex(i78, getTxt);
                getns.Add(new FlagItem(i78Index, i78));
                int i79Index = getBaseInfo.GetMatchIndex(i79, getTxt);
                getns.Add(new FlagItem(i79Index, i79));
                int i80Index = getBaseInfo.GetMatchIndex(i80, getTxt);
                getns.Add(new FlagItem(i80Index, i80));

                // Sex inference identical to Flag20Info, including the move of i02Index. Here
                // i02Index is not used for the phone or email search.
                string str51 = "男";
                string str52 = "女";
                int int51 = getBaseInfo.GetMatchIndex(str51, getTxt);
                int int52 = getBaseInfo.GetMatchIndex(str52, getTxt);
                string getstr51 = "";
                // A lone 男 or 女 must lie past position 0. When both appear, the earlier one wins.
                if ((int51 > 0) && (int52 == -1))
                {
                    getstr51 = str51;
                    i02Index = int51 - i02.Length;
                }
                else if ((int52 > 0) && (int51 == -1))
                {
                    getstr51 = str52;
                    i02Index = int52 - i02.Length;
                }
                else if ((int51 != -1) && (int52 != -1) && (int51 < int52))
                {
                    getstr51 = "男";
                }
                else if ((int51 != -1) && (int52 != -1) && (int52 < int51))
                {
                    getstr51 = "女";
                }
                else if (getBaseInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    getstr51 = "男";
                }
                else if (getBaseInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    getstr51 = "女";
                }
                // The name again goes to A0101, the duplicate checks and the raw-text row.
                string getstr4 = "";
                // Table layout: when the 7-character header 姓名|个人电话 appears past position 0, the
                // name is read from a fixed offset instead of from labels.
                int ii11111 = getTxt.IndexOf("姓名|个人电话");
                if (ii11111 > 0)
                {
                    // The three characters right after the header are taken and any 1 removed, so
                    // a two-character name followed by a phone digit 1 becomes just the two
                    // characters.
                    getstr4 = getTxt.Substring(ii11111 + 7, 3).Replace("1", "").ToString();
                    // i01Index is set to -1, so the later 姓名-based phone and email tails and the
                    // first duplicate branch are all skipped for this layout.
                    i01Index = -1;
                }
                else if (i01Index >= 0)
                {
                    // Otherwise the same 姓名 label path as in Flag20Info: nearest later label,
                    // colon removal, three-character limit unless 性别 follows.
                    int i11111 = 1000000;
                    string i011 = "";
                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i01Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i01Index - i01.Length))
                    {
                        getstr4 = getTxt.Substring(i01Index + i01.Length, i11111 - i01Index - i01.Length).Replace("：", "").Replace(":", "");
                    }
                    // Example: a slice of five characters with 民族 as the next label is cut to its
                    // first three.
                    if ((getstr4.Length > 3) && (i011 != "性别"))
                    {
                        getstr4 = getstr4.Substring(0, 3);
                    }
                    else if ((i011 == "性别") && (getstr4.Length > 30))
                    {
                        string patn = "姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}";
                        Regex reg = new Regex(patn);
                        Match mat = reg.Match(getTxt);
                        GroupCollection groupParams = mat.Groups;
                        getstr4 = groupParams[0].Value;
                        if (getstr4.Trim() != "")
                        {
                            getstr4 = getstr4.Substring(0, getstr4.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    // No 姓名 label: the same three-Han-character candidate, kept only when the
                    // subject contains it.
                    string patn = "[\u4e00-\u9fa5]{3}";
                    Regex reg = new Regex(patn);
                    Match mat = reg.Match(getTxt);
                    GroupCollection groupParams = mat.Groups;
                    string g1 = groupParams[0].Value;
                    if (g1.Trim() != "")
                    {
                        getstr4 = g1;
                        if (getSubject.IndexOf(getstr4) < 0)
                        {
                            getstr4 = "";
                        }
                    }
                    if (getstr4 == "")
                    {
                        patn = "[\u4e00-\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}";
                        reg = new Regex(patn);
                        mat = reg.Match(getTxt);
                        groupParams = mat.Groups;
                        getstr4 = groupParams[0].Value;
                        if (getstr4.Trim() != "")
                        {
                            if (getstr4.IndexOf("（") > 0)
                            {
                                getstr4 = getstr4.Substring(0, getstr4.IndexOf("（"));
                            }
                            else if (getstr4.IndexOf("(") > 0)
                            {
                                getstr4 = getstr4.Substring(0, getstr4.IndexOf("("));
                            }
                        }
                    }
                }
                // The same header-line fallbacks and subject-based surname search as in
                // Flag20Info.
                if (getstr4.Trim() == "")
                {
                    Regex reg = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    Match mat = reg.Match(getTxt);
                    GroupCollection groupParams = mat.Groups;
                    string getResult = groupParams[0].Value;
                    if (getResult.Trim() != "" && getResult.Length > 5)
                    {
                        getstr4 = getResult.Substring(0, 3);
                        if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                        {
                            getstr4 = getResult.Substring(1, 2);
                            if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                            {
                                getstr4 = getResult.Substring(0, 2);
                                if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                {
                                    getstr4 = getResult.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        reg = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        mat = reg.Match(getTxt);
                        groupParams = mat.Groups;
                        getResult = groupParams[0].Value;
                        if (getResult.Trim() != "" && getResult.Length > 5)
                        {
                            getstr4 = getResult.Substring(0, 3);
                            if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                            {
                                getstr4 = getResult.Substring(1, 2);
                                if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                {
                                    getstr4 = getResult.Substring(0, 2);
                                    if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                    {
                                        getstr4 = getResult.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            reg = new Regex("[\u4e00-\u9fa5]{2,3}匹配度：");
                            mat = reg.Match(getTxt);
                            groupParams = mat.Groups;
                            getResult = groupParams[0].Value;
                            if (getResult.Trim() != "" && getResult.Length > 5)
                            {
                                getstr4 = getResult.Substring(0, 3);
                                if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                {
                                    getstr4 = getResult.Substring(0, 2);
                                    if (getSubject.IndexOf(getstr4) < 0)  //如果姓名不在主题中
                                    {
                                        getstr4 = getResult.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }
                    // Surname-set patterns on the subject: three characters first, then two. The
                    // whole subject is used only when it is under 80 characters.
                    if (getstr4.Trim() == "")
                    {
                        Regex regFirstName = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{2}");
                        Match matFirstName = regFirstName.Match(getSubject);
                        GroupCollection groupParamsFirstName = matFirstName.Groups;
                        getstr4 = groupParamsFirstName[0].Value;
                        if (getstr4.Trim() == "")
                        {
                            regFirstName = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{1}");
                            matFirstName = regFirstName.Match(getSubject);
                            groupParamsFirstName = matFirstName.Groups;
                            getstr4 = groupParamsFirstName[0].Value;
                        }
                        if (getstr4.Trim() == "" && getSubject.Length < 80)
                        {
                            getstr4 = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                        }
                    }
                }
                // getstr5 stays empty for A0125 until the follow-up update writes the new ID
                // there.
                string getstr5 = "";
                string getstr6 = "";
                // Birth field with the same label order: 出生日期, 出生年月, 出身年月, 生日：, then the age
                // pattern, then getBirthForOther.
                if (i31Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i31Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i31Index - i31.Length))
                    {
                        getstr6 = getTxt.Substring(i31Index + i31.Length, i11111 - i31Index - i31.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i34Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i34Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i34Index - i34.Length))
                    {
                        getstr6 = getTxt.Substring(i34Index + i34.Length, i11111 - i34Index - i34.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i35Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i35Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i35Index - i35.Length))
                    {
                        getstr6 = getTxt.Substring(i35Index + i35.Length, i11111 - i35Index - i35.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i74Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i74Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i74Index - i74.Length))
                    {
                        getstr6 = getTxt.Substring(i74Index + i74.Length, i11111 - i74Index - i74.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i19Index > 0)
                {
                    // Age pattern: 年龄 plus two digits. The last two characters are kept as the
                    // birth value.
                    string patn = "年龄[：:]{0,1}[0-9]{2}";
                    Regex reg = new Regex(patn);
                    Match mat = reg.Match(getTxt);
                    GroupCollection groupParams = mat.Groups;
                    getstr6 = groupParams[0].Value;
                    if (getstr6.Trim() != "")
                    {
                        getstr6 = getstr6.Substring(getstr6.Length - 2, 2);
                    }
                }
                else
                {
                    getstr6 = getBaseInfo.getBirthForOther(getTxt);
                }
                // Limited to 12 characters for A0103.
                if (getstr6.Length > 12)
                {
                    getstr6 = getstr6.Substring(0, 12);
                }

                // Phone, in order: the unlabeled regex on the text after 姓名, then
                // GetphoneZhaoPin1's labelled forms on the whole text, then the unlabeled regex on
                // the whole text.
                string temp_phone = "";
                if (i01Index > 0)
                {
                    temp_phone = Getphone51job(getTxt.Substring(i01Index, getTxt.Length - i01Index));
                }
                // For the table layout i01Index is -1, so this step always runs and the labelled
                // forms are tried first.
                if (temp_phone.Trim() == "")
                {
                    temp_phone = GetphoneZhaoPin1(getTxt);
                    if (temp_phone.Trim() == "")
                    {
                        temp_phone = Getphone51job(getTxt);
                    }
                }

                // Email from the text after 姓名 when that label is past position 0, else from the
                // whole text. The result is cleaned as in Flag20Info.
                string temp_email = "";
                if (i01Index > 0)
                {
                    temp_email = getBaseInfo.getEmail(getTxt.Substring(i01Index, getTxt.Length - i01Index));
                }
                else
                {
                    temp_email = getBaseInfo.getEmail(getTxt);
                }
                // The same lower-casing, .comm correction, label stripping and 100-character
                // limit.
                if (temp_email != "")
                {
                    temp_email = temp_email.ToLower().Replace(".comm", ".com");
                    if (temp_email.IndexOf("电子邮件") >= 0)
                    {
                        int temp1111 = temp_email.IndexOf("电子邮件");
                        temp_email = temp_email.Substring(temp1111 + 4, temp_email.Length - temp1111 - 4);

                    }
                    else if (temp_email.IndexOf("邮箱") >= 0)
                    {
                        int temp1111 = temp_email.IndexOf("邮箱");
                        temp_email = temp_email.Substring(temp1111 + 2, temp_email.Length - temp1111 - 2);
                    }
                    else if (temp_email.IndexOf("e-mail") >= 0)
                    {
                        int temp1111 = temp_email.IndexOf("e-mail");
                        temp_email = temp_email.Substring(temp1111 + 6, temp_email.Length - temp1111 - 6);
                    }
                    if (temp_email.Length > 100)
                    {
                        temp_email = temp_email.Substring(0, 100);
                    }
                }
                // Duplicate cascade in this order: email with 姓名 label, email with a webmail
                // fragment, name-sex-birth, email plus phone, subject fallback. There is no
                // phone-only branch in this chain; a separate phone check follows it.
                TDataAccess TDA = new TDataAccess();
                // Requires a 姓名 label past position 0, which the table layout always fails because
                // it set i01Index to -1.
                if (temp_email.Trim() != "" && i01Index > 0)
                {
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + temp_email.Replace("'", "''") + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }

                }
                else if (temp_email.Trim() != "" && ((temp_email.IndexOf("163.") > 0) || (temp_email.IndexOf("126.") > 0) || (temp_email.IndexOf("hotmail.") > 0) || (temp_email.IndexOf("yahoo.") > 0) || (temp_email.IndexOf("qq.com") > 0) || (temp_email.IndexOf("sina.") > 0) || (temp_email.IndexOf("sohu.") > 0) || (temp_email.IndexOf("gmail.") > 0)))
                {
                    // Eight fixed domain fragments, each required past position 0 in the
                    // lower-cased address.
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + temp_email.Replace("'", "''") + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }
                }
                else if (getstr4.Trim() != "" && getstr51.Trim() != "" && getstr6.Trim() != "")
                {
                    // Name, sex and birth must all be non-blank and match exactly.
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + getstr4.Replace("'", "''") + "' and A0102='" + getstr51 + "' and A0103='" + getstr6.Replace("'", "''") + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }

                }
                else if (temp_email.Trim() != "" && temp_phone.Trim() != "")
                {

                    // Reached only when an email exists but fits neither email branch,
                    // name-sex-birth is incomplete, and a phone exists. Email and phone must then
                    // match the same row.
                    string strHasResume = "";
                    strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + temp_email.Replace("'", "''") + "' and A0118='" + temp_phone.Trim() + "'";
                    object oHasResume = TDA.ExecuteScalar(strHasResume);
                    if (oHasResume != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResume.ToString());
                        return true;
                    }
                }
                else
                {
                    // Subject fallback, narrowed by name, sex and phone when each is non-empty.
                    TDataAccess TDACheck = new TDataAccess();
                    string strCheck = "";
                    strCheck = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (getstr4 != "")
                    {
                        strCheck = strCheck + " and A0101='" + getstr4.Replace("'", "''") + "'";
                    }
                    if (getstr51 != "")
                    {
                        strCheck = strCheck + " and A0102='" + getstr51 + "'";
                    }

                    if (temp_phone != "")
                    {
                        strCheck = strCheck + " and A0118='" + temp_phone + "'";
                    }

                    object oHasResumeCheck = TDACheck.ExecuteScalar(strCheck);
                    if (oHasResumeCheck != null)
                    {
                        this.SameResumeID = int.Parse(oHasResumeCheck.ToString());
                        this.SameResume = true;
                        return true;
                    }
                }
                // Runs after the chain whichever branch ran: an 11-character phone is looked up on
                // its own. This catches a duplicate even when the branch above ran its query and
                // missed.
                if (temp_phone.Trim() != "" && temp_phone.Trim().Length == 11)
                {
                    string strCheckPhone = "";
                    strCheckPhone = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + temp_phone.Trim() + "'";
                    object oHasResumeCheckPhone = TDA.ExecuteScalar(strCheckPhone);
                    if (oHasResumeCheckPhone != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(oHasResumeCheckPhone.ToString());
                        return true;
                    }
                }

                // Marital status again: 未婚 before 已婚, stored in A0105.
                string getstrSex = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    getstrSex = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    getstrSex = "已婚";
                }

                // Residence after 居住地, where 地址 is never the end marker, or after 现住址.
                string getstr3 = "";
                if (i03Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i03Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "地址"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i03Index - i03.Length))
                    {
                        getstr3 = getTxt.Substring(i03Index + i03.Length, i11111 - i03Index - i03.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i32Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i32Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (i11111 - i32Index - i32.Length))
                    {
                        getstr3 = getTxt.Substring(i32Index + i32.Length, i11111 - i32Index - i32.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // A residence over 50 characters is cut to its first two characters. Unlike
                // Flag20Info, an empty residence gets no GetA0112 fallback.
                if (getstr3.Length > 50)
                {
                    getstr3 = getstr3.Substring(0, 2);
                }
                // Work years: helper regex, then the 工作年限 slice, then the keyword list, exactly as
                // in Flag20Info.
                string getstrBH = "";
                getstrBH = GetnianxianJob(getTxt);

                if (getstrBH.Trim() == "" && (i04Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i04Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (i11111 != 1000000)
                    {
                        getstrBH = getTxt.Substring(i04Index + i04.Length, i11111 - i04Index - i04.Length).Replace("：", "").Replace(":", "");
                        if (getstrBH.Length > 50)
                        {
                            getstrBH = getstrBH.Substring(0, 49);
                        }
                    }

                }
                // Keyword scan in list order. 八年以上 and 十年以上 come before the plain year counts, so
                // a text with 十年以上 does not stop at a shorter phrase.
                if (getstrBH.Trim() == "")
                {
                    string str14 = "在读学生";
                    string str15 = "应届毕业生";
                    string str16 = "一年以上";
                    string str17 = "二年以上";
                    string str18 = "三年以上";
                    string str19 = "五年以上";
                    string str20 = "八年以上";
                    string str21 = "十年以上";
                    string str22 = "一年半";
                    string str23 = "一年";
                    string str24 = "二年半";
                    string str25 = "二年";
                    string str26 = "三年半";
                    string str27 = "三年";
                    string str28 = "四年半";
                    string str29 = "四年";
                    string str30 = "五年半";
                    string str31 = "五年";
                    string str32 = "半年";
                    string str33 = "1年以上";
                    string str34 = "2年以上";
                    string str35 = "3年以上";
                    string[] workAgeList = new string[] { str14, str15, str16, str17, str18, str19, str20, str21, str22, str23, str24, str25, str26, str27, str28, str29, str30, str31, str32, str33, str34, str35 };
                    for (int k = 0; k < workAgeList.Length; k++)
                    {
                        if (getBaseInfo.GetMatchIndex(workAgeList[k].ToString(), getTxt) > 0)
                        {
                            getstrBH = workAgeList[k].Trim().ToString();
                            break;
                        }
                    }
                }

                // Current salary after 目前年薪, limited to 50 characters.
                string getstr62 = "";
                string getstr6Schoot = "";

                if (i06Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i06Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }

                    if (i11111 - i06Index - i06.Length < getTxt.Length)
                    {
                        getstr62 = getTxt.Substring(i06Index + i06.Length, i11111 - i06Index - i06.Length).Replace("：", "").Replace(":", "");
                        if (getstr62.Length > 50)
                        {
                            getstr62 = getstr62.Substring(0, 50);
                        }
                    }
                }
                #region 解析学校
                // Education text from 教育背景, 教育经历 or 教育培训. It runs to the end of the text, capped
                // at 400, when no label follows.
                getstr6Schoot = "";
                if (i44Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i44Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "专业") && (fi.Value != "毕业院校"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 - i44Index - i44.Length) < getTxt.Length)
                    {
                        getstr6Schoot = getTxt.Substring(i44Index + i44.Length, i11111 - i44Index - i44.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        getstr6Schoot = getTxt.Substring(i44Index + i44.Length, getTxt.Length - i44Index - i44.Length).Replace("'", "''");
                        if (getstr6Schoot.Length > 400)
                        {
                            getstr6Schoot = getstr6Schoot.Substring(0, 400);
                        }
                    }
                }
                else if (i45Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i45Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "专业"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 - i45Index - i45.Length) < getTxt.Length)
                    {
                        getstr6Schoot = getTxt.Substring(i45Index + i45.Length, i11111 - i45Index - i45.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        getstr6Schoot = getTxt.Substring(i45Index + i45.Length, getTxt.Length - i45Index - i45.Length).Replace("'", "''");
                        if (getstr6Schoot.Length > 400)
                        {
                            getstr6Schoot = getstr6Schoot.Substring(0, 400);
                        }
                    }
                }
                else if (i66Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i66Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "专业"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 - i66Index - i66.Length) < getTxt.Length)
                    {
                        getstr6Schoot = getTxt.Substring(i66Index + i66.Length, i11111 - i66Index - i66.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        getstr6Schoot = getTxt.Substring(i66Index + i66.Length, getTxt.Length - i66Index - i66.Length).Replace("'", "''");
                        if (getstr6Schoot.Length > 400)
                        {
                            getstr6Schoot = getstr6Schoot.Substring(0, 400);
                        }
                    }
                }

                // Quote-doubled for direct concatenation into the follow-up UPDATE.
                getstr6Schoot = getstr6Schoot.Replace("'", "''");
                // Degree detection: getXueLiWgx2 on the education slice and then on the whole
                // text, with 未填写 treated as empty.
                string getstrm1 = "";
                if (getstr6Schoot != "")
                {
                    getstrm1 = getBaseInfo.getXueLiWgx2(getstr6Schoot);

                }
                if (getstrm1 == "" || getstrm1 == "未填写")
                {
                    getstrm1 = getBaseInfo.getXueLiWgx2(getTxt);
                }
                // Label fallback after 学历以及专业 or 学历. Values over 20 characters are discarded.
                if (getstrm1 == "" || getstrm1 == "未填写")
                {
                    if (i37Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i37Index)
                            {
                                if ((fi.Index < i11111) && (fi.Value != i33))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrm1 = getTxt.Substring(i37Index + i37.Length, i11111 - i37Index - i37.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (i17Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i17Index)
                            {
                                if (fi.Index < i11111)
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }

                        if ((i11111 - i17Index - i17.Length) < getTxt.Length)
                        {
                            getstrm1 = getTxt.Substring(i17Index + i17.Length, i11111 - i17Index - i17.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (getstrm1.Length > 20)
                    {
                        getstrm1 = "";
                    }
                }
                #endregion
                // getstr7 stays empty (A0116), and getsNow goes to A0117.
                string getstr7 = "";
                DateTime getTime = DateTime.Now;
                string getsNow = getTime.ToString("yyyy-MM-dd HH:mm:ss");
                // The 移动电话 fallback applies only when every phone regex above failed, which makes
                // it rarer here than in Flag20Info.
                if ((i10Index > 0) && (temp_phone.Trim() == ""))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i10Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != "电话"))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }

                    if ((i11111 - i10Index - i10.Length) < getTxt.Length)
                    {
                        temp_phone = getTxt.Substring(i10Index + i10.Length, i11111 - i10Index - i10.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i11111 == 1000000)
                    {
                        temp_phone = getTxt.Substring(i10Index + i10.Length, getTxt.Length - i10Index - i10.Length).Replace("：", "").Replace(":", "");
                    }

                }
                // Then 联系电话, 电话 and 手机 with fixed widths of 8, 8 and 11 when no end marker exists.
                if (temp_phone.Trim() == "")
                {
                    if ((i18Index > 0))
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i18Index)
                            {
                                if ((fi.Index < i11111) && (fi.Value != i28))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if ((i11111 == 1000000) || (i11111 - i18Index - i18.Length > getTxt.Length))
                        {
                            temp_phone = getTxt.Substring(i18Index + i18.Length, 8).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            temp_phone = getTxt.Substring(i18Index + i18.Length, i11111 - i18Index - i18.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (i28Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i28Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }

                        if ((i11111 == 1000000) || (i11111 - i28Index - i28.Length > getTxt.Length))
                        {
                            temp_phone = getTxt.Substring(i28Index + i28.Length, 8).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            temp_phone = getTxt.Substring(i28Index + i28.Length, i11111 - i28Index - i28.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i49Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i49Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if ((i11111 == 1000000) || (i11111 - i49Index - i49.Length > getTxt.Length))
                        {
                            temp_phone = getTxt.Substring(i49Index + i49.Length, 11).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            temp_phone = getTxt.Substring(i49Index + i49.Length, i11111 - i49Index - i49.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }

                // The same length rules: over 20 characters keeps 11 when starting with 1,
                // otherwise the value is dropped.
                if (temp_phone.Length > 20)
                {

                    if (temp_phone.Substring(0, 1) == "1")
                    {
                        temp_phone = temp_phone.Substring(0, 11);

                    }
                    else
                    {
                        temp_phone = "";

                    }

                }
                else
                {
                    // Values of 20 characters or fewer lose every character outside 0x00 to 0xFF
                    // and every ASCII letter.
                    temp_phone = System.Text.RegularExpressions.Regex.Replace(temp_phone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");

                }
                if (temp_phone.Length > 20)
                {
                    temp_phone = temp_phone.Substring(0, 18);
                }

                // Registered home from 户口所在地, 户口, 原籍, 籍贯 or 户籍, with the same four-character
                // fallback for 户口所在地.
                string getstrGJ = "";
                if (i64Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i64Index)
                        {
                            if ((fi.Index < i11111))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 == 1000000) || (i11111 - i64Index - i64.Length > getTxt.Length) || (i11111 - i64Index - i64.Length) < 0)
                    {
                        getstrGJ = getTxt.Substring(i64Index + i64.Length, 4).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        getstrGJ = getTxt.Substring(i64Index + i64.Length, i11111 - i64Index - i64.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                    if ((i05Index > 0) && (i05Index > i01Index))
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i05Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i05Index + i05.Length, i11111 - i05Index - i05.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i39Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i39Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i39Index + i39.Length, i11111 - i39Index - i39.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i54Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i54Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i54Index + i54.Length, i11111 - i54Index - i54.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (i72Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i72Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }
                        if (i11111 != 1000000)
                        {
                            getstrGJ = getTxt.Substring(i72Index + i72.Length, i11111 - i72Index - i72.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                // A value over 100 characters keeps its first two characters.
                if (getstrGJ.Length > 100)
                {
                    getstrGJ = getstrGJ.Substring(0, 2);
                }
                // The same 14-value middle block as Flag20Info, in the order A0101 to A0124
                // described there.
                sqlInsert = "'" + getstr4.Replace("'", "''") + "','" + getstr51 + "','" + getstr6.Replace("'", "''") + "','" + getstr3.Replace("'", "''") + "','" + getstr62.Replace("'", "''") + "'";
                sqlInsert = sqlInsert + ",'','" + temp_email.Replace("'", "''") + "','" + getstr7 + "','" + getsNow + "','" + temp_phone.Replace("'", "''") + "'";
                sqlInsert = sqlInsert + ",'" + getstrBH.Replace("'", "''") + "','" + getstrGJ.Replace("'", "''") + "','" + getstr5 + "','" + getstrm1.Replace("'", "''") + "'";
                // The start year is empty at insert and set by the follow-up update.
                string getstrBegin = "";
                if (i58Index < 0)
                {
                    i58Index = getBaseInfo.GetMatchIndex("寻求职位", getTxt);
                }
                // Intention fields follow Flag20Info: location, industry, position, salary.
                string strCan1 = "";
                string strCan2 = "";
                string strCan3 = "";
                string strCan5 = "";
                if (i56Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i56Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000))
                    {
                        strCan1 = getTxt.Substring(i56Index + i56.Length, i11111 - i56Index - i56.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Salary from 期望工资, else 期望月薪：, limited to 20 characters.
                if (i57Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i57Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000))
                    {
                        strCan3 = getTxt.Substring(i57Index + i57.Length, i11111 - i57Index - i57.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strCan3.Length > 20)
                    {
                        strCan3 = strCan3.Substring(0, 20);
                    }
                }
                else if (i79Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i79Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000))
                    {
                        strCan3 = getTxt.Substring(i79Index + i79.Length, i11111 - i79Index - i79.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strCan3.Length > 20)
                    {
                        strCan3 = strCan3.Substring(0, 20);
                    }

                }
                // Position after 目标职能 or, failing that, after 寻求职位.
                if (i58Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i58Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (((i11111 - i58Index - i58.Length) > 0) && ((i11111 - i58Index - i58.Length) < getTxt.Length))
                    {
                        strCan5 = getTxt.Substring(i58Index + i58.Length, i11111 - i58Index - i58.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Industry only from 期望行业 and only when 希望行业 is absent.
                if ((i55Index < 0) && (i25Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i25Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i25Index - i25.Length) > 0))
                    {
                        strCan2 = getTxt.Substring(i25Index + i25.Length, i11111 - i25Index - i25.Length).Replace("：", "").Replace(":", "");
                        if (strCan2.Length > 500)
                        {
                            strCan2 = strCan2.Substring(0, 500);
                        }
                    }
                }
                if (strCan2.Length > 500)
                {
                    strCan2 = strCan2.Substring(0, 300);
                }
                // Location from 期望工作地点 when 目标地点 is absent; anything over 90 characters is cut to
                // two.
                if ((i56Index < 0) && (i24Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i24Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i24Index - i24.Length) > 0))
                    {
                        strCan1 = getTxt.Substring(i24Index + i24.Length, i11111 - i24Index - i24.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strCan1.Length > 90)
                {
                    strCan1 = strCan1.Substring(0, 2);
                }
                // Position from 期望职位 when neither 目标职能 nor 寻求职位 exists.
                if ((i58Index < 0) && (i22Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i22Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i22Index - i22.Length) > 0))
                    {
                        strCan5 = getTxt.Substring(i22Index + i22.Length, i11111 - i22Index - i22.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strCan5.Length > 100)
                {
                    strCan5 = strCan5.Substring(0, 100);
                }
                strCan5 = strCan5.Replace("'", "''");
                // Company only from 公司：, because this overload registers no ]公司： label. Limited to
                // 99 characters.
                string i82111111 = "";

                if (i75Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i75Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 != 1000000) && ((i11111 - i75Index - i75.Length) > 0))
                    {
                        i82111111 = getTxt.Substring(i75Index + i75.Length, i11111 - i75Index - i75.Length).Replace("：", "");
                        if (i82111111.Length > 99)
                        {
                            i82111111 = i82111111.Substring(0, 99);
                        }
                    }
                }

                // Position after 职位：, limited to 140 characters, for A0206.
                string i82111112 = "";

                if (i76Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i76Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (i11111 != 1000000)
                    {

                        i82111112 = getTxt.Substring(i76Index + i76.Length, i11111 - i76Index - i76.Length).Replace("：", "");
                        if (i82111112.Length > 140)
                        {
                            i82111112 = i82111112.Substring(0, 140);
                        }
                    }
                }

                // Insert phase with the same try and catch structure and the same 25-column layout
                // as Flag20Info.
                TDataAccess TDA1 = new TDataAccess();

                try
                {
                    string getUserS = "";
                    getUserS = getUser;
                    // An empty date becomes now. Otherwise Convert.ToDateTime must parse it or the
                    // catch returns false.
                    if (getDate == "")
                    {
                        getDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        getDate = System.Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // Five intention values, then the 14-value block, then CreUser, subject,
                    // RDate, A0105, F4 and A0206.
                    sqlValue = "";
                    sqlValue = sqlValue + "'" + getstrBegin + "','" + strCan1.Replace("'", "''") + "'";
                    sqlValue = sqlValue + ",'" + strCan2.Replace("'", "''") + "','" + strCan5 + "','" + strCan3.Replace("'", "''") + "'";
                    sqlValue = sqlValue + "," + sqlInsert + ",'" + getUserS.Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + getstrSex + "','" + i82111111.Replace("'", "''") + "','" + i82111112.Replace("'", "''") + "' ";

                    // The column list is identical to the first overload's.
                    string strInsert1 = "";
                    string i1 = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    i1 += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";
                    strInsert1 = "insert into ZPResumeInfo(";
                    strInsert1 = strInsert1 + i1 + ")values(" + sqlValue + ")";
                    strInsert1 = strInsert1 + "; select @@IDentity";
                    // The identity of the new row comes back from the batched SELECT @@IDENTITY.
                    object otemp111 = TDA1.ExecuteScalar(strInsert1);
                    if (otemp111 != null)
                    {
                        // From here on the result is true whatever happens in the post-insert
                        // block.
                        getInfo = true;
                        try
                        {
                            string strInfoExec = "";
                            int getIndexMyself = -1;
                            int getIndexWork = -1;
                            int getIndexEdu = -1;
                            int getIndexCer = -1;
                            int getIndexLan = -1;
                            int getIndexITSkill = -1;
                            int getIndexTrain = -1;
                            string getstr = "";
                            getstr = getTxt;

                            // Section headers are registered only now, so they bound the work
                            // slice alone.
                            getIndexMyself = getBaseInfo.GetMatchIndex(str2, getstr);
                            getns.Add(new FlagItem(getIndexMyself, str2));
                            getIndexWork = getBaseInfo.GetMatchIndex(str3, getstr);
                            getns.Add(new FlagItem(getIndexWork, str3));
                            // 教育背景 replaces 教育经历 as the education header when the latter is
                            // absent.
                            getIndexEdu = getBaseInfo.GetMatchIndex(str4, getstr);
                            if (getIndexEdu < 0)
                            {
                                str4 = "教育背景";
                                getIndexEdu = getBaseInfo.GetMatchIndex(str4, getstr);
                                getns.Add(new FlagItem(getIndexEdu, str4));
                            }
                            else
                            {
                                getns.Add(new FlagItem(getIndexEdu, str4));
                            }
                            getIndexCer = getBaseInfo.GetMatchIndex(str5, getstr);
                            getns.Add(new FlagItem(getIndexCer, str5));
                            // 语言能力 is searched from the education header, else from the 工作经验
                            // position, else anywhere.
                            if (getIndexEdu > 0)
                            {
                                getIndexLan = getstr.IndexOf(str6, getIndexEdu);
                                getns.Add(new FlagItem(getIndexLan, str6));
                            }
                            else
                                if (iBIndex > 0)
                                {
                                    getIndexLan = getstr.IndexOf(str6, iBIndex);
                                    getns.Add(new FlagItem(getIndexLan, str6));
                                }
                                else
                                {
                                    getIndexLan = getBaseInfo.GetMatchIndex(str6, getstr);
                                    getns.Add(new FlagItem(getIndexLan, str6));
                                }
                            getIndexITSkill = getBaseInfo.GetMatchIndex(str7, getstr);
                            getns.Add(new FlagItem(getIndexITSkill, str7));
                            getIndexTrain = getBaseInfo.GetMatchIndex(str8, getstr);
                            getns.Add(new FlagItem(getIndexTrain, str8));
                            string StrProjectExp = "";
                            // GetF2 result for F2, cut to 8 characters when over 20.
                            string str2212 = getBaseInfo.GetF2(getTxt);
                            if (str2212.Length > 20)
                            {
                                str2212 = str2212.Substring(0, 8);
                            }

                            // Work slice after the work-history header, skipping 居住地 and 专业 as end
                            // markers, capped at 800 when it runs to the end.
                            if (iAIndex > 0)
                            {
                                int i11111 = 1000000;
                                string i011 = "";

                                foreach (FlagItem fi in getns)
                                {
                                    if ((fi.Index > iAIndex) && (fi.Value != i03) && (fi.Value != i33))
                                    {
                                        if (fi.Index < i11111)
                                        {
                                            i11111 = fi.Index;
                                            i011 = fi.Value;
                                        }
                                    }
                                }
                                if ((i11111 != 1000000) && ((i11111 - iAIndex - i62.Length) < getstr.Length))
                                {
                                    StrProjectExp = getstr.Substring(iAIndex + i62.Length, i11111 - iAIndex - i62.Length).Replace("'", "''");
                                }
                                else if (i11111 == 1000000)
                                {
                                    StrProjectExp = getstr.Substring(iAIndex + i62.Length, getstr.Length - iAIndex - i62.Length).Replace("'", "''");
                                    if (StrProjectExp.Length > 800)
                                    {
                                        StrProjectExp = StrProjectExp.Substring(0, 800);
                                    }
                                }
                            }
                            else if (iBIndex > 0)
                            {
                                // Fallback slice after the 工作经验 position with the same rules.
                                int i11111 = 1000000;
                                string i011 = "";

                                foreach (FlagItem fi in getns)
                                {
                                    if ((fi.Index > iBIndex) && (fi.Value != i03) && (fi.Value != i33))
                                    {
                                        if (fi.Index < i11111)
                                        {
                                            i11111 = fi.Index;
                                            i011 = fi.Value;
                                        }
                                    }
                                }
                                if ((i11111 != 1000000) && ((i11111 - iBIndex - i36.Length) < getstr.Length))
                                {
                                    StrProjectExp = getstr.Substring(iBIndex + i36.Length, i11111 - iBIndex - i36.Length).Replace("'", "''");
                                }
                                else if (i11111 == 1000000)
                                {
                                    StrProjectExp = getstr.Substring(iBIndex + i36.Length, getstr.Length - iBIndex - i36.Length).Replace("'", "''");
                                    if (StrProjectExp.Length > 800)
                                    {
                                        StrProjectExp = StrProjectExp.Substring(0, 800);
                                    }
                                }
                            }
                            // Only the start year is derived from the work slice here; the company
                            // is not recomputed.
                            if (StrProjectExp.Trim() != "")
                            {
                                getstrBegin = getBaseInfo.GetBeginWorkYear(StrProjectExp);
                                
                            }

                            // This update leaves F4 as inserted. It sets A0125 to the new ID,
                            // A0201, A0110, F1 through @strF2, and F2.
                            strInfoExec = "update ZPResumeInfo set A0125='" + otemp111.ToString() + "',A0201='" + getstrBegin.Replace("'", "''") + "',A0110='" + getstr6Schoot + "',F1=@strF2,F2='" + str2212.Replace("'", "''") + "' where ID=" + otemp111.ToString();
                            System.Data.SqlClient.SqlCommand sqlcm = new System.Data.SqlClient.SqlCommand(strInfoExec);
                            System.Data.SqlClient.SqlParameter param1 = sqlcm.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                            param1.Value = StrProjectExp.Replace("'", "’");
                            TDA.ExecuteNonQuery(sqlcm);
                            // The raw text plus name, email and phone, each ended by $$$, is
                            // stored through the @Content parameter.
                            strInfoExec = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + otemp111.ToString() + ",@Content)";
                            sqlcm = new System.Data.SqlClient.SqlCommand(strInfoExec);
                            System.Data.SqlClient.SqlParameter param2 = sqlcm.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                            // Apostrophes in all four parts become ’ before they are sent.
                            param2.Value = getTxt.Replace("'", "’") + "$$$" + getstr4.Replace("'", "’") + "$$$" + temp_email.Replace("'", "’") + "$$$" + temp_phone.Replace("'", "’") + "$$$";
                            TDA.ExecuteNonQuery(sqlcm);
                        }
                        catch (System.Exception)
                        {
                        }

                    }
                    else
                    {
                        getInfo = false;

                    }

                }
                catch
                {
                    // A failure in the insert phase gives false.
                    getInfo = false;

                }
                // getOk takes getInfo only when the outer try completes.
                getOk = getInfo;

            }
            catch (System.Exception)
            {
                // Any earlier exception gives false.
                getOk = false;

            }
            return getOk;
        }

        /// <summary>
        /// Overload keyed by a message ID and a resume name as well as the subject and date. It has
        /// no top-level try, so an exception before the insert phase reaches the caller. Name,
        /// residence, birth and phone rules are narrower, the duplicate cascade has only a
        /// name-sex-birth branch and a subject branch, and the insert also writes MessageID, A0123
        /// and the parsed Date. No second analyser pass runs, and the raw-text row is built by
        /// concatenation.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            // getInfo is returned directly. It is true for a duplicate and after a successful
            // insert.
            bool getInfo = false;
            // clh is created but not used. getBaseInfo provides the label search and the
            // extractors.
            GetBaseInfo getBaseInfo = new GetBaseInfo();
            ClearHtml clh = new ClearHtml();

            string sqlInsert = "";
            string sqlValue = "";

            // str2 here is 求职意向, so every later section variable is shifted by one compared with
            // the other overloads. The headers are registered only after the insert.
            string str1 = "基本信息";
            // 求职意向 is also the i29 label, so it serves both as the start point for the 工作经验 search
            // and, after the insert, as a section bound.
            string str2 = "求职意向";
            string str3 = "自我评价";
            string str4 = "项目经验";
            string str5 = "教育经历";
            string str6 = "证书";
            string str7 = "语言能力";
            string str8 = "IT技能";
            string str9 = "培训经历";
            // temp1 is computed and not read afterwards.
            int temp1 = getBaseInfo.GetMatchIndex(str1, getTxt);
            if (temp1 < 0)
            {
                temp1 = getBaseInfo.GetMatchIndex("个人信息", getTxt);
            }
            ArrayList getns = new ArrayList();

            string i01 = "姓名";
            string i02 = "性别";
            string i03 = "居住地";
            string i04 = "工作年限";
            string i05 = "户口";
            string i06 = "目前年薪";
            string i07 = "地址";
            string i08 = "邮编";
            string i09 = "家庭电话";
            string i10 = "移动电话";
            string i11 = "个人主页";
            string i12 = "公司电话";
            string i13 = "传呼机";
            string i14 = "证件类型";
            string i15 = "证件号";
            string i16 = "毕业学校";
            string i17 = "学历";
            string i18 = "联系电话";
            string i19 = "年龄";
            string i20 = "工作类型";
            string i21 = "教育程度";
            string i22 = "期望职位";
            string i23 = "期望薪资";
            string i24 = "期望工作地点";
            string i25 = "期望行业";
            string i26 = "职业专长";
            string i27 = "电子邮箱";
            string i28 = "电话";
            string i29 = "求职意向";
            string i30 = "到岗所需时间";
            string i31 = "出生日期";
            string i32 = "现住址";
            // 目前所在地 is an extra residence label used only in this overload, as a third source
            // after 居住地 and 现住址.
            string i32a = "目前所在地";
            string i33 = "专业";
            string i34 = "出生年月";
            string i35 = "出身年月";
            string i36 = "工作经验";
            string i37 = "学历以及专业";
            string i38 = "E-mail";
            string i39 = "原籍";
            string i40 = "政治面貌";
            string i41 = "民族";
            string i42 = "毕业院校";
            string i43 = "自我评价";
            string i44 = "教育背景";
            string i45 = "教育经历";
            string i46 = "项目经验";
            string i47 = "语言能力";
            string i48 = "现居住地";
            string i49 = "手机";
            string i50 = "Email";
            string i51 = "IT技能";
            string i52 = "电子邮件";
            string i53 = "特长技能";
            string i54 = "籍贯";
            string i55 = "希望行业";
            string i56 = "目标地点";
            string i57 = "期望工资";
            string i58 = "目标职能";
            string i59 = "期望薪金";
            string i60 = "英语水平";
            string i61 = "技术特长";
            string i62 = "工作经历";
            string i63 = "国籍";
            string i64 = "户口所在地";
            string i65 = "婚姻状况";
            string i66 = "教育培训";
            string i67 = "联系方式";
            string i68 = "所在地区";
            string i69 = "健康状况";
            string i70 = "婚否";
            string i71 = "身高";
            string i72 = "户籍";
            string i73 = "希望职能";
            // The same date-range anchor as the other overloads.
            int xx00 = getBaseInfo.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

            int i01Index = getBaseInfo.GetMatchIndex(i01, getTxt);
            getns.Add(new FlagItem(i01Index, i01));

            int i02Index = getBaseInfo.GetMatchIndex(i02, getTxt);
            getns.Add(new FlagItem(i02Index, i02));

            int i03Index = getBaseInfo.GetMatchIndex(i03, getTxt);
            getns.Add(new FlagItem(i03Index, i03));

            int i04Index = getBaseInfo.GetMatchIndex(i04, getTxt);
            getns.Add(new FlagItem(i04Index, i04));

            int i05Index = getBaseInfo.GetMatchIndex(i05, getTxt);
            getns.Add(new FlagItem(i05Index, i05));

            int i06Index = getBaseInfo.GetMatchIndex(i06, getTxt);
            getns.Add(new FlagItem(i06Index, i06));

            int i07Index = getBaseInfo.GetMatchIndex(i07, getTxt);
            getns.Add(new FlagItem(i07Index, i07));

            int i08Index = getBaseInfo.GetMatchIndex(i08, getTxt);
            getns.Add(new FlagItem(i08Index, i08));

            int i10Index = getBaseInfo.GetMatchIndex(i10, getTxt);
            getns.Add(new FlagItem(i10Index, i10));

            int i09Index = getBaseInfo.GetMatchIndex(i09, getTxt);
            getns.Add(new FlagItem(i09Index, i09));

            int i11Index = getBaseInfo.GetMatchIndex(i11, getTxt);
            getns.Add(new FlagItem(i11Index, i11));

            int i12Index = getBaseInfo.GetMatchIndex(i12, getTxt);
            getns.Add(new FlagItem(i12Index, i12));

            int i13Index = getBaseInfo.GetMatchIndex(i13, getTxt);
            getns.Add(new FlagItem(i13Index, i13));

            int i14Index = getBaseInfo.GetMatchIndex(i14, getTxt);
            getns.Add(new FlagItem(i14Index, i14));

            int i15Index = getBaseInfo.GetMatchIndex(i15, getTxt);
            getns.Add(new FlagItem(i15Index, i15));

            int i16Index = getBaseInfo.GetMatchIndex(i16, getTxt);
            getns.Add(new FlagItem(i16Index, i16));

            int i17Index = getBaseInfo.GetMatchIndex(i17, getTxt);
            getns.Add(new FlagItem(i17Index, i17));

            int i18Index = getBaseInfo.GetMatchIndex(i18, getTxt);
            getns.Add(new FlagItem(i18Index, i18));

            int i19Index = getBaseInfo.GetMatchIndex(i19, getTxt);
            getns.Add(new FlagItem(i19Index, i19));

            int i20Index = getBaseInfo.GetMatchIndex(i20, getTxt);
            getns.Add(new FlagItem(i20Index, i20));

            int i21Index = getBaseInfo.GetMatchIndex(i21, getTxt);
            getns.Add(new FlagItem(i21Index, i21));

            int i22Index = getBaseInfo.GetMatchIndex(i22, getTxt);
            getns.Add(new FlagItem(i22Index, i22));

            int i23Index = getBaseInfo.GetMatchIndex(i23, getTxt);
            getns.Add(new FlagItem(i23Index, i23));

            int i24Index = getBaseInfo.GetMatchIndex(i24, getTxt);
            getns.Add(new FlagItem(i24Index, i24));

            int i25Index = getBaseInfo.GetMatchIndex(i25, getTxt);
            getns.Add(new FlagItem(i25Index, i25));

            int i26Index = getBaseInfo.GetMatchIndex(i26, getTxt);
            getns.Add(new FlagItem(i26Index, i26));

            int i27Index = getBaseInfo.GetMatchIndex(i27, getTxt);
            getns.Add(new FlagItem(i27Index, i27));

            int i28Index = getBaseInfo.GetMatchIndex(i28, getTxt);
            getns.Add(new FlagItem(i28Index, i28));

            int i29Index = getBaseInfo.GetMatchIndex(i29, getTxt);
            getns.Add(new FlagItem(i29Index, i29));

            int i30Index = getBaseInfo.GetMatchIndex(i30, getTxt);
            getns.Add(new FlagItem(i30Index, i30));

            int i31Index = getBaseInfo.GetMatchIndex(i31, getTxt);
            getns.Add(new FlagItem(i31Index, i31));

            int i32Index = getBaseInfo.GetMatchIndex(i32, getTxt);
            getns.Add(new FlagItem(i32Index, i32));

            // 目前所在地 is registered so that it can also end other fields' slices.
            int i32aIndex = getBaseInfo.GetMatchIndex(i32a, getTxt);
            getns.Add(new FlagItem(i32aIndex, i32a));

            int i33Index = getBaseInfo.GetMatchIndex(i33, getTxt);
            getns.Add(new FlagItem(i33Index, i33));
            int i34Index = getBaseInfo.GetMatchIndex(i34, getTxt);
            getns.Add(new FlagItem(i34Index, i34));
            int i35Index = getBaseInfo.GetMatchIndex(i35, getTxt);
            getns.Add(new FlagItem(i35Index, i35));
            int i37Index = getBaseInfo.GetMatchIndex(i37, getTxt);
            getns.Add(new FlagItem(i37Index, i37));
            int i38Index = getBaseInfo.GetMatchIndex(i38, getTxt);
            getns.Add(new FlagItem(i38Index, i38));

            int i39Index = getBaseInfo.GetMatchIndex(i39, getTxt);
            getns.Add(new FlagItem(i39Index, i39));
            int i40Index = getBaseInfo.GetMatchIndex(i40, getTxt);
            getns.Add(new FlagItem(i40Index, i40));

            int i41Index = getBaseInfo.GetMatchIndex(i41, getTxt);
            getns.Add(new FlagItem(i41Index, i41));
            int i42Index = getBaseInfo.GetMatchIndex(i42, getTxt);
            getns.Add(new FlagItem(i42Index, i42));
            int i43Index = getBaseInfo.GetMatchIndex(i43, getTxt);
            getns.Add(new FlagItem(i43Index, i43));

            int i44Index = getBaseInfo.GetMatchIndex(i44, getTxt);
            getns.Add(new FlagItem(i44Index, i44));
            int i45Index = getBaseInfo.GetMatchIndex(i45, getTxt);
            getns.Add(new FlagItem(i45Index, i45));

            int i46Index = getBaseInfo.GetMatchIndex(i46, getTxt);
            getns.Add(new FlagItem(i46Index, i46));

            int i47Index = getBaseInfo.GetMatchIndex(i47, getTxt);
            getns.Add(new FlagItem(i47Index, i47));

            int i48Index = getBaseInfo.GetMatchIndex(i48, getTxt);
            getns.Add(new FlagItem(i48Index, i48));
            int i49Index = getBaseInfo.GetMatchIndex(i49, getTxt);
            getns.Add(new FlagItem(i49Index, i49));
            int i50Index = getTxt.ToLower().IndexOf("email");
            getns.Add(new FlagItem(i50Index, i50));
            int i51Index = getTxt.ToLower().IndexOf("it技能");
            getns.Add(new FlagItem(i51Index, i51));
            int i52Index = getBaseInfo.GetMatchIndex(i52, getTxt);
            getns.Add(new FlagItem(i52Index, i52));
            int i53Index = getBaseInfo.GetMatchIndex(i53, getTxt);
            getns.Add(new FlagItem(i53Index, i53));
            int i54Index = getBaseInfo.GetMatchIndex(i54, getTxt);
            getns.Add(new FlagItem(i54Index, i54));
            int i55Index = getBaseInfo.GetMatchIndex(i55, getTxt);
            getns.Add(new FlagItem(i55Index, i55));

            int i56Index = getBaseInfo.GetMatchIndex(i56, getTxt);
            getns.Add(new FlagItem(i56Index, i56));

            int i57Index = getBaseInfo.GetMatchIndex(i57, getTxt);
            getns.Add(new FlagItem(i57Index, i57));
            int i58Index = getBaseInfo.GetMatchIndex(i58, getTxt);

            getns.Add(new FlagItem(i58Index, i58));
            int i59Index = getBaseInfo.GetMatchIndex(i59, getTxt);
            getns.Add(new FlagItem(i59Index, i59));

            int i60Index = getBaseInfo.GetMatchIndex(i60, getTxt);
            getns.Add(new FlagItem(i60Index, i60));
            int i61Index = getBaseInfo.GetMatchIndex(i61, getTxt);
            getns.Add(new FlagItem(i61Index, i61));
            // iAIndex and iBIndex start at -1, as elsewhere.
            int iAIndex = -1;
            int iBIndex = -1;
            // Only 工作经历 and 工作经验 are searched before the first date range. The synonym list is
            // applied later, after the insert.
            if (xx00 > 0)
            {
                iAIndex = getTxt.Substring(0, xx00).LastIndexOf(i62);
                if (iAIndex == -1)
                {
                    iAIndex = getTxt.Substring(0, xx00).LastIndexOf("工作经验");
                }

                // iBIndex copies the result. A -1 here makes the fallback below search for 工作经验.
                iBIndex = iAIndex;
            }
            // Without an anchored header, the last 工作经历 anywhere is used.
            if (iAIndex == -1)
            {
                iAIndex = getTxt.LastIndexOf(i62);
            }
            // The single work-history position joins getns.
            getns.Add(new FlagItem(iAIndex, i62));
            if (iBIndex == -1)//没有找到工作详细，就从求职意向之后找工作经验
            {
                if (i29Index > 0)
                {
                    iBIndex = getTxt.IndexOf(i36, i29Index);
                    getns.Add(new FlagItem(iBIndex, i36));
                }
                else
                {
                    iBIndex = getTxt.LastIndexOf(i36);
                    getns.Add(new FlagItem(iBIndex, i36));
                }
            }
            int i63Index = getBaseInfo.GetMatchIndex(i63, getTxt);
            getns.Add(new FlagItem(i63Index, i63));
            int i64Index = getBaseInfo.GetMatchIndex(i64, getTxt);
            getns.Add(new FlagItem(i64Index, i64));
            int i65Index = getBaseInfo.GetMatchIndex(i65, getTxt);
            getns.Add(new FlagItem(i65Index, i65));
            int i66Index = getBaseInfo.GetMatchIndex(i66, getTxt);
            getns.Add(new FlagItem(i66Index, i66));
            int i67Index = getBaseInfo.GetMatchIndex(i67, getTxt);
            getns.Add(new FlagItem(i67Index, i67));
            int i68Index = getBaseInfo.GetMatchIndex(i68, getTxt);
            getns.Add(new FlagItem(i68Index, i68));
            int i69Index = getBaseInfo.GetMatchIndex(i69, getTxt);
            getns.Add(new FlagItem(i69Index, i69));
            int i70Index = getBaseInfo.GetMatchIndex(i70, getTxt);
            getns.Add(new FlagItem(i70Index, i70));
            int i71Index = getBaseInfo.GetMatchIndex(i71, getTxt);
            getns.Add(new FlagItem(i71Index, i71));
            int i72Index = getBaseInfo.GetMatchIndex(i72, getTxt);
            getns.Add(new FlagItem(i72Index, i72));
            int i73Index = getBaseInfo.GetMatchIndex(i73, getTxt);
            getns.Add(new FlagItem(i73Index, i73));

            // Sex inference as in the other overloads. In this overload i02Index is not read after
            // this point.
            string str51 = "男";
            string str52 = "女";
            int int51 = getBaseInfo.GetMatchIndex(str51, getTxt);
            int int52 = getBaseInfo.GetMatchIndex(str52, getTxt);
            string getstr51 = "";
            if ((int51 > 0) && (int52 == -1))
            {
                getstr51 = str51;
                i02Index = int51 - i02.Length;
            }
            else if ((int52 > 0) && (int51 == -1))
            {
                getstr51 = str52;
                i02Index = int52 - i02.Length;
            }
            else if ((int51 != -1) && (int52 != -1) && (int51 < int52))
            {
                getstr51 = "男";
            }
            else if ((int51 != -1) && (int52 != -1) && (int52 < int51))
            {
                getstr51 = "女";
            }
            else if (getBaseInfo.GetMatchIndex("先生", getTxt) > 0)
            {
                getstr51 = "男";
            }
            else if (getBaseInfo.GetMatchIndex("小姐", getTxt) > 0)
            {
                getstr51 = "女";
            }
            // Name comes only from the 姓名 label. There is no regex, header-line or subject
            // fallback, so a text without 姓名 leaves the name empty.
            string getstr4 = "";
            // A 姓名 label at position 0 also qualifies.
            if (i01Index >= 0)
            {
                int i11111 = 1000000;
                string i011 = "";
                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i01Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if (getTxt.Length > (i11111 - i01Index - i01.Length))
                {
                    getstr4 = getTxt.Substring(i01Index + i01.Length, i11111 - i01Index - i01.Length).Replace("：", "").Replace(":", "");
                }
                // Both branches cut values over three characters to three, so the next label being
                // 性别 makes no difference here.
                if ((getstr4.Length > 3) && (i011 != "性别"))
                {
                    getstr4 = getstr4.Substring(0, 3);
                }
                else
                    if (getstr4.Length > 3)
                    {
                        getstr4 = getstr4.Substring(0, 3);
                    }
            }

            // getstr5 stays empty for A0125.
            string getstr5 = "";
            string getstr3 = "";
            // Residence after 居住地 (with 地址 excluded as the end marker), then 现住址, then 目前所在地. Each
            // needs a later label.
            if (i03Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i03Index)
                    {
                        if ((fi.Index < i11111) && (fi.Value != "地址"))
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                // The sentinel test replaces the length guard used in the other overloads.
                if (i11111 != 1000000)
                {
                    getstr3 = getTxt.Substring(i03Index + i03.Length, i11111 - i03Index - i03.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (i32Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i32Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if (i11111 != 1000000)
                {
                    getstr3 = getTxt.Substring(i32Index + i32.Length, i11111 - i32Index - i32.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (i32aIndex > 0)
            {
                // The 目前所在地 path is reached only when neither 居住地 nor 现住址 is present past position
                // 0.
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i32aIndex)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if (i11111 != 1000000)
                {
                    getstr3 = getTxt.Substring(i32aIndex + i32a.Length, i11111 - i32aIndex - i32a.Length).Replace("：", "").Replace(":", "");
                }
            }
            // A residence over 50 characters keeps its first two characters. An empty residence
            // stays empty.
            if (getstr3.Length > 50)
            {
                getstr3 = getstr3.Substring(0, 2);
            }

            // Birth value for A0103.
            string getstr6 = "";
            // Birth labels are 出生日期, 出生年月 and 出身年月 (no 生日：), then the age pattern, then
            // getBirthForOther. Each label slice needs a later label.
            if (i31Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i31Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                // With no later label the birth stays empty, and the next source is not tried
                // because the branches are chained with else-if.
                if (i11111 != 1000000)
                {
                    getstr6 = getTxt.Substring(i31Index + i31.Length, i11111 - i31Index - i31.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (i34Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i34Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if (i11111 != 1000000)
                {
                    getstr6 = getTxt.Substring(i34Index + i34.Length, i11111 - i34Index - i34.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (i35Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i35Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if (i11111 != 1000000)
                {
                    getstr6 = getTxt.Substring(i35Index + i35.Length, i11111 - i35Index - i35.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (i19Index > 0)
            {
                // Age fallback with the last two digits kept, e.g. 年龄:35 gives 35.
                string patn = "年龄[：:]{0,1}[0-9]{2}";
                Regex reg = new Regex(patn);
                Match mat = reg.Match(getTxt);
                GroupCollection groupParams = mat.Groups;
                getstr6 = groupParams[0].Value;
                if (getstr6.Trim() != "")
                {
                    getstr6 = getstr6.Substring(getstr6.Length - 2, 2);
                }
            }
            else
            {
                // getBirthForOther on the whole text when no birth or age label exists.
                getstr6 = getBaseInfo.getBirthForOther(getTxt);
            }
            if (getstr6.Length > 12)
            {
                getstr6 = getstr6.Substring(0, 12);
            }

            // The phone is taken before the cascade so the subject branch can use it.
            string temp_phone = "";
            // Unlabeled mobile regex on the whole text.
            temp_phone = Getphone51job(getTxt);
            // TDA serves the lookups and the follow-up update, and TDA1 the insert and the
            // raw-text row.
            TDataAccess TDA = new TDataAccess();
            // Cascade: name, sex and birth together; otherwise the subject narrowed by name, phone
            // and birth. The email is not extracted until after this check.
            if (getstr4.Trim() != "" && getstr51.Trim() != "" && getstr6.Trim() != "")
            {
                string strHasResume = "";
                strHasResume = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + getstr4.Replace("'", "''") + "' and A0102='" + getstr51 + "' and A0103='" + getstr6.Replace("'", "''") + "'";
                object oHasResume = TDA.ExecuteScalar(strHasResume);
                if (oHasResume != null)
                {
                    this.SameResume = true;
                    this.SameResumeID = int.Parse(oHasResume.ToString());
                    return true;
                }

            }
            else
            {
                // Each narrowing filter is added only for a non-empty value. The birth filter uses
                // A0103, and sex is not part of this query.
                string strCheck = "";
                strCheck = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + subject.Replace("'", "''") + "' ";
                if (getstr4 != "")
                {
                    strCheck = strCheck + " and A0101='" + getstr4.Replace("'", "''") + "'";
                }
                if (temp_phone.Trim() != "")
                {
                    strCheck = strCheck + " and A0118='" + temp_phone.Trim() + "'";
                }
                if (getstr6 != "")
                {
                    strCheck = strCheck + " and A0103='" + getstr6.Replace("'", "''") + "'";
                }
                object oHasResumeCheck = TDA.ExecuteScalar(strCheck);
                if (oHasResumeCheck != null)
                {
                    this.SameResume = true;
                    this.SameResumeID = int.Parse(oHasResumeCheck.ToString());
                    return true;
                }
            }
            // Marital status text for A0105, 未婚 tested before 已婚.
            string getstrSex = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                getstrSex = "未婚";
            }
            else
                if (getTxt.IndexOf("已婚") > 0)
                {
                    getstrSex = "已婚";
                }

            // Email extraction comes after the cascade and omits the .comm correction.
            string temp_email = "";
            if (i01Index > 0)
            {
                temp_email = getBaseInfo.getEmail(getTxt.Substring(i01Index, getTxt.Length - i01Index));
            }
            else
            {
                temp_email = getBaseInfo.getEmail(getTxt);
            }
            // Lower-cased, the first label found is stripped, and the value is limited to 100
            // characters.
            if (temp_email != "")
            {
                // Lower-casing happens before the label search, so E-MAIL is found as e-mail.
                temp_email = temp_email.ToLower();
                if (temp_email.IndexOf("电子邮件") >= 0)
                {
                    int temp1111 = temp_email.IndexOf("电子邮件");
                    temp_email = temp_email.Substring(temp1111 + 4, temp_email.Length - temp1111 - 4);

                }
                else if (temp_email.IndexOf("邮箱") >= 0)
                {
                    int temp1111 = temp_email.IndexOf("邮箱");
                    temp_email = temp_email.Substring(temp1111 + 2, temp_email.Length - temp1111 - 2);
                }
                else if (temp_email.IndexOf("e-mail") >= 0)
                {
                    int temp1111 = temp_email.IndexOf("e-mail");
                    temp_email = temp_email.Substring(temp1111 + 6, temp_email.Length - temp1111 - 6);
                }
                if (temp_email.Length > 100)
                {
                    temp_email = temp_email.Substring(0, 100);
                }
            }

            // Work years: helper regex, 工作年限 slice, keyword list.
            string getstrBH = "";
            getstrBH = GetnianxianJob(getTxt);

            if (getstrBH.Trim() == "" && (i04Index > 0))
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i04Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if (i11111 != 1000000)
                {
                    getstrBH = getTxt.Substring(i04Index + i04.Length, i11111 - i04Index - i04.Length).Replace("：", "").Replace(":", "");
                    if (getstrBH.Length > 50)
                    {
                        getstrBH = getstrBH.Substring(0, 49);
                    }
                }

            }
            // The same 22-keyword list in the same order as the other overloads.
            if (getstrBH.Trim() == "")
            {
                string str14 = "在读学生";
                string str15 = "应届毕业生";
                string str16 = "一年以上";
                string str17 = "二年以上";
                string str18 = "三年以上";
                string str19 = "五年以上";
                string str20 = "八年以上";
                string str21 = "十年以上";
                string str22 = "一年半";
                string str23 = "一年";
                string str24 = "二年半";
                string str25 = "二年";
                string str26 = "三年半";
                string str27 = "三年";
                string str28 = "四年半";
                string str29 = "四年";
                string str30 = "五年半";
                string str31 = "五年";
                string str32 = "半年";
                string str33 = "1年以上";
                string str34 = "2年以上";
                string str35 = "3年以上";
                string[] workAgeList = new string[] { str14, str15, str16, str17, str18, str19, str20, str21, str22, str23, str24, str25, str26, str27, str28, str29, str30, str31, str32, str33, str34, str35 };
                for (int k = 0; k < workAgeList.Length; k++)
                {
                    if (getBaseInfo.GetMatchIndex(workAgeList[k].ToString(), getTxt) > 0)
                    {
                        getstrBH = workAgeList[k].Trim().ToString();
                        break;
                    }
                }
            }

            // Current salary after 目前年薪 for A0109.
            string getstr62 = "";
            string getstr6Schoot = "";
            if (i06Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i06Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }

                if (i11111 - i06Index - i06.Length < getTxt.Length)
                {
                    getstr62 = getTxt.Substring(i06Index + i06.Length, i11111 - i06Index - i06.Length).Replace("：", "").Replace(":", "");
                    if (getstr62.Length > 50)
                    {
                        getstr62 = getstr62.Substring(0, 50);
                    }
                }
            }
            // Education text from 教育背景, 教育经历 or 教育培训 for A0110 and the degree detection.
            getstr6Schoot = "";
            if (i44Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i44Index)
                    {
                        if ((fi.Index < i11111) && (fi.Value != "专业") && (fi.Value != "毕业院校"))
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 - i44Index - i44.Length) < getTxt.Length)
                {
                    getstr6Schoot = getTxt.Substring(i44Index + i44.Length, i11111 - i44Index - i44.Length).Replace("：", "").Replace(":", "");
                }
                else if (i11111 == 1000000)
                {
                    getstr6Schoot = getTxt.Substring(i44Index + i44.Length, getTxt.Length - i44Index - i44.Length).Replace("'", "''");
                    if (getstr6Schoot.Length > 400)
                    {
                        getstr6Schoot = getstr6Schoot.Substring(0, 400);
                    }
                }
            }
            else if (i45Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i45Index)
                    {
                        if ((fi.Index < i11111) && (fi.Value != "专业"))
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 - i45Index - i45.Length) < getTxt.Length)
                {
                    getstr6Schoot = getTxt.Substring(i45Index + i45.Length, i11111 - i45Index - i45.Length).Replace("：", "").Replace(":", "");
                }
                else if (i11111 == 1000000)
                {
                    getstr6Schoot = getTxt.Substring(i45Index + i45.Length, getTxt.Length - i45Index - i45.Length).Replace("'", "''");
                    if (getstr6Schoot.Length > 400)
                    {
                        getstr6Schoot = getstr6Schoot.Substring(0, 400);
                    }
                }
            }
            else if (i66Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i66Index)
                    {
                        if ((fi.Index < i11111) && (fi.Value != "专业"))
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 - i66Index - i66.Length) < getTxt.Length)
                {
                    getstr6Schoot = getTxt.Substring(i66Index + i66.Length, i11111 - i66Index - i66.Length).Replace("：", "").Replace(":", "");
                }
                else if (i11111 == 1000000)
                {
                    getstr6Schoot = getTxt.Substring(i66Index + i66.Length, getTxt.Length - i66Index - i66.Length).Replace("'", "''");
                    if (getstr6Schoot.Length > 400)
                    {
                        getstr6Schoot = getstr6Schoot.Substring(0, 400);
                    }
                }
            }

            // Quote-doubled for the follow-up UPDATE.
            getstr6Schoot = getstr6Schoot.Replace("'", "''");
            string getstrm1 = "";
            if (getstr6Schoot != "")
            {
                getstrm1 = getBaseInfo.getXueLiWgx2(getstr6Schoot);
            }
            if (getstrm1 == "" || getstrm1 == "未填写")
            {
                getstrm1 = getBaseInfo.getXueLiWgx2(getTxt);
            }
            // The degree label fallback has no sentinel test: with no later label the length guard
            // fails and the degree stays empty.
            if (getstrm1 == "" || getstrm1 == "未填写")
            {
                if (i37Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i37Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != i33))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    // Example: 学历以及专业 at 200 with the next label at 212 gives a slice from 206 of
                    // length 6.
                    if ((i11111 - i37Index - i37.Length) < getTxt.Length)
                    {
                        getstrm1 = getTxt.Substring(i37Index + i37.Length, i11111 - i37Index - i37.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i17Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i17Index)
                        {
                            if (fi.Index < i11111)
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }

                    if ((i11111 - i17Index - i17.Length) < getTxt.Length)
                    {
                        getstrm1 = getTxt.Substring(i17Index + i17.Length, i11111 - i17Index - i17.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (getstrm1.Length > 20)
                {
                    getstrm1 = "";
                }
            }
            // getstr7 stays empty, and getsNow is the parse time.
            string getstr7 = "";
            DateTime getTime = DateTime.Now;
            string getsNow = getTime.ToString("yyyy-MM-dd HH:mm:ss");
            // The 移动电话 fallback needs a later label, and 电话 is excluded as its end marker.
            if ((i10Index > 0) && (temp_phone.Trim() == ""))
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i10Index)
                    {
                        if ((fi.Index < i11111) && (fi.Value != "电话"))
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }

                // The sentinel test means a 移动电话 with nothing registered after it yields no phone.
                if (i11111 != 1000000)
                {
                    temp_phone = getTxt.Substring(i10Index + i10.Length, i11111 - i10Index - i10.Length).Replace("：", "").Replace(":", "");
                }

            }

            // 联系电话, 电话 and 手机 are tried only when none of 移动电话, 家庭电话 and 公司电话 was found and the
            // phone is still empty.
            if (i10Index == -1 && i09Index == -1 && i12Index == -1 && temp_phone.Trim() == "")
            {
                if ((i18Index > 0))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i18Index)
                        {
                            if ((fi.Index < i11111) && (fi.Value != i28))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if ((i11111 == 1000000) || (i11111 - i18Index - i18.Length > getTxt.Length))
                    {
                        // Eight characters after 联系电话 when no usable end marker exists.
                        temp_phone = getTxt.Substring(i18Index + i18.Length, 8).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        temp_phone = getTxt.Substring(i18Index + i18.Length, i11111 - i18Index - i18.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else
                    if (i28Index > 0)
                    {
                        int i11111 = 1000000;
                        string i011 = "";

                        foreach (FlagItem fi in getns)
                        {
                            if (fi.Index > i28Index)
                            {
                                if ((fi.Index < i11111))
                                {
                                    i11111 = fi.Index;
                                    i011 = fi.Value;
                                }
                            }
                        }

                        if ((i11111 == 1000000) || (i11111 - i28Index - i28.Length > getTxt.Length))
                        {
                            temp_phone = getTxt.Substring(i28Index + i28.Length, 8).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            temp_phone = getTxt.Substring(i28Index + i28.Length, i11111 - i28Index - i28.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else
                        if (i49Index > 0)
                        {
                            int i11111 = 1000000;
                            string i011 = "";

                            foreach (FlagItem fi in getns)
                            {
                                if (fi.Index > i49Index)
                                {
                                    if ((fi.Index < i11111))
                                    {
                                        i11111 = fi.Index;
                                        i011 = fi.Value;
                                    }
                                }
                            }
                            if ((i11111 == 1000000) || (i11111 - i49Index - i49.Length > getTxt.Length))
                            {
                                // Eleven characters after 手机 when no usable end marker exists.
                                temp_phone = getTxt.Substring(i49Index + i49.Length, 11).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                temp_phone = getTxt.Substring(i49Index + i49.Length, i11111 - i49Index - i49.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                // Inside this fallback, values over 40 characters are cut to 30 before the
                // clean-up below.
                if (temp_phone.Length > 40)
                {
                    temp_phone = temp_phone.Substring(0, 30);
                }
            }
            // Every phone value, whatever its source, loses characters outside 0x00 to 0xFF and
            // ASCII letters here.
            temp_phone = System.Text.RegularExpressions.Regex.Replace(temp_phone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
            // Values still over 20 characters keep 18, which can happen with text from the
            // fallback above that survived the clean-up.
            if (temp_phone.Length > 20)
            {
                temp_phone = temp_phone.Substring(0, 18);
            }
            // Registered home from 户口所在地, 户口 (after 姓名), 原籍, 籍贯 or 户籍.
            string getstrGJ = "";
            if (i64Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i64Index)
                    {
                        if ((fi.Index < i11111))
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                // The four-character fallback for 户口所在地 when its slice has no usable end.
                if ((i11111 == 1000000) || (i11111 - i64Index - i64.Length > getTxt.Length) || (i11111 - i64Index - i64.Length) < 0)
                {
                    getstrGJ = getTxt.Substring(i64Index + i64.Length, 4).Replace("：", "").Replace(":", "");
                }
                else
                {
                    getstrGJ = getTxt.Substring(i64Index + i64.Length, i11111 - i64Index - i64.Length).Replace("：", "").Replace(":", "");
                }
            }
            else
                if ((i05Index > 0) && (i05Index > i01Index))
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i05Index)
                        {
                            if ((fi.Index < i11111))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (i11111 != 1000000)
                    {
                        getstrGJ = getTxt.Substring(i05Index + i05.Length, i11111 - i05Index - i05.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i39Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i39Index)
                        {
                            if ((fi.Index < i11111))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (i11111 != 1000000)
                    {
                        getstrGJ = getTxt.Substring(i39Index + i39.Length, i11111 - i39Index - i39.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i54Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i54Index)
                        {
                            if ((fi.Index < i11111))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (i11111 != 1000000)
                    {
                        getstrGJ = getTxt.Substring(i54Index + i54.Length, i11111 - i54Index - i54.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (i72Index > 0)
                {
                    int i11111 = 1000000;
                    string i011 = "";

                    foreach (FlagItem fi in getns)
                    {
                        if (fi.Index > i72Index)
                        {
                            if ((fi.Index < i11111))
                            {
                                i11111 = fi.Index;
                                i011 = fi.Value;
                            }
                        }
                    }
                    if (i11111 != 1000000)
                    {
                        getstrGJ = getTxt.Substring(i72Index + i72.Length, i11111 - i72Index - i72.Length).Replace("：", "").Replace(":", "");
                    }
                }
            // A value over 100 characters keeps its first two characters.
            if (getstrGJ.Length > 100)
            {
                getstrGJ = getstrGJ.Substring(0, 2);
            }
            // The same 14-value middle block as the other overloads.
            sqlInsert = "'" + getstr4.Replace("'", "''") + "','" + getstr51 + "','" + getstr6.Replace("'", "''") + "','" + getstr3.Replace("'", "''") + "','" + getstr62.Replace("'", "''") + "'";
            sqlInsert = sqlInsert + ",'','" + temp_email.Replace("'", "''") + "','" + getstr7 + "','" + getsNow + "','" + temp_phone.Replace("'", "''") + "'";
            sqlInsert = sqlInsert + ",'" + getstrBH.Replace("'", "''") + "','" + getstrGJ.Replace("'", "''") + "','" + getstr5 + "','" + getstrm1.Replace("'", "''") + "'";
            // The start year stays empty at insert time.
            string getstrBegin = "";
            // 寻求职位 stands in for 目标职能 when the latter is absent.
            if (i58Index < 0)
            {
                i58Index = getBaseInfo.GetMatchIndex("寻求职位", getTxt);
            }
            // Intention fields: location, industry, position, salary, for A0202 to A0205.
            string strCan1 = "";
            string strCan2 = "";
            string strCan3 = "";
            string strCan5 = "";
            // Industry first from 希望行业 in this overload. 期望行业 is used only when 希望行业 is absent.
            if (i55Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i55Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 != 1000000))
                {
                    strCan2 = getTxt.Substring(i55Index + i55.Length, i11111 - i55Index - i55.Length).Replace("：", "").Replace(":", "");
                }
            }
            // Location from 目标地点, with 期望工作地点 as the later fallback.
            if (i56Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i56Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 != 1000000))
                {
                    strCan1 = getTxt.Substring(i56Index + i56.Length, i11111 - i56Index - i56.Length).Replace("：", "").Replace(":", "");
                }
            }
            // Salary only from 期望工资, limited to 20 characters; this overload has no 期望月薪： label.
            if (i57Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i57Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 != 1000000))
                {
                    strCan3 = getTxt.Substring(i57Index + i57.Length, i11111 - i57Index - i57.Length).Replace("：", "").Replace(":", "");
                }
                if (strCan3.Length > 20)
                {
                    strCan3 = strCan3.Substring(0, 20);
                }
            }
            // Position after 目标职能 or 寻求职位, requiring a positive length.
            if (i58Index > 0)
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i58Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if (((i11111 - i58Index - i58.Length) > 0) && ((i11111 - i58Index - i58.Length) < getTxt.Length))
                {
                    strCan5 = getTxt.Substring(i58Index + i58.Length, i11111 - i58Index - i58.Length).Replace("：", "").Replace(":", "");
                }
            }
            // 期望行业 fallback with its 500-character limit.
            if ((i55Index < 0) && (i25Index > 0))
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i25Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 != 1000000) && ((i11111 - i25Index - i25.Length) > 0))
                {
                    strCan2 = getTxt.Substring(i25Index + i25.Length, i11111 - i25Index - i25.Length).Replace("：", "").Replace(":", "");
                    if (strCan2.Length > 500)
                    {
                        strCan2 = strCan2.Substring(0, 500);
                    }
                }
            }
            // A later 500 check cuts any longer industry value to 300.
            if (strCan2.Length > 500)
            {
                strCan2 = strCan2.Substring(0, 300);
            }
            // Location from 期望工作地点 when 目标地点 is absent.
            if ((i56Index < 0) && (i24Index > 0))
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i24Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 != 1000000) && ((i11111 - i24Index - i24.Length) > 0))
                {
                    strCan1 = getTxt.Substring(i24Index + i24.Length, i11111 - i24Index - i24.Length).Replace("：", "").Replace(":", "");
                }
            }
            // A location over 90 characters is cut to two.
            if (strCan1.Length > 90)
            {
                strCan1 = strCan1.Substring(0, 2);
            }
            // 期望职位 fallback when neither position label was found.
            if ((i58Index < 0) && (i22Index > 0))
            {
                int i11111 = 1000000;
                string i011 = "";

                foreach (FlagItem fi in getns)
                {
                    if (fi.Index > i22Index)
                    {
                        if (fi.Index < i11111)
                        {
                            i11111 = fi.Index;
                            i011 = fi.Value;
                        }
                    }
                }
                if ((i11111 != 1000000) && ((i11111 - i22Index - i22.Length) > 0))
                {
                    strCan5 = getTxt.Substring(i22Index + i22.Length, i11111 - i22Index - i22.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (strCan5.Length > 100)
            {
                strCan5 = strCan5.Substring(0, 100);
            }
            // strCan5 is quote-doubled here, so it is concatenated as it is below.
            strCan5 = strCan5.Replace("'", "''");

            // Insert: 20 values from sqlValue, then MessageID, ResumeName (A0123), subject, Date
            // and the marital-status text (A0105), 25 in all.
            TDataAccess TDA1 = new TDataAccess();
            // Everything from here to the identity check runs inside this try, whose catch returns
            // false.
            try
            {
                string getUserS = "";
                getUserS = getUser;
                // sqlValue holds 5 intention values, the 14-value block and CreUser.
                sqlValue = "";
                sqlValue = sqlValue + "'" + getstrBegin + "','" + strCan1.Replace("'", "''") + "'";
                sqlValue = sqlValue + ",'" + strCan2.Replace("'", "''") + "','" + strCan5 + "','" + strCan3.Replace("'", "''") + "'";
                // The remaining five values are appended directly in the INSERT statement below.
                sqlValue = sqlValue + "," + sqlInsert + ",'" + getUserS.Replace("'", "''") + "'";

                string strInsert1 = "";
                // The column list differs from the other overloads: there is no F4 or A0206, and
                // MessageID and A0123 are added.
                string i1 = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                i1 += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";
                strInsert1 = "insert into ZPResumeInfo(";
                // Date goes through Convert.ToDateTime with no empty check, so an empty or
                // unparsable Date throws into the catch and returns false.
                strInsert1 = strInsert1 + i1 + ")values(" + sqlValue + ",'" + MessageID.Replace("'", "''") + "','" + ResumeName.Replace("'", "''") + "','" + subject.Replace("'", "''") + "','" + System.Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + getstrSex + "')";
                strInsert1 = strInsert1 + "; select @@IDentity";
                // The identity comes back from the batched SELECT @@IDENTITY.
                object otemp111 = TDA1.ExecuteScalar(strInsert1);
                // A non-null identity sets the result to true. The post-insert block cannot change
                // it.
                if (otemp111 != null)
                {
                    getInfo = true;
                    try
                    {
                        string strInfoExec = "";
                        // 求职意向 is registered here as an extra section bound for the work slice.
                        int getIndexIntention = getBaseInfo.GetMatchIndex(str2, getTxt);
                        getns.Add(new FlagItem(getIndexIntention, str2));
                        int getIndexMyself = -1;
                        int getIndexWork = -1;
                        int getIndexEdu = -1;
                        int getIndexCer = -1;
                        int getIndexLan = -1;
                        int getIndexITSkill = -1;
                        int getIndexTrain = -1;
                        string getstr = "";
                        getstr = getTxt;

                        getIndexMyself = getBaseInfo.GetMatchIndex(str3, getstr);
                        getns.Add(new FlagItem(getIndexMyself, str3));
                        getIndexWork = getBaseInfo.GetMatchIndex(str4, getstr);
                        getns.Add(new FlagItem(getIndexWork, str4));
                        // 教育背景 replaces 教育经历 as the education header when the latter is absent.
                        getIndexEdu = getBaseInfo.GetMatchIndex(str5, getstr);
                        if (getIndexEdu < 0)
                        {
                            str5 = "教育背景";
                            getIndexEdu = getBaseInfo.GetMatchIndex(str5, getstr);
                            getns.Add(new FlagItem(getIndexEdu, str5));
                        }
                        else
                        {
                            getns.Add(new FlagItem(getIndexEdu, str5));
                        }
                        getIndexCer = getBaseInfo.GetMatchIndex(str6, getstr);
                        getns.Add(new FlagItem(getIndexCer, str6));
                        // 语言能力 is searched from the education header onward, else anywhere. This
                        // overload has no 工作经验-based start.
                        if (getIndexEdu > 0)
                        {
                            getIndexLan = getstr.IndexOf(str7, getIndexEdu);
                            getns.Add(new FlagItem(getIndexLan, str7));
                        }
                        else
                        {
                            getIndexLan = getBaseInfo.GetMatchIndex(str7, getstr);
                            getns.Add(new FlagItem(getIndexLan, str7));
                        }
                        getIndexITSkill = getBaseInfo.GetMatchIndex(str8, getstr);
                        getns.Add(new FlagItem(getIndexITSkill, str8));
                        getIndexTrain = getBaseInfo.GetMatchIndex(str9, getstr);
                        getns.Add(new FlagItem(getIndexTrain, str9));
                        string StrProjectExp = "";
                        string str2212 = "";
                        string getstrF4 = "";
                        // GetF2 on the whole text for F2, cut to 8 characters when over 20.
                        str2212 = getBaseInfo.GetF2(getTxt);
                        if (str2212.Length > 20)
                        {
                            str2212 = str2212.Substring(0, 8);
                        }
                        // Work slice after the work-history header, skipping 居住地 and 专业, capped at
                        // 800 when it runs to the end.
                        if (iAIndex > 0)
                        {
                            int i11111 = 1000000;
                            string i011 = "";

                            foreach (FlagItem fi in getns)
                            {
                                if ((fi.Index > iAIndex) && (fi.Value != i03) && (fi.Value != i33))
                                {
                                    if (fi.Index < i11111)
                                    {
                                        i11111 = fi.Index;
                                        i011 = fi.Value;
                                    }
                                }
                            }
                            if ((i11111 != 1000000) && ((i11111 - iAIndex - i62.Length) < getstr.Length))
                            {
                                StrProjectExp = getstr.Substring(iAIndex + i62.Length, i11111 - iAIndex - i62.Length).Replace("'", "''");
                            }
                            else if (i11111 == 1000000)
                            {
                                StrProjectExp = getstr.Substring(iAIndex + i62.Length, getstr.Length - iAIndex - i62.Length).Replace("'", "''");
                                if (StrProjectExp.Length > 800)
                                {
                                    StrProjectExp = StrProjectExp.Substring(0, 800);
                                }
                            }
                        }
                        else
                        {
                            // No 工作经历 header: when a date range exists and no 工作经验 position was
                            // found, the synonym list is searched over the whole text. The last
                            // occurrence of the first synonym found past position 0 becomes the
                            // start.
                            if (xx00 > 0 && iBIndex < 0)
                            {
                                #region  工作经历解析部分
                                // Here the synonyms are searched in the whole text, not only
                                // before the date range as in the other overloads.
                                string[] jobPostList = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int k = 0; k < 6; k++)
                                {
                                    int iBB = getTxt.LastIndexOf(jobPostList[k]);
                                    if (iBB > 0)
                                    {
                                        iBIndex = iBB;
                                        break;
                                    }
                                }
                                #endregion
                            }
                            // The slice after that position uses the 工作经验 label length as its
                            // offset, even when the position came from a synonym: both are four
                            // characters long.
                            if (iBIndex > 0)
                            {
                                int i11111 = 1000000;
                                string i011 = "";

                                foreach (FlagItem fi in getns)
                                {
                                    if ((fi.Index > iBIndex) && (fi.Value != i03) && (fi.Value != i33))
                                    {
                                        if (fi.Index < i11111)
                                        {
                                            i11111 = fi.Index;
                                            i011 = fi.Value;
                                        }
                                    }
                                }
                                if ((i11111 != 1000000) && ((i11111 - iBIndex - i36.Length) < getstr.Length))
                                {
                                    StrProjectExp = getstr.Substring(iBIndex + i36.Length, i11111 - iBIndex - i36.Length).Replace("'", "''");
                                }
                                else if (i11111 == 1000000)
                                {
                                    StrProjectExp = getstr.Substring(iBIndex + i36.Length, getstr.Length - iBIndex - i36.Length).Replace("'", "''");
                                    if (StrProjectExp.Length > 800)
                                    {
                                        StrProjectExp = StrProjectExp.Substring(0, 800);
                                    }
                                }
                            }
                        }
                        // A non-empty slice gives the start year for A0201 and a company for F4
                        // through GetF4.
                        if (StrProjectExp.Trim() != "")
                        {
                            getstrBegin = getBaseInfo.GetBeginWorkYear(StrProjectExp);
                            getstrF4 = getBaseInfo.GetF4(StrProjectExp);
                        }
                        // If the slice gave no company, GetF4 is tried on the whole text.
                        if (getstrF4.Trim() == "")
                        {
                            getstrF4 = getBaseInfo.GetF4(getTxt);
                        }
                        // Follow-up update: F4, A0125 set to the new ID, A0201, A0110, F1 through
                        // the @strF2 parameter, and F2.
                        strInfoExec = "update ZPResumeInfo set F4='" + getstrF4.Replace("'", "''") + "',A0125='" + otemp111.ToString() + "',A0201='" + getstrBegin.Replace("'", "''") + "',A0110='" + getstr6Schoot + "',F1=@strF2,F2='" + str2212.Replace("'", "''") + "' where ID=" + otemp111.ToString();
                        System.Data.SqlClient.SqlCommand sqlcm = new System.Data.SqlClient.SqlCommand(strInfoExec);
                        System.Data.SqlClient.SqlParameter param1 = sqlcm.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                        param1.Value = StrProjectExp.Replace("'", "’");
                        TDA.ExecuteNonQuery(sqlcm);
                        // The raw-text row is built by concatenation here: quotes in the text are
                        // doubled, and quotes in the name, email and phone become ’. It is sent
                        // through TDA1.
                        strInfoExec = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + otemp111.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + getstr4.Replace("'", "’") + "$$$" + temp_email.Replace("'", "’") + "$$$" + temp_phone.Replace("'", "’") + "$$$')";
                        // Because this runs in the same swallowed try, a failure here leaves the
                        // main row in place and the result true.
                        TDA1.ExecuteNonQuery(strInfoExec);
                    }
                    catch (System.Exception)
                    {
                    }

                }
                else
                {
                    // No identity returned gives false.
                    getInfo = false;

                }

            }
            catch
            {
                // Any exception in the insert phase gives false.
                getInfo = false;

            }

            // True for a duplicate found by the cascade or after a successful insert, false when
            // the insert phase failed.
            return getInfo;
        }
    }

}
