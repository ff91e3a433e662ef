/*
 * Extracts one resume, given both as HTML (sourceHtml) and as flattened text (getTxt), into fields
 * of the partial class FlagFoxmailResumeAnanly. The method first records where every known label
 * sits in the text. Most fields are then read as the text from the end of their own label to the
 * nearest label after it. Work history combines titles and company names taken from the HTML with
 * entries split out of the text, and a second, broader pass runs only when the first keeps no
 * entries. Education, projects, self-evaluation and the personal details follow, and the method
 * returns false only when an exception reaches its outermost handler.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Collections;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Fills the class fields from one resume and returns true once every step has run.
        /// sourceHtml is searched for HTML markers such as title spans, company names and city
        /// names; getTxt is searched for text labels, and most positions below are positions in
        /// getTxt. filename matters only through whether it contains ".doc" (or "doc") after its
        /// first character, which turns on extra patterns for Word-style layouts. blAnanlyProject
        /// gates the project, self-evaluation, work-period and name steps, and a fromFlag of 4 adds
        /// one more work-period pattern.
        /// </summary>
        public bool FlagFoxmailInfoForLiePinForEnglishNew(string sourceHtml, string getTxt, string getUser, int fromFlag, string filename, bool blAnanlyProject)
        {
            // Each inner section swallows its own exceptions and keeps whatever it produced before
            // failing. An exception anywhere outside those sections comes here and makes the
            // method return false, and fields already assigned keep their new values.
            try
            {
            // GetBaseInfo provides GetMatchIndex, which serves as the position lookup for labels
            // and patterns throughout; the code treats a negative result as not found. ClearHtml
            // is used only to reduce matched title markup to text.
            GetBaseInfo myGetBaseInfo = new GetBaseInfo();
            ClearHtml myClear = new ClearHtml();
            // "&amp;" is decoded in both inputs first, so labels that contain "&", such as
            // "Responsibilities & Achievement:", can be matched literally later on.
            sourceHtml = sourceHtml.Replace("&amp;", "&");
            getTxt = getTxt.Replace("&amp;", "&");
            #region 简历标志

            // arrayListFlag pairs each label with its position in getTxt. A field is later read as
            // the text from the end of its label up to the smallest recorded position greater than
            // the label's own, so every label found here can end every other field. A label that
            // is not found carries a negative position and can never be that boundary.
            ArrayList arrayListFlag = new ArrayList();
            // The exact label text, including its colon, is both the search key and the number of
            // characters skipped before the value. For example, with "Name:" at position 10 and
            // "Gender:" at 22, the name is the 7 characters from position 15.
            string strName = "Name:";
            string strGender = "Gender:";
            string strCell = "Cell/Telephone:";
            string strAge = "Age:";
            string strEmail = "E-mail:";
            // A few labels are Chinese, for text that mixes Chinese labels into the English
            // layout: 教育程度 is education level and 婚姻状况 is marital status.
            string strEducation = "教育程度：";

            string strMarried = "婚姻状况：";
            // strState and strLocus hold the same label, so it is recorded twice with the same
            // position. A duplicate position never changes which label is nearest.
            string strState = "PresentLocus:";
            string strWorkYear = "ServiceYear:";
            string strLocus = "PresentLocus:";
            string strWork = "Industry:";
            string strCompanyName = "Company Name:";
            string strTitles = "Positions Held:";
            string strIncome = "Current Income:";
            string strExpIndustry = "Expected Industry:";
            string strExpTitle = "Expected Position:";
            string strExpLocation = "Expected Location:";
            string strExpSalary = "Expected Salary:";

            // Section headings. Besides ending the header fields, they mark the start of the
            // education (strSchool), project (strPro) and self-evaluation (strAdvantage) blocks
            // that are cut out further down.
            string strInfo = "个人信息：";
            string strSelf = "Overview Of Present Occupation";
            string strInfoExp = "Career Development Intention";
            string strWorkz = "Work Experience";
            string strSchool = "Educational Experience";
            string strPro = "Project Experience";
            string strAdvantage = "Self-evaluation";
            string strMust = "Additional Info";
            string strBelong = "公司性质：";
            string strCompanySize = "公司规模：";
            string strPhone = "联系电话：";

            string strCurrentSituation = "分组目前职业概况";
            string strcurrentsalary = "目前薪资：";
            string strCurrentAdress = "Present Locus:";

            string strIntentice = "职业发展意向";
            string strWorkabiilty = "Language Ability";
            string strExtra = "附加消息";
            // No value is read after texts such as 推荐职位转发简历加入职位, 导出Word, 添加备注举报简历 or 人才测评报告. They
            // are registered only so that a block running into them ends there.
            string strZhuanfa = "推荐职位转发简历加入职位";
            string strDaoChu = "导出Word";
            string strBeiZhu = "添加备注举报简历";
            string strCeShi = "人才测评报告";
            string strTaozhao = "是否统招：";
            // Each lookup is followed directly by its Add. Only the recorded positions matter to
            // the nearest-label searches; the order of the list does not.
            int strFlagName = myGetBaseInfo.GetMatchIndex(strName, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagName, strName));
            int strFlagGender = myGetBaseInfo.GetMatchIndex(strGender, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagGender, strGender));
            int strFlagCell = myGetBaseInfo.GetMatchIndex(strCell, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagCell, strCell));
            int strFlagAge = myGetBaseInfo.GetMatchIndex(strAge, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagAge, strAge));
            int strFlagEmail = myGetBaseInfo.GetMatchIndex(strEmail, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagEmail, strEmail));
            int strFlagXueli = myGetBaseInfo.GetMatchIndex(strEducation, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagXueli, strEducation));
            int strFlagMarried = myGetBaseInfo.GetMatchIndex(strMarried, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagMarried, strMarried));
            int strFlagState = myGetBaseInfo.GetMatchIndex(strState, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagState, strState));
            int strFlagWorkyear = myGetBaseInfo.GetMatchIndex(strWorkYear, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagWorkyear, strWorkYear));
            int strFlagLocus = myGetBaseInfo.GetMatchIndex(strLocus, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagLocus, strLocus));
            int strFlagWork = myGetBaseInfo.GetMatchIndex(strWork, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagWork, strWork));
            int strFlagDept = myGetBaseInfo.GetMatchIndex(strCompanyName, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagDept, strCompanyName));
            int strFlagTitle = myGetBaseInfo.GetMatchIndex(strTitles, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagTitle, strTitles));
            int strFlagIncome = myGetBaseInfo.GetMatchIndex(strIncome, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagIncome, strIncome));
            int strFlagExpIndustry = myGetBaseInfo.GetMatchIndex(strExpIndustry, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagExpIndustry, strExpIndustry));
            int strFlagExpTitle = myGetBaseInfo.GetMatchIndex(strExpTitle, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagExpTitle, strExpTitle));
            int strFlagExpLocus = myGetBaseInfo.GetMatchIndex(strExpLocation, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagExpLocus, strExpLocation));
            int strFlagExpSalary = myGetBaseInfo.GetMatchIndex(strExpSalary, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagExpSalary, strExpSalary));
            int strFlagInfo = myGetBaseInfo.GetMatchIndex(strInfo, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagInfo, strInfo));
            int strFlagSelf = myGetBaseInfo.GetMatchIndex(strSelf, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagSelf, strSelf));
            int strFlagInfoExp = getTxt.LastIndexOf(strInfoExp);//strInfoExp这个字段会重复出现，取最后一个
            arrayListFlag.Add(new FlagItem(strFlagInfoExp, strInfoExp));
            int strFlagWorko = myGetBaseInfo.GetMatchIndex(strWorkz, getTxt);
            // When the spaced heading is missing, the unspaced "WorkExperience" is tried, and
            // strWorkz keeps whichever text was searched last, so the recorded label matches the
            // search.
            if (strFlagWorko < 0)
            {
                strWorkz = "WorkExperience";
                strFlagWorko = myGetBaseInfo.GetMatchIndex(strWorkz, getTxt);
            }
            arrayListFlag.Add(new FlagItem(strFlagWorko, strWorkz));
            int strFlagSchool = myGetBaseInfo.GetMatchIndex(strSchool, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagSchool, strSchool));
            int strFlagPro = myGetBaseInfo.GetMatchIndex(strPro, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagPro, strPro));
            int strFlagAdvantage = myGetBaseInfo.GetMatchIndex(strAdvantage, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagAdvantage, strAdvantage));
            int strFlagMust = myGetBaseInfo.GetMatchIndex(strMust, getTxt);//附加信息
            arrayListFlag.Add(new FlagItem(strFlagMust, strMust));
            // When "Additional Info" is missing, its entry is already in the list with a negative
            // position. The Chinese heading 附加信息 is then added only if it is found after position
            // 0 and after the self-evaluation heading; an occurrence at or before that heading is
            // not registered.
            if (strFlagMust < 0)
            {
                strMust = "附加信息";
                strFlagMust = myGetBaseInfo.GetMatchIndex(strMust, getTxt);
                if (strFlagMust > 0 && strFlagMust > strFlagAdvantage)
                {
                    arrayListFlag.Add(new FlagItem(strFlagMust, strMust));
                }
            }
            int strFlagBelong = myGetBaseInfo.GetMatchIndex(strBelong, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagBelong, strBelong));
            int strFlagCompanySize = myGetBaseInfo.GetMatchIndex(strCompanySize, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagCompanySize, strCompanySize));
            int strFlagPhone = myGetBaseInfo.GetMatchIndex(strPhone, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagPhone, strPhone));
            int strFlagCurrent = myGetBaseInfo.GetMatchIndex(strCurrentSituation, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagCurrent, strCurrentSituation));
            int strFlagcurrentsalary = myGetBaseInfo.GetMatchIndex(strcurrentsalary, getTxt);
            // Falls back to 目前年薪 (current annual salary) when 目前薪资 (current salary) is missing.
            // strcurrentsalary keeps whichever label was searched, and its length is used later
            // when the current-situation text is cut.
            if (strFlagcurrentsalary < 0)
            {
                strcurrentsalary = "目前年薪：";
                strFlagcurrentsalary = myGetBaseInfo.GetMatchIndex(strcurrentsalary, getTxt);
            }
            arrayListFlag.Add(new FlagItem(strFlagcurrentsalary, strcurrentsalary));
            int strFlagCurrentAdress = myGetBaseInfo.GetMatchIndex(strCurrentAdress, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagCurrentAdress, strCurrentAdress));
            int strFlagIntentice = myGetBaseInfo.GetMatchIndex(strIntentice, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagIntentice, strIntentice));
            int strFlagWorkability = myGetBaseInfo.GetMatchIndex(strWorkabiilty, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagWorkability, strWorkabiilty));
            int strFlagExtra = myGetBaseInfo.GetMatchIndex(strExtra, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagExtra, strExtra));
            int strFlagZhuanfa = myGetBaseInfo.GetMatchIndex(strZhuanfa, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagZhuanfa, strZhuanfa));
            int strFlagDaoChu = myGetBaseInfo.GetMatchIndex(strDaoChu, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagDaoChu, strDaoChu));
            int strFlagBeiZhu = myGetBaseInfo.GetMatchIndex(strBeiZhu, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagBeiZhu, strBeiZhu));
            int strFlagCeShi = myGetBaseInfo.GetMatchIndex(strCeShi, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagCeShi, strCeShi));
            int strFlagTaoZhao = myGetBaseInfo.GetMatchIndex(strTaozhao, getTxt);
            arrayListFlag.Add(new FlagItem(strFlagTaoZhao, strTaozhao));
            #endregion
            #region 工作经历
            // regex, match and group are reused by every search below, and each block reassigns
            // them before reading group[0]. When a match fails, group[0].Value is an empty string,
            // which is the not-found test used throughout.
            Regex regex = null;
            Match match = null;
            GroupCollection group = null;
            // array collects job titles and alCompany collects company names, both in document
            // order from the HTML. Work entry n is later paired with element n-1 of each list, so
            // an extra or missing element shifts the pairing of every later entry.
            System.Collections.ArrayList array = new System.Collections.ArrayList();
            ArrayList alCompany = new ArrayList();
            // blWorkCompanyTitle becomes true only when company names came from an h5 title
            // attribute or from the Word-style bold span. The second pass then splits entries at
            // the next company name and takes details from the text after the title.
            bool blWorkCompanyTitle = false;
            // The whole HTML harvest is best-effort. An exception ends it silently, and whatever
            // array and alCompany hold by then is kept.
            try
            {
                // Keyword highlight spans are stripped before matching, so that highlighting
                // inside a title does not break the patterns. The check uses > 0, so a marker at
                // position 0 does not trigger the removal.
                if (sourceHtml.IndexOf("data-selector=\"keyword_") > 0)
                {
                    sourceHtml = Regex.Replace(sourceHtml, "<span data-selector=\"keyword_.+?c-highlight\">", "");
                }
                // Double newlines are parked as "$$$$$$$$" while colour tags and bare span tags
                // are stripped. Single newlines are then deleted and the double ones restored.
                // Because "." does not match "\n", this joins each wrapped HTML line into one
                // while paragraph breaks still limit ".+".
                string tmpSource = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                tmpSource = tmpSource.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                // Each pass takes the first remaining match, then drops everything up to one
                // character past its start, so the next pass finds the following occurrence; at
                // most 20 titles are collected. The greedy ".+" runs to the last "</div>" before a
                // line break.
                for (int i = 0; i < 20; i++)
                {
                    regex = new Regex("job\\-list\\-title.+\\<\\/div\\>");
                    match = regex.Match(tmpSource);
                    group = match.Groups;
                    // A failed match leaves group[0].Value empty, which ends the harvest for this
                    // layout.
                    if (group[0].Value == "") 
                    {
                        break;
                    }
                    else
                    {
                        tmpSource = tmpSource.Substring(group[0].Index + 1, tmpSource.Length - group[0].Index - 1);
                        // parsehtml1forenglish reduces the matched markup to text. Any part up to
                        // the first ">" left in its result is then dropped, but only when that ">"
                        // is neither at position 0 nor among the last two characters.
                        string tmpstr=myClear.parsehtml1forenglish(group[0].Value);
                        int index = tmpstr.IndexOf(">");
                        if (index > 0 && index < tmpstr.Length - 2)
                        {
                            tmpstr = tmpstr.Substring(index + 1, tmpstr.Length - index - 1);
                        }
                        tmpstr=tmpstr.Replace("\t","").Trim();
                        if (tmpstr.Trim() != "")
                        {
                            // Monthly amounts of 4 or 5 digits followed by "Yuan/Month" are
                            // removed from the title, and results that are blank after trimming
                            // are not added.
                            tmpstr = Regex.Replace(tmpstr, "[0-9]{4,5}Yuan\\/Month", "").Trim();
                            array.Add(tmpstr);
                        }
                        
                    }
                }
                // Second title source, used only when the first layout gave none: h6 elements of
                // class "job-name". The allowed characters leave out most punctuation, so a title
                // containing "&" or "." does not match at all. Unlike the first layout, an empty
                // result is still added to the list.
                if (array.Count == 0)
                {
                    tmpSource = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                    tmpSource = tmpSource.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                    for (int i = 0; i < 20; i++)
                    {
                        regex = new Regex("class=\"job-name\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—\\ 0-9|\\,]+\\<\\/h6\\>");
                        match = regex.Match(tmpSource);
                        group = match.Groups;
                        if (group[0].Value == "") 
                        {
                            break;
                        }
                        else
                        {
                            tmpSource = tmpSource.Substring(group[0].Index + 1, tmpSource.Length - group[0].Index - 1);
                            string tmpstr = myClear.parsehtml1forenglish(group[0].Value);
                            int index = tmpstr.IndexOf(">");
                            if (index > 0 && index < tmpstr.Length - 2)
                            {
                                tmpstr = tmpstr.Substring(index + 1, tmpstr.Length - index - 1);
                            }
                            // Prefix labels for department (所在部门, 工作部门), subordinates (下属人数) and
                            // report-to (汇报对象) are stripped from the title.
                            array.Add(tmpstr.Replace("\t", "").Replace("所在部门：","").Replace("工作部门：","").Replace("下属人数：","").Replace("汇报对象：","").Trim());
                            
                        }
                    } 
                }
                // Third title source, for Word-style files only: bold 10pt Arial spans. The
                // pattern stops at the "<" after the text, and that character is removed from the
                // result.
                if(array.Count==0 && filename.ToLower().IndexOf(".doc")>0)
                {
                    tmpSource = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                    tmpSource = tmpSource.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                    for (int i = 0; i < 20; i++)
                    {
                        regex = new Regex("<span style=\"font-family:Arial; font-size:10pt; font-weight:bold; color:#0d0d0d\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—\\ 0-9|\\,]+\\<");
                        match = regex.Match(tmpSource);
                        group = match.Groups;
                        if (group[0].Value == "")
                        {
                            break;
                        }
                        else
                        {
                            // Matching stops once a match lies past the "Project Experience"
                            // heading, or past "Educational Experience" when there is no project
                            // heading, so bold text in later sections is not read as a title. Both
                            // positions are measured in the same, already shortened tmpSource, and
                            // a heading at position 0 disables the check.
                            int index2 = tmpSource.IndexOf("Project Experience");
                            if (index2 < 0) { index2 = tmpSource.IndexOf("Educational Experience"); }
                            if (index2 > 0 && group[0].Index > index2)
                            {
                                break;
                            }
                            tmpSource = tmpSource.Substring(group[0].Index + 1, tmpSource.Length - group[0].Index - 1);
                            string tmpstr = myClear.parsehtml1forenglish(group[0].Value);
                            index2 = tmpstr.IndexOf(">");
                            if (index2 > 0 && index2 < tmpstr.Length - 2)
                            {
                                tmpstr = tmpstr.Substring(index2 + 1, tmpstr.Length - index2 - 1);
                            }
                            array.Add(tmpstr.Replace("\t", "").Replace("<", "").Replace("工作部门：", "").Replace("下属人数：", "").Replace("汇报对象：", "").Trim());

                        }
                    }
                }
                // Company names are harvested separately from titles, from a freshly cleaned copy
                // of the HTML, with at most 10 passes.
                tmpSource = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                tmpSource = tmpSource.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                for (int i = 0; i < 10; i++)
                {
                    // The comp-name pattern allows only Latin letters, digits, brackets, slashes,
                    // hyphens, spaces, dots and commas, so a name containing Chinese characters is
                    // not matched by this layout.
                    regex = new Regex("\\<span\\ class=\"comp\\-name\"\\>[a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\.\\,]+\\<\\/span\\>");
                    match = regex.Match(tmpSource);
                    group = match.Groups;
                    if (group[0].Value == "") 
                    {
                        break;
                    }
                    else
                    {
                        int index2 = tmpSource.IndexOf("Project Experience");
                        if (index2 < 0) { index2 = tmpSource.IndexOf("Educational Experience"); }
                        if (index2 > 0 && group[0].Index > index2)
                        {
                            break;
                        }
                        tmpSource = tmpSource.Substring(group[0].Index + 1, tmpSource.Length - group[0].Index - 1);
                        string tmpstrc = group[0].Value;
                        // Only the span tags are removed; a name that is blank after trimming is
                        // skipped.
                        tmpstrc = tmpstrc.Replace("<span class=\"comp-name\">", "").Replace("</span>", "");
                        if (tmpstrc.Trim() != "")
                        {
                            alCompany.Add(tmpstrc);
                        }
                    }
                }
                // Fallback company source: the title attribute of h5 elements of class "ellipsis".
                // Its allowed characters also include Chinese, "&", ":" and a few typographic
                // characters.
                if (alCompany.Count == 0)
                {
                    tmpSource = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                    tmpSource = tmpSource.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                    for (int i = 0; i < 20; i++)
                    {
                        regex = new Regex("\\<h5\\ class=\"ellipsis\"\\ title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\.\\,’é&:]+\"\\>");
                        match = regex.Match(tmpSource);
                        group = match.Groups;
                        if (group[0].Value == "") 
                        {
                            break;
                        }
                        else
                        {
                            int index2 = tmpSource.IndexOf("Project Experience");
                            if (index2 < 0) { index2 = tmpSource.IndexOf("Educational Experience"); }
                            if (index2 > 0 && group[0].Index > index2)
                            {
                                break;
                            }
                            tmpSource = tmpSource.Substring(group[0].Index + 1, tmpSource.Length - group[0].Index - 1);
                            string tmpstrc = group[0].Value;
                            // A second pattern pulls just the title="…" part out of the matched
                            // tag, and the attribute name and quotes are then removed. Each name
                            // found this way sets blWorkCompanyTitle.
                            regex = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\.\\,’é&:]+\"");
                            match = regex.Match(tmpstrc);
                            group = match.Groups;
                            if (group[0].Value != "")
                            {
                                alCompany.Add(group[0].Value.Replace("title=", "").Replace("\"", ""));
                                blWorkCompanyTitle = true;
                            }
                        }
                    } 
                }
                // Word-style fallback for companies: bold Arial spans without a font size. These
                // differ from the 10pt title spans above only by the missing font-size, and each
                // hit sets blWorkCompanyTitle.
                if (alCompany.Count == 0 && filename.ToLower().IndexOf(".doc") > 0)
                {
                    tmpSource = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("</font>", "").Replace("<span>", "").Replace("</span>", "");
                    tmpSource = tmpSource.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                    for (int i = 0; i < 20; i++)
                    {
                        regex = new Regex("\\<span style=\"font-family:Arial; font-weight:bold; color:#0d0d0d\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\.\\,’é&:]+\\<");
                        match = regex.Match(tmpSource);
                        group = match.Groups;
                        if (group[0].Value == "")
                        {
                            break;
                        }
                        else
                        {
                            int index2 = tmpSource.IndexOf("Project Experience");
                            if (index2 < 0) { index2 = tmpSource.IndexOf("Educational Experience"); }
                            if (index2 > 0 && group[0].Index > index2)
                            {
                                break;
                            }
                            tmpSource = tmpSource.Substring(group[0].Index + 1, tmpSource.Length - group[0].Index - 1);
                            string tmpstrc = group[0].Value;
                            // The opening tag is removed by a regex and the closing "<" by a plain
                            // Replace, which leaves the bare name.
                            tmpstrc = Regex.Replace(tmpstrc, "\\<span style=\"font-family:Arial; font-weight:bold; color:#0d0d0d\"\\>", "").Replace("<","");
                            alCompany.Add(tmpstrc);
                            blWorkCompanyTitle = true;

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
            // First text-based pass over work history. It works only when the heading is followed
            // directly by the marker 搜索同事 (search colleagues) and a four-digit number, and it
            // splits entries at that same marker.
            try
            {
                #region 工作经历

                // starti is the number of characters skipped from the start of the matched
                // heading. With 8, the work text starts at "erience" inside "Work Experience", and
                // that remainder is removed below together with the marker (7 + 4 = 11
                // characters). The variant with a colleague-certification count (同事认证) between
                // heading and marker uses 14.
                int starti = 8;
                int intWorkIndex = myGetBaseInfo.GetMatchIndex("Work Experience搜索同事[0-9]{4}", getTxt);
                if (intWorkIndex < 0)
                {
                    intWorkIndex = myGetBaseInfo.GetMatchIndex("Work Experience同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                    starti = 14;
                }
                int strWorkEnd = -1;
                // For Word-style files a "Project Experience" heading followed by a year is
                // preferred as the end of the block; if there is none, the plain heading is used.
                if (filename.ToLower().IndexOf(".doc") > 0)
                {
                    strWorkEnd = myGetBaseInfo.GetMatchIndex("Project Experience[0-9]{4}", getTxt);
                    if (strWorkEnd < 0)
                    {
                        strWorkEnd = myGetBaseInfo.GetMatchIndex("Project Experience", getTxt);
                    }
                }
                else
                {
                    strWorkEnd = myGetBaseInfo.GetMatchIndex("Project Experience", getTxt);
                }
                int intSchoolIndex = myGetBaseInfo.GetMatchIndex(strSchool, getTxt);
                string tmpWork = "";
                // The block runs from the skipped start to the project heading, or to the
                // education heading when there is no project heading, and both need a start above
                // 0. If neither applies, tmpWork stays empty and this pass adds no entries. A span
                // of negative length throws, which ends the pass through the catch below.
                if (intWorkIndex > 0 && strWorkEnd > 0)
                {
                    tmpWork = getTxt.Substring(intWorkIndex + starti, strWorkEnd - intWorkIndex - starti);
                    // Removes "erience搜索同事", the 11 characters left over by starti 8.
                    if (tmpWork.IndexOf("erience搜索同事") == 0)
                    {
                        tmpWork = tmpWork.Substring(11, tmpWork.Length - 11);
                    }
                }
                else if (intWorkIndex > 0 && intSchoolIndex > 0)
                {
                    tmpWork = getTxt.Substring(intWorkIndex + starti, intSchoolIndex - intWorkIndex - starti);
                }
                // PDept takes the first 所在部门 (department) value in the block: 2 to 30 letters,
                // Chinese characters or brackets. A following 工作职责和业绩 (responsibilities and
                // achievements) heading is removed in case the run swallowed it.
                if (tmpWork.Trim() != "")
                {
                    regex = new Regex("所在部门：[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)]{2,30}");
                    match = regex.Match(tmpWork);
                    group = match.Groups;
                    if (group[0].Value != "")
                    {
                        PDept = group[0].Value.Trim().Replace("所在部门：", "").Replace("工作职责和业绩", "");
                    }
                }
                // The first monthly amount in the block becomes PannualSalary, in ten-thousands
                // per year with integer division. "15000元/月" gives 15000 × 12 / 10000 = 18, and
                // 8500 gives 10.
                if (tmpWork.Trim() != "")
                {
                    regex = new Regex("[0-9]+元\\/月");
                    match = regex.Match(tmpWork);
                    group = match.Groups;
                    if (group[0].Value != "")
                    {
                        PannualSalary = group[0].Value.Replace("元/月", "");
                        if (GetBaseInfo.IsNum(PannualSalary))
                        {
                            PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 12 / 10000);
                        }
                    }
                }
                // The block cut at the education heading has not yet lost its leading remainder,
                // so the same removal is repeated here.
                if (tmpWork.IndexOf("erience搜索同事") == 0)
                {
                    tmpWork = tmpWork.Substring(11, tmpWork.Length - 11);
                }
                // alWork is replaced with a new list, so entries left from an earlier call are
                // discarded before this pass adds its own.
                alWork = new ArrayList();
                
                // Each iteration cuts one entry off the front of tmpWork. intWorkAdd counts
                // iterations from 1, stops after 10, and indexes array and alCompany, so entry n
                // is paired with the n-th harvested title and company.
                int intWorkAdd = 0;
                while (tmpWork.Trim() != "")
                {
                    intWorkAdd = intWorkAdd + 1;
                    if (intWorkAdd > 10)
                    {
                        break;
                    }
                    ArrayList arrayListFlagWork = new ArrayList();
                    TWork twork = new TWork();
                    // Entries are split at 搜索同事, and the marker's four characters are dropped.
                    // When the marker is missing or at position 0, all the remaining text becomes
                    // the final entry.
                    int tmpIndex = tmpWork.IndexOf("搜索同事");
                    string tmpOne = "";
                    if (tmpIndex > 0)
                    {
                        tmpOne = tmpWork.Substring(0, tmpIndex);
                        tmpWork = tmpWork.Substring(tmpIndex + 4, tmpWork.Length - tmpIndex - 4);
                    }
                    else
                    {
                        tmpOne = tmpWork;
                        tmpWork = "";
                    }
                    // The two date flags mark where the date range starts and where its end date
                    // starts. Their label strings are never searched for; only their lengths are
                    // used, to step past the date when a company or title is cut out next to it.
                    // When no date matches, both labels stay empty with index 0.
                    string strWorkFlag1 = "";
                    string strWorkFlag2 = "";
                    int strWorkFlag1Index = 0;
                    int strWorkFlag2Index = 0;
                    // An open-ended "YYYY.MM - To present" is tried first, then a closed "YYYY.MM
                    // - YYYY.MM". For a closed range the begin is the first 7 characters and the
                    // end starts at character 10, after the 10-character "YYYY.MM - " prefix. The
                    // matched text is 17 characters long, while the flag label recorded for it has
                    // 15.
                    regex = new Regex("[0-9]{4}\\.[0-9]{2}\\ \\-\\ To\\ present");
                    match = regex.Match(tmpOne);
                    group = match.Groups;
                    if (group[0].Value == "")
                    {
                        regex = new Regex("[0-9]{4}\\.[0-9]{2}\\ \\-\\ [0-9]{4}\\.[0-9]{2}");
                        match = regex.Match(tmpOne);
                        group = match.Groups;
                        if (group[0].Value != "")
                        {
                            twork.strBegin = group[0].Value.Substring(0, 7);
                            twork.strEnd = group[0].Value.Substring(10, group[0].Value.Length - 10);
                            strWorkFlag1 = "2011.04-2011.04";
                            strWorkFlag1Index = group[0].Index;
                            arrayListFlagWork.Add(new FlagItem(strWorkFlag1Index, strWorkFlag1));
                            strWorkFlag2 = "-2011.04";
                            // The end-date index is searched in tmpOne after its first 15 characters
                            // and then shifted back to a position in tmpOne.
                            strWorkFlag2Index = tmpOne.Substring(15, tmpOne.Length - 15).IndexOf("-" + twork.strEnd);
                            if (strWorkFlag2Index >= 0) strWorkFlag2Index = strWorkFlag2Index + 15;
                            arrayListFlagWork.Add(new FlagItem(strWorkFlag2Index, strWorkFlag2));
                        }
                    }
                    else
                    {
                        // An open-ended range stores 至今 (until now) as its end. Its end flag is
                        // searched as "-至今" after the first 10 characters, and the found index
                        // stays relative to that shorter text. It is -1 unless "-至今" occurs there,
                        // and the title then comes from the pattern cascade below.
                        twork.strBegin = group[0].Value.Substring(0, 7);
                        twork.strEnd = "至今";
                        strWorkFlag1 = "2011.04-至今";
                        strWorkFlag1Index = group[0].Index;
                        arrayListFlagWork.Add(new FlagItem(strWorkFlag1Index, strWorkFlag1));
                        strWorkFlag2 = "-至今";
                        strWorkFlag2Index = tmpOne.Substring(10, tmpOne.Length - 10).IndexOf("-至今");
                        arrayListFlagWork.Add(new FlagItem(strWorkFlag2Index, strWorkFlag2));
                    }

                    //公司名称开始==
                    string strCompanyBegin = "(1";
                    // Per-entry labels follow. Their positions in tmpOne act as end boundaries for
                    // the company, city and title spans, in the same nearest-later-label way as
                    // arrayListFlag. An opening bracket followed by a digit is preferred as a
                    // boundary; any "(" is the fallback.
                    int strCompanyBeginIndex = myGetBaseInfo.GetMatchIndex("\\([0-9]{1}", tmpOne);
                    if (strCompanyBeginIndex < 0)
                    {
                        strCompanyBegin = "(";
                        strCompanyBeginIndex = tmpOne.IndexOf(strCompanyBegin);
                    }
                    arrayListFlagWork.Add(new FlagItem(strCompanyBeginIndex, strCompanyBegin));
                    // 汇报对象 is the report-to label. It also starts the detail text when there is no
                    // responsibilities label.
                    string strCompanyBelongTo = "汇报对象：";
                    int strCompanyBelongIndex = tmpOne.IndexOf(strCompanyBelongTo);
                    arrayListFlagWork.Add(new FlagItem(strCompanyBelongIndex, strCompanyBelongTo));
                    // English entry labels for subordinates count, area and department. Area also
                    // bounds and supplies the city below.
                    string strSub = "Subordinates Num:";
                    int strSubIndex = tmpOne.IndexOf(strSub);
                    arrayListFlagWork.Add(new FlagItem(strSubIndex, strSub));
                    string strAreaFlag = "Area:";
                    int strAreaIndex = tmpOne.IndexOf(strAreaFlag);
                    arrayListFlagWork.Add(new FlagItem(strAreaIndex, strAreaFlag));
                    string strDepartmentFlag = "Department:";
                    int strDepartmentIndex = tmpOne.IndexOf(strDepartmentFlag);
                    arrayListFlagWork.Add(new FlagItem(strDepartmentIndex, strDepartmentFlag));
                    // 工作职责 (responsibilities) and 工作业绩 (achievements) labels. A responsibilities
                    // label after position 0 is the preferred start of the detail text.
                    string strWorkResult = "工作职责：";
                    int strWorkResultIndex = tmpOne.IndexOf(strWorkResult);
                    arrayListFlagWork.Add(new FlagItem(strWorkResultIndex, strWorkResult));
                    string strWorkDescription = "工作业绩：";
                    int strWorkDescriptionIndex = tmpOne.IndexOf(strWorkDescription);
                    arrayListFlagWork.Add(new FlagItem(strWorkDescriptionIndex, strWorkDescription));
                    string strWorkDescriptionEnglish = "Responsibilities & Achievement:";
                    int strWorkDescriptionIndex2 = tmpOne.IndexOf(strWorkDescriptionEnglish);
                    arrayListFlagWork.Add(new FlagItem(strWorkDescriptionIndex2, strWorkDescriptionEnglish));
                    // Harvested HTML values come first: entry n gets alCompany[n-1] and array[n-1]
                    // when those lists are long enough. The text-based fallbacks below run only
                    // for what is still blank.
                    if (intWorkAdd <= alCompany.Count)
                    {
                        twork.strCompany = alCompany[intWorkAdd - 1].ToString();
                    }
                    if (intWorkAdd <= array.Count)
                    {
                        twork.strTitle = array[intWorkAdd - 1].ToString();
                    }
                    // Company fallback: the text from just after the date range to the nearest
                    // later label, skipping the 15-character flag length plus 2. For a date at 0
                    // and the next label at 30, this takes characters 17 to 29. When no date
                    // matched, the index is 0 and the label empty, so the span starts at character
                    // 2. Colons are removed.
                    if (twork.strCompany.Trim() == "" && strWorkFlag1Index >= 0)
                    {
                        int intSearchFirstC = 1000000;
                        foreach (FlagItem fi in arrayListFlagWork)
                        {
                            if (fi.Index > strWorkFlag1Index && fi.Index < intSearchFirstC)
                            {
                                intSearchFirstC = fi.Index;
                                string str = fi.Value;
                            }
                        }
                        // With no later label, intSearchFirstC stays 1000000, the span is longer
                        // than getTxt, and nothing is taken.
                        if (intSearchFirstC - strWorkFlag1Index - strWorkFlag1.Length < getTxt.Length && intSearchFirstC - strWorkFlag1Index - strWorkFlag1.Length - 2 > 0)
                        {
                            twork.strCompany = tmpOne.Substring(strWorkFlag1Index + strWorkFlag1.Length + 2, intSearchFirstC - strWorkFlag1Index - strWorkFlag1.Length - 2).Replace("：", "").Replace(":", "");
                        }
                    }
                    // The city is the text after "Area:" up to the next label, with colons and "|"
                    // removed.
                    if (strAreaIndex >= 0)
                    {
                        int intSearchFirstC = 1000000;
                        foreach (FlagItem fi in arrayListFlagWork)
                        {
                            if (fi.Index > strAreaIndex && fi.Index < intSearchFirstC)
                            {
                                intSearchFirstC = fi.Index;
                                string str = fi.Value;
                            }
                        }
                        if (intSearchFirstC - strAreaIndex - strAreaFlag.Length < getTxt.Length)
                        {
                            twork.strCity = tmpOne.Substring(strAreaIndex + strAreaFlag.Length, intSearchFirstC - strAreaIndex - strAreaFlag.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                        }
                    }
                    // Title fallbacks for entries without a harvested title. With an end-date
                    // flag, the title is the text after the end date up to the next label, with
                    // any "begin-end" copy and any 4 to 6 digit monthly amount removed.
                    if (twork.strTitle.Trim() == "")
                    {
                        if (strWorkFlag2Index > 0)
                        {
                            int intSearchFirstT = 1000000;
                            foreach (FlagItem fi in arrayListFlagWork)
                            {
                                if (fi.Index > strWorkFlag2Index && fi.Index < intSearchFirstT)
                                {
                                    intSearchFirstT = fi.Index;
                                    string str = fi.Value;
                                }
                            }
                            if (intSearchFirstT - strWorkFlag2Index - strWorkFlag2.Length < getTxt.Length)
                            {
                                twork.strTitle = tmpOne.Substring(strWorkFlag2Index + strWorkFlag2.Length, intSearchFirstT - strWorkFlag2Index - strWorkFlag2.Length).Replace(twork.strBegin + "-" + twork.strEnd, "");
                                twork.strTitle = Regex.Replace(twork.strTitle, "[0-9]{4,6}元/月", "");
                            }
                        }
                        else
                        {
                            // Without an end-date flag, the harvested title is tried again. After
                            // that a cascade of patterns runs over tmpOne, and each pattern runs
                            // only while the title is still blank.
                            if (array.Count > 0 && array.Count >= intWorkAdd)
                            {
                                twork.strTitle = array[intWorkAdd - 1].ToString();
                            }
                            if (twork.strTitle.Trim() == "")
                            {
                                // Looks for a title between a headcount and 下属人数 (subordinates).
                                // The match starts at the 人 that ends a count such as "100人以上"
                                // (100 or more people). That first character is dropped unless the
                                // match starts with 人力 or 人事, HR words that can begin a title.
                                // "人以上销售经理下属人数：" loses "人", then the label and "以上", leaving
                                // "销售经理".
                                regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                match = regex.Match(tmpOne);
                                group = match.Groups;
                                if (group[0].Value != "")
                                {
                                    string tmpStr = group[0].Value.Trim();
                                    if (tmpStr.IndexOf("人力") != 0 && tmpStr.IndexOf("人事") != 0)
                                    {
                                        tmpStr = tmpStr.Substring(1, tmpStr.Length - 1);
                                    }
                                    tmpStr = tmpStr.Replace("下属人数：", "").Replace("以上", "");
                                    twork.strTitle = tmpStr;
                                }
                                else
                                {
                                    // Same idea, but the title is followed by a monthly amount
                                    // instead of the subordinates label. The amount and 以上 are
                                    // removed.
                                    regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        string tmpStr = group[0].Value.Trim();
                                        if (tmpStr.IndexOf("人力") != 0 && tmpStr.IndexOf("人事") != 0)
                                        {
                                            tmpStr = tmpStr.Substring(1, tmpStr.Length - 1);
                                        }
                                        twork.strTitle = Regex.Replace(tmpStr, "[0-9]+元\\/月", "").Replace("以上", "");
                                    }
                                    else
                                    {
                                        // GetLiepinCVIndustry supplies strings that are tried in
                                        // order as the text directly before the title. The first
                                        // one that matches wins and is removed from the result.
                                        // Each string is inserted into the pattern unescaped, so
                                        // any regex characters in it act as pattern syntax.
                                        foreach (string tmpstr in GetLiepinCVIndustry())
                                        {
                                            regex = new Regex(tmpstr + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}下属人数：");
                                            match = regex.Match(tmpOne);
                                            group = match.Groups;
                                            if (group[0].Value != "")
                                            {
                                                twork.strTitle = group[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(tmpstr, "");
                                                break;
                                            }
                                        }
                                        if (twork.strTitle.Trim() == "")
                                        {
                                            // Without a known prefix, up to 30 allowed characters
                                            // before 下属人数 become the title. The run is greedy, so
                                            // it can include text that comes before the title
                                            // itself.
                                            regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                            match = regex.Match(tmpOne);
                                            group = match.Groups;
                                            if (group[0].Value != "")
                                            {
                                                string tmpStr = group[0].Value.Trim();
                                                tmpStr = tmpStr.Replace("下属人数：", "");
                                                twork.strTitle = tmpStr;
                                            }   
                                        }
                                        // Industry prefixes are tried again, this time with the
                                        // title followed by a monthly amount, which is then
                                        // removed.
                                        if (twork.strTitle.Trim() == "")
                                        {
                                            foreach (string tmpstr in GetLiepinCVIndustry())
                                            {
                                                regex = new Regex(tmpstr + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}[0-9]+元\\/月");
                                                match = regex.Match(tmpOne);
                                                group = match.Groups;
                                                if (group[0].Value != "")
                                                {
                                                    twork.strTitle = group[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(tmpstr, "");
                                                    twork.strTitle = Regex.Replace(twork.strTitle, "[0-9]+元\\/月", "");
                                                    break;
                                                }
                                            }
                                        }
                                        // The text before a monthly amount, then the headcount
                                        // pattern before 汇报对象 (report-to), are the last patterns
                                        // in this branch.
                                        if (twork.strTitle.Trim() == "")
                                        {
                                            regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                            match = regex.Match(tmpOne);
                                            group = match.Groups;
                                            if (group[0].Value != "")
                                            {
                                                string tmpStr = group[0].Value.Trim();
                                                twork.strTitle = Regex.Replace(tmpStr, "[0-9]+元\\/月", "");
                                            }
                                        }
                                        if (twork.strTitle.Trim() == "")
                                        {
                                            regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：");
                                            match = regex.Match(tmpOne);
                                            group = match.Groups;
                                            if (group[0].Value != "")
                                            {
                                                string tmpStr = group[0].Value.Trim();
                                                if (tmpStr.IndexOf("人力") != 0 && tmpStr.IndexOf("人事") != 0)
                                                {
                                                    tmpStr = tmpStr.Substring(1, tmpStr.Length - 1);
                                                }
                                                tmpStr = tmpStr.Replace("汇报对象：", "").Replace("以上", "");
                                                twork.strTitle = tmpStr;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Whichever path ran, a title that is still blank gets an industry-prefix
                    // pattern ending at any full-width colon. That colon is the first following
                    // Chinese label, which is then stripped.
                    if (twork.strTitle.Trim() == "")
                    {
                        foreach (string tmpstr in GetLiepinCVIndustry())
                        {
                            regex = new Regex(tmpstr + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                            match = regex.Match(tmpOne);
                            group = match.Groups;
                            if (group[0].Value != "")
                            {
                                twork.strTitle = group[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(tmpstr, "");
                                break;
                            }
                        }
                    }
                    if (twork.strTitle.Trim() == "" && array.Count > 0 && array.Count > intWorkAdd - 1)
                    {
                        twork.strTitle = array[intWorkAdd - 1].ToString();
                    }
                    // Last text fallbacks: the 2 to 40 characters before the report-to,
                    // subordinates, area (所在地区) or department label, tried in that order. The
                    // department pattern needs a space directly before 所在部门.
                    if (twork.strTitle.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}汇报对象：");
                        match = regex.Match(tmpOne);
                        group = match.Groups;
                        if (group[0].Value != "")
                        {
                            string tmpStr = group[0].Value.Trim();
                            twork.strTitle = tmpStr.Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                        }
                        if (twork.strTitle.Trim() == "")
                        {
                            regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}下属人数：");
                            match = regex.Match(tmpOne);
                            group = match.Groups;
                            if (group[0].Value != "")
                            {
                                string tmpStr = group[0].Value.Trim();
                                twork.strTitle = tmpStr.Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                            }
                        }
                        if (twork.strTitle.Trim() == "")
                        {
                            regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}所在地区：");
                            match = regex.Match(tmpOne);
                            group = match.Groups;
                            if (group[0].Value != "")
                            {
                                string tmpStr = group[0].Value.Trim();
                                twork.strTitle = tmpStr.Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                            }
                        }
                        if (twork.strTitle.Trim() == "")
                        {
                            regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} 所在部门：");
                            match = regex.Match(tmpOne);
                            group = match.Groups;
                            if (group[0].Value != "")
                            {
                                string tmpStr = group[0].Value.Trim();
                                twork.strTitle = tmpStr.Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("所在部门：", "");
                            }
                        }
                    }
                    //工作职责内容===
                    if (strWorkResultIndex > 0)
                    {
                        // The detail is the rest of the entry, starting at the first label found
                        // in this order: responsibilities, report-to, subordinates, area, then the
                        // English responsibilities label, and each must lie after position 0.
                        // Breaks follow 。, ； and ;, and precede section labels and list markers
                        // 1：–9：, 1、–9、 and A、–L、, so a run-on paragraph becomes one item per line.
                        twork.strDetail = tmpOne.Substring(strWorkResultIndex, tmpOne.Length - strWorkResultIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                    }
                    else if (strCompanyBelongIndex > 0)
                    {
                        // Same line-breaking transform; only the starting label differs.
                        twork.strDetail = tmpOne.Substring(strCompanyBelongIndex, tmpOne.Length - strCompanyBelongIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                    }
                    else if (strSubIndex > 0)
                    {
                        // For this branch "&amp;" in the English label is decoded first. "." also
                        // ends a line here, and "?" is dropped.
                        twork.strDetail = tmpOne.Substring(strSubIndex, tmpOne.Length - strSubIndex).Replace("Responsibilities &amp; Achievement:", "\r\nResponsibilities & Achievement:").Replace(".", ".\r\n").Replace("?", "").Replace("Project Management：", "\r\nProject Management：").Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                    }
                    else if (strAreaIndex > 0)
                    {
                        // Same transform, starting at the area label.
                        twork.strDetail = tmpOne.Substring(strAreaIndex, tmpOne.Length - strAreaIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                    }
                    else if (strWorkDescriptionIndex2 > 0)
                    {
                        // Same transform, starting at the English responsibilities label.
                        twork.strDetail = tmpOne.Substring(strWorkDescriptionIndex2, tmpOne.Length - strWorkDescriptionIndex2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                    }

                    // An entry is kept only if it has a company or a title. A dropped entry still
                    // advances intWorkAdd, so later entries keep the list positions that match
                    // their place in the text.
                    if (twork.strCompany.Trim() != "" || twork.strTitle.Trim() != "")
                    {
                        if (twork.strDetail.Trim() != "")
                        {
                            // Breaks added before 1、, （1）, 1。 and the responsibilities headings
                            // can leave empty lines, so "\r\n\r\n" is replaced twice. Each pass
                            // halves a run of breaks: four in a row become one, while five become
                            // two.
                            twork.strDetail = twork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").Replace("工作职责和业绩：", "\r\n工作职责和业绩：\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                        if (twork.strTitle.Trim() != "")
                        {
                            // Durations such as "(2年3个月)" (2 years 3 months) or "(8个月)" are
                            // removed, including forms that lost their opening bracket. Monthly
                            // amounts and 更多 (more) are removed as well.
                            twork.strTitle = Regex.Replace(twork.strTitle, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                            twork.strTitle = Regex.Replace(twork.strTitle, "\\([0-9]{1,2}个月\\)", "");
                            twork.strTitle = Regex.Replace(twork.strTitle, "[0-9]{0,1}年[0-9]{1,2}个月\\)", "");
                            twork.strTitle = Regex.Replace(twork.strTitle, "[0-9]{0,1}个月\\)", "");
                            twork.strTitle = Regex.Replace(twork.strTitle, "[0-9]{4,7}元\\/月", "");
                            twork.strTitle = twork.strTitle.Replace("更多", "");
                        }
                        // A title longer than 50 characters is replaced by the keyword
                        // GetWorkInfoTitleIndex finds in it, and is kept as it is when none is
                        // found.
                        if (twork.strTitle.Trim().Length > 50)
                        {
                            string strKeyWords = "";
                            GetWorkInfoTitleIndex(twork.strTitle, ref strKeyWords);
                            if (strKeyWords.Trim() != "")
                            {
                                twork.strTitle = strKeyWords;
                            }
                        }
                        // A blank title is filled by GetWorkInfoTitleIndex from the whole entry
                        // text, and FormatCompanyDetailEnglish finishes any non-empty detail.
                        if (twork.strTitle.Trim() == "")
                        {
                            GetWorkInfoTitleIndex(tmpOne, ref twork.strTitle);
                        }
                        if (twork.strDetail.Trim() != "") twork.strDetail = FormatCompanyDetailEnglish(twork.strDetail);
                        alWork.Add(twork);
                    }                   

                    // An empty tmpWork means the entry just handled was the last one.
                    if (tmpWork == "")
                    {
                        break;
                    }
                }
                #endregion
            }
            catch (System.Exception ex)
            {
            }
            // intBlWork5 becomes 1 once company names are found in filter-zone spans. It then
            // changes how entries are split and titles are found, and it is passed on to the
            // education and project parsers.
            int intBlWork5 = 0;
            #region 工作经历
            // Second, broader pass, run only when the first pass kept no entries. It accepts more
            // heading forms, can harvest company names from other HTML layouts, and splits entries
            // by dates or by the next company name instead of by 搜索同事.
            if (alWork.Count == 0)
            {
                try
                {
                    // Heading forms are tried from most to least specific: with the 搜索同事 marker,
                    // with the colleague-certification count, followed by a year, followed by the
                    // first harvested company (only when names came from title attributes),
                    // followed by a full-width colon, and finally the bare heading.
                    int intWorkIndex = myGetBaseInfo.GetMatchIndex("Work Experience搜索同事[0-9]{4}", getTxt);
                    if (intWorkIndex < 0)
                    {
                        intWorkIndex = myGetBaseInfo.GetMatchIndex("Work Experience同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                    }
                    if (intWorkIndex < 0)
                    {
                        intWorkIndex = myGetBaseInfo.GetMatchIndex("Work Experience[0-9]{4}", getTxt);
                    }
                    if (intWorkIndex < 0)
                    {
                        if (blWorkCompanyTitle && alCompany.Count > 0)
                        {
                            intWorkIndex = getTxt.IndexOf("Work Experience" + alCompany[0].ToString());
                        }
                    }
                    if (intWorkIndex < 0)
                    {
                        intWorkIndex = myGetBaseInfo.GetMatchIndex("Work Experience：", getTxt);
                    }
                    if (intWorkIndex < 0)
                    {
                        intWorkIndex = myGetBaseInfo.GetMatchIndex("Work Experience", getTxt);
                        // Only when the bare heading matched does the code try more HTML layouts
                        // for company names. It uses a copy of the HTML with every space removed,
                        // which is why the span pattern below reads "spanclass".
                        if (intWorkIndex > 0)
                        {
                            try
                            {
                                string sourceHtml2 = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("</font>", "");
                                // intSchool is the position of the first heading found among
                                // project, Language Ability, 语言/技能 (language/skills) and 附加信息
                                // (additional info). A match beyond it ends the harvest.
                                int intSchool = sourceHtml.IndexOf("Project Experience");
                                if (intSchool < 0)
                                {
                                    intSchool = sourceHtml.IndexOf("Language Ability");
                                }
                                if (intSchool < 0)
                                {
                                    intSchool = sourceHtml.IndexOf("语言/技能");
                                }
                                if (intSchool < 0)
                                {
                                    intSchool = sourceHtml.IndexOf("附加信息");
                                }
                                if (alCompany.Count == 0)
                                {
                                    for (int i = 0; i < 20; i++)
                                    {
                                        // Matches "<strong>" followed by a name and a four-digit
                                        // year. The last four characters and the tag are removed,
                                        // leaving the name.
                                        regex = new Regex("\\<strong\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+[0-9]{4}");
                                        match = regex.Match(sourceHtml2);
                                        group = match.Groups;
                                        if (group[0].Value.Trim() == "")
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            if (intSchool > 0 && group[0].Index > intSchool)
                                            {
                                                break;
                                            }
                                            string tmpstrc = group[0].Value;
                                            tmpstrc = tmpstrc.Substring(0, tmpstrc.Length - 4).Replace("<strong>", "");
                                            alCompany.Add(tmpstrc);
                                            // The copy is advanced 3 characters past the match
                                            // start, so the next pass finds the next occurrence.
                                            sourceHtml2 = sourceHtml2.Substring(group[0].Index + 3, sourceHtml2.Length - group[0].Index - 3);

                                        }
                                    }
                                }

                                if (alCompany.Count == 0)
                                {
                                    sourceHtml2 = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("</font>", "");
                                    for (int i = 0; i < 20; i++)
                                    {
                                        // intBlWork5 is set on the first filter-zone match, even
                                        // when that match is then rejected by the heading limit.
                                        regex = new Regex("\\<spanclass=\"filter-zone\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+\\<\\/span\\>");
                                        match = regex.Match(sourceHtml2);
                                        group = match.Groups;
                                        if (group[0].Value.Trim() == "")
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            intBlWork5 = 1;
                                            if (intSchool > 0 && group[0].Index > intSchool)
                                            {
                                                break;
                                            }
                                            string tmpstrc = group[0].Value;
                                            tmpstrc = Regex.Replace(tmpstrc, "\\<spanclass=\"filter-zone\"\\>", "");
                                            tmpstrc = Regex.Replace(tmpstrc, "\\<\\/span\\>", "");
                                            alCompany.Add(tmpstrc);
                                            sourceHtml2 = sourceHtml2.Substring(group[0].Index + 3, sourceHtml2.Length - group[0].Index - 3);
                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex5)
                            {
                            }
                        }
                    }
                    // When a heading was found, starti 4 skips "Work", so the block starts with "
                    // Experience", 11 characters that are removed further down. When none was
                    // found, the block starts at the first open-ended date range, and starti 0
                    // keeps that date.
                    int starti = 4;
                    if (intWorkIndex < 0)
                    {
                        intWorkIndex = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}\\ To\\ present", getTxt);
                        if (intWorkIndex < 0)
                        {
                            intWorkIndex = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}\\ To\\ present", getTxt);
                        }
                        if (intWorkIndex < 0)
                        {
                            intWorkIndex = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\-]{1,2}\\ To\\ present", getTxt);
                        }
                        if (intWorkIndex > 0)
                        {
                            starti = 0;
                        }
                    }
                    int strWorkEnd = -1;
                    if (filename.ToLower().IndexOf(".doc") > 0)
                    {
                        strWorkEnd = myGetBaseInfo.GetMatchIndex("Project Experience[0-9]{4}", getTxt);
                        if (strWorkEnd < 0)
                        {
                            strWorkEnd = myGetBaseInfo.GetMatchIndex("Project Experience", getTxt);
                        }

                    }
                    else
                    {
                        // For files that are not Word-style, "Project Experience：" with a
                        // full-width colon is tried first as the end of the block.
                        strWorkEnd = myGetBaseInfo.GetMatchIndex("Project Experience：", getTxt);
                        if (strWorkEnd < 0)
                        {
                            strWorkEnd = myGetBaseInfo.GetMatchIndex("Project Experience", getTxt);
                        }

                    }
                    int intSchoolIndex = myGetBaseInfo.GetMatchIndex("Educational Experience：", getTxt);
                    if (intSchoolIndex < 0)
                    {
                        intSchoolIndex = myGetBaseInfo.GetMatchIndex("Educational Experience", getTxt);
                    }
                    // intSelfIndex is the first found of 职业意向 (career intention), Language
                    // Ability, Self-evaluation or Additional Info. It is the last-resort end of
                    // the block.
                    int intSelfIndex = myGetBaseInfo.GetMatchIndex("职业意向", getTxt);
                    if (intSelfIndex < 0)
                    {
                        intSelfIndex = myGetBaseInfo.GetMatchIndex("Language Ability", getTxt);
                    }
                    if (intSelfIndex < 0)
                    {
                        intSelfIndex = myGetBaseInfo.GetMatchIndex("Self-evaluation", getTxt);
                    }
                    if (intSelfIndex < 0)
                    {
                        intSelfIndex = myGetBaseInfo.GetMatchIndex("Additional Info", getTxt);
                    }
                    string tmpWork = "";
                    // The first end marker that gives a positive length wins: the project heading,
                    // the education heading, a later closing section, or the end of getTxt when
                    // more than 10 characters follow the start. The positivity checks keep a
                    // heading placed before the start from producing a negative length.
                    if (intWorkIndex > 0 && strWorkEnd > 0 && strWorkEnd - intWorkIndex - starti > 0)
                    {
                        tmpWork = getTxt.Substring(intWorkIndex + starti, strWorkEnd - intWorkIndex - starti);
                    }
                    else if (intWorkIndex > 0 && intSchoolIndex > 0 && intSchoolIndex - intWorkIndex - starti > 0)
                    {
                        tmpWork = getTxt.Substring(intWorkIndex + starti, intSchoolIndex - intWorkIndex - starti);
                    }
                    else if (intWorkIndex > 0 && intSelfIndex > intWorkIndex && intSelfIndex - intWorkIndex - starti > 0)
                    {
                        tmpWork = getTxt.Substring(intWorkIndex + starti, intSelfIndex - intWorkIndex - starti);
                    }
                    else if (intWorkIndex > 0 && getTxt.Length > intWorkIndex + 10)
                    {
                        tmpWork = getTxt.Substring(intWorkIndex + starti, getTxt.Length - intWorkIndex - starti);
                    }
                    // A leading full-width colon left by "Work Experience：" is dropped.
                    if (tmpWork.Length > 10 && tmpWork.Substring(0, 1) == "：")
                    {
                        tmpWork = tmpWork.Substring(1, tmpWork.Length - 1);
                    }
                    if (tmpWork.Trim() != "")
                    {
                        regex = new Regex("所在部门：[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)]{2,30}");
                        match = regex.Match(tmpWork);
                        group = match.Groups;
                        if (group[0].Value != "")
                        {
                            PDept = group[0].Value.Trim().Replace("所在部门：", "").Replace("工作职责和业绩", "");
                        }
                    }
                    // Salary sources, in order: 目前年薪 (current annual salary) in ten-thousands
                    // anywhere in getTxt, then a monthly amount in the block, then "薪资：Nk" (salary
                    // in thousands per month). "20k" becomes 20 × 1000 × 12 / 10000 = 24. Once
                    // PannualSalary is non-blank, the later sources are skipped.
                    if (tmpWork.Trim() != "")
                    {
                        regex = new Regex("目前年薪：[0-9\\.]+万");
                        match = regex.Match(getTxt);
                        group = match.Groups;
                        if (group[0].Value != "")
                        {
                            PannualSalary = group[0].Value.Replace("目前年薪：", "").Replace("万", "");
                        }
                        if (PannualSalary.Trim() == "")
                        {
                            regex = new Regex("[0-9]+元\\/月");
                            match = regex.Match(tmpWork);
                            group = match.Groups;
                            if (group[0].Value != "")
                            {
                                PannualSalary = group[0].Value.Replace("元/月", "");
                                if (GetBaseInfo.IsNum(PannualSalary))
                                {
                                    PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 12 / 10000);
                                }
                            }
                        }
                        if (PannualSalary.Trim() == "")
                        {
                            regex = new Regex("薪资：[0-9]{1,3}k");
                            match = regex.Match(tmpWork);
                            group = match.Groups;
                            if (group[0].Value != "")
                            {
                                PannualSalary = group[0].Value.Replace("薪资：", "").Replace("k", "").Trim();
                                if (GetBaseInfo.IsNum(PannualSalary))
                                {
                                    PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 1000 * 12 / 10000);
                                }
                            }
                        }
                    }
                    alWork = new ArrayList();
                    // Removes the 11-character " Experience" that starti 4 left at the front.
                    if (tmpWork.Trim() != "" && tmpWork.IndexOf(" Experience") == 0)
                    {
                        tmpWork = tmpWork.Substring(11, tmpWork.Length - 11);
                    }
                    #region while 
                    // Each iteration finds where the next entry starts (tmpWorkindex1) and an
                    // offset (tmpWorkindexadd). The current entry is the first tmpWorkindex1 +
                    // tmpWorkindexadd characters of tmpWork. Most searches skip the first 10
                    // characters, so the current entry's own start is not found again, and the
                    // default offset of 10 maps their result back into tmpWork. A match at 40 in
                    // the shortened text cuts the entry at 50.
                    int intWorkAdd = 0;
                    while (tmpWork.Trim() != "")
                    {
                        try
                        {
                            int tmpWorkindex1 = -1;
                            int tmpWorkindexadd = 10;
                            intWorkAdd = intWorkAdd + 1;
                            // At most 10 entries. An exception inside one entry ends the loop
                            // through the catch below, and entries already added are kept.
                            if (intWorkAdd > 10)
                            {
                                break;
                            }
                            ArrayList arrayListFlagWork = new ArrayList();
                            TWork twork = new TWork();
                            // When company names came from title attributes, alCompany[intWorkAdd]
                            // is the next entry's company, because intWorkAdd is 1-based. The next
                            // entry starts where that name appears before a full-width bracket and
                            // a start date, else before a full-width bracket, else anywhere.
                            // Brackets in the name are escaped for the regex; other regex
                            // characters are not.
                            if (blWorkCompanyTitle && alCompany.Count > 0 && alCompany.Count > intWorkAdd && tmpWork.Length - 10 > 0)
                            {
                                try
                                {
                                    tmpWorkindex1 = myGetBaseInfo.GetMatchIndex(alCompany[intWorkAdd].ToString().Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", tmpWork.Substring(10, tmpWork.Length - 10));
                                    if (tmpWorkindex1 < 0)
                                    {
                                        tmpWorkindex1 = tmpWork.Substring(10, tmpWork.Length - 10).IndexOf(alCompany[intWorkAdd].ToString() + "（");
                                    }
                                    if (tmpWorkindex1 < 0)
                                    {
                                        tmpWorkindex1 = tmpWork.Substring(10, tmpWork.Length - 10).IndexOf(alCompany[intWorkAdd].ToString());
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                }
                            }
                            // Date-based split: take the last occurrence of the first
                            // "YYYY.MM-Topresent" and look for the next "YYYY.M-" start date from
                            // 4 characters into it. The result becomes a position in tmpWork by
                            // adding indk and the offset 4. When no later date exists, 9999999
                            // marks "no split", and the rest becomes one entry.
                            if (tmpWorkindex1 < 0)
                            {
                                regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-Topresent");
                                match = regex.Match(tmpWork);
                                group = match.Groups;
                                if (group[0].Value != "")
                                {
                                    int indk = tmpWork.LastIndexOf(group[0].Value);
                                    if (indk > 0 && indk + 6 < tmpWork.Length)
                                    {
                                        tmpWorkindex1 = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", tmpWork.Substring(indk + 4, tmpWork.Length - indk - 4));
                                        if (tmpWorkindex1 > 0)
                                        {
                                            tmpWorkindex1 = tmpWorkindex1 + indk;
                                            tmpWorkindexadd = 4;
                                        }
                                        else
                                        {
                                            tmpWorkindex1 = 9999999;
                                        }
                                    }

                                }
                                else
                                {
                                    // The same split, based on a closed range, when no open-ended
                                    // range exists.
                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    match = regex.Match(tmpWork);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        int indk = tmpWork.LastIndexOf(group[0].Value);
                                        if (indk > 0 && indk + 6 < tmpWork.Length)
                                        {
                                            tmpWorkindex1 = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", tmpWork.Substring(indk + 4, tmpWork.Length - indk - 4));
                                            if (tmpWorkindex1 > 0)
                                            {
                                                tmpWorkindex1 = tmpWorkindex1 + indk;
                                                tmpWorkindexadd = 4;
                                            }
                                            else
                                            {
                                                tmpWorkindex1 = 9999999;
                                            }
                                        }
                                    }
                                }
                            }
                            // Handles both "not found" and position 0. The generic split is a
                            // start date after the first 10 characters. When a next company name
                            // is known, its search replaces that result even if it finds nothing:
                            // first the name right before a start date, then the name anywhere,
                            // with Regex.Escape making the whole name literal.
                            if (tmpWorkindex1 < 1)
                            {
                                tmpWorkindex1 = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", tmpWork.Substring(10, tmpWork.Length - 10));
                                if (alCompany.Count > 0 && alCompany.Count > intWorkAdd && tmpWork.Length - 10 > 0)
                                {
                                    tmpWorkindex1 = myGetBaseInfo.GetMatchIndex(Regex.Escape(alCompany[intWorkAdd].ToString()) + "[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", tmpWork.Substring(10, tmpWork.Length - 10));
                                    if (tmpWorkindex1 < 0)
                                    {
                                        tmpWorkindex1 = tmpWork.Substring(10, tmpWork.Length - 10).IndexOf(alCompany[intWorkAdd].ToString());
                                    }
                                }
                            }
                            // Word-style layout: begin and end dates written together with no
                            // separator ("YYYY.MMYYYY.MM", 14 characters). If the pair found after
                            // character 10 is also the text tmpWork starts with, every copy of it
                            // is removed and the search repeated. The position found is then moved
                            // forward by 28, twice the pair's length, with offset 0.
                            if (tmpWorkindex1 < 0 && filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0)
                            {
                                try
                                {
                                    tmpWorkindex1 = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", tmpWork.Substring(10, tmpWork.Length - 10));
                                    if (tmpWorkindex1 > 0 && tmpWorkindex1 + 26 < tmpWork.Length)
                                    {
                                        string tmpSt = tmpWork.Substring(tmpWorkindex1 + 10, 14);
                                        if (tmpSt.Trim() != "" && tmpWork.IndexOf(tmpSt) == 0)
                                        {
                                            tmpWorkindex1 = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", tmpWork.Replace(tmpSt, ""));
                                            if (tmpWorkindex1 > 0)
                                            {
                                                tmpWorkindex1 = tmpWorkindex1 + 28;
                                                tmpWorkindexadd = 0;
                                            }
                                        }
                                    }
                                }
                                catch (System.Exception exe)
                                {
                                }
                            }
                            // For the filter-zone layout, the next company name, followed by a
                            // year or else anywhere, overrides every earlier split. The search
                            // starts after the first 2 characters, with offset 2.
                            try
                            {
                                if (intBlWork5 == 1 && alCompany.Count > intWorkAdd)
                                {
                                    tmpWorkindex1 = myGetBaseInfo.GetMatchIndex(alCompany[intWorkAdd].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}", tmpWork.Substring(2, tmpWork.Length - 2));
                                    if (tmpWorkindex1 < 0)
                                    {
                                        tmpWorkindex1 = tmpWork.Substring(2, tmpWork.Length - 2).IndexOf(alCompany[intWorkAdd].ToString());
                                    }
                                    tmpWorkindexadd = 2;
                                }
                            }
                            catch (System.Exception ex)
                            {
                            }
                            string tmpOne = "";
                            // 9999999 and values below 1 mean there is no split point, and the
                            // whole remainder becomes the last entry.
                            if (tmpWorkindex1 > 0 && tmpWorkindex1 != 9999999)
                            {
                                try
                                {
                                    tmpOne = tmpWork.Substring(0, tmpWorkindex1 + tmpWorkindexadd);
                                    // A cut piece with none of the per-entry labels (area,
                                    // location, department, report-to, subordinates,
                                    // responsibilities, 主要业绩 main achievements, 薪酬情况 pay, 职责业绩) is
                                    // not accepted as an entry. The split is retried at the next
                                    // "YYYY.M -" date, with a space before the dash, searched from
                                    // 5 characters past the rejected piece. If there is none, the
                                    // rest becomes one entry.
                                    if (tmpOne.IndexOf("Area:") < 0 && tmpOne.IndexOf("Location：") < 0 && tmpOne.IndexOf("Department:") < 0 && tmpOne.IndexOf("Department：") < 0 && tmpOne.IndexOf("Reporting To:") < 0 && tmpOne.IndexOf("Report to：") < 0 && tmpOne.IndexOf("Subordinates Num:") < 0 && tmpOne.IndexOf("Responsibilities & Achievement:") < 0 && tmpOne.IndexOf("主要业绩") < 0 && tmpOne.IndexOf("薪酬情况") < 0 && tmpOne.IndexOf("职责业绩") < 0)
                                    {
                                        tmpWorkindex1 = myGetBaseInfo.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\ \\-", tmpWork.Substring(tmpOne.Length + 5, tmpWork.Length - tmpOne.Length - 5));
                                        if (tmpWorkindex1 >= 0)
                                        {
                                            tmpWorkindex1 = tmpWorkindex1 + tmpOne.Length + 5;
                                            tmpWorkindexadd = 0;
                                        }
                                        tmpOne = "";
                                        if (tmpWorkindex1 > 0)
                                        {
                                            tmpOne = tmpWork.Substring(0, tmpWorkindex1 + tmpWorkindexadd);
                                            tmpWork = tmpWork.Substring(tmpWorkindex1 + tmpWorkindexadd, tmpWork.Length - tmpWorkindex1 - tmpWorkindexadd);
                                        }
                                        else
                                        {
                                            tmpOne = tmpWork;
                                            tmpWork = "";
                                        }

                                    }
                                    else
                                    {
                                        // An accepted piece leaves tmpWork starting at the next
                                        // entry, while tmpOne keeps the piece cut above.
                                        tmpWork = tmpWork.Substring(tmpWorkindex1 + tmpWorkindexadd, tmpWork.Length - tmpWorkindex1 - tmpWorkindexadd);
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // If any cut throws, the remainder becomes one final entry.
                                    tmpOne = tmpWork;
                                    tmpWork = "";
                                }
                            }
                            else
                            {
                                tmpOne = tmpWork;
                                tmpWork = "";
                            }
                            string strWorkFlag1 = "";
                            string strWorkFlag2 = "";
                            int strWorkFlag1Index = 0;
                            int strWorkFlag2Index = 0;
                            // Open-ended ranges in three spellings: "- To present" with spaces,
                            // "--Topresent", and "Topresent" directly after the month. The dot or
                            // "/" both separate year and month.
                            regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\ \\-\\ To\\ present");
                            match = regex.Match(tmpOne);
                            group = match.Groups;
                            if (group[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-Topresent");
                                match = regex.Match(tmpOne);
                                group = match.Groups;
                                if (group[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}Topresent");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                }
                            }
                            if (group[0].Value == "")
                            {
                                // Closed ranges: a single dash or em dash with spaces (end at
                                // character 10), then a double dash (end at 9), then, for
                                // Word-style files, the unseparated pair (end at 7) and a single
                                // dash without spaces (end at 8). The last two set the end flag
                                // index to -1, so the title comes from the later patterns.
                                regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\ [\\-—]\\ {1}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                match = regex.Match(tmpOne);
                                group = match.Groups;
                                if (group[0].Value != "")
                                {
                                    twork.strBegin = group[0].Value.Substring(0, 7);
                                    twork.strEnd = group[0].Value.Substring(10, group[0].Value.Length - 10);
                                    strWorkFlag1 = "2011.04-2011.04";
                                    strWorkFlag1Index = group[0].Index;
                                    arrayListFlagWork.Add(new FlagItem(strWorkFlag1Index, strWorkFlag1));
                                    strWorkFlag2 = "-2011.04";
                                    strWorkFlag2Index = tmpOne.Substring(15, tmpOne.Length - 15).IndexOf("-" + twork.strEnd);
                                    if (strWorkFlag2Index >= 0) strWorkFlag2Index = strWorkFlag2Index + 15;
                                    arrayListFlagWork.Add(new FlagItem(strWorkFlag2Index, strWorkFlag2));
                                }
                                else
                                {
                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        twork.strBegin = group[0].Value.Substring(0, 7);
                                        twork.strEnd = group[0].Value.Substring(9, group[0].Value.Length - 9);
                                        strWorkFlag1 = "2011.04--2011.04";
                                        strWorkFlag1Index = group[0].Index;
                                        arrayListFlagWork.Add(new FlagItem(strWorkFlag1Index, strWorkFlag1));
                                        strWorkFlag2 = "--2011.04";
                                        strWorkFlag2Index = tmpOne.Substring(15, tmpOne.Length - 15).IndexOf("--" + twork.strEnd);
                                        arrayListFlagWork.Add(new FlagItem(strWorkFlag2Index, strWorkFlag2));
                                    }
                                    else
                                    {
                                        try
                                        {
                                            if (filename.ToLower().IndexOf(".doc") > 0)
                                            {
                                                regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                                match = regex.Match(tmpOne);
                                                group = match.Groups;
                                                if (group[0].Value != "")
                                                {
                                                    twork.strBegin = group[0].Value.Substring(0, 7);
                                                    twork.strEnd = group[0].Value.Substring(7, group[0].Value.Length - 7);
                                                    strWorkFlag1 = "2011.042011.04";
                                                    strWorkFlag1Index = group[0].Index;
                                                    arrayListFlagWork.Add(new FlagItem(strWorkFlag1Index, strWorkFlag1));
                                                    strWorkFlag2 = "2011.04";
                                                    strWorkFlag2Index = -1;
                                                    arrayListFlagWork.Add(new FlagItem(strWorkFlag2Index, strWorkFlag2));
                                                    // The unseparated form also seeds a title from
                                                    // GetWorkInfoTitleIndex, which later steps may
                                                    // overwrite.
                                                    GetWorkInfoTitleIndex(tmpOne, ref twork.strTitle);
                                                }
                                                else
                                                {
                                                    regex = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-]{1}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                                    match = regex.Match(tmpOne);
                                                    group = match.Groups;
                                                    if (group[0].Value != "")
                                                    {
                                                        twork.strBegin = group[0].Value.Substring(0, 7);
                                                        twork.strEnd = group[0].Value.Substring(8, group[0].Value.Length - 8);
                                                        strWorkFlag1 = "2011.04-2011.04";
                                                        strWorkFlag1Index = group[0].Index;
                                                        arrayListFlagWork.Add(new FlagItem(strWorkFlag1Index, strWorkFlag1));
                                                        strWorkFlag2 = "2011.04";
                                                        strWorkFlag2Index = -1;
                                                        arrayListFlagWork.Add(new FlagItem(strWorkFlag2Index, strWorkFlag2));
                                                    }
                                                }
                                            }
                                        }
                                        catch (System.Exception ex)
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                twork.strBegin = group[0].Value.Substring(0, 7);
                                twork.strEnd = "至今";
                                strWorkFlag1 = "2011.04-至今";
                                strWorkFlag1Index = group[0].Index;
                                arrayListFlagWork.Add(new FlagItem(strWorkFlag1Index, strWorkFlag1));
                                strWorkFlag2 = "-至今";
                                // The end flag for "-至今" is searched after the first 10
                                // characters, so it is -1 for the "Topresent" spellings unless
                                // "-至今" also occurs.
                                strWorkFlag2Index = tmpOne.Substring(10, tmpOne.Length - 10).IndexOf("-至今");
                                arrayListFlagWork.Add(new FlagItem(strWorkFlag2Index, strWorkFlag2));
                            }
                            //公司名称开始==
                            string strCompanyBegin = "(1";
                            int strCompanyBeginIndex = myGetBaseInfo.GetMatchIndex("\\([0-9]{1}", tmpOne);
                            if (strCompanyBeginIndex < 0)
                            {
                                strCompanyBegin = "(";
                                strCompanyBeginIndex = tmpOne.IndexOf(strCompanyBegin);
                                if (strCompanyBeginIndex > 0)
                                {
                                    // A "(" directly followed by one of these place names is not
                                    // used as a boundary (its index becomes -1), so a bracketed
                                    // place name stays inside the company span.
                                    if (tmpOne.IndexOf("(中国") == strCompanyBeginIndex || tmpOne.IndexOf("(北京") == strCompanyBeginIndex || tmpOne.IndexOf("(上海") == strCompanyBeginIndex || tmpOne.IndexOf("(杭州") == strCompanyBeginIndex || tmpOne.IndexOf("(广州") == strCompanyBeginIndex || tmpOne.IndexOf("(深圳") == strCompanyBeginIndex || tmpOne.IndexOf("(成都") == strCompanyBeginIndex || tmpOne.IndexOf("(重庆") == strCompanyBeginIndex || tmpOne.IndexOf("(苏州") == strCompanyBeginIndex || tmpOne.IndexOf("(南京") == strCompanyBeginIndex || tmpOne.IndexOf("(宁波") == strCompanyBeginIndex || tmpOne.IndexOf("(武汉") == strCompanyBeginIndex || tmpOne.IndexOf("(厦门") == strCompanyBeginIndex || tmpOne.IndexOf("(天津") == strCompanyBeginIndex || tmpOne.IndexOf("(大连") == strCompanyBeginIndex || tmpOne.IndexOf("(青岛") == strCompanyBeginIndex || tmpOne.IndexOf("(长沙") == strCompanyBeginIndex || tmpOne.IndexOf("(合肥") == strCompanyBeginIndex || tmpOne.IndexOf("(福州") == strCompanyBeginIndex || tmpOne.IndexOf("(沈阳") == strCompanyBeginIndex || tmpOne.IndexOf("(温州") == strCompanyBeginIndex || tmpOne.IndexOf("(无锡") == strCompanyBeginIndex || tmpOne.IndexOf("(常州") == strCompanyBeginIndex || tmpOne.IndexOf("(山东") == strCompanyBeginIndex || tmpOne.IndexOf("(东莞") == strCompanyBeginIndex || tmpOne.IndexOf("(山西") == strCompanyBeginIndex || tmpOne.IndexOf("(广东") == strCompanyBeginIndex || tmpOne.IndexOf("(福建") == strCompanyBeginIndex || tmpOne.IndexOf("(浙江") == strCompanyBeginIndex || tmpOne.IndexOf("(江苏") == strCompanyBeginIndex)
                                    {
                                        strCompanyBeginIndex = -1;
                                    }
                                }
                            }
                            arrayListFlagWork.Add(new FlagItem(strCompanyBeginIndex, strCompanyBegin));
                            // Per-entry labels for this pass, mostly Chinese: report-to,
                            // subordinates, area, department, responsibilities (or 工作内容, work
                            // content), achievements, the English responsibilities label (or
                            // 职责业绩), and company type (公司性质), size (公司规模 or 规模), industry (公司行业),
                            // description (公司描述), work location (工作地点) and pay (薪酬情况).
                            string strCompanyBelongTo = "汇报对象：";
                            int strCompanyBelongIndex = tmpOne.IndexOf(strCompanyBelongTo);
                            arrayListFlagWork.Add(new FlagItem(strCompanyBelongIndex, strCompanyBelongTo));
                            string strSub = "下属人数：";
                            int strSubIndex = tmpOne.IndexOf(strSub);
                            arrayListFlagWork.Add(new FlagItem(strSubIndex, strSub));
                            string strAreaFlag = "所在地区：";
                            int strAreaIndex = tmpOne.IndexOf(strAreaFlag);
                            arrayListFlagWork.Add(new FlagItem(strAreaIndex, strAreaFlag));
                            string strDepartmentFlag = "所在部门：";
                            int strDepartmentIndex = tmpOne.IndexOf(strDepartmentFlag);
                            arrayListFlagWork.Add(new FlagItem(strDepartmentIndex, strDepartmentFlag));
                            string strWorkResult = "工作职责：";
                            int strWorkResultIndex = tmpOne.IndexOf(strWorkResult);
                            if (strWorkResultIndex < 0)
                            {
                                strWorkResult = "工作内容：";
                                strWorkResultIndex = tmpOne.IndexOf(strWorkResult);
                            }
                            arrayListFlagWork.Add(new FlagItem(strWorkResultIndex, strWorkResult));
                            string strWorkDescription = "工作业绩：";
                            int strWorkDescriptionIndex = tmpOne.IndexOf(strWorkDescription);
                            arrayListFlagWork.Add(new FlagItem(strWorkDescriptionIndex, strWorkDescription));
                            string strWorkDescriptionEnglish = "Responsibilities & Achievement:";
                            int strWorkDescriptionIndex2 = tmpOne.IndexOf(strWorkDescriptionEnglish);
                            if (strWorkDescriptionIndex2 < 0)
                            {
                                strWorkDescriptionEnglish = "职责业绩：";
                                strWorkDescriptionIndex2 = tmpOne.IndexOf(strWorkDescriptionEnglish);
                            }
                            arrayListFlagWork.Add(new FlagItem(strWorkDescriptionIndex2, strWorkDescriptionEnglish));

                            string strcomtypeFlag = "公司性质：";
                            int strcomtypeIndex = tmpOne.IndexOf(strcomtypeFlag);
                            arrayListFlagWork.Add(new FlagItem(strcomtypeIndex, strcomtypeFlag));
                            string strgmFlag = "公司规模：";
                            int strgmIndex = tmpOne.IndexOf(strgmFlag);
                            if (strgmIndex < 0)
                            {
                                strgmFlag = "规模:";
                                strgmIndex = tmpOne.IndexOf(strgmFlag);
                            }
                            arrayListFlagWork.Add(new FlagItem(strgmIndex, strgmFlag));
                            string strindurtyFlag = "公司行业：";
                            int strindurtyIndex = tmpOne.IndexOf(strindurtyFlag);
                            arrayListFlagWork.Add(new FlagItem(strindurtyIndex, strindurtyFlag));
                            string strmiaoshu = "公司描述：";
                            int strmiaoshuIndex = tmpOne.IndexOf(strmiaoshu);
                            arrayListFlagWork.Add(new FlagItem(strmiaoshuIndex, strmiaoshu));
                            string strAdressFlag = "工作地点：";
                            int strAdressIndex = tmpOne.IndexOf(strAdressFlag);
                            arrayListFlagWork.Add(new FlagItem(strAdressIndex, strAdressFlag));
                            string strSalaryFlag = "薪酬情况：";
                            int strSalaryIndex = tmpOne.IndexOf(strSalaryFlag);
                            arrayListFlagWork.Add(new FlagItem(strSalaryIndex, strSalaryFlag));
                            // Company and title come from the harvested lists for this position
                            // when available. A company with "|" after its first character is
                            // split: the part before "|" stays the company, and
                            // GetWorkInfoTitleIndex reads a title from the whole string.
                            if (twork.strCompany.Trim() == "")
                            {
                                if(alCompany.Count>0 && intWorkAdd>0 && alCompany.Count>intWorkAdd-1)
                                {
                                    twork.strCompany = alCompany[intWorkAdd-1].ToString();
                                    if (array.Count > 0 && intWorkAdd > 0 && array.Count > intWorkAdd - 1)
                                    {
                                        twork.strTitle = array[intWorkAdd - 1].ToString();
                                    }
                                } 
                                if (twork.strCompany.IndexOf("|") > 0)
                                {
                                    int intindex = twork.strCompany.IndexOf("|");
                                    GetWorkInfoTitleIndex(twork.strCompany, ref twork.strTitle);
                                    twork.strCompany = twork.strCompany.Substring(0, intindex);
                                }
                            }
                            // Text fallback for the company. Because strWorkFlag1Index defaults to
                            // 0, this also runs when no date matched, and then takes the text from
                            // the entry start to the first label. Numbers shaped like "YYYY.MM" (3
                            // to 4 digits, a dot, 1 to 2 digits) are stripped from the result.
                            if (strWorkFlag1Index >= 0 && twork.strCompany.Trim() == "")
                            {
                                int intSearchFirstC = 1000000;
                                foreach (FlagItem fi in arrayListFlagWork)
                                {
                                    if (fi.Index > strWorkFlag1Index && fi.Index < intSearchFirstC)
                                    {
                                        intSearchFirstC = fi.Index;
                                        string str = fi.Value;
                                    }
                                }
                                if (intSearchFirstC - strWorkFlag1Index - strWorkFlag1.Length < tmpOne.Length && intSearchFirstC - strWorkFlag1Index - strWorkFlag1.Length > 0)
                                {
                                    twork.strCompany = tmpOne.Substring(strWorkFlag1Index + strWorkFlag1.Length, intSearchFirstC - strWorkFlag1Index - strWorkFlag1.Length).Replace("：", "").Replace(":", "");
                                    if (twork.strCompany.Trim() != "")
                                    {
                                        twork.strCompany = Regex.Replace(twork.strCompany, "[0-9]{3,4}\\.[0-9]{1,2}", "");
                                    }
                                }
                                // A harvested company for this position, with its matching title,
                                // overrides the text fallback.
                                if (alCompany.Count > 0 && intWorkAdd > 0 && alCompany.Count > intWorkAdd - 1)
                                {
                                    twork.strCompany = alCompany[intWorkAdd - 1].ToString();
                                    if (array.Count > 0 && intWorkAdd > 0 && array.Count > intWorkAdd - 1)
                                    {
                                        twork.strTitle = array[intWorkAdd - 1].ToString();
                                    }
                                } 
                                if (twork.strCompany.IndexOf("|") > 0)
                                {
                                    int intindex = twork.strCompany.IndexOf("|");
                                    GetWorkInfoTitleIndex(twork.strCompany, ref twork.strTitle);
                                    twork.strCompany = twork.strCompany.Substring(0, intindex);
                                }
                            }
                            // The city is read after 所在地区 (area) up to the next label, with colons
                            // and "|" removed.
                            if (strAreaIndex >= 0)
                            {
                                int intSearchFirstC = 1000000;
                                foreach (FlagItem fi in arrayListFlagWork)
                                {
                                    if (fi.Index > strAreaIndex && fi.Index < intSearchFirstC)
                                    {
                                        intSearchFirstC = fi.Index;
                                        string str = fi.Value;
                                    }
                                }
                                if (intSearchFirstC - strAreaIndex - strAreaFlag.Length < getTxt.Length)
                                {
                                    twork.strCity = tmpOne.Substring(strAreaIndex + strAreaFlag.Length, intSearchFirstC - strAreaIndex - strAreaFlag.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // The title comes from the end-date flag as in the first pass. Without
                            // that flag, a cascade runs: headcount before subordinates, then
                            // headcount before a monthly amount, then the chain below.
                            if (strWorkFlag2Index > 0)
                            {
                                int intSearchFirstT = 1000000;
                                foreach (FlagItem fi in arrayListFlagWork)
                                {
                                    if (fi.Index > strWorkFlag2Index && fi.Index < intSearchFirstT)
                                    {
                                        intSearchFirstT = fi.Index;
                                        string str = fi.Value;
                                    }
                                }
                                if (intSearchFirstT - strWorkFlag2Index - strWorkFlag2.Length < tmpOne.Length && intSearchFirstT - strWorkFlag2Index - strWorkFlag2.Length > 0)
                                {
                                    twork.strTitle = tmpOne.Substring(strWorkFlag2Index + strWorkFlag2.Length, intSearchFirstT - strWorkFlag2Index - strWorkFlag2.Length).Replace(twork.strBegin + "-" + twork.strEnd, "");
                                    twork.strTitle = Regex.Replace(twork.strTitle, "[0-9]{4,6}元/月", "");
                                }
                            }
                            else
                            {
                                regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                match = regex.Match(tmpOne);
                                group = match.Groups;
                                if (group[0].Value != "")
                                {
                                    string tmpStr = group[0].Value.Trim();
                                    if (tmpStr.IndexOf("人力") != 0 && tmpStr.IndexOf("人事") != 0)
                                    {
                                        tmpStr = tmpStr.Substring(1, tmpStr.Length - 1);
                                    }
                                    tmpStr = tmpStr.Replace("下属人数：", "").Replace("以上", "");
                                    twork.strTitle = tmpStr;
                                }
                                else
                                {
                                    regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        string tmpStr = group[0].Value.Trim();
                                        // Here 人员 (staff) also keeps its leading character, 未填写
                                        // (not filled in) is removed, and a title that is just 人员
                                        // is discarded.
                                        if (tmpStr.IndexOf("人力") != 0 && tmpStr.IndexOf("人事") != 0 && tmpStr.IndexOf("人员") != 0)
                                        {
                                            tmpStr = tmpStr.Substring(1, tmpStr.Length - 1);
                                        }
                                        twork.strTitle = Regex.Replace(tmpStr, "[0-9]+元\\/月", "").Replace("以上", "").Replace("未填写","");
                                        if (twork.strTitle == "人员")
                                        {
                                            twork.strTitle = "";
                                        }
                                    }
                                    else
                                    {
                                        // Further fallbacks: the text before the area label,
                                        // before a monthly amount, the headcount before report-to,
                                        // the company name followed by 公司 and the text before
                                        // "-所在地区：", and finally the text before report-to passed
                                        // through GetWorkInfoTitleIndex.
                                        if (twork.strTitle.Trim() == "")
                                            {
                                                regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}所在地区：");
                                                match = regex.Match(tmpOne);
                                                group = match.Groups;
                                                if (group[0].Value != "")
                                                {
                                                    string tmpStr = group[0].Value.Trim();
                                                    tmpStr = tmpStr.Replace("所在地区：", "").Replace("未填写", "");
                                                    twork.strTitle =tmpStr;
                                                }
                                            }
                                            if (twork.strTitle.Trim() == "")
                                            {
                                                regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                                match = regex.Match(tmpOne);
                                                group = match.Groups;
                                                if (group[0].Value != "")
                                                {
                                                    string tmpStr = group[0].Value.Trim();
                                                    twork.strTitle = Regex.Replace(tmpStr, "[0-9]+元\\/月", "").Replace("未填写", "");
                                                }
                                            }
                                            if (twork.strTitle.Trim() == "")
                                            {
                                                regex = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：");
                                                match = regex.Match(tmpOne);
                                                group = match.Groups;
                                                if (group[0].Value != "")
                                                {
                                                    string tmpStr = group[0].Value.Trim();
                                                    if (tmpStr.IndexOf("人力") != 0 && tmpStr.IndexOf("人事") != 0)
                                                    {
                                                        tmpStr = tmpStr.Substring(1, tmpStr.Length - 1);
                                                    }
                                                    tmpStr = tmpStr.Replace("汇报对象：", "").Replace("以上", "").Replace("未填写", "");
                                                    twork.strTitle = tmpStr;
                                                }
                                            }
                                            if (twork.strTitle.Trim() == "" && twork.strCompany.Trim() != "")
                                            {
                                                // The company name is inserted into the pattern
                                                // unescaped, so brackets or dots in it act as regex
                                                // syntax.
                                                regex = new Regex(twork.strCompany.Trim() + "公司[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}\\-所在地区：");
                                                match = regex.Match(tmpOne);
                                                group = match.Groups;
                                                if (group[0].Value != "")
                                                {
                                                    string tmpStr = group[0].Value.Trim();
                                                    tmpStr = tmpStr.Replace("-所在地区：", "").Replace("公司", "");
                                                    twork.strTitle = tmpStr;
                                                }
                                            }
                                            if (twork.strTitle.Trim() == "")
                                            {
                                                regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：");
                                                match = regex.Match(tmpOne);
                                                group = match.Groups;
                                                if (group[0].Value != "")
                                                {
                                                    string tmpStr = group[0].Value.Trim();
                                                    GetWorkInfoTitleIndex(tmpStr, ref twork.strTitle);
                                                }
                                            }
                                    }
                                }
                            }
                            // For the filter-zone layout, the title is the text before 薪酬情况 (pay),
                            // with labels and ownership words such as 民营企业 (private enterprise)
                            // and 国有企业 (state-owned enterprise) removed.
                            if (intBlWork5 == 1 && twork.strTitle.Trim() == "")
                            {
                                regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                                match = regex.Match(tmpOne);
                                group = match.Groups;
                                if (group[0].Value != "")
                                {
                                    string tmpStr = group[0].Value.Trim();
                                    twork.strTitle = tmpStr.Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("民营企业","").Replace("外企办事处","").Replace("国有企业","").Replace("国内上市公司","");
                                }
                            }
                            // A title that is just the 薪酬状况 (pay status) label is discarded.
                            if (twork.strTitle.Trim() == "薪酬状况：")
                            {
                                twork.strTitle = "";
                            }
                            // If there is still no title and the company ends with "-", the
                            // company is split after 公司 (company) or, failing that, 集团 (group),
                            // provided at least two characters follow. The tail becomes the title,
                            // minus tags such as [上市企业] (listed company). "某某公司销售经理-" gives
                            // company "某某公司" and title "销售经理-", whose "-" is removed further down.
                            if (twork.strTitle.Trim() == "")
                            {
                                twork.strCompany = twork.strCompany.Trim();
                                if (twork.strCompany != "" && twork.strCompany.Substring(twork.strCompany.Length - 1, 1) == "-")
                                {
                                    int tmpindexc = twork.strCompany.IndexOf("公司");
                                    if (tmpindexc > 0 && tmpindexc < twork.strCompany.Length - 3)
                                    {
                                        twork.strTitle = twork.strCompany.Substring(tmpindexc + 2, twork.strCompany.Length - tmpindexc - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                        twork.strCompany = twork.strCompany.Substring(0, tmpindexc + 2);
                                    }
                                    else
                                    {
                                        tmpindexc = twork.strCompany.IndexOf("集团");
                                        if (tmpindexc > 0 && tmpindexc < twork.strCompany.Length - 3)
                                        {
                                            twork.strTitle = twork.strCompany.Substring(tmpindexc + 2, twork.strCompany.Length - tmpindexc - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                            twork.strCompany = twork.strCompany.Substring(0, tmpindexc + 2);
                                        }
                                    }
                                }
                                // If that split gave no title, GetWorkInfoTitleIndex reads one
                                // from the whole entry.
                                if (twork.strTitle.Trim() == "")
                                {
                                    GetWorkInfoTitleIndex(tmpOne, ref twork.strTitle);
                                }
                            }
                            // Industry-prefix patterns, first right after 公司行业 (company industry),
                            // then anywhere. A result equal to 公司描述 (company description) means
                            // only the next label was caught, so it is cleared and the search
                            // stops.
                            if (twork.strTitle.Trim() == "")
                            {
                                foreach (string tmpstr in GetLiepinCVIndustry())
                                {
                                    regex = new Regex("公司行业：" + tmpstr + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        twork.strTitle = group[0].Value.Trim().Replace("公司行业：", "").Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(tmpstr, "").Replace("未填写","");
                                        if (twork.strTitle.Trim() == "公司描述：")
                                        {
                                            twork.strTitle = "";
                                            break;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            if (twork.strTitle.Trim() == "")
                            {
                                foreach (string tmpstr in GetLiepinCVIndustry())
                                {
                                    regex = new Regex(tmpstr + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        twork.strTitle = group[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(tmpstr, "").Replace("未填写","");
                                        if (twork.strTitle.Trim() == "公司描述：")
                                        {
                                            twork.strTitle = "";
                                            break;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            // Last fallbacks: the text before pay, report-to, subordinates, area
                            // (optionally after "-"), or a space followed by the department label.
                            if (twork.strTitle.Trim() == "")
                            {
                                if (twork.strTitle.Trim() == "")
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        string tmpStr = group[0].Value.Trim();
                                        twork.strTitle = tmpStr.Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("未填写","");
                                    }
                                }
                                if (twork.strTitle.Trim() == "")
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}汇报对象：");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        string tmpStr = group[0].Value.Trim();
                                        twork.strTitle = tmpStr.Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("未填写","");
                                    }
                                }
                                if (twork.strTitle.Trim() == "")
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}下属人数：");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        string tmpStr = group[0].Value.Trim();
                                        twork.strTitle = tmpStr.Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("未填写","");
                                    }
                                }
                                if (twork.strTitle.Trim() == "")
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}[\\-]{0,1}所在地区：");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        string tmpStr = group[0].Value.Trim();
                                        twork.strTitle = tmpStr.Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("未填写","");
                                    }
                                }
                                if (twork.strTitle.Trim() == "")
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} 所在部门：");
                                    match = regex.Match(tmpOne);
                                    group = match.Groups;
                                    if (group[0].Value != "")
                                    {
                                        string tmpStr = group[0].Value.Trim();
                                        twork.strTitle = tmpStr.Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("所在部门：", "").Replace("未填写","");
                                    }
                                }
                            }
                            // When company names came from title attributes, the detail is
                            // everything after the first occurrence of the title in the entry,
                            // with a break before 薪资 (salary). The title must occur after position
                            // 0.
                            if (blWorkCompanyTitle && twork.strTitle.Trim() != "")
                            {
                                int intTitleIndex = tmpOne.IndexOf(twork.strTitle.Trim());
                                if (intTitleIndex > 0 && tmpOne.Length - intTitleIndex - twork.strTitle.Trim().Length > 0)
                                {
                                    twork.strDetail = tmpOne.Substring(intTitleIndex + twork.strTitle.Trim().Length, tmpOne.Length - intTitleIndex - twork.strTitle.Trim().Length).Replace("薪资：", "\r\n薪资：");
                                }
                            }
                            // Otherwise the detail starts at the first label found, in the same
                            // order as the first pass. This variant adds no breaks before 1、–9、.
                            if (twork.strDetail.Trim() == "")
                            {
                                if (strWorkResultIndex > 0)
                                {
                                    twork.strDetail = tmpOne.Substring(strWorkResultIndex, tmpOne.Length - strWorkResultIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (strCompanyBelongIndex > 0)
                                {
                                    twork.strDetail = tmpOne.Substring(strCompanyBelongIndex, tmpOne.Length - strCompanyBelongIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (strSubIndex> 0)
                                {
                                    twork.strDetail = tmpOne.Substring(strSubIndex, tmpOne.Length - strSubIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (strAreaIndex > 0)
                                {
                                    twork.strDetail = tmpOne.Substring(strAreaIndex, tmpOne.Length - strAreaIndex).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (strWorkDescriptionIndex2 > 0)
                                {
                                    twork.strDetail = tmpOne.Substring(strWorkDescriptionIndex2, tmpOne.Length - strWorkDescriptionIndex2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                            }
                            if (twork.strDetail.Trim() != "")
                            {
                                // A break is added before 主要业绩 (main achievements).
                                twork.strDetail = twork.strDetail.Replace("主要业绩：", "\r\n主要业绩：");
                            }
                            if (twork.strCompany.Trim() != "" || twork.strTitle.Trim() != "")
                            {
                                if (twork.strTitle.Trim() != "")
                                {
                                    // A title containing 公司, with at least two characters after
                                    // its last occurrence, keeps only that tail.
                                    int intsc = twork.strTitle.LastIndexOf("公司");
                                    if (intsc > 0 && intsc < twork.strTitle.Length - 3)
                                    {
                                        twork.strTitle = twork.strTitle.Substring(intsc + 2, twork.strTitle.Length - intsc - 2);
                                    }

                                    // The title text is removed from the company, and hyphens are
                                    // removed from the title.
                                    if (twork.strCompany.Trim() != "")
                                    {
                                        twork.strCompany = twork.strCompany.Replace(twork.strTitle, "");
                                        twork.strTitle = twork.strTitle.Replace("-", "");
                                    }
                                }
                                if (twork.strDetail.Trim() != "")
                                {
                                    // Breaks are collapsed as in the first pass, with extra breaks
                                    // added before pay, department, report-to, subordinates and
                                    // 职责业绩 labels.
                                    twork.strDetail = twork.strDetail.Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").Replace("薪酬情况：", "\r\n薪酬情况：").Replace("所在部门：", "\r\n所在部门：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职责业绩：", "\r\n职责业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                                if (twork.strTitle.Trim() == "")
                                {
                                    GetWorkInfoTitleIndex(tmpOne, ref twork.strTitle);
                                }
                                // FormatTitle and FormatCompanyDetailEnglish finish the title and
                                // detail, and "&amp;" in the detail is decoded first.
                                if (twork.strTitle.Trim() != "") twork.strTitle = FormatTitle(twork.strTitle);
                                if (twork.strDetail.Trim() != "") {
                                    twork.strDetail = twork.strDetail.Replace("&amp;", "&");
                                    twork.strDetail = FormatCompanyDetailEnglish(twork.strDetail);
                                    if (twork.strTitle.Trim() != "")
                                    {
                                        // Removes the literal text 也在看机会查看企业mapping when it is
                                        // directly followed by the title.
                                        twork.strDetail = twork.strDetail.Replace("也在看机会查看企业mapping" + twork.strTitle.Trim(), "");
                                    }
                                }
                                alWork.Add(twork);
                            }
                            if (tmpWork == "")
                            {
                                break;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            break;
                        }
                    }
                    #endregion
                }
                catch (System.Exception ex)
                {
                }
            }
            // If every entry's title is 至今 or a month number from 01 to 12, all entries are
            // discarded. A single entry is then rebuilt from one regex over getTxt that runs from
            // "WorkExperience" through a "-至今" range to a "-Topresent" range.
            if (alWork.Count > 0)
            {
                int tmpPingJizi = 0;
                foreach (TWork tw in alWork)
                {
                    if (tw.strTitle.Trim() == "至今" || tw.strTitle.Trim() == "01" || tw.strTitle.Trim() == "02" || tw.strTitle.Trim() == "03" || tw.strTitle.Trim() == "04" || tw.strTitle.Trim() == "05" || tw.strTitle.Trim() == "06" || tw.strTitle.Trim() == "07" || tw.strTitle.Trim() == "08" || tw.strTitle.Trim() == "09" || tw.strTitle.Trim() == "10" || tw.strTitle.Trim() == "11" || tw.strTitle.Trim() == "12")
                    {
                        tmpPingJizi = tmpPingJizi + 1;
                    }
                }
                if (alWork.Count == tmpPingJizi)
                {
                    alWork = new ArrayList();
                    regex = new Regex("WorkExperience.+[0-9]{4}\\.[0-9]{2}\\-至今.+[0-9]{4}\\.[0-9]{2}\\-Topresent");
                    match = regex.Match(getTxt);
                    group = match.Groups;
                    if (group[0].Value != "")
                    {
                        int indk = group[0].Index;
                        TWork tw = new TWork();
                        string tp = group[0].Value;
                        // The company is the text before the first "2" in the match, minus
                        // "WorkExperience". The begin is the date before "-Topresent", and the
                        // title is what is left after removing the company, the dates, 工作经历 (work
                        // experience) and hyphens.
                        int indx1 = tp.IndexOf("2");
                        if (indx1 > 0)
                        {
                            tw.strCompany = tp.Substring(0, indx1).Replace("WorkExperience", "");
                        }
                        regex = new Regex("[0-9]{4}\\.[0-9]{2}\\-Topresent");
                        match = regex.Match(tp);
                        group = match.Groups;
                        if (group[0].Value != "")
                        {
                            tw.strBegin = group[0].Value.Replace("-Topresent", "");
                            tw.strEnd = "Topresent";
                        }
                        tw.strTitle = tp.Replace(tw.strCompany, "").Replace(tw.strBegin, "").Replace(tw.strEnd, "").Replace("工作经历", "").Replace("-", "");
                        // The detail starts at the match. Its length is the position of the next
                        // pair of closed ranges within the text that begins 20 characters past the
                        // match.
                        regex = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                        match = regex.Match(getTxt.Substring(indk + 20, getTxt.Length - indk - 20));
                        group = match.Groups;
                        if (group[0].Value != "")
                        {
                            tw.strDetail = getTxt.Substring(indk, group[0].Index);
                        }
                        if (tw.strDetail.Trim() != "") tw.strDetail = FormatCompanyDetailEnglish(tw.strDetail);
                        alWork.Add(tw);
                    }
                }
            }
            #endregion
#endregion
            #region 教育经历
            // Education. strSchoolOne is the text between the education heading and the next
            // label, with 教育经历 (education) removed. A copy without added breaks,
            // strSchoolOneEnglish, goes to GetEducationalExperienceForLiepinEnglish.
            string strSchoolOne = "";
            string strSchoolOneEnglish = "";
            try
            {
                if (strFlagSchool > 0)
                {
                    int intSearchFirstS = 1000000;
                    foreach (FlagItem fi in arrayListFlag)
                    {
                        if (fi.Index > strFlagSchool && fi.Index < intSearchFirstS)
                        {
                            intSearchFirstS = fi.Index;
                            string str = fi.Value;
                        }
                    }
                    if (intSearchFirstS - strFlagSchool - strSchool.Length < getTxt.Length)
                    {
                        strSchoolOne = getTxt.Substring(strFlagSchool + strSchool.Length, intSearchFirstS - strFlagSchool - strSchool.Length).Replace("教育经历：", "").Replace("教育经历", "");
                        strSchoolOneEnglish = strSchoolOne;
                        // Breaks go after 985211, 211, 985 and Fulltime. The replacements run in
                        // sequence, so "985211" ends up as "985\r\n211\r\n\r\n", because the 211
                        // and 985 passes split it again.
                        strSchoolOne = strSchoolOne.Replace("985211", "985211\r\n").Replace("211", "211\r\n").Replace("985", "985\r\n").Replace("Fulltime", "Fulltime\r\n");
                        // PA0110 holds this text unless alEducation has entries after the parse
                        // below.
                        PA0110 = strSchoolOne;
                    }
                }
                if (strSchoolOneEnglish.Trim() != "")
                {
                    // The education parser also receives the layout flags intBlWork5 and
                    // blWorkCompanyTitle set during the work passes.
                    GetEducationalExperienceForLiepinEnglish(sourceHtml, strSchoolOneEnglish, intBlWork5, blWorkCompanyTitle, filename);
                }
                // PA0110 is rebuilt from alEducation with one block per entry: "begin--end", then
                // company, department and title separated by tabs, then the detail and a blank
                // line.
                if (alEducation.Count > 0)
                {
                    PA0110 = "";
                    foreach (TWork tw in alEducation)
                    {
                        PA0110 = PA0110 + tw.strBegin + "--" + tw.strEnd + "\t" + tw.strCompany + "\t" + tw.strDept + "\t" + tw.strTitle + "\r\n" + tw.strDetail + "\r\n\r\n";
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
#endregion
            #region 项目经验
            string strProInfo = "";
            try
            {
                // The project and self-evaluation sections are read only when blAnanlyProject is
                // true.
                if (blAnanlyProject)
                {
                    if (strFlagPro > 0)
                    {
                        int intSearchFirst = 1000000;
                        foreach (FlagItem fi in arrayListFlag)
                        {
                            if (fi.Index > strFlagPro && fi.Index < intSearchFirst)
                            {
                                // A "Positions Held:" label inside the project block does not end
                                // it, so the block runs on to the next other label.
                                if (fi.Value == "手机" || fi.Value == "Positions Held:" || fi.Value == "公司：" || fi.Value == "项目职务：" || fi.Value == "所在公司：" || fi.Value == "项目简介：" || fi.Value == "项目职责：" || fi.Value == "项目业绩：" || fi.Value == "职务：")
                                {
                                }
                                else
                                {
                                    intSearchFirst = fi.Index;
                                    string str = fi.Value;
                                }
                            }
                        }
                        if (intSearchFirst - strFlagPro - strPro.Length < getTxt.Length)
                        {
                            strProInfo = getTxt.Substring(strFlagPro + strPro.Length, intSearchFirst - strFlagPro - strPro.Length).Replace("项目经历", "");
                            if (strProInfo.Trim() != "")
                            {
                                // "（共N段）" (N items in total) counters are removed. PPX1 gets the
                                // formatted block, and GetProjectExperienceForLiepinForEnglish
                                // gets the unformatted block together with both inputs and the
                                // layout flags.
                                strProInfo = Regex.Replace(strProInfo, "（共[0-9]{1,2}段）", "");
                                PPX1 = FormatCompanyDetailEnglish(strProInfo);
                                GetProjectExperienceForLiepinForEnglish(getTxt, sourceHtml, strProInfo, filename, blWorkCompanyTitle, intBlWork5);
                            }
                        }
                    }
                    // Self-evaluation runs to the next label. When no label follows,
                    // intSearchFirst keeps its 1000000 default and the branch below takes
                    // everything to the end of getTxt.
                    if (strFlagAdvantage > 0)
                    {
                        int intSearchFirst = 1000000;
                        foreach (FlagItem fi in arrayListFlag)
                        {
                            if (fi.Index > strFlagAdvantage && fi.Index < intSearchFirst)
                            {
                                intSearchFirst = fi.Index;
                                string str = fi.Value;
                            }
                        }
                        if (intSearchFirst - strFlagAdvantage - strAdvantage.Length < getTxt.Length && intSearchFirst - strFlagAdvantage - strAdvantage.Length > 0)
                        {
                            PAdvantage = getTxt.Substring(strFlagAdvantage + strAdvantage.Length, intSearchFirst - strFlagAdvantage - strAdvantage.Length);
                            // The text is capped at 800 characters before it is formatted.
                            if (PAdvantage.Length > 800)
                            {
                                PAdvantage = PAdvantage.Substring(0, 800);
                            }
                            PAdvantage = FormatCompanyDetailEnglish(PAdvantage);
                        }
                        else if (intSearchFirst == 1000000 && getTxt.Length - strFlagAdvantage - strAdvantage.Length > 0)
                        {
                            // The same cap and formatting apply when the text runs to the end of
                            // getTxt.
                            PAdvantage = getTxt.Substring(strFlagAdvantage + strAdvantage.Length, getTxt.Length - strFlagAdvantage - strAdvantage.Length);
                            if (PAdvantage.Length > 800)
                            {
                                PAdvantage = PAdvantage.Substring(0, 800);
                            }
                            PAdvantage = FormatCompanyDetailEnglish(PAdvantage);
                        }
                        // The text is cut at the last 相似人选 (similar candidates), the last 本次搜索
                        // (this search) and the first 简历备注 (resume notes). Each cut applies only
                        // when the marker lies after position 0 and before the last 5 characters.
                        if (PAdvantage.Trim() != "")
                        {
                            int index4 = PAdvantage.LastIndexOf("相似人选");
                            if (index4 > 0 && index4 < PAdvantage.Length - 5)
                            {
                                PAdvantage = PAdvantage.Substring(0, index4);
                            }
                            index4 = PAdvantage.LastIndexOf("本次搜索");
                            if (index4 > 0 && index4 < PAdvantage.Length - 5)
                            {
                                PAdvantage = PAdvantage.Substring(0, index4);
                            }
                            index4 = PAdvantage.IndexOf("简历备注");
                            if (index4 > 0 && index4 < PAdvantage.Length - 5)
                            {
                                PAdvantage = PAdvantage.Substring(0, index4);
                            }
                        }
                    }
                }
                
            }
            catch (System.Exception ex)
            {
            }
            #endregion
            #region 提取其他
            //工作时间范围
            if (blAnanlyProject)
            {
                // GetWorkBeginEndDateForLiePin receives WorkBegin1 and WorkEnd1 by ref.
                GetWorkBeginEndDateForLiePin(getTxt, ref WorkBegin1, ref WorkEnd1);
            }
            string strNameby51job = "";
            if (blAnanlyProject)
            {
                // Name sources, in order: the "Name:" span, then English text before the status
                // words "Dimission," or "On job,", then short names after 联系/在线/查看 texts, then an
                // h4 title attribute in the HTML, and finally GetNameIndex.
                if (strFlagName >= 0)
                {
                    int intSearchFirst = 1000000;
                    foreach (FlagItem fi in arrayListFlag)
                    {
                        if (fi.Index > strFlagName && fi.Index < intSearchFirst)
                        {
                            intSearchFirst = fi.Index;
                            string str = fi.Value;
                        }
                    }
                    // 性别男 and 性别女 (gender male/female) are removed in case the span runs into the
                    // gender text.
                    if (intSearchFirst - strFlagName - strName.Length < getTxt.Length && intSearchFirst - strFlagName - strName.Length > 0)
                    {
                        strNameby51job = getTxt.Substring(strFlagName + strName.Length, intSearchFirst - strFlagName - strName.Length).Replace("：", "").Replace(":", "").Replace("性别男", "").Replace("性别女", "");
                    }
                }
                if (strNameby51job.Trim() == "")
                {
                    // Digits are allowed before "Dimission," but not before "On job,".
                    regex = new Regex("[a-zA-Z（）\\(\\)〔〕0-9* ]+Dimission,");
                    match = regex.Match(getTxt);
                    group = match.Groups;
                    if (group[0].Value.Trim() != "")
                    {
                        strNameby51job = group[0].Value.Replace("Dimission,", "");
                    }
                }
                if (strNameby51job.Trim() == "")
                {
                    regex = new Regex("[a-zA-Z（）\\(\\)〔〕* ]+On job,");
                    match = regex.Match(getTxt);
                    group = match.Groups;
                    if (group[0].Value.Trim() != "")
                    {
                        strNameby51job = group[0].Value.Replace("On job,", "");
                    }
                }
                if (strNameby51job.Trim() == "")
                {
                    // [联系在线查看]{2} matches any two characters from that set, such as 查看 (view) or
                    // 在线 (online). Those words are removed afterwards, leaving the 2 or 3
                    // characters that followed.
                    regex = new Regex("[联系在线查看]{2}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9* ]{2,3}On job,");
                    match = regex.Match(getTxt);
                    group = match.Groups;
                    if (group[0].Value.Trim() != "")
                    {
                        strNameby51job = group[0].Value.Replace("查看", "").Replace("联系", "").Replace("在线", "");
                        strNameby51job = Regex.Replace(strNameby51job, "On job,", "");
                    }
                }
                if (strNameby51job.Trim() == "")
                {
                    regex = new Regex("[联系在线查看]{2}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9* ]{2,3}Dimission,");
                    match = regex.Match(getTxt);
                    group = match.Groups;
                    if (group[0].Value.Trim() != "")
                    {
                        strNameby51job = group[0].Value.Replace("查看", "").Replace("联系", "").Replace("在线", "");
                        strNameby51job = Regex.Replace(strNameby51job, "Dimission,", "");
                    }
                }
                if (strNameby51job.Trim() == "")
                {
                    regex = new Regex("\\<h4\\ class=\"name\\ ellipsis\"\\ title=\"[a-zA-Z\\ ]+\"\\>");
                    match = regex.Match(sourceHtml);
                    group = match.Groups;
                    if (group[0].Value.Trim() != "")
                    {
                        strNameby51job = Regex.Replace(group[0].Value, "\\<h4\\ class=\"name\\ ellipsis\"\\ title=\"", "");
                        strNameby51job = strNameby51job.Replace("\">", "");
                    }
                }
                if (strNameby51job.Trim() == "")
                {
                    GetNameIndex(getTxt, ref strNameby51job,filename);
                }
                // PPYDM is derived from the name through GetBaseInfo.Convert.
                if (strNameby51job.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(strNameby51job, false);
                }
            }

            string strSexby51job = "";
            // Gender comes from "Gender:Male" or "Gender:Female", and a later age pattern with 男
            // or 女 can override it. Both checks use > 0, so text at position 0 is ignored.
            if (getTxt.IndexOf("Gender:Male") > 0)
            {
                strSexby51job = "男";
            }
            else if (getTxt.IndexOf("Gender:Female") > 0)
            {
                strSexby51job = "女";
            }

            // strEmailby51job is empty at this point, so getEmail supplies the starting value.
            string strEmailby51job = "";
             
            if (strEmailby51job.Trim() == "")
            {
                strEmailby51job = myGetBaseInfo.getEmail(getTxt).ToString();
            }
            // The email is lower-cased, and everything up to and including a label (电子邮件, then
            // email, then e-mail) is removed; the first label found in that order decides.
            if (strEmailby51job != "")
            {
                strEmailby51job = strEmailby51job.ToLower();
                if (strEmailby51job.IndexOf("电子邮件") >= 0)
                {
                    int intSub = strEmailby51job.IndexOf("电子邮件");
                    strEmailby51job = strEmailby51job.Substring(intSub + 4, strEmailby51job.Length - intSub - 4);
                }
                else if (strEmailby51job.IndexOf("email") >= 0)
                {
                    int intSub = strEmailby51job.IndexOf("email");
                    strEmailby51job = strEmailby51job.Substring(intSub + 5, strEmailby51job.Length - intSub - 5);
                }
                else if (strEmailby51job.IndexOf("e-mail") >= 0)
                {
                    int intSub = strEmailby51job.IndexOf("e-mail");
                    strEmailby51job = strEmailby51job.Substring(intSub + 6, strEmailby51job.Length - intSub - 6);
                }
            }
            // A result over 80 characters is replaced by getEmailFor51job, and cleared if that
            // result is also over 80.
            if (strEmailby51job.Length > 80)
            {
                strEmailby51job = myGetBaseInfo.getEmailFor51job(getTxt);
                if (strEmailby51job.Length > 80)
                {
                    strEmailby51job = "";
                }
            }

            if (strEmailby51job.Trim() != "")
            {
                strEmailby51job = FormatEmail(strEmailby51job);
            }

            // strSalary starts as "0" and feeds PannualSalary only when the current-situation span
            // contains a monthly amount. The digits before "元/月" become ten-thousands per year, so
            // 15000 gives 18.
            string strSalary = "0";
            if (strFlagCurrent > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagCurrent && fi.Index < intSearchFirst)
                    {
                        if (fi.Value == "手机")
                        {
 
                        }
                        else
                        {
                            intSearchFirst = fi.Index;
                            string str = fi.Value;
                        }
                    }
                }
                // The span starts strcurrentsalary.Length characters after the 分组目前职业概况 heading,
                // and colons are removed.
                if (intSearchFirst - strFlagCurrent - strGender.Length < getTxt.Length)
                {
                    strSalary = getTxt.Substring(strFlagCurrent + strcurrentsalary.Length, intSearchFirst - strFlagCurrent - strcurrentsalary.Length).Replace("：", "").Replace(":", "");
                }
                if (strSalary.IndexOf("元/月") > 0)
                {
                    strSalary = strSalary.Substring(0, strSalary.IndexOf("元/月"));
                    if (GetBaseInfo.IsNum(strSalary))
                    {
                        strSalary = Convert.ToString(int.Parse(strSalary) * 12 / 10000);
                        PannualSalary = strSalary;
                    }
                }
            }
            // Phone: an 11-digit number starting with 1 after 手机号码 (mobile number),
            // "Cell/Telephone" with either colon, 联系电话 (contact phone), 联系方式 (contact) or 手机
            // (mobile). The first one found wins.
            string strPhonePhoneby51job = "";
            strPhonePhoneby51job = "";
            if (strPhonePhoneby51job == "")
            {
                regex = new Regex("手机号码：1[0-9]{10}");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strPhonePhoneby51job = group[0].Value.Trim().Replace("手机号码：", "");
                }
            }
            if (strPhonePhoneby51job == "")
            {
                regex = new Regex("Cell\\/Telephone[:：]{1}1[0-9]{10}");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strPhonePhoneby51job = group[0].Value.Trim().Replace("Cell/Telephone:", "").Replace("Cell/Telephone：", "");
                }
            }
            if (strPhonePhoneby51job == "")
            {
                regex = new Regex("联系电话：1[0-9]{10}");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strPhonePhoneby51job = group[0].Value.Trim().Replace("联系电话：", "");
                }
            }
            if (strPhonePhoneby51job == "")
            {
                regex = new Regex("联系方式：1[0-9]{10}");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strPhonePhoneby51job = group[0].Value.Trim().Replace("联系方式：", "").Trim();

                    // When the email starts with the phone found under 联系方式 and its "@" lies past
                    // position 13, the 11 phone digits are cut from the front of the email.
                    if (strEmailby51job.Trim() != "" && strPhonePhoneby51job.Trim() != "")
                    {
                        if (strEmailby51job.IndexOf(strPhonePhoneby51job) == 0 && strEmailby51job.IndexOf("@") > 13)
                        {
                            strEmailby51job = strEmailby51job.Substring(11, strEmailby51job.Length - 11);
                        }

                    }
                }
            }
            if (strPhonePhoneby51job == "")
            {
                regex = new Regex("手机：1[0-9]{10}");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strPhonePhoneby51job = group[0].Value.Trim().Replace("手机：", "");
                }
            }
            // Files whose name contains "doc" after its first character get helper-based phone
            // searches, the second one limited to the text from the name label onward.
            if (strPhonePhoneby51job.Trim() == "" && filename.ToLower().IndexOf("doc") > 0)
            {
                try
                {
                    strPhonePhoneby51job = GetphoneZhaoPin1(getTxt);
                    if (strPhonePhoneby51job.Trim() == "")
                    {
                        if (strFlagName > 0)
                        {
                            strPhonePhoneby51job = Getphone51job(getTxt.Substring(strFlagName, getTxt.Length - strFlagName));
                        }
                        if (strPhonePhoneby51job.Trim() == "")
                        {
                            strPhonePhoneby51job = Getphone51job(getTxt);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                }
                // Removes every character above 0xFF and every ASCII letter from the phone. Both
                // parts of the pattern are optional, so all other characters are kept.
                strPhonePhoneby51job = Regex.Replace(strPhonePhoneby51job, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
            }
            
            string strAgeby51job = "";
            // Age sources: "NN years old", then the "Age:" span, then "男·NN岁" or "男NN岁" (male or
            // female, age in years), which also set the gender.
            regex = new Regex("[0-9]{2}\\ years\\ old");
            match = regex.Match(getTxt);
            group = match.Groups;
            if (group[0].Value != "")
            {
                strAgeby51job = group[0].Value.Trim().Replace(" years old", "");
            }
            if (strAgeby51job.Trim() == "" && strFlagAge > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagAge && fi.Index < intSearchFirst)
                    {
                        intSearchFirst = fi.Index;
                        string str = fi.Value;
                    }
                }
                if (intSearchFirst - strFlagAge - strAge.Length < getTxt.Length)
                {
                    strAgeby51job = getTxt.Substring(strFlagAge + strAge.Length, intSearchFirst - strFlagAge - strAge.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (strAgeby51job.Trim() == "")
            {
                regex = new Regex("[男女]{1}·[0-9]{2}岁");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    if (group[0].Value.IndexOf("男") >= 0)
                        strSexby51job = "男";
                    if (group[0].Value.IndexOf("女") >= 0)
                        strSexby51job = "女";
                    strAgeby51job = group[0].Value.Replace("男·", "").Replace("女·", "").Replace("岁", "");
                }
            }
            if (strAgeby51job.Trim() == "")
            {
                regex = new Regex("[男女]{1}[0-9]{2}岁");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    if (group[0].Value.IndexOf("男") >= 0)
                        strSexby51job = "男";
                    if (group[0].Value.IndexOf("女") >= 0)
                        strSexby51job = "女";
                    strAgeby51job = group[0].Value.Replace("男", "").Replace("女", "").Replace("岁", "");
                }
            }
            string strLocusby51job = "";
            // Reads the 教育程度 (education level) span into strLocusby51job, which is later stored in
            // Pxueli.
            if (strFlagXueli > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagXueli && fi.Index < intSearchFirst)
                    {
                        intSearchFirst = fi.Index;
                        string str = fi.Value;
                    }
                }
                if (intSearchFirst - strFlagXueli - strEducation.Length < getTxt.Length)
                {
                    strLocusby51job = getTxt.Substring(strFlagXueli + strEducation.Length, intSearchFirst - strFlagXueli - strEducation.Length).Replace("：", "").Replace(":", "");
                }
            }
            // When no education label is found, strLocusby51job holds the highest degree named in
            // the education text instead. That value is later stored in Pxueli.
            if (strLocusby51job.Trim() == "" && strSchoolOne.Trim() != "")
            {
                // Degrees are checked from highest to lowest, so text that names both Master and
                // Bachelor yields 硕士 (master). Each keyword must appear after position 0.
                if (strSchoolOne.IndexOf("·博士后") > 0)
                {
                    strLocusby51job = "博士后";
                }
                else if (strSchoolOne.IndexOf("Doctorate") > 0)
                {
                    strLocusby51job = "博士";
                }
                else if (strSchoolOne.IndexOf("Master") > 0)
                {
                    strLocusby51job = "硕士";
                }
                else if (strSchoolOne.IndexOf("Bachelor") > 0)
                {
                    strLocusby51job = "本科";
                }
                else if (strSchoolOne.IndexOf("Junior College") > 0)
                {
                    strLocusby51job = "大专";
                }
                else if (strSchoolOne.IndexOf("·高中") > 0)
                {
                    strLocusby51job = "高中";
                }
            }
            string strLocusboss = "";
            // The city comes from an English city name directly after ">" in the HTML and is
            // stored as its Chinese name. The first name in this list that occurs wins, regardless
            // of where it sits in the page.
            if (sourceHtml.IndexOf(">Shanghai") > 0)
            {
                strLocusboss = "上海";

            }
            else if (sourceHtml.IndexOf(">Hangzhou") > 0)
            {
                strLocusboss = "杭州";
            }
            else if (sourceHtml.IndexOf(">Beijing") > 0)
            {
                strLocusboss = "北京";
            }
            else if (sourceHtml.IndexOf(">Shenzhen") > 0)
            {
                strLocusboss = "深圳";
            }
            else if (sourceHtml.IndexOf(">Xiamen") > 0)
            {
                strLocusboss = "厦门";
            }
            else if (sourceHtml.IndexOf(">Guangzhou") > 0)
            {
                strLocusboss = "广州";
            }
            else if (sourceHtml.IndexOf(">Shandong") > 0)
            {
                strLocusboss = "山东";
            }
            else if (sourceHtml.IndexOf(">Tianjin") > 0)
            {
                strLocusboss = "天津";
            }
            else if (sourceHtml.IndexOf(">Suzhou") > 0)
            {
                strLocusboss = "苏州";
            }
            else if (sourceHtml.IndexOf(">Hefei") > 0)
            {
                strLocusboss = "合肥";
            }
            else if (sourceHtml.IndexOf(">Guangdong") > 0)
            {
                strLocusboss = "广东";
            }
            else if (sourceHtml.IndexOf(">Wuhan") > 0)
            {
                strLocusboss = "武汉";
            }
            else if (sourceHtml.IndexOf(">Wuxi") > 0)
            {
                strLocusboss = "无锡";
            }
            else if (sourceHtml.IndexOf(">Wenzhou") > 0)
            {
                strLocusboss = "温州";
            }
            else if (sourceHtml.IndexOf(">Dongguan") > 0)
            {
                strLocusboss = "东莞";
            }
            else if (sourceHtml.IndexOf(">Chengdu") > 0)
            {
                strLocusboss = "成都";
            }
            else if (sourceHtml.IndexOf(">Qingdao") > 0)
            {
                strLocusboss = "青岛";
            }
            else if (sourceHtml.IndexOf(">Changchun") > 0)
            {
                strLocusboss = "长春";
            }
            else if (sourceHtml.IndexOf(">Nanjing") > 0)
            {
                strLocusboss = "南京";
            }
            else if (sourceHtml.IndexOf(">Hongkong") > 0)
            {
                strLocusboss = "香港";
            }
            // Fallbacks: the English name after "PresentLocus:" or between "Area:" and
            // "Subordinates", converted by CityEnglishToChinese, then two Chinese characters after
            // 地点 (location).
            if (strLocusboss.Trim() == "")
            {
                regex = new Regex("PresentLocus:[a-zA-Z]+");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strLocusboss = GetBaseInfo.CityEnglishToChinese(group[0].Value.Trim().Replace("PresentLocus:", ""));
                }
            }
            if (strLocusboss.Trim() == "")
            {
                regex = new Regex("Area:[a-zA-Z]+Subordinates");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strLocusboss = GetBaseInfo.CityEnglishToChinese(group[0].Value.Trim().Replace("Area:", "").Replace("Subordinates", ""));
                }
            }
            if (strLocusboss.Trim() == "")
            {
                regex = new Regex("地点：[\\u4e00-\\u9fa5]{2}");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    strLocusboss = group[0].Value.Trim().Replace("地点：", "");
                }
            }
            // Industry, company name, position held and current income are read from their header
            // spans; the first three are stored in PA0203, PF4, PA0204 and PA0206.
            string strWorkboss = "";
            if (strFlagWork > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagWork && fi.Index < intSearchFirst)
                    {
                        intSearchFirst = fi.Index;
                        string str = fi.Value;
                    }
                }
                if (intSearchFirst - strFlagWork - strWork.Length < getTxt.Length)
                {
                    strWorkboss = getTxt.Substring(strFlagWork + strWork.Length, intSearchFirst - strFlagWork - strWork.Length).Replace("：", "").Replace(":", "");
                }
            }
            PA0203 = strWorkboss;
            string strDepartmentboss = "";
            if (strFlagDept > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagDept && fi.Index < intSearchFirst)
                    {
                        intSearchFirst = fi.Index;
                        string str = fi.Value;
                    }
                }
                if (intSearchFirst - strFlagDept - strCompanyName.Length < getTxt.Length)
                {
                    strDepartmentboss = getTxt.Substring(strFlagDept + strCompanyName.Length, intSearchFirst - strFlagDept - strCompanyName.Length).Replace("：", "").Replace(":", "");
                }
            }
            string strTitleboss = "";
            if (strFlagTitle > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagTitle && fi.Index < intSearchFirst)
                    {
                        intSearchFirst = fi.Index;
                        string str = fi.Value;
                    }
                }
                if (intSearchFirst - strFlagTitle - strTitles.Length < getTxt.Length)
                {
                    strTitleboss = getTxt.Substring(strFlagTitle + strTitles.Length, intSearchFirst - strFlagTitle - strTitles.Length).Replace("：", "").Replace(":", "");
                    PA0204 = strTitleboss;
                }
            }
            string strIncomeboss = "";
            if (strFlagIncome > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagIncome && fi.Index < intSearchFirst)
                    {
                        intSearchFirst = fi.Index;
                        string str = fi.Value;
                    }
                }
                if (intSearchFirst - strFlagIncome - strIncome.Length < getTxt.Length)
                {
                    strIncomeboss = getTxt.Substring(strFlagIncome + strIncome.Length, intSearchFirst - strFlagIncome - strIncome.Length).Replace("：", "").Replace(":", "");
                }
            }
            // 年薪：NN.NN万 (annual salary in ten-thousands) is used only when neither the Current
            // Income span nor an earlier step gave a salary. ".00" is dropped, so "30.00" becomes
            // "30".
            if (strIncomeboss.Trim() == "" && PannualSalary == "")
            {
                try
                {
                    regex = new Regex("年薪：[0-9]{1,4}\\.[0-9]{1,2}万");
                    match = regex.Match(getTxt);
                    group = match.Groups;
                    if (group[0].Value != "")
                    {
                        strIncomeboss = group[0].Value.Replace("年薪：", "").Replace("万", "").Trim().Replace(".00", "");
                        if (strIncomeboss.Trim() != "" && GetBaseInfo.IsNum(strIncomeboss))
                        {
                            PannualSalary = strIncomeboss;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                }
            }
            string strExpLocationboss = "";
            if (strFlagExpLocus > 0)
            {
                int intSearchFirst = 1000000;
                foreach (FlagItem fi in arrayListFlag)
                {
                    if (fi.Index > strFlagExpLocus && fi.Index < intSearchFirst)
                    {
                        intSearchFirst = fi.Index;
                        string str = fi.Value;
                    }
                }
                if (intSearchFirst - strFlagExpLocus - strExpLocation.Length < getTxt.Length)
                {
                    strExpLocationboss = getTxt.Substring(strFlagExpLocus + strExpLocation.Length, intSearchFirst - strFlagExpLocus - strExpLocation.Length).Replace("：", "").Replace(":", "");
                    // The expected location keeps only its first two characters.
                    if (strExpLocationboss.Length > 2)
                    {
                        PA0202 = strExpLocationboss.Substring(0, 2);
                    }
                    else
                    {
                        PA0202 = strExpLocationboss;
                    }
                }
            }
            #region 教育程度
            // PSchool is taken after 教育经历: a year and up to 30 more characters, ending in two
            // characters from the set 大学院校 (university and college words).
            regex = new Regex("教育经历：[0-9]{4}[\\.0-9\\/\\-至今\\u4e00-\\u9fa5a-zA-Z]{2,30}[大学院校]{2}");
            match = regex.Match(getTxt);
            group = match.Groups;
            if (group[0].Value != "")
            {
                PSchool = group[0].Value.Replace("教育经历：", "");
            }
            else
            {
                // Fallback: the text after 教育经历 up to a full-width "（", with that bracket removed.
                regex = new Regex("教育经历[\\.0-9\\/\\-至今\\u4e00-\\u9fa5a-zA-Z]{2,30}（");
                match = regex.Match(getTxt);
                group = match.Groups;
                if (group[0].Value != "")
                {
                    PSchool = group[0].Value.Replace("教育经历", "");
                    if (PSchool.Length > 2)
                    {
                        PSchool = PSchool.Substring(0, PSchool.Length - 1);
                    }
                }
            }
#endregion
            // For fromFlag 4 the overall work period is taken from the date range right after
            // "工作经历" and split at its first "-"; the range may start with a year or a month.
            if (fromFlag == 4)
            {
                regex = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                match = regex.Match(getTxt);
                group = match.Groups;
                int tmpInd = group[0].Index;
                string tmpStr = group[0].Value;
                if (tmpStr.Trim() != "")
                {
                    tmpStr = tmpStr.Replace("工作经历", "").Replace("：", "");
                    int intW = tmpStr.IndexOf("-");
                    if (intW > 0)
                    {
                        WorkBegin1 = tmpStr.Substring(0, intW);
                        WorkEnd1 = tmpStr.Substring(intW + 1, tmpStr.Length - intW - 1);
                    }
                }
                else
                {
                    // The same split, without requiring the range to start with a four-digit year.
                    regex = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                    match = regex.Match(getTxt);
                    group = match.Groups;
                    tmpInd = group[0].Index;
                    tmpStr = group[0].Value;
                    if (tmpStr.Trim() != "")
                    {
                        tmpStr = tmpStr.Replace("工作经历", "").Replace("：", "");
                        int intW = tmpStr.IndexOf("-");
                        if (intW > 0)
                        {
                            WorkBegin1 = tmpStr.Substring(0, intW);
                            WorkEnd1 = tmpStr.Substring(intW + 1, tmpStr.Length - intW - 1);
                        }
                    }
                }
            }
            // Location names longer than 3 characters are cut to 2; names of 1 to 3 characters are
            // kept.
            if (strLocusboss.Length > 3)
            {
                strLocusboss = strLocusboss.Substring(0, 2);
            }
            PjuzhuAdd = strLocusboss;
            PA0206 = strTitleboss;
            Pphone51job = strPhonePhoneby51job;
            PjobuseSex = strSexby51job;
            PF4 = strDepartmentboss;
            // A numeric age is turned into a birth year, so age 30 gives the current year minus
            // 30. Non-numeric text is stored unchanged.
            if (strAgeby51job.Trim() != "" && GetBaseInfo.IsNum(strAgeby51job))
            {
                int ageOne = int.Parse(strAgeby51job);
                ageOne = System.DateTime.Now.Year - ageOne;
                strAgeby51job = ageOne.ToString();
            }
            PbirthDay = strAgeby51job;
            Pusernamejob = strNameby51job;
            Pxueli = strLocusby51job;
            Pemail = strEmailby51job;
            // When email, phone and name are all present, a name-plus-phone prefix is removed from
            // the email. If the email still starts with the phone, but not with the phone followed
            // by "@", and is more than 3 characters longer, the phone digits are cut off.
            if (Pemail.Trim() != "" && Pphone51job.Trim() != "" && Pusernamejob.Trim() != "")
            {
                Pphone51job = Pphone51job.Trim();
                Pemail = Pemail.Replace(Pusernamejob.Trim() + Pphone51job.Trim(), "").Trim();
                if (Pemail != "" && Pemail.IndexOf(Pphone51job) == 0 && Pemail.IndexOf(Pphone51job + "@") != 0 && Pemail.Length - 3 > Pphone51job.Length)
                {
                    Pemail = Pemail.Substring(Pphone51job.Length, Pemail.Length - Pphone51job.Length);
                }
            }
            // Reaching here means every step ran; sections that failed internally have simply left
            // their fields as they were.
            return true;
            #endregion
            }
            catch (System.Exception)
            {
                // Any exception outside the inner handlers ends parsing here, and fields set
                // before it keep their values.
                return false;
            }
        }
    }
}
