/*
 * Cleans single field values taken from resume text: person names, company names, email addresses
 * and job titles. Each Format method takes one raw string and returns a shortened version, built
 * from a fixed sequence of substring cuts, literal Replace calls and regular expression removals.
 * The methods share no state and can be called in any order. FormatName also calls GetNameIndex
 * from elsewhere in the class. FormatName, FormatEmail and FormatCompanyName catch every exception
 * and return the value as far as it had been processed, while FormatTitle and
 * FormatCompanyNameForChinaHR let exceptions reach the caller.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using HtmlAgilityPack;


namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <param name="sourceHtml">简历</param>
        /// <param name="getTxt">简历文本</param>
        /// <param name="getUser">简历账号</param>
        /// <param name="fromFlag">简历来源</param>
        /// <returns></returns>
        public bool FlagFoxmailInfoForEnglishbyTJ(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            return false;
        }
        /// <summary>
        /// Strips stray leading and trailing characters from a name through a chain of length-3
        /// checks that keep two characters, then removes markers and digit runs; a null argument
        /// throws inside the try and is returned unchanged as null.
        /// </summary>
        public string FormatName(string strName)
        {
            try
            {
 
                // For names longer than two characters, the first character is dropped whenever
                // GetNameIndex returns a negative index for it.
                if (strName.Length > 2)
                {

                    string subStrFirst = strName.Substring(0, 1);
                    string tmpString = "";
                    int nameStringIndex = GetNameIndex(subStrFirst, ref tmpString, "");//过滤人名得第一个特殊字符
                    if (nameStringIndex < 0)
                    {
                        strName = strName.Substring(1, strName.Length - 1);
                    }

                }
                if (strName.Trim().Length == 3)
                {
                    // A three-character value whose last character is an opening bracket keeps
                    // only its first two characters, so "张三(" becomes "张三".
                    if (strName.Substring(2, 1) == "(" || strName.Substring(2, 1) == "（")//第三个字符是括号
                    {
                        strName = strName.Substring(0, 2);
                    }
                }
                // The marker removal runs before the next length checks, so "李四(中)" shrinks to
                // "李四" here rather than being cut by position.
                strName = strName.Replace("（中英文）", "").Replace("(中英文)", "").Replace("|", "").Replace("(中)", "").Replace("（中）", "").Trim();
                if (strName.Trim().Length == 3)
                {
                    // Two characters followed by 性 keep the first two, for example "李四性" becomes
                    // "李四".
                    if (strName.Substring(2, 1) == "性")
                    {
                        strName = strName.Substring(0, 2);
                    }
                }
                if (strName.Trim().Length == 3)
                {
                    if (strName.Substring(2, 1) == "日" || strName.Substring(2, 1) == "，" || strName.Substring(2, 1) == "性")
                    {
                        strName = strName.Substring(0, 2);
                    }
                }
                if (strName.Trim().Length == 3)
                {
                    // A leading 历 or 出 is dropped from a three-character value, keeping the last
                    // two, so "出王五" becomes "王五".
                    if (strName.Substring(0, 1) == "历" || strName.Substring(0, 1) == "出")
                    {
                        strName = strName.Substring(1, 2);
                    }
                }
                // Removes each non-overlapping block of exactly 11 consecutive digits; a 22-digit
                // run disappears entirely, while a 12-digit run leaves its last digit.
                strName = System.Text.RegularExpressions.Regex.Replace(strName, "[0-9]{11}", "");
                strName = strName.Replace("§", "").Replace("^", "");
                return strName;
            }
            catch (Exception ert) { return strName; }
        }
        /// <summary>
        /// Cuts off any text in front of the place name that occurs furthest to the right, when
        /// that text is not wrapped in a bracket; a null argument throws.
        /// </summary>
        public string FormatCompanyNameForChinaHR(string strCompanyName)
        {

            ArrayList cityArray = new ArrayList();
            cityArray.Add("中国");
            cityArray.Add("北京");
            cityArray.Add("上海");
            cityArray.Add("广州");
            cityArray.Add("深圳");
            cityArray.Add("成都");
            cityArray.Add("重庆");
            cityArray.Add("杭州");
            cityArray.Add("南京");
            cityArray.Add("天津");
            cityArray.Add("厦门");
            cityArray.Add("福州");
            cityArray.Add("宁波");
            cityArray.Add("温州");
            cityArray.Add("苏州");
            cityArray.Add("常州");
            cityArray.Add("无锡");
            cityArray.Add("沈阳");
            cityArray.Add("大连");
            cityArray.Add("青岛");
            cityArray.Add("哈尔滨");
            cityArray.Add("大庆");
            cityArray.Add("长沙");
            cityArray.Add("合肥");
            cityArray.Add("东莞");
            cityArray.Add("中山");
            cityArray.Add("泉州");
            cityArray.Add("晋江");
            cityArray.Add("南昌");
            cityArray.Add("南宁");
            cityArray.Add("武汉");
            cityArray.Add("西宁");
            cityArray.Add("丹东");
            cityArray.Add("石家庄");
            cityArray.Add("台州");
            cityArray.Add("济南");

            int cityIndex = 0;
            string tmpCity = "";
            // Each place name is looked up by its first occurrence, and the largest position above
            // zero wins. A match at position 0 is ignored, and on equal positions the earlier list
            // entry is kept because the comparison is strict.
            foreach (string city in cityArray)
            {
                int tmpCityIndex = strCompanyName.IndexOf(city);
                if (tmpCityIndex > 0 && tmpCityIndex > cityIndex)
                {
                    cityIndex = tmpCityIndex;
                    tmpCity = city;
                }
            }
            // Requires at least three characters from the place name onward. Example: "招聘网北京某科技公司"
            // finds 北京 at index 3 with length 10, and 3 < 8, so the result is "北京某科技公司".
            if (tmpCity != "" && cityIndex > 0 && cityIndex < strCompanyName.Length - 2)
            {
                // If the chosen place name appears anywhere right after "(" or "（", the whole
                // string is left unchanged.
                if (strCompanyName.IndexOf("(" + tmpCity) < 0 && strCompanyName.IndexOf("（"+tmpCity) < 0)
                {
                    strCompanyName = strCompanyName.Substring(cityIndex, strCompanyName.Length - cityIndex);
                }
            }
            return strCompanyName;
        }
        /// <summary>
        /// Lower-cases and trims the address, then drops anything after a recognised domain; null
        /// is caught and returned as null.
        /// </summary>
        public string FormatEmail(string strEmail)
        {
            try
            {

                strEmail = strEmail.Trim().ToLower();
                // Only the first domain in this yahoo, 163, qq, hotmail order is examined. A
                // domain at position 0 does not count, because the test is "> 0".
                if (strEmail.IndexOf("@yahoo.com") > 0)
                {

                    int yaHooIndex = strEmail.IndexOf("@yahoo.com");
                    // The added number is the length of "@yahoo.com", so the cut only happens when
                    // characters follow the domain.
                    if (strEmail.Length > yaHooIndex + 10)
                    {
                        strEmail = strEmail.Substring(0, yaHooIndex) + "@yahoo.com";
                    }
                }
                else if (strEmail.IndexOf("@163.com") > 0)
                {
                    int netFourIndex = strEmail.IndexOf("@163.com");
                    if (strEmail.Length > netFourIndex + 8)
                    {
                        strEmail = strEmail.Substring(0, netFourIndex) + "@163.com";
                    }
                }
                else if (strEmail.IndexOf("@qq.com") > 0)
                {
                    int qqIndex = strEmail.IndexOf("@qq.com");
                    if (strEmail.Length > qqIndex + 7)
                    {
                        strEmail = strEmail.Substring(0, qqIndex) + "@qq.com";
                    }
                }
                else if (strEmail.IndexOf("@hotmail.com") > 0)
                {
                    int hotmailIndex = strEmail.IndexOf("@hotmail.com");
                    if (strEmail.Length > hotmailIndex + 12)
                    {
                        strEmail = strEmail.Substring(0, hotmailIndex) + "@hotmail.com";
                    }
                }
                return strEmail;
             }
            catch (Exception ert) { return strEmail; }
        }
        /// <summary>
        /// Removes salary, negotiable-pay and duration fragments from a title and unescapes
        /// "&amp;amp;". Regex.Replace throws on a null argument and nothing here catches it.
        /// </summary>
        public string FormatTitle(string strTitle)
        {

            // The pipe-prefixed pattern runs first so the separator goes with the salary:
            // "销售经理|5000-8000元/月" becomes "销售经理". The plain pattern then catches salaries without
            // a pipe.
            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "\\|[0-9]{4,6}\\-[0-9]{4,6}元\\/月", "");
            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "[0-9]{4,6}\\-[0-9]{4,6}元\\/月", "");

            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "\\|[0-9]{4,6}元\\/月", "");
            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "[0-9]{4,6}元\\/月", "");
           

            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "\\|面议", "");
            // Removes two characters from the digit-or-至今 class followed by a bracketed duration,
            // for example "经理至今(2年3个月)" becomes "经理".
            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "[0-9至今]{2}\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "[0-9至今]{2}\\([0-9]{1,2}年\\)", "");
            strTitle = System.Text.RegularExpressions.Regex.Replace(strTitle, "[0-9至今]{2}\\([0-9]{1,2}个月\\)", "");
 
            strTitle = strTitle.Replace("&amp;", " & ");
            return strTitle;
        }
        /// <summary>
        /// Trims a company name after its first 公司, 集团, 酒店 or 事务所 suffix, then strips durations,
        /// dates, head-counts, labels and department names. Any exception returns the value
        /// processed so far.
        /// </summary>
        public string FormatCompanyName(string strCompanyName)
        {
            try
            {
                int companyNameIndex = strCompanyName.IndexOf("公司");
                // The 公司 branch applies only when text follows the first 公司 and the whole value
                // does not already end in 公司 or a closing bracket.
                if (companyNameIndex > 0 && strCompanyName.Length > companyNameIndex + 2 && strCompanyName.Length > 3 && strCompanyName.Substring(strCompanyName.Length - 2, 2) != "公司" && strCompanyName.Substring(strCompanyName.Length - 1, 1) != ")" && strCompanyName.Substring(strCompanyName.Length - 1, 1) != "）")
                {
                    string tmpSubStr = strCompanyName.Substring(companyNameIndex, strCompanyName.Length - companyNameIndex);
                    // The truncation is skipped when the name contains 分行 or 分公司, or when the text
                    // from 公司 onward names one of these places. Example: "某某科技有限公司销售部" becomes
                    // "某某科技有限公司".
                    if (strCompanyName.IndexOf("分行") < 0 && strCompanyName.IndexOf("分公司") < 0 && tmpSubStr.IndexOf("中国") < 0 && tmpSubStr.IndexOf("北京") < 0 && tmpSubStr.IndexOf("上海") < 0 && tmpSubStr.IndexOf("深圳") < 0 && tmpSubStr.IndexOf("广州") < 0 && tmpSubStr.IndexOf("杭州") < 0 && tmpSubStr.IndexOf("苏州") < 0 && tmpSubStr.IndexOf("成都") < 0 && tmpSubStr.IndexOf("南京") < 0 && tmpSubStr.IndexOf("宁波") < 0)
                    {

                        strCompanyName = strCompanyName.Substring(0, companyNameIndex) + "公司";
                    }
                    else if (strCompanyName.Length > 80 && (strCompanyName.Substring(0, companyNameIndex).IndexOf("有限") > 0 || strCompanyName.Substring(0, companyNameIndex).IndexOf("集团") > 0 || strCompanyName.Substring(0, companyNameIndex).IndexOf("股份") > 0))
                    {
                        strCompanyName = strCompanyName.Substring(0, companyNameIndex) + "公司";
                    }
                }
                else if (strCompanyName.IndexOf("集团") > 0 && strCompanyName.Length > 3 && strCompanyName.Substring(strCompanyName.Length - 2, 2) != "公司" && strCompanyName.Substring(strCompanyName.Length - 3, 3) != "研究院" && strCompanyName.Substring(strCompanyName.Length - 3, 3) != "研究所")
                {
                    // A bracketed 集团 such as "(集团)" stops the cut, so "某某(集团)股份" is left whole
                    // here.
                    if (strCompanyName.IndexOf("(集团") < 0 && strCompanyName.IndexOf("（集团") < 0)
                    {
                        companyNameIndex = strCompanyName.IndexOf("集团");

                        if (companyNameIndex > 0 && strCompanyName.Length > companyNameIndex + 2)
                        {
                            strCompanyName = strCompanyName.Substring(0, companyNameIndex) + "集团";
                        }
                    }
                }
                else if (strCompanyName.IndexOf("酒店") > 0 && strCompanyName.Length > 3 && strCompanyName.Substring(strCompanyName.Length - 2, 2) != "公司")
                {
                    companyNameIndex = strCompanyName.IndexOf("酒店");
                    if (companyNameIndex > 0 && strCompanyName.Length > companyNameIndex + 2)
                    {
                        strCompanyName = strCompanyName.Substring(0, companyNameIndex) + "酒店";
                    }
                }
                else if (strCompanyName.IndexOf("事务所") > 0 && strCompanyName.Length > 3 && strCompanyName.Substring(strCompanyName.Length - 2, 2) != "公司")
                {
                    companyNameIndex = strCompanyName.IndexOf("事务所");
                    // The offset is 3 here because 事务所 has three characters; only a value with
                    // text after it is cut.
                    if (companyNameIndex > 0 && strCompanyName.Length > companyNameIndex + 3)
                    {
                        strCompanyName = strCompanyName.Substring(0, companyNameIndex) + "事务所";
                    }
                }
                if (strCompanyName.Length > 2 && strCompanyName.Substring(0, 1) == "/")
                {
                    strCompanyName = strCompanyName.Substring(1, strCompanyName.Length - 1);
                }



                if (strCompanyName != "")
                {
                    // Bracketed durations are removed before the bare "n年" and "n个月" patterns
                    // below, so their brackets go with them: "某公司(2年3个月)" becomes "某公司".
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{1,2}年[0-9]{1,2}个月[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{1,2}个月[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{1,2}年[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "至合计工作年限[0-9]{1,2}年[0-9]{1,2}个月", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "至合计工作年限[0-9]{1,2}年", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "至合计工作年限[0-9]{1,2}个月", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[0-9]{1,4}年", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[0-9]{1,2}个月", "");
                    // Removes a four-digit year joined to a month by up to two of / . -, such as
                    // "2019.05" or "2019-5".
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[0-9]{4}[\\/\\.\\-]{1,2}[0-9]{1,2}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "至今", "");
                    // Each head-count range pattern matches only when both numbers have the same
                    // digit count, so "(100-499人)" is removed but "(50-150人)" is not.
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{2}人[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{4}[～\\-—–]{1,2}[0-9]{4}人[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{3}[～\\-—–]{1,2}[0-9]{3}人[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{2}[～\\-—–]{1,2}[0-9]{2}人[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[0-9]{8}", "");

                    strCompanyName = strCompanyName.Replace("(时长)", "");
                }
                strCompanyName = strCompanyName.Replace("民企/私企", "").Replace("企业名称：", "").Replace("合计工作年限", "");
                // Removes a 至 left behind by the date removal: "2018.01至2019.05某公司" has become
                // "至某公司" by now and ends as "某公司".
                if (strCompanyName.Length > 2)
                {
                    if (strCompanyName.Substring(0, 1) == "至")
                    {
                        strCompanyName = strCompanyName.Substring(1, strCompanyName.Length - 1);
                    }
                }




                if (strCompanyName.Trim() != "")
                {
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}工作了[0-9]{1,2}个月做了[0-9]{1,2}份工作[）)]{1}", "");
                }
                if (strCompanyName.Trim() != "")
                {
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}时长[0-9]{1,2}年[0-9]{1,2}月[）)]{1}", "");
                    strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}时长[0-9]{1,2}月[）)]{1}", "");
                }

                strCompanyName = strCompanyName.Replace("起止年月：", "").Replace("离职原因：", "");
                if (strCompanyName.Trim().IndexOf(",") == 0 || strCompanyName.Trim().IndexOf("，") == 0 || strCompanyName.Trim().IndexOf(")") == 0 || strCompanyName.Trim().IndexOf("）") == 0 || strCompanyName.Trim().IndexOf(":") == 0 || strCompanyName.Trim().IndexOf("：") == 0)
                {
                    if (strCompanyName.Trim().Length > 2)
                    {
                        strCompanyName = strCompanyName.Substring(1, strCompanyName.Length - 1);
                    }
                }

                // A leading "目前" is cut off by position, so only its first occurrence at index 0
                // matters.
                if (strCompanyName.IndexOf("目前") == 0)
                {
                    strCompanyName = strCompanyName.Substring(2, strCompanyName.Length - 2);
                }
                if (strCompanyName.Length > 3)
                {
                    if (strCompanyName.Substring(strCompanyName.Length - 2, 2) == "具体")
                    {
                        strCompanyName = strCompanyName.Substring(0, strCompanyName.Length - 2);
                    }
                }

                // A trailing opening bracket or pipe is dropped only for values longer than three
                // characters.
                if (strCompanyName.Length > 3)
                {
                    if (strCompanyName.Substring(strCompanyName.Length - 1, 1) == "（" || strCompanyName.Substring(strCompanyName.Length - 1, 1) == "(" || strCompanyName.Substring(strCompanyName.Length - 1, 1) == "|")
                    {
                        strCompanyName = strCompanyName.Substring(0, strCompanyName.Length - 1);
                    }
                }

                if (strCompanyName.Trim() != "")
                {
                    strCompanyName = strCompanyName.Replace("—", "");
                }

                // Department names are removed anywhere in the string, not only at the end.
                strCompanyName = strCompanyName.Replace("人力资源部", "").Replace("市场部", "").Replace("销售部", "").Replace("研发部", "").Replace("行政部", "").Replace("营运部", "").Replace("审计部门", "").Replace("审计部", "").Replace("。", "").Replace("就职于", "");

                strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{2,3}人以下[）)]{1}", "");
                strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[（(]{1}[0-9]{5,6}人以上[）)]{1}", "");
                // Removes any two consecutive bracket characters, such as an empty "()" left by
                // earlier removals.
                strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[\\(（）\\)]{2}", "");
                strCompanyName = strCompanyName.Replace("&amp;", " & ");
                strCompanyName = strCompanyName.Replace("§", "").Replace("^", "");
                // Removes one separator followed by two digits, such as "-12" or ".05" left over
                // from partial dates.
                strCompanyName = System.Text.RegularExpressions.Regex.Replace(strCompanyName, "[～\\-—–~\\.\\/．]{1}[0-9]{2}", "");

                return strCompanyName;
            }
            catch (Exception ert) { return strCompanyName; }
        }

        
    }
}
