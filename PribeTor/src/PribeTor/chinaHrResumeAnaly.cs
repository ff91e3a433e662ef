/*
 * Reads a resume from two inputs, its raw HTML and a plain-text version in which | separates
 * items, and turns it into a row of ZPResumeInfo written through LsDataAccess. Both GetBaseInfo
 * overloads follow the same path. They record where known Chinese labels start in the text and
 * read each field as the text between its label and the nearest later label. When a label is
 * absent they try chains of regular expressions instead, then check for an existing active row
 * before inserting. Once the insert returns the new ID, follow-up statements fill in section text
 * and store a plain-text copy in ZPResumeInfo_3; the first overload also runs
 * FlagFoxmailResumeAnanly and writes work and education rows. When a duplicate is found, the
 * method sets SameResume and SameResumeID and returns true without inserting, so callers must read
 * those fields to tell the two outcomes apart.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Text.RegularExpressions;
namespace PribeTor
{
    /// <summary>
    /// Its only state is the two duplicate-result fields. Each GetBaseInfo call creates its own
    /// GetBaseInfo helper, ClearHtml and TDataAccess objects, so calls share nothing except
    /// SameResume and SameResumeID.
    /// </summary>
    public class chinaHrResumeAnaly
    {

        /// <summary>
        /// Set to true when the duplicate check finds an active row. Neither overload sets it back
        /// to false, so an instance used again keeps true from an earlier call.
        /// </summary>
        public Boolean SameResume = false;
        /// <summary>
        /// ID of the existing ZPResumeInfo row, read with int.Parse from the scalar query result.
        /// It has a meaning only while SameResume is true.
        /// </summary>
        public int SameResumeID;

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling every apostrophe, so O'Neil
        /// becomes O''Neil; null becomes an empty string rather than throwing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the first 11-digit mobile number anywhere in the input: a 1, one digit from 3 to
        /// 9, then nine digits, as in 13812345678. A failed Match has an empty Groups[0].Value, so
        /// no match gives an empty string, which the callers test for.
        /// </summary>
        private string GetphoneChinaHR(string getTxt)
        {
            ClearHtml cl = new ClearHtml();
            string strPhone = "";
            string rr3 = "1[3456789]{1}[0-9]{9}";
            Regex newreg_Phone3 = new Regex(rr3);
            Match m_phone3 = newreg_Phone3.Match(getTxt);
            GroupCollection gc_Phone3 = m_phone3.Groups;
            strPhone = gc_Phone3[0].Value;

            return strPhone;

        }

        /// <summary>
        /// Accepts a number only when it follows the 手机： label directly and returns it without the
        /// label. A number with a prefix after the label does not match, and that case falls
        /// through to the next method.
        /// </summary>
        private string GetphoneChinaHRMobile(string getTxt)
        {
            ClearHtml cl = new ClearHtml();
            string strPhone = "";
            string rr3 = "手机：1[3456789]{1}[0-9]{9}";
            Regex newreg_Phone3 = new Regex(rr3);
            Match m_phone3 = newreg_Phone3.Match(getTxt);
            GroupCollection gc_Phone3 = m_phone3.Groups;
            strPhone = gc_Phone3[0].Value;

            return strPhone.Replace("手机：", "");
        }

        /// <summary>
        /// Matches 手机：, up to four digits, a hyphen and the mobile number. Only the exact text
        /// 手机：086- is removed, so 手机：086-13812345678 gives 13812345678, while any other prefix is
        /// returned together with its label.
        /// </summary>
        private string GetphoneChinaHRMobile1(string getTxt)
        {
            ClearHtml cl = new ClearHtml();
            string strPhone = "";
            string rr3 = "手机：[0-9]{0,4}-1[3456789]{1}[0-9]{9}";
            Regex newreg_Phone3 = new Regex(rr3);
            Match m_phone3 = newreg_Phone3.Match(getTxt);
            GroupCollection gc_Phone3 = m_phone3.Groups;
            strPhone = gc_Phone3[0].Value;

            return strPhone.Replace("手机：086-", "");
        }


        /// <summary>
        /// Parses one resume and inserts it into ZPResumeInfo. It returns true when the insert
        /// yields an ID, or when blSameCV is set and an active row with the same email already
        /// exists. getTxt is the text in which every label position is measured; sourceHtml
        /// supplies the name, birth-date and phone fallbacks and the archived copy. getUser becomes
        /// CreUser, getSubject the subject and getDate the RDate. An exception during parsing,
        /// before the insert, reaches the caller. A failed insert returns false; any failure after
        /// a successful insert is swallowed and the result stays true.
        /// </summary>
        public bool GetBaseInfo(string sourceHtml, string getTxt, string getUser,string getSubject,string getDate,Boolean blSameCV)
        {
 bool b = false;
 GetBaseInfo getBase = new GetBaseInfo();
 ClearHtml cl = new ClearHtml();
 string firstR = "";
 string getR = "";
 // Finds a run of four |-separated segments made of CJK characters, digits and some punctuation.
 // Only its start position is used, to narrow the phone search; a failed match reports index 0,
 // which the phone code treats as absent.
 Regex newreg_last = new Regex(@"\|[一-龥,·,:,：,\.,（,）,\-,0-9,A-Z]+\|[一-龥,·,0-9]+\|[一-龥,·,0-9,A-Z]+\|[一-龥,·,0-9]{2}");
 Match m_last = newreg_last.Match(getTxt);
 GroupCollection gc_last = m_last.Groups;
 int firstPhoneIndex = gc_last[0].Index;



 // The gender is whichever of 男 and 女 occurs first in the text. For example, 男 at 12 and 女 at 40
 // gives 男. When only one of them occurs, it counts only if it is past position 0; with neither,
 // tempResume stays empty.
 string rr = "男";
 string rr1 = "女";
 int ss = getBase.GetMatchIndex(rr, getTxt);
 int ss1 = getBase.GetMatchIndex(rr1, getTxt);
 string tempResume = "";
 if (ss > 0 && ss1 == -1)
 {
  tempResume = rr;
 }
 else if (ss1 > 0 && ss == -1)
 {
  tempResume = rr1;
 }
 else if (ss != -1 && ss1 != -1 && ss < ss1)
 {
  tempResume = "男";
 }
 else if (ss != -1 && ss1 != -1 && ss1 < ss)
 {
  tempResume = "女";
 }

 // arrFlag pairs each label with its start position, which is -1 when the label is absent. A field
 // is read by scanning arrFlag for the smallest position greater than its own label's position and
 // taking the text in between. The value 1000000 means no later label exists, and the field is
 // then left empty. Absent labels, at -1, can never be chosen as the end.
 ArrayList arrFlag = new ArrayList();
 string strType_Grzp = "职业概况/求职意向";
 string strType_Grzp_Industry = "现从事行业";
 string strType_Grzp_Profession = "现从事职业";
 string strType_Grzp_Level = "现职位级别";
 string strType_Grzp_Salary = "期望薪水";
 string strType_Grzp_CurSalary = "目前薪水";
 string strType_Grzp_ExpectIndustry = "期望从事行业";
 string strType_Grzp_ExpectProfession = "期望从事职业";
 string strType_Grzp_Nature = "期望工作性质";
 string strType_Grzp_Range = "期望工作地区";
 string strType_Grzp_ArriveTime = "到岗时间";
 string strHWGZJL = "海外工作经历";

 string gzjy = "工作经验";
 int index1 = getBase.GetMatchIndex(strType_Grzp, getTxt);
 arrFlag.Add(new FlagItem(index1, strType_Grzp));
 int index2 = getBase.GetMatchIndex(strType_Grzp_Industry, getTxt);
 arrFlag.Add(new FlagItem(index2, strType_Grzp_Industry));
 int index3 = getBase.GetMatchIndex(strType_Grzp_Profession, getTxt);
 arrFlag.Add(new FlagItem(index3, strType_Grzp_Profession));
 int index4 = getBase.GetMatchIndex(strType_Grzp_Level, getTxt);
 arrFlag.Add(new FlagItem(index4, strType_Grzp_Level));
 int index5 = getBase.GetMatchIndex(strType_Grzp_Salary, getTxt);
 arrFlag.Add(new FlagItem(index5, strType_Grzp_Salary));
 int index6 = getBase.GetMatchIndex(strType_Grzp_CurSalary, getTxt);
 arrFlag.Add(new FlagItem(index6, strType_Grzp_CurSalary));
 int index7 = getBase.GetMatchIndex(strType_Grzp_ExpectIndustry, getTxt);
 arrFlag.Add(new FlagItem(index7, strType_Grzp_ExpectIndustry));
 int index8 = getBase.GetMatchIndex(strType_Grzp_ExpectProfession, getTxt);
 arrFlag.Add(new FlagItem(index8, strType_Grzp_ExpectProfession));
 int index9 = getBase.GetMatchIndex(strType_Grzp_Nature, getTxt);
 arrFlag.Add(new FlagItem(index9, strType_Grzp_Nature));
 int index10 = getBase.GetMatchIndex(strType_Grzp_Range, getTxt);
 arrFlag.Add(new FlagItem(index10, strType_Grzp_Range));
 int index11 = getBase.GetMatchIndex(strType_Grzp_ArriveTime, getTxt);
 arrFlag.Add(new FlagItem(index11, strType_Grzp_ArriveTime));

 int index14 = getBase.GetMatchIndex(strHWGZJL, getTxt);
 arrFlag.Add(new FlagItem(index14, strHWGZJL));

 // The first date range such as 2010年3月-2012年5月 marks where the work history starts. The 工作经验
 // boundary is the last one before that range, or, when there is none, the last one anywhere in
 // the text.
 int index35 = getBase.GetMatchIndex(@"\d{4}[年./-]{1}\d{1,2}[月]{0,1}[-～至—]{1,2}\d{4}[年./-]{1}\d{1,2}[月]{0,1}", getTxt);
 int index12 = -1;
 if (index35 > 0)
 {
  index12 = getTxt.Substring(0, index35).LastIndexOf(gzjy);
 }
 if (index12 == -1)
 {
  index12 = getTxt.LastIndexOf(gzjy);
 }
 arrFlag.Add(new FlagItem(index12, gzjy));

 // Each colon-terminated label below is both a field to read and an end marker for whatever field
 // precedes it, so adding a label here can shorten any field whose text contains it.
 string strType_Grzp_Industry2 = "所属行业：";
 int index15 = getBase.GetMatchIndex(strType_Grzp_Industry2, getTxt);
 arrFlag.Add(new FlagItem(index15, strType_Grzp_Industry2));

 string strType_Grzp_Post = "职位类别：";
 int index16 = getBase.GetMatchIndex(strType_Grzp_Post, getTxt);
 arrFlag.Add(new FlagItem(index16, strType_Grzp_Post));

 string strType_Grzp_Job = "职位级别：";
 int index17 = getBase.GetMatchIndex(strType_Grzp_Job, getTxt);
 arrFlag.Add(new FlagItem(index17, strType_Grzp_Job));

 string strType_Grzp_Svday = "公司性质：";
 int index18 = getBase.GetMatchIndex(strType_Grzp_Svday, getTxt);
 arrFlag.Add(new FlagItem(index18, strType_Grzp_Svday));

 string strType_Worklocation = "工作地点：";
 int index21 = getBase.GetMatchIndex(strType_Worklocation, getTxt);
 arrFlag.Add(new FlagItem(index21, strType_Worklocation));

 string strType_Worknature = "工作性质：";
 int index22 = getBase.GetMatchIndex(strType_Worknature, getTxt);
 arrFlag.Add(new FlagItem(index22, strType_Worknature));

 // index23 and index24 take part in the phone slice: the label-based phone read happens only when
 // 手机： comes before 电子邮箱：.
 string strType_phone = "手机：";
 int index23 = getBase.GetMatchIndex(strType_phone, getTxt);
 arrFlag.Add(new FlagItem(index23, strType_phone));

 string strType_email = "电子邮箱：";
 int index24 = getBase.GetMatchIndex(strType_email, getTxt);
 arrFlag.Add(new FlagItem(index24, strType_email));

 string strType_Grzp_Starttime = "现居住城市：";
 int index25 = getBase.GetMatchIndex(strType_Grzp_Starttime, getTxt);
 arrFlag.Add(new FlagItem(index25, strType_Grzp_Starttime));

 // index26 is the start of the birth-date field. The other personal labels below serve only as end
 // markers, except 目前居住地： (index29), which is a fallback for A0112, and |职位： (index32), which is a
 // fallback for firstR.
 string strType_Jlly_birthday = "出生日期：";
 int index26 = getBase.GetMatchIndex(strType_Jlly_birthday, getTxt);
 arrFlag.Add(new FlagItem(index26, strType_Jlly_birthday));

 string strType_Jlly_birthday2 = "年龄：";
 int index27 = getBase.GetMatchIndex(strType_Jlly_birthday2, getTxt);
 arrFlag.Add(new FlagItem(index27, strType_Jlly_birthday2));
 string strType_workduty = "工作职责和业绩：";
 int index28 = getBase.GetMatchIndex(strType_workduty, getTxt);
 arrFlag.Add(new FlagItem(index28, strType_workduty));
 string strType_juzhu = "目前居住地：";
 int index29 = getBase.GetMatchIndex(strType_juzhu, getTxt);
 arrFlag.Add(new FlagItem(index29, strType_juzhu));


 string strType_workyear = "工作年限：";
 int index30 = getBase.GetMatchIndex(strType_workyear, getTxt);
 arrFlag.Add(new FlagItem(index30, strType_workyear));
 string strType_学历 = "学历：";
 int index31 = getBase.GetMatchIndex(strType_学历, getTxt);
 arrFlag.Add(new FlagItem(index31, strType_学历));

 // The leading | limits this to a 职位： label that opens a |-separated item, so labels such as 所任职位：
 // do not match it.
 string strType_学历2 = "|职位：";
 int index32 = getBase.GetMatchIndex(strType_学历2, getTxt);
 arrFlag.Add(new FlagItem(index32, strType_学历2));


 // getResume holds the candidate name through every fallback stage. getResume1 keeps the whole
 // bracketed match so that the age can later be used as the birth-date value.
 string getResume = "";
 string getResume1 = "";

 // First name attempt: the text from an H1 or H2 tag to a following span, in matching upper- or
 // lower-case forms. An empty result moves on to looser patterns that allow attributes inside the
 // tag, and finally to any H1 with a style attribute.
 newreg_last = new Regex(@"<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
 m_last = newreg_last.Match(sourceHtml);
 gc_last = m_last.Groups;
 getResume = gc_last[0].Value;
 if (getResume.Trim() == "")
 {
  newreg_last = new Regex(@"<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
  m_last = newreg_last.Match(sourceHtml);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;

   if (getResume.Trim() == "")
   {
    newreg_last = new Regex(@"<H1 style=.*|<h1 style=.*");
    m_last = newreg_last.Match(sourceHtml);
    gc_last = m_last.Groups;
    getResume = gc_last[0].Value;
   }
 }
 // The heading passes through parsehtml, then carriage returns and any remaining <SPAN are
 // removed. ToUpper also upper-cases a Latin name. More than 20 characters after trimming is
 // discarded as not a name.
 getResume = cl.parsehtml(getResume);
 getResume = Regex.Replace(getResume, @"\r", "");
 getResume = getResume.ToUpper().Replace(@"<SPAN", "");
 if (getResume.Trim().Length > 20)
 {
  getResume = "";
 }

 // Second stage: a <name> element holding 2 to 3 CJK characters in the HTML, then a name written
 // directly before 性别： in the text.
 if (getResume.Length > 40 || getResume.Trim() == "")
 {
  newreg_last = new Regex(@"<name>\r\n[ ]+[一-龥]{2,3}\r\n</name>");
  m_last = newreg_last.Match(sourceHtml);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;
  if (getResume.Trim() == "")
  {
   // For 张三性别：男 the name is the text before 性别：, which is 张三. A three-character result starting
   // with 海, 京 or 州 loses that first character, so 京张三 becomes 张三.
   newreg_last = new Regex(@"[一-龥]{2,3}性别：[男女]{1}");
   m_last = newreg_last.Match(getTxt);
   gc_last = m_last.Groups;
   getResume = gc_last[0].Value;
   if (getResume.Trim() != "")
   {
    getResume = getResume.Substring(0, getResume.IndexOf("性别："));
    if (getResume.Length > 2 && (getResume.Substring(0, 1) == "海" || getResume.Substring(0, 1) == "京" || getResume.Substring(0, 1) == "州"))
    {
     getResume = getResume.Substring(1, getResume.Length - 1);
    }
   }
   else
   {
    // Latin-letter names before 性别： are kept up to 20 characters.
    newreg_last = new Regex(@"[a-zA-Z]+性别：[男女]{1}");
    m_last = newreg_last.Match(getTxt);
    gc_last = m_last.Groups;
    getResume = gc_last[0].Value;
    if (getResume.Trim() != "")
    {
     getResume = getResume.Substring(0, getResume.IndexOf("性别："));
     if (getResume.Length > 20)
     {
      getResume = getResume.Substring(0, 20);
     }
    }
   }
  }
  else
  {
   // The <name> match still contains the tags, the line breaks and the indentation; removing all
   // of them leaves the bare name.
   getResume = getResume.Replace("<name>", "").Replace("\r\n", "").Replace(" ", "").Replace("</name>", "");
  }
 }
 // Third stage: a name followed by gender and age in brackets, as in 张三（男/28岁）. The name is the
 // text before the first bracket, full-width or ASCII. The whole match goes into getResume1 for
 // the age fallback.
 if (getResume.Trim() == "")
 {
  newreg_last = new Regex(@"[一-龥]{2,3}[\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\)）]{1}");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;
  if (getResume.Trim() != "")
  {
   getResume1 = getResume;
   if (getResume.IndexOf("（") > 0)
   {
    getResume = getResume.Substring(0, getResume.IndexOf("（"));
   }
   else if (getResume.IndexOf("(") > 0)
   {
    getResume = getResume.Substring(0, getResume.IndexOf("("));
   }
  }
  else
  {
   // A variant with an extra bracketed part before the gender, as in 张三(Tom)(男,28岁). The name is
   // the text before the first ASCII (, and if that text is longer than 40 characters only its
   // last three are kept.
   newreg_last = new Regex(@"[一-龥]{2,3}[\(（]{1}.*[\)）]{1}[\(（]{1}[男女]{1}[,]{0,1}[0-9]{2}岁[\)）]{1}");
   m_last = newreg_last.Match(getTxt);
   gc_last = m_last.Groups;
   getResume = gc_last[0].Value;
   if (getResume.Trim() != "")
   {
    getResume1 = getResume;
    getResume = getResume.Substring(0, getResume.IndexOf("("));
    if (getResume.Length > 40)
    {
     getResume = getResume.Substring(getResume.Length - 3, 3);
    }
   }
   else
   {
    // The last pattern in this stage is 2 to 3 CJK characters directly before 简历编号：, with the
    // label removed.
    newreg_last = new Regex(@"[一-龥]{2,3}简历编号：");
    m_last = newreg_last.Match(getTxt);
    gc_last = m_last.Groups;
    getResume = gc_last[0].Value;
    if (getResume.Trim() != "")
    {
     getResume = getResume.Replace("简历编号：", "");
    }
   }
  }
 }
 // Subject fallback: the subject, lowercased and without .doc, becomes the name only when it is
 // exactly 2 or 3 characters long. For example, 张三.doc gives 张三, while a longer subject is
 // ignored.
 if (getResume.Trim() == "")
 {
  string getsubject1 = getSubject.ToLower().Replace(".doc", "").Trim();
  if (getsubject1.Length == 2 || getsubject1.Length == 3)
  {
   getResume = getsubject1;
  }
 }
 else if (getResume.Trim().ToLower() == "top" && getR.Trim() != "" && getSubject.ToLower().IndexOf(".doc") > 0 && getR.Trim() != "" && getR.Length > 5)
 {
  getResume = getR.Substring(0, 3);
  if (getSubject.IndexOf(getResume) < 0)
  {
   getResume = getR.Substring(0, 2);
   if (getSubject.IndexOf(getResume) < 0)
   {
    getResume = getSubject.Replace(".doc", "");
   }
  }
 }

 // A leading 日 is dropped from names longer than two characters, so 日张三 becomes 张三.
 getResume = getResume.Trim();
 if (getResume.Length > 2 && getResume.Substring(0, 1) == "日")
 {
  getResume = getResume.Substring(1, getResume.Length - 1);
 }
 string getsex = "";
 // Last name pattern, which also yields the birth date. For 张三男|1990-05-12|, the last 男 is at 2,
 // so getsex becomes 1990-05-12 once the gender characters and pipes are removed, and the name
 // becomes 张三.
 if (getResume.Trim() == "")
 {
  newreg_last = new Regex(@"[一-龥]{2,3}[男女]{1}\|[0-9]{4}\-[0-9]{2}\-[0-9]{2}\|");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;
  if (getResume != "")
  {
   int resumeInde66 = 0;
   int resumeInde6 = getResume.LastIndexOf("男");
   int resumeInde77 = getResume.LastIndexOf("女");
   if (resumeInde6 > resumeInde77)
   {
    resumeInde66 = resumeInde6;
   }
   else if (resumeInde77 > resumeInde6)
   {
    resumeInde66 = resumeInde77;
   }
   if (resumeInde66 != 0)
   {
    getsex = getResume.Substring(resumeInde66 + 1, getResume.Length - resumeInde66 - 1).Replace("男", "").Replace("女", "").Replace("|", "");
    getResume = getResume.Substring(0, resumeInde66);
    // When the match begins inside 简历, as in 历张三男|…, the three-character name loses its leading 历
    // and becomes 张三.
    if (getResume.Length == 3 && getResume.Substring(0, 1) == "历")
    {
     getResume = getResume.Substring(1, 2);
    }
   }
  }
 }

 // From here on getsex carries the birth-date or age text. If 出生日期： is present, the value is the
 // text up to the next recorded label with colons removed. When a later label is far away and the
 // text exceeds 20 characters, only the first 5 are kept. This overrides a date found by the name
 // pattern above.
 int allObjectLibraryIndex = 0;
 if (index26 > 0)
 {
  allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index26 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000)
  {
   getsex = getTxt.Substring(index26 + strType_Jlly_birthday.Length, allObjectLibraryIndex - index26 - strType_Jlly_birthday.Length).Replace("：", "").Replace(":", "");
   if (getsex.Length > 20)
   {
    getsex = getsex.Substring(0, 5);
   }
  }
 }
 // Birth-date fallbacks, in order: getBirthChinahr on the text, then the NN岁 age from the bracket
 // match, then 出生日期： with a year and month in the HTML, then any 1xxx.xx date in the HTML such as
 // 1988.07.
 if (getsex.Trim() == "")
 {
  getsex = getBase.getBirthChinahr(getTxt);
 }
 if (getResume1 != "" && getsex == "")
 {
  newreg_last = new Regex(@"[0-9]{2}岁");
  m_last = newreg_last.Match(getResume1);
  gc_last = m_last.Groups;
  getsex = gc_last[0].Value;
 }
 // In this pattern the dot matches any character, so both 出生日期：1988-7 and 1988.07 qualify. The
 // label is removed and the rest passes through parsehtml.
 if (getsex == "" || getsex == null)
 {
  rr = @"出生日期：\d{4}.\d{1,2}";
  rr1 = @"出生日期：";
  Regex newreg = new Regex(rr);
  Match m = newreg.Match(sourceHtml);
  GroupCollection gc = m.Groups;
  getsex = gc[0].Value;
  getsex = getsex.Replace(rr1, "");
  getsex = cl.parsehtml(getsex);
 }
 if (getsex.Trim() == "")
 {
  newreg_last = new Regex(@"[1][0-9]{3}\.[0-9]{2}");
  m_last = newreg_last.Match(sourceHtml);
  gc_last = m_last.Groups;
  getsex = gc_last[0].Value;
 }
 else if (getsex.Trim().Length > 20)
 {
  int resumeInde1 = getsex.IndexOf("|");
  if (resumeInde1 > 0)
  {
   getsex = getsex.Substring(0, resumeInde1);
  }
  else
  {
   newreg_last = new Regex(@"[1][0-9]{3}\.[0-9]{2}|[1][0-9]{3}\.[0-9]{1}");
   m_last = newreg_last.Match(getsex);
   gc_last = m_last.Groups;
   getsex = gc_last[0].Value;
  }
 }
 string semail = getBase.getEmail(getTxt);
 int resumeInde2;
 int resumeInde3;
 if (semail != "")
 {
  semail = semail.ToLower().Replace(".comm", ".com");
  if (semail.IndexOf("e-mail") >= 0)
  {
   resumeInde2 = semail.IndexOf("e-mail");
   semail = semail.Substring(resumeInde2 + 6, semail.Length - resumeInde2 - 6);
  }
  else if (semail.IndexOf("电子邮件") >= 0)
  {
   resumeInde3 = semail.IndexOf("电子邮件");
   semail = semail.Substring(resumeInde3 + 4, semail.Length - resumeInde3 - 4);
  }
  int resumeInde4 = 0;
  resumeInde4 = semail.IndexOf("工作经历");
  if (resumeInde4 > 0)
  {
   semail = semail.Substring(0, resumeInde4);
  }
 }
 // The duplicate check runs only when the caller sets blSameCV, and it matches on email alone.
 // isnull(active,1)=1 treats rows with no active value as active. A hit sets both fields and
 // returns true before anything is inserted.
 LsDataAccess.TDataAccess c3 = new LsDataAccess.TDataAccess();
 string sqlx11 = "";
 if (blSameCV && semail.Trim() != "")
 {
  sqlx11 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + semail.Replace("'","''") + "'";
  object ids = c3.ExecuteScalar(sqlx11);
  if (ids != null)
  {
   SameResume = true;
   SameResumeID = int.Parse(ids.ToString());
   return true;
  }
 }
 // First phone attempt: the text between 手机： and the next label, with colons removed. More than 20
 // characters is narrowed to the first mobile number inside it, or to empty when there is none.
 string sphone = "";
 int allObjectLibraryIndex1 = 0;
 if (index23 > 0 && index24 > 0 && index24 > index23)
 {
  allObjectLibraryIndex1 = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index23 && item.Index < allObjectLibraryIndex1)
   {
    allObjectLibraryIndex1 = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex1 != 1000000)
  {
   sphone = getTxt.Substring(index23 + strType_phone.Length, allObjectLibraryIndex1 - index23 - strType_phone.Length).Replace("：", "").Replace(":", "");
   if (sphone.Length > 20)
   {
     sphone = GetphoneChinaHR(sphone);
   }
  }
 }
 // Fallbacks, in order: 手机： with a bare number, then 手机： with a prefix, then a plain mobile number
 // from the pipe-segment position onward, then anywhere in the text.
 if (sphone.Trim() == "")
 {
  sphone = GetphoneChinaHRMobile(getTxt);
 }
 if (sphone.Trim() == "")
 {
  sphone = GetphoneChinaHRMobile1(getTxt);
 }
 if (sphone.Trim() == "")
 {
  // The pipe-segment start is used only when it is past 0 and 所属行业： is absent or at position 0;
  // otherwise the HTML is searched instead.
  if (firstPhoneIndex > 0 && getTxt.Length > firstPhoneIndex && index15 < 1)
  {
   sphone = GetphoneChinaHR(getTxt.Substring(firstPhoneIndex, getTxt.Length - firstPhoneIndex));
  }
  else
  {
   sphone = GetphoneChinaHR(sourceHtml);
  }
 }
 if(sphone.Trim() == "")
 {
  sphone = GetphoneChinaHR(getTxt);
 }
 string strgetText = "";


 // The parse time, formatted yyyy-MM-dd HH:mm:ss, goes into A0117 and is separate from RDate,
 // which comes from getDate.
 DateTime time1 = DateTime.Now;
 string gettime1 = time1.ToString("yyyy-MM-dd HH:mm:ss");

 string xueli = "";
 if (firstR.Length > 4)
 {
  xueli = getBase.getXueLiForChinaHr(firstR);
 }
 else
 {
  // getXueLiForChinaHr reads the education level from the whole text. An empty or 未填写 result falls
  // back to getXueLiWgx2, and | and \ are stripped before the value reaches A0124.
  xueli = getBase.getXueLiForChinaHr(getTxt);
  if (xueli == "" || xueli == "未填写")
  {
   xueli = getBase.getXueLiWgx2(getTxt);
  }
  xueli = xueli.Replace("|", "");
  xueli = xueli.Replace("\\", "");
 }

 // youxiao becomes A0112. It is first taken from a |level|place item such as |本科|上海, keeping only
 // the last two characters, which gives 上海.
 string youxiao = "";
 newreg_last = new Regex(@"\|[本科硕大专士中高技初]{2}\|[一-龥]{2}");
 m_last = newreg_last.Match(getTxt);
 gc_last = m_last.Groups;
 youxiao = gc_last[0].Value;
 if (youxiao.Trim() != "")
 {
  youxiao = youxiao.Substring(youxiao.Length - 2, 2);
 }
 // Otherwise it is the text after 工作地点： up to the next label, cut to its first two characters.
 if (youxiao == "" && index21 > 0)
 {
  allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index21 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000)
  {
   youxiao = getTxt.Substring(index21 + strType_Worklocation.Length, allObjectLibraryIndex - index21 - strType_Worklocation.Length).Replace("：", "").Replace(":", "");
   if (youxiao.Length > 2)
   {
    youxiao = youxiao.Substring(0, 2);
   }
  }
 }
 // As a last resort it is the text after 目前居住地：. This applies only when at least one character
 // lies before the next label, and a result longer than 11 characters is cut to 10.
 if (youxiao == "" && index29 > 0)
 {
  allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index29 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000 && allObjectLibraryIndex - index29 - strType_juzhu.Length > 0)
  {
   youxiao = getTxt.Substring(index29 + strType_juzhu.Length, allObjectLibraryIndex - index29 - strType_juzhu.Length).Replace("：", "").Replace(":", "");
   if (youxiao.Length > 11)
   {
    youxiao = youxiao.Substring(0, 10);
   }
  }
 }


 // Household registration goes to A0111. With 户口所在地：上海|, the text up to the next | is taken after
 // removing the label and colon, which gives 上海. A value over 20 characters keeps only its first
 // 2.
 string housing = "";
 int housingIndex = getTxt.IndexOf("户口所在地");
 if (housingIndex > 0)
 {
  int houOwnIndex = getTxt.IndexOf("|", housingIndex);
  if (houOwnIndex > 0)
  {
   housing = getTxt.Substring(housingIndex, houOwnIndex - housingIndex).Replace("户口所在地", "").Replace("：", "");
   if (housing.Length > 20)
   {
    housing = housing.Substring(0, 2);
   }
  }
  else
  {

   // Without a later |, the three characters after the label are taken and the colon is removed.
   // 户口所在地：自我评价 would then give 自我, and 自我 and 政治 are blanked for that reason.
   housing = getTxt.Substring(housingIndex + "户口所在地".Length, 3).Replace("：", "");
   if (housing == "自我" || housing == "政治")
   {
    housing = "";
   }
  }
 }


 string WorkYear = "";
 if (firstR.Length >4)
 {
   newreg_last = new Regex(@"\d{1,2}年[工作经验]{0,4}\|");
   m_last = newreg_last.Match(firstR);
   gc_last = m_last.Groups;
   WorkYear = gc_last[0].Value.Replace("|","");
 }
 else
 {
  // If the HTML contains 工作经验：, the text is searched for 工作经验： followed by one or two digits and
  // 年, and the label is removed, leaving a value such as 5年.
  string rr66 = "工作经验：";
  string rr67 = "工作经验：\\d{1,2}年";
  int resumeInd68 = getBase.GetMatchIndex(rr66, sourceHtml);
  if (resumeInd68 > 0)
  {
   Regex newreg5 = new Regex(rr67);
   Match m5 = newreg5.Match(getTxt);
   GroupCollection gc5 = m5.Groups;
   WorkYear = gc5[0].Value;
   WorkYear = WorkYear.Replace("工作经验：", "");
  }
  
  // Fixed phrases are tried in list order and the first one found wins. 11 to 13 are checked
  // before 1 to 3 because 1年工作经验 also occurs inside 11年工作经验.
  if (WorkYear == "")
  {
   string str1 = "1年工作经验";
   string str2 = "2年工作经验";
   string str3 = "3年工作经验";
   string str4 = "4年工作经验";
   string str5 = "5年工作经验";
   string str6 = "6年工作经验";
   string str7 = "7年工作经验";
   string str8 = "8年工作经验";
   string str9 = "9年工作经验";
   string str10 = "10年工作经验";
   string str22 = "15年工作经验";
   string str23 = "20年工作经验";
   string str24 = "25年工作经验";
   string str25 = "30年工作经验";
   string str17 = "11年工作经验";
   string str16 = "12年工作经验";
   string str15 = "13年工作经验";
   foreach (string s in new string[] { str17, str16, str15, str1, str2, str3, str4, str5, str6, str7, str8, str9, str10, str22, str23, str24, str25 })
   {
    if (getBase.GetMatchIndex(s.ToString(), getTxt) >= 0)
    {
     WorkYear = s.Trim().ToString();
     break;
    }
   }
   // When no year count appears, descriptive phrases such as 应届毕业生 or 三年以上 are taken as they
   // stand.
   if (WorkYear == "")
   {
    string str1x = "在读学生";
    string str2x = "应届毕业生";
    string str3x = "一年以上";
    string str4x = "二年以上";
    string str5x = "三年以上";
    string str6x = "五年以上";
    string str7x = "八年以上";
    string str8x = "十年以上";
    string str9x = "两年以下";
    foreach (string s in new string[] { str1x, str2x, str3x, str4x, str5x, str6x, str7x, str8x, str9x })
    {
     if (getBase.GetMatchIndex(s.ToString(), getTxt) >= 0)
     {
      WorkYear = s.Trim().ToString();
      break;
     }
    }
   }
  }
 }


 // expectCity is inserted empty. The follow-up update writes A0201 from the work-experience text
 // instead.
 string expectCity = "";
 string ss77 = "期望工作地区：";
 int rrrr = getBase.GetMatchIndex(ss77, getTxt);
 // A0202 receives the first two characters after 期望工作地区：.
 string strMoneyType = "";
 if (rrrr > 0)
 {
  strMoneyType = getTxt.Substring(rrrr + ss77.Length, 2);
 }


 // . stops at line breaks, so the match runs from 期望薪水 to the last 元目 on the same line, and the
 // 期望薪水： label is then removed from it.
 string strMoney2 = "期望薪水.*\\d{1,10}元目";

 string ss7 = "期望薪水：";
 string strMoney = "";
 int rrrr2 = getBase.GetMatchIndex(ss7, getTxt);
 if (rrrr2 > 0)
 {
  Regex newreg5 = new Regex(strMoney2);
  Match m5 = newreg5.Match(getTxt);
  GroupCollection gc5 = m5.Groups;
  string qx = gc5[0].Value;
  strMoney = qx.Replace("目", "");
  strMoney = qx.Replace("期望薪水：", "");
 }
 // An empty result, or one over 100 characters, falls back to the text between 期望薪水 and the next
 // label with colons removed. Any result over 30 characters is then cut to 29.
 if (strMoney.Trim() == "" || strMoney.Length > 100)
 {

  if (index5 > 0)
  {
   allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index5 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    strMoney = getTxt.Substring(index5 + strType_Grzp_Salary.Length, allObjectLibraryIndex - index5 - strType_Grzp_Salary.Length).Replace("：", "").Replace(":", "");
   }
  }
 }
 if (strMoney.Length > 30)
 {
  strMoney = strMoney.Substring(0, 29);
 }



 string desIndustry = "";
 if (index6 > 0)
 {
  allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index6 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000)
  {
   desIndustry = getTxt.Substring(index6 + strType_Grzp_CurSalary.Length, allObjectLibraryIndex - index6 - strType_Grzp_CurSalary.Length).Replace("：", "").Replace(":", "");
   if (desIndustry.Length > 20)
   {
    desIndustry = desIndustry.Substring(0, 10);
   }
  }
 }

 // When 所属行业： is present, name (stored in A0203) is the industry text up to the next label, with
 // colons and pipes removed and the value trimmed.
 string name = "";
 string nation = "";
 string post = "";
 string strF4 = "";
 if (index15 > 0)
 {
   allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index15 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000)
  {
   name = getTxt.Substring(index15 + strType_Grzp_Industry2.Length, allObjectLibraryIndex - index15 - strType_Grzp_Industry2.Length).Replace("：", "").Replace(":", "").Replace("|","").Trim();
  }
  if (name != "")
  {
   // The condition is reversed: it finds a bm_a0203_Find row whose mc0000 text occurs inside the
   // extracted value. ExecuteScalar gives null for no row and DBNull for a null column, and both
   // leave nation empty.
   sqlx11 = "select bm0000 from bm_a0203_Find where '" + SqlText(name) + "' like '%'+mc0000+'%'";
   object getNation = c3.ExecuteScalar(sqlx11);
   if (!Convert.IsDBNull(getNation) && getNation != null)
   {
    nation = getNation.ToString();
   }
  }

  // When 工作地点： follows the label after 所属行业：, and 工作性质： follows 工作地点：, firstR takes the text
  // between them. Only the part after the last 月 is kept, and -至今 is removed, so …2018年3月-至今销售经理
  // gives 销售经理.
  if (allObjectLibraryIndex > 0 && index21 > allObjectLibraryIndex && index22 > index21)
  {
   firstR = getTxt.Substring(allObjectLibraryIndex, index21 - allObjectLibraryIndex);
   int resumeDate = firstR.LastIndexOf("月");
   if (resumeDate > 0)
   {
    firstR = firstR.Substring(resumeDate + 1, firstR.Length - resumeDate - 1).Replace("-至今", "");
   }
  }
  // post (A0204) is the text after 职位类别： up to the next label, with colons and pipes removed.
  if (index16 > 0)
  {
   allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index16 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    post = getTxt.Substring(index16 + strType_Grzp_Post.Length, allObjectLibraryIndex - index16 - strType_Grzp_Post.Length).Replace("：", "").Replace(":", "").Replace("|", "");
   }
  }
  
  // index12 moves to the last 工作经验 before 所属行业：, so the ct text read after the insert starts
  // there. When none exists, index12 is -1 and ct stays empty.
  index12 = getTxt.Substring(0, index15).LastIndexOf("工作经验");
 }
 else
 {
  // Without 所属行业：, name and post come from 期望从事行业 and 期望从事职业 instead. post is cut to 499
  // characters when its trimmed length exceeds that.
  if (index7 > 0)
  {
   allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index7 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    name = getTxt.Substring(index7 + strType_Grzp_ExpectIndustry.Length, allObjectLibraryIndex - index7 - strType_Grzp_ExpectIndustry.Length).Replace("：", "").Replace(":", "");
   }
  }
  if (index8 > 0)
  {
   allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index8 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    post = getTxt.Substring(index8 + strType_Grzp_ExpectProfession.Length, allObjectLibraryIndex - index8 - strType_Grzp_ExpectProfession.Length).Replace("：", "").Replace(":", "");
    if (post.Trim().Length > 499)
    {
     post = post.Substring(0, 499);
    }
   }
  }
 }

 // If firstR is still empty, it is filled from |职位： up to the next label, with colons and pipes
 // removed. A trimmed length over 30 is cut to 25.
 if (firstR == "" && index32 > 0)
 {
  allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index32 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000)
  {
   firstR = getTxt.Substring(index32 + strType_学历2.Length, allObjectLibraryIndex - index32 - strType_学历2.Length).Replace("：", "").Replace(":", "").Replace("|", "");
   if (firstR.Trim().Length > 30)
   {
    firstR = firstR.Substring(0, 25);
   }
  }
 }

 string ds = "";
 ds = getUser;
 // An empty getDate means now. Otherwise it is parsed with Convert.ToDateTime under the current
 // culture and rewritten in yyyy-MM-dd HH:mm:ss. This runs outside any try, so a date that cannot
 // be parsed throws to the caller.
 if (getDate == "")
 {
  DateTime timex = DateTime.Now;
  getDate = timex.ToString("yyyy-MM-dd HH:mm:ss");
 }
 else
 {
  DateTime timex = Convert.ToDateTime(getDate);
  getDate = timex.ToString("yyyy-MM-dd HH:mm:ss");
 }
 // A0203 is limited to 58 characters once the value exceeds 60.
 if (name.Length > 60)
 {
  name = name.Substring(0, 58);
 }

 // The first 16 values, in sqlx11, line up with A0101 through CreUser. The remaining six follow in
 // the order subject, RDate, A0206, A0112, F4 and A02031. Column names and values must stay in the
 // same order.
 string ZPRdr = "";
 sqlx11 = "";
 sqlx11 = "'" + SqlText(getResume) + "','" + SqlText(tempResume) + "','" + SqlText(getsex) + "','" + SqlText(semail) + "','" + SqlText(sphone) + "'";
 sqlx11 = sqlx11 + ",'" + SqlText(strgetText) + "'";
 sqlx11 = sqlx11 + ",'" + gettime1 + "','" + SqlText(xueli) + "','" + SqlText(housing) + "','" + SqlText(WorkYear) + "'";
 sqlx11 = sqlx11 + ",'" + SqlText(name) + "','" + SqlText(post) + "','" + SqlText(expectCity) + "','" + SqlText(strMoneyType) + "','" + SqlText(strMoney) + "','" + SqlText(ds) + "'";
 ZPRdr = "insert into ZPResumeInfo(A0101,A0102,A0103,A0122,A0118,A0116,A0117,A0124,A0111,A0104,A0203,A0204,A0201,A0202,A0205,CreUser,subject,RDate,A0206,A0112,F4,A02031)";
 ZPRdr += " values(" + sqlx11 + ",'" + getSubject.Replace("'", "''") + "','" + SqlText(getDate) + "','" + SqlText(firstR.Trim()) + "','" + SqlText(youxiao) + "','" + SqlText(strF4) + "','" + SqlText(nation) + "')";//insert的数据

 try
 {
  LsDataAccess.TDataAccess c1 = new LsDataAccess.TDataAccess();
  // Appending select @@IDentity turns the insert into a batch whose scalar result is the identity
  // of the row just added.
  ZPRdr = ZPRdr + "; select @@IDentity";

  // A null result gives false. An exception from the insert is caught below and also gives false.
  object iid = c1.ExecuteScalar(ZPRdr);
  if (iid != null)
  {
   b = true;


   #region 信息存档
   // Everything from here runs only after the row exists, inside its own try. Any failure is
   // swallowed, and the method still returns true.
   try
   {
    string ZPRwname = "基本资料";                            //基本资料
    string ZPRwname0 = "自我评价/职业目标";
    string ZPRwname1 = "职业概况/求职意向";                              //职业概况/求职意向
    string ZPRwname2 = "教育背景";                              //教育背景
    string ZPRwname3 = "教育培训";                              //教育培训
    string ZPRwname4 = "IT技能";                                //IT技能
    string ZPRwname5 = "职业技能与特长";                              //职业技能与特长
    string ZPRwname6 = "附件简历";
    string ZPRwname7 = "语言及方言";                              //语言及方言
    string ZPRwname8 = "粘贴简历";                            //粘贴简历
    string ZPRwname9 = "附件简历";                        //附件简历
    string ZPRwname10 = "项目管理经验";                            //项目管理经验
    string ZPRwname11 = "培训经历";                            //培训经历
    string ZPRwname12 = "在校期间信息";                            //在校期间信息
    string ZPRwname13 = "兴趣爱好";                            //兴趣爱好
    string ZPRwname14 = "EnglishResume";
    string ZPRwname15 = "外语及方言";
    string ZPRwname16 = "外语/方言";
    string ZPRwzt = "";
    int ZPRindex = -1;
    int ZPRindex0 = -1;
    int ZPRindex1 = -1;
    int ZPRindex2 = -1;
    int ZPRindex3 = -1;
    int ZPRindex4 = -1;
    int ZPRindex5 = -1;
    int ZPRindex6 = -1;
    int ZPRindex7 = -1;
    int ZPRindex8 = -1;
    int ZPRindex9 = -1;
    int ZPRindex10 = -1;
    int ZPRindex11 = -1;
    int ZPRindex12 = -1;
    int ZPRindex13 = -1;
    int ZPRindex14 = -1;
    int ZPRindex15 = -1;
    int ZPRindex16 = -1;
    // arrFlag is rebuilt with section headings only, so f3 and ct below end at the next heading
    // rather than at a field label.
    arrFlag = new ArrayList();
    ZPRindex = getBase.GetMatchIndex(ZPRwname, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex, ZPRwname));
    ZPRindex0 = getBase.GetMatchIndex(ZPRwname0, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex0, ZPRwname0));
    ZPRindex1 = getBase.GetMatchIndex(ZPRwname1, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex1, ZPRwname1));
    ZPRindex2 = getBase.GetMatchIndex(ZPRwname2, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex2, ZPRwname2));
    ZPRindex11 = getBase.GetMatchIndex(ZPRwname3, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex11, ZPRwname3));
    ZPRindex3 = getBase.GetMatchIndex(ZPRwname4, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex3, ZPRwname4));
    ZPRindex4 = getBase.GetMatchIndex(ZPRwname5, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex4, ZPRwname5));
    ZPRindex5 = getBase.GetMatchIndex(ZPRwname6, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex5, ZPRwname6));
    ZPRindex6 = getBase.GetMatchIndex(ZPRwname7, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex6, ZPRwname7));
    ZPRindex7 = getBase.GetMatchIndex(ZPRwname8, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex7, ZPRwname8));
    ZPRindex8 = getBase.GetMatchIndex(ZPRwname9, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex8, ZPRwname9));
    ZPRindex9 = getBase.GetMatchIndex(ZPRwname10, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex9, ZPRwname10));
    ZPRindex10 = getBase.GetMatchIndex(ZPRwname11, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex10, ZPRwname11));
    ZPRindex12 = getBase.GetMatchIndex(ZPRwname12, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex12, ZPRwname12));
    ZPRindex13 = getBase.GetMatchIndex(ZPRwname13, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex13, ZPRwname13));
    ZPRindex14 = getBase.GetMatchIndex(ZPRwname14, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex14, ZPRwname14));
    ZPRindex15 = getBase.GetMatchIndex(ZPRwname15, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex15, ZPRwname15));
    ZPRindex16 = getBase.GetMatchIndex(ZPRwname16, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex16, ZPRwname16));

    string f3 = "";
    string ct = "";
    string hopeind = "";
    // GetF2 supplies F2. A result longer than 20 characters is cut to its first 8.
    hopeind = getBase.GetF2(getTxt);
    if (hopeind.Length > 20)
    {
     hopeind = hopeind.Substring(0, 8);
    }
    // f3 is the education text from 教育背景, or from 教育培训 when that heading is absent, up to the next
    // heading. It is written to A0110 through @strF3.
    if (ZPRindex2 > 0)    //教育背景
    {
      allObjectLibraryIndex = 1000000;
     foreach (FlagItem item in arrFlag)
     {
      if (item.Index > ZPRindex2 && item.Index < allObjectLibraryIndex)
      {
       allObjectLibraryIndex = item.Index;
       string str = item.Value;
      }
     }
     // With no later heading, f3 takes the rest of the text and is cut to 400 characters.
     if (allObjectLibraryIndex != 1000000 && allObjectLibraryIndex - ZPRindex2 - ZPRwname2.Length < getTxt.Length)
     {
      f3 = getTxt.Substring(ZPRindex2 + ZPRwname2.Length, allObjectLibraryIndex - ZPRindex2 - ZPRwname2.Length);
     }
     else if (allObjectLibraryIndex == 1000000)
     {
      f3 = getTxt.Substring(ZPRindex2 + ZPRwname2.Length, getTxt.Length - ZPRindex2 - ZPRwname2.Length);
      if (f3.Length > 400)
      {
       f3 = f3.Substring(0, 400);
      }
     }
    }
    else if (ZPRindex11 > 0)
    {
      allObjectLibraryIndex = 1000000;
     foreach (FlagItem item in arrFlag)
     {
      if (item.Index > ZPRindex11 && item.Index < allObjectLibraryIndex)
      {
       allObjectLibraryIndex = item.Index;
       string str = item.Value;
      }
     }
     if (allObjectLibraryIndex != 1000000 && allObjectLibraryIndex - ZPRindex11 - ZPRwname3.Length < getTxt.Length)
     {
      f3 = getTxt.Substring(ZPRindex11 + ZPRwname3.Length, allObjectLibraryIndex - ZPRindex11 - ZPRwname3.Length);
     }
     else if (allObjectLibraryIndex == 1000000)
     {
      f3 = getTxt.Substring(ZPRindex11 + ZPRwname3.Length, getTxt.Length - ZPRindex11 - ZPRwname3.Length);
      if (f3.Length > 400)
      {
       f3 = f3.Substring(0, 400);
      }
     }
    }

    // ct is the work-experience text from index12 to the next heading, with apostrophes doubled.
    // It goes into F1 through @strF2 after each apostrophe is replaced with ’.
    if (index12 > 0)
    {
      allObjectLibraryIndex = 1000000;
     foreach (FlagItem item in arrFlag)
     {
      if (item.Index > index12 && item.Index < allObjectLibraryIndex)
      {
       allObjectLibraryIndex = item.Index;
       string str = item.Value;
      }
     }
     if (allObjectLibraryIndex != 1000000 && allObjectLibraryIndex - index12 - gzjy.Length < getTxt.Length)
     {
      ct = getTxt.Substring(index12 + gzjy.Length, allObjectLibraryIndex - index12 - gzjy.Length).Replace("'", "''");
     }
    }
    // GetBeginWorkYearForBZ derives the A0201 value from ct; when ct is empty, A0201 is updated to
    // empty.
    if (ct.Trim() != "")
    {
     expectCity = getBase.GetBeginWorkYearForBZ(ct);
    }
    // strF4 is still empty here, so GetF4ForChinaHR1 is tried first and GetF4ForChinaHR is used if
    // that returns nothing.
    if (strF4.Trim() == "")
    {
     strF4 = getBase.GetF4ForChinaHR1(getTxt);
    }
    if (strF4.Trim() == "")
    {
     strF4 = getBase.GetF4ForChinaHR(getTxt);
    }
    // The row's own ID is also written into A0125. f3 and ct travel as command parameters, while
    // the other values are quoted inline.
    rr = @"update ZPResumeInfo set F4='" + strF4.Replace("'", "''") + "',A0125='" + iid.ToString() + "',A0201='" + SqlText(expectCity) + "',A0110=@strF3,F1=@strF2,F2='" + SqlText(hopeind) + "' where ID=" + iid.ToString();
    SqlCommand cmd = new SqlCommand(rr);
    SqlParameter sp = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
    sp.Value = ct.Replace("'", "’");
    cmd.Parameters.AddWithValue("@strF3", f3);
    c1.ExecuteNonQuery(cmd);
    //原文保存至zpresumeinfo_3这个表中
    rr = @"  insert into ZPResumeInfo_3 (ResumeID,Content) values (" + iid.ToString() + ",'" + ClearHtml.parsehtmlHaveSpace(sourceHtml).Replace("'", "''") + "$$$" + getResume.Replace("'", "’") + "$$$" + semail.Replace("'", "’") + "$$$')";
    // The Content value stores the text of the HTML from parsehtmlHaveSpace, the name and the
    // email, each followed by $$$.
    c1.ExecuteNonQuery(rr);
   }
   catch (Exception e)
   {
   }
   #endregion

   #region 存入详细信息
   // FlagFoxmailResumeAnanly parses the same input again into work and education lists and
   // personal fields. Its returned ID is used only to look up the CV source.
   try
   {
    FlagFoxmailResumeAnanly analy = new FlagFoxmailResumeAnanly();
    int ResumeIDzp = analy.AnanlyResumeForNewWWW(sourceHtml, getTxt, getUser.ToString(), getSubject,true,true);
    string getCV = PribeTor.GetBaseInfo.GetCVSource(ResumeIDzp);
    

    #region 工作经历
    string cmpWork = "";
    string titleJL = "";
    // Each job becomes one zpresumework row, and all rows are sent as a single batch after the
    // loop.
    if (analy.alWork != null)
    {
     if (analy.alWork.Count > 0)
     {
      string sqlx = "";
      foreach (TWork wk in analy.alWork)
      {
       try
       {
        int ff = 0;
        // The start date is normalised by turning /, ., 年 and 月 into hyphens and removing 至. For
        // example, 2010年3月 becomes 2010-3- and 2010.03 becomes 2010-03.
        string zzzwzt = wk.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
        string zzzwzt2 = wk.strEnd;
        // A leading hyphen is dropped from end dates longer than three characters, so -2012.05
        // becomes 2012-05.
        if (zzzwzt2.IndexOf("-") == 0 && zzzwzt2.Length > 3)
        {
         zzzwzt2 = zzzwzt2.Substring(1, zzzwzt2.Length - 1);
        }
        zzzwzt2 = zzzwzt2.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
        // An end containing 至 or 今, as in 至今, marks the current job: YearE is left empty and IsCur
        // is 1.
        if (wk.strEnd.IndexOf("至") >= 0 || wk.strEnd.IndexOf("今") >= 0)
        {
         zzzwzt2 = "";
         ff = 1;
        }
        // getResume and name are reused for each job's title and company. The main row and the
        // archive already received the earlier values, so only the work rows see these.
        getResume = wk.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
        string strgetText1 = wk.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
        string zzzzbs = wk.strCompany;
        // A company name longer than 99 characters is cut to 80.
        if (zzzzbs.Length > 99)
        {
         zzzzbs = zzzzbs.Substring(0, 80);
        }
        name = zzzzbs.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
        // The first job's company and title are kept; they are written to F4 and A0206 of the main
        // row below.
        if (cmpWork.Trim() == "")
        {
         cmpWork = name;
        }
        if (titleJL.Trim() == "")
        {
         titleJL = getResume;
        }

        // strType_Grzp serves only as a temporary copy of the batch so far. A job whose fields
        // throw is skipped without losing the inserts already added to sqlx.
        strType_Grzp = sqlx;
        sqlx = strType_Grzp + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" + iid.ToString() + ",'" + SqlText(zzzwzt) + "','" + SqlText(zzzwzt2) + "','" + name.Replace("'", "''") + "','" + getResume.Replace("'", "''") + "','" + strgetText1.Replace("'", "''") + "'," + ff.ToString() + ") ";
       }
       catch (Exception eee)
       {
       }

      }
      if (sqlx.Trim() != "")
      {
       c1.ExecuteNonQuery(sqlx);
      }

     }
    }
    #endregion
    #region 教育背景
    // xx0 and xx00 hold the school and major that are later written to the main row.
    string xx0 = "";
    string xx00 = "";
    try
    {
     string sqlx = "";
     if (analy.alEducation != null)
     {
      if (analy.alEducation.Count > 0)
      {
       foreach (TWork wk in analy.alEducation)
       {
        if (xx0 == "")
        {
         xx0 = wk.strCompany;
         xx00 = wk.strDept;
        }
        else
        {
         // A later entry replaces the first one only when its degree text is 大专 or 本科, so the last
         // such entry wins. Entries 高中, 本科, 硕士 leave the 本科 school.
         if (wk.strTitle == "大专" || wk.strTitle == "本科")
         {
          xx0 = wk.strCompany;
          xx00 = wk.strDept;
         }
        }
        strType_Grzp = sqlx;
        sqlx = strType_Grzp + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (" + iid.ToString() + ",'" + SqlText(wk.strBegin) + "','" + SqlText(wk.strEnd) + "','" + wk.strCompany.Replace("'", "''") + "','" + wk.strDept.Replace("'", "''") + "','" + wk.strTitle.Replace("'", "''") + "','" + wk.strDetail.Replace("'", "''") + "')";
       }
       if (sqlx != "")
       {
        c1.ExecuteNonQuery(sqlx);
       }
      }
     }
    }
    catch (Exception e)
    {
    }
    #endregion
    #region 个人情况
    // This update runs last, so its values override earlier ones. A0110 replaces the education
    // text written through @strF3, and PX1 takes PPX1.
    string sqlxx = "";
    string PjuzhuAdd = analy.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
    string Pemail = analy.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
    sqlxx = "update zpresumeinfo set A0110='" + PjuzhuAdd.Replace("'", "''") + "',PX1='" + Pemail.Replace("'", "''") + "'";
    // F4 and A0206 take the first job's company and title when present, replacing the GetF4 value
    // and firstR. Question marks are removed.
    if (cmpWork.Trim() != "")
    {
     sqlxx += ",F4='" + cmpWork.Replace("'", "''").Replace("?", "") + "'";
    }
    if (titleJL.Trim() != "")
    {
     sqlxx += ",A0206='" + titleJL.Replace("'", "''").Replace("?", "") + "'";
    }
    if (analy.Pusernamejob.Trim() != "")
    {
     sqlxx += ",A0101='" + analy.Pusernamejob.Replace("'", "''") + "'";
    }
    // When youxiao found nothing, the analyser's PjuzhuAdd is used as it stands. Otherwise a
    // non-blank PjuzhuAdd replaces A0112 after FormatCity.
    if (youxiao.Trim() == "" && analy.PjuzhuAdd != "")//此处修正分析的现居住地代替期望工作地区
    {
     sqlxx += ",A0112='" + analy.PjuzhuAdd.Replace("'", "''").Replace("?", "") + "'";
    }
    else if (analy.PjuzhuAdd.Trim() != "")
    {
     sqlxx += ",A0112='" + getBase.FormatCity(analy.PjuzhuAdd).Replace("'", "''") + "'";
    }
    if (analy.Pemail.Trim() != "")
    {
     sqlxx += ",A0122='" + analy.Pemail.Replace("'", "''") + "'";
    }
    // A0101 and A0122 are overwritten only when the analyser returned non-blank values, and
    // CVSource only when GetCVSource found one.
    if (getCV.Trim() != "")
    {
     sqlxx += ",CVSource='" + SqlText(getCV) + "'";
    }
    sqlxx = sqlxx + " where id=" + iid.ToString();
    c1.ExecuteNonQuery(sqlxx);
    // School and Major are written only when both are non-blank.
    if (xx0.Trim() != "" && xx00.Trim() != "")
    {
     sqlxx = "update zpresumeinfo set School='" + xx0.Replace("'", "''") + "',Major='" + xx00.Replace("'", "''") + "' where ID=" + iid.ToString();
     c1.ExecuteNonQuery(sqlxx);
    }
    #endregion


   }
   catch (Exception ed)
   {
   }
   #endregion
  }
  else
  {
   b = false;
  }
 }
 catch
 {
  b = false;
 }
 return b;
}
/// <summary>
/// Variant that also records MessageID and ResumeName (A0123) and always runs a duplicate check. It
/// records fewer labels, reads a birth month and city from a compact name line, and adds no work or
/// education rows. Its date handling, exception rules and return values are the same as in the
/// other overload.
/// </summary>
public bool GetBaseInfo(string sourceHtml, string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
{
 bool b = false;
 GetBaseInfo getBase = new GetBaseInfo();
 ClearHtml cl = new ClearHtml();
 string firstR = "";
 // Same four-segment pattern as in the first overload, except that the first segment does not
 // allow digits.
 Regex newreg_last = new Regex(@"\|[一-龥,·,:,：,\.,（,）,\-,A-Z]+\|[一-龥,·,0-9]+\|[一-龥,·,0-9,A-Z]+\|[一-龥,·,0-9]{2}");
 Match m_last = newreg_last.Match(getTxt);
 GroupCollection gc_last = m_last.Groups;
 int firstPhoneIndex = gc_last[0].Index;

 string rr = "男";
 string rr1 = "女";
 int ss = getBase.GetMatchIndex(rr, getTxt);
 int ss1 = getBase.GetMatchIndex(rr1, getTxt);
 string tempResume = "";
 if (ss > 0 && ss1 == -1)
 {
  tempResume = rr;
 }
 else if (ss1 > 0 && ss == -1)
 {
  tempResume = rr1;
 }
 else if (ss != -1 && ss1 != -1 && ss < ss1)
 {
  tempResume = "男";
 }
 else if (ss != -1 && ss1 != -1 && ss1 < ss)
 {
  tempResume = "女";
 }

 // Only the job-intention and work-section labels are recorded here. Personal labels such as 手机：
 // and 出生日期： are absent, so fields that would have ended at them run on to the next recorded
 // label.
 ArrayList arrFlag = new ArrayList();
 string strType_Grzp = "职业概况/求职意向";
 string strType_Grzp_Industry = "现从事行业";
 string strType_Grzp_Profession = "现从事职业";
 string strType_Grzp_Level = "现职位级别";
 string strType_Grzp_Salary = "期望薪水";
 string strType_Grzp_CurSalary = "目前薪水";
 string strType_Grzp_ExpectIndustry = "期望从事行业";
 string strType_Grzp_ExpectProfession = "期望从事职业";
 string strType_Grzp_Nature = "期望工作性质";
 string strType_Grzp_Range = "期望工作地区";
 string strType_Grzp_ArriveTime = "到岗时间";
 string strHWGZJL = "海外工作经历";

 string gzjy = "工作经验";
 int index1 = getBase.GetMatchIndex(strType_Grzp, getTxt);
 arrFlag.Add(new FlagItem(index1, strType_Grzp));
 int index2 = getBase.GetMatchIndex(strType_Grzp_Industry, getTxt);
 arrFlag.Add(new FlagItem(index2, strType_Grzp_Industry));
 int index3 = getBase.GetMatchIndex(strType_Grzp_Profession, getTxt);
 arrFlag.Add(new FlagItem(index3, strType_Grzp_Profession));
 int index4 = getBase.GetMatchIndex(strType_Grzp_Level, getTxt);
 arrFlag.Add(new FlagItem(index4, strType_Grzp_Level));
 int index5 = getBase.GetMatchIndex(strType_Grzp_Salary, getTxt);
 arrFlag.Add(new FlagItem(index5, strType_Grzp_Salary));
 int index6 = getBase.GetMatchIndex(strType_Grzp_CurSalary, getTxt);
 arrFlag.Add(new FlagItem(index6, strType_Grzp_CurSalary));
 int index7 = getBase.GetMatchIndex(strType_Grzp_ExpectIndustry, getTxt);
 arrFlag.Add(new FlagItem(index7, strType_Grzp_ExpectIndustry));
 int index8 = getBase.GetMatchIndex(strType_Grzp_ExpectProfession, getTxt);
 arrFlag.Add(new FlagItem(index8, strType_Grzp_ExpectProfession));
 int index9 = getBase.GetMatchIndex(strType_Grzp_Nature, getTxt);
 arrFlag.Add(new FlagItem(index9, strType_Grzp_Nature));
 int index10 = getBase.GetMatchIndex(strType_Grzp_Range, getTxt);
 arrFlag.Add(new FlagItem(index10, strType_Grzp_Range));
 int index11 = getBase.GetMatchIndex(strType_Grzp_ArriveTime, getTxt);
 arrFlag.Add(new FlagItem(index11, strType_Grzp_ArriveTime));

 int index14 = getBase.GetMatchIndex(strHWGZJL, getTxt);
 arrFlag.Add(new FlagItem(index14, strHWGZJL));

 int index35 = getBase.GetMatchIndex(@"\d{4}[年./-]{1}\d{1,2}[月]{0,1}[-～至—]{1,2}\d{4}[年./-]{1}\d{1,2}[月]{0,1}", getTxt);
 int index12 = -1;
 if (index35 > 0)
 {
  index12 = getTxt.Substring(0, index35).LastIndexOf(gzjy);
 }
 if (index12 == -1)
 {
  index12 = getTxt.LastIndexOf(gzjy);
 }
 arrFlag.Add(new FlagItem(index12, gzjy));

 string strType_Grzp_Industry2 = "所属行业：";
 int index15 = getBase.GetMatchIndex(strType_Grzp_Industry2, getTxt);
 arrFlag.Add(new FlagItem(index15, strType_Grzp_Industry2));

 string strType_Grzp_Post = "职位类别：";
 int index16 = getBase.GetMatchIndex(strType_Grzp_Post, getTxt);
 arrFlag.Add(new FlagItem(index16, strType_Grzp_Post));

 string strType_Grzp_Job = "职位级别：";
 int index17 = getBase.GetMatchIndex(strType_Grzp_Job, getTxt);
 arrFlag.Add(new FlagItem(index17, strType_Grzp_Job));

 string strType_Grzp_Svday = "公司性质：";
 int index18 = getBase.GetMatchIndex(strType_Grzp_Svday, getTxt);
 arrFlag.Add(new FlagItem(index18, strType_Grzp_Svday));

 string strType_Worklocation = "工作地点：";
 int index21 = getBase.GetMatchIndex(strType_Worklocation, getTxt);
 arrFlag.Add(new FlagItem(index21, strType_Worklocation));

 string strType_Worknature = "工作性质：";
 int index22 = getBase.GetMatchIndex(strType_Worknature, getTxt);
 arrFlag.Add(new FlagItem(index22, strType_Worknature));




 string getResume = "";
 string getResume1 = "";

 newreg_last = new Regex(@"<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
 m_last = newreg_last.Match(sourceHtml);
 gc_last = m_last.Groups;
 getResume = gc_last[0].Value;
 if (getResume.Trim() == "")
 {
  newreg_last = new Regex(@"<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
  m_last = newreg_last.Match(sourceHtml);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;

   if (getResume.Trim() == "")
   {
    newreg_last = new Regex(@"<H1 style=.*|<h1 style=.*");
    m_last = newreg_last.Match(sourceHtml);
    gc_last = m_last.Groups;
    getResume = gc_last[0].Value;
   }
 }
 getResume = cl.parsehtml(getResume);
 getResume = Regex.Replace(getResume, @"\r", "");
 getResume = getResume.ToUpper().Replace(@"<SPAN", "");
 if (getResume.Trim().Length > 20)
 {
  getResume = "";
 }
 if (getResume.Length > 40 || getResume.Trim() == "")
 {
  newreg_last = new Regex(@"<name>\r\n[ ]+[一-龥]{2,3}\r\n</name>");
  m_last = newreg_last.Match(sourceHtml);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;
  if (getResume.Trim() == "")
  {
   newreg_last = new Regex(@"[一-龥]{2,3}性别：[男女]{1}");
   m_last = newreg_last.Match(getTxt);
   gc_last = m_last.Groups;
   getResume = gc_last[0].Value;
   if (getResume.Trim() != "")
   {
    getResume = getResume.Substring(0, getResume.IndexOf("性别："));
    if (getResume.Length > 2 && (getResume.Substring(0, 1) == "海" || getResume.Substring(0, 1) == "京" || getResume.Substring(0, 1) == "州"))
    {
     getResume = getResume.Substring(1, getResume.Length - 1);
    }
   }
   else
   {
    newreg_last = new Regex(@"[a-zA-Z]+性别：[男女]{1}");
    m_last = newreg_last.Match(getTxt);
    gc_last = m_last.Groups;
    getResume = gc_last[0].Value;
    if (getResume.Trim() != "")
    {
     getResume = getResume.Substring(0, getResume.IndexOf("性别："));
     if (getResume.Length > 20)
     {
      getResume = getResume.Substring(0, 20);
     }
    }
   }
  }
  else
  {
   getResume = getResume.Replace("<name>", "").Replace("\r\n", "").Replace(" ", "").Replace("</name>", "");
  }
 }
 // Before the bracket patterns, a name of 2 to 3 characters directly before 简历编号： and two digits
 // is tried. The name is the text before the label.
 if (getResume.Trim() == "")
 {
  newreg_last = new Regex(@"[一-龥]{2,3}简历编号：[0-9]{2}");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;
  if (getResume.Trim() != "")
  {
   int resumeNameIndex = getResume.IndexOf("简历编号：");
   getResume = getResume.Substring(0, resumeNameIndex);
  }
 }
 

 // getsex receives the birth month and getsex1 the city, both from the compact line below when it
 // is found.
 string getsex = "";
 string getsex1 = "";
 if (getResume.Trim() == "")
 {
  newreg_last = new Regex(@"[一-龥]{2,3}[\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\)）]{1}");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  getResume = gc_last[0].Value;
  if (getResume.Trim() != "")
  {
   getResume1 = getResume;
   if (getResume.IndexOf("（") > 0)
   {
    getResume = getResume.Substring(0, getResume.IndexOf("（"));
   }
   else if (getResume.IndexOf("(") > 0)
   {
    getResume = getResume.Substring(0, getResume.IndexOf("("));
   }
  }
  else
  {
   newreg_last = new Regex(@"[一-龥]{2,3}[\(（]{1}.*[\)）]{1}[\(（]{1}[男女]{1}[,]{0,1}[0-9]{2}岁[\)）]{1}");
   m_last = newreg_last.Match(getTxt);
   gc_last = m_last.Groups;
   getResume = gc_last[0].Value;
   if (getResume.Trim() != "")
   {
    getResume1 = getResume;
    getResume = getResume.Substring(0, getResume.IndexOf("("));
    if (getResume.Length > 40)
    {
     getResume = getResume.Substring(getResume.Length - 3, 3);
    }
   }
   else
   {
    // Handles a compact line such as 张三男|28岁(1996年5月)|上海|. The name is cut before the first 男,
    // else 女, else 保密, which gives 张三.
    newreg_last = new Regex(@"[一-龥]{2,3}[男女保密]{1,2}\|[0-9]{2}岁\(");
    m_last = newreg_last.Match(getTxt);
    gc_last = m_last.Groups;
    getResume = gc_last[0].Value;
    if (getResume.Trim() != "")
    {
     int fflz1 = getResume.IndexOf("男");
     if (fflz1 < 0)
     {
      fflz1 = getResume.IndexOf("女");
     }
     if (fflz1 < 0)
     {
      fflz1 = getResume.IndexOf("保密");
     }
     if (fflz1 > 0)
     {
      getResume = getResume.Substring(0, fflz1);
     }
     // The longer pattern requires the birth month in brackets and the city between pipes. From
     // the example it yields getsex 1996年5月 and getsex1 上海.
     newreg_last = new Regex(@"[一-龥]{2,3}[男女保密]{1,2}\|[0-9]{2}岁\([0-9]{4}年[0-9]{1,2}月\)\|[一-龥]{2,3}\|");
     m_last = newreg_last.Match(getTxt);
     gc_last = m_last.Groups;
     string fflz2 = gc_last[0].Value;
     if (fflz2.Length > 5)
     {
      newreg_last = new Regex(@"[0-9]{4}年[0-9]{1,2}月");
      m_last = newreg_last.Match(fflz2);
      gc_last = m_last.Groups;
      getsex = gc_last[0].Value;
      newreg_last = new Regex(@"\|[一-龥]{2,3}\|");
      m_last = newreg_last.Match(fflz2);
      gc_last = m_last.Groups;
      getsex1 = gc_last[0].Value.Replace("|", "");
     }
    }
   }
  }
 }
 if (getResume.Trim().Length > 2 && getResume.Trim().Substring(0, 1) == "日")
 {
  getResume = getResume.Substring(1, getResume.Length - 1);
 }

 // These fallbacks run only when the compact line gave no birth month. They follow the same order
 // as the other overload, without the 出生日期： label slice.
 if (getsex.Trim() == "")
 {
  getsex = getBase.getBirthChinahr(getTxt);
 }
 if (getResume1 != "" && getsex == "")
 {
  newreg_last = new Regex(@"[0-9]{2}岁");
  m_last = newreg_last.Match(getResume1);
  gc_last = m_last.Groups;
  getsex = gc_last[0].Value;
 }

 if (getsex == "" || getsex == null)
 {
  rr = @"出生日期：\d{4}.\d{1,2}";
  rr1 = @"出生日期：";
  Regex newreg = new Regex(rr);
  Match m = newreg.Match(sourceHtml);
  GroupCollection gc = m.Groups;
  getsex = gc[0].Value;
  getsex = getsex.Replace(rr1, "");
  getsex = cl.parsehtml(getsex);
 }
 if (getsex.Trim() == "")
 {
  newreg_last = new Regex(@"[1][0-9]{3}\.[0-9]{2}");
  m_last = newreg_last.Match(sourceHtml);
  gc_last = m_last.Groups;
  getsex = gc_last[0].Value;
 }
 else if (getsex.Trim().Length > 20)
 {
  int resumeInde1 = getsex.IndexOf("|");
  if (resumeInde1 > 0)
  {
   getsex = getsex.Substring(0, resumeInde1);
  }
  else
  {
   newreg_last = new Regex(@"[1][0-9]{3}\.[0-9]{2}|[1][0-9]{3}\.[0-9]{1}");
   m_last = newreg_last.Match(getsex);
   gc_last = m_last.Groups;
   getsex = gc_last[0].Value;
  }
 }
 // The email is lowercased and stripped through e-mail or 电子邮件. It does not get the .comm
 // correction or the cut at 工作经历 that the other overload applies.
 string semail = getBase.getEmail(getTxt);
 int resumeInde2;
 int resumeInde3;
 if (semail != "")
 {
  semail = semail.ToLower();
  if (semail.IndexOf("e-mail") >= 0)
  {
   resumeInde2 = semail.IndexOf("e-mail");
   semail = semail.Substring(resumeInde2 + 6, semail.Length - resumeInde2 - 6);
  }
  else if (semail.IndexOf("电子邮件") >= 0)
  {
   resumeInde3 = semail.IndexOf("电子邮件");
   semail = semail.Substring(resumeInde3 + 4, semail.Length - resumeInde3 - 4);
  }
 }
 // sphone starts empty, so the 手机： patterns are always tried first; there is no label-slicing
 // attempt.
 string sphone = "";

 if (sphone.Trim() == "")
 {
  sphone = GetphoneChinaHRMobile(getTxt);
 }
 if (sphone.Trim() == "")
 {
  sphone = GetphoneChinaHRMobile1(getTxt);
 }
 if (sphone.Trim() == "")
 {
// The pipe-segment start is used only when it is past 0 and 所属行业： is absent or at position 0;
// otherwise the HTML is searched.
if (firstPhoneIndex > 0 && getTxt.Length > firstPhoneIndex && index15 < 1)
  {
   sphone = GetphoneChinaHR(getTxt.Substring(firstPhoneIndex, getTxt.Length - firstPhoneIndex));
  }
  else
  {
   sphone = GetphoneChinaHR(sourceHtml);
  }
 }
 if(sphone.Trim() == "")
 {
  sphone = GetphoneChinaHR(getTxt);
 }


 // 增加手机 email 唯一性验证
 LsDataAccess.TDataAccess c3 = new LsDataAccess.TDataAccess();
 string sqlx11 = "";

 // Duplicate rule 1: when both email and phone are known, an active row must match both.
 if (semail.Trim() != "" && sphone.Trim() != "")
 {
  sqlx11 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + semail.Replace("'","''") + "' and A0118='" + SqlText(sphone) + "'";
  object ids = c3.ExecuteScalar(sqlx11);
  if (ids != null)
  {
   SameResume = true;
   SameResumeID = int.Parse(ids.ToString());
   return true;
  }
 }
 else if (getResume.Trim() != "" && tempResume.Trim() != "" && getsex.Trim() != "")//姓名、性别、出生年月
 {
  // Rule 2, used only when email or phone is missing: an exact match on name, gender and birth
  // date, all three non-blank.
  sqlx11 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(getResume) + "' and A0102='" + SqlText(tempResume) + "' and A0103='" + SqlText(getsex) + "'";
  object ids = c3.ExecuteScalar(sqlx11);
  if (ids != null)
  {
   SameResume = true;
   SameResumeID = int.Parse(ids.ToString());
   return true;
  }
 }
 else
 {
  // Rule 3: the subject must match, narrowed by whichever of name, gender and birth date are
  // non-empty. With all three empty, any active row with the same subject counts as a duplicate.
  sqlx11 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(subject) + "' ";
  if (getResume != "")
  {
   sqlx11 = sqlx11 + " and A0101='" + SqlText(getResume) + "'";
  }
  if (tempResume != "")
  {
   sqlx11 = sqlx11 + " and A0102='" + SqlText(tempResume) + "'";
  }
  if (getsex != "")
  {
   sqlx11 = sqlx11 + " and A0103='" + SqlText(getsex) + "'";
  }
  object ids = c3.ExecuteScalar(sqlx11);
  if (ids != null)
  {
   SameResume = true;
   SameResumeID = int.Parse(ids.ToString());
   return true;
  }
 }
 string strgetText = "";

 DateTime time1 = DateTime.Now;
 string gettime1 = time1.ToString("yyyy-MM-dd HH:mm:ss");

 string xueli = "";
 if (firstR.Length > 4)
 {
  xueli = getBase.getXueLiForChinaHr(firstR);
 }
 else
 {
  xueli = getBase.getXueLiForChinaHr(getTxt);
  if (xueli == "" || xueli == "未填写")
  {
   xueli = getBase.getXueLiWgx2(getTxt);
  }
  xueli = xueli.Replace("|", "");
  xueli = xueli.Replace("\\", "");
 }

 // getsex1 goes to A0112. It is the city from the compact line if found, otherwise the last two
 // characters of a |level|place item.
 if (getsex1.Trim() == "")
 {
  newreg_last = new Regex(@"\|[本科硕大专士中高技初]{2}\|[一-龥]{2}");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  getsex1 = gc_last[0].Value;
  if (getsex1.Trim() != "")
  {
   getsex1 = getsex1.Substring(getsex1.Length - 2, 2);
  }
 }


 // Last fallback for getsex1: the two characters after 现居住地：.
 if (getsex1.Trim() == "")
 {
  newreg_last = new Regex(@"现居住地：[一-龥]{2}");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  getsex1 = gc_last[0].Value;
  if (getsex1.Trim() != "")
  {
   getsex1 = getsex1.Replace("现居住地：", "");
  }
 }




 // Same household-registration rule as in the other overload: text up to the next |, or three
 // characters with 自我 and 政治 blanked.
 string housing = "";
 int housingIndex = getTxt.IndexOf("户口所在地");
 if (housingIndex > 0)
 {
  int houOwnIndex = getTxt.IndexOf("|", housingIndex);
  if (houOwnIndex > 0)
  {
   housing = getTxt.Substring(housingIndex, houOwnIndex - housingIndex).Replace("户口所在地", "").Replace("：", "");
   if (housing.Length > 20)
   {
    housing = housing.Substring(0, 2);
   }
  }
  else
  {

   housing = getTxt.Substring(housingIndex + "户口所在地".Length, 3).Replace("：", "");
   if (housing == "自我" || housing == "政治")
   {
    housing = "";
   }
  }
 }


 string WorkYear = "";
 if (firstR.Length > 4)
 {
  newreg_last = new Regex(@"\d{1,2}年[工作经验]{0,4}\|");
  m_last = newreg_last.Match(firstR);
  gc_last = m_last.Groups;
  WorkYear = gc_last[0].Value.Replace("|", "");
 }
 else
 {
  // If the HTML contains 工作经验：, the text is searched for 工作经验：N年; otherwise fixed phrases are
  // tried, with 11 to 13 ahead of 1 to 3.
  string rr66 = "工作经验：";
  string rr67 = "工作经验：\\d{1,2}年";
  int resumeInd68 = getBase.GetMatchIndex(rr66, sourceHtml);
  if (resumeInd68 > 0)
  {
   Regex newreg5 = new Regex(rr67);
   Match m5 = newreg5.Match(getTxt);
   GroupCollection gc5 = m5.Groups;
   WorkYear = gc5[0].Value;
   WorkYear = WorkYear.Replace("工作经验：", "");
  }
  
  if (WorkYear == "")
  {
   string str1 = "1年工作经验";
   string str2 = "2年工作经验";
   string str3 = "3年工作经验";
   string str4 = "4年工作经验";
   string str5 = "5年工作经验";
   string str6 = "6年工作经验";
   string str7 = "7年工作经验";
   string str8 = "8年工作经验";
   string str9 = "9年工作经验";
   string str10 = "10年工作经验";
   string str22 = "15年工作经验";
   string str23 = "20年工作经验";
   string str24 = "25年工作经验";
   string str25 = "30年工作经验";
   string str17 = "11年工作经验";
   string str16 = "12年工作经验";
   string str15 = "13年工作经验";
   foreach (string s in new string[] { str17, str16, str15, str1, str2, str3, str4, str5, str6, str7, str8, str9, str10, str22, str23, str24, str25 })
   {
    if (getBase.GetMatchIndex(s.ToString(), getTxt) >= 0)
    {
     WorkYear = s.Trim().ToString();
     break;
    }
   }
   if (WorkYear == "")
   {
    string str1x = "在读学生";
    string str2x = "应届毕业生";
    string str3x = "一年以上";
    string str4x = "二年以上";
    string str5x = "三年以上";
    string str6x = "五年以上";
    string str7x = "八年以上";
    string str8x = "十年以上";
    string str9x = "两年以下";
    foreach (string s in new string[] { str1x, str2x, str3x, str4x, str5x, str6x, str7x, str8x, str9x })
    {
     if (getBase.GetMatchIndex(s.ToString(), getTxt) >= 0)
     {
      WorkYear = s.Trim().ToString();
      break;
     }
    }
   }
  }
 }


 string expectCity = "";
 string ss77 = "期望工作地区：";
 int rrrr = getBase.GetMatchIndex(ss77, getTxt);
 string strMoneyType = "";
 if (rrrr > 0)
 {
  strMoneyType = getTxt.Substring(rrrr + ss77.Length, 2);
 }


 string strMoney2 = "期望薪水.*\\d{1,10}元目";

 string ss7 = "期望薪水：";
 string strMoney = "";
 int rrrr2 = getBase.GetMatchIndex(ss7, getTxt);
 if (rrrr2 > 0)
 {
  Regex newreg5 = new Regex(strMoney2);
  Match m5 = newreg5.Match(getTxt);
  GroupCollection gc5 = m5.Groups;
  string qx = gc5[0].Value;
  strMoney = qx.Replace("目", "");
  strMoney = qx.Replace("期望薪水：", "").Replace("目", "");
 }
 // The salary falls back to the label slice after 期望薪水 when the regex result is empty or over 100
 // characters, and is cut to 29 characters when over 30.
 if (strMoney.Trim() == "" || strMoney.Length > 100)
 {

  if (index5 > 0)
  {
   int allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index5 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    strMoney = getTxt.Substring(index5 + strType_Grzp_Salary.Length, allObjectLibraryIndex - index5 - strType_Grzp_Salary.Length).Replace("：", "").Replace(":", "");
   }
  }
 }
 if (strMoney.Length > 30)
 {
  strMoney = strMoney.Substring(0, 29);
 }



 // ZPRCurJob (A0109) is the text after 目前薪水 up to the next label, cut to 10 characters when over
 // 20.
 string ZPRCurJob = "";
 if (index6 > 0)
 {
  int allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index6 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000)
  {
   ZPRCurJob = getTxt.Substring(index6 + strType_Grzp_CurSalary.Length, allObjectLibraryIndex - index6 - strType_Grzp_CurSalary.Length).Replace("：", "").Replace(":", "");
   if (ZPRCurJob.Length > 20)
   {
    ZPRCurJob = ZPRCurJob.Substring(0, 10);
   }
  }
 }

 string name = "";
 string nation = "";
 string post = "";
 string svday = "";
 // When 所属行业： is present, name and nation are obtained as in the other overload; name here has no
 // Trim.
 if (index15 > 0)
 {
  int allObjectLibraryIndex = 1000000;
  foreach (FlagItem item in arrFlag)
  {
   if (item.Index > index15 && item.Index < allObjectLibraryIndex)
   {
    allObjectLibraryIndex = item.Index;
    string str = item.Value;
   }
  }
  if (allObjectLibraryIndex != 1000000)
  {
   name = getTxt.Substring(index15 + strType_Grzp_Industry2.Length, allObjectLibraryIndex - index15 - strType_Grzp_Industry2.Length).Replace("：", "").Replace(":", "").Replace("|","");
  }
  if (name != "")
  {
   sqlx11 = "select bm0000 from bm_a0203_Find where '" + SqlText(name) + "' like '%'+mc0000+'%'";
   object getNation = c3.ExecuteScalar(sqlx11);
   if (!Convert.IsDBNull(getNation) && getNation != null)
   {
    nation = getNation.ToString();
   }
  }

  // firstR is the text between the label after 所属行业： and 工作地点：, keeping only what follows the last
  // 月, with -至今 removed.
  if (allObjectLibraryIndex > 0 && index21 > allObjectLibraryIndex && index22 > index21)
  {
   firstR = getTxt.Substring(allObjectLibraryIndex, index21 - allObjectLibraryIndex);
   int resumeDate = firstR.LastIndexOf("月");
   if (resumeDate > 0)
   {
    firstR = firstR.Substring(resumeDate + 1, firstR.Length - resumeDate - 1).Replace("-至今", "");
   }
  }

  if (index16 > 0)
  {
   allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index16 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    post = getTxt.Substring(index16 + strType_Grzp_Post.Length, allObjectLibraryIndex - index16 - strType_Grzp_Post.Length).Replace("：", "").Replace(":", "").Replace("|", "");
   }
  }

  // svday, stored in F4, is the text between the last 工作经验 before 所属行业： and that label, with
  // colons removed, at most 99 characters.
  index12 = getTxt.Substring(0, index15).LastIndexOf("工作经验");
  svday = getTxt.Substring(index12 + gzjy.Length, index15 - index12 - gzjy.Length).Replace("：", "").Replace(":", "");
  if (svday.Length > 99)
  {
   svday = svday.Substring(0, 99);
  }
 }
 else
 {
  // Without 所属行业：, name and post come from 期望从事行业 and 期望从事职业, and post is cut to 499 characters.
  if (index7 > 0)
  {
   int allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index7 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    name = getTxt.Substring(index7 + strType_Grzp_ExpectIndustry.Length, allObjectLibraryIndex - index7 - strType_Grzp_ExpectIndustry.Length).Replace("：", "").Replace(":", "");
   }
  }
  if (index8 > 0)
  {
   int allObjectLibraryIndex = 1000000;
   foreach (FlagItem item in arrFlag)
   {
    if (item.Index > index8 && item.Index < allObjectLibraryIndex)
    {
     allObjectLibraryIndex = item.Index;
     string str = item.Value;
    }
   }
   if (allObjectLibraryIndex != 1000000)
   {
    post = getTxt.Substring(index8 + strType_Grzp_ExpectProfession.Length, allObjectLibraryIndex - index8 - strType_Grzp_ExpectProfession.Length).Replace("：", "").Replace(":", "");
    if (post.Trim().Length > 499)
    {
     post = post.Substring(0, 499);
    }
   }
  }
 }

 // Fallback for firstR: 所任职位：销售经理工作地点： gives 销售经理.
 if (firstR.Trim() == "")
 {
  newreg_last = new Regex(@"所任职位：[一-龥\（\/\）]{2,25}工作地点：");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  firstR = gc_last[0].Value;
  if (firstR.Trim() != "")
  {
   firstR = firstR.Replace("所任职位：", "").Replace("工作地点：", "");
  }
 }

 // Fallback for svday: 月：某某有限公司[ gives 某某有限公司. The pattern needs two characters from 公司集团 directly
 // before the bracket.
 if (svday.Trim() == "")
 {
  newreg_last = new Regex(@"月：[一-龥]{2,30}[公司集团]{2}\[");
  m_last = newreg_last.Match(getTxt);
  gc_last = m_last.Groups;
  svday = gc_last[0].Value;
  if (svday.Trim() != "")
  {
   svday = svday.Replace("月：", "").Replace("[", "");
  }
 }

 string ds = "";
 ds = getUser;
 // Same date handling as in the other overload: empty means now, and a value that cannot be parsed
 // throws to the caller.
 if (Date == "")
 {
  DateTime timex = DateTime.Now;
  Date = timex.ToString("yyyy-MM-dd HH:mm:ss");
 }
 else
 {
  DateTime timex = Convert.ToDateTime(Date);
  Date = timex.ToString("yyyy-MM-dd HH:mm:ss");
 }
 if (name.Length > 60)
 {
  name = name.Substring(0, 58);
 }

 string ZPRdr = "";
 sqlx11 = "";
 sqlx11 = "'" + SqlText(getResume) + "','" + SqlText(tempResume) + "','" + SqlText(getsex) + "','" + SqlText(semail) + "','" + SqlText(sphone) + "'";
 sqlx11 = sqlx11 + ",'" + SqlText(strgetText) + "'";
 sqlx11 = sqlx11 + ",'" + gettime1 + "','" + SqlText(xueli) + "','" + SqlText(housing) + "','" + SqlText(WorkYear) + "'";
 sqlx11 = sqlx11 + ",'" + SqlText(name) + "','" + SqlText(post) + "','" + SqlText(expectCity) + "','" + SqlText(strMoneyType) + "','" + SqlText(strMoney) + "','" + SqlText(ds) + "'";

 // 25 columns: the 16 values in sqlx11, then MessageID, A0123, subject, A0112, A0109, RDate,
 // A0206, F4 and A02031, in that order.
 ZPRdr = "insert into ZPResumeInfo(A0101,A0102,A0103,A0122,A0118,A0116,A0117,A0124,A0111,A0104,A0203,A0204,A0201,A0202,A0205,CreUser,MessageID,A0123,subject,A0112,A0109,RDate,A0206,F4,A02031)";
 ZPRdr += " values(" + sqlx11 + ",'" + SqlText(MessageID) + "','" + SqlText(ResumeName) + "','" + SqlText(subject) + "','" + SqlText(getsex1) + "','" + SqlText(ZPRCurJob) + "','" + SqlText(Date) + "','" + SqlText(firstR) + "','" + SqlText(svday) + "','" + SqlText(nation) + "')";//insert的数据

 try
 {
  LsDataAccess.TDataAccess c1 = new LsDataAccess.TDataAccess();
  ZPRdr = ZPRdr + "; select @@IDentity";

  // select @@IDentity, appended above, makes the scalar result the new row's ID; null gives false.
  object iid = c1.ExecuteScalar(ZPRdr);
  if (iid != null)
  {
   b = true;
   // After the insert, failures are swallowed and the method still returns true.
   try
   {
    string ZPRwname = "基本资料";                            //基本资料
    string ZPRwname0 = "自我评价/职业目标";
    string ZPRwname1 = "职业概况/求职意向";                              //职业概况/求职意向
    string ZPRwname2 = "教育背景";                              //教育背景
    string ZPRwname3 = "教育培训";                              //教育培训
    string ZPRwname4 = "IT技能";                                //IT技能
    string ZPRwname5 = "职业技能与特长";                              //职业技能与特长
    string ZPRwname6 = "附件简历";
    string ZPRwname7 = "语言及方言";                              //语言及方言
    string ZPRwname8 = "粘贴简历";                            //粘贴简历
    string ZPRwname9 = "附件简历";                        //附件简历
    string ZPRwname10 = "项目管理经验";                            //项目管理经验
    string ZPRwname11 = "培训经历";                            //培训经历
    string ZPRwname12 = "在校期间信息";                            //在校期间信息
    string ZPRwname13 = "兴趣爱好";                            //兴趣爱好
    string ZPRwname14 = "EnglishResume";
    string ZPRwname15 = "外语及方言";
    string ZPRwname16 = "外语/方言";
    string ZPRwname17 = "语言水平";
    string ZPRwzt = "";
    int ZPRindex = -1;
    int ZPRindex0 = -1;
    int ZPRindex1 = -1;
    int ZPRindex2 = -1;
    int ZPRindex3 = -1;
    int ZPRindex4 = -1;
    int ZPRindex5 = -1;
    int ZPRindex6 = -1;
    int ZPRindex7 = -1;
    int ZPRindex8 = -1;
    int ZPRindex9 = -1;
    int ZPRindex10 = -1;
    int ZPRindex11 = -1;
    int ZPRindex12 = -1;
    int ZPRindex13 = -1;
    int ZPRindex14 = -1;
    int ZPRindex15 = -1;
    int ZPRindex16 = -1;
    int ZPRindex17 = -1;
    // Section headings are used as end markers, as in the other overload, with 语言水平 added.
    arrFlag = new ArrayList();
    ZPRindex = getBase.GetMatchIndex(ZPRwname, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex, ZPRwname));
    ZPRindex0 = getBase.GetMatchIndex(ZPRwname0, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex0, ZPRwname0));
    ZPRindex1 = getBase.GetMatchIndex(ZPRwname1, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex1, ZPRwname1));
    ZPRindex2 = getBase.GetMatchIndex(ZPRwname2, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex2, ZPRwname2));
    ZPRindex11 = getBase.GetMatchIndex(ZPRwname3, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex11, ZPRwname3));
    ZPRindex3 = getBase.GetMatchIndex(ZPRwname4, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex3, ZPRwname4));
    ZPRindex4 = getBase.GetMatchIndex(ZPRwname5, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex4, ZPRwname5));
    ZPRindex5 = getBase.GetMatchIndex(ZPRwname6, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex5, ZPRwname6));
    ZPRindex6 = getBase.GetMatchIndex(ZPRwname7, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex6, ZPRwname7));
    ZPRindex7 = getBase.GetMatchIndex(ZPRwname8, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex7, ZPRwname8));
    ZPRindex8 = getBase.GetMatchIndex(ZPRwname9, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex8, ZPRwname9));
    ZPRindex9 = getBase.GetMatchIndex(ZPRwname10, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex9, ZPRwname10));
    ZPRindex10 = getBase.GetMatchIndex(ZPRwname11, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex10, ZPRwname11));
    ZPRindex12 = getBase.GetMatchIndex(ZPRwname12, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex12, ZPRwname12));
    ZPRindex13 = getBase.GetMatchIndex(ZPRwname13, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex13, ZPRwname13));
    ZPRindex14 = getBase.GetMatchIndex(ZPRwname14, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex14, ZPRwname14));
    ZPRindex15 = getBase.GetMatchIndex(ZPRwname15, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex15, ZPRwname15));
    ZPRindex16 = getBase.GetMatchIndex(ZPRwname16, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex16, ZPRwname16));
    ZPRindex17 = getBase.GetMatchIndex(ZPRwname17, getTxt);
    arrFlag.Add(new FlagItem(ZPRindex17, ZPRwname17));

    // f3 comes from 教育背景 or 教育培训 up to the next heading; with no later heading it takes the rest
    // of the text, capped at 400 characters.
    string f3 = "";
    string ct = "";
    string hopeind = "";
    hopeind = getBase.GetF2(getTxt);
    if (hopeind.Length > 20)
    {
     hopeind = hopeind.Substring(0, 8);
    }
    if (ZPRindex2 > 0)    //教育背景
    {
     int allObjectLibraryIndex = 1000000;
     foreach (FlagItem item in arrFlag)
     {
      if (item.Index > ZPRindex2 && item.Index < allObjectLibraryIndex)
      {
       allObjectLibraryIndex = item.Index;
       string str = item.Value;
      }
     }
     if (allObjectLibraryIndex != 1000000 && allObjectLibraryIndex - ZPRindex2 - ZPRwname2.Length < getTxt.Length)
     {
      f3 = getTxt.Substring(ZPRindex2 + ZPRwname2.Length, allObjectLibraryIndex - ZPRindex2 - ZPRwname2.Length);
     }
     else if (allObjectLibraryIndex == 1000000)
     {
      f3 = getTxt.Substring(ZPRindex2 + ZPRwname2.Length, getTxt.Length - ZPRindex2 - ZPRwname2.Length);
      if (f3.Length > 400)
      {
       f3 = f3.Substring(0, 400);
      }
     }
    }
    else if (ZPRindex11 > 0)
    {
     int allObjectLibraryIndex = 1000000;
     foreach (FlagItem item in arrFlag)
     {
      if (item.Index > ZPRindex11 && item.Index < allObjectLibraryIndex)
      {
       allObjectLibraryIndex = item.Index;
       string str = item.Value;
      }
     }
     if (allObjectLibraryIndex != 1000000 && allObjectLibraryIndex - ZPRindex11 - ZPRwname3.Length < getTxt.Length)
     {
      f3 = getTxt.Substring(ZPRindex11 + ZPRwname3.Length, allObjectLibraryIndex - ZPRindex11 - ZPRwname3.Length);
     }
     else if (allObjectLibraryIndex == 1000000)
     {
      f3 = getTxt.Substring(ZPRindex11 + ZPRwname3.Length, getTxt.Length - ZPRindex11 - ZPRwname3.Length);
      if (f3.Length > 400)
      {
       f3 = f3.Substring(0, 400);
      }
     }
    }

    

    // ct is the text after the 工作经验 boundary up to the next heading, and GetBeginWorkYearForBZ
    // derives A0201 from it.
    if (index12 > 0)
    {
     int allObjectLibraryIndex = 1000000;
     foreach (FlagItem item in arrFlag)
     {
      if (item.Index > index12 && item.Index < allObjectLibraryIndex)
      {
       allObjectLibraryIndex = item.Index;
       string str = item.Value;
      }
     }
     if (allObjectLibraryIndex != 1000000 && allObjectLibraryIndex - index12 - gzjy.Length < getTxt.Length)
     {
      ct = getTxt.Substring(index12 + gzjy.Length, allObjectLibraryIndex - index12 - gzjy.Length).Replace("'", "''");
     }
    }
    if (ct.Trim() != "")
    {
     expectCity = getBase.GetBeginWorkYearForBZ(ct);
    }
    // F4 is left out because the insert already filled it with svday; the other values match the
    // first overload's follow-up update.
    rr = @"update ZPResumeInfo set A0125='" + iid.ToString() + "',A0201='" + SqlText(expectCity) + "',A0110=@strF3,F1=@strF2,F2='" + SqlText(hopeind) + "' where ID=" + iid.ToString();
    SqlCommand cmd = new SqlCommand(rr);
    SqlParameter sp = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
    sp.Value = ct.Replace("'", "’");
    cmd.Parameters.AddWithValue("@strF3", f3);
    c1.ExecuteNonQuery(cmd);
    //原文保存至zpresumeinfo_3这个表中
    rr = @"  insert into ZPResumeInfo_3 (ResumeID,Content) values (" + iid.ToString() + ",'" + ClearHtml.parsehtmlHaveSpace(sourceHtml).Replace("'", "''") + "$$$" + getResume.Replace("'", "’") + "$$$" + semail.Replace("'", "’") + "$$$" + sphone.Replace("'", "’") + "$$$')";
    // The Content value built above adds the phone after the email, each part followed by $$$.
    c1.ExecuteNonQuery(rr);
   }
   catch (Exception e)
   {
   }
  }
  else
  {
   b = false;
  }
 }
 catch
 {
  b = false;
 }
 return b;
}
    }
}
