/*
 * Extracts resume fields from plain text that may be in English or Chinese. GetWorks finds where a
 * work-experience section starts by trying regex headers and then date-range patterns. It then
 * picks the nearest later section start (project, education, language, self-assessment) as the end
 * and returns the text between them. test normalizes punctuation and builds several views of the
 * text: a '^'-separated token list, a space-split list, and copies that keep line breaks. It feeds
 * keyword arrays with those views to baohanvarcs helpers field by field, and finally hands the
 * work and education text to the table builders. The copies must be taken before separators are
 * folded into '^', because the section cuts match headers that contain "\r\n".
 */
using System;
using BelteRix;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;


/// <summary>
/// 英文解析类
/// </summary>
public class jiexiyuyiEnuword
{
    /// <summary>
    /// 获取匹配结果的下标
    /// </summary>
    /// <param name="pattern"></param>
    /// <param name="getTxt"></param>
    /// <returns></returns>
    public static int GetMatchIndex(string pattern, string getTxt)
    {        
        // The pattern is compiled on every call and only the leftmost match is used. The result is
        // a zero-based character offset, or -1 when nothing matches. A match at offset 0 returns
        // 0, which callers testing "< 1" treat like a miss and which the later "> 0" cut
        // conditions do not accept.
        var regex = new System.Text.RegularExpressions.Regex(pattern);
        var intx = regex.Match(getTxt);
        if (intx.Success)
        {
            return intx.Index;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// 获取工作部分全文
    /// </summary>
    /// <param name="getTxt"></param>
    /// <returns></returns>
    public static string GetWorks(string getTxt)
    {
        // Stays empty when no start is found or when the cut throws, so callers can test for an
        // empty result.
        string strNeirong = "";
        try
        {
            // int0 is how many characters after int1 are skipped to drop the header. Four fits
            // four-character Chinese headers: for "工作经历：2015…" the cut starts at "：2015". For
            // "WORK EXPERIENCE" only "WORK" is skipped, and the leading "EXPERIENCE" is removed at
            // the end of the method.
            int int0 = 4;

            // Start candidates are tried from strict to loose: an English header glued to a year,
            // then the same header with one separator before the year.
            int int1 = GetMatchIndex("Working Experience[0-9]{4}", getTxt);
            if (int1 < 0)
            {
                int1 = GetMatchIndex("Working Experience[\\:：★◆·]{1}[0-9]{4}", getTxt);
            }
            // A second English pass that also retries when a match sat at offset 0, ending with
            // the bare header and upper- and lower-case variants. The regex is case-sensitive, so
            // each casing needs its own pattern.
            if (int1 < 0)//英文简历特征
            {

                int1 = GetMatchIndex("Working Experience[0-9]{4}", getTxt);
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("Working Experience", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("WORK EXPERIENCE", getTxt);
                }
                if (int1 < 1)
                {
                    // Matches the lower-case header only when the next line begins with a digit.
                    int1 = GetMatchIndex("work experience\r\n[0-9]{1}", getTxt);
                }
            }
            // Chinese work headers, from a separator plus a year to any year later on the same
            // line. '.' does not match '\n', so ".+" keeps the year on the header's line, while
            // the returned index is still the header's start.
            if (int1 < 0)
            {
                int1 = GetMatchIndex("工作经历[：★◆\\:]{1}[0-9]{4}", getTxt);
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("工作经历[：★◆\\:]{1}.+[0-9]{4}", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("工作经历.+[0-9]{1,2}\\.[0-9]{4}", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                }
            }
            if (int1 < 0)
            {
                int1 = GetMatchIndex("工作履历[\\:：]{0,1}[0-9]{4}", getTxt);
            }
            if (int1 < 0)
            {
                // This header is seven characters long, so int0 becomes 7 and the whole header is
                // dropped. It only applies when the header is found beyond offset 0.
                int1 = GetMatchIndex("工作\\/实习经历", getTxt);
                if (int1 > 0)
                {
                    int0 = 7;
                }
            }
            if (int1 < 0)
            {
                int1 = GetMatchIndex("工工作作经经验验[0-9]{4}", getTxt);

            }
            if (int1 < 0)
            {
                // With no header at all, the first "start-至今" date range is taken as the section
                // start, and int0 becomes 0 so the date stays in the text. Example: "2018.06-至今"
                // matches 2018, '.', 06, '-', 至今. The month part only allows digits 0 to 8.
                int1 = GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                if (int1 < 0)
                {
                    int1 = GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                }
                if (int1 > 0)
                {
                    int0 = 0;
                }
            }
                        
            // A wider fallback list. Some checks use "< 1" and also retry a match at offset 0,
            // while others use "< 0" and keep it.
            if (int1 < 0)
            {                
                int1 = GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("工作经验（工作了", getTxt);
                }
              
                if (int1 < 1)
                {
                    // For "工作经验3个项目2019", int0 becomes 8, which skips the four header characters
                    // and "3个项目". With a two-digit count such as "12个项目", one character of the
                    // count stays in the cut.
                    int1 = GetMatchIndex("工作经验[0-9]{1,2}个项目[0-9]{4}", getTxt);
                    if (int1 > 0)
                    {
                        int0 = 8;
                    }
                }
                if (int1 < 0)
                {
                    int1 = GetMatchIndex("工作经验1[\\:：★◆·、]{1}[0-9]{4}", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("工作简历[0-9]{4}", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("职业经历[0-9]{4}", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("工作背景[0-9]{4}", getTxt);
                }
                if (int1 < 0)
                {
                    int1 = GetMatchIndex("职业履历", getTxt);
                }
                if (int1 < 0)
                {
                    int1 = GetMatchIndex("职业经历", getTxt);
                }
                if (int1 < 1)
                {
                    int1 = GetMatchIndex("主要经历[0-9]{4}", getTxt);
                }

                if (int1 < 0)
                {
                    int1 = GetMatchIndex("WorkExperience\\:[0-9]{4}", getTxt);
                }
                #region
                // Header-free date-range patterns with mixed separators. 年 is allowed only after
                // the year, and [至今目前现在]{2} matches any two of those characters. Example:
                // "2019.03-至今" matches, but "2019年3月-至今" does not, because 月 is not in the second
                // separator class.
                if (int1 < 0)
                {
                    int1 = GetMatchIndex("[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/．]{1,2}[至今目前现在]{2}", getTxt);
                    if (int1 < 0)
                    {
                        int1 = GetMatchIndex("[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}[0-9]{1,2}[至今目前现在]{2}", getTxt);
                    }

                    if (int1 < 0)
                    {
                        int1 = GetMatchIndex("[0-9]{1,2}[～\\-—–~\\.\\/．年]{1,2}[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[至今目前现在]{2}", getTxt);
                    }
                    if (int1 < 0)
                    {
                        int1 = GetMatchIndex("[0-9]{4}[～\\-—–~\\.\\/．年]{1,2}[至今目前现在]{2}", getTxt);
                    }
                    if (int1 < 0)
                    {
                        int1 = GetMatchIndex("实践经历[0-9]{4}", getTxt);
                    }
                    if (int1 < 0)
                    {
                        // A full start-end date range followed by two characters from the
                        // city-character class.
                        int1 = GetMatchIndex("[0-9]{4}[～\\-—–~\\.\\/年]{1,2}[0-9]{1,2}[月]{0,1}[～\\-—–~至－]{1,2}[0-9]{4}[年～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[月]{0,1}[深圳广州北京上海成都杭重庆苏南]{2}", getTxt);
                    }
                    if (int1 < 0)
                    {
                        // English form such as "2018-05 - Now". If any pattern in this group
                        // matched beyond offset 0, int0 becomes 0 and the date is kept.
                        int1 = GetMatchIndex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{2}[ ]{0,1}\\-[ ]{0,1}Now", getTxt);
                    }
                    if (int1 > 0)
                    {
                        int0 = 0;
                    }
                }
                #endregion
            }
            // int2 is the project-section start, the first choice for where the work section ends.
            int int2 = GetMatchIndex("项目经验[0-9]{4}", getTxt);
            if (int2 < 0)
            {
                int2 = GetMatchIndex("项目经验ProjectExperience", getTxt);
                if (int2 < 0)
                {
                    // '.' matches any single character, so this catches the header followed by any
                    // character, a hyphen and another character.
                    int2 = GetMatchIndex("项目经验.-.", getTxt);
                }
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                }
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                }
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("项目经验[：\\:]{1}", getTxt);
                }
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("项目经历[：\\:]{1}", getTxt);
                }
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("项目经历[0-9]{4}", getTxt);
                }
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("项目经验", getTxt);
                }
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("项目经历", getTxt);
                }
                // This header is only tried when "中文名" does not appear anywhere in the text.
                if (int2 < 0 && getTxt.IndexOf("中文名") < 0)
                {
                    int2 = GetMatchIndex("项目背景", getTxt);
                }
                
                if (int2 < 0)
                {
                    int2 = GetMatchIndex("ProjectExperience", getTxt);
                }
            }
            // int3 is the education-section start, the second choice for the end of the work
            // section.
            int int3 = GetMatchIndex("Education Background[0-9]{4}", getTxt);
            if (int3 < 0)
            {
                int3 = GetMatchIndex("Education Background[：★◆\\:]{1}[0-9]{4}", getTxt);
            }
            if (int3 < 0)//英文简历特征
            {
                int3 = GetMatchIndex("Education Background[0-9]{4}", getTxt);
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("Education Background", getTxt);
                }
            }
            if (int3 < 0)
            {
                int3 = GetMatchIndex("EDUCATION[0-9]{4}", getTxt);

            }
            if (int3 < 0)
            {
                int3 = GetMatchIndex("EDUCATION\\:\\:[0-9]{4}", getTxt);

            }
            if (int3 < 0)
            {
                int3 = GetMatchIndex("Educational Background", getTxt);
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("Educational experience\r\n", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("教育培训[：★◆\\:]{1}[0-9]{4}", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("EDUCATION", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("教育履历", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("教育背景.+[0-9]{4}", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("学历教育", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("教育状况：", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("教育\\/培训Education\\/Training", getTxt);
                }
                if (int3 < 0)
                {
                    int3 = GetMatchIndex("Education\\:[0-9]{4}", getTxt);
                }
            }
            // int4 marks a language-ability header and serves as the third end candidate.
            int int4 = GetMatchIndex("语言能力", getTxt);
            // int5 is the last end candidate, taken from self-assessment, qualification or skill
            // headers.
            int int5 = GetMatchIndex("Self-Assessments:", getTxt);
            if (int5 < 0)
            {
                int5 = GetMatchIndex("Self-Assessments", getTxt);
            }
            if (int5 < 0)
            {
                int5 = GetMatchIndex("PROFESSIONAL QUALIFICATIONS", getTxt);
            }
            if (int5 < 0)
            {
                int5 = GetMatchIndex("技能证书[：★◆\\:]{0,1}", getTxt);
            }
            if (int5 < 0)
            {
                int5 = GetMatchIndex("能力与证书情况", getTxt);
            }
            if (int5 < 0)
            {
                // This uses the last "Training" in the text, not the first, and
                // string.LastIndexOf(string) compares culture-sensitively.
                int5 = getTxt.LastIndexOf("Training");
            }
            if (int5 < 0)
            {
                int5 = GetMatchIndex("求职自述：", getTxt);
            }
            if (int5 < 0)
            {
                int5 = GetMatchIndex("在校实践经验", getTxt);
            }
            // When work comes before education and education comes before project, the cut ends at
            // education. Example: int1=100, int3=500, int2=900 makes int2 become 500.
            if ((int2 > 0) && (int3 > 0) && (int3 < int2) && (int1 < int2) && (int1 < int3))
            {
                int2 = int3;
            }
            // End candidates are tried in order: project, education, language, self-assessment,
            // then the rest of the text. The "-4" guard needs the end at least five characters
            // past the start. Example: int1=100, int0=4, int2=300 gives Substring(104, 196), which
            // ends just before offset 300. If int0 exceeds the gap, the length is negative,
            // Substring throws, and the catch returns "".
            if ((int1 > 0) && (int2 > 0) && ((int2 - int1 - 4) > 0))
            {
                strNeirong = getTxt.Substring(int1 + int0, int2 - int1 - int0);
            }
            else if ((int1 > 0) && (int3 > 0) && ((int3 - int1 - 4) > 0))
            {
                strNeirong = getTxt.Substring((int1 + int0), int3 - int1 - int0);
            }
            else if ((int1 > 0) && (int4 > 0 & int4 > int1) && ((int4 - int1 - 4) > 0))
            {
                strNeirong = getTxt.Substring((int1 + int0), int4 - int1 - int0);
            }
            else if ((int1 > 0) && (int5 > 0 & int5 > int1) && ((int5 - int1 - 4) > 0))
            {
                strNeirong = getTxt.Substring((int1 + int0), int5 - int1 - int0);
            }
            else if (int1 > 0 && getTxt.Length > (int1 + 10))
            {
                strNeirong = getTxt.Substring((int1 + int0), getTxt.Length - int1 - int0);
            }
            // Strips the "（工作了N年M个月，做了K份工作）" summary only when that header form exists in the
            // input, so normal text is left untouched.
            if (strNeirong.Trim() != "" && getTxt.IndexOf("工作经验（工作了") > 0)
            {
                strNeirong = System.Text.RegularExpressions.Regex.Replace(strNeirong, "（工作了[0-9]{1,2}年[0-9]{1,2}个月，做了[0-9]{1,2}份工作）", "");
            }
            strNeirong = strNeirong.Trim();
            // "EXPERIENCE" is ten characters long. For "WORK EXPERIENCE", skipping four characters
            // and trimming leaves the cut starting with "EXPERIENCE", which this removes.
            if (strNeirong.IndexOf("EXPERIENCE") == 0)//英文简历特征
            {
                strNeirong = strNeirong.Substring(10, strNeirong.Length - 10);
            }
            return strNeirong;
        }
        catch (Exception ex)
        {
            // Any failure gives an empty result, and test then falls back to its own header lists.
            return "";
        }
    }
    /// <summary>
    /// Builds a jiexiPersumeNew from raw resume text. It normalizes punctuation and builds token
    /// views, then fills each field through baohanvarcs helpers with label or keyword arrays. Where
    /// a helper returns null or blank, it tries fallbacks in turn. The table builders run last,
    /// because they consume the work and education text cut earlier.
    /// </summary>
    public static jiexiPersumeNew test(string fulltext)
    {


        fulltext = baohanvarcs.replacebigkongge(fulltext);
        // Dash and tilde variants all become '-', so the range and date patterns only need one
        // separator. A single pass of "--" to "-" turns "---" into "--".
        fulltext = fulltext.Replace("：", ":");
        fulltext = fulltext.Replace(" :", ":");
        fulltext = fulltext.Replace("~", "-");
        fulltext = fulltext.Replace("～", "-");
        fulltext = fulltext.Replace("~", "-");
        fulltext = fulltext.Replace("—", "-");
        fulltext = fulltext.Replace("―", "-");
        fulltext = fulltext.Replace("-", "-");
        fulltext = fulltext.Replace("–", "-");
        fulltext = fulltext.Replace("–", "-");
        fulltext = fulltext.Replace("－", "-");
        fulltext = fulltext.Replace("--", "-");
        // Dots after month abbreviations are dropped, and the spaces before "19" and "20" are
        // removed. Example: "Jan. 2015" becomes "Jan 2015" and then "Jan2015".
        fulltext = fulltext.Replace("Nov.", "Nov");
        fulltext = fulltext.Replace("Feb.", "Feb");
        fulltext = fulltext.Replace("Jan.", "Jan");
        fulltext = fulltext.Replace("Aug.", "Aug");
        fulltext = fulltext.Replace("Sept.", "Sept");
        fulltext = fulltext.Replace("Oct.", "Oct");
        fulltext = fulltext.Replace("Dec.", "Dec");
        fulltext = fulltext.Replace("Nov.", "Nov");
        fulltext = fulltext.Replace(" to:", "to");
        fulltext = fulltext.Replace(", 19", " 19");
        fulltext = fulltext.Replace(", 20", " 20");
        fulltext = fulltext.Replace(" 19", "19");
        fulltext = fulltext.Replace(" 20", "20");
        fulltext = fulltext.Replace(" \r\n", "\r\n");
        // Company suffixes are folded so that ", Inc" and ",Ltd" forms all end in " Ltd".
        fulltext = fulltext.Replace("Co.,", "Co");
        fulltext = fulltext.Replace("Co. ", "Co");
        fulltext = fulltext.Replace("CO.,", "Co");
        fulltext = fulltext.Replace(",Ltd", " Ltd");
        fulltext = fulltext.Replace(", Ltd", " Ltd");
        fulltext = fulltext.Replace(", Inc", " Ltd");
        fulltext = fulltext.Replace(",Inc", " Ltd");
        fulltext = fulltext.Replace("   Ltd", " Ltd");
        fulltext = fulltext.Replace("  Ltd", " Ltd");
        fulltext = fulltext.Replace("Candidate’s Name", "Name");
        // str and str2 are snapshots taken after normalization but before separators become '^'.
        // They keep "\r\n", which the section-header arrays below depend on.
        string str = fulltext;
        string str2 = fulltext;

        fulltext = fulltext.Replace(":", "^");
        fulltext = fulltext.Replace(";", "^");
        fulltext = fulltext.Replace(",0", "0");
        fulltext = fulltext.Replace("  ", "^");
        fulltext = fulltext.Replace("|", "^");
        fulltext = fulltext.Replace("\t", "^");
        fulltext = fulltext.Replace("\u0007", "^");
        fulltext = fulltext.Replace("\r\n", "^");
        fulltext = fulltext.Replace("\r\n1", "^");
        fulltext = fulltext.Replace("\r\n2", "^");
        fulltext = fulltext.Replace("\r\n3", "^");
        fulltext = fulltext.Replace("\r\n4", "^");
        fulltext = fulltext.Replace("\r\n5", "^");
        fulltext = fulltext.Replace("\r\n6", "^");
        fulltext = fulltext.Replace("\r\n7", "^");
        // Runs of separators are collapsed, and spaces next to '^' are trimmed so that tokens do
        // not carry edge spaces.
        fulltext = fulltext.Replace("^^^", "^");
        fulltext = fulltext.Replace("^^", "^");
        fulltext = fulltext.Replace("^^", "^");
        fulltext = fulltext.Replace(" ^", "^");
        fulltext = fulltext.Replace("^ ", "^");
        int tm1 = 0;
        // This strips leading separators so the first token is real text. The loop is capped at
        // 500 passes. An empty fulltext skips the loop.
        while (fulltext.Length > 0 && fulltext[0] == '^')
        {
            tm1++;
            if (tm1 > 500) { break; }
            fulltext = fulltext.Substring(1, fulltext.Length - 1);
        }

        // fulltextSplit holds label and value tokens in document order, and the name loop walks it
        // by index.
        string[] fulltextSplit = fulltext.Split('^');
        // This replaces only carets that were in the original input, since str was copied before
        // the caret folding. The change also carries into the later cuts that read str.
        // fulltextSplit_2 holds the space-separated words.
        str = str.Replace("^", " ");
        string[] fulltextSplit_2 = str.Split(' ');
        // xmqd3 is the third argument in most location2full calls in this method.
        string[] xmqd3 = new string[] { "PROFILE " , "^" };//以 PROFILE空格 开始，或者PROFILE;开始
        // These name labels are searched only in the first 500 characters of str2, with line
        // breaks, carets and tabs as the stop set.
        string[] chineseName2 = new string[] { "Name:","English Name","Candidate" ,"姓名", "姓 名", "Name","name", "Basic Info."};
        string[] chineseName3 = new string[] { "^","\r","\n","\t" };
        // A name candidate for which baohanvar finds any of these entries is rejected by the name
        // loop below.
        string[] chineseName5 = new string[] { "1", "2", "3", "@", "Email", "phone", "mobile", "Personal", "RESUME", "Hukou/Nation","QQ" };
        string[] xingbie = new string[] { "男", "女", "Female", "FEMALE", "Male", "MALE"};
        string[] _location = new string[] { "Present Locus","Location","Residency", "Address", "Residential Address", "Current Residence", "Place of living", "Residential Area", "目前所在地" };
        string[] _desiredLocation = new string[] { "Desired Location", "目标地点", "期望工作地区", "期望工作地点", "地点", "意向地区", "Expected Location"};
        string[] _age_1 = new string[] { "Years old", "岁" ,"Born in","生"};
        string[] _age_0 = new string[] { "Age", "Date of Birth", "Birthdate", "Date of Birth", "Year of Birth","Date of birth","Birthdate","Birthday", "年龄"};
        string[] _Hukou = new string[] { "户口所在地", "Hukou", "Hukou","Birthplace","Yrs.of Experience", "Hukou/Nation", "Place of Birth"};
        string[] workexperience_1 = new string[] { "years", "年工作经验" , "年以上" };
        string[] workexperience_0 = new string[] { "Service Year", "Years of Experience", "工作经验","工作年限" };
        string[] Expectedsalary = new string[] { "期望薪资" ,"Current salary","Salary", "Expected Salary", "Current Salary", "Desired Salary", "Current Income(Year)","Expectation","Income:" };
        string[] Expectedindustry = new string[] { "Industry", "Desired Industry", "行 业" , "期望行业", "意向行业" , "Expected Industry" };
        string[] workposition = new string[] { "Job Titles Held","Job Title","职 位" , "期望从事职业" , "意向岗位" , "意向职位","Positions Held", "Expected Position" , "Position" };
        string[] marry_0 = new string[] { "已婚", "未婚" ,"Unmarried"," Married","Married","Single" };

        //****正则变量
        Regex reg1_l = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");// 
        // reg1_l, declared just above, accepts a string only if the whole string is a year from
        // 1900 to 2099. It, these range separators and a keyword list go to both table builders.
        string[] _kRange_jianli = new string[] { "-", "～", "—" ,"to","--","至","till","–","~" };
        // These markers are checked in the first ten characters of the work text to decide whether
        // to re-cut it.
        string[] _KaTegoRyZhineng = new string[] { ">","year" }; 
        // Job-title fragments, in English and Chinese, passed with the work text to
        // workEXByArrayList. Some entries include line breaks or trailing punctuation to match a
        // title at the end of a line.
        string[] _kiKeywneGXZhineng = new string[] {"Sales","manager","Manager","Analyst","Teacher" ,"secretary","Supervisor","Internship", "Payroll associate",
        "er,","or,","er ","or ","or|","er\r\n","or\r\n","er,", "or,","administration","Professor","Student","Representative", "Trainee","Master","Accountant","Accounting", "Supervisor","accountant", "Assistant" ," Supervisor","Buyer","Officer" ,"CIO","CEO","CTO", "QA","COO","CFO", "Strategy",
        "Operation","QC","EHS","Part Time","Part-time",
        "Senior", "Head of","Executive","President" ,"Scientist" , "Chairman","founder","Founder","Investment" , "Technician" ,"Director", "Expert","CEO" ,"Consultant" , "Engineer","Chef","Principal","Intern\r\n","Head","ER\r\n","OR\r\n","Coach","leadership","Chef","Demi","HRM","HRBP",
        "助理","顾问","工程师" ,"负责人","经理","长","主管","师","销售","行政","后勤", "CEO" ,"专家","员","开发","官","总监" ,"客服" , "店长" ,"模特","测试" , "策划" , "美工","维修","维护", "推广" , "技术" ,"管理" , "经销商" ,
        "会计","经纪人","分析" , "行长" , "代理" ,"内勤", "经理人","主任","组长" ,"厂长" , "工","士","生","医" , "针灸，推拿" , "研发", "执行","导" , "制作" , "编" , "鉴定" , "分析" , "保" , "中介","合伙人","教", "领班","学徒","配菜","司机" , "船长","代驾" , "教练" , "保姆" , "翻译" , "者","兼职" , "干部" , "规划" , "场长","药","操作","负责人"};
        #region
        // Start headers for the education cut taken from str, with _afterschool as the end
        // headers.
        string[] _jiexiyuyi_E_N_Education1 = new string[] { 
        "\n Education\r",
        "\nEDUCATION\r",
        "\r\nEducation\r",
        "\r\nPROFESSIONAL EXPERIENCE\r",
        "EDUCATION \r",
        "Education \r",
        "\nEducation\t",
        "\r\nEducational experience\r\n",
        "Educations:",
        "Education:",
        "EDUCATIONAL BACKGROUND",
        "Education experience", 
        "Educational Experience",
        "\nEducacional Background \r",
        "EDUC ATION",
        "EDUCATION, PROFESSIONAL & OTHER CERTIFICATES",
        "Education & Courses:",
        "Educational Qualifications:",
        "E ducational B ackground",
        "Education and Qualifications",
        "6. Education\r",
        "Career  Development"
,"Educational And Professional Qualifications:",
"\nAcademic Background\r",
        "Education  ","EDUCATION","Education ","Education Background","Educational Background","Education & Certifications",
        "Education & Certificates","\r\n教育经历\r\n","、教育经历\r\n","\r\nLanguage Skills\r\n","\r\nEducation\r\n","Education\r",
        "\r\n教育背景\r\n","\r\n教育背景／培训经历\r\n","\r\n专业培训\r\n","\r\nLanguage Skills\r\n"
        };

        // End headers for the education cut. Most are headers of sections that can follow
        // education.
        string[] _afterschool = new string[] { 
            "\r\ncertificate\r\n", 
            "\r\ntraining experience\r\n",
            "Practical Experience", 
            "Work Experience",
            "WORK EXPERIENCES",
            "PROFESSIONAL EXPERIENCE",
            "EMPLOYMENT",
            "Professional experience:", 
            "WORKING EXPERIENCE",
            "Language / Skills",
            "TEACHING EXPERIENCE"
,"\r\nExperience\r\n",
"Relevant Work History","Career Objective",
"\r\nSelf assessment\r\n","Self Assessment","Language Skills",
"\r\nTraining\r\n",
"Awards/Scholarship",
"LANGUAGES / DIALECTS",
"Language Skills",
"Professional Skills",
"TEA CHER CER TIFIC ATION",
"Languages\r\n",
"Interests & Hobbies",
"\r\nTraining\r\n",
"Teaching Achievements:",
"Employment History",
"\nEmployment \r",
"Paid Teaching Experience",
"EXPERIENCE",
"INTERNSHIP",
"Employment:",
"CAREER HISTORY",
"Training Courses",
"Achievements / Special",
"\r\nLANGUAGES\r\n",
"Working Experience",
"EXTRACURRICULAR ACTIVITY \r\n",
"Work Experience \r\n",
"\nCareer Highlights\r",
"Teaching Experience",
"Work experience\r\n\r\n",
"\nWork experience \r",
"\r\nCertifications\r\n",
"Career History:",
"\r\n培训经历\r\n",
"\r\n技能特长\r\n",
"\r\n求职意向\r\n",
"\r\n个人评价\r\n",
"\r\n证书及奖项\r\n",
"\r\n语言能力\r\n",
"、语言能力\r\n",
"\r\n专业技能\r\n",
"\r\n联系方式\r\n",
"\r\n工作经验\r\n",
"\r\n技能\r\n",
"\r\n数据统计\r\n"
        };
        // Start headers for the project section, which is cut from str, where line breaks are
        // kept.
        string[] _beforeWork = new string[] {
"\r\nProject Experience\r\n",
"Personal Skills",
"\r\nSkill and Certificate\r\n","\r\n技能专长\r\n","\r\n项目经验\r\n","\r\n项目经历\r\n","\r\n培训经历\r\n"
        };
        // Despite its name, this is a list of end headers for the project cut.
        string[] fulltextSplit_3 = new string[] {
            "\r\nEducation\r\n",
            "\r\nPractical Experience\r\n", 
            "\r\nTraining\r\n",
            "\r\nLanguage Skills\r\n",
            "Employment History",

            "\r\nProfessional Skills\r\n",
            "\r\nInterests & Hobbies\r\n",
            "\r\n培训经历\r\n",
            "\r\n自我评述\r\n","\r\n语言能力\r\n"
        };

        // Start headers used only when GetWorks returns blank text or the work text needs a
        // re-cut. _afterwork holds the end headers.
        string[] _jiexiyuyi_E_N_Work1 = new string[] {
            "\nWork Experience\r",
            "\nWorking\tExperience\t",
            "Work Experience\r",
            "EXPERIENCE \r",
            "Working Experience",
            "Professional experience:",
            "PROFESSIONAL EXPERIENCE",
            "CAREER HISTORY",
            "\nWork experience \r",
            "WORK HISTORY",
            "Paid Teaching Experience",
            "WORKING EXPERIENCE",
            "EMPLOYMENT HISTORY",
            "Employment History",
            "WORKING EXPERIENCE",
            "Professional Experience",
            "\r\nExperience\r",
            "Employment Experience",
            "Work experience\r",
            "Career History:",
            "Career History\r",
            "Employment:",
            "\n Employment\r",
            "\nEmployment \r",
            "Career Summary",
            "Employment history",
            "Experience in International Schools:",
            "Teaching Experience:",
            "\nCareer Highlights\r",
            "W ork E xperience",
            "Teaching Experience\r",
            "WORK EXPERIENCES",
            "Work  Experience",
            "Work Experience",
            "\r\n工作经验\r",
            "工 作经 历",
            "\r\n工作经历\r",
            "、工作经历\r",
            "\r\nWORKING EXPERIENCE\r",
            "\r\n工作经验/社会实践\r",
            "EMPLOYMENT HISTORY",
            "EXPERIENCE",
            "EDUCATION",
            "\r\n\r\nHIGHER EDUCATION\r",
            "ACHIEVEMENTS\r",
            "Experience\r",
            "Work History",
            "Carrer Path"
        };
        // End headers for the work cut.
        string[] _afterwork = new string[] {
            "\r\nProject Experience\r\n",
            "Personal Skills\r\n",
            "\r\nEducation\r\n",
            "\r\nPractical Experience\r\n",
            "Educational Experience",
            "COMMUNITY SERVICES",
            "\r\nTraining\r\n",
            "SKILLS",
            "Languages\r\n",
            "\n Employment\r",
            "\r\nEducation\t",
            "HONORS",
            "Education experience",
            "Certificates & Qualifications:",
            "AWARDS",
            "Awards/Hobbies",
            "\r\nLanguage Skills\r\n",
            "\r\nAttachments\r\n",
            "\r\nEducation experience\r\n",
            "Education Background",
            "\r\nOTHER DATA\r\n",
            "Project Experience",
            "\r\nTraining\r\n",
            "\r\nAwards/Scholarship\r\n",
            "Professional Skills",
            "Professional Development",
            "Special Skills",
            "Interests & Hobbies",
            "Career Objective",
            "EDUC ATION",
            "LEADERSHIP",
            "INTERNSHIP",
            "Curriculum Development Experience\r\n",
            "Fields of Certification",
            "Education:",
            "COACHING EXPERIENCE",
            "Seminars/Workshops",
            "Education & Courses:",
            "Education  ",
            "\r\n教育背景\r\n",
            "\r\n项目经验\r\n",
            "\r\n项目经历\r\n",
            "\r\n教育经历\r\n",
            "\r\n培训经历\r\n",
            "\r\n语言能力\r\n",
            "\r\n项目经历\r\n",
            "\r\n教育经历\r\n",
            "\r\n求职意向\r\n",
            "\r\n个人评价\r\n",
            "\r\n证书及奖项\r\n",
            "\r\n自我评述\r\n",
            "\r\n培训经历\r\n",
            "\r\n证书\r\n",
            "\r\n语言能力\r\n",
            "\r\n联系方式\r\n",
            "\r\nCareer Objective\r\n",
            "\r\n数据统计\r\n",
            "、教育经历"
        };
// Fallback labels for the school, used only when the keyword search over tokens returns null.
string[] studysection = new string[] {"学校","School"};
// Institution words searched over fulltextSplit, so the school is read from a whole token.
string[] _beforegetSchoolnameCollege = new string[] {"UNIVERSITY","University","College","大学","学院","学校","学院","University","college","Institute"};//学校 
string[] _beforegetSchoolnameMajor = new string[] {"Major","专 业","专业",};
       
       // Degree words, matched against fulltext for the degree field and also passed to
       // EducationEXByArrayList.
       string[] _afeterXLgetDegree = new string[] {
           "Professor","博士","Bachelor","MBA","Associate","Master","Doctor","EMBA",
           "Secondary Specialized","Skilled Workers Training",
           "Senior High School","Junior High School","Associate",
           "BBA","Certificate","Diploma","Baccalaureus","Ph.D","CIE"," PhD ","Degree",
           "Ed.D","Ms of","Coach","PhD","Certification","Teacher",
           "B.A.","A.A.","B.Ed","BSc","Scientist","Chemist"
           };
       // Language names, matched against the tokens. " English" carries a leading space.
       string[] xmqd66 = new string[] { " English","Putonghua", "Cantonese", "Mandarin", "French","German","Japanese","Spanish","Korean"};
        // Email labels, tried after the token scans, with xmqd20 fragments as the last resort.
        string[] xmqd11 = new string[] { "电子邮件", "Email address","E-mail","Email","E-mail","Mail box" };
        string[] xmqd20 = new string[] { "@", ".com" };
        // Phone labels read from str, which still has line breaks, rather than from the caret
        // stream.
        string[] xmqd200 = new string[] {"+86","Mobile:", "Mobile Phone No.","Phone","Cell/Telephone","Mobile No",
            "Telephone","Mobile phone","Telephone number","Mobile number","Tel","Mobile","电 话",
        "Mobile Phone","Mobile","Tel.No","手机号码","联系电话","手机","手机号码","联系方式","Cell/Telephone","+","("};
        // The skills cut goes from these headers to the xmqd22 end headers.
        string[] xmqd21 = new string[] { "技能特长\r\n", "SKILLS","\r\nSkill\r\n","Languages\r\n","SKILLS\r\n","Skills\r\n",
            "Language / Skills",
        "LANGUAGES / DIALECTS",
        "Language Skills","\r\nIT Skills","Key Skills \r\n","Skills:"};
        string[] xmqd22 = new string[] { 
            "\r\n简历小精灵\r\n", 
            "\r\n数据统计\r\n",
            "EMPLOYMENT HISTORY",
            "\r\n教育背景\r\n","\r\n个人评价\r\n","\r\n附件简历\r\n","\r\nEducation\r\n"
,"\r\ncommon_box\r\n",
"\r\nLanguages\r\n",
            "\r\nEducation\r\n",
            "\r\nAdditional Info\r\n",
            "\r\nOrganizations\r\n",
"\r\nVolunteer Experience & Causes\r\n",
"\r\n</html>\r\n"//html最后结束
        };
        // The self-evaluation cut goes from these headers to the _beforegetPersonaljianli end
        // headers.
        string[] xmqd23 = new string[] { "Self-evaluation", "Self assessment:", "Self-Assessments:",  "Self-Assessment","Self Assessment","Self-assessment","Self-description","personal evaluation"};

        string[] _beforegetPersonaljianli = new string[] {
"\r\nProject Experience\r\n",
"\r\nExperience\r\n",
"Personal Skills\r\n",
"\r\nEducation\r\n",
"\nWork Experience\r",
"\nWorking\tExperience\t",
"Career Objective","Expectation:",
"Working Experience",
"EDUCATION",
"\r\n简历小精灵\r\n",
"\r\n数据统计\r\n",
"EMPLOYMENT HISTORY",
"\r\n教育背景\r\n",
"\r\n个人评价\r\n",
"\r\n附件简历\r\n",
"\r\nEducation\r\n",
  "\r\ncommon_box\r\n",
"\r\nLanguages\r\n",
            "\r\nEducation\r\n",
            "\r\nAdditional Info\r\n",
            "\r\nOrganizations\r\n",
"\r\nVolunteer Experience & Causes\r\n",
"\r\n</html>\r\n"//html最后结束

        };
        #endregion
         // Fields are filled one after another, and each fallback below runs only when the earlier
         // attempt left the field missing.
         jiexiPersumeNew myjiexiPersume = new jiexiPersumeNew();
        myjiexiPersume.sex =  baohanvarcs.baohanvar(xingbie, fulltext);
        myjiexiPersume.yuyan = baohanvarcs.baohanvar2(xmqd66, fulltextSplit);
        myjiexiPersume.xinzi = baohanvarcs.location2full(Expectedsalary, fulltext, xmqd3);
        myjiexiPersume.marrige = baohanvarcs.baohanvar(marry_0, fulltext);
        myjiexiPersume.phone =  baohanvarcs.phone3(xmqd200, str);
        // A single space or null counts as no phone, so two token-based scans are tried in turn.
        if (myjiexiPersume.phone == " " || myjiexiPersume.phone == null)
        {
            myjiexiPersume.phone = baohanvarcs.phonevar(fulltextSplit);
        }
        if (myjiexiPersume.phone == " " || myjiexiPersume.phone == null)
        {
            myjiexiPersume.phone = baohanvarcs.phonevar2(fulltextSplit);
        }
        // Email is looked up in the caret tokens, then the space-split words (only on null), then
        // by label, then by '@' or ".com" fragments.
        myjiexiPersume.email = baohanvarcs.emailvar(fulltextSplit);
        if (myjiexiPersume.email == null)
        {
            myjiexiPersume.email = baohanvarcs.emailvar(fulltextSplit_2);
        }
       
        if (myjiexiPersume.email == null || myjiexiPersume.email == "")
        {
            myjiexiPersume.email = baohanvarcs.location2full(xmqd11, fulltext, xmqd3);
        }
        if (myjiexiPersume.email == null || myjiexiPersume.email == "")
        {
            myjiexiPersume.email = baohanvarcs.baohanvar2(xmqd20, fulltextSplit);
        }
        myjiexiPersume.location = baohanvarcs.location2full(_location, fulltext, xmqd3);
        myjiexiPersume.city = baohanvarcs.location2full(_desiredLocation, fulltext, xmqd3);
        // Birth date is searched in at most the first 600 characters. Math.Min keeps Substring in
        // range when the text is shorter.
        myjiexiPersume.dateOfBirth = baohanvarcs.twopossi(_age_0, _age_1, fulltext.Substring(0, Math.Min(600, fulltext.Length)), fulltextSplit, xmqd3);
        myjiexiPersume.chineseName = baohanvarcs.location2full(chineseName2, str2.Substring(0, Math.Min(500, str2.Length)),chineseName3);

            // q2 caps the name search at 100 passes, and samelength is the index of the next token
            // to try.
            int q2 = 0;
            int samelength = 0;
            // The loop repeats while the name is blank, shorter than two characters, matched by
            // chineseName5, a known label, or null. It stops when tokens run out, keeping the last
            // candidate.
            while ((myjiexiPersume.chineseName == " " || (myjiexiPersume.chineseName).ToString().Trim().Length <2
                || baohanvarcs.baohanvar(chineseName5, myjiexiPersume.chineseName) != ""
                || myjiexiPersume.chineseName == "Phone" || myjiexiPersume.chineseName == "Email" || myjiexiPersume.chineseName == "School" ||
                myjiexiPersume.chineseName == "Language" || myjiexiPersume.chineseName == "LinkedIn" ||
                myjiexiPersume.chineseName == null) && samelength < fulltextSplit.Length)
            {
                q2++;
                if (q2 > 100) { break; }
                myjiexiPersume.chineseName = fulltextSplit[samelength];
                // A "LinkedIn" token skips the next five tokens, and a label token skips the
                // following value. Example: tokens ["Phone","138…","Li Lei"] take "Phone", which
                // is rejected and moves the index to 2, then try "Li Lei".
                if (myjiexiPersume.chineseName == "LinkedIn")
                {
                    samelength =samelength+ 6;
                }
                else if (myjiexiPersume.chineseName == "Phone" || myjiexiPersume.chineseName == "Email" || myjiexiPersume.chineseName == "School" || myjiexiPersume.chineseName == "Language" )
                {
                    samelength = samelength + 2;
                }
                else
                {
                    samelength++;
                }
            }
        myjiexiPersume.jjingyan = baohanvarcs.twopossi(workexperience_0, workexperience_1, fulltext, fulltextSplit, xmqd3);
        myjiexiPersume.hukou = baohanvarcs.location2full(_Hukou, fulltext, xmqd3);
        // School comes from a token containing an institution word, and the label search is tried
        // only when that returns null.
        myjiexiPersume.school = baohanvarcs.baohanvar2(_beforegetSchoolnameCollege, fulltextSplit);
        if (myjiexiPersume.school == null)
        {
        myjiexiPersume.school = baohanvarcs.location2full(studysection, fulltext, xmqd3);
        }
        myjiexiPersume.major = baohanvarcs.location2full(_beforegetSchoolnameMajor, fulltext, xmqd3);
        myjiexiPersume.degree = baohanvarcs.baohanvar(_afeterXLgetDegree, fulltext);
        // The section cuts read str because their headers include "\r\n", which the caret stream
        // no longer has.
        myjiexiPersume.skill = baohanvarcs.EXfull(xmqd21, str, xmqd22);
        myjiexiPersume.pingjia = baohanvarcs.EXfull(xmqd23, str, _beforegetPersonaljianli);
        myjiexiPersume.schoolexperience = baohanvarcs.EXfull(_jiexiyuyi_E_N_Education1, str, _afterschool);
        // An education cut that runs into a "Self-Assessment" heading is truncated there. A
        // heading at offset 0 is not cut.
        if (myjiexiPersume.schoolexperience.IndexOf("Self-Assessment") > 0)
        {
            int self_point = myjiexiPersume.schoolexperience.IndexOf("Self-Assessment");
            myjiexiPersume.schoolexperience = myjiexiPersume.schoolexperience.Substring(0, self_point);
        }
        myjiexiPersume.projectexperience = baohanvarcs.EXfull(_beforeWork, str, fulltextSplit_3);
        string siteQnet = "";
        // GetWorks runs on str with line breaks kept. If it finds nothing, the header-pair cut is
        // used instead.
        siteQnet = GetWorks(str);

        if (siteQnet.Trim() == "")
        { siteQnet = baohanvarcs.EXfull(_jiexiyuyi_E_N_Work1, str, _afterwork); }
        string wk_1 = "";
        // The Length > 10 check keeps Substring(0, 10) in range. wk_1 can only be non-empty after
        // that check, so Substring(5, …) is also in range.
        if (siteQnet.Length > 10)
        {
            wk_1 = baohanvarcs.baohanvar(_KaTegoRyZhineng, siteQnet.Substring(0, 10));
        }
        // When ">" or "year" appears in the first ten characters, the first five characters are
        // dropped and the text is cut again with the work headers.
        if (wk_1 != "") { siteQnet = baohanvarcs.EXfull(_jiexiyuyi_E_N_Work1, siteQnet.Substring(5, siteQnet.Length - 5), _afterwork); }
        myjiexiPersume.workexperience = siteQnet;
        myjiexiPersume.industry = baohanvarcs.location2full(Expectedindustry, fulltext, xmqd3);
        myjiexiPersume.zhineng = baohanvarcs.location2full(workposition, fulltext, xmqd3);
        // Both table builders get their section text, the year regex, the range separators, and
        // either the title keywords or the degree keywords.
        myjiexiPersume.alWork = toWorkTableEngcs.workEXByArrayList(myjiexiPersume.workexperience, reg1_l, _kRange_jianli, _kiKeywneGXZhineng);
        myjiexiPersume.alEducation = toEduTableEngcs.EducationEXByArrayList(myjiexiPersume.schoolexperience, reg1_l, _kRange_jianli, _afeterXLgetDegree);
        return myjiexiPersume;
    }
}
