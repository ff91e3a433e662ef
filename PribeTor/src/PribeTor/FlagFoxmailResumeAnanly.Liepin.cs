/*
 * Turns one résumé, given both as HTML and as flattened text, into the class's fields for name,
 * sex, age, contact details, salary, education, work history, projects and self-assessment. Forty
 * label strings are located in the text and stored with their positions in arrFlag, and a field's
 * value is the text between its label and the nearest later label. Work entries come from a first
 * pass that splits on 搜索同事. Only when that pass stores no job does a second pass split on dates
 * and on company or title lists scraped from the HTML. Most optional lookups run only when
 * blAnanlyProject is true.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using PribeTor;
using System.Text.RegularExpressions;

namespace PribeTor
{
     public partial class FlagFoxmailResumeAnanly
    {
         /// <summary>
         /// Returns true when the method runs to its end and false only when an exception escapes
         /// the inner try blocks. The parsed values are written to fields such as Pusernamejob,
         /// Pemail, PannualSalary, alWork and PA0110 rather than returned. filename selects the
         /// format rules: names containing .doc or .pdf enable the document branches, and an empty
         /// filename enables the rules for pasted HTML, such as the internship badge, on-page phone
         /// labels and overlap notices. fromFlag matters only when it equals 4.
         /// </summary>
         public bool FlagFoxmailInfoForLiePin(string sourceHtml, string getTxt, string getUser, int fromFlag,
                string filename, bool blAnanlyProject)
         {
             // Everything runs inside this try. The HTML scans, each work pass, the education
             // step, the project step and a few lookups have their own empty catches, so a failure
             // there only skips that part and parsing continues with whatever lists were already
             // filled. Only an exception thrown outside those blocks reaches the outer catch and
             // gives false. Fields assigned before the failure keep their new values, so a false
             // result can still leave partial data in the fields.
             try
             {

                 // One GetBaseInfo instance serves every GetMatchIndex lookup and the email
                 // helpers below. The code treats a GetMatchIndex result as a position in the
                 // string it was given, with a negative value meaning the pattern was absent. Many
                 // checks below test for a value above 0 rather than 0 or more, so a label found
                 // at the very first character is treated the same as a label that was not found.
                 GetBaseInfo getBase = new GetBaseInfo();

                 // dealHtml turns HTML fragments into text. parsehtml1 rebuilds getTxt for some
                 // .doc files and reads the job-list-title fragments, and parsehtml2 reads the
                 // job-name and company-position fragments. After each call the code relies only
                 // on being able to search the returned string for a '>' character and cut after
                 // it.
                 ClearHtml dealHtml = new ClearHtml();

                 // Text from files whose lower-cased name contains the résumé marker followed by
                 // .pdf or .doc may start with a short header ending in 招聘专用. The test uses
                 // IndexOf > 0, so a name that begins with the marker does not qualify. Only names
                 // with at least one character before the marker get this cleanup. ToLower does
                 // not change the Chinese characters, so it only makes the .pdf and .doc part
                 // case-insensitive.
                 if ((filename.ToLower().IndexOf("猎聘简历.pdf") > 0) || (filename.ToLower().IndexOf("猎聘简历.doc") > 0))
                 {
                     // The header is stripped only when 招聘专用 starts within the first 30 characters
                     // and not at position 0. For example, a label starting at character 12 makes
                     // strDel the first 12 characters, and the label is 4 characters long, so 16
                     // characters of header go. A label at position 40 leaves the text as it is.
                     int intDel = getTxt.IndexOf("招聘专用");
                     if (intDel > 0 && intDel < 30)
                     {

                         // string.Replace removes every occurrence, not only the leading one. The
                         // three calls delete the prefix together with the label, then any other
                         // copy of the prefix text anywhere in getTxt, then any remaining 招聘专用. A
                         // prefix string that also appears in the body is therefore removed from
                         // the body as well.
                         string strDel = getTxt.Substring(0, intDel);
                         getTxt = getTxt.Replace(getTxt.Substring(0, intDel) + "招聘专用", "");
                         getTxt = getTxt.Replace(strDel, "");
                         getTxt = getTxt.Replace("招聘专用", "");

                     }
                 }
                 // For .doc files whose name holds the marker, getTxt is rebuilt from sourceHtml,
                 // so the header cleanup done just above is replaced by the new text. The .doc
                 // test here is case-sensitive, while the marker test works on the lower-cased
                 // name, so a name ending in .DOC skips this rebuild.
                 if (filename.IndexOf(".doc") > 0 && filename.ToLower().IndexOf("猎聘简历") > 0)
                 {
                     // A § is put in front of every bold heading span that carries exactly this
                     // style attribute string. Each such heading is then preceded by that
                     // character in the HTML handed to parsehtml1. Spans whose style differs in
                     // spacing, font or colour are left untouched, because the match is a plain
                     // string Replace.
                     sourceHtml = sourceHtml.Replace("<span style=\"font-family:黑体; font-weight:bold; color:#0d0d0d\">", "§<span style=\"font-family:黑体; font-weight:bold; color:#0d0d0d\">");


                     getTxt = dealHtml.parsehtml1(sourceHtml);
                 }

                 
                 // An empty filename marks HTML that did not come from a file. Only then is the
                 // internship badge span removed from sourceHtml. This keeps the badge text out of
                 // every later scan of the HTML, including the job-name regexes that would
                 // otherwise read 实习 as a heading. getTxt is not changed here.
                 if (filename.Trim() == "")
                 {
                     sourceHtml = sourceHtml.Replace("<span class=\"internship-label\">实习</span>", "");
                 }
                 // Run-together section headings are removed before any label is located. Each
                 // Replace deletes every copy, so the later searches for 工作经历, 教育经历 and 项目经历
                 // cannot land on one of these strips. The two strings do not overlap, so their
                 // order does not matter.
                 getTxt = getTxt.Replace("工作经历项目经历教育经历", "");
                 getTxt = getTxt.Replace("工作经历教育经历", "");
                 // HTML-escaped ampersands become a plain & before any position is taken. Every
                 // index found below therefore refers to the decoded text, and values cut from it
                 // contain & rather than the entity.
                 getTxt = getTxt.Replace("&amp;", "&");
                 

                 // arrFlag holds one FlagItem per label, position and label text, including
                 // negative positions for labels that are absent. A labelled field is cut from the
                 // end of its label to the smallest stored position that is greater than the
                 // label's own, so arrFlag decides where every section stops. A negative entry can
                 // never be that end, because every start used is 0 or more.
                 ArrayList arrFlag = new ArrayList();

                 // Strings ending in a full-width colon are field labels whose value follows
                 // directly. Strings without it, such as 教育经历, 自我评价 and 语言能力, are section
                 // headings. Several entries, such as 推荐职位转发简历加入职位, 导出Word, 添加备注举报简历, 人才测评报告 and
                 // 附加消息, are never used as the start of a value. They only end the section before
                 // them, so dropping one lets the preceding value run into whatever follows.
                 string strFlag1 = "姓名：";
                 string strFlag2 = "性别：";
                 string strFlag3 = "手机号码：";
                 string strFlag4 = "年龄：";
                 string strFlag5 = "电子邮件：";
                 string strFlag6 = "教育程度：";
                 string strFlag7 = "婚姻状况：";
                 string strFlag8 = "所在地：";
                 string strFlag9 = "工作年限：";
                 string strFlag10 = "目前状态：";
                 string strFlag11 = "所在行业：";
                 string strFlag12 = "公司名称：";
                 string strFlag13 = "所任职位：";
                 string strFlag14 = "目前薪金：";
                 string strFlag15 = "期望行业：";
                 string strFlag16 = "期望职位：";
                 string strFlag17 = "期望地点：";
                 string strFlag18 = "期望月薪：";
                 string strFlag19 = "个人信息：";
                 string strFlag20 = "目前职业概况：";
                 string strFlag21 = "职业发展意向：";
                 string strFlag22 = "工作经历：";
                 string strFlag23 = "教育经历";
                 string strFlag24 = "项目经历（共";
                 string strFlag25 = "自我评价";
                 string strFlag26 = "附加信息：";
                 string strFlag27 = "公司性质：";
                 string strFlag28 = "公司规模：";
                 string strFlag29 = "联系电话：";
                 string strFlag30 = "分组目前职业概况";
                 string strFlag31 = "目前薪资：";
                 string strFlag32 = "学历：";
                 string strFlag33 = "职业发展意向";
                 string strFlag34 = "语言能力";
                 string strFlag35 = "附加消息";
                 string strFlag36 = "推荐职位转发简历加入职位";
                 string strFlag37 = "导出Word";
                 string strFlag38 = "添加备注举报简历";
                 string strFlag39 = "人才测评报告";
                 string strFlag40 = "是否统招：";
                 // k1 to k40 receive the positions of strFlag1 to strFlag40 in getTxt. Several are
                 // replaced when a fallback label is tried. k24 is also set to -1 further down
                 // when the only bare 项目经历 turns out to be a field label inside a job. The
                 // starting value 0 is always overwritten before use.
                 int k1 = 0;
                 int k2 = 0;
                 int k3 = 0;
                 int k4 = 0;
                 int k5 = 0;
                 int k6 = 0;
                 int k7 = 0;
                 int k8 = 0;
                 int k9 = 0;
                 int k10 = 0;
                 int k11 = 0;
                 int k12 = 0;
                 int k13 = 0;
                 int k14 = 0;
                 int k15 = 0;
                 int k16 = 0;
                 int k17 = 0;
                 int k18 = 0;
                 int k19 = 0;
                 int k20 = 0;
                 int k21 = 0;
                 int k22 = 0;
                 int k23 = 0;
                 int k24 = 0;
                 int k25 = 0;
                 int k26 = 0;
                 int k27 = 0;
                 int k28 = 0;
                 int k29 = 0;
                 int k30 = 0;
                 int k31 = 0;
                 int k32 = 0;
                 int k33 = 0;
                 int k34 = 0;
                 int k35 = 0;
                 int k36 = 0;
                 int k37 = 0;
                 int k38 = 0;
                 int k39 = 0;
                 int k40 = 0;
                 // Each position is added to arrFlag right after it is found, whether or not the
                 // label exists. The order of the entries does not matter, because every boundary
                 // search scans the whole list for the nearest later position rather than taking
                 // the next entry.
                 k1 = getBase.GetMatchIndex(strFlag1, getTxt);
                 arrFlag.Add(new FlagItem(k1, strFlag1));
                 k2 = getBase.GetMatchIndex(strFlag2, getTxt);
                 arrFlag.Add(new FlagItem(k2, strFlag2));
                 k3 = getBase.GetMatchIndex(strFlag3, getTxt);
                 arrFlag.Add(new FlagItem(k3, strFlag3));
                 k4 = getBase.GetMatchIndex(strFlag4, getTxt);
                 arrFlag.Add(new FlagItem(k4, strFlag4));
                 k5 = getBase.GetMatchIndex(strFlag5, getTxt);
                 arrFlag.Add(new FlagItem(k5, strFlag5));
                 k6 = getBase.GetMatchIndex(strFlag6, getTxt);
                 arrFlag.Add(new FlagItem(k6, strFlag6));
                 k7 = getBase.GetMatchIndex(strFlag7, getTxt);
                 arrFlag.Add(new FlagItem(k7, strFlag7));
                 k8 = getBase.GetMatchIndex(strFlag8, getTxt);
                 arrFlag.Add(new FlagItem(k8, strFlag8));
                 k9 = getBase.GetMatchIndex(strFlag9, getTxt);
                 arrFlag.Add(new FlagItem(k9, strFlag9));
                 k10 = getBase.GetMatchIndex(strFlag10, getTxt);
                 arrFlag.Add(new FlagItem(k10, strFlag10));
                 k11 = getBase.GetMatchIndex(strFlag11, getTxt);
                 arrFlag.Add(new FlagItem(k11, strFlag11));
                 k12 = getBase.GetMatchIndex(strFlag12, getTxt);
                 arrFlag.Add(new FlagItem(k12, strFlag12));
                 k13 = getBase.GetMatchIndex(strFlag13, getTxt);
                 arrFlag.Add(new FlagItem(k13, strFlag13));
                 k14 = getBase.GetMatchIndex(strFlag14, getTxt);
                 arrFlag.Add(new FlagItem(k14, strFlag14));
                 k15 = getBase.GetMatchIndex(strFlag15, getTxt);
                 arrFlag.Add(new FlagItem(k15, strFlag15));
                 k16 = getBase.GetMatchIndex(strFlag16, getTxt);
                 arrFlag.Add(new FlagItem(k16, strFlag16));
                 k17 = getBase.GetMatchIndex(strFlag17, getTxt);
                 arrFlag.Add(new FlagItem(k17, strFlag17));

                 // When 期望月薪： is absent the label switches to 期望薪资：, and strFlag18 keeps the label
                 // actually used. Any length arithmetic done later with strFlag18 therefore
                 // matches the text that was found. The same swap pattern is used for the work,
                 // project and current-salary labels below.
                 k18 = getBase.GetMatchIndex(strFlag18, getTxt);
                 if (k18 < 0)
                 {
                     strFlag18 = "期望薪资：";
                     k18 = getBase.GetMatchIndex(strFlag18, getTxt);

                 }
                 arrFlag.Add(new FlagItem(k18, strFlag18));

                 k19 = getBase.GetMatchIndex(strFlag19, getTxt);
                 arrFlag.Add(new FlagItem(k19, strFlag19));
                 k20 = getBase.GetMatchIndex(strFlag20, getTxt);
                 arrFlag.Add(new FlagItem(k20, strFlag20));
                 // This is the one label lookup that takes the last occurrence, using LastIndexOf
                 // on the text directly instead of GetMatchIndex. The recorded position is the
                 // last 职业发展意向： in getTxt.
                 k21 = getTxt.LastIndexOf(strFlag21);
                 arrFlag.Add(new FlagItem(k21, strFlag21));
                 // When the colon form is absent, the bare 工作经历 heading is used. The resulting k22
                 // is also what the project lookup below compares against to decide whether the
                 // first 项目经历 lies above the work section.
                 k22 = getBase.GetMatchIndex(strFlag22, getTxt);
                 if (k22 < 0)
                 {
                     strFlag22 = "工作经历";
                     k22 = getBase.GetMatchIndex(strFlag22, getTxt);

                 }
                 arrFlag.Add(new FlagItem(k22, strFlag22));
                 // 教育经历 has no colon, so it also matches 教育经历：. The education cut further down
                 // removes both forms from the value it extracts.
                 k23 = getBase.GetMatchIndex(strFlag23, getTxt);
                 arrFlag.Add(new FlagItem(k23, strFlag23));
                 // The project heading is tried in three forms: 项目经历（共 with a count, then 项目经历
                 // directly followed by a 2, then bare 项目经历. In the middle case strFlag24 is set
                 // to the four-character heading while the search included the digit. The later
                 // cut therefore starts at the 2 rather than after it.
                 k24 = getBase.GetMatchIndex(strFlag24, getTxt);
                 if (k24 < 0)
                 {
                     strFlag24 = "项目经历";
                     k24 = getBase.GetMatchIndex("项目经历2", getTxt);

                 }

                 // This fallback runs both when the first two forms failed and after the middle
                 // form failed. The position tested here is always the first plain occurrence of
                 // 项目经历 in getTxt.
                 if (k24 < 0)
                 {

                     strFlag24 = "项目经历";
                     k24 = getBase.GetMatchIndex(strFlag24, getTxt);
                     // With blAnanlyProject, a first bare 项目经历 that lies before the work heading
                     // is replaced by the last occurrence. For example, with 工作经历 at 200 and 项目经历
                     // at 50 and at 900, k24 becomes 900, so a mention near the top of the résumé
                     // does not start the project section. When there is only one occurrence,
                     // LastIndexOf returns the same position.
                     if (blAnanlyProject && k24 > 0 && k22 > 0 && k22 > k24)
                     {
                         k24 = getTxt.LastIndexOf(strFlag24);
                     }
                 }
                 arrFlag.Add(new FlagItem(k24, strFlag24));
                 k25 = getBase.GetMatchIndex(strFlag25, getTxt);
                 arrFlag.Add(new FlagItem(k25, strFlag25));
                 // 附加信息： is always added, even at -1. If it is missing, bare 附加信息 is tried and
                 // added as a second entry only when it lies after the self-assessment heading.
                 // With k25 at -1 that means any positive position. When it lies before 自我评价, it
                 // is left out of arrFlag, so it cannot end any section.
                 k26 = getBase.GetMatchIndex(strFlag26, getTxt);
                 arrFlag.Add(new FlagItem(k26, strFlag26));
                 if (k26 < 0)
                 {
                     strFlag26 = "附加信息";
                     k26 = getBase.GetMatchIndex(strFlag26, getTxt);
                     if (k26 > 0 && k26 > k25)
                     {
                         arrFlag.Add(new FlagItem(k26, strFlag26));
                     }
                 }
                 k27 = getBase.GetMatchIndex(strFlag27, getTxt);
                 arrFlag.Add(new FlagItem(k27, strFlag27));
                 k28 = getBase.GetMatchIndex(strFlag28, getTxt);
                 arrFlag.Add(new FlagItem(k28, strFlag28));
                 k29 = getBase.GetMatchIndex(strFlag29, getTxt);
                 arrFlag.Add(new FlagItem(k29, strFlag29));
                 k30 = getBase.GetMatchIndex(strFlag30, getTxt);
                 arrFlag.Add(new FlagItem(k30, strFlag30));

                 // 目前年薪： replaces 目前薪资： when the latter is absent. k31 is read later as the start
                 // of the current-pay value, and that value is converted to yearly pay only when
                 // it contains 元/月.
                 k31 = getBase.GetMatchIndex(strFlag31, getTxt);
                 if (k31 < 0)
                 {
                     strFlag31 = "目前年薪：";
                     k31 = getBase.GetMatchIndex(strFlag31, getTxt);

                 }
                 arrFlag.Add(new FlagItem(k31, strFlag31));

                // 学历： and 是否统招： (strFlag40) also occur inside education entries. They are added to
                // arrFlag so that other sections end at them, but the education cut skips both so
                // that an education section is not ended by its own inner labels.
                k32 = getBase.GetMatchIndex(strFlag32, getTxt);
                 arrFlag.Add(new FlagItem(k32, strFlag32));

                 k33 = getBase.GetMatchIndex(strFlag33, getTxt);
                 arrFlag.Add(new FlagItem(k33, strFlag33));



                 k34 = getBase.GetMatchIndex(strFlag34, getTxt);
                 arrFlag.Add(new FlagItem(k34, strFlag34));

                 k35 = getBase.GetMatchIndex(strFlag35, getTxt);
                 arrFlag.Add(new FlagItem(k35, strFlag35));

                 k36 = getBase.GetMatchIndex(strFlag36, getTxt);
                 arrFlag.Add(new FlagItem(k36, strFlag36));

                 k37 = getBase.GetMatchIndex(strFlag37, getTxt);
                 arrFlag.Add(new FlagItem(k37, strFlag37));

                 k38 = getBase.GetMatchIndex(strFlag38, getTxt);
                 arrFlag.Add(new FlagItem(k38, strFlag38));

                 k39 = getBase.GetMatchIndex(strFlag39, getTxt);
                 arrFlag.Add(new FlagItem(k39, strFlag39));
                 k40 = getBase.GetMatchIndex(strFlag40, getTxt);
                 arrFlag.Add(new FlagItem(k40, strFlag40));

                 // m1, m2 and gc1 are reused by every match below. A failed Match still has a
                 // group 0 whose Value is an empty string and whose Index is 0. That is why every
                 // test is on Value being empty; reading Index without that test would report
                 // position 0 for a failed match.
                 Match m1 = null;
                 Match m2 = null;
                 GroupCollection gc1 = null;
                 // Despite their names, alCompany entries are later used as job titles (strTitle),
                 // and alTitle entries as company names and as the text marking where the next job
                 // starts. Both lists are read by job number, so the nth entry must belong to the
                 // nth job in the text. An entry skipped or added out of order shifts every later
                 // job.
                 ArrayList alCompany = new ArrayList();
                 ArrayList alTitle = new ArrayList();
                 // blTitle turns true once alTitle receives an entry from the HTML. It enables the
                 // checks that discard a 项目经历 field label inside a job and the title-based
                 // splitting in the second pass. blHaveDetail is set only by the
                 // xpath-work-cont-company scan. It switches the detail trimming after 月) or 年),
                 // the bare NN岁 age fallback and the residence fallback.
                 bool blTitle = false;
                 bool blHaveDetail = false;
                 // Errors in the HTML scans are swallowed here. Whatever alCompany and alTitle
                 // hold at the moment of the error is kept, and the text passes below run with
                 // those partial lists.
                 try
                 {
                     // Each scan works on a copy of the HTML. Highlight font tags and bare span
                     // tags are removed. Blank-line pairs are protected by a placeholder while
                     // every single newline is deleted, and then the placeholder turns back into a
                     // blank line. A break inside one element therefore disappears while paragraph
                     // gaps survive, which lets a pattern using . (which stops at newlines) span
                     // markup that was wrapped over lines.
                     string getWorkCompanyHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("<span>","").Replace("</span>","");
                     getWorkCompanyHtml = getWorkCompanyHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                     int ix = 0;
                     while (true)
                     {
                         // ix caps this scan at 40 headings, so the loop ends even if matches keep
                         // succeeding. It normally ends earlier, in the else branch, as soon as no
                         // further match is found.
                         ix = ix + 1; if (ix > 40) { break; }
                         // Because .+ is greedy, the match runs from job-list-title to the last
                         // </div> on the same line. After the newline removal, one line can hold
                         // several entries, so one match may cover more than one heading. A new
                         // Regex object is built on every turn.
                         m1 = new Regex("job-list-title.+\\</div\\>").Match(getWorkCompanyHtml);
                         gc1 = m1.Groups;
                         if (gc1[0].Value != "")
                         {
                             // The copy is cut to start one character after the match start, not
                             // after its end. The next search therefore skips this heading but can
                             // still find later headings that were inside the greedy match. For
                             // example, a match at index 120 leaves the copy starting at index
                             // 121.
                             getWorkCompanyHtml = getWorkCompanyHtml.Substring(gc1[0].Index + 1, getWorkCompanyHtml.Length - gc1[0].Index - 1);
                             string getCompanyTxt = dealHtml.parsehtml1(gc1[0].Value);
                             // Text up to and including the first '>' is dropped only when that
                             // '>' is not the first character and at least two characters follow
                             // it. For example, "x>AB" becomes "AB", while "x>A" and ">AB" are
                             // kept whole. Whatever remains is added to alCompany, even an empty
                             // string.
                             int intC1 = getCompanyTxt.IndexOf(">");
                             if (intC1 > 0 && intC1 < getCompanyTxt.Length - 2)
                             {
                                 getCompanyTxt = getCompanyTxt.Substring(intC1 + 1, getCompanyTxt.Length - intC1 - 1);

                             }

                             alCompany.Add(getCompanyTxt);
                         }
                         else
                         {
                             break;
                         }
                     }
                     // Only when the job-list-title markup gave nothing is the job-name h6 heading
                     // tried, on a fresh copy that also decodes &amp;. The character class lists
                     // the CJK block, Latin letters, digits and common full-width and half-width
                     // punctuation. A heading containing any other character does not match, and
                     // the loop then falls to the looser pattern.
                     if (alCompany.Count == 0)
                     {
                         getWorkCompanyHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                         getWorkCompanyHtml = getWorkCompanyHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                         int iz = 0;
                         while (true)
                         {
                             iz = iz + 1; if (iz > 40) { break; }
                             m1 = new Regex("class=\"job-name\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|／【】0-9]+\\</h6\\>").Match(getWorkCompanyHtml);
                             gc1 = m1.Groups;
                             if (gc1[0].Value != "")
                             {
                                 getWorkCompanyHtml = getWorkCompanyHtml.Substring(gc1[0].Index + 1, getWorkCompanyHtml.Length - gc1[0].Index - 1);
                                 string getCompanyTxt = dealHtml.parsehtml2(gc1[0].Value);
                                 int intC1 = getCompanyTxt.IndexOf(">");
                                 if (intC1 > 0 && intC1 < getCompanyTxt.Length - 2)
                                 {
                                     getCompanyTxt = getCompanyTxt.Substring(intC1 + 1, getCompanyTxt.Length - intC1 - 1);

                                 }

                                 // Field labels that were captured along with the heading text,
                                 // namely 所在部门：, 工作部门：, 下属人数： and 汇报对象：, are removed before the
                                 // entry is stored. The values that followed those labels stay in
                                 // the entry.
                                 alCompany.Add(getCompanyTxt.Replace("所在部门：", "").Replace("工作部门：", "").Replace("下属人数：", "").Replace("汇报对象：", ""));
                             }
                             else
                             {
                                 // The fallback allows other attributes between class="job-name"
                                 // and the '>' of the tag, but its text class has no digits. The
                                 // inner pattern then takes the first '>' whose following run up
                                 // to </h6> contains only allowed characters. The loop ends as
                                 // soon as either match fails.
                                 m1 = new Regex("class=\"job-name\".+\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|／【】]+\\</h6\\>").Match(getWorkCompanyHtml);
                                 gc1 = m1.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     getWorkCompanyHtml = getWorkCompanyHtml.Substring(gc1[0].Index + 1, getWorkCompanyHtml.Length - gc1[0].Index - 1);
                                     string getCompanyTxt = gc1[0].Value;
                                     m1 = new Regex("\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|／【】]+\\</h6\\>").Match(getCompanyTxt);
                                     gc1 = m1.Groups;
                                     if (gc1[0].Value != "")
                                     {
                                         getCompanyTxt = gc1[0].Value;
                                         // The inner value is '>' plus the text plus </h6>, six
                                         // characters of markup, so Length > 6 means at least one
                                         // character of text. For example, ">AB</h6>" is 8 long
                                         // and gives "AB". A heading that is only 实习 is stored as
                                         // an empty string rather than skipped, so the later
                                         // entries keep their job positions.
                                         if (getCompanyTxt.Length > 6)
                                         {
                                             getCompanyTxt = getCompanyTxt.Substring(1, getCompanyTxt.Length - 1).Replace("</h6>", "");
                                             if (getCompanyTxt == "实习")
                                             {
                                                 getCompanyTxt = "";
                                             }
                                             alCompany.Add(getCompanyTxt);
                                         }
                                     }
                                     else
                                     {
                                         break;
                                     }
                                 }
                                 else
                                 {
                                     break;
                                 }

                             }
                         }
                     }
                     // The third form reads the span after c-company-position that carries the
                     // exact class string shown, capped at 20 entries. Each match ends with the
                     // '<' of the closing tag, and that character is removed before the entry is
                     // stored.
                     if (alCompany.Count == 0)
                     {
                         getWorkCompanyHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                         getWorkCompanyHtml = getWorkCompanyHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                         int iz = 0;
                         while (true)
                         {
                             iz = iz + 1; if (iz > 20) { break; }
                             m1 = new Regex("c-company-position\">\\<span class=\"ant-typography ant-typography-ellipsis ant-typography-ellipsis-single-line\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|／【】]+\\<").Match(getWorkCompanyHtml);
                             gc1 = m1.Groups;
                             if (gc1[0].Value != "")
                             {
                                 getWorkCompanyHtml = getWorkCompanyHtml.Substring(gc1[0].Index + 1, getWorkCompanyHtml.Length - gc1[0].Index - 1);
                                 string getCompanyTxt = dealHtml.parsehtml2(gc1[0].Value);
                                 int intC1 = getCompanyTxt.IndexOf(">");
                                 if (intC1 > 0 && intC1 < getCompanyTxt.Length - 2)
                                 {
                                     getCompanyTxt = getCompanyTxt.Substring(intC1 + 1, getCompanyTxt.Length - intC1 - 1);
                                 }
                                 alCompany.Add(getCompanyTxt.Replace("<", ""));

                             }
                             else
                             {
                                 break;
                             }

                         }
                     }
                     // The title scan always runs, whatever the company scans found. It uses a
                     // copy that also drops two attribute strings and reads the title attribute of
                     // each h5 with class ellipsis, capped at 20 entries. The character class here
                     // adds brackets, stars, backslashes and several full-width marks that company
                     // names can contain.
                     getWorkCompanyHtml = sourceHtml.Replace(" data-mz-company-color", "").Replace(" bello-display-none", "").Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                     getWorkCompanyHtml = getWorkCompanyHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                     int ix2 = 0;
                     while (true)
                     {
                         ix2 = ix2 + 1; if (ix2 > 20) { break; }

                         m1 = new Regex("\\<h5 class=\"ellipsis\" title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\[\\]\\*【】［］〈〉–\\\\｜]+\"").Match(getWorkCompanyHtml);
                         gc1 = m1.Groups;
                         if (gc1[0].Value != "")
                         {

                             // Headings after the project heading are not taken. ix3 is searched
                             // in the same shortened copy as the match, first as <h3>项目经历<i and
                             // then as >项目经历<. The loop stops once a title starts beyond it.
                             // Because the copy shrinks each turn, both positions stay comparable;
                             // a heading at position 0 is ignored.
                             int ix3 = getWorkCompanyHtml.IndexOf("<h3>项目经历<i");
                             if (ix3 < 0)
                             {
                                 ix3 = getWorkCompanyHtml.IndexOf(">项目经历<");
                             }
                             if (ix3 > 0 && gc1[0].Index > ix3)
                             {
                                 break;
                             }
                             getWorkCompanyHtml = getWorkCompanyHtml.Substring(gc1[0].Index + 1, getWorkCompanyHtml.Length - gc1[0].Index - 1);
                             string getTitleHtml = gc1[0].Value;

                             // The attribute value is taken from the matched tag and stripped of
                             // title= and the quotes, so title="ABC" gives ABC. blTitle records
                             // that at least one title came from the HTML.
                             m1 = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*\\[\\]【】［］〈〉–\\\\｜]+\"").Match(getTitleHtml);
                             gc1 = m1.Groups;
                             if (gc1[0].Value != "")
                             {

                                 alTitle.Add(gc1[0].Value.Replace("title=", "").Replace("\"", ""));
                                 blTitle = true;
                             }
                         }
                         else
                         {
                             m1 = new Regex("\\<h5 class=\"ellipsis\" title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*【】]+\"").Match(getWorkCompanyHtml);
                             gc1 = m1.Groups;
                             if (gc1[0].Value != "")
                             {

                                 int ix3 = getWorkCompanyHtml.IndexOf("<h3>项目经历<i");
                                 if (ix3 < 0)
                                 {
                                     ix3 = getWorkCompanyHtml.IndexOf(">项目经历<");
                                     if (ix3 < 0)
                                     {
                                         ix3 = getWorkCompanyHtml.IndexOf("项目经历");
                                         if (blTitle && ix3 > 0)
                                         {
                                             int ix4 = getWorkCompanyHtml.IndexOf("项目经历：");
                                             if (ix3 == ix4)
                                             {
                                                 ix3 = 0;
                                             }
                                             else
                                             {
                                                 ix4 = getWorkCompanyHtml.IndexOf("项目经历:");
                                                 if (ix3 == ix4)
                                                 {
                                                     ix3 = 0;
                                                 }

                                             }
                                         }
                                     }
                                 }
                                 if (ix3 > 0 && gc1[0].Index > ix3)
                                 {
                                     break;
                                 }
                                 getWorkCompanyHtml = getWorkCompanyHtml.Substring(gc1[0].Index + 1, getWorkCompanyHtml.Length - gc1[0].Index - 1);
                                 string getTitleHtml = gc1[0].Value;

                                 m1 = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*【】]+\"").Match(getTitleHtml);
                                 gc1 = m1.Groups;
                                 if (gc1[0].Value != "")
                                 {

                                     alTitle.Add(gc1[0].Value.Replace("title=", "").Replace("\"", ""));
                                     blTitle = true;
                                 }
                             }
                             else
                             {
                                 break;
                             }
                         }
                     }
                     // If no h5 titles were found, spans after xpath-work-cont-company are read
                     // instead, capped at 20. These set blHaveDetail as well as blTitle. The
                     // closing '<' of each span is removed, and the text through the first '>' is
                     // dropped under the same rule as the company scans.
                     if (alTitle.Count == 0)
                     {
                         getWorkCompanyHtml = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                         getWorkCompanyHtml = getWorkCompanyHtml.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                         int iz = 0;
                         while (true)
                         {
                             iz = iz + 1; if (iz > 20) { break; }
                             m1 = new Regex("xpath-work-cont-company\">\\<span class=\"ant-typography ant-typography-ellipsis ant-typography-ellipsis-single-line\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|／【】–]+\\<").Match(getWorkCompanyHtml);
                             gc1 = m1.Groups;
                             if (gc1[0].Value != "")
                             {
                                 getWorkCompanyHtml = getWorkCompanyHtml.Substring(gc1[0].Index + 1, getWorkCompanyHtml.Length - gc1[0].Index - 1);
                                 string getCompanyTxt = dealHtml.parsehtml2(gc1[0].Value);
                                 int intC1 = getCompanyTxt.IndexOf(">");
                                 if (intC1 > 0 && intC1 < getCompanyTxt.Length - 2)
                                 {
                                     getCompanyTxt = getCompanyTxt.Substring(intC1 + 1, getCompanyTxt.Length - intC1 - 1);

                                 }
                                 alTitle.Add(getCompanyTxt.Replace("<", ""));
                                 blTitle = true;
                                 blHaveDetail = true;

                             }
                             else
                             {
                                 break;
                             }

                         }
                     }
                 }
                 catch (Exception)
                 {
                 }


                 // First work pass. It takes effect only when the work heading is directly
                 // followed by 搜索同事 and four digits, or by the 同事认证 variant, and it splits the
                 // section into jobs at each further 搜索同事. If neither header is found, getWorkTxt
                 // stays empty, the loop never runs, and alWork ends up empty, which triggers the
                 // second pass.
                 try
                 {
                     // k51 is the header length to skip. It is 8 for 工作经历搜索同事 and 14 for the 同事认证
                     // form: 工作经历同事认证： is 9 characters, then one digit, then 搜索同事 is 4. With that
                     // skip the work text starts at the year.
                     int k51 = 8;

                     int k55 = getBase.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);
                     if (k55 < 0)
                     {
                         k55 = getBase.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                         k51 = 14;
                     }

                     // k56, the end of the work text, is the project heading. For .doc files the
                     // heading followed by four digits is preferred. For other input the forms
                     // with a count in full-width or half-width brackets come first and the bare
                     // heading comes last.
                     int k56 = -1;
                     if (filename.ToLower().IndexOf(".doc") > 0)
                     {
                         k56 = getBase.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                         if (k56 < 0)
                         {
                             k56 = getBase.GetMatchIndex("项目经历", getTxt);
                         }
                     }
                     else
                     {

                         k56 = getTxt.IndexOf("项目经历（共");
                         if (k56 < 0)
                         {
                             k56 = getTxt.IndexOf("项目经历（");

                         }
                         if (k56 < 0)
                         {
                             k56 = getTxt.IndexOf("项目经历(");

                         }
                         if (k56 < 0)
                         {
                             // A bare 项目经历 is rejected when HTML titles exist and it is really the
                             // first 项目经历： or 项目经历: label, or the tail of 重大项目经历. For example,
                             // 重大项目经历 at 100 puts 项目经历 at 102, which equals ix5 + 2. k24 is
                             // cleared as well, so no project section is cut starting from a job's
                             // field label.
                             k56 = getTxt.IndexOf("项目经历");
                             if (k56 > 0)
                             {
                                 if (blTitle)
                                 {
                                     int ix4 = getTxt.IndexOf("项目经历：");
                                     if (k56 == ix4)
                                     {
                                         k56 = -1;
                                         k24 = -1;
                                     }
                                     else
                                     {
                                         ix4 = getTxt.IndexOf("项目经历:");
                                         if (k56 == ix4)
                                         {
                                             k56 = -1;
                                             k24 = -1;
                                         }

                                     }

                                     if (k56 > 0)
                                     {

                                         int ix5 = getTxt.IndexOf("重大项目经历");
                                         if (ix5 + 2 == k56)
                                         {
                                             k56 = -1;
                                             k24 = -1;
                                         }
                                     }
                                 }
                             }
                         }
                     }
                     // The education heading is the end used when there is no project heading.
                     // When both exist, the project heading wins whichever comes first.
                     int k57 = getBase.GetMatchIndex("教育经历", getTxt);

                     string getWorkTxt = "";
                     // The work text runs from just after the header to the project heading, or
                     // else to the education heading, and both positions must be positive. If the
                     // chosen end lies before the start, the length passed to Substring is
                     // negative and it throws. The catch below then abandons the whole first pass.
                     if (k55 > 0 && k56 > 0)
                     {
                         getWorkTxt = getTxt.Substring(k55 + k51, k56 - k55 - k51);
                     }
                     else if (k55 > 0 && k57 > 0)
                     {
                         getWorkTxt = getTxt.Substring(k55 + k51, k57 - k55 - k51);
                     }
                     if (getWorkTxt.Trim() != "")
                     {
                         // PDept takes the first 所在部门： value in the work text, two to thirty
                         // characters of CJK, letters or brackets. 工作职责和业绩 is removed because the
                         // character run can continue straight into that label when no punctuation
                         // separates them.
                         m2 = new Regex("所在部门：[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)]{2,30}").Match(getWorkTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {

                             PDept = gc1[0].Value.Trim().Replace("所在部门：", "").Replace("工作职责和业绩", "");

                         }
                     }
                     if (getWorkTxt.Trim() != "")
                     {
                         // The first monthly pay figure becomes yearly pay in units of ten
                         // thousand, using integer division. For example, 12000元/月 gives 12000 ×
                         // 12 / 10000 = 14, with the 0.4 dropped.
                         m2 = new Regex("[0-9]+元\\/月").Match(getWorkTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {

                             PannualSalary = gc1[0].Value.Replace("元/月", "");
                             if (GetBaseInfo.IsNum(PannualSalary))
                             {
                                 PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 12 / 10000);
                             }

                         }
                     }
                     // alWork is reset for this pass. Each loop turn takes one job block. j1
                     // numbers the jobs from 1 so that they line up with alCompany entries, and
                     // ian7 stops the loop after 20 turns.
                     alWork = new ArrayList();
                     int j1 = 0;
                     int ian7 = 0;
                     while (getWorkTxt.Trim() != "")
                     {
                         ian7 = ian7 + 1;
                         if (ian7 > 20)
                         {
                             break;
                         }
                         j1 = j1 + 1;
                         ArrayList alItem = new ArrayList();
                         TWork wTestWork = new TWork();
                         // A job block ends at the next 搜索同事. The text before it is this job, and
                         // the text after those four characters carries on to the next turn. When
                         // 搜索同事 is absent, or sits at position 0, the whole remaining text becomes
                         // the last block.
                         int i1111 = getWorkTxt.IndexOf("搜索同事");
                         string getWorkTxt1 = "";
                         if (i1111 > 0)
                         {
                             getWorkTxt1 = getWorkTxt.Substring(0, i1111);
                             getWorkTxt = getWorkTxt.Substring(i1111 + 4, getWorkTxt.Length - i1111 - 4);
                         }
                         else
                         {
                             getWorkTxt1 = getWorkTxt;
                             getWorkTxt = "";
                         }

                         //2017.01-至今
                         m2 = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今").Match(getWorkTxt1);
                         gc1 = m2.Groups;
                         string flagItem1 = "";
                         string flagItem1b = "";
                         int ia1 = 0;
                         int ia1b = 0;
                         // The open-ended form YYYY.MM-至今 was tried first. Here the closed form
                         // YYYY.MM-YYYY.MM, 15 characters long, is tried: Substring(0, 7) is the
                         // begin month and the text from index 8 is the end month. The literal
                         // strings stored as flagItem1 and flagItem1b matter only through their
                         // lengths, 15 and 8, which are used as offsets past the range.
                         if (gc1[0].Value == "")
                         {
                             //2012.06-2016.12

                             m2 = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}").Match(getWorkTxt1);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 wTestWork.strBegin = gc1[0].Value.Substring(0, 7);
                                 wTestWork.strEnd = gc1[0].Value.Substring(8, gc1[0].Value.Length - 8);
                                 flagItem1 = "2011.04-2011.04";
                                 ia1 = gc1[0].Index;

                                 alItem.Add(new FlagItem(ia1, flagItem1));
                                 flagItem1b = "-2011.04";
                                 // The search for "-end" starts at offset 15, and the offset is
                                 // added back, so ia1b is relative to getWorkTxt1 like the
                                 // other marks.
                                 ia1b = getWorkTxt1.Substring(15, getWorkTxt1.Length - 15).IndexOf("-" + wTestWork.strEnd);
                                 if (ia1b >= 0)
                                 {
                                     ia1b = ia1b + 15;
                                 }

                                 alItem.Add(new FlagItem(ia1b, flagItem1b));
                             }
                         }
                         else
                         {
                             // For an open-ended range only the begin month is read and the end is
                             // the word 至今. flagItem1 is 10 characters and flagItem1b 3, matching
                             // the shapes YYYY.MM-至今 and -至今.
                             wTestWork.strBegin = gc1[0].Value.Substring(0, 7);
                             wTestWork.strEnd = "至今";
                             flagItem1 = "2011.04-至今";
                             ia1 = gc1[0].Index;

                             alItem.Add(new FlagItem(ia1, flagItem1));
                             flagItem1b = "-至今";
                             ia1b = getWorkTxt1.Substring(10, getWorkTxt1.Length - 10).IndexOf("-至今");

                             alItem.Add(new FlagItem(ia1b, flagItem1b));

                         }
                         // The first ( followed by a digit becomes an end mark for the company and
                         // title text, and its stored label "(1" is 2 characters long. When no
                         // such bracket exists, the first ( of any kind is used, with a
                         // 1-character label.
                         string flagItem2 = "(1";
                         int ia2 = getBase.GetMatchIndex("\\([0-9]{1}", getWorkTxt1);
                         if (ia2 < 0)
                         {
                             flagItem2 = "(";
                             ia2 = getWorkTxt1.IndexOf(flagItem2);

                         }

                         alItem.Add(new FlagItem(ia2, flagItem2));
                         // The field labels below are found by their first occurrence within the
                         // block and added to alItem. Together with the date and bracket marks,
                         // they are the possible ends of the company, city and title values cut
                         // next.
                         string flagItem3 = "汇报对象：";
                         int ia3 = getWorkTxt1.IndexOf(flagItem3);

                         alItem.Add(new FlagItem(ia3, flagItem3));
                         string flagItem4 = "下属人数：";
                         int ia4 = getWorkTxt1.IndexOf(flagItem4);

                         alItem.Add(new FlagItem(ia4, flagItem4));
                         string flagItem5 = "所在地区：";
                         int ia5 = getWorkTxt1.IndexOf(flagItem5);

                         alItem.Add(new FlagItem(ia5, flagItem5));
                         string flagItem6 = "所在部门：";
                         int ia6 = getWorkTxt1.IndexOf(flagItem6);

                         alItem.Add(new FlagItem(ia6, flagItem6));

                         string flagItem7 = "工作职责：";
                         int ia7 = getWorkTxt1.IndexOf(flagItem7);

                         alItem.Add(new FlagItem(ia7, flagItem7));

                         string flagItem8 = "工作业绩：";
                         int ia8 = getWorkTxt1.IndexOf(flagItem8);

                         alItem.Add(new FlagItem(ia8, flagItem8));

                         string flagItem9 = "工作职责和业绩：";
                         int ia9 = getWorkTxt1.IndexOf(flagItem9);

                         alItem.Add(new FlagItem(ia9, flagItem9));

                         // Company text runs from the end of the date range to the nearest later
                         // mark in alItem. flagIndex4 starts at 1000000 to mean that no later mark
                         // was found, and the length check then fails for any text shorter than
                         // that, so no company is cut. Without a date, ia1 stays 0 and flagItem1
                         // is empty, so the company is taken from the block start. For example, a
                         // range at 0 and a mark at 20 give Substring(15, 5).
                         if (ia1 >= 0)
                         {
                             int flagIndex4 = 1000000; string flagValue4 = flagItem3;
                             foreach (FlagItem wItem1 in alItem)
                             {
                                 if (wItem1.Index > ia1 &&
                                     wItem1.Index < flagIndex4)
                                 {
                                     flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                                 }
                             }
                             if (flagIndex4 - ia1 - flagItem1.Length < getTxt.Length)
                             {

                                 wTestWork.strCompany = getWorkTxt1.Substring(ia1 + flagItem1.Length, flagIndex4 - ia1 - flagItem1.Length).Replace("：", "").Replace(":", "");
                             }
                         }
                         // City text runs from after 所在地区： to the nearest later mark, with colons
                         // and pipes removed. The same 1000000 rule applies when nothing follows
                         // the label.
                         if (ia5 >= 0)
                         {
                             int flagIndex4 = 1000000; string flagValue4 = flagItem3;
                             foreach (FlagItem wItem1 in alItem)
                             {
                                 if (wItem1.Index > ia5 &&
                                     wItem1.Index < flagIndex4)
                                 {
                                     flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                                 }
                             }
                             if (flagIndex4 - ia5 - flagItem5.Length < getTxt.Length)
                             {

                                 wTestWork.strCity = getWorkTxt1.Substring(ia5 + flagItem5.Length, flagIndex4 - ia5 - flagItem5.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                             }
                         }
                         // When the end-date mark was found at a positive position, the title is
                         // the text from that mark plus its label length up to the next mark. Any
                         // repeat of the date range and any four-to-six digit 元/月 figure are
                         // removed from it. When the mark is absent, the title falls back through
                         // the chain in the else branch.
                         if (ia1b > 0)
                         {
                             int flagIndex4 = 1000000; string flagValue4 = flagItem3;
                             foreach (FlagItem wItem1 in alItem)
                             {
                                 if (wItem1.Index > ia1b &&
                                     wItem1.Index < flagIndex4)
                                 {
                                     flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                                 }
                             }
                             if (flagIndex4 - ia1b - flagItem1b.Length < getTxt.Length)
                             {

                                 wTestWork.strTitle = getWorkTxt1.Substring(ia1b + flagItem1b.Length, flagIndex4 - ia1b - flagItem1b.Length).Replace(wTestWork.strBegin + "-" + wTestWork.strEnd, "");
                                 wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]{4,6}元/月", "");
                             }

                         }
                         else
                         {
                             // The first fallback is the HTML entry for this job number in
                             // alCompany, index j1 - 1 because j1 starts at 1. It is used only
                             // when the list has at least j1 entries.
                             if (alCompany.Count > 0)
                             {
                                 if (alCompany.Count >= j1)
                                 {
                                     wTestWork.strTitle = alCompany[j1 - 1].ToString();
                                 }
                             }
                             if (wTestWork.strTitle.Trim() == "")
                             {
                                 // This pattern takes the text between a headcount ending in 人 (or
                                 // 人以上) and 下属人数：. The leading 人 is dropped unless the match
                                 // begins with 人力 or 人事, where that 人 is part of the title. For
                                 // example, 人以上销售经理下属人数： loses 人, then the label and 以上, and
                                 // leaves 销售经理.
                                 m2 = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：").Match(getWorkTxt1);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     string getTxtItem1 = gc1[0].Value.Trim();
                                     if (getTxtItem1.IndexOf("人力") != 0 && getTxtItem1.IndexOf("人事") != 0)
                                     {
                                         getTxtItem1 = getTxtItem1.Substring(1, getTxtItem1.Length - 1);
                                     }
                                     getTxtItem1 = getTxtItem1.Replace("下属人数：", "").Replace("以上", "");
                                     wTestWork.strTitle = getTxtItem1;
                                 }
                                 else
                                 {
                                     // If no 下属人数： follows a headcount, the same shape ending in a
                                     // monthly pay figure is tried, and the figure is removed from
                                     // the result. The 人力 and 人事 rule for the leading character is
                                     // the same.
                                     m2 = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月").Match(getWorkTxt1);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value != "")
                                     {
                                         string getTxtItem1 = gc1[0].Value.Trim();
                                         if (getTxtItem1.IndexOf("人力") != 0 && getTxtItem1.IndexOf("人事") != 0)
                                         {
                                             getTxtItem1 = getTxtItem1.Substring(1, getTxtItem1.Length - 1);
                                         }
                                         wTestWork.strTitle = Regex.Replace(getTxtItem1, "[0-9]+元\\/月",
                 "").Replace("以上", "");
                                     }
                                     else
                                     {
                                         // GetLiepinCVIndustry supplies strings that are placed at
                                         // the start of a pattern. The first string followed by
                                         // two to ten characters and 下属人数： wins, and the loop
                                         // breaks. The string itself and several field labels are
                                         // removed from the result.
                                         foreach (string item in GetLiepinCVIndustry())
                                         {
                                             m2 = new Regex(item + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}下属人数：").Match(getWorkTxt1);
                                             gc1 = m2.Groups;
                                             if (gc1[0].Value != "")
                                             {
                                                 wTestWork.strTitle = gc1[0].Value.Trim().Replace
             ("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(item, "");
                                                 break;

                                             }

                                         }
                                         if (wTestWork.strTitle.Trim() == "")
                                         {
                                             // Next, any two to thirty allowed characters before
                                             // 下属人数： are taken as they stand. No headcount word is
                                             // required in front of them.
                                             m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：").Match(getWorkTxt1);
                                             gc1 = m2.Groups;
                                             if (gc1[0].Value != "")
                                             {
                                                 string getTxtItem1 = gc1[0].Value.Trim();
                                                 getTxtItem1 = getTxtItem1.Replace("下属人数：", "");
                                                 wTestWork.strTitle = getTxtItem1;
                                             }

                                         }
                                         if (wTestWork.strTitle.Trim() == "")
                                         {
                                             foreach (string item in GetLiepinCVIndustry())
                                             {

                                                 // The same list is tried once more with the text
                                                 // ending in a monthly pay figure, which is then
                                                 // removed. The last two steps of this chain are a
                                                 // plain run before a pay figure and a headcount
                                                 // before 汇报对象：.
                                                 m2 = new Regex(item + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}[0-9]+元\\/月").Match(getWorkTxt1);
                                                 gc1 = m2.Groups;
                                                 if (gc1[0].Value != "")
                                                 {
                                                     wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(item, "");
                                                     wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]+元\\/月", "");
                                                     break;

                                                 }

                                             }
                                         }
                                         if (wTestWork.strTitle.Trim() == "")
                                         {
                                             m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月").Match(getWorkTxt1);
                                             gc1 = m2.Groups;
                                             if (gc1[0].Value != "")
                                             {
                                                 wTestWork.strTitle = gc1[0].Value.Trim();
                                                 wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]+元\\/月",
                 "");
                                             }
                                         }
                                         if (wTestWork.strTitle.Trim() == "")
                                         {
                                             m2 = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：").Match(getWorkTxt1);
                                             gc1 = m2.Groups;
                                             if (gc1[0].Value != "")
                                             {
                                                 string getTxtItem1 = gc1[0].Value.Trim();
                                                 if (getTxtItem1.IndexOf("人力") != 0 && getTxtItem1.IndexOf("人事") != 0)
                                                 {
                                                     getTxtItem1 = getTxtItem1.Substring(1, getTxtItem1.Length - 1);
                                                 }
                                                 getTxtItem1 = getTxtItem1.Replace("汇报对象：", "").Replace("以上", "");
                                                 wTestWork.strTitle = getTxtItem1;
                                             }
                                         }
                                     }
                                 }

                             }
                         }
                         // If every earlier step failed, a GetLiepinCVIndustry string followed by
                         // up to forty characters and a full-width colon is tried. The first
                         // string that matches ends the search, even if the title left after the
                         // label removals is empty.
                         if (wTestWork.strTitle.Trim() == "")
                         {
                             foreach (string item in GetLiepinCVIndustry())
                             {
                                 m2 = new Regex(item + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：").Match(getWorkTxt1);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     wTestWork.strTitle = gc1[0].Value.Trim().Replace
             ("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(item, "");
                                     break;

                                 }

                             }
                         }
                         // The alCompany entry for this job is tried again here, guarded by Count
                         // > j1 - 1. This point is reached when an end-date mark existed but the
                         // text cut after it left the title empty.
                         if (wTestWork.strTitle.Trim() == "" && alCompany.Count > 0)
                         {
                             if (alCompany.Count > j1 - 1)
                             {
                                 wTestWork.strTitle = alCompany[j1 - 1].ToString();
                             }
                         }
                         // Last, the text before 汇报对象：, 下属人数：, 所在地区：, or a space plus 所在部门： is
                         // used. Each is tried only while the title is still empty. The 所在部门： form
                         // requires the space in front of the label.
                         if (wTestWork.strTitle.Trim() == "")
                         {
                             m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}汇报对象：").Match(getWorkTxt1);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 wTestWork.strTitle = gc1[0].Value.Trim().Replace
         ("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                             }
                             if (wTestWork.strTitle.Trim() == "")
                             {
                                 m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}下属人数：").Match(getWorkTxt1);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     wTestWork.strTitle = gc1[0].Value.Trim().Replace
         ("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                                 }
                             }
                             if (wTestWork.strTitle.Trim() == "")
                             {
                                 m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}所在地区：").Match(getWorkTxt1);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     wTestWork.strTitle = gc1[0].Value.Trim().Replace
         ("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                                 }
                             }
                             if (wTestWork.strTitle.Trim() == "")
                             {
                                 m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} 所在部门：").Match(getWorkTxt1);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     wTestWork.strTitle = gc1[0].Value.Trim().Replace
         ("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("所在部门：", "");
                                 }
                             }
                         }
                         // The detail starts at the first label found, in this priority: 工作职责：,
                         // 汇报对象：, 下属人数：, 所在地区：, then 工作职责和业绩：. Each requires a positive position,
                         // and the detail runs to the block end. Line breaks are added after 。, ；
                         // and ;, and before the duty labels and items numbered 1： to 9： and 1、 to
                         // 9、.
                         if (ia7 > 0)
                         {

                             wTestWork.strDetail = getWorkTxt1.Substring(ia7, getWorkTxt1.Length - ia7).Replace("。", "。\r\n").
                                 Replace("；", "；\r\n").
                                 Replace(";", ";\r\n").
                                 Replace("工作业绩：", "\r\n工作业绩：").
                                 Replace("工作职责：", "\r\n工作职责：").
                                 Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                 Replace("1：", "\r\n1：").
                                 Replace("2：", "\r\n2：").
                                 Replace("3：", "\r\n3：").
                                 Replace("4：", "\r\n4：").
                                 Replace("5：", "\r\n5：").
                                 Replace("6：", "\r\n6：").
                                 Replace("7：", "\r\n7：").
                                 Replace("8：", "\r\n8：").
                                 Replace("9：", "\r\n9：").
                                 Replace("1、", "\r\n1、").
                                 Replace("2、", "\r\n2、").
                                 Replace("3、", "\r\n3、").
                                 Replace("4、", "\r\n4、").
                                 Replace("5、", "\r\n5、").
                                 Replace("6、", "\r\n6、").
                                 Replace("7、", "\r\n7、").
                                 Replace("8、", "\r\n8、").
                                 Replace("9、", "\r\n9、");

                         }
                         else if (ia3 > 0)
                         {

                             wTestWork.strDetail = getWorkTxt1.Substring(ia3, getWorkTxt1.Length - ia3).Replace("。", "。\r\n").
                                Replace("；", "；\r\n").
                                 Replace(";", ";\r\n").
                                 Replace("工作业绩：", "\r\n工作业绩：").
                                 Replace("工作职责：", "\r\n工作职责：").
                                 Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                 Replace("1：", "\r\n1：").
                                 Replace("2：", "\r\n2：").
                                 Replace("3：", "\r\n3：").
                                 Replace("4：", "\r\n4：").
                                 Replace("5：", "\r\n5：").
                                 Replace("6：", "\r\n6：").
                                 Replace("7：", "\r\n7：").
                                 Replace("8：", "\r\n8：").
                                 Replace("9：", "\r\n9：").
                                 Replace("1、", "\r\n1、").
                                 Replace("2、", "\r\n2、").
                                 Replace("3、", "\r\n3、").
                                 Replace("4、", "\r\n4、").
                                 Replace("5、", "\r\n5、").
                                 Replace("6、", "\r\n6、").
                                 Replace("7、", "\r\n7、").
                                 Replace("8、", "\r\n8、").
                                 Replace("9、", "\r\n9、");
                         }
                         else if (ia4 > 0)
                         {

                             wTestWork.strDetail = getWorkTxt1.Substring(ia4, getWorkTxt1.Length - ia4).Replace("。", "。\r\n").
                                 Replace("；", "；\r\n").
                                 Replace(";", ";\r\n").
                                 Replace("工作业绩：", "\r\n工作业绩：").
                                 Replace("工作职责：", "\r\n工作职责：").
                                 Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                 Replace("1：", "\r\n1：").
                                 Replace("2：", "\r\n2：").
                                 Replace("3：", "\r\n3：").
                                 Replace("4：", "\r\n4：").
                                 Replace("5：", "\r\n5：").
                                 Replace("6：", "\r\n6：").
                                 Replace("7：", "\r\n7：").
                                 Replace("8：", "\r\n8：").
                                 Replace("9：", "\r\n9：").
                                 Replace("1、", "\r\n1、").
                                 Replace("2、", "\r\n2、").
                                 Replace("3、", "\r\n3、").
                                 Replace("4、", "\r\n4、").
                                 Replace("5、", "\r\n5、").
                                 Replace("6、", "\r\n6、").
                                 Replace("7、", "\r\n7、").
                                 Replace("8、", "\r\n8、").
                                 Replace("9、", "\r\n9、");

                         }
                         else if (ia5 > 0)
                         {

                             wTestWork.strDetail = getWorkTxt1.Substring(ia5, getWorkTxt1.Length - ia5).Replace("。", "。\r\n").
                                 Replace("；", "；\r\n").
                                 Replace(";", ";\r\n").
                                 Replace("工作业绩：", "\r\n工作业绩：").
                                 Replace("工作职责：", "\r\n工作职责：").
                                 Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                 Replace("1：", "\r\n1：").
                                 Replace("2：", "\r\n2：").
                                 Replace("3：", "\r\n3：").
                                 Replace("4：", "\r\n4：").
                                 Replace("5：", "\r\n5：").
                                 Replace("6：", "\r\n6：").
                                 Replace("7：", "\r\n7：").
                                 Replace("8：", "\r\n8：").
                                 Replace("9：", "\r\n9：").
                                 Replace("1、", "\r\n1、").
                                 Replace("2、", "\r\n2、").
                                 Replace("3、", "\r\n3、").
                                 Replace("4、", "\r\n4、").
                                 Replace("5、", "\r\n5、").
                                 Replace("6、", "\r\n6、").
                                 Replace("7、", "\r\n7、").
                                 Replace("8、", "\r\n8、").
                                 Replace("9、", "\r\n9、");

                         }
                         else if (ia9 > 0)
                         {

                             wTestWork.strDetail = getWorkTxt1.Substring(ia9, getWorkTxt1.Length - ia9).Replace("。", "。\r\n").
                                Replace("；", "；\r\n").
                                 Replace(";", ";\r\n").
                                 Replace("工作业绩：", "\r\n工作业绩：").
                                 Replace("工作职责：", "\r\n工作职责：").
                                 Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                 Replace("1：", "\r\n1：").
                                 Replace("2：", "\r\n2：").
                                 Replace("3：", "\r\n3：").
                                 Replace("4：", "\r\n4：").
                                 Replace("5：", "\r\n5：").
                                 Replace("6：", "\r\n6：").
                                 Replace("7：", "\r\n7：").
                                 Replace("8：", "\r\n8：").
                                 Replace("9：", "\r\n9：").
                                 Replace("1、", "\r\n1、").
                                 Replace("2、", "\r\n2、").
                                 Replace("3、", "\r\n3、").
                                 Replace("4、", "\r\n4、").
                                 Replace("5、", "\r\n5、").
                                 Replace("6、", "\r\n6、").
                                 Replace("7、", "\r\n7、").
                                 Replace("8、", "\r\n8、").
                                 Replace("9、", "\r\n9、");
                         }

                         // A job is stored only if it has a company or a title. A block with
                         // neither is dropped, but the loop goes on to the next block.
                         if (wTestWork.strCompany.Trim() != "" || wTestWork.strTitle.Trim() != "")
                         {
                             if (wTestWork.strDetail.Trim() != "")
                             {

                                 // More breaks go before (1), 1。 and the combined duty labels.
                                 // Then doubled breaks are collapsed twice: the first pass turns
                                 // four consecutive CRLF pairs into two, and the second turns
                                 // those into one.
                                 wTestWork.strDetail = wTestWork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）")
                                      .Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").Replace("工作职责和业绩：", "\r\n工作职责和业绩：\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                             }
                             if (wTestWork.strTitle.Trim() != "")
                             {
                                 // Bracketed durations such as (2年3个月) or (5个月) are removed from
                                 // the title. Then leftover tails without the opening bracket,
                                 // four-to-seven digit 元/月 figures and the word 更多 are removed.
                                 wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                                 wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "\\([0-9]{1,2}个月\\)", "");
                                 wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]{0,1}年[0-9]{1,2}个月\\)", "");
                                 wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]{0,1}个月\\)", "");
                                 wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]{4,7}元\\/月", "");
                                 wTestWork.strTitle = wTestWork.strTitle.Replace("更多", "");
                             }

                             if (wTestWork.strDetail.Trim() != "")
                             {
                                 if (blAnanlyProject)
                                 {
                                     wTestWork.strDetail = FormatCompanyDetail(wTestWork.strDetail);

                                 }
                             }

                             // A title longer than 30 characters is replaced by what
                             // GetWorkInfoTitleIndex writes into getTitle10, but only when that
                             // result is non-empty. The longer title is kept otherwise.
                             if (wTestWork.strTitle.Trim().Length > 30)
                             {
                                 string getTitle10 = "";
                                 GetWorkInfoTitleIndex(wTestWork.strTitle, ref getTitle10);
                                 if (getTitle10.Trim() != "")
                                 {
                                     wTestWork.strTitle = getTitle10;
                                 }
                             }
                             // An empty title is filled by GetWorkInfoTitleIndex from the whole
                             // block, which writes straight into the job's strTitle through ref.
                             if (wTestWork.strTitle.Trim() == "")
                             {
                                 GetWorkInfoTitleIndex(getWorkTxt1, ref wTestWork.strTitle);
                             }

                             if (wTestWork.strDetail.Trim() != "")
                             {
                                 if (blAnanlyProject)
                                 {
                                     wTestWork.strDetail = FormatCompanyDetail(wTestWork.strDetail);

                                 }
                             }
                             alWork.Add(wTestWork);

                         }
                         // getWorkTxt is empty once the last block has been taken, and that ends
                         // the pass. Otherwise the next turn starts on the text after the 搜索同事
                         // that was just split.
                         if (getWorkTxt == "")
                         {
                             break;
                         }

                     }
                 }
                 catch (Exception)
                 {
                 }

                 // j2 becomes 1 when filter-zone spans are found in the HTML below. It then forces
                 // the title-based split in the second pass, enables a 薪酬情况： title fallback, and
                 // is passed to the education and project helpers.
                 int j2 = 0;
                 // The second pass runs only when the first stored no job, either because its
                 // header was absent or because every block lacked both company and title.
                 if (alWork.Count == 0)
                 {
                     try
                     {
                         // The start of the work section is searched in this order: the two 搜索同事
                         // headers, 工作经历 followed by the first HTML title, bare 工作经历 (which also
                         // triggers the HTML heading scans), 工作经历 with four digits, 工作经历：, and
                         // finally the first open-ended date.
                         int intWorkBegin = getBase.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);
                         if (intWorkBegin < 0)
                         {
                             intWorkBegin = getBase.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);

                         }
                         if (intWorkBegin < 0)
                         {
                             if (blTitle && alTitle.Count > 0)
                             {
                                 // With HTML titles, the heading written directly before the first
                                 // company name is accepted. This is a plain IndexOf, so the title
                                 // text is matched literally, including any brackets.
                                 intWorkBegin = getTxt.IndexOf("工作经历" + alTitle[0].ToString());

                             }
                         }
                         if (intWorkBegin < 0)
                         {

                             // Bare 工作经历 is accepted only at a positive position. When it is
                             // found, the HTML is scanned for company headings so the split below
                             // has titles to work with.
                             intWorkBegin = getBase.GetMatchIndex("工作经历", getTxt);
                             if (intWorkBegin > 0)
                             {
                                 try
                                 {
                                     // This copy removes every space, which turns <span class=
                                     // into <spanclass= for the filter-zone pattern below. It also
                                     // drops the highlight font tags. Any spaces inside company
                                     // names disappear from the entries collected here.
                                     string getHtmlTxt1 = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");

                                     // iz2 is the first of 项目经历, 语言能力, 语言/技能 or 附加信息 found in the
                                     // unmodified sourceHtml. Headings beyond it are not
                                     // collected. When none of these is present, iz2 is negative
                                     // and no limit applies.
                                     int iz2 = sourceHtml.IndexOf("项目经历");
                                     if (iz2 < 0)
                                     {
                                         iz2 = sourceHtml.IndexOf("语言能力");
                                     }
                                     if (iz2 < 0)
                                     {
                                         iz2 = sourceHtml.IndexOf("语言/技能");
                                     }
                                     if (iz2 < 0)
                                     {
                                         iz2 = sourceHtml.IndexOf("附加信息");
                                     }
                                     if (alTitle.Count == 0)
                                     {

                                         int ix3 = 0;
                                         while (true)
                                         {
                                             ix3 = ix3 + 1; if (ix3 > 40) { break; }

                                             // Bold headings followed by four digits are read as
                                             // titles, up to 40 times. The last four characters
                                             // and the <strong> tag are removed, so
                                             // <strong>ABC1234 gives ABC. The copy is then cut
                                             // three characters past the match start so that the
                                             // next search moves on.
                                             m1 = new Regex("\\<strong\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+[0-9]{4}").Match(getHtmlTxt1);
                                             gc1 = m1.Groups;
                                             if (gc1[0].Value.Trim() != "" && !(iz2 > 0 && gc1[0].Index > iz2))
                                             {

                                                 string strItem3 = gc1[0].Value;
                                                 strItem3 = strItem3.Substring(0, strItem3.Length - 4).Replace("<strong>", "");
                                                 alTitle.Add(strItem3);
                                                 getHtmlTxt1 = getHtmlTxt1.Substring(gc1[0].Index + 3, getHtmlTxt1.Length - gc1[0].Index - 3);
                                             }
                                             else
                                             {
                                                 break;
                                             }
                                         }
                                     }
                                     if (alTitle.Count == 0)
                                     {
                                         getHtmlTxt1 = sourceHtml.Replace(" ", "").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "");
                                         int ix4 = 0;
                                         while (true)
                                         {
                                             ix4 = ix4 + 1; if (ix4 > 40) { break; }

                                             // Filter-zone spans are the other title source. j2 is
                                             // set to 1 as soon as one is found, even when that
                                             // span already lies past iz2 and the loop stops
                                             // without adding it.
                                             m1 = new Regex("\\<spanclass=\"filter-zone\"\\>[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+\\<\\/span\\>").Match(getHtmlTxt1);
                                             gc1 = m1.Groups;
                                             if (gc1[0].Value.Trim() != "")
                                             {
                                                 j2 = 1;
                                                 if (iz2 > 0 && gc1[0].Index > iz2)
                                                 {
                                                     break;
                                                 }

                                                 string strItem3 = gc1[0].Value;
                                                 strItem3 = Regex.Replace(strItem3, "\\<spanclass=\"filter-zone\"\\>", "");
                                                 strItem3 = Regex.Replace(strItem3, "\\<\\/span\\>", "");
                                                 alTitle.Add(strItem3);
                                                 getHtmlTxt1 = getHtmlTxt1.Substring(gc1[0].Index + 3, getHtmlTxt1.Length - gc1[0].Index - 3);
                                             }
                                             else
                                             {
                                                 break;
                                             }
                                         }
                                     }
                                 }
                                 catch (Exception)
                                 {
                                 }
                             }
                         }
                         // When even bare 工作经历 was absent, 工作经历 followed by four digits and then
                         // 工作经历： are tried.
                         if (intWorkBegin < 0)
                         {

                             intWorkBegin = getBase.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                         }
                         if (intWorkBegin < 0)
                         {

                             intWorkBegin = getBase.GetMatchIndex("工作经历：", getTxt);
                         }
                         // ck1 is how much to skip after the start. It is 4, the length of 工作经历,
                         // for every header form, and 0 when the start came from a date, so the
                         // date stays at the front of the work text. With the 工作经历： form the colon
                         // remains and is removed further down.
                         int ck1 = 4;
                         if (intWorkBegin < 0)
                         {
                             // The date-based starts accept four digits and an optional dot with
                             // one or two more digits, then one or two dashes and 至今, then the
                             // form without dashes, then four digits with dashes and 至今. Only a
                             // positive position switches ck1 to 0.
                             intWorkBegin = getBase.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                             if (intWorkBegin < 0)
                             {
                                 intWorkBegin = getBase.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}至今", getTxt);

                             }
                             if (intWorkBegin < 0)
                             {
                                 intWorkBegin = getBase.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);

                             }
                             if (intWorkBegin > 0)
                             {
                                 ck1 = 0;
                             }
                         }

                         int ck2 = -1;
                         if (filename.ToLower().IndexOf(".doc") > 0)
                         {
                             ck2 = getBase.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                             if (ck2 < 0)
                             {
                                 ck2 = getBase.GetMatchIndex("项目经历", getTxt);
                             }
                         }
                         else
                         {

                             // For input other than .doc, the project heading is tried with a
                             // count in full-width brackets, then any full-width bracket, then a
                             // half-width bracket, then bare, as in the first pass.
                             ck2 = getTxt.IndexOf("项目经历（共");
                             if (ck2 < 0)
                             {
                                 ck2 = getTxt.IndexOf("项目经历（");

                             }
                             if (ck2 < 0)
                             {
                                 ck2 = getTxt.IndexOf("项目经历(");

                             }
                             if (ck2 < 0)
                             {
                                 ck2 = getTxt.IndexOf("项目经历");
                                 // If the first 项目经历 lies before the work start, the last
                                 // occurrence is used instead. For example, a start at 300 with
                                 // mentions at 120 and 1500 gives 1500.
                                 if (intWorkBegin > 0 && ck2 > 0 && intWorkBegin > ck2)
                                 {
                                     ck2 = getTxt.LastIndexOf("项目经历");
                                 }
                                 if (ck2 > 0)
                                 {
                                     if (blTitle)
                                     {
                                         // For pasted HTML (empty filename) whose markup has no
                                         // >项目经历< element, a bare mention in the text is not used
                                         // as the section end and ck2 is cleared. The 项目经历： and
                                         // 重大项目经历 checks that follow match the first pass, and
                                         // they clear k24 as well.
                                         if (ck2 > 0 && filename.Trim() == "" && sourceHtml.IndexOf(">项目经历<") < 0)
                                         {
                                             ck2 = -1;
                                         }
                                         if (ck2 > 0)
                                         {
                                             int ix4 = getTxt.IndexOf("项目经历：");
                                             if (ck2 == ix4)
                                             {
                                                 ck2 = -1;
                                                 k24 = -1;
                                             }
                                             else
                                             {
                                                 ix4 = getTxt.IndexOf("项目经历:");
                                                 if (ck2 == ix4)
                                                 {
                                                     ck2 = -1;
                                                     k24 = -1;
                                                 }

                                             }
                                         }
                                         if (ck2 > 0)
                                         {

                                             int ix5 = getTxt.IndexOf("重大项目经历");
                                             if (ix5 + 2 == ck2)
                                             {
                                                 ck2 = -1;
                                                 k24 = -1;
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                         // ck3 is the education heading, colon form first. ck4 is the first found
                         // of 职业意向, 语言能力, 自我评价 or 附加信息, and it is used only when it lies after the
                         // start.
                         int ck3 = getBase.GetMatchIndex("教育经历：", getTxt);
                         if (ck3 < 0)
                         {
                             ck3 = getBase.GetMatchIndex("教育经历", getTxt);
                         }
                         int ck4 = getBase.GetMatchIndex("职业意向", getTxt);
                         if (ck4 < 0)
                         {
                             ck4 = getBase.GetMatchIndex("语言能力", getTxt);

                         }
                         if (ck4 < 0)
                         {
                             ck4 = getBase.GetMatchIndex("自我评价", getTxt);
                         }

                         if (ck4 < 0)
                         {
                             ck4 = getBase.GetMatchIndex("附加信息", getTxt);
                         }

                         string getWorkTxt = "";
                         // The end is chosen in this order: project heading, education heading,
                         // the later section, or the rest of the text when more than ten
                         // characters follow the start. Each branch requires a positive length.
                         // For example, start 100, ck1 4 and a project heading at 600 give
                         // Substring(104, 496).
                         if (intWorkBegin > 0 && ck2 > 0 && ck2 - intWorkBegin - ck1 > 0)
                         {
                             getWorkTxt = getTxt.Substring(intWorkBegin + ck1, ck2 - intWorkBegin - ck1);
                         }
                         else if (intWorkBegin > 0 && ck3 > 0 && ck3 - intWorkBegin - ck1 > 0)
                         {
                             getWorkTxt = getTxt.Substring(intWorkBegin + ck1, ck3 - intWorkBegin - ck1);
                         }
                         else if (intWorkBegin > 0 && ck4 > intWorkBegin && ck4 - intWorkBegin - ck1 > 0)
                         {
                             getWorkTxt = getTxt.Substring(intWorkBegin + ck1, ck4 - intWorkBegin - ck1);
                         }
                         else if (intWorkBegin > 0 && getTxt.Length > intWorkBegin + 10)
                         {
                             getWorkTxt = getTxt.Substring(intWorkBegin + ck1, getTxt.Length - intWorkBegin - ck1);
                         }
                         if (getWorkTxt.Length > 10)
                         {
                             // A leading full-width colon, left over when the start was 工作经历：, is
                             // dropped. Texts of ten characters or fewer are left as they are.
                             if (getWorkTxt.Substring(0, 1) == "：")
                             {
                                 getWorkTxt = getWorkTxt.Substring(1, getWorkTxt.Length - 1);

                             }
                         }
                         if (getWorkTxt.Trim() != "")
                         {
                             // PDept is overwritten from this pass's work text. It also loses 工作地点
                             // when the run reaches that label.
                             m2 = new Regex("所在部门：[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)]{2,30}").Match(getWorkTxt);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {

                                 PDept = gc1[0].Value.Trim().Replace("所在部门：", "").Replace("工作职责和业绩", "").Replace("工作地点","");

                             }
                         }
                         if (getWorkTxt.Trim() != "")
                         {
                             if (blAnanlyProject)
                             {
                                 // Yearly pay is sought only while PannualSalary is empty, in this
                                 // order: 当前薪资：N万 in .doc files, 目前年薪：N万, a monthly 元/月 figure,
                                 // and 薪资：Nk. The 万 values are taken as written and the others
                                 // converted. For example, 薪资：15k gives 15 × 1000 × 12 / 10000 =
                                 // 18.
                                 if (PannualSalary.Trim() == "")
                                 {
                                     if (blAnanlyProject && filename.IndexOf(".doc") > 0)
                                     {
                                         m2 = new Regex("当前薪资：[0-9]{1,3}万").Match(getTxt);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             PannualSalary = gc1[0].Value.Replace("当前薪资：", "").Replace("万", "");


                                         }

                                     }
                                 }
                                 if (PannualSalary.Trim() == "")
                                 {
                                     m2 = new Regex("目前年薪：[0-9\\.]+万").Match(getTxt);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value != "")
                                     {
                                         PannualSalary = gc1[0].Value.Replace("目前年薪：", "").Replace("万", "");

                                     }
                                 }
                                 if (PannualSalary.Trim() == "")
                                 {
                                     m2 = new Regex("[0-9]+元\\/月").Match(getWorkTxt);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value != "")
                                     {

                                         PannualSalary = gc1[0].Value.Replace("元/月", "");
                                         if (GetBaseInfo.IsNum(PannualSalary))
                                         {
                                             PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 12 / 10000);
                                         }

                                     }
                                 }
                                 if (PannualSalary.Trim() == "")
                                 {
                                     m2 = new Regex("薪资：[0-9]{1,3}k").Match(getWorkTxt);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value != "")
                                     {

                                         PannualSalary = gc1[0].Value.Replace("薪资：", "").Replace("k", "").Trim();
                                         if (GetBaseInfo.IsNum(PannualSalary))
                                         {
                                             PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 1000 * 12 / 10000);
                                         }

                                     }
                                 }
                             }
                         }
                         // alWork is reset again and j1 numbers the jobs from 1. The loop stops
                         // after 20 jobs or once getWorkTxt is empty. An exception inside a turn
                         // ends the loop and keeps the jobs stored so far.
                         alWork = new ArrayList();
                         int j1 = 0;
                         while (getWorkTxt.Trim() != "")
                         {

                             try
                             {
                                 // intOldIndex7 is where the next job starts, and istart1 is an
                                 // offset added to it when cutting: the block is
                                 // getWorkTxt.Substring(0, intOldIndex7 + istart1). -1 means not
                                 // yet found, and 9999999 means take everything left as one block.
                                 // Most searches skip the first ten characters, which is why
                                 // istart1 defaults to 10.
                                 int intOldIndex7 = -1;
                                 int istart1 = 10;
                                 j1 = j1 + 1;
                                 if (j1 > 20)
                                 {
                                     break;
                                 }
                                 ArrayList alItem = new ArrayList();
                                 TWork wTestWork = new TWork();

                                 if (blTitle)
                                 {
                                     // With HTML titles, the next job's company is alTitle[j1],
                                     // since j1 is 1-based and alTitle[j1 - 1] belongs to this
                                     // job. It is searched after the first ten characters, first
                                     // followed by （YYYY.M- with *, ( and ) escaped, then
                                     // literally, then without spaces, then stripped of spaces,
                                     // ideographic spaces and one private-use character. A hit at
                                     // 50 in the shortened text cuts at 60.
                                     if (alTitle.Count > 0 && alTitle.Count > j1 && getWorkTxt.Length - 10 > 0)
                                     {
                                         try
                                         {
                                             intOldIndex7 = getBase.GetMatchIndex(alTitle[j1].ToString().Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", getWorkTxt.Substring(10, getWorkTxt.Length - 10));
                                             if (intOldIndex7 < 0)
                                             {
                                                 intOldIndex7 = getWorkTxt.Substring(10, getWorkTxt.Length - 10).IndexOf(alTitle[j1].ToString());

                                             }
                                             if (intOldIndex7 < 0)
                                             {
                                                 if (alTitle[j1].ToString().Trim().IndexOf(" ") > 0)
                                                 {
                                                     intOldIndex7 = getWorkTxt.Substring(10, getWorkTxt.Length - 10).IndexOf(alTitle[j1].ToString().Replace(" ", ""));
                                                 }
                                             }
                                             if (intOldIndex7 < 0)
                                             {
                                                 intOldIndex7 = getBase.GetMatchIndex(alTitle[j1].ToString().Replace(" ", "").Replace("\u3000", "").Replace("\uE5E5", "").Replace("*", "\\*").Replace("(", "\\(").Replace(")", "\\)") + "（[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", getWorkTxt.Substring(10, getWorkTxt.Length - 10));

                                             }

                                         }
                                         catch (Exception)
                                         {
                                         }
                                     }
                                     else if (alTitle.Count == 1 && alCompany.Count == 1 && alWork.Count == 0)
                                     {
                                         // A single title, a single alCompany entry and no job
                                         // stored yet mean there is only one job, so the whole
                                         // text becomes its block.
                                         intOldIndex7 = 9999999;
                                     }
                                 }

                                 // Marker-named .pdf or .doc text whose block does not begin with
                                 // four digits is read company-first. The company is the text
                                 // before （2 or （1 within the first 30 characters. The next job is
                                 // a run of name characters followed by （YYYY.MM-YYYY.MM， found
                                 // after that bracket plus eight characters.
                                 if (filename.ToLower().IndexOf("猎聘简历.pdf") > 0 || filename.ToLower().IndexOf("猎聘简历.doc") > 0)
                                 {
                                     if (!GetBaseInfo.IsNum(getWorkTxt.Substring(0, 4)))
                                     {
                                         int ia111 = getWorkTxt.IndexOf("（2");
                                         if (ia111 < 0)
                                         {
                                             ia111 = getWorkTxt.IndexOf("（1");
                                         }
                                         if (ia111 > 0 && ia111 < 30 && ia111 < getWorkTxt.Length - 5)
                                         {
                                             intOldIndex7 = getBase.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+（[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}，", getWorkTxt.Substring(ia111 + 8, getWorkTxt.Length - ia111 - 8));
                                             if (intOldIndex7 > 0)
                                             {
                                                 // istart1 = ia111 + 8 matches the Substring the
                                                 // search ran on, so the cut lands where that run
                                                 // begins. For example, a bracket at 10 and a hit at
                                                 // 40 cut at 58.
                                                 istart1 = ia111 + 8;
                                                 wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                 // The title is the text between a closing ） and
                                                 // 所在部门：, minus the bracket, and the label is
                                                 // removed. The search runs over all the remaining
                                                 // text, not only this job's part.
                                                 m2 = new Regex("）[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                 gc1 = m2.Groups;
                                                 if (gc1[0].Value != "")
                                                 {
                                                     wTestWork.strTitle = gc1[0].Value;
                                                     wTestWork.strTitle = wTestWork.strTitle.Substring(1, wTestWork.strTitle.Length - 1).Replace("所在部门：", "");
                                                 }
                                             }
                                             else
                                             {
                                                 // Without a following job header, everything left
                                                 // becomes this job's block, and the company and
                                                 // title are read the same way.
                                                 intOldIndex7 = 9999999;
                                                 istart1 = ia111 + 4;
                                                 wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                 m2 = new Regex("）[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                 gc1 = m2.Groups;
                                                 if (gc1[0].Value != "")
                                                 {
                                                     wTestWork.strTitle = gc1[0].Value;
                                                     wTestWork.strTitle = wTestWork.strTitle.Substring(1, wTestWork.strTitle.Length - 1).Replace("所在部门：", "");
                                                 }

                                             }
                                         }
                                         else
                                         {
                                             ia111 = -1;
                                             // Otherwise the first YYYY.MM- date within the first
                                             // 50 characters ends the company name. The next job
                                             // is a run of name characters ending in another such
                                             // date, found after that date plus eight characters.
                                             m2 = new Regex("[0-9]{4}.[0-9]{2}\\-").Match(getWorkTxt);
                                             gc1 = m2.Groups;
                                             if (gc1[0].Value != "")
                                             {
                                                 ia111 = gc1[0].Index;

                                             }
                                             if (ia111 > 0 && ia111 < 50 && ia111 < getWorkTxt.Length - 5)
                                             {
                                                 intOldIndex7 = getBase.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+[0-9]{4}.[0-9]{2}-", getWorkTxt.Substring(ia111 + 8, getWorkTxt.Length - ia111 - 8));
                                                 if (intOldIndex7 > 0)
                                                 {
                                                     istart1 = ia111 + 8;
                                                     wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                     // A company text over 20 characters keeps only what
                                                     // follows its first 等, when 等 is present and at
                                                     // least three characters follow it.
                                                     if (ia111 > 20)
                                                     {
                                                         ia111 = wTestWork.strCompany.IndexOf("等");
                                                         if (ia111 > 0 && ia111 < wTestWork.strCompany.Length - 3)
                                                         {
                                                             wTestWork.strCompany = wTestWork.strCompany.Substring(ia111 + 1, wTestWork.strCompany.Length - ia111 - 1);
                                                         }
                                                     }
                                                     // The title follows a duration ending in 月) or 年)
                                                     // and runs to 所在部门：, and Substring(2) drops those
                                                     // two leading characters. The bracket form
                                                     // [工作地点：]{5} in the next patterns matches any five
                                                     // characters drawn from that set, which includes the
                                                     // label itself. [下属人数：]{5} works the same way.
                                                     m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("所在部门：", "");
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[工作地点：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("工作地点：", "").Replace("以上", "");
                                                         }
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[下属人数：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("下属人数：", "").Replace("以上", "");
                                                         }
                                                     }
                                                 }
                                                 else
                                                 {
                                                     intOldIndex7 = 9999999;
                                                     istart1 = ia111 + 4;
                                                     wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                     m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("所在部门：", "");
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[工作地点：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("工作地点：", "").Replace("以上", "");
                                                         }
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[下属人数：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("下属人数：", "").Replace("以上", "");
                                                         }
                                                     }
                                                 }


                                             }
                                         }
                                     }
                                 }
                                 else if (filename.ToLower().IndexOf(".doc") > 0)
                                 {
                                     // For other .doc files the same company-first reading applies
                                     // with a 50-character window. Titles there follow a one-digit
                                     // headcount such as 5人, whose two characters Substring(2)
                                     // removes, and 以上 is removed as well.
                                     if (!GetBaseInfo.IsNum(getWorkTxt.Substring(0, 4)))
                                     {
                                         int ia111 = getWorkTxt.IndexOf("（2");
                                         if (ia111 < 0)
                                         {
                                             ia111 = getWorkTxt.IndexOf("（1");
                                         }
                                         if (ia111 > 0 && ia111 < 50 && ia111 < getWorkTxt.Length - 5)
                                         {
                                             intOldIndex7 = getBase.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+（[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}[,，]{1}", getWorkTxt.Substring(ia111 + 8, getWorkTxt.Length - ia111 - 8));
                                             if (intOldIndex7 > 0)
                                             {
                                                 istart1 = ia111 + 8;
                                                 wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                 if (ia111 > 20)
                                                 {
                                                     ia111 = wTestWork.strCompany.IndexOf("等");
                                                     if (ia111 > 0 && ia111 < wTestWork.strCompany.Length - 3)
                                                     {
                                                         wTestWork.strCompany = wTestWork.strCompany.Substring(ia111 + 1, wTestWork.strCompany.Length - ia111 - 1);
                                                     }

                                                 }
                                                 m2 = new Regex("[0-9]{1}人[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                 gc1 = m2.Groups;
                                                 if (gc1[0].Value != "")
                                                 {
                                                     wTestWork.strTitle = gc1[0].Value;
                                                     wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("所在部门：", "").Replace("以上", "");
                                                 }
                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("[0-9]{1}人[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[工作地点：]{5}").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("工作地点：", "").Replace("以上", "");
                                                     }
                                                 }
                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("[0-9]{1}人[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[下属人数：]{5}").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("下属人数：", "").Replace("以上", "");
                                                     }
                                                 }

                                             }
                                             else
                                             {
                                                 intOldIndex7 = 9999999;
                                                 istart1 = ia111 + 4;
                                                 wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                 m2 = new Regex("[0-9]{1}人[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                 gc1 = m2.Groups;
                                                 if (gc1[0].Value != "")
                                                 {
                                                     wTestWork.strTitle = gc1[0].Value;
                                                     wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("所在部门：", "").Replace("以上", "");
                                                 }
                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("[0-9]{1}人[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[工作地点：]{5}").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("工作地点：", "").Replace("以上", "");
                                                     }
                                                 }
                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("[0-9]{1}人[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[下属人数：]{5}").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("下属人数：", "").Replace("以上", "");
                                                     }
                                                 }
                                             }
                                         }
                                         else
                                         {
                                             ia111 = -1;
                                             // The date fallback for these .doc files allows the
                                             // date within the first 70 characters. Otherwise it
                                             // follows the rules of the marker branch.
                                             m2 = new Regex("[0-9]{4}.[0-9]{2}\\-").Match(getWorkTxt);
                                             gc1 = m2.Groups;
                                             if (gc1[0].Value != "")
                                             {
                                                 ia111 = gc1[0].Index;

                                             }
                                             if (ia111 > 0 && ia111 < 70 && ia111 < getWorkTxt.Length - 5)
                                             {
                                                 intOldIndex7 = getBase.GetMatchIndex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/\\+\\ ’—\\,\\&＞《》●]+[0-9]{4}.[0-9]{2}-", getWorkTxt.Substring(ia111 + 8, getWorkTxt.Length - ia111 - 8));
                                                 if (intOldIndex7 > 0)
                                                 {
                                                     istart1 = ia111 + 8;
                                                     wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                     if (ia111 > 20)
                                                     {
                                                         ia111 = wTestWork.strCompany.IndexOf("等");
                                                         if (ia111 > 0 && ia111 < wTestWork.strCompany.Length - 3)
                                                         {
                                                             wTestWork.strCompany = wTestWork.strCompany.Substring(ia111 + 1, wTestWork.strCompany.Length - ia111 - 1);
                                                         }

                                                     }
                                                     m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("所在部门：", "");
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[工作地点：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("工作地点：", "").Replace("以上", "");
                                                         }
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[下属人数：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("下属人数：", "").Replace("以上", "");
                                                         }
                                                     }
                                                     // A company that is exactly 搜索同事 is cleared, so the
                                                     // company can be filled again from the HTML list or
                                                     // the text further down.
                                                     if (wTestWork.strCompany == "搜索同事")
                                                     {
                                                         wTestWork.strCompany = "";
                                                     }
                                                 }
                                                 else
                                                 {
                                                     intOldIndex7 = 9999999;
                                                     istart1 = ia111 + 4;
                                                     wTestWork.strCompany = getWorkTxt.Substring(0, ia111);
                                                     m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+所在部门：").Match(getWorkTxt);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value;
                                                         wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("所在部门：", "");
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[工作地点：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("工作地点：", "").Replace("以上", "");
                                                         }
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "")
                                                     {
                                                         m2 = new Regex("[月年]{1}\\)[\\u4e00-\\u9fa5a-zA-Z\\(\\)〔〕－\\-\\/\\+\\ ’—、\\,\\&\\:：＞，《》●]+[下属人数：]{5}").Match(getWorkTxt);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value;
                                                             wTestWork.strTitle = wTestWork.strTitle.Substring(2, wTestWork.strTitle.Length - 2).Replace("下属人数：", "").Replace("以上", "");
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                     }
                                 }
                                 // When nothing above found the split, the first open-ended date
                                 // is located, and the next YYYY.M- date found four characters
                                 // past its last occurrence starts the next job. For example, a
                                 // range at 5 and a date 40 into the shortened text give
                                 // intOldIndex7 45 and, with istart1 4, a cut at 49. No later date
                                 // gives 9999999.
                                 if (intOldIndex7 < 0)
                                 {
                                     m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今").Match(getWorkTxt);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value != "")
                                     {
                                         int ia12a = getWorkTxt.LastIndexOf(gc1[0].Value);
                                         if (ia12a > 0 && ia12a + 6 < getWorkTxt.Length)
                                         {
                                             intOldIndex7 = getBase.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", getWorkTxt.Substring(ia12a + 4, getWorkTxt.Length - ia12a - 4));
                                             if (intOldIndex7 > 0)
                                             {
                                                 intOldIndex7 = intOldIndex7 + ia12a;
                                                 istart1 = 4;
                                             }
                                             else
                                             {
                                                 intOldIndex7 = 9999999;
                                             }
                                         }
                                     }
                                     else
                                     {
                                         // A closed range is used in the same way when the block
                                         // has no open-ended one.
                                         m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}").Match(getWorkTxt);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             int ia12a = getWorkTxt.LastIndexOf(gc1[0].Value);
                                             if (ia12a > 0 && ia12a + 6 < getWorkTxt.Length)
                                             {
                                                 intOldIndex7 = getBase.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", getWorkTxt.Substring(ia12a + 4, getWorkTxt.Length - ia12a - 4));
                                                 if (intOldIndex7 > 0)
                                                 {
                                                     intOldIndex7 = intOldIndex7 + ia12a;
                                                     istart1 = 4;
                                                 }
                                                 else
                                                 {
                                                     intOldIndex7 = 9999999;
                                                 }
                                             }
                                         }
                                     }
                                 }
                                 // As the generic last rule, the next date after the first ten
                                 // characters splits the text. With a next HTML title, that title
                                 // followed by a date, or the title alone, replaces the date
                                 // result. Regex.Escape makes the title text literal in this
                                 // pattern.
                                 if (intOldIndex7 < 1)
                                 {
                                     intOldIndex7 = getBase.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", getWorkTxt.Substring(10, getWorkTxt.Length - 10));
                                     if (alTitle.Count > 0 && alTitle.Count > j1 && getWorkTxt.Length - 10 > 0)
                                     {
                                         intOldIndex7 = getBase.GetMatchIndex(Regex.Escape(alTitle[j1].ToString()) + "[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", getWorkTxt.Substring(10, getWorkTxt.Length - 10));
                                         if (intOldIndex7 < 0)
                                         {
                                             intOldIndex7 = getWorkTxt.Substring(10, getWorkTxt.Length - 10).IndexOf(alTitle[j1].ToString());

                                         }
                                     }
                                 }

                                 // .doc text that writes a range with no separator, as
                                 // YYYY.MMYYYY.MM, is split at the next such range after the first
                                 // ten characters. The 14 characters at that spot are that range.
                                 // When the block starts with the same range, every copy of it is
                                 // removed, the search repeats on the reduced text, 28 is added to
                                 // the result, and istart1 becomes 0.
                                 if (intOldIndex7 < 0 &&
                                     filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0)
                                 {
                                     try
                                     {
                                         intOldIndex7 = getBase.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", getWorkTxt.Substring(10, getWorkTxt.Length - 10));
                                         if (intOldIndex7 > 0 && intOldIndex7 + 26 < getWorkTxt.Length)
                                         {
                                             string getTxtItem3 = getWorkTxt.Substring(intOldIndex7 + 10, 14);
                                             if (getTxtItem3.Trim() != "")
                                             {
                                                 if (getWorkTxt.IndexOf(getTxtItem3) == 0)
                                                 {
                                                     intOldIndex7 = getBase.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", getWorkTxt.Replace(getTxtItem3, ""));
                                                     if (intOldIndex7 > 0)
                                                     {
                                                         intOldIndex7 = intOldIndex7 + 28;
                                                         istart1 = 0;

                                                     }
                                                 }
                                             }
                                         }
                                     }
                                     catch (Exception)
                                     {
                                     }
                                 }

                                 try
                                 {
                                     // With filter-zone titles (j2 equal to 1) the split is always
                                     // redone: the next title followed by four digits, or the
                                     // title alone, searched after the first two characters, with
                                     // istart1 2. When neither is found, intOldIndex7 is -1 and
                                     // the rest becomes one block.
                                     if (j2 == 1)
                                     {
                                         if (alTitle.Count > j1)
                                         {
                                             intOldIndex7 = getBase.GetMatchIndex(alTitle[j1].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}", getWorkTxt.Substring(2, getWorkTxt.Length - 2));
                                             if (intOldIndex7 < 0)
                                             {
                                                 intOldIndex7 = getWorkTxt.Substring(2, getWorkTxt.Length - 2).IndexOf(alTitle[j1].ToString());

                                             }
                                             istart1 = 2;
                                         }
                                     }
                                 }
                                 catch (Exception)
                                 {
                                 }

                                 string getWorkTxt1 = "";
                                 // The block is cut only at a real position. 9999999 and values of
                                 // 0 or below make the rest of the text one block and end the loop
                                 // after this job.
                                 if (intOldIndex7 > 0 && intOldIndex7 != 9999999)
                                 {
                                     try
                                     {
                                         getWorkTxt1 = getWorkTxt.Substring(0, intOldIndex7 + istart1);
                                         // When the cut piece contains none of the job field
                                         // labels and blHaveDetail is false, the cut moves to the
                                         // next date found at least five characters past the
                                         // piece, so the piece is merged with the text up to that
                                         // date. Without such a date, the rest becomes one block.
                                         if (!blHaveDetail && getWorkTxt1.IndexOf("工作地点") < 0 && getWorkTxt1.IndexOf
                                             ("所在部门") < 0 &&
                                             getWorkTxt1.IndexOf("汇报对象") < 0 && getWorkTxt1.IndexOf("下属人数") < 0 &&
                                             getWorkTxt1.IndexOf("工作职责") < 0
                                             && getWorkTxt1.IndexOf("主要业绩") < 0 && getWorkTxt1.IndexOf("薪酬情况") < 0 &&
                                             getWorkTxt1.IndexOf("职责业绩") < 0 && getWorkTxt1.IndexOf
                                             ("搜索同事") < 0 && getWorkTxt1.IndexOf("薪资：") < 0 && getWorkTxt1.IndexOf("查看企业") < 0)
                                         {
                                             intOldIndex7 = getBase.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", getWorkTxt.Substring(getWorkTxt1.Length + 5, getWorkTxt.Length - getWorkTxt1.Length - 5));
                                             if (intOldIndex7 > 0)
                                             {
                                                 intOldIndex7 = intOldIndex7 + getWorkTxt1.Length + 5;
                                                 istart1 = 0;
                                             }
                                             getWorkTxt1 = "";
                                             if (intOldIndex7 > 0)
                                             {
                                                 getWorkTxt1 = getWorkTxt.Substring(0, intOldIndex7 + istart1);
                                                 getWorkTxt = getWorkTxt.Substring(intOldIndex7 + istart1, getWorkTxt.Length - intOldIndex7 - istart1);

                                             }
                                             else
                                             {
                                                 getWorkTxt1 = getWorkTxt;
                                                 getWorkTxt = "";
                                             }

                                         }
                                         else
                                         {
                                             // Otherwise the remainder after the cut becomes the
                                             // text for the next turn. The block keeps the first
                                             // intOldIndex7 + istart1 characters.
                                             getWorkTxt = getWorkTxt.Substring(intOldIndex7 + istart1, getWorkTxt.Length - intOldIndex7 - istart1);
                                         }
                                     }
                                     catch (Exception)
                                     {
                                         // Any Substring error makes the rest one block, so the
                                         // loop ends after this job.
                                         getWorkTxt1 = getWorkTxt;
                                         getWorkTxt = "";
                                     }
                                 }
                                 else
                                 {
                                     getWorkTxt1 = getWorkTxt;
                                     getWorkTxt = "";
                                 }
                                 //2017.01-至今
                                 m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今").Match(getWorkTxt1);
                                 gc1 = m2.Groups;
                                 // Dates in this pass may use . or / and come as YYYY.MM-至今,
                                 // YYYY.MM--至今 or YYYY.MM至今. The first that matches sets gc1, and
                                 // only the begin month, Substring(0, 7), is taken from it.
                                 if (gc1[0].Value == "")
                                 {
                                     m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-至今").Match(getWorkTxt1);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value == "")
                                     {
                                         //2014.08至今
                                         m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}至今").Match(getWorkTxt1);
                                         gc1 = m2.Groups;

                                     }

                                 }
                                 string flagItem1 = "";
                                 string flagItem1b = "";
                                 int ia1 = 0;
                                 int ia1b = 0;
                                 // Closed ranges are tried with a single dash or —, then with a
                                 // double dash, where the end starts at index 9. For .doc files
                                 // the compact form without a separator is tried last, with the
                                 // end starting at 7. The compact form gets no end mark, and its
                                 // title comes from GetWorkInfoTitleIndex on the block.
                                 if (gc1[0].Value == "")
                                 {
                                     //2012.06-2016.12
                                     m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-—]{1}[0-9]{4}[\\.\\/]{1}[0-9]{2}").Match(getWorkTxt1);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value != "")
                                     {
                                         wTestWork.strBegin = gc1[0].Value.Substring(0, 7);
                                         wTestWork.strEnd = gc1[0].Value.Substring(8, gc1[0].Value.Length - 8);
                                         flagItem1 = "2011.04-2011.04";
                                         ia1 = gc1[0].Index;

                                         alItem.Add(new FlagItem(ia1, flagItem1));
                                         flagItem1b = "-2011.04";
                                         ia1b = getWorkTxt1.Substring(15, getWorkTxt1.Length - 15).IndexOf("-" + wTestWork.strEnd);
                                         if (ia1b >= 0)
                                         {
                                             ia1b = ia1b + 15;
                                         }

                                         alItem.Add(new FlagItem(ia1b, flagItem1b));
                                     }
                                     else
                                     {
                                         // The double-dash form has a 16-character range label and
                                         // a 9-character end label, matching YYYY.MM--YYYY.MM and
                                         // --YYYY.MM. Unlike the single-dash case, the end-mark
                                         // position is not shifted back by the 15-character
                                         // offset.
                                         m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strBegin = gc1[0].Value.Substring(0, 7);
                                             wTestWork.strEnd = gc1[0].Value.Substring(9, gc1[0].Value.Length - 9);
                                             flagItem1 = "2011.04--2011.04";
                                             ia1 = gc1[0].Index;

                                             alItem.Add(new FlagItem(ia1, flagItem1));
                                             flagItem1b = "--2011.04";
                                             ia1b = getWorkTxt1.Substring(15, getWorkTxt1.Length - 15).IndexOf("--" + wTestWork.strEnd);

                                             alItem.Add(new FlagItem(ia1b, flagItem1b));
                                         }
                                         else
                                         {
                                             try
                                             {
                                                 if (filename.ToLower().IndexOf(".doc") > 0)
                                                 {
                                                     m2 = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[0-9]{4}[\\.\\/]{1}[0-9]{2}").Match(getWorkTxt1);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strBegin = gc1[0].Value.Substring(0, 7);
                                                         wTestWork.strEnd = gc1[0].Value.Substring(7, gc1[0].Value.Length - 7);
                                                         flagItem1 = "2011.042011.04";
                                                         ia1 = gc1[0].Index;

                                                         alItem.Add(new FlagItem(ia1, flagItem1));
                                                         flagItem1b = "2011.04";
                                                         ia1b = -1;

                                                         alItem.Add(new FlagItem(ia1b, flagItem1b));


                                                         GetWorkInfoTitleIndex(getWorkTxt1, ref wTestWork.strTitle);

                                                     }
                                                 }

                                             }
                                             catch (Exception)
                                             {
                                             }

                                         }
                                     }
                                 }
                                 else
                                 {
                                     wTestWork.strBegin = gc1[0].Value.Substring(0, 7);
                                     wTestWork.strEnd = "至今";
                                     flagItem1 = "2011.04-至今";
                                     ia1 = gc1[0].Index;

                                     alItem.Add(new FlagItem(ia1, flagItem1));
                                     flagItem1b = "-至今";
                                     ia1b = getWorkTxt1.Substring(10, getWorkTxt1.Length - 10).IndexOf("-至今");

                                     alItem.Add(new FlagItem(ia1b, flagItem1b));

                                 }
                                 string flagItem2 = "(1";
                                 int ia2 = getBase.GetMatchIndex("\\([0-9]{1}", getWorkTxt1);
                                 // As in the first pass, the first ( followed by a digit is an end
                                 // mark. Here, a fallback ( that opens one of the listed place
                                 // names is not used, so such a bracket does not end the company
                                 // text.
                                 if (ia2 < 0)
                                 {
                                     flagItem2 = "(";
                                     ia2 = getWorkTxt1.IndexOf(flagItem2);
                                     if (ia2 > 0)
                                     {
                                         if (getWorkTxt1.IndexOf("(中国") == ia2 ||
                                             getWorkTxt1.IndexOf("(北京") == ia2 ||
                                             getWorkTxt1.IndexOf("(上海") == ia2 ||
                                              getWorkTxt1.IndexOf("(杭州") == ia2 ||
                                              getWorkTxt1.IndexOf("(广州") == ia2 ||
                                              getWorkTxt1.IndexOf("(深圳") == ia2 ||
                                              getWorkTxt1.IndexOf("(成都") == ia2 ||
                                              getWorkTxt1.IndexOf("(重庆") == ia2 ||
                                              getWorkTxt1.IndexOf("(苏州") == ia2 ||
                                              getWorkTxt1.IndexOf("(南京") == ia2 ||
                                              getWorkTxt1.IndexOf("(宁波") == ia2 ||
                                              getWorkTxt1.IndexOf("(武汉") == ia2 ||
                                              getWorkTxt1.IndexOf("(厦门") == ia2 ||
                                              getWorkTxt1.IndexOf("(天津") == ia2 ||
                                              getWorkTxt1.IndexOf("(大连") == ia2 ||
                                              getWorkTxt1.IndexOf("(青岛") == ia2 ||
                                              getWorkTxt1.IndexOf("(长沙") == ia2 ||
                                              getWorkTxt1.IndexOf("(合肥") == ia2 ||
                                              getWorkTxt1.IndexOf("(福州") == ia2 ||
                                              getWorkTxt1.IndexOf("(沈阳") == ia2 ||
                                              getWorkTxt1.IndexOf("(温州") == ia2 ||
                                              getWorkTxt1.IndexOf("(无锡") == ia2 ||
                                              getWorkTxt1.IndexOf("(常州") == ia2 ||
                                              getWorkTxt1.IndexOf("(山东") == ia2 ||
                                              getWorkTxt1.IndexOf("(东莞") == ia2 ||
                                              getWorkTxt1.IndexOf("(山西") == ia2 ||
                                              getWorkTxt1.IndexOf("(广东") == ia2 ||
                                              getWorkTxt1.IndexOf("(福建") == ia2 ||
                                              getWorkTxt1.IndexOf("(浙江") == ia2 ||
                                              getWorkTxt1.IndexOf("(江苏") == ia2)
                                         {
                                             ia2 = -1;
                                         }
                                     }

                                 }

                                 alItem.Add(new FlagItem(ia2, flagItem2));
                                 string flagItem3 = "汇报对象：";
                                 int ia3 = getWorkTxt1.IndexOf(flagItem3);

                                 alItem.Add(new FlagItem(ia3, flagItem3));
                                 string flagItem4 = "下属人数：";
                                 int ia4 = getWorkTxt1.IndexOf(flagItem4);

                                 alItem.Add(new FlagItem(ia4, flagItem4));
                                 string flagItem5 = "所在地区：";
                                 int ia5 = getWorkTxt1.IndexOf(flagItem5);

                                 alItem.Add(new FlagItem(ia5, flagItem5));
                                 string flagItem6 = "所在部门：";
                                 int ia6 = getWorkTxt1.IndexOf(flagItem6);

                                 alItem.Add(new FlagItem(ia6, flagItem6));

                                 // Alternative labels are tried when the first form is absent:
                                 // 工作内容： for duties, 职责业绩： for the combined label and 规模: for
                                 // size. The company-information labels, 工作地点： and 薪酬情况： serve
                                 // only as ends for the values cut below.
                                 string flagItem7 = "工作职责：";
                                 int ia7 = getWorkTxt1.IndexOf(flagItem7);
                                 if(ia7<0)
                                 {
                                     flagItem7 = "工作内容：";

                                     ia7 = getWorkTxt1.IndexOf(flagItem7);
                                 }

                                 alItem.Add(new FlagItem(ia7, flagItem7));

                                 string flagItem8 = "工作业绩：";
                                 int ia8 = getWorkTxt1.IndexOf(flagItem8);

                                 alItem.Add(new FlagItem(ia8, flagItem8));

                                 string flagItem9 = "工作职责和业绩：";
                                 int ia9 = getWorkTxt1.IndexOf(flagItem9);
                                 if (ia9 < 0)
                                 {
                                     flagItem9 = "职责业绩：";

                                     ia9 = getWorkTxt1.IndexOf(flagItem9);
                                 }

                                 alItem.Add(new FlagItem(ia9, flagItem9));

                                 string flagItem10 = "公司性质：";
                                 int ia10 = getWorkTxt1.IndexOf(flagItem10);

                                 alItem.Add(new FlagItem(ia10, flagItem10));
                                 string flagItem11 = "公司规模：";
                                 int ia11 = getWorkTxt1.IndexOf(flagItem11);
                                 if (ia11 < 0)
                                 {
                                     flagItem11 = "规模:";

                                     ia11 = getWorkTxt1.IndexOf(flagItem11);
                                 }

                                 alItem.Add(new FlagItem(ia11, flagItem11));

                                 string flagItem12 = "公司行业：";
                                 int ia12 = getWorkTxt1.IndexOf(flagItem12);

                                 alItem.Add(new FlagItem(ia12, flagItem12));

                                 string flagItem13 = "公司描述：";
                                 int ia13 = getWorkTxt1.IndexOf(flagItem13);

                                 alItem.Add(new FlagItem(ia13, flagItem13));

                                 string flagItem14 = "工作地点：";
                                 int ia14 = getWorkTxt1.IndexOf(flagItem14);

                                 alItem.Add(new FlagItem(ia14, flagItem14));

                                 string flagItem15 = "薪酬情况：";
                                 int ia15 = getWorkTxt1.IndexOf(flagItem15);

                                 alItem.Add(new FlagItem(ia15, flagItem15));
                                 // When the company-first branches left the company empty, the
                                 // HTML lists are read by job number. alTitle[j1 - 1] becomes the
                                 // company. alCompany[j1 - 1] becomes the title when both lists
                                 // have the same length; when they differ, it is used only if that
                                 // text appears in the block after position 0.
                                 if (ia1 >= 0 && wTestWork.strCompany.Trim() == "")
                                 {
                                     if (alTitle.Count > 0 && j1 > 0 && alTitle.Count > j1 - 1)
                                     {
                                         wTestWork.strCompany = alTitle[j1 - 1].ToString();
                                         if (alCompany.Count > 0 && j1 > 0 && alCompany.Count > j1 - 1)
                                         {
                                             if (alCompany.Count != alTitle.Count)
                                             {
                                                 string flagValue10 = alCompany[j1 - 1].ToString();
                                                 if (getWorkTxt1.IndexOf(flagValue10) > 0)
                                                 {
                                                     wTestWork.strTitle = alCompany[j1 - 1].ToString();
                                                 }
                                             }
                                             else
                                             {
                                                 wTestWork.strTitle = alCompany[j1 - 1].ToString();
                                             }
                                         }
                                     }
                                     // Without an HTML company, the company is cut from after the
                                     // date range to the next mark, and a positive length is
                                     // required. Numbers shaped like three or four digits, a dot
                                     // and one or two digits are removed from it.
                                     if (wTestWork.strCompany.Trim() == "")
                                     {

                                         int flagIndex4 = 1000000; string flagValue4 = flagItem3;
                                         foreach (FlagItem wItem1 in alItem)
                                         {
                                             if (wItem1.Index > ia1 &&
                                                 wItem1.Index < flagIndex4)
                                             {
                                                 flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                                             }
                                         }
                                         if (flagIndex4 - ia1 - flagItem1.Length < getWorkTxt1.Length && flagIndex4 - ia1 - flagItem1.Length > 0)

                                         {
                                             wTestWork.strCompany = getWorkTxt1.Substring(ia1 + flagItem1.Length, flagIndex4 - ia1 - flagItem1.Length).Replace("：", "").Replace(":", "");
                                             if (wTestWork.strCompany.Trim() != "")
                                             {
                                                 wTestWork.strCompany = Regex.Replace(wTestWork.strCompany, "[0-9]{3,4}\\.[0-9]{1,2}", "");
                                             }
                                             if (filename.ToLower().IndexOf(".doc") > 0)
                                             {
                                                 // For .doc text, a company containing the strings
                                                 // 查看企业mapping or 搜索同事 after position 0 is replaced
                                                 // by the text before （20, when that bracket lies
                                                 // within the first 30 characters.
                                                 if (wTestWork.strCompany.IndexOf("查看企业mapping") > 0 || wTestWork.strCompany.IndexOf("搜索同事") > 0)
                                                 {
                                                     int ia111 = getWorkTxt1.IndexOf("（20");
                                                     if (ia111 > 0 && ia111 < 30)
                                                     {
                                                         wTestWork.strCompany = getWorkTxt1.Substring(0, ia111);
                                                     }
                                                 }
                                             }
                                         }
                                     }
                                     // Without HTML titles, a company written as name|title is
                                     // split at the first |. The whole string goes to
                                     // GetWorkInfoTitleIndex for the title before the company is
                                     // cut to the part before the bar, so the order of these two
                                     // steps matters.
                                     if (wTestWork.strCompany.IndexOf("|") > 0 && alTitle.Count == 0)
                                     {

                                         int ia111 = wTestWork.strCompany.IndexOf("|");
                                         GetWorkInfoTitleIndex(wTestWork.strCompany, ref wTestWork.strTitle);
                                         wTestWork.strCompany = wTestWork.strCompany.Substring(0, ia111);
                                     }

                                 }
                                 // The city and, for .doc files, the department are cut from their
                                 // labels only when blAnanlyProject is true. The department goes
                                 // to strDept. Both drop colons and pipes.
                                 if (ia5 >= 0)
                                 {
                                     if (blAnanlyProject)
                                     {
                                         int flagIndex4 = 1000000; string flagValue4 = flagItem3;
                                         foreach (FlagItem wItem1 in alItem)
                                         {
                                             if (wItem1.Index > ia5 &&
                                                 wItem1.Index < flagIndex4)
                                             {
                                                 flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                                             }
                                         }
                                         if (flagIndex4 - ia5 - flagItem5.Length < getTxt.Length)
                                         {

                                             wTestWork.strCity = getWorkTxt1.Substring(ia5 + flagItem5.Length, flagIndex4 - ia5 - flagItem5.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                         }
                                     }
                                 }
                                 // The department is cut only for .doc files and only with
                                 // blAnanlyProject. The same 1000000 end rule as for the city
                                 // applies.
                                 if (ia6 >= 0)
                                 {
                                     if (blAnanlyProject)
                                     {
                                         if (filename.ToLower().IndexOf(".doc") > 0)
                                         {

                                             int flagIndex4 = 1000000; string flagValue4 = flagItem3;
                                             foreach (FlagItem wItem1 in alItem)
                                             {
                                                 if (wItem1.Index > ia6 &&
                                                     wItem1.Index < flagIndex4)
                                                 {
                                                     flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                                                 }
                                             }
                                             if (flagIndex4 - ia6 - flagItem6.Length < getTxt.Length)
                                             {

                                                 wTestWork.strDept = getWorkTxt1.Substring(ia6 + flagItem6.Length, flagIndex4 - ia6 - flagItem6.Length).Replace("：", "").Replace(":", "").Replace("|", "");

                                             }
                                         }

                                     }


                                 }

                                 // The title is taken from after the end-date mark, as in the
                                 // first pass. Here it requires a positive length, and only runs
                                 // when no title was set by the HTML lists or the company-first
                                 // branches.
                                 if (ia1b > 0 && wTestWork.strTitle.Trim() == "")
                                 {

                                     int flagIndex4 = 1000000; string flagValue4 = flagItem3;
                                     foreach (FlagItem wItem1 in alItem)
                                     {
                                         if (wItem1.Index > ia1b &&
                                             wItem1.Index < flagIndex4)
                                         {
                                             flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                                         }
                                     }
                                     if (flagIndex4 - ia1b - flagItem1b.Length < getWorkTxt1.Length && flagIndex4 - ia1b - flagItem1b.Length > 0)
                                     {

                                         wTestWork.strTitle = getWorkTxt1.Substring(ia1b + flagItem1b.Length, flagIndex4 - ia1b - flagItem1b.Length).Replace(wTestWork.strBegin + "-" + wTestWork.strEnd, "");
                                         wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]{4,6}元/月", "");
                                     }

                                 }
                                 else
                                 {
                                     // With no end mark, the fallbacks run in this order:
                                     // headcount before 下属人数：, headcount before pay, text before
                                     // 所在地区：, text before pay, headcount before 汇报对象：, the
                                     // 公司描述：未填写 form for .doc files, the company name with 公司
                                     // before -所在地区：, and GetWorkInfoTitleIndex on the text before
                                     // 汇报对象：. 未填写 is removed from the results.
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         m2 = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             string getTxtItem1 = gc1[0].Value.Trim();
                                             if (getTxtItem1.IndexOf("人力") != 0 && getTxtItem1.IndexOf("人事") != 0)
                                             {
                                                 getTxtItem1 = getTxtItem1.Substring(1, getTxtItem1.Length - 1);
                                             }
                                             getTxtItem1 = getTxtItem1.Replace("下属人数：", "").Replace("以上", "");
                                             wTestWork.strTitle = getTxtItem1;
                                         }
                                         else
                                         {
                                             m2 = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月").Match(getWorkTxt1);
                                             gc1 = m2.Groups;
                                             if (gc1[0].Value != "")
                                             {
                                                 string getTxtItem1 = gc1[0].Value.Trim();
                                                 // Here 人员 is also kept as a leading title word. A
                                                 // title that ends up exactly 人员 is cleared.
                                                 if (getTxtItem1.IndexOf("人力") != 0 && getTxtItem1.IndexOf("人事") != 0 && getTxtItem1.IndexOf("人员") != 0)
                                                 {
                                                     getTxtItem1 = getTxtItem1.Substring(1, getTxtItem1.Length - 1);
                                                 }
                                                 wTestWork.strTitle = Regex.Replace(getTxtItem1, "[0-9]+元\\/月",
                 "").Replace("以上", "").Replace("未填写", "");
                                                 if (wTestWork.strTitle == "人员")
                                                 {
                                                     wTestWork.strTitle = "";
                                                 }

                                             }
                                             else
                                             {

                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}所在地区：").Match(getWorkTxt1);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         string getTxtItem1 = gc1[0].Value.Trim();
                                                         getTxtItem1 = getTxtItem1.Replace("所在地区：", "").Replace("未填写", "");
                                                         wTestWork.strTitle = getTxtItem1;
                                                     }
                                                 }
                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月").Match(getWorkTxt1);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         wTestWork.strTitle = gc1[0].Value.Trim();
                                                         wTestWork.strTitle = Regex.Replace(wTestWork.strTitle, "[0-9]+元\\/月",
                 "").Replace("未填写", "");
                                                     }
                                                 }
                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：").Match(getWorkTxt1);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         string getTxtItem1 = gc1[0].Value.Trim();
                                                         if (getTxtItem1.IndexOf("人力") != 0 && getTxtItem1.IndexOf("人事") != 0)
                                                         {
                                                             getTxtItem1 = getTxtItem1.Substring(1, getTxtItem1.Length - 1);
                                                         }
                                                         getTxtItem1 = getTxtItem1.Replace("汇报对象：", "").Replace("以上", "").Replace("未填写", "");
                                                         wTestWork.strTitle = getTxtItem1;
                                                     }
                                                     if (wTestWork.strTitle.Trim() == "" && filename.ToLower().IndexOf(".doc") > 0)
                                                     {
                                                         m2 = new Regex("公司描述：未填写[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：").Match(getWorkTxt1);
                                                         gc1 = m2.Groups;
                                                         if (gc1[0].Value != "")
                                                         {
                                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("公司描述：未填写", "").Replace("汇报对象：", "");
                                                             // A title longer than 30 characters from the
                                                             // 公司描述：未填写 form is discarded.
                                                             if (wTestWork.strTitle.Length > 30)
                                                             {
                                                                 wTestWork.strTitle = "";
                                                             }
                                                         }
                                                     }
                                                 }

                                                 if (wTestWork.strTitle.Trim() == "" && wTestWork.strCompany.Trim() != "")
                                                 {
                                                     // The company text is placed at the start of the
                                                     // pattern, so its characters take part in the
                                                     // matching. The result drops -所在地区： and every 公司.
                                                     m2 = new Regex(wTestWork.strCompany.Trim() + "公司[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}\\-所在地区：").Match(getWorkTxt1);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         string getTxtItem1 = gc1[0].Value.Trim();
                                                         getTxtItem1 = getTxtItem1.Replace("-所在地区：", "").Replace("公司", "");
                                                         wTestWork.strTitle = getTxtItem1;
                                                     }
                                                 }
                                                 if (wTestWork.strTitle.Trim() == "")
                                                 {
                                                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：").Match(getWorkTxt1);
                                                     gc1 = m2.Groups;
                                                     if (gc1[0].Value != "")
                                                     {
                                                         string getTxtItem1 = gc1[0].Value.Trim();

                                                         GetWorkInfoTitleIndex(getTxtItem1, ref wTestWork.strTitle);
                                                     }
                                                 }
                                             }
                                         }
                                     }

                                 }
                                 // With filter-zone titles, the text before 薪酬情况： is used. Field
                                 // labels and four ownership words are removed from it.
                                 if (j2 == 1 && wTestWork.strTitle.Trim() == "")
                                 {
                                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：").Match(getWorkTxt1);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value != "")
                                     {
                                         wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace
                 ("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("民营企业", "").Replace("外企办事处", "").Replace("国有企业", "").Replace("国内上市公司", "");
                                     }
                                 }

                                 if (wTestWork.strTitle.Trim() == "薪酬状况：")
                                 {
                                     wTestWork.strTitle = "";
                                 }
                                 // A company ending in - that still holds the title after 公司 or 集团
                                 // is split there, when at least two characters follow the
                                 // keyword. For example, ABC公司销售经理- gives company ABC公司 and title
                                 // 销售经理-. Bracketed ownership tags are removed from the title.
                                 if (wTestWork.strTitle.Trim() == "")
                                 {
                                     wTestWork.strCompany = wTestWork.strCompany.Trim();
                                     if (wTestWork.strCompany != "" && wTestWork.strCompany.Substring(wTestWork.strCompany.Length - 1, 1) == "-")
                                     {
                                         int ix4 = wTestWork.strCompany.IndexOf("公司");
                                         if (ix4 > 0 && ix4 < wTestWork.strCompany.Length - 3)
                                         {
                                             wTestWork.strTitle = wTestWork.strCompany.Substring(ix4 + 2, wTestWork.strCompany.Length - ix4 - 2).Replace
                                                 ("[港资上市企业]", "").Replace
                                                 ("[上市企业]", "").Replace
                                                 ("[美资]", "").Replace
                                                 ("[日资]", "").Replace
                                                 ("[台资]", "");
                                             wTestWork.strCompany = wTestWork.strCompany.Substring(0, ix4 + 2);

                                         }
                                         else
                                         {
                                             ix4 = wTestWork.strCompany.IndexOf("集团");
                                             if (ix4 > 0 && ix4 < wTestWork.strCompany.Length - 3)
                                             {
                                                 wTestWork.strTitle = wTestWork.strCompany.Substring(ix4 + 2, wTestWork.strCompany.Length - ix4 - 2).Replace
                                                 ("[港资上市企业]", "").Replace
                                                 ("[上市企业]", "").Replace
                                                 ("[美资]", "").Replace
                                                 ("[日资]", "").Replace
                                                 ("[台资]", "");
                                                 wTestWork.strCompany = wTestWork.strCompany.Substring(0, ix4 + 2);

                                             }
                                         }
                                     }
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         GetWorkInfoTitleIndex(getWorkTxt1, ref wTestWork.strTitle);
                                     }

                                 }
                                 // Still without a title, GetLiepinCVIndustry strings are tried
                                 // right after 公司行业：, then anywhere in the block. The first
                                 // matching string ends the search, and a result equal to 公司描述： is
                                 // cleared.
                                 if (wTestWork.strTitle.Trim() == "")
                                 {
                                     foreach (string item in GetLiepinCVIndustry())
                                     {
                                         m2 = new Regex("公司行业：" + item + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("公司行业：", "").Replace
                 ("工作地点：", "").Replace("汇报对象：", "").Replace
                 ("下属人数：", "").Replace("所在地区：", "").Replace
                 ("工作职责和业绩：", "").Replace(item, "").Replace("未填写", "");
                                             if (wTestWork.strTitle.Trim() == "公司描述：")
                                             {
                                                 wTestWork.strTitle = "";
                                             }
                                             break;

                                         }

                                     }
                                 }

                                 if (wTestWork.strTitle.Trim() == "")
                                 {
                                     foreach (string item in GetLiepinCVIndustry())
                                     {
                                         m2 = new Regex(item + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("工作地点：", "").Replace("汇报对象：", "").Replace
                 ("下属人数：", "").Replace("所在地区：", "").Replace
                 ("工作职责和业绩：", "").Replace(item, "").Replace("未填写", "");
                                             if (wTestWork.strTitle.Trim() == "公司描述：")
                                             {
                                                 wTestWork.strTitle = "";
                                             }
                                             break;

                                         }

                                     }
                                 }

                                 // The last labelled fallbacks are the text before 薪酬情况：, 汇报对象：,
                                 // 下属人数：, an optional dash and 所在地区：, or a space and 所在部门：. Each
                                 // is tried only while the title is still empty.
                                 if (wTestWork.strTitle.Trim() == "")
                                 {
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("工作地点：", "").Replace
                 ("汇报对象：", "").Replace("下属人数：", "").Replace
                 ("所在地区：", "").Replace("工作职责和业绩：", "").Replace
                 ("薪酬情况：", "").Replace("未填写", "");
                                         }
                                     }
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}汇报对象：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("工作地点：", "").Replace
                 ("汇报对象：", "").Replace("下属人数：", "").Replace
                 ("所在地区：", "").Replace("工作职责和业绩：", "").Replace("未填写", "");
                                         }
                                     }
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}下属人数：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("工作地点：", "").Replace
                 ("汇报对象：", "").Replace("下属人数：", "").Replace
                 ("所在地区：", "").Replace("工作职责和业绩：", "").Replace("未填写", "");
                                         }
                                     }
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}[\\-]{0,1}所在地区：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("工作地点：", "").Replace
                 ("汇报对象：", "").Replace("下属人数：", "").Replace
                 ("所在地区：", "").Replace("工作职责和业绩：", "").Replace("未填写", "");
                                         }
                                     }
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} 所在部门：").Match(getWorkTxt1);
                                         gc1 = m2.Groups;
                                         if (gc1[0].Value != "")
                                         {
                                             wTestWork.strTitle = gc1[0].Value.Trim().Replace
                 ("工作地点：", "").Replace
                 ("汇报对象：", "").Replace("下属人数：", "").Replace
                 ("所在地区：", "").Replace("工作职责和业绩：", "").Replace
                 ("所在部门：", "").Replace("未填写", "");
                                         }
                                     }


                                 }
                                 // With HTML titles, the detail is everything after the first copy
                                 // of the title in the block. 薪资： is moved to its own line and
                                 // &amp; is decoded.
                                 if (blTitle && wTestWork.strTitle.Trim() != "")
                                 {
                                     int SiChuan2015071512 = getWorkTxt1.IndexOf(wTestWork.strTitle.Trim());
                                     if (SiChuan2015071512 > 0 && getWorkTxt1.Length - SiChuan2015071512 - wTestWork.strTitle.Trim().Length > 0)
                                     {
                                         wTestWork.strDetail = getWorkTxt1.Substring(SiChuan2015071512 + wTestWork.strTitle.Trim().Length, getWorkTxt1.Length - SiChuan2015071512 - wTestWork.strTitle.Trim().Length).Replace
                                             ("薪资：", "\r\n薪资：").Replace
                                             ("&amp;", "&");
                                         if (wTestWork.strDetail != "")
                                         {
                                             // Text up to and including 也在看机会查看企业mapping, which is
                                             // 16 characters long, is dropped when at least three
                                             // characters follow it.
                                             SiChuan2015071512 = wTestWork.strDetail.IndexOf("也在看机会查看企业mapping");
                                             if (SiChuan2015071512 > 0 && SiChuan2015071512 + 16 < wTestWork.strDetail.Length - 2)
                                             {
                                                 wTestWork.strDetail = wTestWork.strDetail.Substring(SiChuan2015071512 + 16, wTestWork.strDetail.Length - SiChuan2015071512 - 16);
                                             }
                                             // For pasted HTML with blAnanlyProject, when
                                             // 工作经历时间重合询问TA is present, the detail is cut at the
                                             // last 与 anywhere in it.
                                             if (blAnanlyProject && filename == "")
                                             {
                                                 SiChuan2015071512 = wTestWork.strDetail.LastIndexOf("工作经历时间重合询问TA");
                                                 if (SiChuan2015071512 > 0)
                                                 {
                                                     SiChuan2015071512 = wTestWork.strDetail.LastIndexOf("与");
                                                     if (SiChuan2015071512 > 0)
                                                     {
                                                         wTestWork.strDetail = wTestWork.strDetail.Substring(0, SiChuan2015071512);
                                                     }

                                                 }
                                             }
                                         }

                                     }
                                 }
                                 // Without a detail from the title, the detail is cut from the
                                 // first label found, as in the first pass. The break after 。 is
                                 // added only when it starts at 所在地区： or the combined duty label.
                                 if (wTestWork.strDetail.Trim() == "")
                                 {

                                     if (ia7 > 0)
                                     {

                                         wTestWork.strDetail = getWorkTxt1.Substring(ia7, getWorkTxt1.Length - ia7).Replace("；", "；\r\n").
                                             Replace(";", ";\r\n").
                                             Replace("工作业绩：", "\r\n工作业绩：").
                                             Replace("工作职责：", "\r\n工作职责：").
                                             Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                             Replace("1：", "\r\n1：").
                                             Replace("2：", "\r\n2：").
                                             Replace("3：", "\r\n3：").
                                             Replace("4：", "\r\n4：").
                                             Replace("5：", "\r\n5：").
                                             Replace("6：", "\r\n6：").
                                             Replace("7：", "\r\n7：").
                                             Replace("8：", "\r\n8：").
                                             Replace("9：", "\r\n9：");
                                     }
                                     else if (ia3 > 0)
                                     {

                                         wTestWork.strDetail = getWorkTxt1.Substring(ia3, getWorkTxt1.Length - ia3).Replace("；", "；\r\n").
                                             Replace(";", ";\r\n").
                                             Replace("工作业绩：", "\r\n工作业绩：").
                                             Replace("工作职责：", "\r\n工作职责：").
                                             Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                             Replace("1：", "\r\n1：").
                                             Replace("2：", "\r\n2：").
                                             Replace("3：", "\r\n3：").
                                             Replace("4：", "\r\n4：").
                                             Replace("5：", "\r\n5：").
                                             Replace("6：", "\r\n6：").
                                             Replace("7：", "\r\n7：").
                                             Replace("8：", "\r\n8：").
                                             Replace("9：", "\r\n9：");
                                     }
                                     else if (ia4 > 0)
                                     {

                                         wTestWork.strDetail = getWorkTxt1.Substring(ia4, getWorkTxt1.Length - ia4).Replace("；", "；\r\n").
                                             Replace(";", ";\r\n").
                                             Replace("工作业绩：", "\r\n工作业绩：").
                                             Replace("工作职责：", "\r\n工作职责：").
                                             Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                             Replace("1：", "\r\n1：").
                                             Replace("2：", "\r\n2：").
                                             Replace("3：", "\r\n3：").
                                             Replace("4：", "\r\n4：").
                                             Replace("5：", "\r\n5：").
                                             Replace("6：", "\r\n6：").
                                             Replace("7：", "\r\n7：").
                                             Replace("8：", "\r\n8：").
                                             Replace("9：", "\r\n9：");

                                     }
                                     else if (ia5 > 0)
                                     {

                                         wTestWork.strDetail = getWorkTxt1.Substring(ia5, getWorkTxt1.Length - ia5).Replace("。", "。\r\n").Replace("；", "；\r\n").
                                             Replace(";", ";\r\n").
                                             Replace("工作业绩：", "\r\n工作业绩：").
                                             Replace("工作职责：", "\r\n工作职责：").
                                             Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                             Replace("1：", "\r\n1：").
                                             Replace("2：", "\r\n2：").
                                             Replace("3：", "\r\n3：").
                                             Replace("4：", "\r\n4：").
                                             Replace("5：", "\r\n5：").
                                             Replace("6：", "\r\n6：").
                                             Replace("7：", "\r\n7：").
                                             Replace("8：", "\r\n8：");

                                     }
                                     else if (ia9 > 0)
                                     {

                                         wTestWork.strDetail = getWorkTxt1.Substring(ia9, getWorkTxt1.Length - ia9).Replace("。", "。\r\n").Replace("；", "；\r\n").
                                             Replace(";", ";\r\n").
                                             Replace("工作业绩：", "\r\n工作业绩：").
                                             Replace("工作职责：", "\r\n工作职责：").
                                             Replace("工作职责和业绩：", "\r\n工作职责和业绩：").
                                             Replace("1：", "\r\n1：").
                                             Replace("2：", "\r\n2：").
                                             Replace("3：", "\r\n3：").
                                             Replace("4：", "\r\n4：").
                                             Replace("5：", "\r\n5：").
                                             Replace("6：", "\r\n6：").
                                             Replace("7：", "\r\n7：").
                                             Replace("8：", "\r\n8：").
                                             Replace("9：", "\r\n9：");
                                     }
                                     else if (wTestWork.strEnd.Trim() != "")
                                     {
                                         // When no label exists, the text after the first copy of
                                         // the end date is the detail. With blAnanlyProject,
                                         // durations such as ,2年3个月） are removed from it.
                                         int iy = getWorkTxt1.IndexOf(wTestWork.strEnd);
                                         if (iy > 0 && getWorkTxt1.Length - iy - wTestWork.strEnd.Length > 0)
                                         {
                                             wTestWork.strDetail = getWorkTxt1.Substring(iy + wTestWork.strEnd.Length, getWorkTxt1.Length - iy - wTestWork.strEnd.Length);
                                             if (blAnanlyProject)
                                             {
                                                 wTestWork.strDetail = Regex.Replace(wTestWork.strDetail, ",[0-9]{1,2}年[0-9]{1,2}个月）", "");
                                                 wTestWork.strDetail = Regex.Replace(wTestWork.strDetail, ",[0-9]{1,2}年）", "");
                                                 wTestWork.strDetail = Regex.Replace(wTestWork.strDetail, ",[0-9]{1,2}个月）", "");
                                             }
                                         }
                                     }
                                 }
                                 if (wTestWork.strDetail.Trim() != "")
                                 {
                                     wTestWork.strDetail = wTestWork.strDetail.Replace("主要业绩：", "\r\n主要业绩：").ToString();
                                 }
                                 // A job needs a company or a title to be processed further. At
                                 // the end it is stored only if it also has a begin date and a
                                 // company.
                                 if (wTestWork.strCompany.Trim() != "" || wTestWork.strTitle.Trim() != "")
                                 
                                         
                                 {
                                     if (wTestWork.strTitle.Trim() != "")
                                     {


                                         // With no alCompany entries, a title holding 公司 keeps
                                         // only the text after its last 公司, when at least two
                                         // characters follow. For example, ABC公司销售经理 gives 销售经理.
                                         int ia16 = wTestWork.strTitle.LastIndexOf("公司");
                                         if (ia16 > 0 && ia16 < wTestWork.strTitle.Length - 3 && alCompany.Count == 0)
                                         {
                                             wTestWork.strTitle = wTestWork.strTitle.Substring(ia16 + 2, wTestWork.strTitle.Length - ia16 - 2);
                                         }
                                         // With no HTML titles, the title text is removed from the
                                         // company first and only then are the dashes removed from
                                         // the title. This order lets the title, dashes included,
                                         // still match inside the company.
                                         if (wTestWork.strCompany.Trim() != "" && alTitle.Count == 0)
                                         {
                                             wTestWork.strCompany = wTestWork.strCompany.Replace(wTestWork.strTitle, "");
                                             wTestWork.strTitle = wTestWork.strTitle.Replace("-", "");
                                         }
                                     }
                                     // Breaks go before the remaining field labels. The doubled
                                     // breaks are then collapsed twice, as in the first pass.
                                     if (wTestWork.strDetail.Trim() != "")
                                     {

                                         wTestWork.strDetail = wTestWork.strDetail.Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").
Replace("薪酬情况：", "\r\n薪酬情况：").Replace("所在部门：", "\r\n所在部门：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职责业绩：", "\r\n职责业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                     }
                                     // A title still empty here is taken from the block by
                                     // GetWorkInfoTitleIndex. Any non-empty title is then passed
                                     // through FormatTitle.
                                     if (wTestWork.strTitle.Trim() == "")
                                     {
                                         GetWorkInfoTitleIndex(getWorkTxt1, ref wTestWork.strTitle);
                                     }
                                     if (wTestWork.strTitle.Trim() != "")
                                     {
                                         wTestWork.strTitle = FormatTitle(wTestWork.strTitle);
                                     }
                                     if (wTestWork.strDetail.Trim() != "")
                                     {

                                         if (blAnanlyProject)
                                         {
                                             wTestWork.strDetail = FormatCompanyDetail(wTestWork.strDetail);

                                         }
                                         // The mapping string is removed with the title appended
                                         // first and then alone, so a copy followed by the title
                                         // loses both.
                                         if (wTestWork.strTitle.Trim() != "")
                                         {
                                             wTestWork.strDetail = wTestWork.strDetail.Replace("也在看机会查看企业mapping" + wTestWork.strTitle.Trim(), "").Replace("也在看机会查看企业mapping", "");
                                         }
                                         if (blAnanlyProject)
                                         {
                                             // With xpath details, the text up to the first 月) or
                                             // 年) is dropped, together with that pair. This
                                             // happens only when more than five characters lie
                                             // beyond it.
                                             if (blHaveDetail)
                                             {
                                                 int k12055 = wTestWork.strDetail.IndexOf("月)");
                                                 if (k12055 < 0)
                                                 {
                                                     k12055 = wTestWork.strDetail.IndexOf("年)");
                                                 }
                                                 if (k12055 > 0)
                                                 {
                                                     if (wTestWork.strDetail.Length > k12055 + 5)
                                                     {
                                                         wTestWork.strDetail = wTestWork.strDetail.Substring(k12055 + 2, wTestWork.strDetail.Length - k12055 - 2);
                                                     }
                                                 }
                                             }
                                         }
                                         if (blAnanlyProject)
                                         {
                                             // Trailing notices are cut: before the last 与 when
                                             // 的工作经历时间重合询问TA follows it, otherwise before the last
                                             // 本科毕业后 when 未填写工作经历询问TA follows, otherwise before
                                             // the last 候选人 when 段工作经历询问TA follows.
                                             int ica053 = wTestWork.strDetail.IndexOf("的工作经历时间重合询问TA");
                                             if (ica053 > 0)
                                             {
                                                 int ica057 = wTestWork.strDetail.LastIndexOf("与");
                                                 if (ica057 > 0 && ica053 > ica057)
                                                 {
                                                     wTestWork.strDetail = wTestWork.strDetail.Substring(0, ica057);

                                                 }
                                             }
                                             else
                                             {
                                                 ica053 = wTestWork.strDetail.IndexOf("未填写工作经历询问TA");
                                                 if (ica053 > 0)
                                                 {
                                                     int ica037 = wTestWork.strDetail.LastIndexOf("本科毕业后");
                                                     if (ica037 > 0 && ica053 > ica037)
                                                     {
                                                         wTestWork.strDetail = wTestWork.strDetail.Substring(0, ica037);

                                                     }
                                                 }
                                                 else
                                                 {
                                                     ica053 = wTestWork.strDetail.IndexOf("段工作经历询问TA");
                                                     if (ica053 > 0)
                                                     {
                                                         int ica032 = wTestWork.strDetail.LastIndexOf("候选人");
                                                         if (ica032 > 0 && ica053 > ica032)
                                                         {
                                                             wTestWork.strDetail = wTestWork.strDetail.Substring(0, ica032);

                                                         }
                                                     }

                                                 }

                                             }
                                         }

                                     }
                                     // Only jobs with both a begin date and a company are stored,
                                     // so a job with a title alone is processed but discarded.
                                     if (wTestWork.strBegin != null && wTestWork.strBegin.Trim() != "" && wTestWork.strCompany != null && wTestWork.strCompany.Trim() != "")
                                     {
                                         alWork.Add(wTestWork);
                                     }


                                 }
                                 if (getWorkTxt == "")
                                 {
                                     break;
                                 }

                             }
                             catch (Exception)
                             {
                                 // An exception in a turn ends the second pass and keeps the jobs
                                 // already stored.
                                 break;
                             }
                         }

                     }
                     catch (Exception)
                     {
                     }
                 }
                 // When every stored job's title is 至今 or a two-digit month from 01 to 12, all
                 // jobs are discarded. At most one job is then rebuilt from the first span in
                 // getTxt running from 工作经历 across two YYYY.MM-至今 ranges.
                 if (alWork.Count > 0)
                 {
                     int ix = 0;
                     foreach (TWork wTestItem1 in alWork)
                     {
                         if (wTestItem1.strTitle.Trim() == "至今" ||
                             wTestItem1.strTitle.Trim() == "01" ||
                              wTestItem1.strTitle.Trim() == "02" ||
                             wTestItem1.strTitle.Trim() == "03" ||
                             wTestItem1.strTitle.Trim() == "04" ||
                             wTestItem1.strTitle.Trim() == "05" ||
                             wTestItem1.strTitle.Trim() == "06" ||
                             wTestItem1.strTitle.Trim() == "07" ||
                             wTestItem1.strTitle.Trim() == "08" ||
                             wTestItem1.strTitle.Trim() == "09" ||
                             wTestItem1.strTitle.Trim() == "10" ||
                             wTestItem1.strTitle.Trim() == "11" ||
                             wTestItem1.strTitle.Trim() == "12")
                         {
                             ix++;

                         }

                     }
                     if (alWork.Count == ix)
                     {
                         alWork = new ArrayList();
                         m2 = new Regex("工作经历.+[0-9]{4}\\.[0-9]{2}\\-至今.+[0-9]{4}\\.[0-9]{2}\\-至今").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             int iz1 = gc1[0].Index;
                             TWork wTest11 = new TWork();
                             string getWorkTxt1 = gc1[0].Value;

                             // In that span, the company is the text before the first digit 2,
                             // minus 工作经历. The title is what remains after the company, begin,
                             // end, heading and dashes are removed.
                             int ia2 = getWorkTxt1.IndexOf("2");
                             if (ia2 > 0)
                             {

                                 wTest11.strCompany = getWorkTxt1.Substring(0, ia2).Replace("工作经历", "");

                             }
                             m2 = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今").Match(getWorkTxt1);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 wTest11.strBegin = gc1[0].Value.Replace("-至今", "");
                                 wTest11.strEnd = "至今";
                             }
                             wTest11.strTitle = getWorkTxt1.Replace(wTest11.strCompany, "").Replace(wTest11.strBegin, "").Replace(wTest11.strEnd, "").Replace("工作经历", "").Replace("-", "");
                             // The detail starts at the span. gc1[0].Index is a position in the
                             // text beginning 20 characters after the span start, and it is passed
                             // as the detail's length.
                             m2 = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}").Match(getTxt.Substring(iz1 + 20, getTxt.Length - iz1 - 20));
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 wTest11.strDetail = getTxt.Substring(iz1, gc1[0].Index);

                             }
                             if (wTest11.strDetail.Trim() != "")
                             {
                                 if (blAnanlyProject)
                                 {
                                     wTest11.strDetail = FormatCompanyDetail(wTest11.strDetail);

                                 }
                             }
                             alWork.Add(wTest11);
                         }
                     }
                 }
                 // Education text comes from the 教育经历 heading. getEducation10 keeps the raw
                 // section for the helper, while getEducationTxt gets the line and tab layout.
                 string getEducationTxt = "";
                 string getEducation10 = "";
                 try
                 {
                     if (k23 > 0)
                     {
                         int k52 = 1000000;
                         string strMatch10 = "";
                         // The education section ends at the nearest later label, except 学历： and
                         // 是否统招：, which appear inside education entries. When no later label
                         // exists, the 1000000 sentinel makes the first test fail and the else
                         // branch takes the rest of the text after the four-character heading.
                         foreach (FlagItem wItem1 in arrFlag)
                         {
                             if (wItem1.Value == strFlag32 || wItem1.Value == strFlag40)
                             {
                                 continue;
                             }

                             if (wItem1.Index > k23 && wItem1.Index < k52)
                             {
                                 k52 = wItem1.Index; strMatch10 = wItem1.Value;
                             }
                         }
                         if (k52 - k23 - strFlag23.Length < getTxt.Length)
                         {

                             getEducationTxt = getTxt.Substring(k23 + strFlag23.Length, k52 - k23 - strFlag23.Length).Replace("教育经历：", "").Replace("教育经历", "");
                             getEducation10 = getEducationTxt;
                             // A break is added after each 是否统招 answer and before 专业：, and tabs go
                             // before 学历： and 是否统招：. PA0110 receives this text; the loop below
                             // replaces it when entries were parsed.
                             getEducationTxt = getEducationTxt.Replace("是否统招：是", "是否统招：是\r\n").
                                 Replace("是否统招：否", "是否统招：否\r\n");

                             getEducationTxt = getEducationTxt.Replace("专业：", "\r\n专业：").
                                 Replace("学历：", "\t学历：").
                                 Replace("是否统招：", "\t是否统招：");
                             PA0110 = getEducationTxt;

                         }
                         else if (k52 == 1000000 && getTxt.Length - k23 - 4 > 0)
                         {

                             getEducationTxt = getTxt.Substring(k23 + 4, getTxt.Length - k23 - 4);
                             getEducation10 = getEducationTxt;
                             getEducationTxt = getEducationTxt.Replace("是否统招：是", "是否统招：是\r\n").
                                 Replace("是否统招：否", "是否统招：否\r\n");
                             getEducationTxt = getEducationTxt.Replace("专业：", "\r\n专业：").
                                 Replace("学历：", "\t学历：").
                                  Replace("是否统招：", "\t是否统招：");
                             PA0110 = getEducationTxt;

                         }
                     }
                     if (getEducation10.Trim() != "")
                     {
                         // Two overlap notices are removed from the raw section before
                         // GetEducationalExperienceForLiepin receives it together with j2, blTitle
                         // and filename. alEducation is read after the call.
                         getEducation10 = getEducation10.Replace("研究生在校时间与多段工作的时间有重叠询问TA", "").Replace("本科在校时间与多段工作的时间有重叠询问TA", "");

                         GetEducationalExperienceForLiepin(getEducation10, j2, blTitle, filename);

                     }
                     if (alEducation.Count > 0)
                     {
                         if (blAnanlyProject)
                         {
                             PA0110 = "";
                             foreach (TWork wItem13 in alEducation)
                             {
                                 // With blAnanlyProject, PA0110 is rebuilt with one block per
                                 // entry: begin--end, tab, company, tab, department, tab, title,
                                 // then a line holding the detail, then a blank line.
                                 PA0110 += wItem13.strBegin + "--" + wItem13.strEnd + "\t" + wItem13.strCompany + "\t" + wItem13.strDept + "\t" + wItem13.strTitle + "\r\n" + wItem13.strDetail + "\r\n" + "\r\n";
                             }
                         }
                     }
                 }
                 catch (Exception)
                 {
                 }
                 //项目经验 项目标题
                 string PR26 = "";
                 try
                 {
                     // Projects are cut only when blAnanlyProject is true and the heading kept a
                     // positive position. k24 was cleared earlier when the heading turned out to
                     // be a field label.
                     if (k24 > 0)
                     {
                         if (blAnanlyProject)
                         {
                             int k52 = 1000000;
                             string strMatch10 = "";
                             foreach (FlagItem wItem1 in arrFlag)
                             {
                                 if (wItem1.Index > k24 && wItem1.Index < k52 &&
                                     wItem1.Value != "手机" &&
                                     wItem1.Value != "公司：" &&
                                     wItem1.Value != "项目职务：" &&
                                     wItem1.Value != "所在公司：" &&
                                     wItem1.Value != "项目简介：" &&
                                     wItem1.Value != "项目职责：" &&
                                     wItem1.Value != "项目业绩：" &&
                                     wItem1.Value != "职务：")
                                 {
                                     k52 = wItem1.Index; strMatch10 = wItem1.Value;
                                 }
                             }
                             // With no later label, the 1000000 sentinel makes this length test
                             // fail, so no project text is cut.
                             if (k52 - k24 - strFlag24.Length < getTxt.Length)
                             {

                                 // The text after the heading up to the next label loses further
                                 // 项目经历 headings. It gets breaks before the project labels and
                                 // after 。 and ；, and loses the counts （共N段） and N段）.
                                 PR26 = getTxt.Substring(k24 + strFlag24.Length, k52 - k24 - strFlag24.Length).Replace("项目经历", "");
                                 PR26 = PR26.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：")
                                     .Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                                 if (PR26.Trim() != "")
                                 {
                                     PR26 = Regex.Replace(PR26, "（共[0-9]{1,2}段）", "");
                                     PR26 = Regex.Replace(PR26, "[0-9]{1,2}段）", "");
                                     // getTxtX2 keeps the text before FormatCompanyDetail runs.
                                     // PPX1 receives the formatted version, and
                                     // GetProjectExperienceForLiepin gets the unformatted one
                                     // together with the full text and HTML.
                                     string getTxtX2 = PR26;
                                     PPX1 = FormatCompanyDetail(PR26);
                                     if (blAnanlyProject)
                                     {
                                         GetProjectExperienceForLiepin(getTxt, sourceHtml, getTxtX2, filename, blTitle, j2);
                                     }
                                 }

                             }
                         }
                     }
                     if (k25 > 0)
                     {
                         if (blAnanlyProject)
                         {
                             int k52 = 1000000;
                             string strMatch10 = "";
                             foreach (FlagItem wItem1 in arrFlag)
                             {
                                 if (wItem1.Index > k25 && wItem1.Index < k52)
                                 {
                                     k52 = wItem1.Index; strMatch10 = wItem1.Value;
                                 }
                             }
                             // Self-assessment runs to the next label or, when none follows, to
                             // the end of the text. It is capped at 800 characters before
                             // FormatCompanyDetail runs.
                             if (k52 - k25 - strFlag25.Length < getTxt.Length && k52 - k25 - strFlag25.Length > 0)
                             {
                                 PAdvantage = getTxt.Substring(k25 + strFlag25.Length, k52 - k25 - strFlag25.Length);
                                 if (PAdvantage.Length > 800)
                                 {
                                     PAdvantage = PAdvantage.Substring(0, 800);
                                 }
                                 PAdvantage = FormatCompanyDetail(PAdvantage);
                             }
                             else if (k52 == 1000000 && getTxt.Length - k25 - strFlag25.Length > 0)
                             {
                                 PAdvantage = getTxt.Substring(k25 + strFlag25.Length, getTxt.Length - k25 - strFlag25.Length);
                                 if (PAdvantage.Length > 800)
                                 {
                                     PAdvantage = PAdvantage.Substring(0, 800);
                                 }
                                 PAdvantage = FormatCompanyDetail(PAdvantage);
                             }
                             // Trailing page text is cut at the last 相似人选 and at the first 简历备注,
                             // 本次搜索匹配 and 声明：. Each cut happens only when the marker is not at the
                             // start and more than five characters (seven for 本次搜索匹配) remain from
                             // it.
                             if (PAdvantage.Trim() != "")
                             {
                                 int intAdvFlag1 = PAdvantage.LastIndexOf("相似人选");
                                 if (intAdvFlag1 > 0 && intAdvFlag1 < PAdvantage.Length - 5)
                                 {
                                     PAdvantage = PAdvantage.Substring(0, intAdvFlag1);

                                 }
                                 intAdvFlag1 = PAdvantage.IndexOf("简历备注");
                                 if (intAdvFlag1 > 0 && intAdvFlag1 < PAdvantage.Length - 5)
                                 {
                                     PAdvantage = PAdvantage.Substring(0, intAdvFlag1);
                                 }

                                 intAdvFlag1 = PAdvantage.IndexOf("本次搜索匹配");
                                 if (intAdvFlag1 > 0 && intAdvFlag1 < PAdvantage.Length - 7)
                                 {
                                     PAdvantage = PAdvantage.Substring(0, intAdvFlag1);

                                 }
                                 intAdvFlag1 = PAdvantage.IndexOf("声明：");
                                 if (intAdvFlag1 > 0 && intAdvFlag1 < PAdvantage.Length - 5)
                                 {
                                     PAdvantage = PAdvantage.Substring(0, intAdvFlag1);
                                 }

                             }

                         }

                     }

                 }
                 catch (Exception)
                 {
                 }
                 //获取入职离职日期
                 if (blAnanlyProject)
                 {
                     // GetWorkBeginEndDateForLiePin writes WorkBegin1 and WorkEnd1 through ref.
                     // With fromFlag 4, the step near the end can overwrite them.
                     GetWorkBeginEndDateForLiePin(getTxt, ref WorkBegin1, ref WorkEnd1);

                 }

                 // The name is looked up through a chain of patterns, each tried only while
                 // getName4 is still empty. The order is: 候选人： in files, names before status words
                 // with leftover button words, the 姓名： label, activity phrases, the
                 // name-protection note, GetNameIndex for .doc and .pdf input, and finally
                 // GetNameIndex on the whole text.
                 string getName4 = "";
                 if (filename.Trim() != "" && getName4.Trim() == "")
                 {
                     m2 = new Regex("候选人：[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,3}").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("候选人：", "");
                     }
                 }



                 if (getName4.Trim() == "")
                 {
                     // The pattern is two characters from the set of button words and the digits 3
                     // and 0, then two or three name characters, then 在职，. Button words, 30 and 00
                     // are removed. A three-character result starting with 看 or 系, the second half
                     // of 查看 or 联系, loses that character.
                     m2 = new Regex("[简历联系在线查看30]{2}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9*]{2,3}在职，").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("查看", "").Replace("联系", "").Replace("在线", "").Replace("30", "").Replace("00", "").Replace
                             ("简历", "");
                         getName4 = Regex.Replace(getName4, "在职，",
                "");
                         if (getName4.Length == 3)
                         {
                             if (getName4.Substring(0, 1) == "看" || getName4.Substring(0, 1) == "系")
                             {
                                 getName4 = getName4.Substring(1, 2);
                             }
                         }
                     }
                 }
                 if (getName4.Trim() == "")
                 {
                     // For 离职, two-digit numbers are removed too. A leading 跃, 看, 线 or 系, the tail
                     // of 活跃, 查看, 在线 or 联系, is dropped from results of three or more characters.
                     m2 = new Regex("[简历联系在线查看30]{2}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9*]{2,3}离职，").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("查看", "").Replace("联系", "").Replace("在线", "").Replace("30", "").Replace("00", "").Replace
                             ("简历", "");
                         getName4 = Regex.Replace(getName4, "离职，",
                "");
                         getName4 = Regex.Replace(getName4, "[0-9]{2}", "");
                         if (getName4.Length >= 3)
                         {
                             if (getName4.Substring(0, 1) == "跃" || getName4.Substring(0, 1) == "看" || getName4.Substring(0, 1) == "线" || getName4.Substring(0, 1) == "系")
                             {
                                 getName4 = getName4.Substring(1, getName4.Length - 1);
                             }
                         }
                     }
                 }

                 if (getName4.Trim() == "")
                 {
                     m2 = new Regex("[简历联系在线查看30]{2}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9*]{2,3}在校，").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("查看", "").Replace("联系", "").Replace("在线", "").Replace("30", "").Replace("00", "").Replace("简历", "");
                         getName4 = Regex.Replace(getName4, "在校，", "");

                     }
                 }
                 // The 姓名： value runs to the next label, with 性别男 or 性别女 removed. A value over 15
                 // characters is cut before 手机 when that starts at position 1 to 3, and otherwise
                 // to its first three characters.
                 if (getName4.Trim() == "" && k1 >= 0)
                 {
                     int flagIndex2 = 1000000; string flagValue2 = strFlag3;
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k1 && wItem1.Index < flagIndex2)
                         {
                             flagIndex2 = wItem1.Index; flagValue2 = wItem1.Value;
                         }
                     }
                     if (flagIndex2 - k1 - strFlag1.Length < getTxt.Length && flagIndex2 - k1 - strFlag1.Length > 0)
                     {
                         getName4 = getTxt.Substring(k1 + strFlag1.Length, flagIndex2 - k1 - strFlag1.Length).Replace("：", "").Replace(":", "").Replace("性别男", "").Replace("性别女", "");
                         if (getName4.Length > 15)
                         {
                             int ix = getName4.IndexOf("手机");
                             if (ix > 0 && ix < 4)
                             {
                                 getName4 = getName4.Substring(0, ix);

                             }
                             else
                             {
                                 getName4 = getName4.Substring(0, 3);
                             }
                         }
                     }
                 }

                 if (getName4.Trim() == "")
                 {
                     // A broader form allows four name characters and any pair from 在离职校. 大图 and
                     // two-digit numbers are removed, and 个人信息 is rejected.
                     m2 = new Regex("[简历联系在线查看0-9]{2}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,4}[在离职校]{2}，").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("查看", "").Replace("联系", "").Replace("在线", "").Replace("30", "").
                             Replace("00", "").Replace("简历", "").Replace("在职，","").Replace("离职，","").Replace("在校，","")
                             .Replace("离校，", "").Replace("大图","");
                         getName4 = Regex.Replace(getName4, "[0-9]{2}",
                "");
                         if (getName4 == "个人信息")
                         {
                             getName4 = "";
                         }
                         if (getName4.Length > 2)
                         {
                             if (getName4.Substring(0, 1) == "看")
                             {
                                 getName4 = getName4.Substring(1, getName4.Length - 1);
                             }
                         }
                     }
                 }
                 if (getName4.Trim() == "")
                 {
                     // Next come names before an activity phrase and 更新简历时间：. Six known phrases
                     // are removed, and the results com, 保护） or anything containing 优选 are
                     // rejected.
                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}[最近今天日刚刚当前活跃在线]{4}更新简历时间：").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("刚刚活跃更新简历时间：", "").Replace("当前活跃更新简历时间：", "").Replace("今日活跃更新简历时间：", "").Replace("今天活跃更新简历时间：", "").Replace("最近活跃更新简历时间：", "").Replace("当前在线更新简历时间：", "");
                         if (getName4 == "com" || getName4 == "保护）" || getName4.IndexOf("优选") >= 0)
                         {
                             getName4 = "";
                         }
                     }
                 }
                 if (getName4.Trim() == "")
                 {
                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}[在离职校]{2}，").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("在职，", "").Replace("离职，", "").Replace("在校，", "").Replace("离校，", "");
                         if (getName4 == "com")
                         {
                             getName4 = "";
                         }
                         if (getName4.Length >= 3)
                         {
                             if (getName4.Substring(0, 1) == "跃" || getName4.Substring(0, 1) == "看" || getName4.Substring(0, 1) == "线" || getName4.Substring(0, 1) == "系")
                             {
                                 getName4 = getName4.Substring(1, getName4.Length - 1);
                             }
                         }
                     }
                 }
                 if (getName4.Trim() == "")
                 {

                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}（TA设置了姓名保护）").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("（TA设置了姓名保护）", "");
                         if (getName4 == "com")
                         {
                             getName4 = "";
                         }
                     }
                 }
                 if (getName4.Trim() == "")
                 {
                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}[0-9]{1,2}[个月天内前]{2}活跃更新简历时间：").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = Regex.Replace(gc1[0].Value, "[0-9]{1,2}[个月天内前]{2}活跃更新简历时间：", "");
                         if (getName4 == "com")
                         {
                             getName4 = "";
                         }
                     }
                 }
                 if (getName4.Trim() == "")
                 {

                     // When the text before 更新简历时间： holds 在线 or 活跃, or is com, narrower forms are
                     // tried: before 在线更新简历时间：, before 优选在线更新简历时间：, or before 今天活跃更新简历时间： with an
                     // optional 优选.
                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}更新简历时间：").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value.Trim() != "")
                     {
                         getName4 = gc1[0].Value.Replace("更新简历时间：", "");
                         if (getName4 == "com" || getName4.IndexOf("在线") >= 0 || getName4.IndexOf("活跃") >= 0)
                         {
                             getName4 = "";
                             m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}在线更新简历时间：").Match(getTxt);
                             gc1 = m2.Groups;
                             if (gc1[0].Value.Trim() != "")
                             {
                                 getName4 = gc1[0].Value.Replace("在线更新简历时间：", "");
                                 if (getName4.IndexOf("优选") >= 0)
                                 {
                                     getName4 = "";
                                     m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}优选在线更新简历时间：").Match(getTxt);
                                     gc1 = m2.Groups;
                                     if (gc1[0].Value.Trim() != "")
                                     {
                                         getName4 = gc1[0].Value.Replace("优选在线更新简历时间：", "");

                                     }
                                 }
                             }
                             else
                             {
                                 m2 = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}[优选]{0,2}今天活跃更新简历时间：").Match(getTxt);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value.Trim() != "")
                                 {
                                     getName4 = Regex.Replace(gc1[0].Value, "[优选]{0,2}今天活跃更新简历时间：", "");
                                 }

                             }
                         }
                     }
                 }
                 // For .doc files, GetNameIndex runs on the text from 中文简历简历编号. For .pdf files it
                 // runs on the file name, and the result is kept only if it occurs in getTxt.
                 if (getName4.Trim() == "" && filename.IndexOf(".doc") > 0)
                 {
                     int k12052 = getTxt.IndexOf("中文简历简历编号");
                     if (k12052 > 0)
                     {
                         GetNameIndex(getTxt.Substring(k12052, getTxt.Length - k12052), ref getName4, filename);
                     }
                 }
                 if (getName4.Trim() == "" && filename.IndexOf(".pdf") > 0)
                 {


                     GetNameIndex(filename, ref getName4, filename);
                     if (getName4.Trim() != "" && getTxt.IndexOf(getName4) < 0)
                     {
                         getName4 = "";
                     }
                 }
                 if (blAnanlyProject && getName4.Trim() == "")
                 {
                     GetNameIndex(getTxt, ref getName4, filename);

                 }
                 if (getName4.Trim() != "")
                 {

                     // PPYDM receives GetBaseInfo.Convert of the name with false, only when a name
                     // was found.
                     PPYDM = GetBaseInfo.Convert(getName4, false);
                 }
                 string getsex4 = "";
                 // The sex comes from the 性别： value up to the next label. The age patterns below
                 // can overwrite it.
                 if (k2 > 0)
                 {

                     int k52 = 1000000;
                     string strMatch10 = "";
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k2 && wItem1.Index < k52)
                         {
                             k52 = wItem1.Index; strMatch10 = wItem1.Value;
                         }
                     }
                     if (k52 - k2 - strFlag2.Length < getTxt.Length)
                     {

                         getsex4 = getTxt.Substring(k2 + strFlag2.Length, k52 - k2 - strFlag2.Length).Replace("：", "").Replace(":", "");

                     }
                 }
                 string getEmail5 = "";
                 if (blAnanlyProject)
                 {

                     // When 邮箱： occurs after position 0, the whole text is searched. Otherwise,
                     // with a name, the search starts at the name's first position after 0, or
                     // covers the whole text when the name is only at 0 or absent.
                     if (getTxt.IndexOf("邮箱：") > 0)
                     {
                         getEmail5 = getBase.getEmail(getTxt).ToString();
                     }
                     else if (getEmail5.Trim() == "" && getName4.Trim() != "")
                     {
                         int intNm1 = 0;
                         intNm1 = getTxt.IndexOf(getName4.Trim());
                         if (intNm1 > 0)
                         {
                             getEmail5 = getBase.getEmail(getTxt.Substring(intNm1, getTxt.Length - intNm1)).ToString();
                         }
                         else
                         {
                             getEmail5 = getBase.getEmail(getTxt).ToString();
                         }
                     }
                     else if (getEmail5.Trim() == "")
                     {
                         getEmail5 = getBase.getEmail(getTxt).ToString();

                     }
                     // The result is lower-cased, and everything through the first matching label
                     // among 电子邮件, email and e-mail, in that order, is dropped. A value containing
                     // mediaprint after position 0 is cleared.
                     if (getEmail5 != "")
                     {
                         getEmail5 = getEmail5.ToLower();
                         if (getEmail5.IndexOf("电子邮件") >= 0)
                         {
                             int i111 = getEmail5.IndexOf("电子邮件");
                             getEmail5 = getEmail5.Substring(i111 + 4, getEmail5.Length - i111 - 4);
                         }
                         else if (getEmail5.IndexOf("email") >= 0)
                         {
                             int i111 = getEmail5.IndexOf("email");
                             getEmail5 = getEmail5.Substring(i111 + 5, getEmail5.Length - i111 - 5);

                         }
                         else if (getEmail5.IndexOf("e-mail") >= 0)
                         {
                             int i111 = getEmail5.IndexOf("e-mail");
                             getEmail5 = getEmail5.Substring(i111 + 6, getEmail5.Length - i111 - 6);

                         }
                         else if (getEmail5.IndexOf("mediaprint") > 0)
                         {
                             getEmail5 = "";
                         }
                     }
                     // An email longer than 80 characters is replaced by getEmailFor51job run on
                     // the whole text, and that result is cleared if it is still over 80.
                     // FormatEmail runs on any non-empty value.
                     if (getEmail5.Length > 80)
                     {
                         getEmail5 = getBase.getEmailFor51job(getTxt);
                         if (getEmail5.Length > 80)
                         {
                             getEmail5 = "";
                         }
                     }

                     if (getEmail5.Trim() != "")
                     {
                         getEmail5 = FormatEmail(getEmail5);

                     }
                 }




                 // Despite its name, getTelMobile4 reads the current-pay value at k31. When it
                 // contains 元/月, the number before it becomes yearly pay in ten-thousands and
                 // overwrites PannualSalary; for example, 20000元/月 gives 24.
                 string getTelMobile4 = "0";
                 if (k31 > 0)
                 {

                     int k52 = 1000000;
                     string strMatch10 = "";
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k31 && wItem1.Index < k52 && wItem1.Value != "手机")
                         {
                             k52 = wItem1.Index; strMatch10 = wItem1.Value;
                         }
                     }
                     if (k52 - k31 - strFlag2.Length < getTxt.Length)
                     {

                         getTelMobile4 = getTxt.Substring(k31 + strFlag31.Length, k52 - k31 - strFlag31.Length).Replace("：", "").Replace(":", "");

                     }
                     if (getTelMobile4.IndexOf("元/月") > 0)
                     {
                         getTelMobile4 = getTelMobile4.Substring(0, getTelMobile4.IndexOf("元/月"));
                         if (GetBaseInfo.IsNum(getTelMobile4))
                         {
                             getTelMobile4 = Convert.ToString(int.Parse(getTelMobile4) * 12 / 10000);
                             PannualSalary = getTelMobile4;
                         }
                     }
                 }
                 // Phone numbers are 11 digits starting with 1, after 手机号码：, 联系电话：, 联系方式： or 手机：.
                 // The first label found wins.
                 string TelMobile10 = "";
                 TelMobile10 = "";
                 if (blAnanlyProject)
                 {
                     if (TelMobile10 == "")
                     {
                         m2 = new Regex("手机号码：1[0-9]{10}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             TelMobile10 = gc1[0].Value.Trim().Replace("手机号码：", "");

                         }
                     }
                     if (TelMobile10 == "")
                     {
                         m2 = new Regex("联系电话：1[0-9]{10}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             TelMobile10 = gc1[0].Value.Trim().Replace("联系电话：", "");

                         }
                     }
                     if (TelMobile10 == "")
                     {
                         m2 = new Regex("联系方式：1[0-9]{10}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             TelMobile10 = gc1[0].Value.Trim().Replace("联系方式：", "").Trim();
                             // With the 联系方式： form, an email that starts with the phone number and
                             // has its @ after position 13 loses its first 11 characters, which
                             // are the phone digits.
                             if (getEmail5.Trim() != "" && TelMobile10.Trim() != "" && getEmail5.IndexOf(TelMobile10) == 0 && getEmail5.IndexOf("@") > 13)
                             {

                                 getEmail5 = getEmail5.Substring(11, getEmail5.Length - 11);
                             }
                         }
                     }
                     if (TelMobile10 == "")
                     {
                         m2 = new Regex("手机：1[0-9]{10}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             TelMobile10 = gc1[0].Value.Trim().Replace("手机：", "");

                         }
                     }
                     // When the file name contains doc, GetphoneZhaoPin1 is tried, then
                     // Getphone51job on the text from the name label, then Getphone51job on the
                     // whole text, and errors are ignored. The cleanup removes every character
                     // outside Latin-1 and every ASCII letter, so Tel:1 becomes :1.
                     if (TelMobile10.Trim() == "" && filename.ToLower().IndexOf("doc") > 0)
                     {
                         try
                         {
                             TelMobile10 = GetphoneZhaoPin1(getTxt);
                             if (TelMobile10.Trim() == "")
                             {
                                 if (k1 > 0)
                                 {
                                     TelMobile10 = Getphone51job(getTxt.Substring(k1, getTxt.Length - k1));
                                 }

                                 if (TelMobile10.Trim() == "")
                                 {
                                     TelMobile10 = Getphone51job(getTxt);
                                 }

                             }
                         }
                         catch (Exception)
                         {

                         }
                         TelMobile10 = Regex.Replace(TelMobile10, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}",
                                         "");
                     }
                     // For pasted HTML, two on-page phone labels, 觉得TA还不错： and 虚拟手机:, are tried
                     // last.
                     if (filename.Trim() == "")
                     {
                         if (TelMobile10 == "")
                         {
                             m2 = new Regex("觉得TA还不错：1[0-9]{10}").Match(getTxt);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 TelMobile10 = gc1[0].Value.Trim().Replace("觉得TA还不错：", "");
                             }
                         }
                         if (TelMobile10 == "")
                         {
                             m2 = new Regex("虚拟手机:1[0-9]{10}").Match(getTxt);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 TelMobile10 = gc1[0].Value.Trim().Replace("虚拟手机:", "");
                             }
                         }
                     }

                 }
                 string getuserage4 = "";
                 if (blAnanlyProject)
                 {
                     // Sex and age come together from forms such as 男30岁. The fallbacks are 年龄：NN,
                     // the 年龄： label value, 男·30岁 and 男|30岁|. Each form sets the sex as well when
                     // it matches.
                     m2 = new Regex("[男女]{1}[0-9]{2}岁").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value != "")
                     {
                         if (gc1[0].Value.IndexOf("男") >= 0)
                         {
                             getsex4 = "男";
                         }
                         if (gc1[0].Value.IndexOf("女") >= 0)
                         {
                             getsex4 = "女";
                         }
                         getuserage4 = gc1[0].Value.Trim().Replace("男", "").Replace("女", "").Replace("岁", "");

                     }
                     if (getuserage4.Trim() == "")
                     {
                         m2 = new Regex("年龄：[0-9]{2}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getuserage4 = gc1[0].Value.Trim().Replace("年龄：", "");

                         }
                     }
                     if (getuserage4.Trim() == "" && k4 > 0)
                     {

                         int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                         foreach (FlagItem wItem1 in arrFlag)
                         {
                             if (wItem1.Index > k4 && wItem1.Index < flagIndex4)
                             {
                                 flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                             }
                         }
                         if (flagIndex4 - k4 - strFlag4.Length < getTxt.Length)
                         {

                             getuserage4 = getTxt.Substring(k4 + strFlag4.Length, flagIndex4 - k4 - strFlag4.Length).Replace("：", "").Replace(":", "");

                         }
                     }
                     if (getuserage4.Trim() == "")
                     {
                         m2 = new Regex("[男女]{1}·[0-9]{2}岁").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             if (gc1[0].Value.IndexOf("男") >= 0)
                             {
                                 getsex4 = "男";
                             }
                             if (gc1[0].Value.IndexOf("女") >= 0)
                             {
                                 getsex4 = "女";
                             }

                             getuserage4 = gc1[0].Value.Replace("男·", "").Replace("女·", "").Replace("岁", "");

                         }
                     }
                     if (getuserage4.Trim() == "")
                     {
                         m2 = new Regex("[男女]{1}[0-9]{2}岁").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             if (gc1[0].Value.IndexOf("男") >= 0)
                             {
                                 getsex4 = "男";
                             }
                             if (gc1[0].Value.IndexOf("女") >= 0)
                             {
                                 getsex4 = "女";
                             }

                             getuserage4 = gc1[0].Value.Replace("男", "").Replace("女", "").Replace("岁", "");

                         }
                     }
                     if (getuserage4.Trim() == "")
                     {
                         m2 = new Regex("[男女]{1}\\|[0-9]{2}岁\\|").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             if (gc1[0].Value.IndexOf("男") >= 0)
                             {
                                 getsex4 = "男";
                             }
                             if (gc1[0].Value.IndexOf("女") >= 0)
                             {
                                 getsex4 = "女";
                             }

                             getuserage4 = gc1[0].Value.Replace("男", "").Replace("女", "").Replace("岁", "").Replace("|", "");

                         }
                     }
                     // With xpath details, any two digits before 岁 are taken as the age.
                     if (blHaveDetail && getuserage4.Trim() == "")
                     {
                         m2 = new Regex("[0-9]{2}岁").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {

                             getuserage4 = gc1[0].Value.Replace("岁", "");

                         }
                     }
                 }
                 string getxueli4 = "";
                 if (k32 > 0)
                 {
                     int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k32 && wItem1.Index < flagIndex4)
                         {
                             flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                         }
                     }
                     if (flagIndex4 - k32 - strFlag32.Length < getTxt.Length)
                     {

                         getxueli4 = getTxt.Substring(k32 + strFlag32.Length, flagIndex4 - k32 - strFlag32.Length).Replace("：", "").Replace(":", "");

                     }
                 }
                 // Without a 学历： value, the level is read from the education text. ·博士后 is checked
                 // before ·博士 because the shorter string also occurs inside the longer one.
                 if (getxueli4.Trim() == "" && getEducationTxt.Trim() != "")
                 {
                     if (blAnanlyProject)
                     {
                         if (getEducationTxt.IndexOf("·博士后") > 0)
                         {
                             getxueli4 = "博士后";

                         }
                         else if (getEducationTxt.IndexOf("·博士") > 0)
                         {
                             getxueli4 = "博士";

                         }
                         else if (getEducationTxt.IndexOf("·硕士") > 0)
                         {
                             getxueli4 = "硕士";
                         }
                         else if (getEducationTxt.IndexOf("·本科") > 0)
                         {
                             getxueli4 = "本科";
                         }
                         else if (getEducationTxt.IndexOf("·大专") > 0)
                         {
                             getxueli4 = "大专";
                         }
                         else if (getEducationTxt.IndexOf("·高中") > 0)
                         {
                             getxueli4 = "高中";
                         }
                     }
                 }
                 string getResidence4 = "";

                 if (blAnanlyProject)
                 {
                     // The residence comes from the 所在地： label. Then come, for pasted HTML, the
                     // place between 男NN岁 and a degree, 工作地点：, 地点：, the place between 岁| and |,
                     // the place after 岁|, and the place after 男NN岁. A result of 月薪 counts as
                     // empty for the last three.
                     if (k8 > 0 && getResidence4.Trim() == "")
                     {
                         int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                         foreach (FlagItem wItem1 in arrFlag)
                         {
                             if (wItem1.Index > k8 && wItem1.Index < flagIndex4)
                             {
                                 flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                             }
                         }
                         if (flagIndex4 - k8 - strFlag8.Length < getTxt.Length)
                         {

                             getResidence4 = getTxt.Substring(k8 + strFlag8.Length, flagIndex4 - k8 - strFlag8.Length).Replace("：", "").Replace(":", "");
                         }
                     }
                     if (filename.Trim() == "" && getResidence4.Trim() == "")
                     {
                         m2 = new Regex("[男女]{1}[0-9]{2}岁[\\u4e00-\\u9fa5]{2,4}[硕士本科大专EMB]{2}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getResidence4 = gc1[0].Value.Trim();
                             getResidence4 = Regex.Replace(getResidence4, "[男女]{1}[0-9]{2}岁",
                             "");
                             getResidence4 = Regex.Replace(getResidence4, "[硕士本科大专EMB]{2}",
                             "");
                         }
                     }
                     if (getResidence4.Trim() == "")
                     {
                         m2 = new Regex("工作地点：[\\u4e00-\\u9fa5]{2}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getResidence4 = gc1[0].Value.Trim().Replace("工作地点：", "");
                         }
                     }
                     if (getResidence4.Trim() == "")
                     {
                         m2 = new Regex("地点：[\\u4e00-\\u9fa5]{2}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getResidence4 = gc1[0].Value.Trim().Replace("地点：", "");
                         }
                     }
                     if (getResidence4.Trim() == "" || getResidence4.Trim() == "月薪")
                     {
                         m2 = new Regex("岁\\|[\\u4e00-\\u9fa5]{2,3}\\|").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getResidence4 = gc1[0].Value.Trim().Replace("岁", "").Replace("|", "");
                         }

                     }
                     if (getResidence4.Trim() == "" || getResidence4.Trim() == "月薪")
                     {
                         m2 = new Regex("岁\\|[\\u4e00-\\u9fa5]{2,3}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getResidence4 = gc1[0].Value.Trim().Replace("岁", "").Replace("|", "").Replace("-", "");
                         }

                     }

                     if (getResidence4.Trim() == "" || getResidence4.Trim() == "月薪")
                     {
                         m2 = new Regex("[男女]{1}[0-9]{2}岁[\\u4e00-\\u9fa5]{2}").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getResidence4 = gc1[0].Value.Trim();
                             getResidence4 = Regex.Replace(getResidence4, "[男女]{1}[0-9]{2}岁",
                             "");
                             // When the two characters after the age are 张家, three characters are
                             // taken instead.
                             if (getResidence4 == "张家")
                             {
                                 m2 = new Regex("[男女]{1}[0-9]{2}岁[\\u4e00-\\u9fa5]{3}").Match(getTxt);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     getResidence4 = gc1[0].Value.Trim();
                                     getResidence4 = Regex.Replace(getResidence4, "[男女]{1}[0-9]{2}岁",
                                     "");

                                 }
                             }

                         }
                     }
                     // With xpath details, the place between .MM and 工作N年NN岁 is used, with both
                     // ends removed.
                     if (blHaveDetail && getResidence4.Trim() == "")
                     {
                         m2 = new Regex("\\.[0-9]{2}[\\u4e00-\\u9fa5\\-]{2,10}工作[0-9]{1,2}年[0-9]{2}岁").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getResidence4 = Regex.Replace(gc1[0].Value, "工作[0-9]{1,2}年[0-9]{2}岁",
                          "");
                             getResidence4 = Regex.Replace(getResidence4, "\\.[0-9]{2}",
                          "");
                         }
                     }


                 }



                 if (k9 > 0)
                 {
                     int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k9 && wItem1.Index < flagIndex4)
                         {
                             flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                         }
                     }
                     if (flagIndex4 - k9 - strFlag9.Length < getTxt.Length)
                     {

                         getTxt.Substring(k9 + strFlag9.Length, flagIndex4 - k9 - strFlag9.Length).Replace("：", "").Replace(":", "");

                     }
                 }
                 // PA0203 gets the 所在行业： value and PF4 later gets the 公司名称： value. PA0204, and
                 // later PA0206, get the 所任职位： value. Each is cut to the next label.
                 string getEndIndustry4 = "";
                 if (k11 > 0)
                 {
                     int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k11 && wItem1.Index < flagIndex4)
                         {
                             flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                         }
                     }
                     if (flagIndex4 - k11 - strFlag11.Length < getTxt.Length)
                     {

                         getEndIndustry4 = getTxt.Substring(k11 + strFlag11.Length, flagIndex4 - k11 - strFlag11.Length).Replace("：", "").Replace(":", "");

                     }
                 }
                 PA0203 = getEndIndustry4;
                 string getEndcompanyName4 = "";
                 if (k12 > 0)
                 {
                     int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k12 && wItem1.Index < flagIndex4)
                         {
                             flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                         }
                     }
                     if (flagIndex4 - k12 - strFlag12.Length < getTxt.Length)
                     {

                         getEndcompanyName4 = getTxt.Substring(k12 + strFlag12.Length, flagIndex4 - k12 - strFlag12.Length).Replace("：", "").Replace(":", "");

                     }
                 }
                 string getEndzhiwei4 = "";
                 if (k13 > 0)
                 {
                     int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k13 && wItem1.Index < flagIndex4)
                         {
                             flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                         }
                     }
                     if (flagIndex4 - k13 - strFlag13.Length < getTxt.Length)
                     {

                         getEndzhiwei4 = getTxt.Substring(k13 + strFlag13.Length, flagIndex4 - k13 - strFlag13.Length).Replace("：", "").Replace(":", "");
                         PA0204 = getEndzhiwei4;

                     }
                 }


                 string getEndSalary4 = "";
                 if (k14 > 0)
                 {
                     int flagIndex4 = 1000000; string flagValue4 = strFlag4;
                     foreach (FlagItem wItem1 in arrFlag)
                     {
                         if (wItem1.Index > k14 && wItem1.Index < flagIndex4)
                         {
                             flagIndex4 = wItem1.Index; flagValue4 = wItem1.Value;
                         }
                     }
                     if (flagIndex4 - k14 - strFlag14.Length < getTxt.Length)
                     {

                         getEndSalary4 = getTxt.Substring(k14 + strFlag14.Length, flagIndex4 - k14 - strFlag14.Length).Replace("：", "").Replace(":", "");

                     }
                 }
                 // This runs only when the 目前薪金： value and PannualSalary are both empty. 年薪：N.NN万
                 // sets PannualSalary after .00 is removed, so 30.00 becomes 30; other decimals
                 // are kept only if IsNum accepts them.
                 if (blAnanlyProject && getEndSalary4.Trim() == "" && PannualSalary == "")
                 {
                     try
                     {
                         m2 = new Regex("年薪：[0-9]{1,4}\\.[0-9]{1,2}万").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             getEndSalary4 = gc1[0].Value.Replace("年薪：", "").Replace("万", "").Trim().Replace(".00", "");
                             if (getEndSalary4.Trim() != "" && GetBaseInfo.IsNum(getEndSalary4))
                             {
                                 PannualSalary = getEndSalary4;

                             }
                         }
                     }
                     catch (Exception)
                     {
                     }
                 }
                 if (blAnanlyProject)
                 {
                     try
                     {
                         if (PannualSalary == "")
                         {
                             // 工作N年NNk gives yearly pay from a monthly figure in thousands. For
                             // example, 20k gives 20 × 1000 × 12 / 10000 = 24.
                             m2 = new Regex("工作[0-9]{1,2}年[0-9]{1,4}k").Match(getTxt);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 string x2017Salary = gc1[0].Value;
                                 x2017Salary = Regex.Replace(x2017Salary, "工作[0-9]{1,2}年",
                                "");
                                 x2017Salary = x2017Salary.Replace("k", "");

                                 if (GetBaseInfo.IsNum(x2017Salary))
                                 {
                                     PannualSalary = Convert.ToString(int.Parse(x2017Salary) * 1000 * 12 / 10000);

                                 }

                             }
                         }
                         // When PA0202 is empty, the 求职意向 line ending in ×N薪 and two CJK
                         // characters is read. The two characters go through AddressCityIndex into
                         // PA0202. A range such as 15-20k×14薪 sets PqiwangGZ to the lower bound
                         // times the months: 15 × 1000 × 14 = 210000.
                         if (PA0202.Trim() == "")
                         {
                             m2 = new Regex("求职意向[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕\\/\\-—－’\\+、\\ \\,\\.\\&·\\:：＞，。\\|／【】0-9]+×[0-9]{1,4}薪[\\u4e00-\\u9fa5]{2}").Match(getTxt);
                             gc1 = m2.Groups;
                             if (gc1[0].Value != "")
                             {
                                 string resid = gc1[0].Value;
                                 resid = resid.Substring(resid.Length - 2, 2);
                                 resid = AddressCityIndex(resid);
                                 if (resid.Trim() != "")
                                 {
                                     PA0202 = resid;
                                 }
                             }


                             if (gc1[0].Value != "")
                             {
                                 string x2017Salary = gc1[0].Value;
                                 m2 = new Regex("[0-9]{1,3}\\-[0-9]{1,3}k×[0-9]{2}薪").Match(x2017Salary);
                                 gc1 = m2.Groups;
                                 if (gc1[0].Value != "")
                                 {
                                     x2017Salary = gc1[0].Value;
                                     string strMin1 = "";
                                     int ix8 = x2017Salary.IndexOf("-");
                                     if (ix8 > 0)
                                     {
                                         strMin1 = x2017Salary.Substring(0, ix8).Trim();
                                     }
                                     string m2m = "";
                                     ix8 = x2017Salary.LastIndexOf("×");
                                     if (ix8 > 0 && x2017Salary.Length - ix8 - 1 > 0)
                                     {
                                         m2m = x2017Salary.Substring(ix8 + 1, x2017Salary.Length - ix8 - 1).Replace("薪", "").Trim();

                                     }

                                     if (strMin1.Trim() != ""
                                         && GetBaseInfo.IsNum(strMin1) && m2m.Trim() != "" && GetBaseInfo.IsNum(m2m))
                                     {
                                         PqiwangGZ = Convert.ToString(int.Parse(strMin1) * 1000 * int.Parse(m2m));
                                     }

                                 }

                             }

                         }
                     }
                     catch (Exception)
                     {
                     }
                 }


                 // PSchool is the text after 教育经历： that starts with four digits and ends in two
                 // characters from 大学院校. Otherwise it is the text after 教育经历 up to a full-width
                 // bracket, with that bracket removed.
                 if (blAnanlyProject)
                 {
                     m2 = new Regex("教育经历：[0-9]{4}[\\.0-9\\/\\-至今\\u4e00-\\u9fa5a-zA-Z]{2,30}[大学院校]{2}").Match(getTxt);
                     gc1 = m2.Groups;
                     if (gc1[0].Value != "")
                     {
                         PSchool = gc1[0].Value.Replace("教育经历：", "");

                     }
                     else
                     {
                         m2 = new Regex("教育经历[\\.0-9\\/\\-至今\\u4e00-\\u9fa5a-zA-Z]{2,30}（").Match(getTxt);
                         gc1 = m2.Groups;
                         if (gc1[0].Value != "")
                         {
                             PSchool = gc1[0].Value.Replace("教育经历", "");
                             if (PSchool.Length > 2)
                             {
                                 PSchool = PSchool.Substring(0, PSchool.Length - 1);

                             }
                         }
                     }
                 }
                 // fromFlag 4 takes the date range right after "工作经历" as the work begin and end
                 // dates; it may start with a year or a month.
                 if (blAnanlyProject && fromFlag == 4)
                 {
                     m2 = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}").Match(getTxt);
                     gc1 = m2.Groups;
                     int intCnt1 = gc1[0].Index;
                     string getWorkTime8 = gc1[0].Value;
                     if (getWorkTime8.Trim() != "")
                     {
                         getWorkTime8 = getWorkTime8.Replace("工作经历", "").Replace("：", "");
                         // The range is split at its first dash, with the begin before it and the
                         // end after it. With a double dash, the end keeps the second dash.
                         int iy = getWorkTime8.IndexOf("-");
                         if (iy > 0)
                         {
                             WorkBegin1 = getWorkTime8.Substring(0, iy);
                             WorkEnd1 = getWorkTime8.Substring(iy + 1, getWorkTime8.Length - iy - 1);
                         }
                     }
                     else
                     {
                         // When no four digits follow the heading directly, a range starting with
                         // any of the allowed characters is read and split the same way.
                         m2 = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}").Match(getTxt);
                         gc1 = m2.Groups;
                         intCnt1 = gc1[0].Index;
                         getWorkTime8 = gc1[0].Value;
                         if (getWorkTime8.Trim() != "")
                         {
                             getWorkTime8 = getWorkTime8.Replace("工作经历", "").Replace("：", "");
                             int iy = getWorkTime8.IndexOf("-");
                             if (iy > 0)
                             {
                                 WorkBegin1 = getWorkTime8.Substring(0, iy);
                                 WorkEnd1 = getWorkTime8.Substring(iy + 1, getWorkTime8.Length - iy - 1);
                             }
                         }
                     }

                 }
                 // A residence longer than three characters keeps its first two. Values of up to
                 // three characters stay whole.
                 if (getResidence4.Length > 3)
                 {
                     getResidence4 = getResidence4.Substring(0, 2);

                 }
                 // The locals are copied into the output fields here. Any field not reached stays
                 // at its earlier value.
                 PjuzhuAdd = getResidence4;
                 PA0206 = getEndzhiwei4;

                 Pphone51job = TelMobile10;

                 PjobuseSex = getsex4;
                 PF4 = getEndcompanyName4;


                 // A numeric age becomes a birth year by subtracting it from the current year, so
                 // PbirthDay holds a year rather than an age.
                 if (getuserage4.Trim() != "" && GetBaseInfo.IsNum
                     (getuserage4))
                 {
                     int nowyear = DateTime.Now.Year;
                     int year1 = int.Parse(getuserage4);
                     year1 = nowyear - year1;
                     getuserage4 = year1.ToString();
                 }

                 PbirthDay = getuserage4;
                 Pusernamejob = getName4;
                 Pxueli = getxueli4;
                 Pemail = getEmail5;
                 // With blAnanlyProject and a non-empty email, phone and name, the name
                 // immediately followed by the phone is removed from the email.
                 if (Pemail.Trim() != "" && Pphone51job.Trim() != "" && Pusernamejob.Trim() != "")
                 {
                     if (blAnanlyProject)
                     {
                         Pphone51job = Pphone51job.Trim();
                         Pemail = Pemail.Replace(Pusernamejob.Trim() + Pphone51job.Trim(), "").Trim();
                         // When the email still starts with the phone number, not directly
                         // followed by @, and is more than three characters longer than it, the
                         // phone prefix is removed.
                         if (Pemail != "" && Pemail.IndexOf(Pphone51job) == 0 && Pemail.IndexOf(Pphone51job + "@") != 0 && Pemail.Length - 3 > Pphone51job.Length)
                         {
                             Pemail = Pemail.Substring(Pphone51job.Length, Pemail.Length - Pphone51job.Length);
                         }

                     }
                 }
                 // Reaching this line means no exception escaped, and true is returned whether or
                 // not any field was found.
                 return true;
             }
             catch (Exception)
             {
                 return false;
             }
         }
    }
}
