/*
 * Splits the project-experience text of a 51job resume into TWork records and collects them in the
 * class's alProject list, which it first sets to a new, empty list. When iNew51job is 1, project
 * names are first taken from the markup in sourceHtml and then used, in order, to cut strWorks
 * into one chunk per project; otherwise chunks are cut where the next date range starts. In each
 * chunk a chain of date regexes fills strBegin and strEnd, and label positions are recorded as
 * FlagItem entries. The company is the text from the end of the date to the nearest later label,
 * and the detail text gets line breaks inserted before labels and list markers. Each loop stops
 * after 20 chunks, and any exception ends the parse silently, leaving the records added so far in
 * alProject.
 */
using System;
using System.Linq;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Parses strWorks into alProject and returns nothing. iNew51job picks the layout,
        /// sourceHtml supplies project names for the newer layout, and blNewWord51job switches to
        /// splitting on "$$$" markers and taking the company from before the begin date.
        /// strFileName turns on the fallback name regex when it is blank, and the PDF
        /// character-pair cleanup when it names a ".pdf" file.
        /// </summary>
        public void GetProjectExperienceFor51job(string strWorks, int iNew51job, string strFileName, string getTxt, string sourceHtml, bool blNewWord51job)
        {
            // Everything runs inside one catch-all, so a bad Substring anywhere stops the whole
            // parse, but alProject keeps whatever was added before the failure.
            try
            {
                // Supplies GetMatchIndex. The code treats a positive result as a match position in
                // the searched text, and zero or a negative result as no usable split point.
                GetBaseInfo getBaseInfo = new GetBaseInfo();
                System.Collections.ArrayList arrList = new System.Collections.ArrayList();
                // regex, regexmatch and regexgroups are overwritten by each attempt. Every later
                // test of regexgroups[0] therefore sees only the most recent attempt, and the
                // branch choices below depend on this.
                System.Text.RegularExpressions.Regex regex = null;
                System.Text.RegularExpressions.Match regexmatch;
                System.Text.RegularExpressions.GroupCollection regexgroups;
                // Newer 51job layout: project names are collected first, and they drive how
                // strWorks is split.
                if (iNew51job == 1)
                {
                    // Holds the project names in document order. Chunk n of strWorks is paired
                    // with alPName[n-1], and the name of the following project marks where chunk n
                    // ends.
                    System.Collections.ArrayList alPName = new System.Collections.ArrayList();

                    // A double newline marks a real paragraph break. It is parked in a
                    // placeholder, the highlight font tags, span tags and "&amp;" are removed, and
                    // then the single newlines, which are only markup wrapping, are removed while
                    // the placeholder is restored. This keeps project names on one line for the
                    // regexes below.
                    string getTxtNew = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                    // After this step sourceHtml's paragraph breaks survive as "\n\n", and each
                    // name element sits on one line for the single-line character classes below.
                    getTxtNew = getTxtNew.Replace("\n", "").Replace("$$$$$$$$", "\n\n");

                    // Caps the harvest at 20 names, so a page with more projects only yields its
                    // first 20 names.
                    int iCommmm = 0;
                    while (true)
                    {
                        iCommmm = iCommmm + 1;
                        if (iCommmm > 20)
                        {
                            break;
                        }

                        // Matches the project_name attribute followed by a run of CJK characters,
                        // ASCII letters, digits and the listed punctuation that ends exactly at
                        // "<". A name containing a character outside this class does not match at
                        // that spot, and the regex moves on to a later element.
                        regex = new System.Text.RegularExpressions.Regex(@"class=""project_name"">[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\ \+’—、\,\.\&·\:：＞，。\|；《》●\*【】]+<");
                        regexmatch = regex.Match(getTxtNew);
                        regexgroups = regexmatch.Groups;
                        // The second markup form is tried only when the first found nothing and no
                        // file name was given.
                        if (regexgroups[0].Value == "" && strFileName.Trim() == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex(@"class=""item-top-left IM-list-title"">[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\ \+’—、\,\.\&·\:：＞，。\|；《》●\*【】]+</div>");
                            regexmatch = regex.Match(getTxtNew);
                            regexgroups = regexmatch.Groups;
                        }

                        if (regexgroups[0].Value != "")
                        {
                            // Names found after the education heading belong to another section,
                            // so harvesting stops at the first match past it. When the heading is
                            // absent, or sits at position 0, nothing is cut off.
                            int iJyIndex1 = getTxtNew.IndexOf(">教育经历<");
                            if (iJyIndex1 > 0 && regexgroups[0].Index > iJyIndex1)
                            {
                                break;
                            }

                            // Only the first character of the match is dropped, which is enough to
                            // stop the same attribute from matching again, so the next pass finds
                            // the next name.
                            getTxtNew = getTxtNew.Substring(regexgroups[0].Index + 1, getTxtNew.Length - regexgroups[0].Index - 1);
                            string strPName = regexgroups[0].Value;
                            // Removes the markup around the name. A name made only of markup
                            // leaves an empty string, which the check below skips.
                            strPName = strPName.Replace("class=\"item-top-left IM-list-title\">", "").Replace("class=\"project_name\">", "").Replace("<span", "").Replace("</div>", "").Replace("<", "");


                            if (strPName != "")
                            {
                                alPName.Add(strPName);
                                iNew51job = 1;
                            }

                        }
                        else
                        {
                            break;
                        }
                    }





                    // The list is replaced here, so an exception raised earlier in this branch
                    // leaves alProject as it was.
                    alProject = new System.Collections.ArrayList();
                    // Everything from this hover-attribute marker onward is dropped. The check is
                    // > 0, so a marker at the very start is left in place.
                    int iWorkTmpIndex = strWorks.IndexOf("\"skilllistforhover=\"");
                    if (iWorkTmpIndex > 0)
                    {
                        strWorks = strWorks.Substring(0, iWorkTmpIndex);
                    }
                    // Counts chunks from 1. In this branch it also indexes alPName, with chunk n
                    // belonging to alPName[n-1].
                    int iCounter1 = 0;

                    // Each pass cuts one chunk, strTmp, off the front of strWorks, builds one
                    // TWork from it and shortens strWorks until nothing is left or 20 chunks are
                    // done.
                    while (strWorks.Trim() != "")
                    {
                        iCounter1 = iCounter1 + 1;
                        if (iCounter1 > 20)
                        {
                            break;
                        }

                        // Collects FlagItem entries (position, label text) for the date and labels
                        // in this chunk. The nearest entry after the date marks where the company
                        // text ends.
                        System.Collections.ArrayList alLindex = new System.Collections.ArrayList();
                        TWork projectWork = new TWork();

                        // -1 means no split point was found, so the rest of strWorks becomes this
                        // chunk.
                        int iP = -1;
                        // With names, the split point is the next project's name
                        // (alPName[iCounter1], because the counter is 1-based). Once past the last
                        // name, iP stays -1 and the remainder is the final chunk.
                        if (alPName.Count > 0)
                        {
                            if (iCounter1 < alPName.Count)
                            {
                                // The search starts after the first character so the current
                                // chunk's own opening cannot match. The name is searched with its
                                // spaces removed and regex-escaped, so symbols such as "+" or "("
                                // in it match literally.
                                iP = getBaseInfo.GetMatchIndex(System.Text.RegularExpressions.Regex.Escape(alPName[iCounter1].ToString().Replace(" ", "")), strWorks.Substring(1, strWorks.Length - 1));
                            }
                        }
                        else if (blNewWord51job)
                        {
                            // Without names, the newer Word format splits at the next "$$$" marker
                            // found after the first character.
                            iP = strWorks.Substring(1, strWorks.Length - 1).IndexOf("$$$");

                        }
                        else
                        {
                            // Otherwise it splits at whichever comes first, an open-ended range
                            // "YYYY/M-至今" or a closed range "YYYY/M-YYYY/M". For example, iP1 = 40
                            // and iP2 = 12 give iP = 12. If neither is found, or either is at
                            // position 0, iP stays -1, unless one is positive and the other
                            // negative.
                            int iP1 = getBaseInfo.GetMatchIndex(@"[0-9]{4}\/[0-9]{1,2}\-至今", strWorks.Substring(1, strWorks.Length - 1));
                            int iP2 = getBaseInfo.GetMatchIndex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}", strWorks.Substring(1, strWorks.Length - 1));
                            if (iP1 > 0 && iP2 > 0 && iP1 < iP2)
                            {

                                iP = iP1;
                            }
                            else if (iP1 > 0 && iP2 > 0 && iP2 < iP1)
                            {
                                iP = iP2;
                            }
                            else if (iP1 > 0 && iP2 < 0)
                            {
                                iP = iP1;
                            }
                            else if (iP2 > 0 && iP1 < 0)
                            {
                                iP = iP2;
                            }
                        }


                        // For an iP found in the text after the first character, the matching
                        // position in strWorks is iP + 1. For example, iP = 12 makes strTmp the
                        // first 13 characters and leaves strWorks starting at the 14th.
                        string strTmp = "";
                        if (iP > 0)
                        {
                            // Full-width parentheses are turned into ASCII ones here, so the
                            // parenthesised-duration regex further down matches both forms.
                            strTmp = strWorks.Substring(0, iP + 1).Replace("（", "(").Replace("）", ")");
                            strWorks = strWorks.Substring(iP + 1, strWorks.Length - iP - 1);
                        }
                        else
                        {
                            strTmp = strWorks.Replace("（", "(").Replace("）", ")");
                            strWorks = "";
                        }

                        // First tests for an open-ended range ending in "至今" (to present) in the
                        // double-dash form, such as "2011/4--至今".
                        regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                        regexmatch = regex.Match(strTmp);
                        regexgroups = regexmatch.Groups;
                        // iPC becomes 1 only when a single-dash open-ended form matches. It stays
                        // 0 when the double-dash form matched, which later picks the double-dash
                        // branch.
                        int iPC = 0;
                        if (regexgroups[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");
                            regexmatch = regex.Match(strTmp);
                            regexgroups = regexmatch.Groups;
                            // The dot form "2011.4-至今" is tried only when the slash single-dash
                            // form failed.
                            if (regexgroups[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                                regexmatch = regex.Match(strTmp);
                                regexgroups = regexmatch.Groups;
                            }
                            if (regexgroups[0].Value != "")
                            {
                                iPC = 1;

                            }

                        }


                        // strFlag1 is a template string. Only its length is used below, as the
                        // number of characters the date takes up before the company text starts.
                        string strFlag1 = "";
                        string strFlag2 = "";
                        int iFlag1Index = 0;
                        int iFlag2Index = 0;

                        // No open-ended range matched, so closed ranges are tried: slash
                        // single-dash, then dot single-dash, then slash double-dash.
                        if (regexgroups[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");
                            regexmatch = regex.Match(strTmp);
                            regexgroups = regexmatch.Groups;

                            if (regexgroups[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                                regexmatch = regex.Match(strTmp);
                                regexgroups = regexmatch.Groups;

                            }

                            if (regexgroups[0].Value != "")
                            {
                                // For "2011/4-2012/10" the first 7 characters "2011/4-" lose the
                                // dash and give "2011/4". The end starts at index 8, giving
                                // "012/10", because the one-digit month shifts everything left by
                                // one.
                                projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Replace("-", "");
                                projectWork.strEnd = regexgroups[0].Value.Substring(8, regexgroups[0].Value.Length - 8).Replace("-", "");
                                // That shift is repaired by putting back the year's leading "2".
                                // For "2011/4-2012/10", "012/10" becomes "2012/10". With a
                                // two-digit month, as in "2011/12-2012/3", the end "2012/3" needs
                                // no repair.
                                if (projectWork.strEnd.Length > 3 && projectWork.strEnd.Substring(0, 1) == "0")
                                {
                                    projectWork.strEnd = "2" + projectWork.strEnd;
                                }

                                // The 13-character template assumes a short range. For longer
                                // ranges such as "2011/12-2012/10", leftover digits end up at the
                                // front of the company text and are stripped further down.
                                strFlag1 = "2011/4-2011/4";
                                iFlag1Index = regexgroups[0].Index;
                                alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                                strFlag2 = "--2011/4";
                                // This position is searched for in the text after the first 15
                                // characters, so it is an offset into that tail.
                                iFlag2Index = strTmp.Substring(15, strTmp.Length - 15).IndexOf("-" + projectWork.strEnd);
                                alLindex.Add(new FlagItem(iFlag2Index, strFlag2));

                            }
                            else
                            {
                                // Double-dash closed range. "2011/4--2012/5" gives begin "2011/4"
                                // (from "2011/4-") and end "2012/5" (from "-2012/5", dashes
                                // removed). "2011/12--2012/5" gives "2011/12" and "2012/5".
                                regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                                regexmatch = regex.Match(strTmp);
                                regexgroups = regexmatch.Groups;
                                if (regexgroups[0].Value != "")
                                {
                                    projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Replace("-", "");
                                    projectWork.strEnd = regexgroups[0].Value.Substring(7, regexgroups[0].Value.Length - 7).Replace("-", "");


                                    strFlag1 = "2011/4--2011/4";
                                    iFlag1Index = regexgroups[0].Index;
                                    alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                                    strFlag2 = "-2011/4";
                                    iFlag2Index = strTmp.Substring(14, strTmp.Length - 14).IndexOf("-" + projectWork.strEnd);
                                    alLindex.Add(new FlagItem(iFlag2Index, strFlag2));
                                    // Marks the double-dash closed range the same way as the
                                    // single-dash open-ended case, through iPC.
                                    iPC = 1;
                                }
                            }



                        }
                        else if (iPC == 1)
                        {
                            // Single-dash open-ended range. The begin is the first 7 characters
                            // without dashes; for the dot form it keeps its dot, as in "2011.4".
                            // The 10-character template "2011/4-至今" fits a one-digit month exactly
                            // and leaves one extra character for a two-digit month.
                            projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Replace("-", "");
                            projectWork.strEnd = "至今";
                            strFlag1 = "2011/4-至今";
                            iFlag1Index = regexgroups[0].Index;
                            alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                            strFlag2 = "-至今";
                            iFlag2Index = strTmp.Substring(10, strTmp.Length - 10).IndexOf("-至今");
                            alLindex.Add(new FlagItem(iFlag2Index, strFlag2));

                        }
                        else
                        {
                            // Double-dash open-ended range, such as "2011/4--至今". The 11-character
                            // template sets where the company text starts.
                            projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Replace("-", "");
                            projectWork.strEnd = "至今";
                            strFlag1 = "2011/4--至今";
                            iFlag1Index = regexgroups[0].Index;
                            alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                            strFlag2 = "--至今";
                            iFlag2Index = strTmp.Substring(10, strTmp.Length - 10).IndexOf("-至今");
                            alLindex.Add(new FlagItem(iFlag2Index, strFlag2));
                        }


                        // A duration such as "[2年3个月]" is recorded only to act as a boundary for
                        // the company text. Every part is optional, so even "[]" matches.
                        string strFlag3 = "";
                        int iFlag3Index = 0;
                        regex = new System.Text.RegularExpressions.Regex(@"\[[0-9]{0,2}[年]{0,1}[0-9]{0,2}[个]{0,1}[月]{0,1}\]");
                        regexmatch = regex.Match(strTmp);
                        regexgroups = regexmatch.Groups;
                        if (regexgroups[0].Value != "")
                        {
                            iFlag3Index = regexgroups[0].Index;
                            strFlag3 = regexgroups[0].Value;
                        }
                        else
                        {
                            // The same duration in parentheses. Full-width ones were already
                            // converted, so "（2年）" is found too.
                            regex = new System.Text.RegularExpressions.Regex(@"\([0-9]{0,2}[年]{0,1}[0-9]{0,2}[个]{0,1}[月]{0,1}\)");
                            regexmatch = regex.Match(strTmp);
                            regexgroups = regexmatch.Groups;
                            if (regexgroups[0].Value != "")
                            {
                                iFlag3Index = regexgroups[0].Index;
                                strFlag3 = regexgroups[0].Value;
                            }
                        }
                        // Added even when no duration was found, with position 0 and empty text. A
                        // position of 0 or -1 is never greater than iFlag1Index, so such entries
                        // never end the company text.
                        alLindex.Add(new FlagItem(iFlag3Index, strFlag3));


                        // Label positions are -1 when absent, so missing labels also never act as
                        // the company boundary.
                        string strFlag4 = "所属公司：";
                        int iFlag4Index = strTmp.IndexOf(strFlag4);
                        alLindex.Add(new FlagItem(iFlag4Index, strFlag4));

                        // The project-description label is accepted with or without its full-width
                        // colon.
                        string strFlag5 = "项目描述：";
                        int iFlag5Index = strTmp.IndexOf(strFlag5);
                        if (iFlag5Index < 0)
                        {
                            strFlag5 = "项目描述";
                            iFlag5Index = strTmp.IndexOf(strFlag5);
                        }
                        alLindex.Add(new FlagItem(iFlag5Index, strFlag5));

                        string strFlag6 = "责任描述：";
                        int iFlag6Index = strTmp.IndexOf(strFlag6);
                        alLindex.Add(new FlagItem(iFlag6Index, strFlag6));

                        // Name-driven chunk: the company is this chunk's harvested name, and the
                        // detail is everything after the first "项目描述" (4 characters).
                        if (alPName.Count > 0 && iCounter1 - 1 < alPName.Count)
                        {
                            projectWork.strCompany = alPName[iCounter1 - 1].ToString();
                            int iT1 = strTmp.IndexOf("项目描述");
                            if (iT1 > 0 && strTmp.Length - iT1 - 4 > 0)
                            {
                                projectWork.strDetail = strTmp.Substring(iT1 + 4, strTmp.Length - iT1 - 4);

                            }
                            // The title is the text before the begin date with the name removed,
                            // the name's spaces stripped as in the search.
                            if (projectWork.strBegin.Trim() != "" && projectWork.strCompany.Trim() != "")
                            {
                                iT1 = strTmp.IndexOf(projectWork.strBegin);

                                projectWork.strTitle = strTmp.Substring(0, iT1).Replace(projectWork.strCompany.Replace(" ", ""), "");
                            }
                        }
                        else if (blNewWord51job && projectWork.strBegin.Trim() != "")
                        {

                            // Newer Word format without names: the company is the text before the
                            // begin date, with "$$$" markers removed. A date at position 0 leaves
                            // the company empty.
                            int iBgBeginIndex = strTmp.IndexOf(projectWork.strBegin.Trim());
                            if (iBgBeginIndex > 0)
                            {
                                projectWork.strCompany = strTmp.Substring(0, iBgBeginIndex).Replace("$$$", "");
                            }

                        }


                        // Fallback company: the text from the end of the date template to the
                        // nearest FlagItem position after the date start.
                        if (iFlag1Index >= 0 && projectWork.strCompany.Trim() == "")
                        {
                            // 1000000 stands for no later label. If nothing later is found, the
                            // length check below fails and the company stays empty.
                            int i10000 = 1000000;
                            foreach (FlagItem startItem in alLindex)
                            {
                                if (startItem.Index > iFlag1Index && startItem.Index < i10000)
                                {
                                    i10000 = startItem.Index;
                                }

                            }
                            // For example, a date at 0 with the 13-character template and "所属公司："
                            // at 30 gives i10000 = 30. The company is then the 17 characters from
                            // index 13, with colons removed and trimmed.
                            if (i10000 - iFlag1Index - strFlag1.Length < strTmp.Length)
                            {
                                projectWork.strCompany = strTmp.Substring(iFlag1Index + strFlag1.Length, i10000 - iFlag1Index - strFlag1.Length).Replace("：", "").Replace(":", "").Trim();

                                // A company that GetBaseInfo.IsNum accepts is a leftover date
                                // fragment. The text before the begin date is used instead, when
                                // that date starts past index 2.
                                if (GetBaseInfo.IsNum(projectWork.strCompany) && projectWork.strBegin.Trim() != "")
                                {
                                    int iBX = strTmp.IndexOf(projectWork.strBegin);
                                    if (iBX > 2)
                                    {
                                        projectWork.strCompany = strTmp.Substring(0, iBX);
                                        // In that case the detail, if still empty, is taken as
                                        // everything after the end date.
                                        if (projectWork.strDetail.Trim() == "" && projectWork.strEnd.Trim() != "")
                                        {
                                            iBX = strTmp.IndexOf(projectWork.strEnd);
                                            if (iBX > 0 && strTmp.Length - iBX - projectWork.strEnd.Length > 0)
                                            {
                                                projectWork.strDetail = strTmp.Substring(iBX + projectWork.strEnd.Length, strTmp.Length - iBX - projectWork.strEnd.Length);
                                            }
                                        }
                                    }


                                }

                                // Strips up to two leading characters that IsNum accepts, then a
                                // leading "今". These are what remains when a range is longer than
                                // its fixed template, for example "10" after "2011/12-2012/10" or
                                // "今" after "2011/12-至今".
                                if (projectWork.strCompany.Length > 5)
                                {
                                    if (GetBaseInfo.IsNum(projectWork.strCompany.Substring(0, 1)))
                                    {
                                        projectWork.strCompany = projectWork.strCompany.Substring(1, projectWork.strCompany.Length - 1);
                                    }
                                    if (GetBaseInfo.IsNum(projectWork.strCompany.Substring(0, 1)))
                                    {
                                        projectWork.strCompany = projectWork.strCompany.Substring(1, projectWork.strCompany.Length - 1);
                                    }
                                    if (projectWork.strCompany.Substring(0, 1) == "今")
                                    {
                                        projectWork.strCompany = projectWork.strCompany.Substring(1, projectWork.strCompany.Length - 1);
                                    }
                                }
                            }
                        }


                        // Detail fallback: the text from the company label onward. Line breaks go
                        // after sentence punctuation and before labels such as reporting line,
                        // reference, reason for leaving and achievements, and the "industry:
                        // <strIndustry>" text is removed.
                        if (arrList.Count == 0)
                        {
                            // Lettered items "A、" to "L、" also start new lines, and "-&gt;" arrows
                            // are removed.
                            if (iFlag4Index > 0 && projectWork.strDetail.Trim() == "")
                            {
                                projectWork.strDetail = strTmp.Substring(iFlag4Index, strTmp.Length - iFlag4Index).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                                .Replace("汇报对象：", "\r\n汇报对象：")
                                .Replace("证明人：", "\r\n证明人：")
                                .Replace("离职原因：", "\r\n离职原因：")
                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("下属人数：", "\r\n下属人数：")
                                .Replace("工作职责：", "\r\n工作职责：\r\n")
                                .Replace("主要业绩：", "\r\n主要业绩：\r\n")
                                .Replace("工作内容：", "\r\n工作内容：\r\n")
                                .Replace("参与项目：", "\r\n参与项目：\r\n")
                                .Replace("所属行业：" + projectWork.strIndustry, "").Replace("行业：" + projectWork.strIndustry, "")
                                .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、")
                                .Replace("-&gt;", "");
                            }
                        }
                        else
                        {
                            // Same text building as above, with extra conditions on the label
                            // position before the Substring.
                            if (projectWork.strDetail.Trim() == "" && iFlag4Index > 0 && strTmp.Length - iFlag4Index > 0 && strTmp.Length > strTmp.Length - iFlag4Index)
                            {

                                projectWork.strDetail = strTmp.Substring(iFlag4Index, strTmp.Length - iFlag4Index).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                                .Replace("汇报对象：", "\r\n汇报对象：")
                                .Replace("证明人：", "\r\n证明人：")
                                .Replace("离职原因：", "\r\n离职原因：")
                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("下属人数：", "\r\n下属人数：")
                                .Replace("工作职责：", "\r\n工作职责：\r\n")
                                .Replace("主要业绩：", "\r\n主要业绩：\r\n")
                                .Replace("工作内容：", "\r\n工作内容：\r\n")
                                .Replace("参与项目：", "\r\n参与项目：\r\n")
                                .Replace("所属行业：" + projectWork.strIndustry, "").Replace("行业：" + projectWork.strIndustry, "")
                                .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、")
                                .Replace("-&gt;", "");
                            }
                        }




                        // Numbered items "1：" to "9：" and "1、" to "9、", and lettered items up to
                        // "L、", each start on a new line.
                        if (projectWork.strDetail.Trim() != "")
                        {
                            projectWork.strDetail = projectWork.strDetail.Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：")
                            .Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、")
                            .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、")
                            .Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、")
                            .Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、")
                            .Replace("-&gt;", "");
                        }
                        // Only chunks that produced a company or a title are kept. Others are
                        // dropped without a record.
                        if (projectWork.strCompany.Trim() != "" || projectWork.strTitle.Trim() != "")
                        {
                            // Last detail fallback: the text after the company when it appears
                            // past the start with more than about three characters following. If
                            // the company is at the very start, the text after the end date is
                            // used.
                            if (projectWork.strDetail.Trim() == "" && projectWork.strCompany.Trim() != "")
                            {
                                int iXX = strTmp.IndexOf(projectWork.strCompany);
                                if (iXX > 0 && iXX + projectWork.strCompany.Length < strTmp.Length - 3)
                                {
                                    projectWork.strDetail = strTmp.Substring(iXX + projectWork.strCompany.Length, strTmp.Length - iXX - projectWork.strCompany.Length);
                                }
                                else if (iXX == 0 && projectWork.strEnd.Trim() != "")
                                {
                                    iXX = strTmp.IndexOf(projectWork.strEnd.Trim());
                                    if (iXX > 0 && strTmp.Length - iXX - projectWork.strEnd.Length > 0)
                                    {
                                        projectWork.strDetail = strTmp.Substring(iXX + projectWork.strEnd.Length, strTmp.Length - iXX - projectWork.strEnd.Length);
                                    }
                                }
                            }

                            if (projectWork.strDetail.Trim() != "")
                            {
                                // FormatProjectDetail does the final shaping of the detail text
                                // before the record is stored.
                                projectWork.strDetail = FormatProjectDetail(projectWork.strDetail);
                            }


                            alProject.Add(projectWork);
                        }
                        // Stops once the last chunk has been taken. A chunk split off at a point
                        // still leaves the loop running.
                        if (strWorks == "")
                        {
                            break;
                        }
                    }
                }
                //非新版51job
                else
                {
                    // Older 51job layout: chunks are cut at dates, and open-ended and closed
                    // ranges are parsed in slash, dash and dot forms.
                    alProject = new System.Collections.ArrayList();

                    // Caps the older layout at 20 chunks as well.
                    int iCounter1 = 0;
                    while (strWorks.Trim() != "")
                    {
                        iCounter1 = iCounter1 + 1;
                        if (iCounter1 > 20)
                        {
                            break;
                        }
                        System.Collections.ArrayList alLindex = new System.Collections.ArrayList();
                        TWork projectWork = new TWork();

                        // Split-point patterns are tried in a fixed order, and the first one that
                        // matches anywhere wins, not the earliest position. Searching after the
                        // first character keeps the current chunk's own date from matching.
                        int iP = getBaseInfo.GetMatchIndex(@"[0-9]{4}\/[0-9]{1,2}\-\-", strWorks.Substring(1, strWorks.Length - 1));
                        if (iP < 0)
                        {
                            iP = getBaseInfo.GetMatchIndex(@"[0-9]{4}\/[0-9]{1,2}\-", strWorks.Substring(1, strWorks.Length - 1));
                        }
                        if (iP < 0)
                        {
                            iP = getBaseInfo.GetMatchIndex(@"[0-9]{4}\-[0-9]{1,2}\-", strWorks.Substring(1, strWorks.Length - 1));
                        }
                        if (iP < 0)
                        {
                            iP = getBaseInfo.GetMatchIndex(@"[0-9]{4}\.[0-9]{1,2}\-\-", strWorks.Substring(1, strWorks.Length - 1));
                        }



                        // The split works as in the newer branch, but here the chunk keeps its
                        // full-width parentheses.
                        string strTmp = "";
                        if (iP > 0)
                        {
                            strTmp = strWorks.Substring(0, iP + 1);
                            strWorks = strWorks.Substring(iP + 1, strWorks.Length - iP - 1);
                        }
                        else
                        {
                            strTmp = strWorks;
                            strWorks = "";
                        }

                        // Open-ended forms are tried in order: slash double-dash, slash
                        // single-dash, dash-only, then dot double-dash.
                        regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                        regexmatch = regex.Match(strTmp);
                        regexgroups = regexmatch.Groups;
                        // iPC is already 1 here, so every open-ended match takes the branch that
                        // uses the matched text itself as strFlag1.
                        int iPC = 1;
                        if (regexgroups[0].Value == "")
                        {
                            regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");
                            regexmatch = regex.Match(strTmp);
                            regexgroups = regexmatch.Groups;
                            iPC = 1;
                            if (regexgroups[0].Value == "")
                            {
                                regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\-[0-9]{1,2}\-至今");
                                regexmatch = regex.Match(strTmp);
                                regexgroups = regexmatch.Groups;
                                if (regexgroups[0].Value == "")
                                {
                                    regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-\-至今");
                                    regexmatch = regex.Match(strTmp);
                                    regexgroups = regexmatch.Groups;
                                }

                            }
                        }


                        string strFlag1 = "";
                        string strFlag2 = "";
                        int iFlag1Index = 0;
                        int iFlag2Index = 0;

                        // No open-ended match, so closed forms are tried: slash double-dash, slash
                        // single-dash, dash-only, then dot double-dash.
                        if (regexgroups[0].Value == "")
                        {

                            // "2011/4--2012/5": begin "2011/4"; from index 8 the end is "2012/5".
                            // "2011/12--2012/5": begin "2011/12"; the end "-2012/5" loses its dash
                            // and becomes "2012/5".
                            regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                            regexmatch = regex.Match(strTmp);
                            regexgroups = regexmatch.Groups;
                            if (regexgroups[0].Value != "")
                            {
                                projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Replace("-", "");
                                projectWork.strEnd = regexgroups[0].Value.Substring(8, regexgroups[0].Value.Length - 8).Replace("-", "");


                                // The template "2011/4--2011/4" is 14 characters, so the company
                                // text starts 14 characters after the range start.
                                strFlag1 = "2011/4--2011/4";
                                iFlag1Index = regexgroups[0].Index;
                                alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                                strFlag2 = "--2011/4";
                                iFlag2Index = strTmp.Substring(15, strTmp.Length - 15).IndexOf("-" + projectWork.strEnd);
                                alLindex.Add(new FlagItem(iFlag2Index, strFlag2));


                            }
                            else
                            {
                                // Slash single-dash range. The end is everything after the first
                                // dash, so "2011/4-2012/10" gives begin "2011/4" and end
                                // "2012/10", with no digit repair needed.
                                regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");
                                regexmatch = regex.Match(strTmp);
                                regexgroups = regexmatch.Groups;
                                if (regexgroups[0].Value != "")
                                {
                                    projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Replace("-", "");
                                    projectWork.strEnd = regexgroups[0].Value.Substring(regexgroups[0].Value.IndexOf("-") + 1).Replace("-", "");


                                    strFlag1 = "2011/4-2011/4";
                                    iFlag1Index = regexgroups[0].Index;
                                    alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                                    strFlag2 = "-2011/4";
                                    iFlag2Index = strTmp.Substring(15, strTmp.Length - 15).IndexOf("-" + projectWork.strEnd);
                                    alLindex.Add(new FlagItem(iFlag2Index, strFlag2));
                                }
                                else
                                {
                                    regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\-[0-9]{1,2}\-[0-9]{4}\-[0-9]{1,2}");
                                    regexmatch = regex.Match(strTmp);
                                    regexgroups = regexmatch.Groups;
                                    if (regexgroups[0].Value != "")
                                    {
                                        // With the all-dash form, "2011-12-2012-5" gives begin
                                        // "2011-12". With a one-digit month, "2011-4-" is trimmed
                                        // to "2011-4" by dropping the trailing dash. The end is
                                        // the text after the dash that ends the begin date, with a leading dash removed if present.
                                        projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Trim();
                                        if (projectWork.strBegin.Substring(6, 1) == "-")
                                        {
                                            projectWork.strBegin = projectWork.strBegin.Substring(0, 6);
                                        }
                                        projectWork.strEnd = regexgroups[0].Value.Substring(regexgroups[0].Value.IndexOf("-", 5) + 1).Trim();
                                        if (projectWork.strEnd.Substring(0, 1) == "-")
                                        {

                                            projectWork.strEnd = projectWork.strEnd.Substring(1, projectWork.strEnd.Length - 1);
                                        }



                                        // Unlike the slash forms, the dash-only end keeps its
                                        // inner dash, as in "2012-5". The 13-character template
                                        // still sets where the company starts.
                                        strFlag1 = "2011/4-2011/4";
                                        iFlag1Index = regexgroups[0].Index;
                                        alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                                        strFlag2 = "-2011/4";
                                        iFlag2Index = strTmp.Substring(15, strTmp.Length - 15).IndexOf("-" + projectWork.strEnd);
                                        alLindex.Add(new FlagItem(iFlag2Index, strFlag2));
                                    }
                                    else
                                    {
                                        // Dot double-dash range. "2011.4--2012.5" gives begin
                                        // "2011.4" (trailing dash dropped) and end "2012.5".
                                        // "2011.12--2012.5" gives "2011.12", and its end "-2012.5"
                                        // loses the leading dash.
                                        regex = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-\-[0-9]{4}\.[0-9]{1,2}");
                                        regexmatch = regex.Match(strTmp);
                                        regexgroups = regexmatch.Groups;
                                        if (regexgroups[0].Value != "")
                                        {
                                            projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Trim();
                                            if (projectWork.strBegin.Substring(6, 1) == "-")
                                            {
                                                projectWork.strBegin = projectWork.strBegin.Substring(0, 6);
                                            }
                                            projectWork.strEnd = regexgroups[0].Value.Substring(8, regexgroups[0].Value.Length - 8).Trim();
                                            if (projectWork.strEnd.Substring(0, 1) == "-")
                                            {

                                                projectWork.strEnd = projectWork.strEnd.Substring(1, projectWork.strEnd.Length - 1);
                                            }



                                            strFlag1 = "2011/4-2011/4";
                                            iFlag1Index = regexgroups[0].Index;
                                            alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                                            strFlag2 = "-2011/4";
                                            iFlag2Index = strTmp.Substring(15, strTmp.Length - 15).IndexOf("-" + projectWork.strEnd);
                                            alLindex.Add(new FlagItem(iFlag2Index, strFlag2));
                                        }
                                    }
                                }
                            }
                        }
                        else if (iPC == 1)
                        {
                            // Open-ended range in any of the four forms. Trimming to 6 characters
                            // handles a one-digit month: "2011/4-" becomes "2011/4".
                            projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Trim();
                            if (projectWork.strBegin.Substring(6, 1) == "-")
                            {
                                projectWork.strBegin = projectWork.strBegin.Substring(0, 6);
                            }

                            projectWork.strEnd = "至今";
                            // Using the matched text as the flag makes the company start exactly
                            // after the range, whatever its length.
                            strFlag1 = regexgroups[0].Value;
                            iFlag1Index = regexgroups[0].Index;
                            alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                            strFlag2 = "-至今";
                            iFlag2Index = strTmp.Substring(10, strTmp.Length - 10).IndexOf("-至今");
                            alLindex.Add(new FlagItem(iFlag2Index, strFlag2));
                        }
                        else
                        {
                            // Double-dash open-ended range using the 11-character template.
                            projectWork.strBegin = regexgroups[0].Value.Substring(0, 7).Replace("-", "");
                            projectWork.strEnd = "至今";
                            strFlag1 = "2011/4--至今";
                            iFlag1Index = regexgroups[0].Index;
                            alLindex.Add(new FlagItem(iFlag1Index, strFlag1));
                            strFlag2 = "--至今";
                            iFlag2Index = strTmp.Substring(10, strTmp.Length - 10).IndexOf("-至今");
                            alLindex.Add(new FlagItem(iFlag2Index, strFlag2));
                        }


                        // Label positions act as possible ends of the company text. A missing
                        // label gives -1 and is ignored.
                        string strFlag4 = "所属公司：";
                        int iFlag4Index = strTmp.IndexOf(strFlag4);
                        alLindex.Add(new FlagItem(iFlag4Index, strFlag4));

                        string strFlag5 = "项目描述：";
                        int iFlag5Index = strTmp.IndexOf(strFlag5);
                        alLindex.Add(new FlagItem(iFlag5Index, strFlag5));

                        string strFlag6 = "责任描述：";
                        int iFlag6Index = strTmp.IndexOf(strFlag6);
                        alLindex.Add(new FlagItem(iFlag6Index, strFlag6));

                        // With no date at all, iFlag1Index is 0 and strFlag1 is empty. The company
                        // then runs from the start of the chunk to the first label after position
                        // 0.
                        if (iFlag1Index >= 0)
                        {
                            int i10000 = 1000000;
                            foreach (FlagItem startItem in alLindex)
                            {
                                if (startItem.Index > iFlag1Index && startItem.Index < i10000)
                                {
                                    i10000 = startItem.Index;
                                }

                            }
                            if (i10000 - iFlag1Index - strFlag1.Length < strTmp.Length)
                            {
                                // Colons and any leftover "至今" are removed from the company.
                                projectWork.strCompany = strTmp.Substring(iFlag1Index + strFlag1.Length, i10000 - iFlag1Index - strFlag1.Length).Replace("：", "").Replace(":", "").Replace("至今", "");
                            }
                        }



                        // Detail fallback from the company label onward, with the same line-break
                        // and label handling as in the newer branch.
                        if (arrList.Count == 0)
                        {
                            if (iFlag4Index > 0 && projectWork.strDetail.Trim() == "")
                            {
                                projectWork.strDetail = strTmp.Substring(iFlag4Index, strTmp.Length - iFlag4Index).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                               .Replace("汇报对象：", "\r\n汇报对象：")
                               .Replace("证明人：", "\r\n证明人：")
                               .Replace("离职原因：", "\r\n离职原因：")

                               .Replace("工作业绩：", "\r\n工作业绩：")
                               .Replace("下属人数：", "\r\n下属人数：")

                               .Replace("工作职责：", "\r\n工作职责：\r\n")
                               .Replace("主要业绩：", "\r\n主要业绩：\r\n")
                               .Replace("工作内容：", "\r\n工作内容：\r\n")
                               .Replace("参与项目：", "\r\n参与项目：\r\n")
                               .Replace("所属行业：" + projectWork.strIndustry, "").Replace("行业：" + projectWork.strIndustry, "")
                               .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、")
                               .Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、")
                               .Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、")
                               .Replace("-&gt;", "");
                            }
                        }
                        else
                        {
                            if (projectWork.strDetail.Trim() == "" && iFlag4Index > 0 && strTmp.Length - iFlag4Index > 0 && strTmp.Length > strTmp.Length - iFlag4Index)
                            {


                                projectWork.strDetail = strTmp.Substring(iFlag4Index, strTmp.Length - iFlag4Index).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")

                                .Replace("汇报对象：", "\r\n汇报对象：")
                                .Replace("证明人：", "\r\n证明人：")
                                .Replace("离职原因：", "\r\n离职原因：")

                                .Replace("工作业绩：", "\r\n工作业绩：")
                                .Replace("下属人数：", "\r\n下属人数：")

                                .Replace("工作职责：", "\r\n工作职责：\r\n")
                                .Replace("主要业绩：", "\r\n主要业绩：\r\n")
                                .Replace("工作内容：", "\r\n工作内容：\r\n")
                                .Replace("参与项目：", "\r\n参与项目：\r\n")
                                .Replace("所属行业：" + projectWork.strIndustry, "").Replace("行业：" + projectWork.strIndustry, "")
                                .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、")
                                .Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、")
                                .Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、")
                                .Replace("-&gt;", "");
                            }
                        }




                        // A record is kept only when a company or title was found. Otherwise the
                        // last-resort branch below may still build one.
                        if (projectWork.strCompany.Trim() != "" || projectWork.strTitle.Trim() != "")
                        {
                            if (projectWork.strDetail.Trim() != "")
                            {
                                // Breaks go before first items, and two passes collapse runs of
                                // line breaks. Four "\r\n" become two after the first pass and one
                                // after the second.
                                projectWork.strDetail = projectWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");


                            }

                            if (projectWork.strTitle.Trim() == "")
                            {
                                // GetWorkInfoTitleIndex fills the title through ref. Its return
                                // value is used as the title's position in the chunk.
                                int iTimIndex = GetWorkInfoTitleIndex(strTmp, ref projectWork.strTitle);
                                // If the detail is still empty, it becomes the text from the
                                // title's position with the title removed, and breaks go before
                                // numbered items and achievement labels.
                                if (iTimIndex > 0 && projectWork.strDetail == "" && projectWork.strTitle.Trim() != "")
                                {
                                    projectWork.strDetail = strTmp.Substring(iTimIndex, strTmp.Length - iTimIndex).Replace(projectWork.strTitle, "").Replace("工作职责和业绩：", "\r\n工作职责和业绩：")
                                        .Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                        .Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.")
                                        .Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、")
                                        .Replace("工作业绩:", "\r\n工作业绩:")
                                        .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                            }


                            if (projectWork.strCompany.Trim() != "")
                            {
                                // Removes ".N" and ".NN" fragments, which are left from dot-form
                                // dates, from the company.
                                projectWork.strCompany = System.Text.RegularExpressions.Regex.Replace(projectWork.strCompany, @"\.[0-9]{1,2}", "");
                            }

                            if (projectWork.strDetail.Trim() != "")
                            {
                                // This branch formats its detail with FormatCompanyDetail, while
                                // the newer branch and the last-resort branch use
                                // FormatProjectDetail.
                                projectWork.strDetail = FormatCompanyDetail(projectWork.strDetail);
                            }

                            // Only for PDF files, and only when the company has at least 10
                            // characters or the file name starts with "51job_".
                            if (strFileName.ToLower().IndexOf(".pdf") > 0)
                            {
                                if (projectWork.strCompany.Length >= 10 || strFileName.IndexOf("51job_") == 0)
                                {
                                    // A company shorter than 8 characters throws in the pair test.
                                    // The catch skips the cleanup, and the record is still added.
                                    try
                                    {
                                        string strTempCompany = projectWork.strCompany.Trim(); string strNewTempCompany = "";
                                        // If the first four character pairs are each doubled, only
                                        // the characters at even positions are kept, so "AABBCCDD"
                                        // becomes "ABCD".
                                        if (strTempCompany.Substring(0, 1) == strTempCompany.Substring(1, 1) && strTempCompany.Substring(2, 1) == strTempCompany.Substring(3, 1) && strTempCompany.Substring(4, 1) == strTempCompany.Substring(5, 1) && strTempCompany.Substring(6, 1) == strTempCompany.Substring(7, 1))
                                        {
                                            for (int i11 = 0; i11 < strTempCompany.Length; i11++)
                                            {
                                                if (i11 % 2 == 0)
                                                {
                                                    strNewTempCompany = strNewTempCompany + strTempCompany.Substring(i11, 1);
                                                }
                                            }
                                            if (strNewTempCompany.Trim() != "")
                                            {
                                                projectWork.strCompany = strNewTempCompany;
                                            }

                                        }
                                    }
                                    catch (System.Exception)
                                    {

                                    }
                                }
                            }
                            alProject.Add(projectWork);


                        }
                        else if (projectWork.strCompany.Trim() == "" && projectWork.strTitle.Trim() == "" && projectWork.strDetail == "" && strTmp.Trim() != "")
                        {
                            // Last resort for a chunk with no company, title or detail: the title
                            // found by GetWorkInfoTitleIndex splits the chunk into company before
                            // it and detail after it.
                            try
                            {
                                string strTiteleType = "";
                                int iTimIndex = GetWorkInfoTitleIndex(strTmp, ref strTiteleType);

                                if (strTiteleType.Trim() != "" && iTimIndex > 0)
                                {
                                    projectWork.strTitle = strTiteleType;
                                    projectWork.strCompany = strTmp.Substring(0, iTimIndex);

                                    // The company is cut at the first full-width comma, then ASCII
                                    // comma, then the "搜索同事" marker. Each cut drops "至今", and only
                                    // a position greater than 0 counts.
                                    if (projectWork.strCompany.IndexOf("，") > 0)
                                    {
                                        int iYY = projectWork.strCompany.IndexOf("，");
                                        projectWork.strCompany = projectWork.strCompany.Substring(0, iYY).Replace("至今", "");
                                    }
                                    else if (projectWork.strCompany.IndexOf(",") > 0)
                                    {
                                        int iYY = projectWork.strCompany.IndexOf(",");
                                        projectWork.strCompany = projectWork.strCompany.Substring(0, iYY).Replace("至今", "");
                                    }
                                    else if (projectWork.strCompany.IndexOf("搜索同事") > 0)
                                    {
                                        int iYY = projectWork.strCompany.IndexOf("搜索同事");
                                        projectWork.strCompany = projectWork.strCompany.Substring(0, iYY).Replace("至今", "");
                                    }

                                    // The begin and end dates are removed from the company text.
                                    if (projectWork.strBegin.Trim() != "")
                                    {
                                        projectWork.strCompany = projectWork.strCompany.Replace(projectWork.strBegin.Trim(), "");
                                    }

                                    if (projectWork.strEnd.Trim() != "")
                                    {
                                        projectWork.strCompany = projectWork.strCompany.Replace(projectWork.strEnd.Trim(), "");
                                    }


                                    // Dashes and tildes of all widths, colons, "现在", and every
                                    // single "在" character are then removed.
                                    projectWork.strCompany = projectWork.strCompany
                                        .Replace("-", "")
                                        .Replace("现在", "")
                                        .Replace("–", "")
                                        .Replace("—", "")
                                        .Replace("~", "")
                                        .Replace("～", "")
                                        .Replace("：", "")
                                        .Replace(":", "")
                                        .Replace("在", "");


                                    // The detail is the text after the title, with line breaks
                                    // after sentence punctuation and before company, industry,
                                    // salary, location and duty labels.
                                    projectWork.strDetail = strTmp.Substring(iTimIndex + strTiteleType.Length, strTmp.Length - iTimIndex - strTiteleType.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                                    .Replace("公司描述：", "\r\n公司描述：")
                                    .Replace("工作业绩：", "\r\n工作业绩：")
                                    .Replace("工作职责：", "\r\n工作职责：")
                                    .Replace("公司介绍：", "\r\n公司介绍：")
                                    .Replace("所属行业：", "\r\n所属行业：")
                                    .Replace("公司性质：", "\r\n公司性质：")
                                    .Replace("公司规模：", "\r\n公司规模：")
                                    .Replace("职位类别：", "\r\n职位类别：")
                                    .Replace("汇报对象：", "\r\n汇报对象：")
                                    .Replace("下属人数：", "\r\n下属人数：")
                                    .Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：")
                                    .Replace("工作地点：", "\r\n工作地点：")
                                    .Replace("职责描述：", "\r\n职责描述：")
                                    .Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                    .Replace("工作描述：", "\r\n工作描述：")
                                    ;


                                    // bTmp1 is false at the check below, so the formatting and the
                                    // Add below run for every chunk that reaches this point.
                                    bool bTmp1 = false;

                                    if (bTmp1 == false)
                                    {
                                        if (projectWork.strDetail.Trim() != "")
                                        {
                                            projectWork.strDetail = projectWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                                .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");

                                        }

                                        if (projectWork.strCompany.Trim() != "")
                                        {
                                            // Removes dot-date fragments from the company, as in
                                            // the main branch.
                                            projectWork.strCompany = System.Text.RegularExpressions.Regex.Replace(projectWork.strCompany, @"\.[0-9]{1,2}", "");
                                        }

                                        if (projectWork.strDetail.Trim() != "")
                                        {
                                            projectWork.strDetail = FormatProjectDetail(projectWork.strDetail);

                                        }

                                        // Any exception while building this record is caught by
                                        // the surrounding catch, so the chunk is skipped and the
                                        // loop continues.
                                        alProject.Add(projectWork);
                                    }

                                }
                            }
                            catch (System.Exception)
                            {

                            }
                        }



                        // Stops once the remaining text has been used up by the last chunk.
                        if (strWorks == "")
                        {
                            break;
                        }
                    }
                }

            }
            catch (System.Exception)
            {

            }
        }
    }
}
