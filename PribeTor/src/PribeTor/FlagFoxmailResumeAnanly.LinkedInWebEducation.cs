/*
 * Extracts education entries from a LinkedIn-style HTML fragment into TWork records stored in the
 * shared alEducation list. The markup is cut into chunks at each "alt=" attribute, and each chunk
 * is one candidate entry. For each chunk, the school comes from the alt text, the degree and field
 * of study from marked spans, the date range from a cascade of regexes, and the description from
 * plain text that follows a label or the end date. A separate helper turns an English "Mon yyyy"
 * value into "yyyy-MM"; the parser does not call it.
 */
using System;
using System.Collections;
using HtmlAgilityPack;


namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        //获取教育经历信息
        public void GetEducationalExperienceForLinkedinEnglishWeb20250806(string strWorks, bool blEnglish)
        {
            //首先去掉html最大段的格式
            int iLocal = strWorks.IndexOf("alt=\"");
            // Drops everything before the first alt=" so that the first chunk starts at a logo's
            // alt text. If the match is at index 0, the string is already aligned and is left
            // alone.
            if (iLocal > 0)
                strWorks = strWorks.Substring(iLocal, strWorks.Length - iLocal);

            // The list is replaced on every call, so results from an earlier parse are discarded.
            alEducation = new ArrayList();
            System.Text.RegularExpressions.Regex r = null;
            System.Text.RegularExpressions.Match m = null;
            System.Text.RegularExpressions.GroupCollection gc = null;
            GetBaseInfo GB = new GetBaseInfo();
            ClearHtml CH = new ClearHtml();

            int iCount = 0;
            // The loop stops when the text has been consumed or after ten rounds, so at most ten
            // entries are read.
            while (strWorks.Length > 0)
            {
                // Any exception inside a round abandons only the entry being built. The loop then
                // goes on with whatever text remains, still bounded by the round cap.
                try
                {
//study.Feb 2001 - Aug 2003
                    iCount++;
                    if (iCount > 10)//最大轮循环次数，防止逻辑死循环
                        break;
                    TWork aWork = new TWork();
                    string strTypeFlag = "alt=";
                    // The search starts at offset 1 so that the "alt=" opening the current chunk
                    // is not found again. That is why mindexer + 1 is used below to map the result
                    // back onto strWorks.
                    int mindexer = GB.GetMatchIndex(strTypeFlag, strWorks.Substring(1, strWorks.Length - 1));

                    string strNode = "";
                    if (mindexer > 0)
                    {
                        strNode = strWorks.Substring(0, mindexer + 1);
                        strWorks = strWorks.Substring(mindexer + 1, strWorks.Length - mindexer - 1);
                    }
                    else
                    {
                        // No further alt= means this is the last chunk; emptying strWorks ends the
                        // loop.
                        strNode = strWorks;
                        strWorks = "";
                    }

                    // The school name is the alt value up to the closing quote with its logo
                    // prefix or suffix removed, e.g. alt="Logo for Foo University" src=... gives
                    // "Foo University".
                    int iIndex = strNode.IndexOf("\" ");
                    if (iIndex > 0)
                        aWork.strCompany = strNode.Substring(0, iIndex).Replace("alt=\"", "").Replace("Logo for ", "").Replace("徽标", "");

                    // The degree is the text of the marked span up to the next </span>, with the
                    // marker and highlighter wrappers stripped. The grouped-position marker is the
                    // fallback when no degree marker exists.
                    iIndex = strNode.IndexOf("data-test-education-entity-degree-name=\"\">");
                    if (iIndex < 0)
                        iIndex = strNode.IndexOf("data-test-grouped-position-title-link=\"\">");
                    string strDept;
                    if (iIndex > 0)
                    {
                        strDept = strNode.Substring(iIndex, strNode.Length - iIndex);
                        iIndex = strDept.IndexOf("</span>");
                        if (iIndex > 0)
                        {
                            aWork.strTitle = strDept.Substring(0, iIndex).Replace("data-test-education-entity-degree-name=\"\">", "").Replace("data-test-grouped-position-title-link=\"\">", "");
                            aWork.strTitle = (aWork.strTitle.Replace("<div class=\"text-highlighter\" data-test-text-highlighter=\"\">", "")
                                                        .Replace("<span class=\"text-highlighter__text\" data-test-text-highlighter-text-only=\"\">", "")
                                                        .Replace("\n", "")).Trim();
                        }
                    }

                    
                    // The field of study goes into strDept by the same method. With the same
                    // fallback marker, a chunk that has neither education marker fills title and
                    // department from the same span.
                    iIndex = strNode.IndexOf("data-test-education-entity-field-of-study=\"\">");
                    if (iIndex < 0)
                        iIndex = strNode.IndexOf("data-test-grouped-position-title-link=\"\">");
                    string strPosition;
                    if (iIndex > 0)
                    {
                        strPosition = strNode.Substring(iIndex, strNode.Length - iIndex);
                        iIndex = strPosition.IndexOf("</span>");
                        if (iIndex > 0)
                        {
                            aWork.strDept = strPosition.Substring(0, iIndex).Replace("data-test-education-entity-field-of-study=\"\">", "").Replace("data-test-grouped-position-title-link=\"\">", "");
                            aWork.strDept = (aWork.strDept.Replace("<div class=\"text-highlighter\" data-test-text-highlighter=\"\">", "")
                                                        .Replace("<span class=\"text-highlighter__text\" data-test-text-highlighter-text-only=\"\">", "")
                                                        .Replace("\n", "")).Trim();
                        }
                    }
                    

                    // Removing the time tags lets the date regexes see the range as one continuous
                    // run of text.
                    strNode = strNode.Replace("</time>", "").Replace("<time>", "");
                    //查性日期 2016年07月 - 现在
                    r = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月 - 现在");
                    m = r.Match(strNode);
                    gc = m.Groups;
                    if (gc[0].Value == "")
                    {
                        if (blEnglish)
                        {
                            r = new System.Text.RegularExpressions.Regex(@"[0-9]{4} – [0-9]{4}");
                            m = r.Match(strNode);
                            gc = m.Groups;
                        }
                    }

                    if (gc[0].Value == "")
                    {
                        r = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年 - [0-9]{4}年");//2014年 - 2016年
                        m = r.Match(strNode);
                        gc = m.Groups;
                    }

                    if (gc[0].Value == "")
                    {
                        if (blEnglish)
                        {
                            r = new System.Text.RegularExpressions.Regex(@"[a-zA-Z]{3} [0-9]{4} – [a-zA-Z]{3} [0-9]{4}");
                            m = r.Match(strNode);
                            gc = m.Groups;
                        }
                    }

                    if (gc[0].Value != "")
                    {
                        string strDate = gc[0].Value;
                        // The range is split at a hyphen, or at an en dash for English, e.g.
                        // "2014年 - 2016年" gives begin "2014" and end "2016", and "Feb 2001 – Aug
                        // 2003" gives "Feb 2001" and "Aug 2003".
                        int dateIndex = strDate.IndexOf(" - ");
                        if (dateIndex < 0)
                        {
                            if (blEnglish)
                            {
                                dateIndex = strDate.IndexOf(" – ");
                            }
                        }
                        if (dateIndex > 0)
                        {
                            aWork.strBegin = strDate.Substring(0, dateIndex).Replace("年", "");
                            aWork.strEnd = strDate.Substring(dateIndex, strDate.Length - dateIndex).Replace(" - ", "").Replace(" – ", "").Replace("年", "");
                        }
                    }

                    //获取 2014年 - 2016年 Fr
                    //2014年 - 15年 Ch
                    string strDetail = CH.parsehtmlHaveSpace1(strNode);

                    // iDateIndex is how many characters to skip past the anchor found below. That
                    // is 4 for the four-character Chinese labels, 17 for "Position location" and
                    // 14 for "Degree summary".
                    int iDateIndex = 4;//去掉格式
                    iIndex = strDetail.IndexOf("工作地点");
                    if (iIndex < 0)
                    {
                        
                        if (blEnglish)
                        {
                            iIndex = strDetail.IndexOf("Position location");
                            if (iIndex > 0)
                            {
                                iDateIndex = 17;
                            }
                        }
                    }

                    if (iIndex < 0)
                        iIndex = strDetail.IndexOf("学位简介");

                    if (iIndex < 0)
                    {
                        
                        if (blEnglish)
                        {
                            iIndex = strDetail.IndexOf("Degree summary");
                            if (iIndex > 0)
                            {
                                iDateIndex = 14;
                            }
                        }
                    }
                    
                    
                    // When no label is present, the end date itself becomes the anchor and its
                    // length is skipped. For example, strEnd "2016" skips 4 characters from its
                    // first occurrence in the text.
                    if (iIndex < 0)//2014年 - 2016年
                    {
                        if (aWork.strEnd.Trim() != "")
                        {
                            iIndex = strDetail.IndexOf(aWork.strEnd);
                            iDateIndex = aWork.strEnd.Length;
                        }
                    }
                    // An anchor at index 0 is ignored. The description runs from the anchor to the
                    // first "<img", if any, minus the skipped prefix, with each "?" turned into a
                    // line break.
                    if (iIndex > 0)
                    {
                        strDetail = strDetail.Substring(iIndex, strDetail.Length - iIndex);
                        iIndex = strDetail.IndexOf("<img");
                        if (iIndex > 0)
                            strDetail = strDetail.Substring(0, iIndex);
                        if (strDetail.Length - iDateIndex > 0)
                            aWork.strDetail = strDetail.Substring(iDateIndex, strDetail.Length - iDateIndex).Replace("?", "\r\n");
                    }

                    // An entry is kept only when both the school name and the degree are
                    // non-blank. Chunks that yield neither are dropped.
                    if (aWork.strCompany.Trim() != "" && aWork.strTitle.Trim() != "")
                    {
                        aWork.strCompany = aWork.strCompany.Trim();
                        aWork.strTitle = aWork.strTitle.Trim();
                        aWork.strDept = aWork.strDept.Trim();
                        alEducation.Add(aWork); //把简历多的任职记录添加到arraylist
                    }
                }
                catch (Exception)
                {
                        
                }

            }
        }


        //Feb 2024


        public string FormatEnglishYMLinkedinWeb(string strYM)
        {
            // The value is split at its first space into a month token and the year, e.g. "Feb
            // 2024" becomes "2024-02". Without a space, the trimmed input is returned unchanged.
            strYM = strYM.Trim();
            int iIndex = strYM.IndexOf(" ");
            if (iIndex > 0)
            {
                string strMonth = strYM.Substring(0, iIndex).Trim();
                string strYear = strYM.Substring(iIndex + 1, strYM.Length - iIndex - 1).Trim();
                // Month names are compared case-sensitively against three-letter English
                // abbreviations. Any other token passes through as it is, so "Sept 2024" gives
                // "2024-Sept".
                if (strMonth == "Jan")
                {
                    strMonth = "01";
                }
                else if (strMonth == "Feb")
                {
                    strMonth = "02";
                }
                else if (strMonth == "Mar")
                {
                    strMonth = "03";
                }
                else if (strMonth == "Apr")
                {
                    strMonth = "04";
                }
                else if (strMonth == "May")
                {
                    strMonth = "05";
                }
                else if (strMonth == "Jun")
                {
                    strMonth = "06";
                }
                else if (strMonth == "Jul")
                {
                    strMonth = "07";
                }
                else if (strMonth == "Aug")
                {
                    strMonth = "08";
                }
                else if (strMonth == "Sep")
                {
                    strMonth = "09";
                }
                else if (strMonth == "Oct")
                {
                    strMonth = "10";
                }
                else if (strMonth == "Nov")
                {
                    strMonth = "11";
                }
                else if (strMonth == "Dec")
                {
                    strMonth = "12";
                }

                return strYear + "-" + strMonth;
            }
            return strYM;
        }
    }
}
