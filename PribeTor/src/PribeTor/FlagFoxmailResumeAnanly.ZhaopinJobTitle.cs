/*
 * Pulls pipe-separated fields out of resume HTML and splits work-history lines into dates and
 * company text. The two extractor methods follow the same cascade: they normalize the markup, try
 * a strict pattern anchored on two characters from the set 公司集团, then a two-field pattern that can
 * override the first, then patterns keyed on a fixed table-cell tag. Each later step runs only
 * while str2 is still empty. Results go back through ref parameters, and each method swallows
 * every exception. FormatBeginEndDateAneCompany fills a TWork from one line holding a date range
 * and the text around it.
 */
using HtmlAgilityPack;
using System;
using System.Text.RegularExpressions;
using System.Web;


using PribeTor;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 智联招聘A0206模式
        /// </summary>
        /// <param name="sourceHtml"></param>
        public void GetZhaopinA0206(string sourceHtml,ref string str1,ref string str2,string getSubject)
        {
            // Any exception is swallowed, so str1 and str2 keep whatever was assigned before the
            // throw, or the caller's values if nothing was assigned.
            try
            {
                // Every space is stripped, not just trimmed, so the later table-cell pattern is
                // written as "<tdclass='line150'style=...>" with no spaces; removing this step
                // would stop that pattern matching.
                sourceHtml = Regex.Replace(sourceHtml, " ", "");
                sourceHtml = Regex.Replace(sourceHtml, "　", "");
                sourceHtml = Regex.Replace(sourceHtml, "\uE5E5", "");
                sourceHtml = Regex.Replace(sourceHtml, "&nbsp;", "");

                sourceHtml = Regex.Replace(sourceHtml, "\r", "");
                sourceHtml = Regex.Replace(sourceHtml, "\n", "");
                sourceHtml = Regex.Replace(sourceHtml, "\t", "");

                // Lowercasing lets "<BR>" match the "<br>" literals and the lowercase tag literal.
                // It leaves the Chinese text unchanged.
                sourceHtml = sourceHtml.ToLower();

                string strText = "";

                int iPos1 = 0;
                int iPos2 = 0;

                //智联招聘 公司名称过滤规则
                string regExpression = @"[公司集团]{2}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";
                //doc格式
                if (getSubject.IndexOf(".doc") > 0)
                {
                    // IndexOf(".doc") > 0 also matches ".docx", but not a subject that starts with
                    // ".doc". This looser pattern allows up to 50 characters between the marker
                    // and the first pipe, admits <, > and = inside the fields, and ends at a bare
                    // "<".
                    regExpression = @"[公司集团]{2}[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)<>=]{0,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)<>=]{2,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)<>=]{2,50}<";

                }

                Regex reg = new Regex(regExpression);
                Match mt = reg.Match(sourceHtml);
                GroupCollection g = mt.Groups;

                // Group 0 is the whole match; when nothing matches it is the empty string and its
                // Index is 0.
                strText = g[0].Value;
                if (strText.Trim() != "")
                {
                    strText = parsehtml(strText);
                    // iPos1 stays 0 when the first pattern fails, so the position test below can
                    // then only succeed through the empty-str2 branch.
                    iPos1 = g[0].Index;
                    // The field classes exclude '|', so the raw match splits into marker, str1 and
                    // str2. Any further pieces after parsehtml are ignored by the loop.
                    string[] strArr = strText.Split('|');
                    for (int i = 1; i < strArr.Length; i++)
                    {
                        if (i == 1)
                        {
                            str1 = strArr[i].ToString();
                        }
                        if (i == 2)
                        {
                            // The trailing "<br>" or "<" terminator ends up in the last piece and
                            // is removed here.
                            str2 = strArr[i].ToString().Replace("<br>", "").Replace("<", "");
                        }

                    }

                }
                // The second pattern is marker, optional full-width parenthesis, then one field.
                // For example, "公司|xyz<br>" splits into two pieces and gives str3 = "xyz".
                string str3 = "";
                //智联招聘 公司名过滤规则
                regExpression = @"[公司集团]{2}[\（\）]{0,1}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";

                reg = new Regex(regExpression);
                mt = reg.Match(sourceHtml);
                g = mt.Groups;
                strText = g[0].Value;
                if (strText.Trim() != "")
                {
                    iPos2 = g[0].Index;
                    string[] strArr = strText.Split('|');
                    if (strArr.Length == 2)
                    {
                        str3 = strArr[1].ToString().Replace("<br>", "");

                        // The two-field result wins when it appears earlier in the text than the
                        // three-field match, or when no str2 exists yet. str1 is cleared because
                        // this shape carries no second value.
                        if (iPos2 < iPos1 || str2 == "")
                        {
                            str2 = str3;
                            str1 = "";
                        }
                    }

                }
                //遇到英文括号“(”时，出现对不上现象 
                if (str2 == "")
                {
                    // This is a fallback for when the marker patterns missed. It anchors on the
                    // fixed cell tag, and its first class allows <, >, quotes, = , % and ; over 2
                    // to 200 characters, so it can run across inline markup before the first pipe.
                    regExpression = @"<tdclass='line150'style='width:462px;word-wrap:break-word'>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)\<\>\'=%;]{2,200}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";

                    reg = new Regex(regExpression);
                    mt = reg.Match(sourceHtml);
                    g = mt.Groups;

                    strText = g[0].Value;
                    if (strText.Trim() != "")
                    {
                        // strArr[0] holds the tag and the prefix text, so fields are read from
                        // index 1 as in the first pattern. parsehtml is not applied on this path.
                        string[] strArr = strText.Split('|');
                        for (int i = 1; i < strArr.Length; i++)
                        {
                            if (i == 1)
                            {
                                str1 = strArr[i].ToString();
                            }
                            if (i == 2)
                            {
                                str2 = strArr[i].ToString().Replace("<br>", "");
                            }
                        }
                    }

                    //此处处理的是 英文括号为GB2312 和 Unicode 方式的不一致问题
                    if (str2.Trim() == "")
                    {
                        // This is the same cell anchor with a single field. On a hit it sets str2
                        // and leaves str1 unchanged.
                        regExpression = @"<tdclass='line150'style='width:462px;word-wrap:break-word'>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)\<\>\'=%;]{2,200}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";

                        reg = new Regex(regExpression);
                        mt = reg.Match(sourceHtml);
                        g = mt.Groups;

                        strText = g[0].Value;
                        if (strText.Trim() != "")
                        {
                            string[] strArr = strText.Split('|');

                            if (strArr.Length == 2)
                            {
                                str2 = strArr[1].ToString().Replace("<br>", "");
                            }

                        }

                    }

                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// 智联招聘A0206模式
        /// </summary>
        /// <param name="sourceHtml"></param>
        public void GetZhaopinA02061(string sourceHtml,string strText, ref string str1, ref string str2,ref string strA01099,string getSubject)
        {
            // This works like GetZhaopinA0206, except that the marker patterns search strText,
            // which is not normalized or lowercased here. The table-cell patterns still search the
            // normalized sourceHtml. strA01099 is written only by the last fallback.
            try
            {
                sourceHtml = Regex.Replace(sourceHtml, " ", "");
                sourceHtml = Regex.Replace(sourceHtml, "　", "");
                sourceHtml = Regex.Replace(sourceHtml, "\uE5E5", "");
                sourceHtml = Regex.Replace(sourceHtml, "&nbsp;", "");

                sourceHtml = Regex.Replace(sourceHtml, "\r", "");
                sourceHtml = Regex.Replace(sourceHtml, "\n", "");
                sourceHtml = Regex.Replace(sourceHtml, "\t", "");

                sourceHtml = sourceHtml.ToLower();

                string strMatch = "";

                int iPos1 = 0;
                int iPos2 = 0;

                //智联招聘 公司名称过滤规则
                string regExpression = @"[公司集团]{2}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";
                //doc格式
                if (getSubject.IndexOf(".doc") > 0)
                {
                    regExpression = @"[公司集团]{2}[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)<>=]{0,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)<>=]{2,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)<>=]{2,50}<";
                }

                Regex reg = new Regex(regExpression);
                // iPos1 and iPos2 are indexes into strText, so the order comparison below is
                // between positions in that string.
                Match mt = reg.Match(strText);
                GroupCollection g = mt.Groups;

                strMatch = g[0].Value;
                if (strMatch.Trim() != "")
                {
                    strMatch = parsehtml(strMatch);
                    iPos1 = g[0].Index;
                    string[] strArr = strMatch.Split('|');
                    for (int i = 1; i < strArr.Length; i++)
                    {
                        if (i == 1)
                        {
                            str1 = strArr[i].ToString();
                        }
                        if (i == 2)
                        {
                            str2 = strArr[i].ToString().Replace("<br>", "").Replace("<", "");
                        }

                    }

                }



                string str3 = "";
                //智联招聘 公司名过滤规则
                regExpression = @"[公司集团]{2}[\（\）]{0,1}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";

                reg = new Regex(regExpression);
                mt = reg.Match(strText);
                g = mt.Groups;
                strMatch = g[0].Value;
                if (strMatch.Trim() != "")
                {
                    iPos2 = g[0].Index;
                    string[] strArr = strMatch.Split('|');
                    if (strArr.Length == 2)
                    {
                        str3 = strArr[1].ToString().Replace("<br>", "");

                        // This uses the same override rule as the first method: an earlier or only
                        // match replaces str2 and clears str1.
                        if (iPos2 < iPos1 || str2 == "")
                        {
                            str2 = str3;
                            str1 = "";
                        }
                    }

                }
                //遇到英文括号“(”时，出现对不上现象 
                if (str2 == "")
                {
                    regExpression = @"<tdclass='line150'style='width:462px;word-wrap:break-word'>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)\<\>\'=%;]{2,200}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";

                    reg = new Regex(regExpression);
                    // sourceHtml is used here because the tag literal only appears after the
                    // spaces are stripped.
                    mt = reg.Match(sourceHtml);
                    g = mt.Groups;

                    strMatch = g[0].Value;
                    if (strMatch.Trim() != "")
                    {
                        string[] strArr = strMatch.Split('|');
                        for (int i = 1; i < strArr.Length; i++)
                        {
                            if (i == 1)
                            {
                                str1 = strArr[i].ToString();
                            }
                            if (i == 2)
                            {
                                str2 = strArr[i].ToString().Replace("<br>", "");
                            }
                        }
                        
                    }

                    //此处处理的是 英文括号为GB2312 和 Unicode 方式的不一致问题
                    if (str2.Trim() == "")
                    {
                        regExpression = @"<tdclass='line150'style='width:462px;word-wrap:break-word'>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)\<\>\'=%;]{2,200}\|[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)]{2,50}<br>";

                        reg = new Regex(regExpression);
                        mt = reg.Match(sourceHtml);
                        g = mt.Groups;

                        strMatch = g[0].Value;
                        if (strMatch.Trim() != "")
                        {
                            string[] strArr = strMatch.Split('|');

                            if (strArr.Length == 2)
                            {
                                str2 = strArr[1].ToString().Replace("<br>", "");
                            }

                        }
                        else
                        {
                            //用户列表为3列时
                            regExpression = @"\）[\u4e00-\u9fa5]{2,15}\|[0-9]{4,6}\-";
                            // The last fallback runs only when both cell patterns failed. It
                            // matches a full-width ")" followed by 2 to 15 Chinese characters, a
                            // pipe, 4 to 6 digits and a hyphen, and it searches the raw strText.
                            reg = new Regex(regExpression);
                            mt = reg.Match(strText);
                            g = mt.Groups;

                            strMatch = g[0].Value;

                            if (strMatch.Trim() != "")
                            {
                                // The match always has at least three characters before the pipe,
                                // so ipos is at least 3 and the check holds whenever there is a
                                // match.
                                int ipos=strMatch.IndexOf("|");
                                if (ipos > 0)
                                {
                                    // Offset 1 skips the leading parenthesis. For "）测试|2014-",
                                    // ipos = 3, so str2 = Substring(1, 2) = "测试".
                                    str2 = strMatch.Substring(1, ipos - 1);
                                    // The length ipos + 1 minus one further character drops the
                                    // trailing hyphen. In the same example, Substring(4, 9 - 3 - 1
                                    // - 1) gives "2014".
                                    strA01099 = strMatch.Substring(ipos + 1, strMatch.Length - ipos - 1 - 1); ;
                                }
                            }


                        }

                    }

                }
            }
            catch (Exception)
            {
            }


        }

        
        /// <summary>
        /// Open-ended ranges ending in 至今 are tried before closed ranges, so a line holding both
        /// kinds takes the open one. If no pattern matches, TW1 is left untouched.
        /// </summary>
        private void FormatBeginEndDateAneCompany(string strW, ref TWork TW1)
        {
            //如果没有结束时间，从这里拿结束时间和起始时间
            try
            {
               
                // Two formats are tried, "YYYY年M月--至今" and then "YYYY.M-至今". A hit on either sends
                // control to the else branch.
                Regex reg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");
                Match mt = reg.Match(strW);
                GroupCollection g = mt.Groups;
                if (g[0].Value == "")
                {
                    //2014.10-至今
                    reg = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                    mt = reg.Match(strW);
                    g = mt.Groups;
                }
                if (g[0].Value == "")
                {
                    // Closed ranges are checked in the same order: the 年/月 form with "--" first,
                    // then the dotted form with a single "-".
                    reg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");
                    mt = reg.Match(strW);
                    g = mt.Groups;
                    if (g[0].Value == "")
                    {
                        reg = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                        mt = reg.Match(strW);
                        g = mt.Groups;
                    }

                    if (g[0].Value != "")
                    {
                        // Searching for "--" first matters, because a single "-" search would
                        // split "2014年10月--2015年3月" one character too early.
                        int iPos = g[0].Value.IndexOf("--");
                        if (iPos < 0)
                        {
                            iPos = g[0].Value.IndexOf("-");
                        }
                        TW1.strBegin = g[0].Value.Substring(0, iPos);
                        // Take "2010.3-2012.6": iPos = 6, so the end slice is "-2012.6" and
                        // TrimStart gives "2012.6". For the "--" form, Replace removes the
                        // separator instead.
                        TW1.strEnd = g[0].Value.Substring(iPos, g[0].Value.Length - iPos).Replace("--", "").TrimStart('-');
                        // The company is whatever remains of the line after the range is removed.
                        // Both separator forms are tried because the format that matched is not
                        // recorded.
                        TW1.strCompany = strW.Replace(TW1.strBegin + "--" + TW1.strEnd, "");
                        TW1.strCompany = TW1.strCompany.Replace(TW1.strBegin + "-" + TW1.strEnd, "");
                    }

                }
                else
                {
                    int iPos = g[0].Value.IndexOf("--");
                    if (iPos < 0)
                    {
                        iPos = g[0].Value.IndexOf("-");
                    }
                    // For "2014.10-至今xyz", "--" is absent, the "-" is at 7, and strBegin is
                    // "2014.10".
                    TW1.strBegin = g[0].Value.Substring(0, iPos);
                    TW1.strEnd = "至今";
                    // Continuing that example, removing "2014.10-至今" leaves strCompany = "xyz".
                    // Any text before the range stays in strCompany as well.
                    TW1.strCompany = strW.Replace(TW1.strBegin + "--" + TW1.strEnd, "");
                    TW1.strCompany = TW1.strCompany.Replace(TW1.strBegin + "-" + TW1.strEnd, "");
                }

            }
            catch (Exception)
            {
            }

        }






    }
}
