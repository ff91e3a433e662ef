/*
 * Builds the resume's project-experience list in alProject from two inputs: project names read out
 * of sourceHtml and the plain text strWorks. The first phase collects up to 20 names from the
 * HTML's project-name spans into arComs. The second phase walks strWorks and cuts one block per
 * project, ending each at the next project name or, failing that, at the next date range. From
 * each block it builds a TWork with dates, a company field and a detail text. The second phase
 * reads arComs by index, so the phases must run in this order.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        //获取项目经验
        public void GetProjectExperienceForHighpin(string strWorks, string sourceHtml)
        {
             GetBaseInfo tmpBaseInfo = new GetBaseInfo();
             Regex r = null;
             Match m = null;
             GroupCollection g = null;
             ArrayList arComs = new ArrayList();
             ClearHtml tmpClearHtml = new ClearHtml();
             try
             {
                 // Keeps blank-line breaks but joins wrapped lines. Double newlines are parked in
                 // a placeholder, single newlines are dropped, and then the double newlines are
                 // put back.
                 sourceHtml = sourceHtml.Replace("\n\n", "$$$$$$$$");
                 sourceHtml = sourceHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                 //项目名称从HTML寻找
                 int j = 0;
                 while (true)
                 {
                     j++;
                     // Caps the scan at 20 names, which also bounds the loop if the pattern keeps
                     // matching.
                     if (j > 20)//次数限制
                     {
                         break;
                     }
                     //项目名称
                     r = new Regex("<div class=\"project-name\"><span>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*\\[\\]【】［］〈〉–#]+</span>");
                     m = r.Match(sourceHtml);
                     g = m.Groups;
                     if (g[0].Value != "")
                     {
                         // Drops everything up to and including the first character of the match,
                         // so the next pass finds the following project-name span instead of this
                         // one.
                         sourceHtml = sourceHtml.Substring(g[0].Index + 1, sourceHtml.Length - g[0].Index - 1);
                         string tmpCom = tmpClearHtml.parsehtml1(g[0].Value);
                         int tag = tmpCom.IndexOf(">");
                         // Keeps only the text after the first '>' when it exists and is not
                         // within the last two characters; otherwise the cleaned value is stored
                         // as it is.
                         if (tag > 0 && tag < tmpCom.Length - 2)
                         {
                             tmpCom = tmpCom.Substring(tag + 1, tmpCom.Length - tag - 1);
                         }
                         arComs.Add(tmpCom);
                     }
                     else
                     {
                         break;
                     }
                 }
             }
             catch (System.Exception ex)
             {
             }
             //项目经验
             try
             {
                 // Resets the shared result list on every call, so entries from an earlier resume
                 // do not carry over.
                 alProject = new ArrayList();
                 int w = 0;
                 while (strWorks.Trim() != "")
                 {
                     try
                     {
                         w = w + 1;
                         // Stops after 20 blocks even if text remains.
                         if (w > 20)//次数限制
                         {
                             break;
                         }
                         ArrayList arFlag = new ArrayList();
                         TWork tmpLW = new TWork();
                         //查找下一个项目开始
                         int end = -1;
                         // arComs[w] is the name after the current project, because w is 1-based
                         // here. It is used as the split point only when that name exists and more
                         // than 10 characters remain.
                         if (arComs.Count > 0 && arComs.Count > w && strWorks.Length - 10 > 0)
                         {
                             try
                             {
                                 // The search skips the first character so the current block's own
                                 // heading is not found again. The result is therefore relative to
                                 // index 1, which is why the block later ends at end + 1.
                                 end = strWorks.Substring(1, strWorks.Length - 1).IndexOf(arComs[w].ToString());
                             }
                             catch (Exception ex)
                             {

                             }
                         }
                         if (end < 0)
                         {
                             // Falls back to the next date range as the start of the following
                             // project, first with "--" and then with "—" as the separator.
                             end = tmpBaseInfo.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-\\-", strWorks.Substring(1, strWorks.Length - 1));
                         }
                         if (end < 0)
                         {
                             end = tmpBaseInfo.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月—", strWorks.Substring(1, strWorks.Length - 1));
                         }
                         //获取此项目的描述
                         #region
                         string tmpWorks = "";
                         // An end of 0 (a marker right at index 1) is treated like no marker, so
                         // the whole remaining text becomes the last block.
                         if (end > 0)
                         {
                             tmpWorks = strWorks.Substring(0, end + 1);//"05\n\n更多简历 ...\t2011年08月--2012年03月"
                             strWorks = strWorks.Substring(end + 1, strWorks.Length - end - 1);
                         }
                         else
                         {
                             tmpWorks = strWorks;
                             strWorks = "";
                         }
                         //开始时间
                         r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                         m = r.Match(tmpWorks);
                         g = m.Groups;
                         // Ongoing projects are tried first, in three spellings, before the
                         // closed-range forms below.
                         if (g[0].Value == "")
                         {
                             r = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                             m = r.Match(tmpWorks);
                             g = m.Groups;
                         }
                         if (g[0].Value == "")
                         {
                             r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                             m = r.Match(tmpWorks);
                             g = m.Groups;
                         }
                         string tmpPlace = "";
                         int tmpIndex = 0;
                         if (g[0].Value == "")
                         {
                             r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                             m = r.Match(tmpWorks);
                             g = m.Groups;
                             if (g[0].Value == "")
                             {
                                 r = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                 m = r.Match(tmpWorks);
                                 g = m.Groups;
                             }
                             if (g[0].Value == "")
                             {
                                 r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                 m = r.Match(tmpWorks);
                                 g = m.Groups;
                             }
                             if (g[0].Value != "")
                             {
                                 // Finds the separator to split begin from end, checking "--"
                                 // first so that a single '-' inside it is not taken instead.
                                 // Example: "2011年08月--2012年03月" gives tmpWTag 8, strBegin
                                 // "2011年08月" and strEnd "2012年03月".
                                 int tmpWTag = g[0].Value.IndexOf("--");
                                 if (tmpWTag < 0)
                                 {
                                     tmpWTag = g[0].Value.IndexOf("—");
                                 }
                                 if (tmpWTag < 0)
                                 {
                                     tmpWTag = g[0].Value.IndexOf("-");
                                 }
                                 tmpLW.strBegin = g[0].Value.Substring(0, tmpWTag);
                                 tmpLW.strEnd = g[0].Value.Substring(tmpWTag, g[0].Value.Length - tmpWTag).Replace("--", "").Replace("—", "").Replace("-", "");
                                 // Only the length of tmpPlace matters here: it equals the matched
                                 // date length and marks where the text after the date begins.
                                 tmpPlace = "2011年04月--2011年04月----".Substring(0, g[0].Value.Length);
                                 tmpIndex = g[0].Index;
                                 arFlag.Add(new FlagItem(tmpIndex, tmpPlace));
                             }
                         }
                         else
                         {
                             // In the ongoing case the match always has a separator. For example,
                             // "2011.08-至今" has no "--" or "—", so the '-' at index 7 gives
                             // strBegin "2011.08".
                             int tmpWTag = g[0].Value.IndexOf("--");
                             if (tmpWTag < 0)
                             {
                                 tmpWTag = g[0].Value.IndexOf("—");
                             }
                             if (tmpWTag < 0)
                             {
                                 tmpWTag = g[0].Value.IndexOf("-");
                             }
                             tmpLW.strBegin = g[0].Value.Substring(0, tmpWTag);
                             tmpLW.strEnd = "至今";
                             tmpPlace = "2011年04月--至今-----".Substring(0, g[0].Value.Length);
                             tmpIndex = g[0].Index;
                             arFlag.Add(new FlagItem(tmpIndex, tmpPlace));
                         }
                         //项目描述：
                         string flagProjectArea = "项目描述：";
                         // Marks where the description starts; falls back to "工作描述：". An index of
                         // -1 is still stored but is never greater than tmpIndex, so it never
                         // bounds the company text.
                         int tmpAreaIndex = tmpWorks.IndexOf(flagProjectArea);
                         if (tmpAreaIndex < 0)
                         {
                             flagProjectArea = "工作描述：";
                             tmpAreaIndex = tmpWorks.IndexOf(flagProjectArea);
                         }
                         arFlag.Add(new FlagItem(tmpAreaIndex, flagProjectArea));
                         //公司
                         if (arComs.Count > 0 && w - 1 < arComs.Count)
                         {
                             tmpLW.strCompany = arComs[w - 1].ToString();
                         }
                         // When no date matched, tmpIndex stays 0 and tmpPlace stays empty, so the
                         // company text is taken from the start of the block.
                         if (tmpIndex >= 0 && tmpLW.strCompany.Trim() == "")
                         {
                             // 1000000 is a "no later marker" sentinel. The date's own item is
                             // skipped because its Index equals tmpIndex rather than exceeding it.
                             int nextTag = 1000000;
                             foreach (FlagItem item in arFlag)
                             {
                                 if (item.Index > tmpIndex)
                                 {
                                     if (item.Index < nextTag)
                                     {
                                         nextTag = item.Index;
                                     }
                                 }
                             }
                             // Example: date at 0 with length 18 and "项目描述：" at 30 gives the 12
                             // characters from 18 to 29, with colons removed. With the sentinel
                             // the span exceeds the block length and this branch is skipped.
                             if (nextTag - tmpIndex - tmpPlace.Length < tmpWorks.Length)
                             {
                                 tmpLW.strCompany = tmpWorks.Substring(tmpIndex + tmpPlace.Length, nextTag - tmpIndex - tmpPlace.Length).Replace("：", "").Replace(":", "");
                             }
                             else if (nextTag == 1000000 && tmpLW.strEnd.Trim() != "")
                             {
                                 int tmpEnd = tmpWorks.LastIndexOf(tmpLW.strEnd);
                                 // Without any later marker, the company is taken as everything
                                 // after the last occurrence of the end date, but only if more
                                 // than three characters follow it.
                                 if (tmpEnd > 0 && tmpEnd + tmpLW.strEnd.Length < tmpWorks.Length - 3)
                                 {
                                     tmpLW.strCompany = tmpWorks.Substring(tmpEnd + tmpLW.strEnd.Length, tmpWorks.Length - tmpEnd - tmpLW.strEnd.Length);
                                 }
                             }
                         }
                         //详细描述
                         if (tmpLW.strCompany != "")
                         {
                             int coTag = tmpWorks.IndexOf(tmpLW.strCompany);
                             // A company found at position 0 is not used here, so the detail is
                             // left empty and may fall to the "月）" / "年）" fallback below.
                             if (coTag > 0)
                             {
                                 // Puts each sentence or clause ending in 。, ； or ; on its own
                                 // line, and moves each labelled field onto a new line.
                                 tmpLW.strDetail = tmpWorks.Substring(coTag + tmpLW.strCompany.Length, tmpWorks.Length - coTag - tmpLW.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：");
                             }
                         }
                         // Fallback detail is the text after the first "月）", or else after "年）".
                         // It applies only when project names were found in the HTML.
                         if (tmpLW.strDetail.Trim() == "" && arComs.Count > 0)
                         {
                             int prjT = tmpWorks.IndexOf("月）");
                             if (prjT > 0)
                             {
                                 tmpLW.strDetail = tmpWorks.Substring(prjT + 2, tmpWorks.Length-prjT -2 );
                             }
                             if (prjT < 0)
                             {
                                 prjT = tmpWorks.IndexOf("年）");
                                 if (prjT > 0)
                                 {
                                     tmpLW.strDetail = tmpWorks.Substring(prjT + 2, tmpWorks.Length - prjT - 2);
                                 }
                             }
                         }
                         #endregion
                         // Blocks with neither a company nor a detail are dropped, but they still
                         // count toward the 20-block limit.
                         if (tmpLW.strCompany.Trim() != "" || tmpLW.strDetail.Trim() != "")
                         {
                             if (tmpLW.strDetail.Trim() != "")
                             {
                                 tmpLW.strDetail = FormatCompanyDetail(tmpLW.strDetail);
                             }
                             alProject.Add(tmpLW);
                         }
                         // Ends once the last block has consumed the remaining text.
                         if (strWorks == "")
                         {
                             break;
                         }
                     }
                     catch (System.Exception ex2)
                     {
                         // Any failure inside a block stops the whole walk, keeping the projects
                         // already added.
                         break;
                     }
                 }
             }
             catch (System.Exception ex)
             {
             }
        }
    }
}
